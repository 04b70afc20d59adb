// Stand-in for the host platform's two map views (ZalteVex.Framework MapControl / GMapControl): a plain panel that draws layers from lon/lat.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharpKml.Dom;
using ZalteVex.Carto;
using ZalteVex.Geomtry;
using Point = System.Drawing.Point;

namespace ZalteVex.Framework
{
    /// <summary>Shared view maths: degrees per pixel, scale, fitting an extent, icon files.</summary>
    internal static class MapViewMath
    {
        private static readonly Dictionary<string, KeyValuePair<DateTime, Image>> s_images = new Dictionary<string, KeyValuePair<DateTime, Image>>();

        public static Size ViewSize(Control c)
        {
            return c.ClientSize.Width > 0 && c.ClientSize.Height > 0 ? c.ClientSize : new Size(800, 600);
        }
        /// <summary>Degrees per pixel that fit the extent (10% margin).</summary>
        public static double FitZoom(Control c, Envelope env)
        {
            var size = ViewSize(c);
            double z = Math.Max((env.XMax - env.XMin) / size.Width, (env.YMax - env.YMin) / size.Height) * 1.1;
            return z > 1e-7 ? z : 1e-4;
        }
        /// <summary>Scale denominator (96 dpi screen, 111 320 m per degree).</summary>
        public static double Scale(double degreesPerPixel)
        {
            return degreesPerPixel * 111320.0 / (0.0254 / 96.0);
        }
        /// <summary>Image of a local icon file, re-read when the file changes; null when missing.</summary>
        public static Image LoadImage(Uri href)
        {
            if (href == null) return null;
            string path = href.IsAbsoluteUri ? href.LocalPath : href.OriginalString;
            if (!File.Exists(path)) path = path.Replace('\\', '/');
            if (!File.Exists(path)) return null;
            var time = File.GetLastWriteTimeUtc(path);
            KeyValuePair<DateTime, Image> hit;
            if (s_images.TryGetValue(path, out hit) && hit.Key == time) return hit.Value;
            try
            {
                var img = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
                s_images[path] = new KeyValuePair<DateTime, Image>(time, img);
                return img;
            }
            catch (Exception) { return null; }
        }
        public static void DrawIcon(Graphics g, Image img, Point p, double scale, string label, Font font)
        {
            if (img != null)
            {
                float s = (float)Math.Min(scale, 48.0 / Math.Max(img.Width, img.Height));
                float w = img.Width * s, h = img.Height * s;
                g.DrawImage(img, p.X - w / 2, p.Y - h / 2, w, h);
            }
            else g.FillEllipse(Brushes.OrangeRed, p.X - 5, p.Y - 5, 10, 10);
            if (!string.IsNullOrEmpty(label)) g.DrawString(label, font, Brushes.Black, p.X + 12, p.Y - 6);
        }
    }

    /// <summary>An object holding the render window of the KML view.</summary>
    public class MapRenderEngine
    {
        private readonly Control m_control;
        internal MapRenderEngine(Control control) { m_control = control; }
        public int GetRenderHwnd() { return m_control.Handle.ToInt32(); }
    }

    /// <summary>The KML view: draws the placemarks of its registered KML layers.</summary>
    public class MapControl : Panel
    {
        private readonly Dictionary<string, KmlLayer> m_layers = new Dictionary<string, KmlLayer>();

        public MapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(222, 232, 244);
            CenterLongitude = 104.06;
            CenterLatitude = 30.66;
            DegreesPerPixel = 0.01;
            GE = new MapRenderEngine(this);
        }
        public double CenterLongitude { get; set; }
        public double CenterLatitude { get; set; }
        public double DegreesPerPixel { get; set; }
        public MapRenderEngine GE { get; private set; }
        public IDictionary<string, KmlLayer> Layers { get { return m_layers; } }

        public void AddLayer(string name, KmlLayer layer) { m_layers[name] = layer; Invalidate(); }
        public KmlLayer GetLayer(string name)
        {
            KmlLayer layer;
            return m_layers.TryGetValue(name, out layer) ? layer : null;
        }

