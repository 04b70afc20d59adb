/*
 * Turns a list of user and route-point pairs into KML point placemarks, each showing the user's
 * online icon. CreateKmlElement finds the icon file for each pair and writes a bundled image to
 * that path if the file is missing. It then hands the point to CreateMarker, which adds a
 * per-marker icon style and an HTML description of coordinates, elevation and time.
 */
using SharpKml.Base;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Geomtry = ZalteVex.Geomtry;
using ZalteVex.Carto;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Utility;
using ZalteVex.Zenvarel;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    /// <summary>
    /// gps轨迹标记图层
    /// </summary>
    class GpsTrackingMarkerKmlLayer : UniqueValueKmlLayer<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>>
    {
        public GpsTrackingMarkerKmlLayer(List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>> dataList) : base(dataList)
        {
            // The layer is built without zooming the map to its extent.
            m_IsZoomToLayer = false;
        }
        protected override void CreateKmlElement(Document doc)
        {
            foreach (var itemKv in m_dataList)
            {
                var userInfo = itemKv.Key;
                var item = itemKv.Value;

                // For avatar img/abc.png the path ends in \Avatar\abc_1.png; with no avatar it
                // ends in \Avatar\onLineDefaultImage.
                string imageUrl = DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\" + Path.GetFileName(userInfo.onLineImageKey);
                if (!File.Exists(imageUrl))
                {
                    // A missing file is filled with the bundled image under that name, so the
                    // style points at a file that exists and later builds reuse it.
                    using (var image = Properties.Resources.Zenvarel32)
                        image.Save(imageUrl);
                }

                CreateMarker(doc, imageUrl, item, userInfo.realName);

            }
        }
        /// <summary>
        /// 创建地图Marker
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="imageUrl"></param>
        /// <param name="trackRouteInfo"></param>
        private void CreateMarker(SharpKml.Dom.Document doc, string imageUrl, TrackRouteInfo trackRouteInfo, string name = "")
        {

            Placemark startMark = new Placemark();
            startMark.Name = name;
            startMark.Description = new Description() { Text = GetDescription(trackRouteInfo) };
            startMark.Geometry = trackRouteInfo.Point.ToKmlPoint();
            if (!String.IsNullOrEmpty(imageUrl))
            {
                // Each point object gets its own style id from its hash code, and a style is added
                // for every marker.
                string kmlStyleKey = trackRouteInfo.GetHashCode() + "_Style";
                KmlStyleHelper.AddIconStyle(doc, new Uri(imageUrl), kmlStyleKey, 0.8);
                startMark.StyleUrl = new Uri("#" + kmlStyleKey, UriKind.Relative);
                doc.AddFeature(startMark);
            }
        }
        private string GetDescription(TrackRouteInfo itemInfo)
        {
            StringBuilder sb = new StringBuilder();
            // Values are rounded to six decimals; for example, 116.3974289 becomes 116.397429.
            sb.AppendFormat("<h3>经度:{0}</h3>", Math.Round(itemInfo.Longitude, 6));
            sb.AppendFormat("<h3>纬度:{0}</h3>", Math.Round(itemInfo.Latitude, 6));
            sb.AppendFormat("<h3>高程:{0}</h3>", Math.Round(itemInfo.Elevation, 6));
            sb.AppendFormat("<h3>时间:{0}</h3>", itemInfo.Time);
            return sb.ToString();
        }

        /// <summary>
        /// The pair-based override returns empty text; markers take their description from the
        /// private overload above instead.
        /// </summary>
        protected override string GetDescription(KeyValuePair<ZenvarelUserInfo, TrackRouteInfo> itemInfo)
        {
            return "";
        }

    }
}
