/*
 * Builds one polyline geometry from a list of track route records, using each record's point in
 * list order.
 */
using ZalteVex.Geomtry;
using ZalteVex.Zenvarel.Entity;
using System.Collections.Generic;
using System.Linq;

namespace ZalteVex.Zenvarel.Utility
{
    static class TrackRouteInfoExtension
    {
        public static PolylineGeometry GetPolyline(this List<TrackRouteInfo> routes)
        {
            // Points keep the list's order, so the line follows the route as stored.
            var list = routes.Select(it => it.Point).ToList();
            return new PolylineGeometry(list);
        }
    }
}
