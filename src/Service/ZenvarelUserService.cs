/*
 * Queries the user list for an area asynchronously through the user/getProvinceUserList endpoint.
 * Both GetEntities overloads run the request on a task and report through separate events. The
 * one-parameter form always sends onlineType 0 and raises GetEntitiesEvent. The two-parameter form
 * sends the given onlineType and raises GetEntitiesForOnlineEvent. On success the sender is the
 * service and the args carry the QueryResultInfo.
 */
using System;
using System.Threading.Tasks;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Service
{
    /// <summary>
    /// 用户统计服务
    /// </summary>
    public class ZenvarelUserService : BaseService
    {
        /// <summary>
        /// 查询人员列表
        /// </summary>
        private readonly String getEntitiesSource = "user/getProvinceUserList";

        #region Public Methods
        /// <summary>
        /// 获取全部人员
        /// </summary>
        /// <param name="areaCode">当前地区吗</param>
        public void GetEntities(string areaCode)
        {
            // Handlers run on the task's thread, not on the caller's thread.
            Task.Factory.StartNew(() =>
            {
                QueryResultInfo<ZenvarelUserInfo> info;
                try
                {
                    // onlineType is fixed at 0 here, unlike in the overload below.
                    info = RestSharpHelper.ExecuteJsonForGet<QueryResultInfo<ZenvarelUserInfo>>(m_Url, getEntitiesSource, new
                    {
                        areaCode = areaCode,
                        onlineType = 0
                    });
                }
                catch (Exception ex)
                {
                    // A failed request raises the event with the error text as sender and null args.
                    if (GetEntitiesEvent != null)
                    {
                        GetEntitiesEvent(ex.Message, null);
                    }
                    return;
                }
                // info is definitely assigned here, because the catch path returns.
                if (GetEntitiesEvent != null)
                {
                    GetEntitiesEvent(this, new ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>(info));
                }
            });
        }
        /// <summary>
        /// 获取在线人员
        /// </summary>
        /// <param name="areaCode">区域代码</param>
        /// <param name="onlineType">是否在线</param>
        public void GetEntities(string areaCode,int onlineType= 1)
        {
            // A call with only areaCode binds to the one-parameter overload, because C# prefers
            // the candidate that needs no default arguments. So onlineType must be passed
            // explicitly to reach this method, and its default of 1 never applies.
            Task.Factory.StartNew(() =>
            {
                QueryResultInfo<ZenvarelUserInfo> info;
                try
                {
                    info = RestSharpHelper.ExecuteJsonForGet<QueryResultInfo<ZenvarelUserInfo>>(m_Url, getEntitiesSource, new
                    {
                        areaCode = areaCode,
                        onlineType = onlineType
                    });
                }
                catch (Exception ex)
                {
                    // A failed request raises the event with the error text as sender and null args.
                    if (GetEntitiesForOnlineEvent != null)
                    {
                        GetEntitiesForOnlineEvent(ex.Message, null);
                    }
                    return;
                }
                if (GetEntitiesForOnlineEvent!=null)
                {
                    GetEntitiesForOnlineEvent(this, new ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>(info));
                }
            });
        }
        #endregion

        #region Events
        public event EventHandler<ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>> GetEntitiesEvent;
        public event EventHandler<ZenvarelEventArgs<QueryResultInfo<ZenvarelUserInfo>>> GetEntitiesForOnlineEvent;
        #endregion

        #region Fields
        private string m_Url = @"http://[IP]:[Port]/ForestAll/";
        #endregion

        public ZenvarelUserService() : base()
        {
            // This runs after the field initializer and replaces its URL with one built from the
            // inherited Server and Port.
            m_Url = @"http://" + this.Server + ":" + this.Port + "/ForestAll/";
        }
    }
}
