/*
 * Tests the info-report map tool and the report form it opens. Clicking the tool hooks it as the
 * host's current tool and shows the form at the view's corner, and closing the form undoes all of
 * that. Sending a filled form posts a report that the server then lists, and the server serves the
 * report's picture back. The form's private fields are set by reflection through
 * PlaybackTests.Field. Reports are read back with the area-scoped list request. Each send test
 * copies a sample picture to its own temp file, so the download can be compared byte for byte and
 * the file deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;
using ZalteVex.DataManager;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Model;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>
    /// 上报信息 tool (hook, current tool, form at the view's corner, reset on close) and the report form
    /// against the server stand-in.
    /// </summary>
    [Collection("server")]
    public class InfoReportToolTests
    {
        /// <summary>
        /// Base address under which the server serves uploaded files by name; the refused-send test
        /// uses it to show the picture never arrived.
        /// </summary>
        private static readonly string FilesUrl = "http://127.0.0.1:" + ServerFixture.Port + "/ForestAll/files/";

        /// <summary>
        /// The constructor takes the shared fixture only so that xUnit starts the server before
        /// these tests run; it keeps no state.
        /// </summary>
        public InfoReportToolTests(ServerFixture fixture) { }

        [Theory]
        [InlineData(ViewType.Map)]
        [InlineData(ViewType.MapGMap)]
        public void Tool_OnClickThenCloseForm_HookToolAndCheckFollowTheForm(ViewType view)
        {
            using (var main = new Form())
            {
                // Both map controls are added and the form is shown so that each has a real screen
                // position; the view type decides which control the report form is placed against.
                var app = new HostApplication(main) { CurrentViewType = view };
                main.Controls.Add(app.MapControl);
                main.Controls.Add(app.GMapControl);
                main.Show();
                var tool = new InfoReportByTool();
                tool.OnCreate(app);

                tool.OnClick();
                Assert.True(app.IsHooked);
                Assert.Same(tool, app.CurrentTool);
                Assert.True(tool.Checked);
                // Single also proves that one click opens exactly one report form.
                var form = Application.OpenForms.OfType<NewInfoReportForm>().Single();
                Assert.True(form.Visible);
                Control viewControl = view == ViewType.Map ? (Control)app.MapControl : app.GMapControl;
                var corner = viewControl.RectangleToScreen(viewControl.ClientRectangle).Location;
                // The form sits 2 pixels in from the view's top-left corner: if the view's client
                // area starts at screen (100, 200), the form is expected at (102, 202).
                Assert.Equal(new System.Drawing.Point(corner.X + 2, corner.Y + 2), form.Location);

                int updates = 0;
                // The handler is attached just before the close, so any count above zero comes
                // from the close itself.
                app.Updated += (s, e) => updates++;
                form.Close();
                Assert.False(app.IsHooked);
                Assert.Null(app.CurrentTool);
                Assert.False(tool.Checked);
                Assert.True(updates > 0, "the toolbar was not told to uncheck the tool");
                Assert.True(form.IsDisposed);
                Assert.Empty(Application.OpenForms.OfType<NewInfoReportForm>());
            }
        }

        [Fact]
        public void Send_WithPicture_ReportListedAndPictureServed()
        {
            string picture = CopyPicture();
            // The GUID suffix makes the address unique, so Single finds this run's report even if
            // earlier runs left reports on the server.
            string address = "测试上报地址" + Guid.NewGuid().ToString("N");
            try
            {
                using (var form = new NewInfoReportForm())
                {
                    Fill(form, address, picture);
                    string message;
                    Assert.True(form.Send(out message), message);
                }
                var report = ListReports().Single(r => r.address == address);
                var user = GlobeHelper.Instance.User;
                // One tuple comparison checks every field at once; the coordinates must come back
                // as the numbers parsed from the text Fill typed in.
                Assert.Equal((user.account, 104.0712, 30.6634, "已扑救", "河道报警"),
                    (report.account, report.longitude, report.latitude, report.isFight, report.description));
                // Only the first seven characters (year and month) are compared, so the test does
                // not depend on the rest of the time format.
                Assert.Equal(DateTime.Now.ToString("yyyy-MM"), report.reportTime.Substring(0, 7));
                // Downloading the media address and comparing it with the local bytes proves the
                // picture was uploaded unchanged.
                using (var client = new WebClient())
                    Assert.Equal(File.ReadAllBytes(picture), client.DownloadData(report.mediaUrl));
            }
            finally { File.Delete(picture); }
        }

        [Fact]
        public void Send_EmptyAddress_RefusedAndNothingSent()
        {
            string picture = CopyPicture();
            try
            {
                // The count is taken first, so a report wrongly stored by the refused send would
                // show up as one more.
                int before = ListReports().Count;
                using (var form = new NewInfoReportForm())
                {
                    Fill(form, "", picture);
                    string message;
                    Assert.False(form.Send(out message));
                    // The refusal message has to name the address field, not just fail.
                    Assert.Contains("地址", message);
                }
                Assert.Equal(before, ListReports().Count);
                // Asking the files address for the picture's name must fail with a WebException,
                // which shows that the refused send uploaded nothing.
                using (var client = new WebClient())
                    Assert.Throws<WebException>(() => client.DownloadData(FilesUrl + Path.GetFileName(picture)));
            }
            finally { File.Delete(picture); }
        }

        private static string CopyPicture()
        {
            // The unique temp name means the server cannot already hold a file of that name from
            // another run.
            string path = Path.Combine(Path.GetTempPath(), "zv_report_" + Guid.NewGuid().ToString("N") + ".png");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "fire1.png"), path);
            return path;
        }

        private static void Fill(NewInfoReportForm form, string address, string picture)
        {
            // The form's controls are private fields, so they are reached by name through
            // reflection; a wrong name fails here rather than later in Send.
            PlaybackTests.Field<TextBox>(form, "txtAddress").Text = address;
            PlaybackTests.Field<TextBox>(form, "txtLongitude").Text = "104.0712";
            PlaybackTests.Field<TextBox>(form, "txtLatitude").Text = "30.6634";
            PlaybackTests.Field<ComboBox>(form, "cmbIsFight").SelectedItem = "已扑救";
            PlaybackTests.Field<ComboBox>(form, "cmbDescription").SelectedItem = "河道报警";
            PlaybackTests.Field<TextBox>(form, "txtPicture").Text = picture;
        }

        /// <summary>The report list as FireInfoStatisticsForm asks for it (signed-in user's area).</summary>
        private static List<InfoReport> ListReports()
        {
            // The area code goes both in the JSON body and as the header arguments, in the same
            // shape as the statistics form's request.
            var user = GlobeHelper.Instance.User;
            bool ok;
            string json = WebServiceHelper.GetInfoReportList(JsonConvert.SerializeObject(new { areaCode = user.pac }), out ok, user.account, user.pac);
            // When the request fails, the returned text becomes the assertion message.
            Assert.True(ok, json);
            return JsonConvert.DeserializeObject<QueryResultInfo<InfoReport>>(json).list;
        }
    }
}
