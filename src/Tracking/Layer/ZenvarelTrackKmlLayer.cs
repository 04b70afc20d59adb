/*
 * Draws each track as one KML polyline placemark. The track's summary supplies the name and
 * description, and its route points, in list order, become the line's vertices. All placemarks
 * share the style URL passed into CreateKmlElement. Add and Remove change the same list that
 * CreateKmlElement reads.
 */
using SharpKml.Base;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using Geomtry=ZalteVex.Geomtry;
using ZalteVex.Carto;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Entity;
namespace ZalteVex.Zenvarel.Tracking.Layer
{
    /// <summary>
    /// ZenvarelTrack轨迹图层
    /// </summary>
    class ZenvarelTrackKmlLayer : SinglePolylineKmlLayer<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>
    {
        public ZenvarelTrackKmlLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList) : base(dataList)
        {
            m_IsZoomToLayer = false;
            base.LineColor=Color.FromArgb(89, 172, 255);
            base.LineWidth = 4.6;
        }

        /// <summary>
        /// This overload passes color and width to the base and leaves zoom-to-layer as the base
        /// sets it.
        /// </summary>
        public ZenvarelTrackKmlLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList, Color lineColor, double lineWidth) : base(dataList, lineColor, lineWidth)
        {
        }

        protected override void CreateKmlElement(Document doc, Uri styleUrl)
        {
            foreach (var dataInfo in m_dataList)
            {
               var  simpleTrackInfo=dataInfo.Key;
               var trackInfoList = dataInfo.Value;
                Placemark startMark = new Placemark();
                startMark.Name = simpleTrackInfo.Title;
                startMark.Description = new Description() { Text = GetDescription(dataInfo) };
                var pointList = trackInfoList.Select(it => it.Point).ToList();
                startMark.Geometry = pointList.ToKmlPolyline();
                startMark.StyleUrl = styleUrl;
                doc.AddFeature(startMark);
            }
        }
      

       
        protected override string GetDescription(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<h3>名称:{0}</h3>", WebUtility.HtmlEncode(itemInfo.Key.RealName));
            sb.AppendFormat("<h3>账号:{0}</h3>", WebUtility.HtmlEncode(itemInfo.Key.Account));
            sb.AppendFormat("<h3>标题:{0}</h3>", WebUtility.HtmlEncode(itemInfo.Key.Title));
            sb.AppendFormat("<h3>时间:{0}</h3>", itemInfo.Key.Date);
            // The polyline length is divided by 1000 to match the kilometer label and rounded to
            // two decimals, so a length of 12345.6 shows as 12.35.
            sb.AppendFormat("<h3>长度:{0} 千米</h3>", Math.Round(ZalteVex.Zenvarel.Utility.TrackRouteInfoExtension.GetPolyline(itemInfo.Value).Length / 1000,2));
            sb.AppendFormat("<h3>头像</h3>");
            // The avatar value is HTML-encoded, like the texts above, before it goes into the src attribute.
            sb.AppendFormat("<img src=\"{0}\" width=\"300px\"></img>", WebUtility.HtmlEncode(itemInfo.Key.Avatar));
           
            return sb.ToString();
        }
        public void Add(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            // Entries with a null summary are ignored, and nothing happens when the list itself is
            // null.
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Add(itemInfo);
            }
        }
        public void Remove(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            // Removal uses KeyValuePair's default equality, which compares both the summary and
            // the point list, so the pair passed in must match a stored entry on both to be
            // removed. Only the first match is removed.
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Remove(itemInfo);
            }
        }
    }
}
