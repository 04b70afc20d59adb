// Stand-in for the host platform's geometry library (ZalteVex.Geomtry, ZalteVex.Geomtry.ShapeExt): only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Geomtry
{
    public class GeoCoordinate
    {
        public GeoCoordinate() { }
        public GeoCoordinate(double longitude, double latitude) { Longitude = longitude; Latitude = latitude; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
    }

    /// <summary>A lon/lat rectangle.</summary>
    public class Envelope
    {
        public Envelope() { }
        public Envelope(double xMin, double yMin, double xMax, double yMax) { XMin = xMin; YMin = yMin; XMax = xMax; YMax = yMax; }
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
    }

    public class PolylineGeometry
    {
        public PolylineGeometry(List<GeoCoordinate> points) { Points = points; }
        public List<GeoCoordinate> Points { get; private set; }
        /// <summary>Length in metres (great-circle distance between successive points).</summary>
        public double Length
        {
            get
            {
                double len = 0;
                for (int i = 1; i < Points.Count; i++)
                    len += GeometryHelper.distanceSimplify(Points[i - 1].Latitude, Points[i - 1].Longitude, Points[i].Latitude, Points[i].Longitude);
                return len;
            }
        }
    }

    public static class GeometryHelper
    {
        /// <summary>Haversine distance in metres.</summary>
        public static double distanceSimplify(double lat1, double lon1, double lat2, double lon2)
        {
            const double R = 6371008.8, rad = Math.PI / 180;
            double dLat = (lat2 - lat1) * rad, dLon = (lon2 - lon1) * rad;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }
    }
}

namespace ZalteVex.Geomtry.ShapeExt
{
    /// <summary>Conversions of host geometry into KML and GMap shapes.</summary>
    public static class ShapeExtensions
    {
        public static SharpKml.Dom.Geometry ToKmlPoint(this GeoCoordinate p)
        {
            return new SharpKml.Dom.Point { Coordinate = new SharpKml.Base.Vector(p.Latitude, p.Longitude) };
        }
        public static SharpKml.Dom.Geometry ToKmlPolyline(this List<GeoCoordinate> pts)
        {
            var coords = new SharpKml.Dom.CoordinateCollection();
            coords.AddRange(pts.Select(p => new SharpKml.Base.Vector(p.Latitude, p.Longitude)));
            return new SharpKml.Dom.LineString { Coordinates = coords };
        }
        public static List<GMap.NET.PointLatLng> ToGMapPointList(this List<GeoCoordinate> pts)
        {
            return pts.Select(p => new GMap.NET.PointLatLng(p.Latitude, p.Longitude)).ToList();
        }
    }
}
