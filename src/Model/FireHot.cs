using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// A hotspot record as the server returns it; times are given as long timestamps rather than as
    /// DateTime.
    /// </summary>
    public class FireHot
    {
        /// <summary>
        /// 火点 ID
        /// </summary>
        public long id
        {
            get;
            set;
        }
        /// <summary>
        /// 编号
        /// </summary>
        public string number
        {
            get;
            set;
        }
        /// <summary>
        /// 卫星
        /// </summary>
        public string satellite
        {
            get;
            set;
        }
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
        /// 亮度
        /// </summary>
        public int pixels
        {
            get;
            set;
        }
        /// <summary>
        /// 烟尘量
        /// </summary>
        public string smoke
        {
            get;
            set;
        }
        /// <summary>
        /// 连续性
        /// </summary>
        public string continuous
        {
            get;
            set;
        }
        /// <summary>
        /// 地类
        /// </summary>
        public string landType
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
        /// 区县名称
        /// </summary>
        public string areaName
        {
            get;
            set;
        }
        /// <summary>
        /// 火点类型 1：森林火场 2：村寨火点 3：幻影点
        /// </summary>
        public int fireType
        {
            get;
            set;
        }
        /// <summary>
        /// 图片、视频地址（以分号分隔）
        /// </summary>
        public string mediaUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 上报人账号
        /// </summary>
        public string reporter
        {
            get;
            set;
        }
        /// <summary>
        /// 系统接收时间（时间戳）
        /// </summary>
        public long receiveTime
        {
            get;
            set;
        }
        /// <summary>
        /// 上报时间（时间戳）
        /// </summary>
        public long reportTime
        {
            get;
            set;
        }
        /// <summary>
        /// 火场状态 1：新火场 2：推送失败 3：待扑救 4：扑救中 5：已扑灭 6：监督
        /// </summary>
        public int status
        {
            get;
            set;
        }
        /// <summary>
        /// 火点处置过程列表
        /// </summary>
        public List<FireHotProcess> processList
        {
            get;
            set;
        }
        /// <summary>
        /// 抓取的正射影像图片的地址
        /// </summary>
        public string grabUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 上报地址
        /// </summary>
        public string address
        {
            get;
            set;
        }
        /// <summary>
        /// 乡镇
        /// </summary>
        public string town
        {
            get;
            set;
        }
    }
}
