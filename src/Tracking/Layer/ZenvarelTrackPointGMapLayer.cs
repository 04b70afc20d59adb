/*
 * Marks the start and end of each track on a GMap overlay with labelled image markers. The
 * constructor saves the embedded Zenvarel32 image as a default icon file; CreateElement chooses
 * each track's earlier and later endpoint and hands both to CreateMarker, which downloads the
 * track's avatar, resizes and rounds it into IconsFolder, or falls back to the default file. Each
 * marker's tooltip lists coordinates, elevation and time, and Add and Remove edit the data list
 * CreateElement reads.
 */
using ZalteVex.Carto;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.Geomtry;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;
using ZalteVex.Utility;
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

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    class ZenvarelTrackPointGMapLayer : UniqueValueGMapLayer<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>
    {
        string defaultImageFile = DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\ZenvarelTrackPoint.png";

        public ZenvarelTrackPointGMapLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
            // Each new layer rewrites the default icon file.
            using (var image = Zenvarel.Properties.Resources.Zenvarel32)
                image.Save(defaultImageFile);
        }

        protected override void CreateElement(GMapOverlay overlay)
        {
            foreach (var item in m_dataList)
            {
                var simpleTrackInfo = item.Key;
                var trackRoute = item.Value;
                TrackRouteInfo startTrackRouteInfo = null;
                TrackRouteInfo endTrackRouteInfo = null;

                // Only the first and last records are compared: if the first is later, e.g. 10:30
                // against 09:00, the list is taken as newest-first and the two swap; equal times
                // keep list order. The list must be non-empty and both Time values must parse as
                // dates.
                if (Convert.ToDateTime(trackRoute[0].Time) > Convert.ToDateTime(trackRoute[trackRoute.Count - 1].Time))
                {
                    startTrackRouteInfo = trackRoute[trackRoute.Count - 1];
                    endTrackRouteInfo = trackRoute[0];
                }
                else
                {
                    startTrackRouteInfo = trackRoute[0];
                    endTrackRouteInfo = trackRoute[trackRoute.Count - 1];
                }
                CreateMarker(overlay, simpleTrackInfo.Avatar, startTrackRouteInfo, "起点");
                // A one-record track gets both markers at the same spot.
                CreateMarker(overlay, simpleTrackInfo.Avatar, endTrackRouteInfo, "终点");
            }
        }

        protected override string GetDescription(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            return "";
        }

        private void CreateMarker(GMapOverlay overlay, string imageUrl, TrackRouteInfo trackRouteInfo, string name = "")
        {
            var icon = "";
            if (!string.IsNullOrEmpty(imageUrl))
            {
                icon = Path.Combine(IconsFolder, Path.GetFileName(imageUrl));
                System.Drawing.Bitmap bmpImage = null;
                DownloadHelper.DownLoadImage(imageUrl, out bmpImage);
                // The download is resized through CreateImage with 64 by 64, rounded through
                // GetRoundedImage with 32, and all three images are disposed once the result is
                // saved.
                using (bmpImage)
                using (Image sizedImage = AvatarImageHelper.CreateImage(bmpImage, 64, 64, 100, true))
                using (Bitmap roundImage = AvatarImageHelper.GetRoundedImage(sizedImage, 32) as Bitmap)
                    roundImage.Save(icon);
            }
            else
            {
                icon = defaultImageFile;
            }
            // Read through a copy in memory, so the file stays free for the next marker's save.
            var image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(icon)));
            // PointLatLng takes latitude first; Tag carries the track record with the marker.
            var marker = new GMapMarkerLabelImage(new PointLatLng(trackRouteInfo.Point.Latitude, trackRouteInfo.Point.Longitude), image);
            marker.ToolTipText = GetDescription(trackRouteInfo);
            marker.ToolTip.Format.Alignment = StringAlignment.Near;
            marker.Tag = trackRouteInfo;
            marker.LabelInfo = name;
            overlay.Markers.Add(marker);
        }

        private string GetDescription(TrackRouteInfo itemInfo)
        {
            var builder = new StringBuilder();
            // Values are rounded to six decimals before display.
            builder.AppendFormat("经度:{0}\r\n", Math.Round(itemInfo.Longitude, 6));
            builder.AppendFormat("纬度:{0}\r\n", Math.Round(itemInfo.Latitude, 6));
            builder.AppendFormat("高程:{0}\r\n", Math.Round(itemInfo.Elevation, 6));
            builder.AppendFormat("时间:{0}\r\n", itemInfo.Time);
            return builder.ToString();
        }

        public void Add(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Add(itemInfo);
            }
        }
        public void Remove(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Remove(itemInfo);
            }
        }
    }
}
