/*
 * Carries the status Result of a fire point list request and the returned FireHot records, each of
 * which holds its own list of processing steps.
 */
using ZalteVex.Zenvarel.Entity;
using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 火场列表的返回
    /// </summary>
    public class GetFireHotListResponse
    {
        /// <summary>
        /// 请求响应的状态码和信息
        /// </summary>
        public Result result
        {
            get;
            set;
        }
        /// <summary>
        /// 火点列表
        /// </summary>
        public List<FireHot> list
        {
            get;
            set;
        }
    }
}
