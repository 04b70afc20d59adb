// Stand-in for the SharpKml library (SharpKml.Base/.Dom/.Dom.GX/.Engine): only the members the plug-in and the host's KML layers call.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SharpKml.Base
{
    /// <summary>
    /// Holds only latitude and longitude; SharpKml's Vector also carries an optional altitude.
    /// </summary>
    public class Vector
    {
        public Vector() { }
        public Vector(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace SharpKml.Dom
{
    public abstract class Element { }
    public abstract class Feature : Element
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Description Description { get; set; }
        public Uri StyleUrl { get; set; }
        public Region Region { get; set; }
    }
    public abstract class Geometry : Element { }
    public abstract class StyleSelector : Element { public string Id { get; set; } }

    public class Document : Feature
    {
        private readonly List<Feature> m_features = new List<Feature>();
        private readonly List<StyleSelector> m_styles = new List<StyleSelector>();
        public IEnumerable<Feature> Features { get { return m_features; } }
        public IEnumerable<StyleSelector> Styles { get { return m_styles; } }
        public void AddFeature(Feature feature) { m_features.Add(feature); }
        public void AddStyle(StyleSelector style) { m_styles.Add(style); }
        /// <summary>Style by its "#id" url, or null.</summary>
        public Style FindStyle(Uri styleUrl)
        {
            if (styleUrl == null) return null;
            string id = styleUrl.OriginalString.TrimStart('#');
            foreach (var s in m_styles) if (s.Id == id) return s as Style;
            return null;
        }
    }

    public class Placemark : Feature { public Geometry Geometry { get; set; } }
    public class Description : Element { public string Text { get; set; } }

    public class Region : Element
    {
        public LatLonAltBox LatLonAltBox { get; set; }
        public Lod LevelOfDetail { get; set; }
    }
    public class LatLonAltBox : Element
    {
        public double? North { get; set; }
        public double? South { get; set; }
        public double? West { get; set; }
        public double? East { get; set; }
    }
    public class Lod : Element
    {
        public double? MinimumPixels { get; set; }
        public double? MaximumPixels { get; set; }
    }

    public class Point : Geometry { public SharpKml.Base.Vector Coordinate { get; set; } }
    public class CoordinateCollection : List<SharpKml.Base.Vector> { }
    public class LineString : Geometry { public CoordinateCollection Coordinates { get; set; } }

    public class Style : StyleSelector
    {
        public IconStyle Icon { get; set; }
        public LineStyle Line { get; set; }
    }
    public class IconStyle : Element
    {
        public IconLink Icon { get; set; }
        public double? Scale { get; set; }
    }
    public class IconLink : Element
    {
        public IconLink(Uri href) { Href = href; }
        public Uri Href { get; set; }
    }
    public class LineStyle : Element
    {
        /// <summary>
        /// System.Drawing.Color here; SharpKml's LineStyle.Color is its own Color32 type, packed in
        /// KML's aabbggrr order.
        /// </summary>
        public Color Color { get; set; }
        public double? Width { get; set; }
    }
}

namespace SharpKml.Dom.GX
{
    internal static class Placeholder { }
}

namespace SharpKml.Engine
{
    internal static class Placeholder { }
}
