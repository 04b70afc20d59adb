/*
 * Longitude and latitude of one area boundary point.
 */
namespace ZalteVex.Zenvarel.Model
{
    /// <summary>
    /// 区域边界点
    /// </summary>
    public class Point
    {
        public double longitude { get; set; }
        public double latitude { get; set; }
    }
}
