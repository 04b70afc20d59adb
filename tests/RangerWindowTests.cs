/*
 * Tests the ranger dock window. The tree is built from the server and rooted at the signed-in
 * account's area, polling marks on-line rangers and draws them on the current view, a double-click
 * centres the map, and closing or reopening stops or restarts polling. The class also holds shared
 * reflection and UI helpers (Call, Find, Node, NewApp, OpenRangerWindow, CloseRangerWindow) that
 * TrackTests imports statically. Tree construction, the command's guard and the GCJ-02 conversion
 * are tested in isolation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpKml.Dom;
using TD.SandDock;
using Xunit;
using ZalteVex.DataManager;
using ZalteVex.Framework;
using ZalteVex.Host;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>The ranger window (area tree, rangers, on-line polling, markers).</summary>
    [Collection("server")]
    public class RangerWindowTests
    {
        /// <summary>
        /// Public and non-public instance members, so Call can reach private event handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        internal static object Call(object target, string method, params object[] args)
        {
            // Looks the method up by name alone, so an overloaded name throws
            // AmbiguousMatchException; returns the method's result, or null for a void method.
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find searches all descendants, and Single requires exactly one control with
            // that name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Depth-first, pre-order search that returns the first node with matching text, or
            // null when no node matches.
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                var hit = Node(n.Nodes, text);
                if (hit != null) return hit;
            }
            return null;
        }

        static IEnumerable<string> Paths(TreeNodeCollection nodes)
        {
            // Lists every node's FullPath in pre-order (parent before children), matching the
            // order of the expected strings in the tree test.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.FullPath }.Concat(Paths(n.Nodes)));
        }

        /// <summary>The host's application over a main window with a handle (the plug-in invokes on it).</summary>
        internal static HostApplication NewApp(Form main)
        {
            // Reading Handle creates the form's native window handle, so calls the plug-in
            // marshals onto this form have a target.
            var handle = main.Handle;
            return new HostApplication(main);
        }

        /// <summary>Docks the window as the host does and opens it through its command; the tree is filled from the server.</summary>
        internal static DockableWindow OpenRangerWindow(HostApplication app, out ZenvarelDockableWindow window, out ZenvarelDockableWindowCommand command)
        {
            window = new ZenvarelDockableWindow();
            // The returned dock container is what tests close and reopen; the window itself only
            // holds the controls.
            var dock = PluginHost.DockWindow(app, window);
            command = new ZenvarelDockableWindowCommand();
            command.OnCreate(app);
            // The click opens the window and starts loading its tree from the server in the
            // background.
            command.OnClick();
            var tree = Find<TreeView>(window, "treeView_userList");
            // Waiting until a known ranger node appears proves the asynchronous fill has finished
            // before the caller looks at the tree.
            Assert.True(ServerFixture.WaitFor(() => Node(tree.Nodes, "王芳") != null));
            return dock;
        }

        /// <summary>Closes the window and drops its GPSTrackingHelper subscriptions (static events).</summary>
        internal static void CloseRangerWindow(DockableWindow dock, ZenvarelDockableWindow window)
        {
            dock.Close();
            // The static events would keep the closed window alive and calling back. A delegate
            // built on the same instance and method compares equal to the subscribed one, so the
            // -= really removes it.
            GPSTrackingHelper.OnAddItem -= (EventHandler<GPSTrackingEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<GPSTrackingEventArgs>), window, "GPSTrackingHelper_OnAddItem");
            GPSTrackingHelper.OnClearItem -= (EventHandler<GPSTrackingEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<GPSTrackingEventArgs>), window, "GPSTrackingHelper_OnClearItem");
            // FindForm can be null once the dock is closed, hence the null-conditional call.
            dock.FindForm()?.Dispose();
        }

        [Fact]
        public void RangerWindow_BuildsTheTree_MarksOnlineRangersAfterAPoll_AndDrawsThemOnTheCurrentView()
        {
            using (var main = new Form())
            {
                var app = NewApp(main);
                ZenvarelDockableWindow window;
                ZenvarelDockableWindowCommand command;
                var dock = OpenRangerWindow(app, out window, out command);
                try
                {
                    var tree = Find<TreeView>(window, "treeView_userList");
                    var zhang = Node(tree.Nodes, "张明");
                    Assert.Equal(@"四川省\成都市\锦江区\锦江林区一站\张明", zhang.FullPath);
                    Assert.Equal(@"四川省\自贡市\自流井区\陈静", Node(tree.Nodes, "陈静").FullPath);
                    Assert.Null(Node(tree.Nodes, "孙丽"));              // userType 0 is no ranger
                    // Before any poll every ranger counts as off-line: grey text.
                    Assert.Equal(Color.Gray, zhang.ForeColor);
                    Assert.Equal("hly001_2.png", zhang.ImageKey);       // off-line avatar first
                    Assert.True(command.Checked);

                    // The tick handler is called directly instead of waiting for the timer
                    // interval; the sender is not used.
                    Call(window, "timer1_Tick", null, EventArgs.Empty);
                    // The poll reply is handled asynchronously, so the test waits for the colour
                    // to turn blue rather than checking at once.
                    Assert.True(ServerFixture.WaitFor(() => zhang.ForeColor == Color.Blue));
                    // The image key switches from the _2 to the _1 suffix when the ranger is on
                    // line.
                    Assert.Equal("hly001_1.png", zhang.ImageKey);
                    Assert.Equal(Color.Gray, Node(tree.Nodes, "王芳").ForeColor);

                    // drawn on the KML view after GCJ-02 -> WGS-84 (server: 104.0612, 30.6621)
                    var pm = app.MapControl.GetLayer("ZenvarelUserTrackKmlLayer").Document.Features.OfType<Placemark>().Single(p => p.Name == "张明");
                    var pt = ((SharpKml.Dom.Point)pm.Geometry).Coordinate;
                    // A 2e-5 degree tolerance allows for rounding in the conversion.
                    Assert.InRange(pt.Longitude, 104.058707 - 2e-5, 104.058707 + 2e-5);
                    Assert.InRange(pt.Latitude, 30.664530 - 2e-5, 30.664530 + 2e-5);

                    // double-click on the on-line ranger centres the view on them
                    Call(window, "treeView_userList_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(zhang, MouseButtons.Left, 2, 0, 0));
                    // The map centre must equal the marker's converted longitude to 9 decimal
                    // places.
                    Assert.Equal(pt.Longitude, app.MapControl.CenterLongitude, 9);

                    // the GMap view gets its own layer on the next poll
                    app.CurrentViewType = ViewType.MapGMap;
                    Call(window, "timer1_Tick", null, EventArgs.Empty);
                    Assert.True(ServerFixture.WaitFor(() => app.GMapControl.GetLayer("ZenvarelUserTrackGMapLayer") != null));
                    Assert.Equal(4, app.GMapControl.GetLayer("ZenvarelUserTrackGMapLayer").Overlay.Markers.Count);

                    // closing stops the polling, opening again resumes it
                    var timer = (Timer)window.GetType().GetField("timer1", Any).GetValue(window);
                    dock.Close();
                    Assert.False(timer.Enabled);
                    Assert.False(command.Checked);
                    // Reopening the same dock container must re-enable the same timer instance.
                    dock.Open(WindowOpenMethod.FloatOnTop);
                    Assert.True(timer.Enabled);
                }
                finally
                {
                    CloseRangerWindow(dock, window);
                }
            }
        }

        [Fact]
        public void Command_IsDisabled_WhenTheHookIsNoApplication()
        {
            var command = new ZenvarelDockableWindowCommand();
            // Any hook that is not a HostApplication leaves the command disabled, and a click on
            // it must not check it.
            command.OnCreate(new object());
            Assert.False(command.Enabled);
            command.OnClick();
            Assert.False(command.Checked);
        }

        [Theory]
        [InlineData("510000", @"四川省|四川省\成都市|四川省\成都市\锦江区|四川省\成都市\锦江区\一站|四川省\成都市\锦江区\一站\甲|四川省\成都市\锦江区\丁|四川省\成都市\青羊区|四川省\成都市\青羊区\乙|四川省\自贡市|四川省\自贡市\自流井区|四川省\自贡市\自流井区\丙")]
        [InlineData("510100", @"成都市|成都市\锦江区|成都市\锦江区\一站|成都市\锦江区\一站\甲|成都市\锦江区\丁|成都市\青羊区|成都市\青羊区\乙")]
        [InlineData("510104", @"锦江区|锦江区\一站|锦江区\一站\甲|锦江区\丁")]
        public void Tree_StartsAtTheAccountsLevel_AndPlacesRangersUnderTheirArea(string pac, string expected)
        {
            // Each "code name" pair is split at the space; area codes nest by prefix, for example
            // 510104001 lies under 510104.
            var areas = new[] { "510000 四川省", "510100 成都市", "510104 锦江区", "510104001 一站", "510105 青羊区", "510300 自贡市", "510302 自流井区" }
                .Select(s => new AreaCodeInfo { Code = s.Split(' ')[0], Name = s.Split(' ')[1] }).ToList();
            // Users are given as "areaCode account userType"; the last one has userType 0 and must
            // not appear in any expected path.
            var users = new[] { "510104001 甲 -1", "510105 乙 -1", "510302 丙 -1", "510104 丁 -1", "510104 戊 0" }
                .Select(s => s.Split(' ')).Select(s => new ZenvarelUserInfo { areaCode = s[0], account = s[1], realName = s[1], userType = int.Parse(s[2]) }).ToList();
            var user = GlobeHelper.Instance.User;
            var oldPac = user.pac;
            // The account's area code decides the tree's root level; it is restored in the finally
            // block because User is a shared global.
            user.pac = pac;
            try
            {
                using (var window = new ZenvarelDockableWindow())
                {
                    // The window's private area list is set directly as well as passed to
                    // FillAreaCode, so both hold the same areas.
                    window.GetType().GetField("m_AreaCodeList", Any).SetValue(window, areas);
                    Call(window, "FillAreaCode", areas);
                    Call(window, "FillAllZenvarelUsers", users);
                    // Example for 510104: 锦江区 becomes the root, 一站 (510104001) sits under it with
                    // its user inside, the user of 510104 hangs directly under 锦江区, and users of
                    // 510105 and 510302 are left out.
                    Assert.Equal(expected.Split('|'), Paths(Find<TreeView>(window, "treeView_userList").Nodes));
                }
            }
            finally
            {
                user.pac = oldPac;
            }
        }

        [Fact]
        public void Gcj02ToWgs84_RemovesTheOffsetInsideChina_AndLeavesOtherPointsAlone()
        {
            // Latitude is passed first, then longitude.
            var gps = GpsBdCoordConverter.gcj_To_Gps84(30.6621, 104.0612);
            Assert.InRange(gps.getWgLon(), 104.058707 - 2e-5, 104.058707 + 2e-5);
            Assert.InRange(gps.getWgLat(), 30.664530 - 2e-5, 30.664530 + 2e-5);
            var paris = GpsBdCoordConverter.gcj_To_Gps84(48.85, 2.35);
            // A point outside China comes back exactly unchanged, so plain Equal is used with no
            // tolerance.
            Assert.Equal(48.85, paris.getWgLat());
            Assert.Equal(2.35, paris.getWgLon());
        }
    }
}
