/*
 * Finds or creates the application's track layer, in both a KML form and a GMap form. Each Create
 * method looks the layer up by its class name. If a layer is found, it is returned as is;
 * otherwise a new layer with an empty track list and this helper's application is built and
 * returned. The constructor makes sure the ZENVAREL settings folder exists.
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
    internal class ZenvarelTrackLayerHelper {
        IApplication m_application = null;
        /// <summary>
        /// The ZENVAREL settings folder is created when the helper is built, so later file work can
        /// assume it exists.
        /// </summary>
        string m_ZenvarelDir = ZalteVex.Utility.DefaultPathHelper.DefaultSettingsDirectory() + @"\ZENVAREL";
        public ZenvarelTrackLayerHelper (IApplication application) {
            m_application = application;
            if (!Directory.Exists(m_ZenvarelDir)) {
                Directory.CreateDirectory(m_ZenvarelDir);
            }

        }

        public ZenvarelTrackKmlLayer CreateTrackFeatureLayer () {
            var kmlLayer = KmlLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackKmlLayer).Name);

            ZenvarelTrackKmlLayer aLayer = null;
            if (kmlLayer != null) {
                // If a layer of a different type has the same name, the as cast yields null, and
                // null is returned instead of a new layer.
                aLayer = kmlLayer as ZenvarelTrackKmlLayer;
            } else {
                aLayer = new ZenvarelTrackKmlLayer(new List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>());
                aLayer.Application = m_application;
            }
            return aLayer;

        }

        public ZenvarelTrackGMapLayer CreateTrackGMapFeatureLayer () {
            var gmapLayer = Carto.GMapOverlay.GMapLayerHelper.GetLayerByName(m_application, typeof(ZenvarelTrackGMapLayer).Name);

            ZenvarelTrackGMapLayer aLayer = null;
            if (gmapLayer != null) {
                aLayer = gmapLayer as ZenvarelTrackGMapLayer;
            } else {
                aLayer = new ZenvarelTrackGMapLayer(new List<KeyValuePair<SimpleTrackInfo, List<TrackRouteInfo>>>());
                // Only a newly built layer has Application set here; a layer that is found is
                // returned untouched.
                aLayer.Application = m_application;
            }
            return aLayer;

        }
        /// <summary>
        /// The lookups above use the class name from typeof, not this value.
        /// </summary>
        public static readonly string layerName = "ZenvarelTrackLayer";
    }
}
