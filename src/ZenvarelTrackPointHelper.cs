/*
 * Finds or creates the application's track point layer, in both a KML form and a GMap form. Each
 * Create method looks the layer up by its class name through KmlLayerHelper or GMapLayerHelper. A
 * layer that is found is reused; otherwise a new one with an empty list of track and point pairs
 * is built, bound to this helper's application and returned. The constructor creates the ZENVAREL
 * settings folder, along with any missing parent folders.
 */
using ZalteVex.Carto;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Entity;
using ZalteVex.Zenvarel.Tracking.Layer;
using SharpKml.Dom;
using SharpKml.Dom.GX;
using SharpKml.Engine;
using System.Collections.Generic;
using System.IO;
using TrackRouteInfo = ZalteVex.Zenvarel.Entity.TrackRouteInfo;

namespace ZalteVex.Zenvarel {
    internal class ZenvarelTrackPointHelper {
        Dictionary<SimpleTrackInfo, List<TrackRouteInfo>> m_TrackRouteDict;
        IApplication m_application = null;
        string m_ZenvarelDir = ZalteVex.Utility.DefaultPathHelper.DefaultSettingsDirectory() + @"\ZENVAREL";
        public ZenvarelTrackPointHelper (IApplication application) {
            m_application = application;
            if (!Directory.Exists(m_ZenvarelDir)) {
                Directory.CreateDirectory(m_ZenvarelDir);
            }


        }

        public ZenvarelTrackPointKmlLayer CreateTrackFeatureLayer () {
            var kmlLayer = KmlLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackPointKmlLayer).Name);

            ZenvarelTrackPointKmlLayer aLayer = null;
            if (kmlLayer != null) {
                // If a layer of a different type has the same name, the as cast yields null, and
                // null is returned instead of a new layer.
                aLayer = kmlLayer as ZenvarelTrackPointKmlLayer;
            } else {
                aLayer = new ZenvarelTrackPointKmlLayer(new List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>());
                aLayer.Application = m_application;
            }
            return aLayer;

        }
        public ZenvarelTrackPointGMapLayer CreateTrackGMapFeatureLayer () {
            var gmapLayer = Carto.GMapOverlay.GMapLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackPointGMapLayer).Name);

            ZenvarelTrackPointGMapLayer aLayer = null;
            if (gmapLayer != null) {
                // The same rule holds for the GMap form: a layer found under this name but of
                // another type gives null.
                aLayer = gmapLayer as ZenvarelTrackPointGMapLayer;
            } else {
                aLayer = new ZenvarelTrackPointGMapLayer(new List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>());
                aLayer.Application = m_application;
            }
            return aLayer;
        }
        /// <summary>
        /// The lookups above use the class name from typeof, not this value.
        /// </summary>
        public static readonly string layerName = "ZenvarelTrackPointLayer";
    }
}
