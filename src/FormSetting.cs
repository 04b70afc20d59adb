/*
 * Reads the saved refresh choice from the current user's registry when built, checks the matching
 * radio button, and on OK stores the choice as "1" or "0" through RegeditHelper before closing
 * with DialogResult.OK; callers then read TimeFrequency in seconds.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalteVex.Utility;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 刷新频率设置：注册表 TimeFrequency，0 = 10 秒，1 = 20 秒
    /// </summary>
    public partial class FormSetting : Form
    {
        public FormSetting()
        {
            InitializeComponent();
            string str = RegeditHelper.GetRegistData(Registry.CurrentUser, "TimeFrequency", "TimeFrequency");
            // Any stored value other than "1" selects 10 seconds.
            if (str == "1") radioButton20.Checked = true;
            else radioButton10.Checked = true;
        }

        /// <summary>
        /// 刷新频率（秒）
        /// </summary>
        public int TimeFrequency
        {
            get { return radioButton20.Checked ? 20 : 10; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            RegeditHelper.SetRegistData(Registry.CurrentUser, "TimeFrequency", "TimeFrequency", radioButton20.Checked ? "1" : "0");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
