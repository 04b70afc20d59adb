/*
 * Writes the start and end of each track into a SharpKml document as placemarks, picking the
 * endpoints the same way as the GMap track point layer. CreateKmlElement walks the data list, and
 * CreateMarker builds each placemark, downloads and rounds the avatar into IconsFolder or uses the
 * default icon file saved by the constructor, and registers a per-record icon style that the
 * placemark references by id. Descriptions are HTML heading lines with coordinates, elevation and
 * time.
 */
using ZalteVex.Carto;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Service;
using ZalteVex.Zenvarel.Tracking.Layer;
using ZalteVex.Zenvarel.Utility;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Geomtry;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;
using System.IO;
using ZalteVex.Utility;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    class ZenvarelTrackPointKmlLayer : UniqueValueKmlLayer<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>
    {
        string defaultImageFile = DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\ZenvarelTrackPoint.png";

        public ZenvarelTrackPointKmlLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
            using (var image = Zenvarel.Properties.Resources.Zenvarel32)
                image.Save(defaultImageFile);
        }

        protected override void CreateKmlElement(SharpKml.Dom.Document doc)
        {
            foreach (var item in m_dataList)
            {
                var simpleTrackInfo = item.Key;
                var trackRoute = item.Value;
                TrackRouteInfo startTrackRouteInfo = null;
                TrackRouteInfo endTrackRouteInfo = null;

                // If the first record's time is later than the last's, the list is read
                // newest-first and the endpoints swap; the list must not be empty.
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
                CreateMarker(doc, simpleTrackInfo.Avatar, startTrackRouteInfo, "起点");
                CreateMarker(doc, simpleTrackInfo.Avatar, endTrackRouteInfo, "终点");
            }
        }

        protected override string GetDescription(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            return "";
        }


        private void CreateMarker(SharpKml.Dom.Document doc, string imageUrl, TrackRouteInfo trackRouteInfo, string name = "")
        {
            var placemark = new Placemark();
            // The start or end label becomes the placemark name.
            placemark.Name = name;
            placemark.Description = new Description { Text = GetDescription(trackRouteInfo) };

            placemark.Geometry = trackRouteInfo.Point.ToKmlPoint();
            var icon = "";
            // The style id is the record's hash code plus _Style, e.g. 12345 gives 12345_Style;
            // records with equal hash codes share an id.
            var styleId = trackRouteInfo.GetHashCode() + "_Style";
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Tracks whose avatars share a file name save to and overwrite the same icon file.
                icon = Path.Combine(IconsFolder, Path.GetFileName(imageUrl));
                System.Drawing.Bitmap bmpImage = null;
                DownloadHelper.DownLoadImage(imageUrl, out bmpImage);
                using (bmpImage)
                using (System.Drawing.Image sizedImage = AvatarImageHelper.CreateImage(bmpImage, 64, 64, 100, true))
                using (System.Drawing.Bitmap roundImage = AvatarImageHelper.GetRoundedImage(sizedImage, 32) as System.Drawing.Bitmap)
                    roundImage.Save(icon);
            }
            else
            {
                icon = defaultImageFile;
            }
            // new Uri needs icon to be an absolute path, which it turns into a file URI for the
            // style.
            KmlStyleHelper.AddIconStyle(doc, new Uri(icon), styleId, 0.8);
            // A leading # makes the style URL point at the style stored in this same document.
            placemark.StyleUrl = new Uri("#" + styleId, UriKind.Relative);
            doc.AddFeature(placemark);
        }

        private string GetDescription(TrackRouteInfo itemInfo)
        {
            var builder = new StringBuilder();
            // Each value sits in its own h3 heading; coordinates and elevation are rounded to six
            // decimals.
            builder.AppendFormat("<h3>经度:{0}</h3>", Math.Round(itemInfo.Longitude, 6));
            builder.AppendFormat("<h3>纬度:{0}</h3>", Math.Round(itemInfo.Latitude, 6));
            builder.AppendFormat("<h3>高程:{0}</h3>", Math.Round(itemInfo.Elevation, 6));
            builder.AppendFormat("<h3>时间:{0}</h3>", itemInfo.Time);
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
