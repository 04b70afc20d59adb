namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// Request body that adds one handling step to a hotspot.
    /// </summary>
    public class FireHotProcessRequestObject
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
        /// 处置类型
        /// </summary>
        public int roleType
        {
            get;
            set;
        }
        /// <summary>
        /// 处置者账号
        /// </summary>
        public string processerAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 处置者地区编码
        /// </summary>
        public string processerAreaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 接收者账号
        /// </summary>
        public string receiverAccount
        {
            get;
            set;
        }
        /// <summary>
        /// 接收者地区编码
        /// </summary>
        public string receiverAreaCode
        {
            get;
            set;
        }
        /// <summary>
        /// 处置类型 1:上报 2：输送 3：接收 4：扑救 5：扑灭 6：备注 7：监督
        /// </summary>
        public int processType
        {
            get;
            set;
        }
        /// <summary>
        /// 处置信息
        /// </summary>
        public string processBewrite
        {
            get;
            set;
        }
    }
}
