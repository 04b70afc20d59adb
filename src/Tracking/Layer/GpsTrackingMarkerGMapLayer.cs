/*
 * Places one image marker per user on a GMap overlay, at the position held in the track record
 * paired with that user. CreateElement resolves each user's avatar file under the settings Avatar
 * folder through GetAvatarFile, writes the embedded Zenvarel32 image there when no file exists,
 * and passes the path to CreateMarker, which loads it and adds a labelled marker. Marker tooltips
 * come from the private per-record GetDescription; the overridden pair-level one returns an empty
 * string.
 */
using ZalteVex.Carto;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.Geomtry;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Zenvarel.Entity;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ZalteVex.Utility;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    /// <summary>
    /// 空间图层应用--专用于在地图上绘制频繁更新的图层
    /// </summary>
    class GpsTrackingMarkerGMapLayer : UniqueValueGMapLayer<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>>
    {
        public GpsTrackingMarkerGMapLayer(List<KeyValuePair<ZenvarelUserInfo, TrackRouteInfo>> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
        }

        protected override void CreateElement(GMapOverlay overlay)
        {
            foreach (var item in m_dataList)
            {
                var userInfo = item.Key;
                var trackRouteInfo = item.Value;
                var url = GetAvatarFile(userInfo.onLineImageKey);
                // A missing avatar is filled with the embedded image once; later draws reuse the
                // saved file.
                if (!File.Exists(url))
                {
                    using (var image = Zenvarel.Properties.Resources.Zenvarel32)
                        image.Save(url);
                }
                CreateMarker(overlay, url, trackRouteInfo, userInfo.realName);
            }
        }

        private static string GetAvatarFile(string imageKey)
        {
            var folder = Path.GetFullPath(DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\");
            // The key is appended to the folder and normalised; if the result leaves the folder,
            // e.g. a key of ..\x.png resolving one level up, only x.png is kept and placed inside
            // Avatar.
            var file = Path.GetFullPath(folder + imageKey);
            if (!file.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                file = Path.Combine(folder, Path.GetFileName(file));
            }
            return file;
        }

        private void CreateMarker(GMapOverlay overlay, string imageUrl, TrackRouteInfo trackRouteInfo, string name = "")
        {
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Image.FromFile keeps the file open while the image lives, and the image is
                // handed to the marker rather than disposed here.
                var image = System.Drawing.Image.FromFile(imageUrl);
                // PointLatLng takes latitude first, then longitude; Tag carries the track record
                // with the marker.
                var marker = new GMapMarkerLabelImage(new PointLatLng(trackRouteInfo.Point.Latitude, trackRouteInfo.Point.Longitude), image);
                marker.ToolTipText = GetDescription(trackRouteInfo);
                marker.ToolTip.Format.Alignment = StringAlignment.Near;
                marker.Tag = trackRouteInfo;
                marker.LabelInfo = name;
                overlay.Markers.Add(marker);
            }
        }

        private string GetDescription(TrackRouteInfo itemInfo)
        {
            var builder = new StringBuilder();
            // Values are rounded to six decimals, e.g. 116.3974283 becomes 116.397428.
            builder.AppendFormat("经度:{0}\r\n", Math.Round(itemInfo.Longitude, 6));
            builder.AppendFormat("纬度:{0}\r\n", Math.Round(itemInfo.Latitude, 6));
            builder.AppendFormat("高程:{0}\r\n", Math.Round(itemInfo.Elevation, 6));
            builder.AppendFormat("时间:{0}\r\n", itemInfo.Time);
            return builder.ToString();
        }

        protected override string GetDescription(KeyValuePair<ZenvarelUserInfo, TrackRouteInfo> itemInfo)
        {
            return "";
        }

    }
}
