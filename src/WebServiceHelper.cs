using ZalteVex.Utility;
using ZalteVex.Zenvarel.Utility;
using System.Collections.Generic;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// Thin wrappers over HttpHelper, one per server endpoint. Every wrapper hands back the raw
    /// response string and passes the out flag straight through from HttpHelper, so callers should
    /// check that flag before they parse the string. The account and areaCode go with every request
    /// unchanged.
    /// </summary>
    public class WebServiceHelper
    {
        /// <summary>
        /// Static initializers run in the order they appear in the file, so this field must stay
        /// above every URL built from it. If it were moved below them, those fields would
        /// concatenate a null base and end up holding only a relative path. The value is read once,
        /// when the type is first used, so a changed "Url" setting takes effect only after a
        /// restart.
        /// </summary>
        private static readonly string base_url = ApplicationConfigHelper.GetValueByKey("Url");
        private static readonly string login_url = base_url + "/ForestAll/aas/login";
        private static readonly string getUnderlingCode_url = base_url + "/ForestAll/aas/getUnderlingCode";
        private static readonly string getProcessCenterList_url = base_url + "/ForestAll/processCenter/getProcessCenterList";
        private static readonly string seekHelp_url = base_url + "/ForestAll/user/seekHelp";
        private static readonly string getUserList_url = base_url + "/ForestAll/user/getUserList";
        private static readonly string getProvinceUserList_url = base_url + "/ForestAll/user/getProvinceUserList";
        private static readonly string getUserInfo_url = base_url + "/ForestAll/user/getUserInfo";
        private static readonly string getForesterList_url = base_url + "/ForestAll/user/getForesterList";
        private static readonly string getProtectAreaByAccount_url = base_url + "/ForestAll/user/getProtectAreaByAccount";
        private static readonly string getForesterByDisArea_url = base_url + "/ForestAll/user/getForesterByDisArea";
        private static readonly string getPatrolPointSetByAccount_url = base_url + "/ForestAll/user/getPatrolPointSetByAccount";
        private static readonly string getPatrolPointByAccount_url = base_url + "/ForestAll/user/getPatrolPointByAccount";
        private static readonly string getUserAddressList_url = base_url + "/ForestAll/user/getUserAddressList";
        private static readonly string getUserAddressDetail_url = base_url + "/ForestAll/user/getUserAddressDetail";
        private static readonly string getPatrolTrack_url = base_url + "/ForestAll/user/getPatrolTrack";
        private static readonly string getFireHotList_url = base_url + "/ForestAll/fireHot/getFireHotList";
        private static readonly string getFireHotListByTime_url = base_url + "/ForestAll/fireHot/getFireHotListByTime";
        private static readonly string getFireHotInfo_url = base_url + "/ForestAll/fireHot/getFireHotInfo";
        private static readonly string fireHotProcess_url = base_url + "/ForestAll/fireHot/fireHotProcess";
        private static readonly string newFireHotReport_url = base_url + "/ForestAll/fireHot/newFireHotReport";
        private static readonly string getAnnouncementLists_url = base_url + "/ForestAll/announcement/getAnnouncementList";
        private static readonly string getTitleAnnouncementList_url = base_url + "/ForestAll/announcement/getTitleAnnouncementList";
        private static readonly string getAnnouncement_url = base_url + "/ForestAll/announcement/getAnnouncement";
        private static readonly string publishAnnouncement_url = base_url + "/ForestAll/announcement/publishAnnouncement";
        private static readonly string uploadPatrol_url = base_url + "/ForestAll/patrol/uploadPatrol";
        private static readonly string getPatrolList_url = base_url + "/ForestAll/patrol/getPatrolList";
        private static readonly string getPatrolInfo_url = base_url + "/ForestAll/patrol/getPatrolInfo";
        private static readonly string getPatrolPointSet_url = base_url + "/ForestAll/patrol/getPatrolPointSet";
        private static readonly string newInfoReportReport_url = base_url + "/ForestAll/infoReport/newInfoReportReport";
        private static readonly string infoReportFileUpload_url = base_url + "/ForestAll/fileCloud/infoReportFileUpload";
        private static readonly string fireFileUpload_url = base_url + "/ForestAll/fileCloud/fireFileUpload";
        private static readonly string getCommentListById_url = base_url + "/ForestAll/infoReport/getCommentListById";
        /// <summary>
        /// Staff management calls go to the .html endpoints below, not to the /user/ paths used for
        /// the staff queries above.
        /// </summary>
        private static readonly string addUserhtml_Url = base_url + "/ForestAll/addUser.html";
        private static readonly string updateUserhtml_Url = base_url + "/ForestAll/updateUser.html";
        private static readonly string deleteUserhtml_Url = base_url + "/ForestAll/deleteUser.html";
        private static readonly string getInclosure_url = base_url + "/ForestAll/user/getInclosure";
        private static readonly string newInfoReportLog_url = base_url + "/ForestAll/infoReport/newInfoReportLog";
        private static readonly string getInfoReportList_url = base_url + "/ForestAll/infoReport/getInfoReportList";
        private static readonly string getInfoReportById_url = base_url + "/ForestAll/infoReport/getInfoReportById";
        private static readonly string addCommentById_url = base_url + "/ForestAll/infoReport/addCommentById";

        #region 接口

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public static string Login(string postData, out bool iss, string account, string areaCode = "")
        {
            // Login carries the same account and areaCode arguments as every other call, so an
            // empty areaCode default is sent here too when the caller leaves it out.
            return HttpHelper.HttpPost(postData, login_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取下属单位
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public static string GetUnderlingCode(string postData, out bool iss, string account, string areaCode = "")
        {
            // Returns the server response unparsed. The format of postData is whatever this
            // endpoint expects, and this method neither builds nor checks it.
            return HttpHelper.HttpPost(postData, getUnderlingCode_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取子处置中心
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetProcessCenterList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getProcessCenterList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 求助
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string SeekHelp(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, seekHelp_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取我的信息
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetUserInfo(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getUserInfo_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取护林员显示列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetForesterList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getForesterList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据用户配置查询保护区
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetProtectAreaByAccount(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getProtectAreaByAccount_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据禁火区查询护林队员
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetForesterByDisArea(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getForesterByDisArea_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据用户账号查询巡护点集合
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetPatrolPointSetByAccount(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getPatrolPointSetByAccount_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据用户账号查询巡护点
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetPatrolPointByAccount(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getPatrolPointByAccount_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取通讯录列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetUserAddressList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getUserAddressList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetUserAddressDetail(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getUserAddressDetail_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 查询巡护轨迹
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetPatrolTrack(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getPatrolTrack_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 火场列表查询
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetFireHotList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getFireHotList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 火场列表查询(近7天)
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetFireHotListByTime(string postData, out bool iss, string account, string areaCode = "")
        {
            // Only the URL tells this apart from GetFireHotList. Any time window comes from the
            // server, since this method adds nothing to postData.
            return HttpHelper.HttpPost(postData, getFireHotListByTime_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据ID获取火场信息
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetFireHotInfo(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getFireHotInfo_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 火场状态修改
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string FireHotProcess(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, fireHotProcess_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 火场上报
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string NewFireHotReport(string postData, out bool iss, string account, string areaCode = "")
        {
            // Reports a new fire as JSON. Attachments go separately through FireFileUpload, which
            // sends a file path, not a body.
            return HttpHelper.HttpPost(postData, newFireHotReport_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 查询公告列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetAnnouncementLists(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getAnnouncementLists_url, out iss, account, areaCode);
        }
        /// <summary>
        /// 查询公告列表-标题
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetTitleAnnouncementList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getTitleAnnouncementList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据ID查询公告
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetAnnouncement(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getAnnouncement_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 发布公告
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string PublishAnnouncement(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, publishAnnouncement_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 上传轨迹
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string UploadPatrol(string postData, out bool iss, string account, string areaCode = "")
        {
            // Sends the track the caller has serialized into postData. No points are read or
            // checked here.
            return HttpHelper.HttpPost(postData, uploadPatrol_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取轨迹列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetPatrolList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getPatrolList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 根据ID获取补充上传轨迹信息
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetPatrolInfo(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getPatrolInfo_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取片区巡护点集合
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string getPatrolPointSet(string postData, out bool iss, string account, string areaCode = "")
        {
            // The lowercase name differs from its neighbours but is kept as it stands, because
            // callers bind to this exact name.
            return HttpHelper.HttpPost(postData, getPatrolPointSet_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 信息上报
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string NewInfoReportReport(string postData, out bool iss, string account, string areaCode = "")
        {
            // The method name keeps its doubled "Report" so that it matches the server path
            // "newInfoReportReport" exactly.
            return HttpHelper.HttpPost(postData, newInfoReportReport_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 信息上报记录 
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string NewInfoReportLog(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, newInfoReportLog_url, out iss, account, areaCode);
        }



        /// <summary>
        /// 信息上报删选列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetInfoReportList(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getInfoReportList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 信息上报详情
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetInfoReportById(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getInfoReportById_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 给信息评论
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string AddCommentById(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, addCommentById_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 火场的文件上传
        /// </summary>
        /// <param name="filePath"></param>
        ///<param name="iss"></param>
        /// <param name="account"></param>
        ///<param name="areaCode"></param>
        /// <returns></returns>
        public static string FireFileUpload(string filePath, out bool iss, string account, string areaCode = "")
        {
            // Sends the file at filePath through HttpHelper.Uploadfile instead of a JSON body, so
            // the path must point to a readable file at the time of the call.
            return HttpHelper.Uploadfile(filePath, fireFileUpload_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 信息上报文件上传
        /// </summary>
        /// <param name="filePath"></param>
        ///<param name="iss"></param>
        /// <param name="account"></param>
        ///<param name="areaCode"></param>
        /// <returns></returns>
        public static string InfoReportFileUpload(string filePath, out bool iss, string account, string areaCode)
        {
            // Unlike every other wrapper, areaCode has no default here, so every caller must pass
            // it explicitly.
            return HttpHelper.Uploadfile(filePath, infoReportFileUpload_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取评论
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetCommentListById(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, getCommentListById_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取部门人员
        /// </summary>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <param name="type">0前台请求，1客户端请求</param>
        /// <param name="level">省级级别0或空，默认0</param>
        /// <param name="fireRole">人员角色火险角色，1护林员,2处置员,3应急员</param>
        /// <returns></returns>
        public static string GetUserList(out bool iss, string account, string areaCode = "", int type = 0, int level = -1, int fireRole = 1)
        {
            // type is always sent, but level and fireRole are added only when they are zero or
            // more. Passing a negative value leaves that key out of the query entirely, which is
            // different from sending 0.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["type"] = type;
            // The default level of -1 means a call that leaves level out sends no "level" key at
            // all. For example, GetUserList(out iss, "a") sends type=0 and fireRole=1 with no
            // level.
            if (level >= 0)
                parameters["level"] = level;
            // fireRole defaults to 1, so the role filter is always present unless the caller
            // passes a negative value. Passing -1 is the only way to request users without that
            // filter.
            if (fireRole >= 0)
                parameters["fireRole"] = fireRole;
            // Unlike most wrappers this uses GET, so the values above travel as query parameters,
            // not as a body.
            return HttpHelper.HttpGet(getUserList_url, out iss, account, areaCode, parameters);
        }

        /// <summary>
        /// 增加人员
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string AddUserHtml(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, addUserhtml_Url, out iss, account, areaCode);
        }
        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string UpdateUserHtml(string postData, out bool iss, string account, string areaCode = "")
        {
            return HttpHelper.HttpPost(postData, updateUserhtml_Url, out iss, account, areaCode);
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string DeleteUserHtml(out bool iss, string account, string areaCode = "")
        {
            // The body is built by plain string concatenation. The account must therefore contain
            // no double quote or backslash, or the JSON stops being well formed. For example, the
            // account "u1" gives {"account":"u1"}.
            string postData = "{\"account\":\"" + account + "\"}";
            // The same account value serves as the user being deleted and as the account sent with
            // the request. A caller cannot delete one user while acting under a different account
            // through this method.
            return HttpHelper.HttpPost(postData, deleteUserhtml_Url, out iss, account, areaCode);
        }

        /// <summary>
        /// 查询省级部门人员列表
        /// </summary>
        /// <param name="postData"></param>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetProvinceUserList(string postData, out bool iss, string account, string areaCode = "")
        {
            // This is a POST with a caller-built body, whereas GetUserList above is a GET with
            // query parameters. The two methods are not interchangeable.
            return HttpHelper.HttpPost(postData, getProvinceUserList_url, out iss, account, areaCode);
        }

        /// <summary>
        /// 获取组织内人员列表
        /// </summary>
        /// <param name="iss"></param>
        /// <param name="account"></param>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetInclosure(out bool iss, string account, string areaCode = "")
        {
            // Passes null for the parameters, so this request carries no query values apart from
            // what HttpHelper adds from account and areaCode.
            return HttpHelper.HttpGet(getInclosure_url, out iss, account, areaCode, null);
        }
        #endregion
    }
}
