/*
 * Thins a GPS track by keeping the first and last points and dropping interior points that add
 * little to its shape. Chouxi walks the interior points in order and compares each one against the
 * last point it kept, using Distance and OffLine. Both helpers project longitude and latitude onto
 * a local flat plane in metres through ToXY. A null list, or one with two or fewer points, is
 * returned as the same instance.
 */
using System;
using System.Collections.Generic;
using ZalteVex.Zenvarel.Entity;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// 轨迹抽稀：保留首尾点，去掉离上一保留点过近或位于直线上的点
    /// </summary>
    public static class ChouxiHelper
    {
        /// <summary>
        /// 最小间距（米）
        /// </summary>
        const double MinDistance = 2.0;
        /// <summary>
        /// 偏离直线的容差（米）
        /// </summary>
        const double LineTolerance = 1.0;

        public static List<TrackRouteInfo> Chouxi(List<TrackRouteInfo> routes)
        {
            if (routes == null || routes.Count <= 2) return routes;
            var result = new List<TrackRouteInfo> { routes[0] };
            for (int i = 1; i < routes.Count - 1; i++)
            {
                var last = result[result.Count - 1];
                var p = routes[i];
                // A point closer than 2 m to the last kept point is skipped, for example one 1.5 m
                // away, so the next point is still measured from that same kept point.
                if (Distance(last, p) < MinDistance) continue;
                // The point is also dropped when it lies within 1 m of the segment from the last
                // kept point to the next raw point, meaning the path barely bends there.
                if (OffLine(last, p, routes[i + 1]) < LineTolerance) continue;
                result.Add(p);
            }
            result.Add(routes[routes.Count - 1]);
            return result;
        }

        // 以 a 为原点的平面坐标（米）
        static void ToXY(TrackRouteInfo a, TrackRouteInfo p, out double x, out double y)
        {
            const double r = 6378137.0;
            // Equirectangular approximation around a: the degree difference becomes radians times
            // the 6378137 m radius, and longitude is scaled by the cosine of a's latitude. For
            // example, 0.00001° of latitude gives about 1.11 m.
            x = (p.Longitude - a.Longitude) * Math.PI / 180 * r * Math.Cos(a.Latitude * Math.PI / 180);
            y = (p.Latitude - a.Latitude) * Math.PI / 180 * r;
        }

        static double Distance(TrackRouteInfo a, TrackRouteInfo b)
        {
            double x, y;
            ToXY(a, b, out x, out y);
            return Math.Sqrt(x * x + y * y);
        }

        // p 到线段 a-b 的距离（米）
        static double OffLine(TrackRouteInfo a, TrackRouteInfo p, TrackRouteInfo b)
        {
            double px, py, bx, by;
            ToXY(a, p, out px, out py);
            ToXY(a, b, out bx, out by);
            double len2 = bx * bx + by * by;
            // t is the projection of p onto a→b, clamped to [0,1], so the result is the distance
            // to the nearest point of the segment rather than the infinite line. When b coincides
            // with a (len2 is 0), t is 0 and this falls back to the plain distance from a.
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, (px * bx + py * by) / len2));
            double dx = px - t * bx, dy = py - t * by;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
