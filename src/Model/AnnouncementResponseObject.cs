/*
 * Pairs the request's status Result with the Announcement returned when a new announcement is
 * added.
 */
using ZalteVex.Zenvarel.Entity;
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 新增公告的返回值
    /// </summary>
    public class AnnouncementResponseObject
    {
        /// <summary>
        /// 请求响应的状态码和信息
        /// </summary>
        public Result result
        {
            get;
            set;
        }
        public Announcement announcement
        {
            get;
            set;
        }
    }
    
}
