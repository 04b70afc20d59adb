/*
 * Carries the status Result of an area request together with the returned list of areas, each
 * holding a code and a name.
 */
using ZalteVex.Zenvarel.Entity;
using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Model
{
    public class AreaCodeResponseObject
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
        /// 地区数组
        /// </summary>
        public List<AreaCode> list
        {
            get;
            set;
        }
    }
}
