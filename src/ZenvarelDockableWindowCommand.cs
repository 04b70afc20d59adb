/*
 * Opens a dockable window from a toolbar command and shows the command as checked while the window
 * is open. OnCreate takes the host application, looks the window up in the dock manager by a fixed
 * GUID, and subscribes to its load and close events and to the manager's activation event. Those
 * handlers keep DockControlClosing and m_Activated in step and call m_application.Update so the
 * host redraws the command state. OnClick runs the window's content instance, if any, then opens
 * the window floating on top.
 */
using ZalteVex.ADF.BaseClasses;
using ZalteVex.Framework;
using System;
using TD.SandDock;
using System.Runtime.InteropServices;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 显示可吸附窗体的命令类.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ADC6401B-4AF7-4E98-9047-D6E40606B0C0")]
    [ProgId("ZalteVex.Zenvarel.ZenvarelDockableWindowCommand")]
    public class ZenvarelDockableWindowCommand : BaseCommand
    {
        /// <summary>
        /// Must match the GUID the dockable window is registered under, or OnCreate finds nothing.
        /// </summary>
        const string DockableWindowGuid = "{570F57BB-3B3E-425C-9DC7-91CA961C9956}";

        private IApplication m_application;

        private DockableWindow dockableWindow;

        /// <summary>
        /// Starts true so Checked is false until the window loads or is activated.
        /// </summary>
        private bool DockControlClosing = true;
        /// <summary>
        /// Records whether this window was the last one activated, so repeat activations skip
        /// Update.
        /// </summary>
        private bool m_Activated = false;
        public ZenvarelDockableWindowCommand()
        {
            //命令数据 定义

            m_category = "护林员";
            m_caption = "护林员轨迹管理";
            m_message = "护林员轨迹管理";
            m_toolTip = "护林员轨迹管理";
            m_name = "Zenvarel_ZenvarelDockableWindowCommand";   //unique id, non-localizable
            m_bigImage = Zenvarel.Properties.Resources.Zenvarel32;
            m_smallImage = Zenvarel.Properties.Resources.Zenvarel16;
        }

        public override void OnCreate(object hook)
        {
            m_application = hook as IApplication;
            if (m_application != null)
            {
                m_enabled = true;
            }
            else
            {
                // Without an IApplication hook the command stays disabled and no window is looked
                // up.
                m_enabled = false;
                return;
            }
            //初始化窗体
            var guid = new Guid(DockableWindowGuid);

            dockableWindow = m_application.DockManager.FindControl(guid) as DockableWindow;
            // If no window is found, no handlers are attached; OnClick then returns at once and
            // Checked stays false.
            if (dockableWindow == null) return;
            dockableWindow.Closed += new EventHandler(dockableWindow_Closed);
            dockableWindow.Load += new EventHandler(dockableWindow_Load);
            dockableWindow.Manager.DockControlActivated += new DockControlEventHandler(Manager_DockControlActivated);
        }
        //窗体载入时更改命令状态

        void dockableWindow_Load(object sender, EventArgs e)
        {
            DockControlClosing = false;
            m_application.Update();
        }
        //窗体级活时更改命令状态
        void Manager_DockControlActivated(object sender, DockControlEventArgs e)
        {
            if (e.DockControl.Guid == dockableWindow.Guid)
            {
                // Update runs only on a change: after a close, or when this window follows another
                // control.
                if (DockControlClosing || !m_Activated)
                {
                    DockControlClosing = false;
                    m_application.Update();
                }
                m_Activated = true;
            }
            else
            {
                m_Activated = false;
            }
        }
        //窗体关闭时更改命令的状态
        void dockableWindow_Closed(object sender, EventArgs e)
        {
            DockControlClosing = true;
            m_application.Update();
        }

        public override void OnClick()
        {
            if (dockableWindow == null) return;
            if (ZenvarelDockableWindow.Instance != null)
            {
                ZenvarelDockableWindow.Instance.Run();
            }
            dockableWindow.Open(WindowOpenMethod.FloatOnTop);
        }

        public override bool Checked
        {
            get
            {
                if (dockableWindow == null) return false;
                return dockableWindow.IsOpen && !DockControlClosing;
            }
        }
    }
}
