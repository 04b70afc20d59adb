/*
 * Extension methods that convert between TrackRouteInfo and GPSSingleData in both directions. Time
 * text goes through DateTime.Parse, which throws on text it cannot read. It comes back formatted
 * as "yyyy-MM-dd HH:mm:ss", so fractional seconds are dropped, and Elevation and Point are not
 * carried over.
 */
using ZalteVex.Zenvarel.Entity;

namespace ZalteVex.Zenvarel.Utility {
    internal static class TrackRouteInfoConverter {
        /// <summary>
        /// 将轨迹转换为GPS点
        /// </summary>
        /// <param name="trackRouteInfo"></param>
        /// <returns></returns>
        public static GPSSingleData Convert (this TrackRouteInfo trackRouteInfo) {
            return new GPSSingleData(trackRouteInfo.Speed, trackRouteInfo.Longitude, trackRouteInfo.Latitude, System.DateTime.Parse(trackRouteInfo.Time));
        }
        /// <summary>
        /// 将GPS轨迹点转换为轨迹
        /// </summary>
        /// <param name="gps">gps</param>
        /// <returns></returns>
        public static TrackRouteInfo Convert (this GPSSingleData gps) {
            return new TrackRouteInfo {
                Speed = gps.getSpeed(),
                Longitude = gps.getLongitude(),
                Latitude = gps.getLatitude(),
                Time = gps.getTimestamp().ToString("yyyy-MM-dd HH:mm:ss")
            };
        }

    }
}
