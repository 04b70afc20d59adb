/*
 * Exercises the fire-report statistics form and the helpers behind it against the report server of
 * the shared "server" collection. Querying a month fills Rows, the four feedback counts, a grid
 * and a map layer on whichever view is current; the exports then write an Excel workbook,
 * downloaded pictures and a PDF from those rows. The filter, merge and Excel config rules are
 * checked separately on hand-built InfoReport lists. Some tests change process-wide state (the
 * signed-in user, a current-user registry value, the Data\ExcelReport folder) and restore or
 * rewrite it before relying on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SharpKml.Dom;
using Xunit;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.DataManager;
using ZalteVex.Framework;
using ZalteVex.Model;
using ZalteVex.Utility;
using ZalteVex.Zenvarel.Model;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>
    /// 火情综合统计 over the server stand-in's November 2026 reports, its three exports, and the
    /// filter / merge / Excel config rules it is built on.
    /// </summary>
    [Collection("server")]
    public class FireInfoStatisticsTests
    {
        // November 2026 in the data set: 7 has an id reply, 4 and 9 are 尽快组织扑救, 2 lies ~15 m from 1
        // (same monitor and day); feedback of 1, 6, 10 came within 2 hours, of 3 and 8 later, 5 has none.
        private static readonly long[] NovemberIds = { 1, 3, 5, 6, 8, 10 };

        /// <summary>
        /// One form goes through four queries in turn (current view, GMap view, a narrower user
        /// area, an empty month), so each step starts from the state the previous one left.
        /// </summary>
        [Fact]
        public void Statistics_November2026_RowsCountsFeedbackAndLayerOnCurrentView()
        {
            // The user is saved because the test later replaces it to narrow the area; the finally
            // block puts it back for the other tests in the collection.
            UserInfo oldUser = GlobeHelper.Instance.User;
            using (var main = new Form())
            {
                // Starting on ViewType.Map makes MapControl the visible view, so the first query
                // is expected to draw on it and not on GMapControl.
                var app = new HostApplication(main) { CurrentViewType = ViewType.Map };
                try
                {
                    using (var form = new FireInfoStatisticsForm(app))
                    {
                        // Query returns null on success and a message otherwise, as the
                        // empty-month check at the end shows.
                        Assert.Null(form.Query(2026, 11));
                        // Only the ids left after filtering and merging remain: the id reply, the
                        // two urgent-fight reports and the report close to 1 are gone, with order
                        // kept.
                        Assert.Equal(NovemberIds, form.Rows.Select(r => (long)r.Id));
                        var feedback = form.Rows.Select(r => (r.Id, r.FeedbackUser, r.FeedbackTime, r.FeedbackInTime));
                        // FeedbackInTime is true only for the three reports answered within two
                        // hours; a report with no comment gets null user and time and false.
                        Assert.Equal(new[]
                        {
                            (1, "孙丽", "2026-11-03 10:05:00", true),
                            (3, "孙丽", "2026-11-05 18:30:00", false),
                            (5, (string)null, (string)null, false),
                            (6, "刘伟", "2026-11-12 09:30:00", true),
                            (8, "孙丽", "2026-11-19 09:10:00", false),
                            (10, "刘伟", "2026-11-27 10:15:00", true), // the first of two comments
                        }, feedback);
                        // The first row's report time is split into date and time parts, and its
                        // feedback text comes from the same comment as its feedback user.
                        Assert.Equal(("2026-11-03", "09:15:00", "东林瞭望塔", "已安排护林员前往现场核查"),
                            (form.Rows[0].ReportDate, form.Rows[0].ReportTime, form.Rows[0].MonitorName, form.Rows[0].FeedbackDescription));
                        // 2小时内反馈, 超过2小时反馈, 已处置反馈 (replyType 1), 未反馈
                        Assert.Equal(new[] { 3, 2, 3, 1 }, form.Counts);
                        // Single also asserts that the form holds exactly one grid; column 0 is
                        // compared as text because the cell may hold a number.
                        var grid = form.Controls.OfType<DataGridView>().Single();
                        Assert.Equal(NovemberIds.Select(i => i.ToString()), grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));

                        // Drawn on the KML view (the current one), one placemark per row, nothing on the GMap view.
                        var layer = Assert.IsType<InfoRepotLayer>(app.MapControl.GetLayer("InfoRepotLayer"));
                        // Placemark names are the report ids as text, in row order.
                        Assert.Equal(NovemberIds.Select(i => i.ToString()), layer.Document.Features.OfType<Placemark>().Select(p => p.Name));
                        // The GMap layer must be absent, not merely empty, because only the
                        // current view is drawn on.
                        Assert.Null(app.GMapControl.GetLayer("InfoRepotGMapLayer"));

                        // On the GMap view the same reports become markers there.
                        app.CurrentViewType = ViewType.MapGMap;
                        // After switching to MapGMap the same query is expected to build the GMap
                        // layer; the KML layer from the first query is not rechecked.
                        Assert.Null(form.Query(2026, 11));
                        var gLayer = Assert.IsType<InfoRepotGMapLayer>(app.GMapControl.GetLayer("InfoRepotGMapLayer"));
                        Assert.Equal(NovemberIds.Length, gLayer.Overlay.Markers.Count);

                        // The signed-in user's area decides the reports: 成都市 leaves out 自贡 (6, 10).
                        GlobeHelper.Instance.User = new UserInfo { id = oldUser.id, account = oldUser.account, pac = "510100" };
                        // With only the area code changed, the result drops the two reports the
                        // class comment places in 自贡.
                        Assert.Null(form.Query(2026, 11));
                        Assert.Equal(new long[] { 1, 3, 5, 8 }, form.Rows.Select(r => (long)r.Id));

                        // An empty month says so.
                        Assert.Contains("没有上报信息", form.Query(2026, 1));
                        // An empty month clears Rows instead of keeping the previous result.
                        Assert.Empty(form.Rows);
                    }
                }
                finally
                {
                    // Restores the user even when an assertion above fails.
                    GlobeHelper.Instance.User = oldUser;
                }
            }
        }

        /// <summary>
        /// ExportPdf takes the picture paths returned by ExportImages, so pictures must be exported
        /// before the PDF.
        /// </summary>
        [Fact]
        public void Exports_ExcelPicturesAndPdf_HoldTheRows()
        {
            // A unique temporary folder keeps runs apart; it is removed in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "zv-excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The export writes its config and template from the resources when they are missing.
            string reportDir = AppDomain.CurrentDomain.BaseDirectory + "Data\\ExcelReport"; // as ExportExcelHelper builds it
            // Removing the folder makes ExportExcel recreate its config and template, which covers
            // that path.
            if (Directory.Exists(reportDir)) Directory.Delete(reportDir, true);
            using (var main = new Form())
            using (var form = new FireInfoStatisticsForm(new HostApplication(main)))
            {
                try
                {
                    Assert.Null(form.Query(2026, 11));

                    // Excel: Sheet1 feedback in time, Sheet2 the rest, Sheet3 the four counts (template rows from 3 / 2).
                    string xls = Path.Combine(dir, "report.xls");
                    // Sheet1 and Sheet2 data are read from row index 2, matching the StartRow of 3
                    // that the config test reads.
                    form.ExportExcel(xls);
                    IWorkbook book;
                    using (var fs = File.OpenRead(xls)) book = new HSSFWorkbook(fs);
                    Assert.Equal(new[] { "1", "6", "10" }, Column(book.GetSheet("Sheet1"), 2, 1));
                    Assert.Equal(new[] { "3", "5", "8" }, Column(book.GetSheet("Sheet2"), 2, 1));
                    // Sheet3 starts one row higher and holds the same four numbers as form.Counts.
                    Assert.Equal(new[] { "3", "2", "3", "1" }, Column(book.GetSheet("Sheet3"), 1, 1));
                    IRow first = book.GetSheet("Sheet1").GetRow(2);
                    // Cells run from a running number and the id through coordinates written as
                    // "longitude,latitude" with six decimals, to the account and a creation time
                    // whose leading space is part of the expected text.
                    Assert.Equal(new[] { "1", "1", "2026-11-03", "张明", "锦江区", "104.110500,30.601200", "09:15:00", "已扑救", "火灾报警", "东林瞭望塔", "孙丽", "2026-11-03 10:05:00", "已安排护林员前往现场核查", "hly001", " 09:15:12" },
                        Enumerable.Range(0, 15).Select(c => first.GetCell(c).ToString()));

                    // Pictures: every media URL of the rows (1, 3, 6 twice, 8) downloaded into the folder.
                    List<string> pictures = form.ExportImages(Path.Combine(dir, "pic"));
                    // Returned paths use backslashes; replacing them lets File and FileInfo work
                    // where the separator differs.
                    var local = pictures.Select(f => f.Replace('\\', Path.DirectorySeparatorChar)).ToList();
                    // Names are monitor, report time without colons and the URL's file name,
                    // joined by underscores; sorting ordinally makes the check independent of
                    // download order.
                    Assert.Equal(new[]
                    {
                        "东林瞭望塔_2026-11-03 091500_fire1.png", "东林瞭望塔_2026-11-18 130000_river1.png", "沙河监测点_2026-11-05 142000_river1.png",
                        "自流井瞭望塔_2026-11-12 084500_fire1.png", "自流井瞭望塔_2026-11-12 084500_river1.png"
                    }, local.Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                    // A non-zero length shows bytes were downloaded, not just files created.
                    Assert.All(local, f => Assert.True(new FileInfo(f).Length > 0, f));

                    // PDF: one page per row, the row's text on it, the downloaded picture on rows that have one.
                    string pdf = Path.Combine(dir, "report.pdf");
                    form.ExportPdf(pdf, pictures);
                    // The reader holds the file open until Close in the finally block, which runs
                    // before the folder is deleted.
                    var reader = new PdfReader(pdf);
                    try
                    {
                        Assert.Equal(NovemberIds.Length, reader.NumberOfPages);
                        // The font is loaded only to map characters to glyph ids, so the test
                        // needs msyh.ttf in the system fonts folder.
                        var font = BaseFont.CreateFont(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "msyh.ttf"), BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
                        for (int i = 0; i < NovemberIds.Length; i++)
                        {
                            var row = form.Rows[i];
                            byte[] content = reader.GetPageContent(i + 1);
                            // Under Identity-H text is stored as glyph ids, so the page content is
                            // searched for the name's glyph bytes rather than its characters.
                            Assert.True(Contains(content, Glyphs(font, row.MonitorName)), "page " + (i + 1) + " lacks " + row.MonitorName);
                            // A page is expected to carry an image exactly when its row has a
                            // non-empty mediaUrl.
                            Assert.Equal(!string.IsNullOrEmpty(row.InfoReport.mediaUrl), HasImage(reader.GetPageN(i + 1)));
                        }
                        // Feedback of row 1 in time, of row 3 late, row 5 none (digits are written in the fallback font).
                        Assert.True(Contains(reader.GetPageContent(1), Glyphs(font, "小时内反馈")));
                        // The late-feedback text is searched in two pieces around the number
                        // between them.
                        Assert.True(Contains(reader.GetPageContent(2), Glyphs(font, "超过")) && Contains(reader.GetPageContent(2), Glyphs(font, "小时反馈")));
                        Assert.True(Contains(reader.GetPageContent(3), Glyphs(font, "未反馈")));
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                finally
                {
                    // Deletes the pictures, workbook and PDF even when an assertion fails.
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void Filter_DropsIdRepliesAndUrgentFight_PhoneAccountsFollowRegistrySwitch()
        {
            // Each rule is hit once: 1 and 3 are dropped under every setting, 4 and 5 only when
            // the switch is off, and 6 and 7 show that only an 11-digit number with a phone prefix
            // counts as a phone account.
            var list = new List<InfoReport>
            {
                Report(1, "hly001", reply: "12"),            // reply holding a report id
                Report(2, "hly001", reply: "已处理"),
                Report(3, "hly001", isFight: "尽快组织扑救"),
                Report(4, "13812345678"),                      // phone account
                Report(5, "19912345678"),                      // phone account
                Report(6, "12812345678"),                      // 11 digits, not a phone prefix
                Report(7, "138123456789"),                     // 12 digits
                Report(8, "hly002"),
            };
            // The test writes the real current-user registry, so the old value is saved and
            // written back in finally.
            string old = RegeditHelper.GetRegistData(Registry.CurrentUser, "InfoReport", "showUserReport");
            try
            {
                // Empty and "1" keep phone accounts; "0" and "False" drop them.
                foreach (var (value, expected) in new[]
                {
                    ("", new long[] { 2, 4, 5, 6, 7, 8 }),
                    ("1", new long[] { 2, 4, 5, 6, 7, 8 }),
                    ("0", new long[] { 2, 6, 7, 8 }),
                    ("False", new long[] { 2, 6, 7, 8 }),
                })
                {
                    // Changing the value between calls on the same list and getting different
                    // results means the filter reads the registry on each call.
                    RegeditHelper.SetRegistData(Registry.CurrentUser, "InfoReport", "showUserReport", value);
                    Assert.Equal(expected, InfoReportFilter.Filter(list).Select(r => r.id));
                }
            }
            finally
            {
                RegeditHelper.SetRegistData(Registry.CurrentUser, "InfoReport", "showUserReport", old);
            }
        }

        [Fact]
        public void Merge_DropsReportsWithinToleranceOfTheSameMonitorAndDay()
        {
            // A degree of latitude on a 6371 km sphere is 6371000 × π / 180 ≈ 111195 m, so m is
            // one metre in degrees.
            const double m = 1 / 111195.0; // about one metre of latitude in degrees
            // Every report has longitude 104.0, so distances depend on latitude alone.
            var list = new List<InfoReport>
            {
                Report(1, "a", "塔A", "2026-11-03 09:00:00", 30.0),
                Report(2, "a", "塔A", "2026-11-03 18:00:00", 30.0 + 10 * m),  // 10 m, same monitor and day: merged into 1
                Report(3, "a", "塔A", "2026-11-03 10:00:00", 30.0 + 50 * m),  // 50 m: kept
                Report(4, "a", "塔A", "2026-11-04 09:00:00", 30.0 + 10 * m),  // other day: kept
                Report(5, "a", "塔B", "2026-11-03 09:00:00", 30.0 + 10 * m),  // other monitor: kept
                Report(6, "a", "塔A", "2026-11-03 11:00:00", 30.0 + 55 * m),  // 5 m from 3: merged into 3
            };
            // The default tolerance is the MergeTolerance setting, 30 m.
            Assert.Equal(new long[] { 1, 3, 4, 5 }, MergeInfoReportHelper.MergeInfoReport(list).Select(r => r.id));
            // With 100 m, report 3 (50 m from 1) and report 6 (55 m from 1) fall within range of
            // 1, leaving 1, 4 and 5.
            Assert.Equal(new long[] { 1, 4, 5 }, MergeInfoReportHelper.MergeInfoReport(list, 100).Select(r => r.id));
        }

        [Fact]
        public void ImageExport_BadUrlAndLastFilesTogether_CompleteOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zv-img-" + Guid.NewGuid().ToString("N"));
            // Media URLs point at the files path of the server on the fixture's port.
            string media = "http://127.0.0.1:" + ServerFixture.Port + "/ForestAll/files/";
            try
            {
                // A relative URL first: the report's other file still downloads and the form completes once.
                var done = new List<List<string>>();
                var report = Report(1, "a");
                // Two URLs joined by ';' as mediaUrl holds them; the relative first one cannot be
                // downloaded.
                report.mediaUrl = "files/none.png;" + media + "river1.png";
                using (var form = new FormExportImage(new List<InfoReport> { report }, dir))
                using (var timer = new System.Windows.Forms.Timer { Interval = 20000 })
                {
                    form.ExportImageCompleted += (s, e) => done.Add(e.Files);
                    // The timer bounds the dialog to 20 seconds: it zeroes the private FileCount
                    // and closes the form so ShowDialog returns; Single below still requires
                    // exactly one completion.
                    timer.Tick += (s, e) => { timer.Stop(); form.GetType().GetField("FileCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 0); form.Close(); };
                    timer.Start();
                    form.ShowDialog();
                }
                Assert.Single(done);
                // The good URL's file exists even though the relative one failed before it.
                Assert.Contains(done[0], f => f.EndsWith("river1.png") && File.Exists(f.Replace('\\', Path.DirectorySeparatorChar)));

                // The last files of two reports finish together on pool threads: completion is raised once.
                done.Clear();
                // Both reports download the same file, and their different monitor names keep the
                // local names apart.
                var reports = new[] { 1, 2 }.Select(i => { var r = Report(i, "a", "塔" + i); r.mediaUrl = media + "fire1.png"; return r; }).ToList();
                using (var form = new FormExportImage(reports, dir))
                {
                    form.ExportImageCompleted += (s, e) => done.Add(e.Files);
                    // Reading Handle creates the window handle, since this form is never shown.
                    Assert.NotEqual(IntPtr.Zero, form.Handle);
                    // The private token list holds one token per report, each with its client and
                    // local file.
                    var tokens = PlaybackTests.Field<List<DownloadFileUserToken>>(form, "userTokenList");
                    // The completion handler is called directly on two new threads with the
                    // arguments a finished download carries, so both last files complete together.
                    var threads = tokens.Select(t => new Thread(() => RangerWindowTests.Call(form, "client_DownloadFileCompleted", t.Clients[0],
                        new AsyncCompletedEventArgs(null, false, Tuple.Create(t.LocalFiles[0], t))))).ToList();
                    threads.ForEach(t => t.Start());
                    // Both handlers have counted down and wait on the UI thread before it runs either.
                    SpinWait.SpinUntil(() => PlaybackTests.Field<int>(form, "FileCount") == 0, 5000);
                    Thread.Sleep(300);
                    // Both threads must finish within five seconds before the form is disposed.
                    Assert.True(ServerFixture.WaitFor(() => threads.All(t => !t.IsAlive), 5000));
                }
                // Completion must be raised once, not once per thread.
                Assert.Single(done);
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExcelConfig_ReadsSheetsAndColumnsOfTheExport()
        {
            // Config and template are rewritten from resources, since the export test deletes the
            // folder.
            WriteExcelConfig();
            using (var helper = new ExportExcelHelper())
            {
                helper.InitConfig("InfoReportTemplate");
                // The parsed sheet configs are private, so they are read by reflection.
                var configs = (List<ExportExcelConfig>)typeof(ExportExcelHelper).GetField("configs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(helper);
                Assert.Equal(new[] { ("Sheet1", 0, 3, "1", 15), ("Sheet2", 1, 3, "1", 15), ("Sheet3", 2, 2, "1", 1) },
                    configs.Select(c => (c.Name, c.DataTableIndex, c.StartRow, c.CopyStyle, c.Columns.Count)));
                // Template columns sit at their letters (A = 0), with field, heading and kind from the attributes.
                var columns = configs[0].Columns;
                // The running-number column has no field and uses GenerateNo.
                Assert.Equal((0, (string)null, "序号", EnumConvertType.GenerateNo), (columns[0].OrderNo, columns[0].Field, columns[0].HeadText, columns[0].ConvertType));
                Assert.Equal((1, "Id", "编号", EnumConvertType.Normal), (columns[1].OrderNo, columns[1].Field, columns[1].HeadText, columns[1].ConvertType));
                // The fifteenth column sits at index 14, column O.
                Assert.Equal((14, "CreateTime"), (columns[14].OrderNo, columns[14].Field));
                Assert.Equal((1, "Count"), (configs[2].Columns[0].OrderNo, configs[2].Columns[0].Field));
            }
        }

        [Fact]
        public void ExcelExport_StreamStaysOpen_RowsPastOneSheetGoOnFreshCopies()
        {
            WriteExcelConfig();
            // Sheet3 (one column B from row 2) takes 65534 rows per sheet; two more sheets follow.
            var ds = new DataSet();
            ds.Tables.Add(new DataTable("Sheet1"));
            ds.Tables.Add(new DataTable("Sheet2"));
            DataTable counts = ds.Tables.Add("Sheet3");
            counts.Columns.Add("Count");
            // 65534 × 2 + 2 = 131070 rows: two full sheets and two rows more.
            for (int i = 1; i <= 65534 * 2 + 2; i++) counts.Rows.Add(i.ToString());
            using (var helper = new ExportExcelHelper())
            {
                helper.InitConfig("InfoReportTemplate");
                IWorkbook book;
                // Building a workbook from the returned stream needs it still open and readable
                // after ExportToMS.
                using (MemoryStream ms = helper.ExportToMS(ds)) book = new HSSFWorkbook(ms);
                // Data starts at row index 1, so index 65534 of Sheet3 holds 65534, of its copy
                // Sheet32 131068, and Sheet33 holds 131069 and 131070 at indexes 1 and 2.
                Assert.Equal(new[] { "65534", "131068", "131070" }, new[] { "Sheet3", "Sheet32", "Sheet33" }.Select(n => book.GetSheet(n).GetRow(n == "Sheet33" ? 2 : 65534).GetCell(1).ToString()));
                // Nothing is written past the last value; the null checks turn a missing row or
                // cell into "".
                Assert.Equal("", book.GetSheet("Sheet33").GetRow(3)?.GetCell(1)?.ToString() ?? "");
            }
        }

        private static void WriteExcelConfig()
        {
            // Concatenation with a backslash relies on the base directory ending in a separator.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "Data\\ExcelReport"; // as ExportExcelHelper builds it
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ExcelExportConfig.xml"), Properties.Resources.ExcelExportConfig);
            File.WriteAllBytes(Path.Combine(dir, "InfoReportTemplate.xls"), Properties.Resources.InfoReportTemplate);
        }

        private static InfoReport Report(long id, string account, string monitor = "塔A", string time = "2026-11-03 09:00:00", double lat = 30.0, string reply = null, string isFight = "已扑救")
        {
            // Defaults give one monitor, day, position and fight state, so each case changes only
            // the field under test; reportTime and timeStr are set alike.
            return new InfoReport { id = id, account = account, monitorName = monitor, reportTime = time, timeStr = time, latitude = lat, longitude = 104.0, reply = reply, isFight = isFight };
        }

        /// <summary>Text of column col from row firstRow down to the last row.</summary>
        private static IEnumerable<string> Column(ISheet sheet, int firstRow, int col)
        {
            // LastRowNum is inclusive; a missing row or cell yields null in the list.
            return Enumerable.Range(firstRow, sheet.LastRowNum - firstRow + 1).Select(r => sheet.GetRow(r)?.GetCell(col)?.ToString()).ToList();
        }

        private static bool Contains(byte[] data, byte[] part)
        {
            // A plain byte search; an empty part matches at position 0.
            for (int i = 0; i + part.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < part.Length && data[i + j] == part[j]) j++;
                if (j == part.Length) return true;
            }
            return false;
        }

        /// <summary>The two-byte glyph ids the text is written with under Identity-H (the font's glyph metrics are not public).</summary>
        private static byte[] Glyphs(BaseFont font, string text)
        {
            MethodInfo metrics = font.GetType().GetMethod("GetMetricsTt", new[] { typeof(int) });
            // The first metrics value is taken as the glyph id and written big-endian, so glyph
            // 0x1234 gives bytes 0x12, 0x34.
            return text.SelectMany(c => { int g = ((int[])metrics.Invoke(font, new object[] { (int)c }))[0]; return new[] { (byte)(g >> 8), (byte)g }; }).ToArray();
        }

        private static bool HasImage(PdfDictionary page)
        {
            // Either dictionary may be missing; any XObject entry counts as an image.
            var xobjects = page.GetAsDict(PdfName.Resources)?.GetAsDict(PdfName.Xobject);
            return xobjects != null && xobjects.Keys.Count > 0;
        }
    }
}
