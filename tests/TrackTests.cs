/*
 * Tests track listing, loading and clearing, plus the helpers behind them. FormTrack is opened
 * from the ranger window, lists one row per person and day, pages within a clicked region and
 * loads a day's tracks through LoadTrackMessageBoxForm onto the view. Clearing must empty the
 * current view's track layers and disable playback. CheckConvertGpx is run in a separate AppDomain
 * to test its offsets, and there are tests for point thinning, HTML escaping in KML pop-ups and
 * FillData's grouping and pager state. Reflection helpers come from RangerWindowTests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ForestRanger.Controls;
using SharpKml.Dom;
using Xunit;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Utility;
using static ZalteVex.Zenvarel.Tests.RangerWindowTests;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>Track query, load and clear.</summary>
    [Collection("server")]
    public class TrackTests
    {
        /// <summary>
        /// Base address of the files the server serves, used to build a load request by hand.
        /// </summary>
        static readonly string Files = "http://127.0.0.1:" + ServerFixture.Port + "/ForestAll/files/";

        /// <summary>Selects every track of the day in the load dialog and presses OK.</summary>
        static void LoadTracks(IApplication app, TrackListInfo day)
        {
            // The dialog is shown so its controls exist; every track of the day is selected and OK
            // is clicked, which must close the dialog with DialogResult.OK.
            using (var dialog = new LoadTrackMessageBoxForm(app, day))
            {
                dialog.Show();
                foreach (ListViewItem item in Find<ListView>(dialog, "listView1").Items) item.Selected = true;
                Find<Button>(dialog, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void TrackForm_ListsThePageOfTracks_AndLoadsOneOntoTheView()
        {
            using (var main = new Form())
            {
                var app = NewApp(main);
                ZenvarelDockableWindow window;
                ZenvarelDockableWindowCommand command;
                var dock = OpenRangerWindow(app, out window, out command);
                try
                {
                    // The track button opens FormTrack, reached afterwards through its static
                    // Instance.
                    Find<ToolStrip>(window, "toolStrip1").Items["btn_track"].PerformClick();
                    var form = FormTrack.Instance;
                    Assert.Equal("四川省", Find<TreeView>(form, "treeView1").Nodes[0].Text);   // a copy of the ranger tree
                    var rows = Find<ListView>(form, "listView_Track");
                    // The list is filled asynchronously from the server.
                    Assert.True(ServerFixture.WaitFor(() => rows.Items.Count > 0));
                    var days = rows.Items.Cast<ListViewItem>().Select(i => (TrackListInfo)i.Tag).ToList();
                    Assert.Equal(4, days.Count);                      // 5 tracks of the province, one row per person and day
                    // The person with two tracks on one day gets a single row whose TitleList
                    // holds both titles.
                    Assert.Equal(2, days.Single(d => d.Account == "hly001" && d.UrlList.Count > 1).TitleList.Count);
                    var pager = Find<PagerControl>(form, "pagerControl1");
                    // All rows fit on one page, so both pager links start disabled.
                    Assert.False(pager.PreLabel.Enabled);
                    Assert.False(pager.NextLabel.Enabled);

                    // after a click on a region, paging stays in that region
                    Call(form, "treeView1_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(Node(Find<TreeView>(form, "treeView1").Nodes, "自贡市"), MouseButtons.Left, 1, 0, 0));
                    Assert.True(ServerFixture.WaitFor(() => rows.Items.Count == 1));
                    // The rows are cleared before the page change, so the wait below sees the
                    // refilled list, not the row left from the region click.
                    rows.Items.Clear();
                    Call(form, "pagerControl1_OnPageChanged", pager, EventArgs.Empty);
                    Assert.True(ServerFixture.WaitFor(() => rows.Items.Count > 0));
                    // The refilled page still holds only that region's track, proving paging kept
                    // the region filter.
                    Assert.Equal("13912345678", ((TrackListInfo)rows.Items.Cast<ListViewItem>().Single().Tag).Account);

                    LoadTracks(app, days.Single(d => d.Account == "hly002"));

                    var line = app.MapControl.GetLayer("ZenvarelTrackKmlLayer").Document.Features.OfType<Placemark>().Single();
                    Assert.Equal("沙河沿线巡护", line.Name);
                    var ends = app.MapControl.GetLayer("ZenvarelTrackPointKmlLayer").Document.Features.OfType<Placemark>();
                    // A loaded track gets two end markers, start first and then end.
                    Assert.Equal(new[] { "起点", "终点" }, ends.Select(p => p.Name));
                    var loaded = GPSTrackingHelper.GetTrackRouteList().Single();
                    Assert.Equal("hly002", loaded.TrackInfo.Account);
                    // The drawn line has as many coordinates as the loaded track has points, so no
                    // point was dropped from the line.
                    Assert.Equal(((LineString)line.Geometry).Coordinates.Count, loaded.TrackRoutes.Count);
                    var env = EnvelopeHelper.GetEnvelope(loaded.TrackRoutes);  // a single track is zoomed to
                    // A single loaded track is zoomed to: the centre is the envelope's midpoint,
                    // for example an XMin of 104.0 and an XMax of 104.2 give 104.1.
                    Assert.Equal((env.XMin + env.XMax) / 2, app.MapControl.CenterLongitude, 9);
                    Assert.Equal((env.YMin + env.YMax) / 2, app.MapControl.CenterLatitude, 9);
                    form.Close();
                }
                finally
                {
                    // Closes the form if an assertion stopped the test before the form was closed.
                    FormTrack.Instance?.Close();
                    CloseRangerWindow(dock, window);
                    GPSTrackingHelper.Clear();
                }
            }
        }

        [Fact]
        public void ClearTracks_EmptiesTheTrackLayersOfTheCurrentView_AndDisablesPlayback()
        {
            using (var main = new Form())
            {
                var app = NewApp(main);
                // Runs on the GMap view, so the GMap track layers are the ones that must be
                // emptied.
                app.CurrentViewType = ViewType.MapGMap;
                ZenvarelDockableWindow window;
                ZenvarelDockableWindowCommand command;
                var dock = OpenRangerWindow(app, out window, out command);
                try
                {
                    var buttons = Find<ToolStrip>(window, "toolStrip1").Items;
                    // The day is built by hand with a file address on the server instead of coming
                    // from a listing.
                    LoadTracks(app, new TrackListInfo
                    {
                        Account = "hly002", RealName = "李强", Date = "2026-11-04", Avatar = Files + "hly002.png",
                        TitleList = new List<string> { "沙河沿线巡护" }, UrlList = new List<string> { Files + "track_hly002_20261104_9.gpx" }
                    });
                    var track = app.GMapControl.GetLayer("ZenvarelTrackGMapLayer").Overlay;
                    var ends = app.GMapControl.GetLayer("ZenvarelTrackPointGMapLayer").Overlay;
                    Assert.Single(track.Routes);
                    Assert.Equal(2, ends.Markers.Count);
                    // Playback is enabled once a track is loaded.
                    Assert.True(buttons["btnTracking"].Enabled);

                    buttons["btn_clearTrack"].PerformClick();

                    // The overlays fetched before the click are emptied in place, so the same
                    // objects are now empty.
                    Assert.Empty(track.Routes);
                    Assert.Empty(ends.Markers);
                    Assert.Empty(GPSTrackingHelper.GetTrackRouteList());
                    Assert.False(buttons["btnTracking"].Enabled);
                }
                finally
                {
                    CloseRangerWindow(dock, window);
                    GPSTrackingHelper.Clear();
                }
            }
        }

        static string Gpx(params string[] points)
        {
            // Wraps the points in one GPX 1.1 track segment.
            return "<?xml version=\"1.0\"?><gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\"><trk><trkseg>" + string.Concat(points) + "</trkseg></trk></gpx>";
        }

        static string Point(double lat, double lon, string time, bool speed = true)
        {
            // Invariant culture keeps the decimal point a dot; passing speed false leaves out the
            // speed element.
            return string.Format(CultureInfo.InvariantCulture, "<trkpt lat=\"{0}\" lon=\"{1}\"><ele>500</ele><time>{2}</time>{3}</trkpt>",
                lat, lon, time, speed ? "<speed>1.5</speed>" : "");
        }

        /// <summary>Runs CheckConvertGpx in an app domain whose appSettings hold the offsets (the code reads them there only).</summary>
        static void ConvertWithOffsets(string gpx, string xOffset, string yOffset)
        {
            // A new AppDomain reads its own configuration file, so the offsets in this temp file
            // reach appSettings without touching the test domain's config.
            var config = Path.GetTempFileName();
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"XOffset\" value=\"" + xOffset
                + "\"/><add key=\"YOffset\" value=\"" + yOffset + "\"/></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("offsets", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.SetData("gpx", gpx);
                // The callback runs inside the new domain; input and results travel through the
                // domains' data slots as string and arrays.
                domain.DoCallBack(ConvertInDomain);
                // The results are copied back before unloading, because the new domain's data
                // disappears with it.
                foreach (var key in new[] { "times", "first" }) AppDomain.CurrentDomain.SetData(key, domain.GetData(key));
            }
            finally
            {
                // The domain is unloaded before its configuration file is deleted.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        static void ConvertInDomain()
        {
            var routes = GpsTrackerNMEA.CheckConvertGpx((string)AppDomain.CurrentDomain.GetData("gpx"));
            // Stores each point's rewritten time, plus the first point's Longitude/Latitude and
            // its Point coordinates.
            AppDomain.CurrentDomain.SetData("times", routes.Select(r => r.Time).ToArray());
            AppDomain.CurrentDomain.SetData("first", new[] { routes[0].Longitude, routes[0].Latitude, routes[0].Point.Longitude, routes[0].Point.Latitude });
        }

        [Fact]
        public void CheckConvertGpx_RewritesTimes_ConvertsGcj02_AndAddsTheOffsets()
        {
            ConvertWithOffsets(Gpx(Point(30.60, 104.10, "2026-11-03T08:00:00Z"), Point(30.601, 104.10, "2026-11-03T08:01:00Z"),
                Point(30.601, 104.101, "2026-11-03T08:02:00Z")), "0.001", "-0.002");

            // ISO times with Z come back as "yyyy-MM-dd HH:mm:ss" with the clock time unchanged.
            Assert.Equal(new[] { "2026-11-03 08:00:00", "2026-11-03 08:01:00", "2026-11-03 08:02:00" }, (string[])AppDomain.CurrentDomain.GetData("times"));
            var first = (double[])AppDomain.CurrentDomain.GetData("first");
            var wgs = GpsBdCoordConverter.gcj_To_Gps84(30.60, 104.10);   // the first point passes the filter unchanged
            // Expected: the WGS-84 form of the first point, with XOffset 0.001 added to longitude
            // and YOffset -0.002 added to latitude.
            Assert.Equal(new[] { wgs.getWgLon() + 0.001, wgs.getWgLat() - 0.002 }, first.Take(2));
            Assert.Equal(first.Take(2), first.Skip(2));                    // Point matches
        }

        [Fact]
        public void CheckConvertGpx_FailsTheWholeTrack_WhenAPointHasNoSpeed()
        {
            // One point without speed makes the whole conversion return null instead of a shorter
            // track.
            Assert.Null(GpsTrackerNMEA.CheckConvertGpx(Gpx(
                Point(30.60, 104.10, "2026-11-03T08:00:00Z"), Point(30.601, 104.10, "2026-11-03T08:01:00Z", false), Point(30.601, 104.101, "2026-11-03T08:02:00Z"))));
        }

        [Fact]
        public void Chouxi_KeepsTheEndsAndTheCorners_AndDropsNearAndInLinePoints()
        {
            // Multiplying east-west metres by this value gives longitude degrees; north-south
            // metres divided by 111319.5 give latitude degrees.
            double east = 1 / (111319.5 * Math.Cos(30 * Math.PI / 180));     // degrees per metre east at 30° N
            Func<double, double, TrackRouteInfo> at = (x, y) => new TrackRouteInfo { Longitude = 104 + x * east, Latitude = 30 + y / 111319.5 };
            // The near point lies 1 m from the start, the in-line point 50 m east and 0.2 m off
            // the line to the corner, the corner 100 m east, and the end 100 m north of the
            // corner.
            var start = at(0, 0); var near = at(1, 0); var inLine = at(50, 0.2); var corner = at(100, 0); var end = at(100, 100);

            var kept = ChouxiHelper.Chouxi(new List<TrackRouteInfo> { start, near, inLine, corner, end });

            // Equal compares element by element, so the kept list must hold the same start, corner
            // and end objects, in order.
            Assert.Equal(new[] { start, corner, end }, kept);
        }

        [Fact]
        public void KmlPopups_ShowTheServersTextsAsText()
        {
            // The angle brackets in the title and the & in the avatar address must come back
            // HTML-escaped.
            var track = new SimpleTrackInfo { RealName = "李强", Account = "hly002", Title = "Line 2 <north>", Avatar = "http://h/a.png?s=1&t=2" };
            var line = new ZalteVex.Zenvarel.Tracking.Layer.ZenvarelTrackKmlLayer(new List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>());
            // GetDescription is private, so it is called by reflection with an empty track.
            var text = (string)Call(line, "GetDescription", new KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>(track, new List<TrackRouteInfo>()));
            Assert.Contains("<h3>标题:Line 2 &lt;north&gt;</h3>", text);
            Assert.Contains("src=\"http://h/a.png?s=1&amp;t=2\"", text);

            var ranger = new ZenvarelUserInfo { realName = "Zhang <chief>", mobile = "138", avatar = "http://h/a.png?s=1&t=2" };
            // The ranger layer's pop-up gets the same escaping for the name and the avatar
            // address.
            text = (string)Call(new ZalteVex.Zenvarel.Tracking.Layer.ZenvarelUserTrackKmlLayer(new List<ZenvarelUserInfo>()), "GetDescription", ranger);
            Assert.Contains("<h3>名称:Zhang &lt;chief&gt;</h3>", text);
            Assert.Contains("src=\"http://h/a.png?s=1&amp;t=2\"", text);
        }

        static GpsTrackInfo Track(string account, string start, int minutes, double metres)
        {
            var time = DateTime.Parse(start, CultureInfo.InvariantCulture);
            // The url is set to the start text, so the row's UrlList shows the order of its
            // tracks; length is in metres.
            return new GpsTrackInfo { account = account, date = time, startTime = time, endTime = time.AddMinutes(minutes), length = metres, title = account + start, url = start };
        }

        [Fact]
        public void FillData_MakesOneRowPerPersonAndDay_AndEnablesThePagerLinksByPage()
        {
            // The form is built directly with one known user, so account "a" resolves to a real
            // name and "b" does not.
            using (var main = new Form())
            using (var form = new FormTrack(new HostApplication(main), new List<TreeNode>(), null,
                new List<ZenvarelUserInfo> { new ZenvarelUserInfo { account = "a", realName = "甲" } }))
            {
                try
                {
                    var pager = Find<PagerControl>(form, "pagerControl1");
                    var rows = Find<ListView>(form, "listView_Track");
                    // A page size of 3 with three tracks makes a full page.
                    pager.PageSize = 3;
                    var tracks = new List<GpsTrackInfo> { Track("a", "2026-11-03 08:00", 30, 1000), Track("b", "2026-11-03 09:00", 10, 200), Track("a", "2026-11-03 14:00", 20, 500) };

                    Call(form, "FillData", tracks);

                    // The two tracks of "a" on the same day merge into one row; "b" gets its own.
                    Assert.Equal(2, rows.Items.Count);
                    var a = rows.Items.Cast<ListViewItem>().Single(i => ((TrackListInfo)i.Tag).Account == "a");
                    var info = (TrackListInfo)a.Tag;
                    // 1000 m plus 500 m gives 1.5 km.
                    Assert.Equal(1.5, info.Length, 9);
                    Assert.Equal(new[] { "2026-11-03 08:00", "2026-11-03 14:00" }, info.UrlList);
                    // The row shows the summed times, 30 plus 20 minutes as "50分0秒", and the
                    // length with two decimals.
                    Assert.Equal(new[] { "甲", "1.50千米", "50分0秒", "双击查看(2条轨迹)" }, new[] { 1, 3, 4, 5 }.Select(i => a.SubItems[i].Text));   // the day's total time
                    Assert.False(pager.PreLabel.Enabled);
                    Assert.True(pager.NextLabel.Enabled);           // a full page: there may be more

                    // Page 2 holding only two tracks, fewer than the page size, enables the
                    // previous link and disables the next one.
                    pager.PageIndex = 2;
                    Call(form, "FillData", tracks.Take(2).ToList());
                    Assert.True(pager.PreLabel.Enabled);
                    Assert.False(pager.NextLabel.Enabled);

                    var undated = Track("b", "2026-11-03 09:00", 10, 200);
                    undated.date = null;
                    Call(form, "FillData", new List<GpsTrackInfo> { undated });
                    // With no matching user the name column shows the account, and a null date
                    // leaves the date column empty.
                    Assert.Equal(new[] { "b", "", "10分0秒" }, new[] { 1, 2, 4 }.Select(i => rows.Items[0].SubItems[i].Text));
                }
                finally
                {
                    // The singleton field is reset so that later tests create a fresh FormTrack
                    // instead of reusing this disposed one.
                    typeof(FormTrack).GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                }
            }
        }
    }
}
