namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 请求体
    /// </summary>
    public class GetFireHotListRequest
    {

        /// <summary>
        /// 火场id
        /// </summary>
        public long fireHotId
        {
            get;
            set;
        }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string areaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 条数
        /// </summary>
        public int num
        {
            get;
            set;
        }
        /// <summary>
        /// 页码
        /// </summary>
        public int page
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string startTime
        {
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime
        {
            get;
            set;
        }
    }
}
