/*
 * Places one image marker per user on a GMap overlay at the user's own latitude and longitude.
 * CreateElement resolves each avatar file under the settings Avatar folder through GetAvatarFile
 * and saves the embedded Zenvarel32 image there when the file is missing. CreateMarker then loads
 * the file and adds a marker labelled with the real name, tagged with the user and carrying a
 * tooltip of name, phone and coordinates.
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
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZalteVex.Utility;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    class ZenvarelUserTrackGMapLayer : UniqueValueGMapLayer<ZenvarelUserInfo>
    {
        public ZenvarelUserTrackGMapLayer(List<ZenvarelUserInfo> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
        }

        protected override void CreateElement(GMapOverlay overlay)
        {
            foreach (var item in m_dataList)
            {
                var url = GetAvatarFile(item.onLineImageKey);
                // The embedded image is written only when no avatar file exists yet.
                if (!File.Exists(url))
                {
                    using (var image = Zenvarel.Properties.Resources.Zenvarel32)
                        image.Save(url);
                }
                CreateMarker(overlay, url, item, item.realName);
            }
        }

        private static string GetAvatarFile(string imageKey)
        {
            var folder = Path.GetFullPath(DefaultPathHelper.DefaultSettingsDirectory() + "\\Avatar\\");
            // A key that resolves outside the folder, e.g. ..\x.png, is cut to its file name so
            // the file stays inside Avatar.
            var file = Path.GetFullPath(folder + imageKey);
            if (!file.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                file = Path.Combine(folder, Path.GetFileName(file));
            }
            return file;
        }

        private void CreateMarker(GMapOverlay overlay, string imageUrl, ZenvarelUserInfo userInfo, string name = "")
        {
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Image.FromFile holds the file open for the image's lifetime, and the image stays
                // with the marker.
                var image = System.Drawing.Image.FromFile(imageUrl);
                var marker = new GMapMarkerLabelImage(new PointLatLng(userInfo.latitude, userInfo.longitude), image);
                marker.ToolTipText = GetDescription(userInfo);
                marker.ToolTip.Format.Alignment = StringAlignment.Near;
                marker.Tag = userInfo;
                marker.LabelInfo = name;
                overlay.Markers.Add(marker);
            }
        }

        protected override string GetDescription(ZenvarelUserInfo itemInfo)
        {
            var builder = new StringBuilder();
            builder.AppendFormat("名称:{0}\r\n", itemInfo.realName);
            builder.AppendFormat("电话:{0}\r\n", itemInfo.mobile);
            // Coordinates are rounded to six decimals.
            builder.AppendFormat("经度:{0}\r\n", Math.Round(itemInfo.longitude, 6));
            builder.AppendFormat("纬度:{0}\r\n", Math.Round(itemInfo.latitude, 6));
            return builder.ToString();
        }
    }
}
