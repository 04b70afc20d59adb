namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 工作轨迹线路点
    /// </summary>
    public class TrackRouteInfo
    {
        #region Public Properties
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// 速度
        /// </summary>
        public float Speed { get; set; }
        /// <summary>
        /// 地理点
        /// </summary>
        public Geomtry.GeoCoordinate Point { get; set; }
        /// <summary>
        /// 海拔高度
        /// </summary>
        public double Elevation { get; set; }
        /// <summary>
        /// 日期时间
        /// </summary>
        public string Time { get; set; }
        #endregion Public Properties
    }
}
