/*
 * Draws each track as one polyline route on a GMap overlay, with every route stroked by the same
 * pen built in the constructor. CreateElement turns each record list into its points, converts
 * them with ToGMapPointList and adds a GMapRoute named after the track title. GetDescription
 * summarises owner, account, title, date and length, while Add and Remove edit the data list that
 * CreateElement reads.
 */
using ZalteVex.Zenvarel.Entity;
using GMap.NET.WindowsForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using System.Windows.Forms;
using System.Drawing;
using ZalteVex.Carto.GMapOverlay;
using ZalteVex.Carto;
using ZalteVex.Geomtry.ShapeExt;
using ZalteVex.Zenvarel.Utility;

namespace ZalteVex.Zenvarel.Tracking.Layer
{
    class ZenvarelTrackGMapLayer : SinglePolylineGMapLayer<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>
    {
        SolidBrush FillBrush = null;
        Pen StrokePen = null;

        public ZenvarelTrackGMapLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList)
            : base(dataList)
        {
            m_IsZoomToLayer = false;
            LineColor = Color.FromArgb(89, 172, 255);
            LineWidth = 4.6;
            FillBrush = new SolidBrush(FillColor);
            // The pen is built after LineColor is set and takes the color and width at this
            // moment, so later changes to either leave the pen unchanged.
            StrokePen = new Pen(new SolidBrush(LineColor), (float)lineWidth);
        }
        public ZenvarelTrackGMapLayer(List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>> dataList, Color lineColor, double lineWidth)
            : base(dataList, lineColor, lineWidth)
        {
            FillBrush = new SolidBrush(FillColor);
            StrokePen = new Pen(new SolidBrush(LineColor), (float)lineWidth);
        }

        protected override void CreateElement(GMapOverlay overlay)
        {
            foreach (var item in m_dataList)
            {
                var simpleTrackInfo = item.Key;
                var trackRoute = item.Value;
                // Route points keep the order of the record list.
                var geoPointList = trackRoute.Select(it => it.Point).ToList();
                var list = geoPointList.ToGMapPointList();
                var line = new GMapRoute(list, simpleTrackInfo.Title);
                line.Stroke = StrokePen;
                overlay.Routes.Add(line);
            }
        }

        protected override string GetDescription(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            var builder = new StringBuilder();
            builder.AppendFormat("名称:{0}\r\n", itemInfo.Key.RealName);
            builder.AppendFormat("账号:{0}\r\n", itemInfo.Key.Account);
            builder.AppendFormat("标题:{0}\r\n", itemInfo.Key.Title);
            builder.AppendFormat("时间:{0}\r\n", itemInfo.Key.Date);
            // The polyline length is divided by 1000 and rounded to two places, e.g. 12345.6
            // becomes 12.35 kilometres.
            builder.AppendFormat("长度:{0} 千米\r\n", Math.Round(itemInfo.Value.GetPolyline().Length / 1000, 2));
            return builder.ToString();
        }

        public void Add(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            // Entries with a null key are ignored.
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Add(itemInfo);
            }
        }
        public void Remove(KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>> itemInfo)
        {
            // Remove compares key and value through their Equals, so it needs the same key and
            // list the entry was added with.
            if (itemInfo.Key != null && m_dataList != null)
            {
                m_dataList.Remove(itemInfo);
            }
        }

    }
}
