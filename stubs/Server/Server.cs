// Stand-in for the ForestAll REST server: the /ForestAll/ endpoints the plug-in calls, over a small JSON data set.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ForestAllServer
{
    /// <summary>
    /// Keeps the data set in memory and serves each request on the thread pool. Dispatch runs under
    /// one lock, so new records and their max+1 ids never interleave.
    /// </summary>
    public class Server
    {
        private HttpListener m_listener;
        private string m_dataDir;
        private string m_uploadDir;
        private string m_base;
        private JArray m_areas, m_users, m_tracks, m_reports, m_comments;
        private readonly object m_lock = new object();

        /// <summary>
        /// 启动服务(http://127.0.0.1:port/),数据从dataDir读入内存,上传文件存放在临时目录
        /// </summary>
        public static Server Start(int port, string dataDir)
        {
            Server server = new Server();
            server.m_dataDir = dataDir;
            server.m_base = "http://127.0.0.1:" + port + "/ForestAll/";
            // One upload folder per port, emptied at start, so a killed run leaves nothing behind for long.
            server.m_uploadDir = Path.Combine(Path.GetTempPath(), "ForestAllServer_" + port);
            if (Directory.Exists(server.m_uploadDir)) Directory.Delete(server.m_uploadDir, true);
            Directory.CreateDirectory(server.m_uploadDir);
            server.m_areas = server.Load("areas.json");
            server.m_users = server.Load("users.json");
            server.m_tracks = server.Load("tracks.json");
            server.m_reports = server.Load("reports.json");
            server.m_comments = server.Load("comments.json");
            server.m_listener = new HttpListener();
            // The prefix is the root, so paths outside /ForestAll/ still reach Handle and are
            // answered 404.
            server.m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.m_listener.Start();
            Thread thread = new Thread(server.Listen);
            // A background thread, so a listener left running does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();
            return server;
        }

        public void Stop()
        {
            // Closing the listener makes GetContext throw, which ends the Listen loop. Errors are
            // ignored so Stop may run twice.
            try { m_listener.Close(); } catch { }
            try { Directory.Delete(m_uploadDir, true); } catch { }
        }

        private void Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch { break; }
                ThreadPool.QueueUserWorkItem(o => Handle(context));
            }
        }

        #region 数据
        private static JToken Parse(string json)
        {
            // Dates stay as the strings the data set and the callers use.
            return JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }

        private JArray Load(string name)
        {
            // Each file must hold a JSON array of objects; anything else throws on the cast.
            JArray array = (JArray)Parse(File.ReadAllText(Path.Combine(m_dataDir, name), Encoding.UTF8));
            foreach (JObject item in array)
            {
                foreach (string key in new[] { "avatar", "url", "mediaUrl" })
                {
                    // Only string values are rewritten; nulls and numbers stay as they are.
                    if (item[key] != null && item[key].Type == JTokenType.String) item[key] = AbsUrls((string)item[key]);
                }
            }
            return array;
        }

        /// <summary>
        /// 数据集中的"files/x"相对地址补全为本服务的地址(';'分隔的多个地址逐个补全)
        /// </summary>
        private string AbsUrls(string urls)
        {
            if (string.IsNullOrEmpty(urls)) return urls;
            return string.Join(";", urls.Split(';').Select(u => u.StartsWith("files/") ? m_base + u : u));
        }

        /// <summary>
        /// 区域代码前缀:"510000" -> "51","510100" -> "5101",其他代码原样
        /// </summary>
        private static string Prefix(string code)
        {
            // An empty prefix matches every code under StartsWith, so a missing code lists
            // everything.
            if (string.IsNullOrEmpty(code)) return "";
            if (code.EndsWith("0000")) return code.Substring(0, 2);
            if (code.EndsWith("00")) return code.Substring(0, 4);
            return code;
        }

        private static string Str(JToken token, string key)
        {
            JToken value = token == null ? null : token[key];
            // A missing key and a JSON null both give null; other values give their text, so 5 and
            // "5" compare equal.
            return value == null || value.Type == JTokenType.Null ? null : value.ToString();
        }

        private static int Int(JToken token, string key, int defaultValue)
        {
            int value;
            return int.TryParse(Str(token, key), out value) ? value : defaultValue;
        }

        private static DateTime Time(string value)
        {
            DateTime time;
            // An unparseable time becomes DateTime.MinValue, so it sorts first.
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
        }

        private static IEnumerable<JToken> Page(IEnumerable<JToken> items, JToken body)
        {
            // pageIndex counts from 1; a pageSize of 0 or less returns all items. For example,
            // pageIndex 3 with pageSize 10 skips 20 items and takes 10.
            int pageIndex = Int(body, "pageIndex", 1), pageSize = Int(body, "pageSize", 0);
            if (pageSize <= 0) return items;
            return items.Skip(Math.Max(pageIndex - 1, 0) * pageSize).Take(pageSize);
        }

        private static JObject Ok()
        {
            return new JObject { ["code"] = 0, ["desc"] = "成功" };
        }

        private static JObject List(IEnumerable<JToken> items)
        {
            return new JObject { ["result"] = Ok(), ["list"] = new JArray(items) };
        }

        private static JObject Data(JObject data)
        {
            return new JObject { ["result"] = Ok(), ["data"] = data };
        }

        /// <summary>
        /// The .html endpoints answer in this other shape, with statusCode as a string and HTTP
        /// status still 200.
        /// </summary>
        private static JObject WebResponse(string statusCode, string message)
        {
            return new JObject { ["statusCode"] = statusCode, ["message"] = message };
        }
        #endregion

        #region 请求处理
        private void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                if (!path.StartsWith("/ForestAll/"))
                {
                    NotFound(context);
                    return;
                }
                string op = path.Substring("/ForestAll/".Length);
                if (op.StartsWith("files/"))
                {
                    // GetFileName keeps only the last segment of the unescaped name, so the lookup
                    // stays within the upload and data folders.
                    ServeFile(context, Path.GetFileName(Uri.UnescapeDataString(op.Substring("files/".Length))));
                    return;
                }
                // The body is read before taking the lock, so a slow upload does not hold up other
                // requests.
                byte[] body;
                using (MemoryStream stream = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(stream);
                    body = stream.ToArray();
                }
                JObject reply;
                lock (m_lock)
                {
                    reply = Dispatch(op, context.Request, body);
                }
                if (reply == null)
                {
                    NotFound(context);
                    return;
                }
                Send(context, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)));
            }
            catch (Exception ex)
            {
                // Send may fail if the response is already partly written; that second error is
                // swallowed.
                try
                {
                    // Bad JSON, a non-object body or a missing field lands here as 500 with code
                    // 1.
                    JObject error = new JObject { ["result"] = new JObject { ["code"] = 1, ["desc"] = ex.Message } };
                    Send(context, 500, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(error.ToString(Formatting.None)));
                }
                catch { }
            }
        }

        private JObject Dispatch(string op, HttpListenerRequest request, byte[] bytes)
        {
            // Upload bodies are raw file bytes, so they are handled before any UTF-8 or JSON
            // decoding.
            if (op.StartsWith("fileCloud/")) return SaveUpload(request, bytes);
            string text = Encoding.UTF8.GetString(bytes);
            // An empty body becomes an empty object, so every Str gives null and the defaults
            // apply.
            JToken body = string.IsNullOrWhiteSpace(text) ? new JObject() : Parse(text);
            switch (op)
            {
                case "aas/getAllCode":
                    {
                        string prefix = Prefix(Str(body, "code"));
                        // Every area needs a Code; a missing one makes StartsWith throw, and the
                        // request is answered 500.
                        return List(m_areas.Where(a => Str(a, "Code").StartsWith(prefix)));
                    }
                case "user/getProvinceUserList":
                    {
                        // The query string wins over the body.
                        string prefix = Prefix(request.QueryString["areaCode"] ?? Str(body, "areaCode"));
                        bool onlineOnly = (request.QueryString["onlineType"] ?? Str(body, "onlineType")) == "1";
                        return List(m_users.Where(u => (Str(u, "areaCode") ?? "").StartsWith(prefix) && (!onlineOnly || Int(u, "online", 0) == 1)));
                    }
                case "gpsTrack/getGpsFileList":
                    {
                        string prefix = Prefix(Str(body, "pac")), account = Str(body, "account");
                        // An empty account means all accounts. Tracks are ordered newest date
                        // first, with ties broken by startTime.
                        var tracks = m_tracks.Where(t => (Str(t, "AreaCode") ?? "").StartsWith(prefix) && (string.IsNullOrEmpty(account) || Str(t, "account") == account))
                            .OrderByDescending(t => Time(Str(t, "date"))).ThenByDescending(t => Time(Str(t, "startTime")));
                        return List(Page(tracks, body));
                    }
                case "gpsTrack/gpxUpload":
                    {
                        JObject track = (JObject)body;
                        // Ids that are missing or non-numeric count as 0; an empty list gives id
                        // 1.
                        track["id"] = m_tracks.Select(t => Int(t, "id", 0)).DefaultIfEmpty(0).Max() + 1;
                        // Stored tracks use "AreaCode"; the fallbacks are the body's "areaCode",
                        // then the header, then "".
                        if (Str(track, "AreaCode") == null) track["AreaCode"] = Str(track, "areaCode") ?? request.Headers["areaCode"] ?? "";
                        if (Str(track, "account") == null) track["account"] = request.Headers["account"];
                        if (Str(track, "date") == null) track["date"] = Str(track, "startTime") ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        if (Str(track, "url") != null) track["url"] = AbsUrls(Str(track, "url"));
                        m_tracks.Add(track);
                        return Data(new JObject { ["id"] = track["id"] });
                    }
                case "infoReport/getInfoReportList":
                    {
                        string prefix = Prefix(Str(body, "areaCode"));
                        // A missing bound is open; a given but unparseable bound becomes
                        // DateTime.MinValue.
                        DateTime start = Str(body, "startTime") == null ? DateTime.MinValue : Time(Str(body, "startTime"));
                        DateTime end = Str(body, "endTime") == null ? DateTime.MaxValue : Time(Str(body, "endTime"));
                        var reports = m_reports.Where(r => (Str(r, "areaCode") ?? "").StartsWith(prefix))
                            .Where(r => Time(Str(r, "reportTime")) >= start && Time(Str(r, "reportTime")) <= end)
                            .OrderBy(r => Time(Str(r, "reportTime")));
                        return List(Page(reports, body));
                    }
                case "infoReport/getCommentListById":
                    {
                        string id = Str(body, "id");
                        return List(m_comments.Where(c => Str(c, "reportId") == id).OrderBy(c => Time(Str(c, "createTime"))));
                    }
                case "infoReport/newInfoReportReport":
                    {
                        JObject report = (JObject)body;
                        string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        report["id"] = m_reports.Select(r => Int(r, "id", 0)).DefaultIfEmpty(0).Max() + 1;
                        if (Str(report, "account") == null) report["account"] = request.Headers["account"];
                        if (Str(report, "areaCode") == null) report["areaCode"] = request.Headers["areaCode"] ?? "";
                        if (Str(report, "areaName") == null) report["areaName"] = AreaName(Str(report, "areaCode"));
                        if (Str(report, "reportTime") == null) report["reportTime"] = now;
                        if (Str(report, "timeStr") == null) report["timeStr"] = now;
                        // This tests only for a missing key; an explicit JSON null is kept.
                        if (report["hasComment"] == null) report["hasComment"] = 0;
                        if (report["replyType"] == null) report["replyType"] = 0;
                        if (Str(report, "mediaUrl") != null) report["mediaUrl"] = AbsUrls(Str(report, "mediaUrl"));
                        m_reports.Add(report);
                        return Data(new JObject { ["id"] = report["id"] });
                    }
                case "addUser.html":
                    {
                        // The mobile number doubles as the account.
                        string account = Str(body, "mobile");
                        if (string.IsNullOrEmpty(account)) return WebResponse("500", "手机号不能为空");
                        if (m_users.Any(u => Str(u, "account") == account)) return WebResponse("500", "该用户已存在");
                        JObject user = new JObject
                        {
                            ["account"] = account, ["mobile"] = account, ["realName"] = Str(body, "realName"), ["avatar"] = "",
                            ["areaCode"] = Str(body, "areaCode"), ["areaName"] = AreaName(Str(body, "areaCode")), ["roleType"] = 0,
                            ["userType"] = Int(body, "userType", 0), ["status"] = 1, ["deviceType"] = 2, ["longitude"] = 0, ["latitude"] = 0,
                            ["serieNumber"] = "", ["lastLocationTime"] = "", ["level"] = Int(body, "level", 0), ["fireRole"] = Int(body, "fireRole", 0),
                            ["sex"] = 1, ["online"] = 0
                        };
                        m_users.Add(user);
                        return WebResponse("200", "成功");
                    }
                case "updateUser.html":
                    {
                        JObject user = (JObject)m_users.FirstOrDefault(u => Str(u, "account") == Str(body, "account"));
                        if (user == null) return WebResponse("404", "用户不存在");
                        foreach (string key in new[] { "areaCode", "mobile", "realName", "userType", "level", "fireRole", "status", "sex" })
                        {
                            // Only keys given with a non-null value are copied; areaName is then
                            // recomputed from the possibly new areaCode.
                            if (Str(body, key) != null) user[key] = body[key];
                        }
                        user["areaName"] = AreaName(Str(user, "areaCode"));
                        return WebResponse("200", "成功");
                    }
                default:
                    // 本服务不提供的接口:Handle答复404
                    return null;
            }
        }

        private string AreaName(string code)
        {
            // An unknown code gives "".
            return Str(m_areas.FirstOrDefault(a => Str(a, "Code") == code), "Name") ?? "";
        }

        /// <summary>
        /// 上传文件:请求体为文件内容,文件名在fileName头中
        /// </summary>
        private JObject SaveUpload(HttpListenerRequest request, byte[] bytes)
        {
            string name = request.Headers["fileName"];
            // Without the header the name is 32 hex digits. A repeated name overwrites the earlier
            // upload.
            name = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString("N") : Path.GetFileName(Uri.UnescapeDataString(name));
            File.WriteAllBytes(Path.Combine(m_uploadDir, name), bytes);
            return Data(new JObject { ["url"] = m_base + "files/" + Uri.EscapeDataString(name) });
        }

        private void ServeFile(HttpListenerContext context, string name)
        {
            string path = Path.Combine(m_uploadDir, name);
            // Uploads shadow data-set files of the same name.
            if (!File.Exists(path)) path = Path.Combine(m_dataDir, name);
            if (name.Length == 0 || !File.Exists(path))
            {
                NotFound(context);
                return;
            }
            string ext = Path.GetExtension(name).ToLowerInvariant();
            string type = ext == ".png" ? "image/png" : ext == ".jpg" || ext == ".jpeg" ? "image/jpeg"
                : ext == ".gpx" ? "application/gpx+xml; charset=utf-8" : "application/octet-stream";
            Send(context, 200, type, File.ReadAllBytes(path));
        }

        private static void NotFound(HttpListenerContext context)
        {
            Send(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not Found"));
        }

        private static void Send(HttpListenerContext context, int status, string contentType, byte[] bytes)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            // Content length is set before writing; closing the stream ends the response.
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
        #endregion
    }
}
