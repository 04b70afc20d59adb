namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 用户端上报新火点(不用登录)请求类
    /// </summary>
    public class NewFireHotReportRequestObject
    {
        /// <summary>
        /// 经度
        /// </summary>
        public double longitude
        {
            get;
            set;
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public double latitude
        {
            get;
            set;
        }
        /// <summary>
        /// 地理位置
        /// </summary>
        public string location
        {
            get;
            set;
        }
        /// <summary>
        /// 市州 区县
        /// </summary>
        public string areaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string bewrite
        {
            get;
            set;
        }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string mediaUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string reporterAccount
        {
            get;
            set;
        }
    }
}