        /// <summary>Centres on (x = lon, y = lat) showing about dist metres.</summary>
        public void GEPositioning(double x, double y, int dist)
        {
            CenterLongitude = x;
            CenterLatitude = y;
            var size = MapViewMath.ViewSize(this);
            DegreesPerPixel = dist / 111320.0 / Math.Min(size.Width, size.Height);
            Invalidate();
        }
        public void ZoomToExtent(Envelope env)
        {
            CenterLongitude = (env.XMin + env.XMax) / 2;
            CenterLatitude = (env.YMin + env.YMax) / 2;
            DegreesPerPixel = MapViewMath.FitZoom(this, env);
            Invalidate();
        }
        public double GetMapScale() { return MapViewMath.Scale(DegreesPerPixel); }

        public Point ToScreen(double lon, double lat)
        {
            return new Point((int)(ClientSize.Width / 2.0 + (lon - CenterLongitude) / DegreesPerPixel),
                (int)(ClientSize.Height / 2.0 - (lat - CenterLatitude) / DegreesPerPixel));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            DegreesPerPixel *= e.Delta > 0 ? 0.8 : 1.25;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            foreach (var layer in m_layers.Values.ToList())
            {
                var doc = layer.Document;
                foreach (var pm in doc.Features.OfType<Placemark>())
                {
                    var style = doc.FindStyle(pm.StyleUrl);
                    var line = pm.Geometry as LineString;
                    var point = pm.Geometry as SharpKml.Dom.Point;
                    if (line != null && line.Coordinates != null && line.Coordinates.Count > 1)
                    {
                        var ls = style != null ? style.Line : null;
                        using (var pen = new Pen(ls != null ? ls.Color : Color.Blue, (float)(ls != null && ls.Width.HasValue ? ls.Width.Value : 2)))
                            g.DrawLines(pen, line.Coordinates.Select(v => ToScreen(v.Longitude, v.Latitude)).ToArray());
                    }
                    else if (point != null && point.Coordinate != null)
                    {
                        var icon = style != null ? style.Icon : null;
                        var img = icon != null && icon.Icon != null ? MapViewMath.LoadImage(icon.Icon.Href) : null;
                        MapViewMath.DrawIcon(g, img, ToScreen(point.Coordinate.Longitude, point.Coordinate.Latitude),
                            icon != null && icon.Scale.HasValue ? icon.Scale.Value : 1, pm.Name, Font);
                    }
                }
            }
            g.DrawString(string.Format("KML {0:F5}, {1:F5}  1:{2:N0}", CenterLongitude, CenterLatitude, GetMapScale()), Font, Brushes.Black, 4, 4);
        }
    }

    /// <summary>The GMap view: keeps its registered GMap layers by name; their overlays are drawn by the GMap base.</summary>
    public class GMapControl : global::GMap.NET.WindowsForms.GMapControl
    {
        private readonly Dictionary<string, ZalteVex.Carto.GMapOverlay.GMapLayer> m_layers = new Dictionary<string, ZalteVex.Carto.GMapOverlay.GMapLayer>();

        public IDictionary<string, ZalteVex.Carto.GMapOverlay.GMapLayer> Layers { get { return m_layers; } }

        public void AddLayer(string name, ZalteVex.Carto.GMapOverlay.GMapLayer layer)
        {
            ZalteVex.Carto.GMapOverlay.GMapLayer old;
            if (m_layers.TryGetValue(name, out old))
            {
                if (old == layer) { Invalidate(); return; }
                Overlays.Remove(old.Overlay);
            }
            m_layers[name] = layer;
            Overlays.Add(layer.Overlay);
        }
        public ZalteVex.Carto.GMapOverlay.GMapLayer GetLayer(string name)
        {
            ZalteVex.Carto.GMapOverlay.GMapLayer layer;
            return m_layers.TryGetValue(name, out layer) ? layer : null;
        }

        /// <summary>Centres on (x = lon, y = lat).</summary>
        public void CenterAt(double x, double y, bool animate)
        {
            Position = new global::GMap.NET.PointLatLng(y, x);
            Invalidate();
        }
        public void ZoomToExtent(Envelope env)
        {
            Position = new global::GMap.NET.PointLatLng((env.YMin + env.YMax) / 2, (env.XMin + env.XMax) / 2);
            DegreesPerPixel = MapViewMath.FitZoom(this, env);
            Invalidate();
        }
        public double GetMapScale() { return MapViewMath.Scale(DegreesPerPixel); }
    }
}
