// Stand-in for the host platform's map layers (ZalteVex.Carto, ZalteVex.Carto.GMapOverlay): only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SharpKml.Dom;
using ZalteVex.Framework;
using ZalteVex.Geomtry;

namespace ZalteVex.Carto
{
    /// <summary>Base of the KML layers: Refresh rebuilds Document, registers the layer on the KML view under its class name and draws it.</summary>
    public class KmlLayer
    {
        protected IApplication m_application;
        protected bool m_IsZoomToLayer = true;

        public KmlLayer() { Document = new Document(); }

        public IApplication Application { get { return m_application; } set { m_application = value; } }
        public bool IsZoomToLayer { get { return m_IsZoomToLayer; } set { m_IsZoomToLayer = value; } }
        /// <summary>The KML content drawn now.</summary>
        public Document Document { get; private set; }

        /// <summary>Folder for the layer's icon files (created).</summary>
        protected string IconsFolder
        {
            get { return LayerFiles.IconsFolder(); }
        }

        public void Refresh()
        {
            var doc = new Document { Name = GetType().Name };
            BuildDocument(doc);
            Document = doc;
            var view = m_application.MapControl;
            view.AddLayer(GetType().Name, this);
            if (m_IsZoomToLayer)
            {
                var env = LayerFiles.Extent(doc.Features.OfType<Placemark>().SelectMany(p => Coordinates(p.Geometry)));
                if (env != null) view.ZoomToExtent(env);
            }
            view.Invalidate();
        }

        /// <summary>Empties the drawn content.</summary>
        public virtual void Clear()
        {
            Document = new Document { Name = GetType().Name };
            if (m_application != null) m_application.MapControl.Invalidate();
        }

        protected virtual void BuildDocument(Document doc) { }

        private static IEnumerable<GeoCoordinate> Coordinates(Geometry g)
        {
            var pt = g as SharpKml.Dom.Point;
            if (pt != null && pt.Coordinate != null) yield return new GeoCoordinate(pt.Coordinate.Longitude, pt.Coordinate.Latitude);
            var line = g as LineString;
            if (line != null && line.Coordinates != null)
                foreach (var v in line.Coordinates) yield return new GeoCoordinate(v.Longitude, v.Latitude);
        }
    }

    /// <summary>A KML layer with one placemark (and icon style) per data item, built by the subclass.</summary>
    public abstract class UniqueValueKmlLayer<T> : KmlLayer
    {
        protected List<T> m_dataList;

        protected UniqueValueKmlLayer(List<T> dataList) { m_dataList = dataList; }

        /// <summary>Shows this data; zoom says whether the view zooms to the layer.</summary>
        public void Refresh(List<T> data, bool zoom)
        {
            m_dataList = data;
            m_IsZoomToLayer = zoom;
            Refresh();
        }
        public override void Clear()
        {
            if (m_dataList != null) m_dataList.Clear();
            base.Clear();
        }
        protected override void BuildDocument(Document doc) { if (m_dataList != null) CreateKmlElement(doc); }
        protected abstract void CreateKmlElement(Document doc);
        protected abstract string GetDescription(T itemInfo);
    }

    /// <summary>A KML layer of polylines sharing one line style.</summary>
    public abstract class SinglePolylineKmlLayer<T> : KmlLayer
    {
        protected List<T> m_dataList;

        protected SinglePolylineKmlLayer(List<T> dataList) : this(dataList, Color.Blue, 2) { }
        protected SinglePolylineKmlLayer(List<T> dataList, Color lineColor, double lineWidth)
        {
            m_dataList = dataList;
            LineColor = lineColor;
            LineWidth = lineWidth;
        }
        public Color LineColor { get; set; }
        public double LineWidth { get; set; }

        public void Refresh(List<T> data, bool zoom)
        {
            m_dataList = data;
            m_IsZoomToLayer = zoom;
            Refresh();
        }
        public override void Clear()
        {
            if (m_dataList != null) m_dataList.Clear();
            base.Clear();
        }
        protected override void BuildDocument(Document doc)
        {
            if (m_dataList == null) return;
            const string id = "PolylineStyle";
            doc.AddStyle(new Style { Id = id, Line = new LineStyle { Color = LineColor, Width = LineWidth } });
            CreateKmlElement(doc, new Uri("#" + id, UriKind.Relative));
        }
        protected abstract void CreateKmlElement(Document doc, Uri styleUrl);
        protected abstract string GetDescription(T itemInfo);
    }

    public static class KmlLayerHelper
    {
        /// <summary>The layer registered on the KML view under this name, or null.</summary>
        public static KmlLayer GetLayerByName(IApplication app, string name)
        {
            return app.MapControl.GetLayer(name);
        }
    }

    public static class KmlStyleHelper
    {
        /// <summary>Adds an icon style (icon = local image file) with this id to the document.</summary>
        public static void AddIconStyle(Document doc, Uri icon, string styleId, double scale)
        {
            doc.AddStyle(new Style { Id = styleId, Icon = new IconStyle { Icon = new IconLink(icon), Scale = scale } });
        }
    }

