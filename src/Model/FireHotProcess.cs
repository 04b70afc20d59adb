namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// One handling step recorded against a hotspot, linked back to it by fireHotId.
    /// </summary>
    public class FireHotProcess
    {
        /// <summary>
        /// 处置过程 ID
        /// </summary>
        public long id
        {
            get;
            set;
        }
        /// <summary>
        /// 火点 ID
        /// </summary>
        public long fireHotId
        {
            get;
            set;
        }
        /// <summary>
        /// 处置描述
        /// </summary>
        public string processBewrite
        {
            get;
            set;
        }
        /// <summary>
        /// 处置人账号
        /// </summary>
        public string processerAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 处置人地区编码
        /// </summary>
        public string processerAreaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 接收人账号
        /// </summary>
        public string receiverAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 接收人地区编码
        /// </summary>
        public string receiverAreaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 处置类型 1：上报 2：推送 3：接收 4：扑救 5：扑灭 6：备注 7：监督
        /// </summary>
        public int processType
        {
            get;
            set;
        }
        /// <summary>
        /// 前端展示 一级指挥员下发信息
        /// </summary>
        public string displayInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 处置时间
        /// </summary>
        public long processTime
        {
            get;
            set;
        }
    }
}
