/*
 * Collects a new information report, checks it, optionally uploads one picture and then submits
 * the report as JSON through WebServiceHelper with the logged-in user's account and pac. Send sets
 * a message in every case; the click handler shows it and closes the form only on success. Each
 * server reply counts as success only when it parses as JSON with result.code 0. Otherwise
 * result.desc, or the raw reply, becomes the message.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalteVex.DataManager;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 上报信息：上传图片后提交信息上报记录
    /// </summary>
    public partial class NewInfoReportForm : Form
    {
        public NewInfoReportForm()
        {
            InitializeComponent();
            cmbIsFight.SelectedIndex = 1;
            cmbDescription.SelectedIndex = 0;
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.bmp|所有文件|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK) txtPicture.Text = dlg.FileName;
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            string message;
            bool ok = Send(out message);
            MessageBox.Show(this, message, "提示", MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Warning);
            if (ok) this.Close();
        }

        /// <summary>
        /// 检查必填项，上传图片（如有），提交上报记录；失败时 message 为原因
        /// </summary>
        internal bool Send(out string message)
        {
            double longitude, latitude;
            string address = txtAddress.Text.Trim();
            string description = cmbDescription.Text.Trim();
            // Checks stop at the first failure, so only one missing field is reported.
            if (address == "") { message = "请输入地址"; return false; }
            if (txtLongitude.Text.Trim() == "") { message = "请输入经度"; return false; }
            if (txtLatitude.Text.Trim() == "") { message = "请输入纬度"; return false; }
            if (description == "") { message = "请输入描述"; return false; }
            // Parsed with the current culture after the empty checks, so text such as "abc" lands
            // here.
            if (!double.TryParse(txtLongitude.Text.Trim(), out longitude) || !double.TryParse(txtLatitude.Text.Trim(), out latitude))
            {
                message = "经纬度格式不正确"; return false;
            }
            var user = GlobeHelper.Instance.User;
            bool iss;
            string mediaUrl = "";
            // With no picture chosen, mediaUrl is sent as an empty string.
            if (txtPicture.Text.Trim() != "")
            {
                string rsp = WebServiceHelper.InfoReportFileUpload(txtPicture.Text.Trim(), out iss, user.account, user.pac);
                JObject jo = iss ? TryParse(rsp) : null;
                // A failed call (iss false), unparsable text, a missing code or any non-zero code
                // all fail; the int? cast turns a missing code into null, which is not 0.
                if (jo == null || (int?)jo.SelectToken("result.code") != 0)
                {
                    message = "图片上传失败：" + GetDesc(jo, rsp); return false;
                }
                mediaUrl = (string)jo.SelectToken("data.url");
            }
            // Property names become the JSON keys; monitorName carries the account and reportTime
            // the local clock.
            var report = new
            {
                account = user.account,
                realName = user.nickname,
                address = address,
                longitude = longitude,
                latitude = latitude,
                isFight = cmbIsFight.Text,
                description = description,
                mediaUrl = mediaUrl,
                reportTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                monitorName = user.account
            };
            string result = WebServiceHelper.NewInfoReportReport(JsonConvert.SerializeObject(report), out iss, user.account, user.pac);
            JObject jr = iss ? TryParse(result) : null;
            if (jr == null || (int?)jr.SelectToken("result.code") != 0)
            {
                message = "上报失败：" + GetDesc(jr, result); return false;
            }
            message = "上报成功";
            return true;
        }

        private static JObject TryParse(string str)
        {
            try { return JObject.Parse(str); }
            catch { return null; }
        }

        private static string GetDesc(JObject jo, string raw)
        {
            // The raw reply is used when there is no JSON or no result.desc.
            string desc = jo == null ? null : (string)jo.SelectToken("result.desc");
            return string.IsNullOrEmpty(desc) ? raw : desc;
        }
    }
}
