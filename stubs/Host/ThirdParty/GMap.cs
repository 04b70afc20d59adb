// Stand-in for GMap.NET (GMap.NET, .WindowsForms, .Markers, .ToolTips): only the members the plug-in and the host's GMap view call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) { Lat = lat; Lng = lng; }
        public double Lat { get; set; }
        public double Lng { get; set; }
    }
}

namespace GMap.NET.WindowsForms
{
    using GMap.NET;

    /// <summary>Panel-based map: draws its overlays' routes and markers at Position, Scale degrees per pixel.</summary>
    public class GMapControl : Panel
    {
        public GMapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(232, 240, 228);
            Overlays = new ObservableCollection<GMapOverlay>();
            Overlays.CollectionChanged += (s, e) => Invalidate();
            Position = new PointLatLng(30.66, 104.06);
            DegreesPerPixel = 0.01;
        }
        public ObservableCollection<GMapOverlay> Overlays { get; private set; }
        public PointLatLng Position { get; set; }
        public double DegreesPerPixel { get; set; }

        /// <summary>
        /// This is a linear projection, with Position at the client centre and north up; GMap.NET
        /// projects through the map provider and scales by Zoom.
        /// </summary>
        public System.Drawing.Point FromLatLngToLocal(PointLatLng p)
        {
            return new System.Drawing.Point((int)(ClientSize.Width / 2.0 + (p.Lng - Position.Lng) / DegreesPerPixel),
                (int)(ClientSize.Height / 2.0 - (p.Lat - Position.Lat) / DegreesPerPixel));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            DegreesPerPixel *= e.Delta > 0 ? 0.8 : 1.25;
            Invalidate();
        }

        /// <summary>
        /// No map tiles are drawn, only routes, markers and a position readout on the plain
        /// background; GMap.NET draws the provider's tiles under its overlays.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            foreach (var overlay in Overlays)
            {
                foreach (var route in overlay.Routes)
                {
                    if (route.Points.Count < 2) continue;
                    var pts = route.Points.ConvertAll(FromLatLngToLocal).ToArray();
                    g.DrawLines(route.Stroke ?? Pens.Blue, pts);
                }
                foreach (var marker in overlay.Markers)
                    marker.OnRender(g, FromLatLngToLocal(marker.Position));
            }
            g.DrawString(string.Format("{0:F5}, {1:F5}  {2:G3}°/px", Position.Lng, Position.Lat, DegreesPerPixel), Font, Brushes.Black, 4, 4);
        }
    }

    public class GMapOverlay
    {
        public GMapOverlay() : this(null) { }
        public GMapOverlay(string id)
        {
            Id = id;
            Markers = new ObservableCollection<GMapMarker>();
            Routes = new ObservableCollection<GMapRoute>();
        }
        public string Id { get; set; }
        public ObservableCollection<GMapMarker> Markers { get; private set; }
        public ObservableCollection<GMapRoute> Routes { get; private set; }
        public void Clear() { Markers.Clear(); Routes.Clear(); }
    }

    public class GMapToolTip
    {
        public GMapToolTip() { Format = new StringFormat(); }
        public StringFormat Format { get; private set; }
    }

    /// <summary>
    /// This class is concrete here, and its OnRender draws a red dot at the point it is given;
    /// GMap.NET's GMapMarker is abstract, and its OnRender takes only the Graphics.
    /// </summary>
    public class GMapMarker
    {
        public GMapMarker(PointLatLng pos) { Position = pos; ToolTip = new GMapToolTip(); }
        public PointLatLng Position { get; set; }
        public string ToolTipText { get; set; }
        public GMapToolTip ToolTip { get; set; }
        public object Tag { get; set; }
        /// <summary>Draws the marker centred on p (a dot by default).</summary>
        public virtual void OnRender(Graphics g, System.Drawing.Point p)
        {
            g.FillEllipse(Brushes.Red, p.X - 4, p.Y - 4, 8, 8);
        }
    }

    public class GMapRoute
    {
        public GMapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }
        public string Name { get; set; }
        public List<PointLatLng> Points { get; private set; }
        public Pen Stroke { get; set; }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    internal static class Placeholder { }
}

namespace GMap.NET.WindowsForms.ToolTips
{
    internal static class Placeholder { }
}
