/*
 * Turns a GPX XML string into a list of TrackRouteInfo points. CheckConvertGpx reloads the X and Y
 * offsets from configuration, starts a fresh KalmanFilter and walks the XML tree recursively. Each
 * trkpt or rtept element becomes a point: it is passed through gcj_To_Gps84 when CurrentGCSType is
 * GCJ02, shifted by the offsets, and then smoothed by the filter. After parsing, ISO-style times
 * are rewritten in "date time" form and the list is handed to ChouxiHelper.Chouxi. The offsets,
 * the filter and the flag are static fields, so every conversion shares them.
 */
using ZalteVex.Framework;
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace ZalteVex.Zenvarel.Utility
{
    public class GpsTrackerNMEA
    {

        /// <summary>
        /// Longitude gets XOffset and latitude gets YOffset, after any coordinate conversion. Both
        /// are reloaded from configuration on every CheckConvertGpx call.
        /// </summary>
        static double XOffset = 0;
        static double YOffset = 0;

        //Kalman
        private static KalmanFilter kFilter = new KalmanFilter();
        private static bool useKalmanFilter = false;
        public static bool UseKalmanFilter
        {
            get { return useKalmanFilter; }
            set { useKalmanFilter = value; }
        }

        public static GCSType CurrentGCSType = GCSType.GCJ02;

        /// <summary>
        /// 车机设备产生GPX GPS.并转换为TrackRouteInfo列表.
        /// <trk>
        /// <name><![CDATA[Track 20150827-103540.220]]></name>
        /// <trkseg>
        ///   <trkpt lat="33.516847979091209" lon="111.37045005288895">
        ///    <ele>347.8291600971478</ele>
        ///     <time>2015-08-27T02:35:40Z</time>
        ///	</trkpt>
        /// </trkseg>
        /// </trk>
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static List<TrackRouteInfo> CheckConvertGpx(string msg)
        {
            var XOffsetStr = ApplicationConfigHelper.GetValueByKey("XOffset");
            var YOffsetStr = ApplicationConfigHelper.GetValueByKey("YOffset");

            // If a key is missing or cannot be parsed, TryParse leaves the offset at 0, so the
            // points are not shifted.
            double.TryParse(XOffsetStr, out XOffset); ;
            double.TryParse(YOffsetStr, out YOffset); ;

            // A new filter for each call means no smoothing carries over from a previous track.
            // The first point only initialises the filter state and passes through unchanged.
            // Setting useKalmanFilter to true here overrides any earlier UseKalmanFilter setting.
            kFilter = new KalmanFilter();
            useKalmanFilter = true;

            List<TrackRouteInfo> resultInfo = new List<TrackRouteInfo>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(msg);

                ParsingGPXChildren(doc.DocumentElement, resultInfo);

                if (resultInfo.Count > 0)
                {
                    for (int i = 0; i < resultInfo.Count; i++)
                    {
                        // The filter has already parsed the raw GPX times by this point. Now a
                        // value such as "2015-08-27T02:35:40Z" is cut at 'T' and 'Z' and joined as
                        // "2015-08-27 02:35:40". Values that lack either letter are left as they
                        // are, and any fractional seconds before the Z are kept.
                        if (resultInfo[i].Time.Contains("T") && resultInfo[i].Time.Contains("Z"))
                        {
                            int index = 0, index2;
                            index2 = resultInfo[i].Time.IndexOf('T', index);
                            var firstStr = resultInfo[i].Time.Substring(index, index2 - index);
                            index = index2 + 1;
                            index2 = resultInfo[i].Time.IndexOf('Z', index);
                            var lastStr = resultInfo[i].Time.Substring(index, index2 - index);
                            resultInfo[i].Time = firstStr + " " + lastStr;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure discards the whole track and returns null, not a partial list. This
                // includes malformed XML, a number that cannot be parsed, and a point missing its
                // ele, time or speed child.
                return null;
            }
            return ChouxiHelper.Chouxi(resultInfo);

        }
        private static void ParsingGPXChildren(XmlNode xnod, ArrayList arrayLat, ArrayList arrayLon, ArrayList arrayEle, ArrayList arrayTime)
        {
            if (xnod.NodeType == XmlNodeType.Element)
            {
                if (xnod.Attributes["lat"] != null && xnod.Attributes["lon"] != null
                    && (xnod.Name.ToLower() == "trkpt" || xnod.Name.ToLower() == "rtept"))
                {
                    double lat = double.Parse(xnod.Attributes["lat"].Value);
                    double lon = double.Parse(xnod.Attributes["lon"].Value);
                    double ele = double.Parse(xnod.FirstChild.FirstChild.Value);
                    string time = xnod.FirstChild.NextSibling.FirstChild.Value;
                    arrayLat.Add(lat);
                    arrayLon.Add(lon);
                    arrayEle.Add(ele);
                    arrayTime.Add(time);
                }
                else
                {
                    if (xnod.HasChildNodes)
                    {
                        XmlNode xn1 = xnod.FirstChild;
                        while (xn1 != null)
                        {
                            ParsingGPXChildren(xn1, arrayLat, arrayLon, arrayEle, arrayTime);
                            xn1 = xn1.NextSibling;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Elements that are not track or route points are searched child by child, so points can
        /// sit at any depth. The element-name test ignores case, but the lat and lon attribute
        /// names must match exactly.
        /// </summary>
        private static void ParsingGPXChildren(XmlNode xnod, List<TrackRouteInfo> trackRoutes)
        {
            if (xnod.NodeType == XmlNodeType.Element)
            {
                if (xnod.Attributes["lat"] != null && xnod.Attributes["lon"] != null
                && (xnod.Name.ToLower() == "trkpt" || xnod.Name.ToLower() == "rtept"))
                {
                    TrackRouteInfo routeInfo = new TrackRouteInfo();
                    double lat = double.Parse(xnod.Attributes["lat"].Value);
                    double lon = double.Parse(xnod.Attributes["lon"].Value);
                    // Child order is fixed: the first child must hold the elevation and its next
                    // sibling the time, as in the GPX sample above. Speed comes from the child
                    // element named speed.
                    double ele = double.Parse(xnod.FirstChild.FirstChild.Value);
                    string time = xnod.FirstChild.NextSibling.FirstChild.Value;
                    float speed = float.Parse(xnod["speed"].InnerXml);

                    GeoCoordinate geo = new GeoCoordinate();
                    double nlon = lon;
                    double nlat = lat;

                    if (GpsTrackerNMEA.CurrentGCSType == GCSType.GCJ02)
                    {
                        var wgs = GpsBdCoordConverter.gcj_To_Gps84(lat, lon);
                        nlon = wgs.getWgLon();
                        nlat = wgs.getWgLat();
                    }
                    nlon = nlon + XOffset;
                    nlat = nlat + YOffset;

                    geo.Longitude = nlon;
                    geo.Latitude = nlat;
                    routeInfo.Latitude = nlat;
                    routeInfo.Longitude = nlon;
                    routeInfo.Point = geo;
                    routeInfo.Elevation = ele;
                    routeInfo.Time = time;
                    routeInfo.Speed = speed;

                    // A worked trace, using the filter's fixed accuracy of 5 (measurement variance
                    // 25). After a first point sets the variance to 25, a point 1000 ms later at
                    // speed 2 adds 1000*2*2/1000 = 4, giving 29. The gain is then 29/54, about
                    // 0.54, so the position moves a little over halfway toward the new reading.
                    // Only longitude and latitude are written back.
                    if (useKalmanFilter)
                    {
                        kFilter.onLocationUpdate(routeInfo.Convert());
                        GPSSingleData newGps = kFilter.getNewPoint();
                        routeInfo.Longitude = newGps.getLongitude();
                        routeInfo.Latitude = newGps.getLatitude();
                        geo.Longitude = routeInfo.Longitude;
                        geo.Latitude = routeInfo.Latitude;
                    }

                    trackRoutes.Add(routeInfo);
                }
                else
                {
                    if (xnod.HasChildNodes)
                    {
                        XmlNode xn1 = xnod.FirstChild;
                        while (xn1 != null)
                        {
                            ParsingGPXChildren(xn1, trackRoutes);
                            xn1 = xn1.NextSibling;
                        }
                    }
                }
            }
        }


    }
}
