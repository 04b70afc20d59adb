/*
 * Carries the status Result of a district request alongside the single DistrictArea it returns.
 */
using ZalteVex.Zenvarel.Entity;
namespace ZalteVex.Zenvarel.Model
{
    public class DistrictAreaResponseObject
    {
        /// <summary>
        /// 请求响应的状态码和信息
        /// </summary>
        public Result result
        {
            get;
            set;
        }
        public DistrictArea districtArea
        {
            get;
            set;
        }
    }
}
