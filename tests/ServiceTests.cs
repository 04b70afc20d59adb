/*
 * Tests GpsService and RestSharpHelper against the local server, plus HttpHelper's failure path
 * and the Kalman filter. The service test uploads a GPX, records it, lists it with the ranger
 * query and downloads and parses it again. Raise runs each service call and blocks until its
 * completion event fires. Cleanup reaches into the server's private track list by reflection to
 * remove the records the tests added.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Tests
{
    /// <summary>GpsService and RestSharpHelper against the server stand-in.</summary>
    [Collection("server")]
    public class GpsServiceTests
    {
        /// <summary>
        /// Kept so cleanup can reach the server's private track list.
        /// </summary>
        private readonly ServerFixture m_fixture;

        public GpsServiceTests(ServerFixture fixture) { m_fixture = fixture; }

        [Fact]
        public void UploadedGpxAndRecord_AreListedAndLoadAsTrack()
        {
            // An account used only here, so cleanup removes exactly this test's records and the
            // listing holds a single track.
            const string account = "13700000099";
            // The temp name follows the track_<account>_ pattern of the sample files; the copy
            // overwrites any file left by an earlier failed run.
            string gpx = Path.Combine(Path.GetTempPath(), "track_" + account + "_20261107_9.gpx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "track_hly001_20261106_7.gpx"), gpx, true);
            try
            {
                var service = new GpsService();
                // The handler is subscribed before the upload starts, so a fast reply cannot be
                // missed.
                var (fileMsg, fileArgs) = Raise(h => service.UploadFileEvent += h, () => service.UploadFile(gpx));
                Assert.NotNull(fileArgs);
                // The upload reply is JSON whose data.url is the stored file's address; it must
                // end with the uploaded file's name.
                string url = (string)JObject.Parse(fileMsg)["data"]["url"];
                Assert.EndsWith(Path.GetFileName(gpx), url);

                var record = new
                {
                    account, realName = "测试护林员", mobile = account, AreaCode = "510104001", areaName = "锦江林区一站",
                    date = "2026-11-07 09:00:00", title = "测试巡护", url, length = 850.5, lengthStr = "0.85千米",
                    startTime = "2026-11-07 09:00:00", endTime = "2026-11-07 09:30:00", loseTime = 0, loseTimeStr = "0分钟"
                };
                // The record points at the uploaded url, which later lets the listed track be
                // downloaded.
                var (_, recordArgs) = Raise(h => service.UploadEvent += h, () => service.UploadGpsTrack(JsonConvert.SerializeObject(record)));
                Assert.NotNull(recordArgs);

                // The query FormTrack sends for a clicked ranger.
                string query = JsonConvert.SerializeObject(new { account, pac = "51", pageIndex = 1, pageSize = 10 });
                var (listMsg, listArgs) = Raise(h => service.GetGpsTracListEvent += h, () => service.GetGpsTracList(query));
                Assert.NotNull(listArgs);
                var listed = JsonConvert.DeserializeObject<QueryResultInfo<GpsTrackInfo>>(listMsg).list.Single();
                // The listed times are parsed into DateTime values: 09:00 to 09:30 gives 30
                // minutes.
                Assert.Equal((url, "测试巡护", new DateTime(2026, 11, 7, 9, 0, 0), TimeSpan.FromMinutes(30)),
                    (listed.url, listed.title, listed.date.Value, listed.endTime.Value - listed.startTime.Value));

                // Load it: download and parse as LoadTrackMessageBoxForm does.
                Assert.True(DownloadHelper.DownloadFile(listed.url, out string content));
                var routes = GpsTrackerNMEA.CheckConvertGpx(content);
                Assert.NotEmpty(routes);
            }
            finally
            {
                File.Delete(gpx);
                // Records are removed by account while holding the server's own lock object, so
                // its request threads never see the list mid-change.
                var tracks = (JArray)typeof(ForestAllServer.Server).GetField("m_tracks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_fixture.Server);
                lock (typeof(ForestAllServer.Server).GetField("m_lock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_fixture.Server))
                {
                    foreach (var t in tracks.Where(t => (string)t["account"] == account).ToList()) t.Remove();
                }
            }
        }

        [Fact]
        public void RestSharpHelper_HeaderEntity_SentAsHeaders()
        {
            string url = "http://127.0.0.1:" + ServerFixture.Port + "/ForestAll/";
            var header = new { account = "13700000098", areaCode = "510104" };
            // The header object's properties travel as HTTP headers on the GET.
            var users = RestSharpHelper.ExecuteJsonForGet<QueryResultInfo<ZenvarelUserInfo>>(url, "user/getProvinceUserList", new { areaCode = "51", onlineType = 0 }, header);
            Assert.NotEmpty(users.list);
            // The track stand-in takes the account and area of a record without them from the headers.
            var reply = RestSharpHelper.ExecuteJsonForPost<JObject>(url, "gpsTrack/gpxUpload", new { title = "头部测试" }, header);
            var tracks = (JArray)typeof(ForestAllServer.Server).GetField("m_tracks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_fixture.Server);
            // The new record is found by the id in the reply and removed before the assertion, so
            // it is gone even if the assertion fails.
            var track = tracks.Single(t => (string)t["id"] == (string)reply["data"]["id"]);
            track.Remove();
            Assert.Equal(("13700000098", "510104"), ((string)track["account"], (string)track["AreaCode"]));
        }

        /// <summary>Runs the call and waits for the event it raises: (message, args).</summary>
        private static (string, EventArgs) Raise(Action<EventHandler> subscribe, Action call)
        {
            (string, EventArgs) result = (null, null);
            // A ManualResetEvent lets this thread block until the service's event fires, possibly
            // on another thread.
            var done = new ManualResetEvent(false);
            // The services pass the reply text as the event's sender, so it is cast to string; if
            // no event comes within 10 seconds the test fails.
            subscribe((s, e) => { result = ((string)s, e); done.Set(); });
            call();
            Assert.True(done.WaitOne(10000));
            return result;
        }
    }

    /// <summary>HttpHelper's failure path and the Kalman filter.</summary>
    public class ServiceRuleTests
    {
        [Fact]
        public void HttpHelper_ClosedPort_FlagFalseAndMessageBack()
        {
            // Binding to port 0 lets the system choose a free port; stopping the listener leaves
            // that port closed, so every request below is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string url = "http://127.0.0.1:" + port + "/ForestAll/x";
            string file = Path.GetTempFileName();
            try
            {
                // All three helpers are called against the closed port, each reporting success
                // through its own out flag.
                var replies = new[]
                {
                    HttpHelper.HttpPost("{}", url, out bool post, "admin", "510000"),
                    HttpHelper.Uploadfile(file, url, out bool upload, "admin", "510000"),
                    HttpHelper.HttpGet(url, out bool get, "admin", "510000", null),
                };
                // All three flags must be false.
                Assert.Equal((false, false, false), (post, upload, get));
                // Even on failure each helper returns a non-empty message instead of null.
                Assert.All(replies, r => Assert.False(string.IsNullOrEmpty(r)));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void KalmanFilter_FirstPointPassesLaterPointsPulledTowardEstimate()
        {
            var filter = new KalmanFilter();
            var t0 = new DateTime(2026, 11, 6, 7, 0, 0);
            var first = new GPSSingleData(0f, 104.1, 30.6, t0);
            // The first update has nothing to smooth against, so the filter returns the very same
            // instance.
            filter.onLocationUpdate(first);
            Assert.Same(first, filter.getNewPoint());

            double lon = 104.1, lat = 30.6;
            for (int i = 1; i <= 3; i++)
            {
                // Each raw point moves 0.001 degrees north-east and one second later than the
                // previous one.
                var raw = new GPSSingleData(1f, 104.1 + 0.001 * i, 30.6 + 0.001 * i, t0.AddSeconds(i));
                filter.onLocationUpdate(raw);
                var p = filter.getNewPoint();
                // Strictly between the previous estimate and the new measurement.
                Assert.InRange(p.getLongitude(), lon + 1e-9, raw.getLongitude() - 1e-9);
                Assert.InRange(p.getLatitude(), lat + 1e-9, raw.getLatitude() - 1e-9);
                Assert.Equal(raw.getTimestamp(), p.getTimestamp());
                // The next step is compared against this estimate, not against the raw point.
                lon = p.getLongitude();
                lat = p.getLatitude();
            }
        }
    }
}
