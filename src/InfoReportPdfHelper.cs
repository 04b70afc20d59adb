/*
 * Writes a PDF report with one page per entry in DataSource: a title, then for each row its date
 * and time, location, coordinates, two feedback lines and an optional image. DataSource and
 * PictureFiles must both be set before Write is called. Successed is cleared at the start and set
 * again only once the whole file has been written and closed. If Write throws, it stays false.
 * GetImage finds the image for each row. It prefers a local copy from PictureFiles whose name
 * follows a fixed pattern, and otherwise falls back to the first media URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalteVex.Zenvarel.Model;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// 上报管理导出PDF
    /// </summary>
    class InfoReportPdfHelper
    {
        public static List<InfoReportExcelRow> DataSource { get; set; }
        public static List<string> PictureFiles { get; set; }
        public static bool Successed = false;

        public static void Write(string savepath)
        {
            // Clearing the flag first means that an exception anywhere below leaves Successed
            // false for the caller.
            Successed = false;
            using (FileStream fs = new FileStream(savepath, FileMode.Create))
            {
                PDFOperation pdf = new PDFOperation();
                pdf.Open(fs);

                //字体
                string font = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "msyh.ttf");
                pdf.SetBaseFont(font);

                //内容文字大小
                pdf.SetFont(12);

                pdf.AddTitle("火情核查反馈统计", 18);
                foreach (var row in DataSource)
                {
                    pdf.AddParagraph(string.Format("时间：{0}    {1}", row.ReportDate, row.ReportTime), 12);
                    pdf.AddParagraph(string.Format("基站地点： {0}  {1}", row.County, row.MonitorName), 12);
                    pdf.AddParagraph(string.Format("火点经纬度：{0}", row.Address), 12);
                    // A positive hasComment selects the feedback user, whether feedback came in
                    // time, and the description. Otherwise a fixed not-reported text and IsFight
                    // are printed.
                    if (row.InfoReport.hasComment > 0)
                    {
                        pdf.AddParagraph(string.Format("反馈情况：{0}{1}", row.FeedbackUser, row.FeedbackInTime ? "2小时内反馈" : "超过2小时反馈"), 12);
                        pdf.AddParagraph(string.Format("处置情况：{0}", row.FeedbackDescription), 12);
                    }
                    else
                    {
                        pdf.AddParagraph(string.Format("反馈情况：{0}", "未反馈"), 12);
                        pdf.AddParagraph(string.Format("处置情况：{0}", row.IsFight), 12);
                    }
                    string imgFilename = GetImage(row.InfoReport);
                    if (!string.IsNullOrEmpty(imgFilename))
                    {
                        pdf.AddImage(imgFilename, 1, 528, 297);

                    }
                    // Starting a new page after each row keeps every report on its own page,
                    // including the last one.
                    pdf.NewPage();
                }
                pdf.Close();
            }
            Successed = true;
        }

        /// <summary>
        /// Returns an empty string when mediaUrl is null, empty or only separators. Write treats an
        /// empty result as no image for that row.
        /// </summary>
        private static string GetImage(InfoReport infoReport)
        {
            string imagePath = "";
            string url = infoReport.mediaUrl;
            if (!string.IsNullOrEmpty(url))
            {
                string[] urls = url.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (urls != null && urls.Length > 0)
                {
                    string src = urls.FirstOrDefault();
                    // For monitorName "A", reportTime "10:30:00" and src "img/p.jpg", the expected
                    // local name is "A_103000_p.jpg".
                    string localName = infoReport.monitorName + "_" + infoReport.reportTime.Replace(":", "") + "_" + Path.GetFileName(src);
                    imagePath = PictureFiles.Where(x => Path.GetFileName(x) == localName).FirstOrDefault();
                    // When no matching local file exists on disk, the first media URL itself is
                    // returned unchanged.
                    if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
                        imagePath = src;
                }
            }
            return imagePath;
        }
    }

}
