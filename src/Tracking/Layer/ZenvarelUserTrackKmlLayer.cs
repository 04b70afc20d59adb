/*
 * Writes one KML placemark per user into a SharpKml document, placed at the user's coordinates and
 * styled with that user's avatar file. CreateKmlElement resolves the avatar file and fills it when
 * needed, as the GMap user layer does; CreateMarker registers an icon style keyed by the user's
 * hash code and adds the placemark. The description is HTML with the encoded name and phone and an
 * image of the avatar field.
 */
using ZalteVex.Carto;
using ZalteVex.Geomtry;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Zenvarel.Entity;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using ZalteVex.Utility;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    class ZenvarelUserTrackKmlLayer : UniqueValueKmlLayer<ZenvarelUserInfo>
    {
        public ZenvarelUserTrackKmlLayer(List<ZenvarelUserInfo> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
        }

        protected override void CreateKmlElement(SharpKml.Dom.Document doc)
        {
            foreach (var item in m_dataList)
            {
                var url = GetAvatarFile(item.onLineImageKey);
                if (!File.Exists(url))
                {
                    using (var image = Zenvarel.Properties.Resources.Zenvarel32)
                        image.Save(url);
                }
                CreateMarker(doc, url, item, item.realName);
            }
        }

        private static string GetAvatarFile(string imageKey)
        {
            var folder = Path.GetFullPath(DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\");
            var file = Path.GetFullPath(folder + imageKey);
            if (!file.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                file = Path.Combine(folder, Path.GetFileName(file));
            }
            return file;
        }

        private void CreateMarker(SharpKml.Dom.Document doc, string imageUrl, ZenvarelUserInfo userInfo, string name = "")
        {
            var placemark = new Placemark();
            placemark.Name = name;
            placemark.Description = new Description { Text = GetDescription(userInfo) };

            placemark.Geometry = new GeoCoordinate(userInfo.longitude, userInfo.latitude).ToKmlPoint();
            // A placemark is added only when the path is non-empty; GetAvatarFile returns a full
            // path, which new Uri turns into a file URI.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Users with equal hash codes share a style id.
                var styleId = userInfo.GetHashCode() + "_Style";
                KmlStyleHelper.AddIconStyle(doc, new Uri(imageUrl), styleId, 0.8);
                placemark.StyleUrl = new Uri("#" + styleId, UriKind.Relative);
                doc.AddFeature(placemark);
            }
        }

        protected override string GetDescription(ZenvarelUserInfo itemInfo)
        {
            var builder = new StringBuilder();
            // HtmlEncode shows characters such as < and & as text, e.g. A&B becomes A&amp;B.
            builder.AppendFormat("<h3>名称:{0}</h3>", WebUtility.HtmlEncode(itemInfo.realName));
            builder.AppendFormat("<h3>电话:{0}</h3>", WebUtility.HtmlEncode(itemInfo.mobile));
            builder.AppendFormat("<h3>经度:{0}</h3>", Math.Round(itemInfo.longitude, 6));
            builder.AppendFormat("<h3>纬度:{0}</h3>", Math.Round(itemInfo.latitude, 6));
            builder.AppendFormat("<h3>头像</h3>");
            // The img tag points at the avatar field, not the local file used for the icon, and is
            // drawn 300 pixels wide.
            builder.AppendFormat("<img src=\"{0}\" width=\"300px\"></img>", WebUtility.HtmlEncode(itemInfo.avatar));
            return builder.ToString();
        }
    }
}
