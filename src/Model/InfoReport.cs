namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 信息上报记录(infoReport/getInfoReportList 返回的列表项)
    /// </summary>
    public class InfoReport
    {
        /// <summary>
        /// 上报 ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 上报人账号
        /// </summary>
        public string account { get; set; }
        /// <summary>
        /// 上报人姓名
        /// </summary>
        public string realName { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string areaName { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 上报时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string reportTime { get; set; }
        /// <summary>
        /// 时间文本 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string timeStr { get; set; }
        /// <summary>
        /// 是否扑救
        /// </summary>
        public string isFight { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double latitude { get; set; }
        /// <summary>
        /// 图片地址,以 ';' 分隔
        /// </summary>
        public string mediaUrl { get; set; }
        /// <summary>
        /// 监控点名称
        /// </summary>
        public string monitorName { get; set; }
        /// <summary>
        /// 评论数
        /// </summary>
        public int hasComment { get; set; }
        /// <summary>
        /// 回复类型
        /// </summary>
        public int replyType { get; set; }
        /// <summary>
        /// 回复
        /// </summary>
        public string reply { get; set; }
    }
}
