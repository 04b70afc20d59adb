using System; 
using System.Runtime.InteropServices;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// The fixed Guid and ProgId form the COM registration identity of the command. Changing them
    /// breaks existing registrations.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C1A6164D-B7A8-4B09-B59E-E6AE69E2E04F")]
    [ProgId("ZalteVex.Zenvarel.FireInfoStatisticsCommand")]
    public sealed class FireInfoStatisticsCommand : ZalteVex.ADF.BaseClasses.BaseCommand
    {
        private ZalteVex.Framework.IApplication m_application = null;
      
        public FireInfoStatisticsCommand()
        {
            #region 命令属性

            // //---------------------------------------------------------------
            // 必须属性：
            //      命令分类(类别)
            //      命令的显示名称(标题)
            //      命令的执行消息
            //      命令的功能提示名称
            //      命令的注册名(ID)
            //
            // 可选属性：
            //      命令的小图标位图
            //      命令的大图标位图
            // //---------------------------------------------------------------
            m_category = "火情管理";
            m_caption = "火情综合统计";
            m_message = "火情综合统计";
            m_toolTip = "火情综合统计";
            m_name = "FireInfoStatisticsCommand";

            m_bigImage = global::ZalteVex.Zenvarel.Properties.Resources.FireInfoStatisticsCommand32;
            m_smallImage = global::ZalteVex.Zenvarel.Properties.Resources.FireInfoStatisticsCommand16;
            #endregion
        }

        /// <summary>
        /// 命令被创建
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            if (hook == null)
                return;

            // If hook is not an IApplication, m_application stays null, and OnClick would then
            // fail when it reads m_application.Form.
            m_application = hook as ZalteVex.Framework.IApplication;
        }

        /// <summary>
        /// 响应事件 
        /// </summary>
        public override void OnClick()
        {
            FireInfoStatisticsForm form = new FireInfoStatisticsForm(m_application);
            // Passing the main form as owner makes the dialog modal to it. The call blocks until
            // the dialog closes; a closed dialog is not disposed by itself.
            form.ShowDialog(m_application.Form);//父窗体显示类似模式窗体
            form.Dispose();
        }
         

        /// <summary>
        /// 控制命令有效性 
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // The command is always enabled, whatever the application state.
                return true;
            }
        }
         

    }

}
