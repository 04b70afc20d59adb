/*
 * Fetches area codes asynchronously. GetEntities posts the given code to the aas/getAllCode
 * endpoint on a task and passes the parsed QueryResultInfo to GetEntitiesEvent subscribers. The
 * constructor builds the base address from the inherited Server and Port.
 */
using System;
using System.Threading.Tasks;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Service
{
    /// <summary>
    /// 区域代码服务
    /// </summary>
    public sealed class AreaCodeService : BaseService
    {
        /// <summary>
        /// 查询所有区域代码
        /// </summary>
        private readonly String getEntitiesSource = "aas/getAllCode";

        #region Public Methods
        /// <summary>
        /// 获取区域代码
        /// </summary>
        /// <param name="areaCode">当前代码</param>
        public void GetEntities(string areaCode)
        {
            // The request runs on a task, so the call returns at once and subscribers are invoked
            // on that task's thread rather than the caller's.
            Task.Factory.StartNew(() =>
            {
                QueryResultInfo<AreaCodeInfo> info = RestSharpHelper.ExecuteJsonForPost<QueryResultInfo<AreaCodeInfo>>(m_Url, getEntitiesSource, new
                {
                    code = areaCode
                });
                if (GetEntitiesEvent != null)
                {
                    GetEntitiesEvent(this, new ZenvarelEventArgs<QueryResultInfo<AreaCodeInfo>>(info));
                 }
            });
        }
        #endregion

        #region Events
        public event EventHandler<ZenvarelEventArgs<QueryResultInfo<AreaCodeInfo>>> GetEntitiesEvent;
        #endregion

        #region Fields
        private string m_Url = @"http://[IP]:[Port]/ForestAll/";
        #endregion

        public AreaCodeService() : base()
        {
            // This runs after the field initializer and replaces its URL with one built from the
            // inherited Server and Port.
            m_Url = @"http://" + this.Server + ":" + this.Port + "/ForestAll/";
        }
    }
}
