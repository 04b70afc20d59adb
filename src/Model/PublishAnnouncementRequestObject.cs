namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 发布新公告请求对象
    /// </summary>
    public class PublishAnnouncementRequestObject
    {
        /// <summary>
        /// 公告标题
        /// </summary>
        public string title
        {
            get;
            set;
        }
        /// <summary>
        /// 公告内容
        /// </summary>
        public string content
        {
            get;
            set;
        }
        /// <summary>
        /// 公告类型：1：普通公告 2：通知 3：新闻 4：通报
        /// </summary>
        public int type
        {
            get;
            set;
        }
        /// <summary>
        /// 可以查看的地区
        /// </summary>
        public string areaCode
        {
            get;
            set;
        }
    }
}
