/*
 * Converts GCJ-02 coordinates back to WGS-84 approximately. gcj_To_Gps84 treats its input as if it
 * were WGS-84 and runs the forward offset (Transform) on it. It then mirrors the shifted point
 * about the input, which subtracts the offset once. Gps is the immutable latitude/longitude pair
 * passed between them. Transform builds its raw offsets from the polynomial-and-sine series in
 * TransformLat and TransformLon, centred on 105°E 35°N, then scales them into degrees using a, ee
 * and the point's latitude.
 */
using System;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// 坐标点（WGS-84）
    /// </summary>
    public class Gps
    {
        private readonly double m_wgLat;
        private readonly double m_wgLon;

        public Gps(double wgLat, double wgLon)
        {
            m_wgLat = wgLat;
            m_wgLon = wgLon;
        }

        public double getWgLat() { return m_wgLat; }

        public double getWgLon() { return m_wgLon; }
    }

    /// <summary>
    /// 火星坐标系(GCJ-02)与 WGS-84 的转换
    /// </summary>
    public static class GpsBdCoordConverter
    {
        const double pi = 3.1415926535897932384626;
        const double a = 6378245.0;
        const double ee = 0.00669342162296594323;

        /// <summary>
        /// GCJ-02 转 WGS-84（反向偏移，近似）
        /// </summary>
        public static Gps gcj_To_Gps84(double lat, double lon)
        {
            var gps = Transform(lat, lon);
            // For example, if the input latitude is 30 and Transform returns 30.003, the result is
            // 60 − 30.003 = 29.997. The result is approximate because the offset is computed at
            // the GCJ point rather than at the unknown WGS point.
            return new Gps(lat * 2 - gps.getWgLat(), lon * 2 - gps.getWgLon());
        }

        // WGS-84 -> GCJ-02 的偏移
        static Gps Transform(double lat, double lon)
        {
            // Outside the box the point comes back unchanged, so gcj_To_Gps84 yields lat*2 − lat,
            // which is the input itself.
            if (OutOfChina(lat, lon)) return new Gps(lat, lon);
            double dLat = TransformLat(lon - 105.0, lat - 35.0);
            double dLon = TransformLon(lon - 105.0, lat - 35.0);
            double radLat = lat / 180.0 * pi;
            double magic = Math.Sin(radLat);
            magic = 1 - ee * magic * magic;
            double sqrtMagic = Math.Sqrt(magic);
            dLat = (dLat * 180.0) / ((a * (1 - ee)) / (magic * sqrtMagic) * pi);
            dLon = (dLon * 180.0) / (a / sqrtMagic * Math.Cos(radLat) * pi);
            return new Gps(lat + dLat, lon + dLon);
        }

        static bool OutOfChina(double lat, double lon)
        {
            // This is only a rectangle test in degrees: every point inside this box gets shifted.
            return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
        }

        static double TransformLat(double x, double y)
        {
            double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * pi) + 20.0 * Math.Sin(2.0 * x * pi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(y * pi) + 40.0 * Math.Sin(y / 3.0 * pi)) * 2.0 / 3.0;
            ret += (160.0 * Math.Sin(y / 12.0 * pi) + 320 * Math.Sin(y * pi / 30.0)) * 2.0 / 3.0;
            return ret;
        }

        static double TransformLon(double x, double y)
        {
            double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
            ret += (20.0 * Math.Sin(6.0 * x * pi) + 20.0 * Math.Sin(2.0 * x * pi)) * 2.0 / 3.0;
            ret += (20.0 * Math.Sin(x * pi) + 40.0 * Math.Sin(x / 3.0 * pi)) * 2.0 / 3.0;
            ret += (150.0 * Math.Sin(x / 12.0 * pi) + 300.0 * Math.Sin(x / 30.0 * pi)) * 2.0 / 3.0;
            return ret;
        }
    }
}