    internal static class LayerFiles
    {
        public static string IconsFolder()
        {
            string dir = Path.Combine(ZalteVex.Utility.DefaultPathHelper.DefaultSettingsDirectory(), "Icons");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            return dir;
        }
        public static Envelope Extent(IEnumerable<GeoCoordinate> pts)
        {
            var list = pts.ToList();
            if (list.Count == 0) return null;
            return new Envelope(list.Min(p => p.Longitude), list.Min(p => p.Latitude), list.Max(p => p.Longitude), list.Max(p => p.Latitude));
        }
    }
}

namespace ZalteVex.Carto.Methods
{
    internal static class Placeholder { }
}

namespace ZalteVex.Carto.GMapOverlay
{
    using GMap.NET;
    using GMap.NET.WindowsForms;

    /// <summary>Base of the GMap layers: Refresh rebuilds Overlay, registers the layer on the GMap view under its class name and draws it.</summary>
    public class GMapLayer
    {
        protected IApplication m_application;
        protected bool m_IsZoomToLayer = true;

        public GMapLayer() { Overlay = new global::GMap.NET.WindowsForms.GMapOverlay(GetType().Name); }

        public IApplication Application { get { return m_application; } set { m_application = value; } }
        public bool IsZoomToLayer { get { return m_IsZoomToLayer; } set { m_IsZoomToLayer = value; } }
        /// <summary>The markers and routes drawn now.</summary>
        public global::GMap.NET.WindowsForms.GMapOverlay Overlay { get; private set; }

        protected string IconsFolder { get { return LayerFiles.IconsFolder(); } }

        public void Refresh()
        {
            Overlay.Clear();
            BuildOverlay(Overlay);
            var view = m_application.GMapControl;
            view.AddLayer(GetType().Name, this);
            if (m_IsZoomToLayer)
            {
                var pts = Overlay.Markers.Select(m => m.Position).Concat(Overlay.Routes.SelectMany(r => r.Points));
                var env = LayerFiles.Extent(pts.Select(p => new GeoCoordinate(p.Lng, p.Lat)));
                if (env != null) view.ZoomToExtent(env);
            }
            view.Invalidate();
        }

        public virtual void Clear()
        {
            Overlay.Clear();
            if (m_application != null) m_application.GMapControl.Invalidate();
        }

        protected virtual void BuildOverlay(global::GMap.NET.WindowsForms.GMapOverlay overlay) { }
    }

    public abstract class UniqueValueGMapLayer<T> : GMapLayer
    {
        protected List<T> m_dataList;

        protected UniqueValueGMapLayer(List<T> dataList) { m_dataList = dataList; }

        public void Refresh(List<T> data, bool zoom)
        {
            m_dataList = data;
            m_IsZoomToLayer = zoom;
            Refresh();
        }
        public override void Clear()
        {
            if (m_dataList != null) m_dataList.Clear();
            base.Clear();
        }
        protected override void BuildOverlay(global::GMap.NET.WindowsForms.GMapOverlay overlay) { if (m_dataList != null) CreateElement(overlay); }
        protected abstract void CreateElement(global::GMap.NET.WindowsForms.GMapOverlay overlay);
        protected abstract string GetDescription(T itemInfo);
    }

    public abstract class SinglePolylineGMapLayer<T> : GMapLayer
    {
        protected List<T> m_dataList;
        protected double lineWidth = 2;

        protected SinglePolylineGMapLayer(List<T> dataList) : this(dataList, Color.Blue, 2) { }
        protected SinglePolylineGMapLayer(List<T> dataList, Color lineColor, double lineWidth)
        {
            m_dataList = dataList;
            LineColor = lineColor;
            LineWidth = lineWidth;
        }
        public Color LineColor { get; set; }
        public double LineWidth { get { return lineWidth; } set { lineWidth = value; } }
        public Color FillColor { get { return Color.FromArgb(80, LineColor); } }

        public void Refresh(List<T> data, bool zoom)
        {
            m_dataList = data;
            m_IsZoomToLayer = zoom;
            Refresh();
        }
        public override void Clear()
        {
            if (m_dataList != null) m_dataList.Clear();
            base.Clear();
        }
        protected override void BuildOverlay(global::GMap.NET.WindowsForms.GMapOverlay overlay) { if (m_dataList != null) CreateElement(overlay); }
        protected abstract void CreateElement(global::GMap.NET.WindowsForms.GMapOverlay overlay);
        protected abstract string GetDescription(T itemInfo);
    }

    public static class GMapLayerHelper
    {
        /// <summary>The layer registered on the GMap view under this name, or null.</summary>
        public static GMapLayer GetLayerByName(IApplication app, string name)
        {
            return app.GMapControl.GetLayer(name);
        }
    }

    /// <summary>A marker drawn as an image with a text label beside it.</summary>
    public class GMapMarkerLabelImage : GMapMarker
    {
        public GMapMarkerLabelImage(PointLatLng pos, Image image) : base(pos) { Image = image; }
        public Image Image { get; private set; }
        public string LabelInfo { get; set; }

        public override void OnRender(Graphics g, System.Drawing.Point p)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 9f))
                ZalteVex.Framework.MapViewMath.DrawIcon(g, Image, p, 1, LabelInfo, font);
        }
    }
}
