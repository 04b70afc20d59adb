/*
 * Tests playback in the ranger window: two parsed GPX tracks of different lengths are registered
 * with GPSTrackingHelper, the window's tracking form plays them with a shortened timer, and each
 * ranger's marker must end on the last point of their own track, on the current view's layer only.
 * Clearing then empties the markers, the helper's track list and the form's list. Field and Call
 * are reflection helpers for private members, and RangerWindowTests reuses Field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SharpKml.Dom;
using Xunit;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>
    /// 回放 of the ranger window plays the loaded tracks on the current view's marker layer to the end of the
    /// longest one; 清除轨迹 empties that layer and the loaded tracks.
    /// </summary>
    public class PlaybackTests
    {
        [Theory]
        [InlineData(ViewType.Map)]
        [InlineData(ViewType.MapGMap)]
        public void Playback_TwoTracks_MarkersEndOnLastPoints_ClearTrackRemovesThem(ViewType view)
        {
            // Declared outside the try so the finally block can close the form even when an
            // assertion fails part-way.
            GPSTrackingForm form = null;
            using (var main = new Form())
            {
                var app = new HostApplication(main) { CurrentViewType = view };
                // The window is created and added to the form before OnCreate, so its controls
                // exist when it binds to the host application.
                var window = new ZenvarelDockableWindow { Dock = DockStyle.Fill };
                main.Controls.Add(window);
                window.OnCreate(app);
                main.Show();
                try
                {
                    // Loaded the way LoadTrackMessageBoxForm does: GPX parsed by CheckConvertGpx, registered with GPSTrackingHelper.
                    var tracks = new Dictionary<SimpleTrackInfo, List<TrackRouteInfo>>
                    {
                        { Track("hly001", "张明", "2026-11-03"), Parse("track_hly001_20261103_8.gpx") },
                        { Track("hly002", "李强", "2026-11-04"), Parse("track_hly002_20261104_9.gpx") },
                    };
                    // Tracks of different lengths make playback run past the shorter track's end,
                    // so the test checks that the shorter marker stays on its own last point.
                    Assert.NotEqual(tracks.Values.First().Count, tracks.Values.Last().Count);
                    // The window reads loaded tracks from this static helper, which is why the
                    // finally block must clear it for later tests.
                    GPSTrackingHelper.AddItem(tracks);

                    Call(window, "btnTracking_Click");
                    form = Application.OpenForms.OfType<GPSTrackingForm>().Single();
                    // With a 10 ms interval, playback of the sample tracks finishes well inside
                    // WaitFor's 30 second limit.
                    var timer = Field<Timer>(form, "timer1");
                    timer.Interval = 10;
                    Field<Button>(form, "btnPlay").PerformClick();
                    Assert.True(timer.Enabled);
                    // WaitFor pumps messages, which lets the timer tick; the timer switching
                    // itself off is the signal that playback reached the end.
                    Assert.True(ServerFixture.WaitFor(() => !timer.Enabled, 30000), "playback did not end");

                    // Both rangers stand on the last point of their own track.
                    var expected = tracks.Select(t => (t.Key.RealName, t.Value.Last().Point.Longitude, t.Value.Last().Point.Latitude));
                    Assert.Equal(expected.OrderBy(m => m.RealName), Markers(app, view).OrderBy(m => m.Item1));
                    // The other view's marker layer must not exist, so markers are drawn on the
                    // current view only.
                    Assert.Null(view == ViewType.Map ? (object)app.GMapControl.GetLayer(nameof(GpsTrackingMarkerGMapLayer))
                        : app.MapControl.GetLayer(nameof(GpsTrackingMarkerKmlLayer)));

                    // 清除轨迹
                    Call(window, "btn_clearTrack_Click");
                    Assert.Empty(Markers(app, view));
                    Assert.Empty(GPSTrackingHelper.GetTrackRouteList());
                    Assert.Empty(Field<CheckedListBox>(form, "checkedListBox1").Items);
                }
                finally
                {
                    if (form != null) form.Close();
                    // GPSTrackingHelper is static; clearing it keeps these tracks out of other
                    // tests.
                    GPSTrackingHelper.Clear();
                }
            }
        }

        private static SimpleTrackInfo Track(string account, string realName, string date)
        {
            // Title is given the date as well, the same value Date holds.
            return new SimpleTrackInfo { Account = account, RealName = realName, Date = date, Title = date };
        }

        private static List<TrackRouteInfo> Parse(string gpx)
        {
            var routes = GpsTrackerNMEA.CheckConvertGpx(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", gpx)));
            // Null means the GPX failed to parse; more than one point is required so that the
            // first and last points can differ.
            Assert.True(routes != null && routes.Count > 1, gpx);
            return routes;
        }

        /// <summary>(name, longitude, latitude) of each marker on the tracking-marker layer of the view.</summary>
        private static List<(string, double, double)> Markers(HostApplication app, ViewType view)
        {
            // The KML view keeps markers as placemarks with point geometry, while the GMap view
            // keeps label-image markers whose LabelInfo carries the name.
            if (view == ViewType.Map)
            {
                var layer = Assert.IsType<GpsTrackingMarkerKmlLayer>(app.MapControl.GetLayer(nameof(GpsTrackingMarkerKmlLayer)));
                return layer.Document.Features.OfType<Placemark>().Select(p => (p.Name, ((Point)p.Geometry).Coordinate.Longitude, ((Point)p.Geometry).Coordinate.Latitude)).ToList();
            }
            var gLayer = Assert.IsType<GpsTrackingMarkerGMapLayer>(app.GMapControl.GetLayer(nameof(GpsTrackingMarkerGMapLayer)));
            return gLayer.Overlay.Markers.OfType<GMapMarkerLabelImage>().Select(m => (m.LabelInfo, m.Position.Lng, m.Position.Lat)).ToList();
        }

        internal static T Field<T>(object obj, string name)
        {
            // Only private instance fields are found; for a wrong name GetField returns null and
            // the call fails with a NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>
        /// Event handlers are invoked with the object itself as sender and empty EventArgs, as a
        /// button click would supply.
        /// </summary>
        private static void Call(object obj, string method) { RangerWindowTests.Call(obj, method, obj, EventArgs.Empty); }
    }
}
