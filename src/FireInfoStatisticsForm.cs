/*
 * Lets the user pick a year and month, fetches that month's reports for the user's area from the
 * web service, and then filters and merges them. For each report it builds one row, fetching the
 * first comment when there is one. From the rows it computes four feedback counters, fills the
 * grid and draws the reports on the map layer that matches the current view. The exports read only
 * m_Rows and m_Reports from the last successful query, so Query must run first, and HasRows guards
 * each export button. PDF export first downloads the images into a temporary folder, then writes
 * the PDF with them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalteVex.DataManager;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Model;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 火情综合统计:按月查询上报信息,统计反馈情况,在地图上显示,导出Excel/图片/PDF
    /// </summary>
    public partial class FireInfoStatisticsForm : Form
    {
        private IApplication m_application;
        /// <summary>
        /// Replaced only after a successful reply, so a failed query leaves the previous month's
        /// data in place.
        /// </summary>
        private List<InfoReport> m_Reports = new List<InfoReport>();
        /// <summary>
        /// Built from m_Reports in the same order, one row per report.
        /// </summary>
        private List<InfoReportExcelRow> m_Rows = new List<InfoReportExcelRow>();
        /// <summary>
        /// Index order: 0 in time, 1 over time, 2 replied, 3 no feedback; all are zero until the
        /// first query.
        /// </summary>
        private int[] m_Counts = new int[4];
        /// <summary>
        /// Both layers are created on first use and then reused; only the one matching the view at
        /// query time is refreshed.
        /// </summary>
        private InfoRepotLayer m_KmlLayer;
        private InfoRepotGMapLayer m_GMapLayer;

        /// <summary>
        /// numYear accepts only 2000 to 2100, so a system year outside that range makes this
        /// assignment throw. The month index is month minus one.
        /// </summary>
        public FireInfoStatisticsForm(IApplication app)
        {
            InitializeComponent();
            m_application = app;
            numYear.Value = DateTime.Now.Year;
            cmbMonth.SelectedIndex = DateTime.Now.Month - 1;
        }

        internal List<InfoReportExcelRow> Rows { get { return m_Rows; } }

        /// <summary>
        /// 2小时内反馈、超过2小时反馈、已处置反馈、未反馈(与Excel Sheet3相同)
        /// </summary>
        internal int[] Counts { get { return m_Counts; } }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Query runs on the UI thread and makes one extra web call per commented report, so
            // the form does not respond until it returns. A null result means data was shown and
            // no message is needed.
            string msg = Query((int)numYear.Value, cmbMonth.SelectedIndex + 1);
            Cursor = Cursors.Default;
            if (msg != null)
                MessageBox.Show(this, msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 查询统计一个月的上报信息;返回提示信息,成功且有数据时返回 null
        /// </summary>
        internal string Query(int year, int month)
        {
            var user = GlobeHelper.Instance.User;
            DateTime start = new DateTime(year, month, 1);
            // The end is the last second of the final day of the month, so the range covers the
            // whole month, for example 2024-02-01 00:00:00 to 2024-02-29 23:59:59.
            DateTime end = new DateTime(year, month, MonthHelper.GetDaysFromMonth(year, month), 23, 59, 59);
            string body = JsonConvert.SerializeObject(new { areaCode = user.pac, startTime = start.ToString("yyyy-MM-dd HH:mm:ss"), endTime = end.ToString("yyyy-MM-dd HH:mm:ss") });
            bool ok;
            string json = WebServiceHelper.GetInfoReportList(body, out ok, user.account, user.pac);
            QueryResultInfo<InfoReport> result = null;
            // A parse failure is swallowed here, so a malformed reply is reported like any other
            // failure.
            try { result = ok ? JsonConvert.DeserializeObject<QueryResultInfo<InfoReport>>(json) : null; }
            catch (JsonException) { }
            // Any code other than 0 counts as failure; the message shows the service's desc, or
            // the raw reply text when nothing could be parsed.
            if (result == null || result.result == null || result.result.code != 0)
                return "查询上报信息失败:" + (result != null && result.result != null ? result.result.desc : json);

            // A missing list is treated as empty; reports are filtered before they are merged.
            m_Reports = MergeInfoReportHelper.MergeInfoReport(InfoReportFilter.Filter(result.list ?? new List<InfoReport>()));
            m_Rows = m_Reports.Select(CreateRow).ToList();
            // Example: A got feedback after 1 hour, B after 3 hours with replyType 1, C got none,
            // giving [1,1,1,1]. A commented report whose comment could not be fetched counts as
            // over time, and index 2 overlaps indexes 0 and 1.
            m_Counts = new int[]
            {
                m_Rows.Count(i => i.FeedbackInTime),
                m_Rows.Count(i => !i.FeedbackInTime && i.InfoReport.hasComment > 0),
                m_Rows.Count(i => i.InfoReport.hasComment > 0 && i.InfoReport.replyType == 1),
                m_Rows.Count(i => i.InfoReport.hasComment <= 0)
            };
            // The grid and map are updated even when there are no rows, which clears the previous
            // results before the message is returned.
            ShowRows();
            DrawLayer();
            return m_Rows.Count == 0 ? string.Format("{0}年{1}月没有上报信息", year, month) : null;
        }

        /// <summary>
        /// 一条上报生成一行;有评论时取第一条评论为反馈,2小时内为及时
        /// </summary>
        private InfoReportExcelRow CreateRow(InfoReport report)
        {
            // reportTime is parsed with the current culture; text that cannot be parsed throws out
            // of Query.
            DateTime reportTime = DateTime.Parse(report.reportTime);
            InfoReportExcelRow row = new InfoReportExcelRow()
            {
                Id = (int)report.id,
                ReportDate = reportTime.ToString("yyyy-MM-dd"),
                ReportTime = reportTime.ToString("HH:mm:ss"),
                Reporter = report.realName,
                County = report.areaName,
                Address = string.Format("{0:F6},{1:F6}", report.longitude, report.latitude),
                IsFight = report.isFight,
                Description = report.description,
                MonitorName = report.monitorName,
                Mobile = report.account,
                InfoReport = report
            };
            if (report.hasComment > 0)
            {
                var user = GlobeHelper.Instance.User;
                bool ok;
                string json = WebServiceHelper.GetCommentListById(JsonConvert.SerializeObject(new { id = report.id }), out ok, user.account, user.pac);
                // A failed call, a missing list or an empty list leaves comment null, so the
                // feedback fields stay null and FeedbackInTime stays false.
                JToken comment = ok ? JObject.Parse(json)["list"]?.FirstOrDefault() : null;
                if (comment != null)
                {
                    row.FeedbackUser = (string)comment["realName"];
                    row.FeedbackTime = (string)comment["createTime"];
                    row.FeedbackDescription = (string)comment["content"];
                    // Exactly two hours counts as in time: report 10:00:00 and feedback 12:00:00
                    // gives 2.0, which is true; 12:00:01 gives false.
                    row.FeedbackInTime = (DateTime.Parse(row.FeedbackTime) - reportTime).TotalHours <= 2;
                }
            }
            return row;
        }

        private void ShowRows()
        {
            dataGridView1.Rows.Clear();
            // Values follow the 13 designer columns in order; the last one shows 是, 否, or 未反馈 when
            // there is no comment.
            foreach (var r in m_Rows)
                dataGridView1.Rows.Add(r.Id, r.ReportDate, r.ReportTime, r.Reporter, r.County, r.MonitorName, r.Address, r.IsFight, r.Description,
                    r.FeedbackUser, r.FeedbackTime, r.FeedbackDescription, r.InfoReport.hasComment > 0 ? (r.FeedbackInTime ? "是" : "否") : "未反馈");
            lblInTime.Text = "2小时内反馈:" + m_Counts[0];
            lblOverTime.Text = "超过2小时反馈:" + m_Counts[1];
            lblReplied.Text = "已处置反馈:" + m_Counts[2];
            lblNoFeedback.Text = "未反馈:" + m_Counts[3];
        }

        /// <summary>
        /// 在当前视图上显示上报点
        /// </summary>
        private void DrawLayer()
        {
            // The 二维 view uses the KML layer and every other view the GMap layer; switching views
            // and querying again creates the other layer while keeping the first.
            if (m_application.CurrentViewType == ViewType.二维)
            {
                if (m_KmlLayer == null)
                    m_KmlLayer = new InfoRepotLayer(m_Reports) { Application = m_application };
                m_KmlLayer.Refresh(m_Reports, true);
            }
            else
            {
                if (m_GMapLayer == null)
                    m_GMapLayer = new InfoRepotGMapLayer(m_Reports) { Application = m_application };
                m_GMapLayer.Refresh(m_Reports, true);
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            if (!HasRows()) return;
            // The file name uses the selectors' current values, which may differ from the month
            // last queried.
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "Excel文件(*.xls)|*.xls", FileName = string.Format("火情综合统计{0}年{1}月.xls", numYear.Value, cmbMonth.SelectedIndex + 1) })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    RunExport(() => ExportExcel(dlg.FileName), "导出Excel完成");
            }
        }

        private void btnExportImage_Click(object sender, EventArgs e)
        {
            if (!HasRows()) return;
            using (FolderBrowserDialog dlg = new FolderBrowserDialog() { Description = "选择图片保存目录" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    RunExport(() => ExportImages(dlg.SelectedPath), "导出图片完成");
            }
        }

        private void btnExportPdf_Click(object sender, EventArgs e)
        {
            if (!HasRows()) return;
            using (SaveFileDialog dlg = new SaveFileDialog() { Filter = "PDF文件(*.pdf)|*.pdf", FileName = string.Format("火情核查反馈统计{0}年{1}月.pdf", numYear.Value, cmbMonth.SelectedIndex + 1) })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    RunExport(() => ExportPdf(dlg.FileName, ExportImages(Path.Combine(Path.GetTempPath(), "ZenvarelPicture"))), "导出PDF完成");
            }
        }

        private bool HasRows()
        {
            if (m_Rows.Count == 0)
                MessageBox.Show(this, "没有可导出的数据,请先查询", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return m_Rows.Count > 0;
        }

        /// <summary>
        /// Any exception becomes an error box; the done message appears only after export returns
        /// normally.
        /// </summary>
        private void RunExport(Action export, string doneMessage)
        {
            try
            {
                export();
                MessageBox.Show(this, doneMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "导出失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 导出Excel;配置和模板不在 Data\ExcelReport 时从资源写出
        /// </summary>
        internal void ExportExcel(string path)
        {
            // The config and template are written from resources only when missing, so files
            // already on disk take precedence.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Data\\ExcelReport";
            Directory.CreateDirectory(dir);
            if (!File.Exists(dir + "\\ExcelExportConfig.xml"))
                File.WriteAllText(dir + "\\ExcelExportConfig.xml", Properties.Resources.ExcelExportConfig);
            if (!File.Exists(dir + "\\InfoReportTemplate.xls"))
                File.WriteAllBytes(dir + "\\InfoReportTemplate.xls", Properties.Resources.InfoReportTemplate);
            // The helper is configured through static state, so DataSource must be set immediately
            // before WriteWorksheet.
            NPOIInfoReportExcelHelper.DataSource = m_Rows;
            NPOIInfoReportExcelHelper.WriteWorksheet(path);
        }

        /// <summary>
        /// 下载所有上报的图片到目录,返回文件列表
        /// </summary>
        internal List<string> ExportImages(string folder)
        {
            List<string> files = new List<string>();
            // 没有图片时不必打开下载窗体
            if (!m_Reports.Any(r => !string.IsNullOrEmpty(r.mediaUrl)))
                return files;
            using (FormExportImage form = new FormExportImage(m_Reports, folder))
            {
                // The files come only from the completion event; if the dialog closes without
                // raising it, the list stays empty.
                form.ExportImageCompleted += (s, e) => files = e.Files;
                form.ShowDialog();
            }
            return files;
        }

        /// <summary>
        /// 导出PDF,图片优先取已下载的文件
        /// </summary>
        internal void ExportPdf(string path, List<string> pictureFiles)
        {
            InfoReportPdfHelper.DataSource = m_Rows;
            // Backslashes become the platform separator; on Windows this leaves paths unchanged.
            InfoReportPdfHelper.PictureFiles = pictureFiles.Select(f => f.Replace('\\', Path.DirectorySeparatorChar)).ToList();
            InfoReportPdfHelper.Write(path);
        }
    }
}
