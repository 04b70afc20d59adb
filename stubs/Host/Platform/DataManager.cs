// Stand-in for the host platform's data manager, services and models (ZalteVex.DataManager(.Service), ZalteVex.Model(.BaseInfo)): only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalteVex.Model;
using ZalteVex.Model.BaseInfo;
using ZalteVex.Utility;

namespace ZalteVex.Model
{
    /// <summary>A desktop user of the host.</summary>
    public class UserInfo
    {
        public int id { get; set; }
        public string account { get; set; }
        public string pac { get; set; }
        public string nickname { get; set; }
        public string password { get; set; }
        public int type { get; set; }
        public string role { get; set; }
    }

    public class ServiceResult
    {
        public int code { get; set; }
        public string desc { get; set; }
    }

    public class UserServiceResultInfo
    {
        public ServiceResult result { get; set; }
    }
}

namespace ZalteVex.Model.BaseInfo
{
    public class AreaCodeInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public override string ToString() { return Name; }
    }

    public class AreaCodeResponse
    {
        public List<AreaCodeInfo> List { get; set; }
    }

    public class AreaCodeResultInfo
    {
        public ServiceResult Result { get; set; }
        public AreaCodeResponse Response { get; set; }
    }
}

namespace ZalteVex.DataManager
{
    public interface IDataManager { }

    /// <summary>The signed-in user, read from appSettings UserAccount/UserPac/UserId/UserNickname at first use.</summary>
    public class GlobeHelper
    {
        private static readonly GlobeHelper s_instance = new GlobeHelper();
        private UserInfo m_user;

        public static GlobeHelper Instance { get { return s_instance; } }

        public UserInfo User
        {
            get
            {
                if (m_user == null)
                {
                    int id;
                    int.TryParse(ApplicationConfigHelper.GetValueByKey("UserId"), out id);
                    m_user = new UserInfo
                    {
                        id = id,
                        account = ApplicationConfigHelper.GetValueByKey("UserAccount") ?? "",
                        pac = ApplicationConfigHelper.GetValueByKey("UserPac") ?? "",
                        nickname = ApplicationConfigHelper.GetValueByKey("UserNickname") ?? "",
                        type = 2,
                        role = ""
                    };
                }
                return m_user;
            }
            set { m_user = value; }
        }
    }
}

namespace ZalteVex.DataManager.Service
{
    /// <summary>
    /// Runs a service call on a worker thread and raises its event with (reply text, EventArgs.Empty),
    /// or (error text, null) when it throws; on the caller's WinForms thread when it has one.
    /// </summary>
    internal static class ServiceCall
    {
        public static void Run(Func<string> work, Action<object, EventArgs> raise)
        {
            var ctx = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                object sender;
                EventArgs e;
                try { sender = work(); e = EventArgs.Empty; }
                catch (Exception ex) { sender = ex.Message; e = null; }
                if (ctx != null) ctx.Post(s => raise(sender, e), null);
                else raise(sender, e);
            });
        }

        public static string Reply(int code, string desc)
        {
            return JsonConvert.SerializeObject(new UserServiceResultInfo { result = new ServiceResult { code = code, desc = desc } });
        }
    }

    /// <summary>The host's desktop users, kept in memory.</summary>
    public class UserService
    {
        private static readonly object s_lock = new object();
        private static List<UserInfo> s_users;

        /// <summary>All desktop users (the signed-in user first).</summary>
        public static List<UserInfo> Users
        {
            get
            {
                lock (s_lock)
                {
                    if (s_users == null) s_users = new List<UserInfo> { GlobeHelper.Instance.User };
                    return s_users;
                }
            }
        }

        public event EventHandler AddUserEvent;
        public event EventHandler ModifyUserInfoEvent;

        public void AddUser(string account, string nickname, string password, int role, string roleString, string pac)
        {
            ServiceCall.Run(() =>
            {
                lock (s_lock)
                {
                    var users = Users;
                    if (users.Any(u => u.account == account)) return ServiceCall.Reply(1, "用户账号已存在");
                    users.Add(new UserInfo { id = users.Max(u => u.id) + 1, account = account, nickname = nickname, password = password,
                        pac = pac, type = 1, role = roleString });
                    return ServiceCall.Reply(0, "成功");
                }
            }, (s, e) => AddUserEvent?.Invoke(s, e));
        }

        /// <summary>An empty password keeps the old one.</summary>
        public void ModifyUserInfo(int id, string nickname, string password, int role, string roleString)
        {
            ServiceCall.Run(() =>
            {
                lock (s_lock)
                {
                    var user = Users.FirstOrDefault(u => u.id == id);
                    if (user == null) return ServiceCall.Reply(1, "用户不存在");
                    user.nickname = nickname;
                    if (!string.IsNullOrEmpty(password)) user.password = password;
                    user.role = roleString;
                    return ServiceCall.Reply(0, "成功");
                }
            }, (s, e) => ModifyUserInfoEvent?.Invoke(s, e));
        }
    }

    /// <summary>Area codes from the ForestAll server (aas/getAllCode).</summary>
    public class AreaCodeService
    {
        public event EventHandler GetAreaCodeEvent;

        /// <summary>
        /// Replies with an AreaCodeResultInfo JSON holding pac and the areas under it down to level
        /// (1 province, 2 city, 3 county, 4 management area).
        /// </summary>
        public void GetAreaCode(string pac, int level)
        {
            ServiceCall.Run(() =>
            {
                string ip = ApplicationConfigHelper.GetValueByKey("ZenvarelIp");
                int port;
                if (!int.TryParse(ApplicationConfigHelper.GetValueByKey("ZenvarelPort"), out port) || port == 0) port = 9966;
                string url = string.Format("http://{0}:{1}/ForestAll/aas/getAllCode", string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip, port);
                string text;
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    text = client.UploadString(url, JsonConvert.SerializeObject(new { code = pac }));
                }
                var reply = JObject.Parse(text);
                var result = new ServiceResult { code = (int?)reply["result"]?["code"] ?? -1, desc = (string)reply["result"]?["desc"] };
                string prefix = pac.EndsWith("0000") ? pac.Substring(0, 2) : pac.EndsWith("00") ? pac.Substring(0, 4) : pac;
                var list = new List<AreaCodeInfo>();
                foreach (var item in (reply["list"] as JArray) ?? new JArray())
                {
                    var info = new AreaCodeInfo { Code = (string)item["Code"] ?? (string)item["code"], Name = (string)item["Name"] ?? (string)item["name"] };
                    if (info.Code != null && info.Code.StartsWith(prefix) && Level(info.Code) <= level) list.Add(info);
                }
                return JsonConvert.SerializeObject(new AreaCodeResultInfo { Result = result, Response = new AreaCodeResponse { List = list } });
            }, (s, e) => GetAreaCodeEvent?.Invoke(s, e));
        }

        private static int Level(string code)
        {
            if (code.Length > 6) return 4;
            return code.EndsWith("0000") ? 1 : code.EndsWith("00") ? 2 : 3;
        }
    }
}
