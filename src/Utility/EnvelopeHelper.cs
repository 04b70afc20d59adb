/*
 * Computes a track's bounding rectangle by passing min longitude, min latitude, max longitude and
 * max latitude to Envelope. A null list makes the Min call throw, and so does an empty one.
 */
using System.Collections.Generic;
using System.Linq;
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Entity;

namespace ZalteVex.Zenvarel.Utility
{
    /// <summary>
    /// 轨迹外包矩形
    /// </summary>
    public static class EnvelopeHelper
    {
        public static Envelope GetEnvelope(List<TrackRouteInfo> routes)
        {
            return new Envelope(routes.Min(r => r.Longitude), routes.Min(r => r.Latitude),
                routes.Max(r => r.Longitude), routes.Max(r => r.Latitude));
        }
    }
}
