/*
 * Builds a WPF map control that shows tiled imagery from several online providers and keeps its
 * view in step with user and program navigation. ExecuteInitialization assembles a MapLayerConfig
 * from Bing Maps metadata, fixed OpenStreetMap-style tile templates, Google tile sessions and
 * Azure Maps tilesets. It caches the Bing metadata and Google sessions through Caching and hands
 * the result to the control's dispatcher. Load is called from OnApplyTemplate and again once a
 * Bing session key arrives; it finishes setup only when that configuration is present, then picks
 * a layer and replays any navigation requested earlier. MoveTo, ZoomTo and the coordinate helpers
 * convert between Mercator, view and screen-pixel space by adjusting mapPanel's translation and
 * scaling.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using PELLERIX.Maps.GeoObjects;
using PELLERIX.Maps.GoogleMapsApi;
using PELLERIX.Maps.Routing;
using WelnoTor;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using Microsoft.Maps.MapControl.WPF;
using Microsoft.Maps.MapControl.WPF.Core;
using PELLERIX.Maps.Search;

namespace PELLERIX.Maps
{
    public partial class Map : Control, IDisposable
    {
        /// <summary>
        /// Polls available map layers, creates cached local list.
        /// </summary>
        private void ExecuteInitialization()
        {
            // Layers are appended in a fixed order: Bing styles, OSM, the three Thunderforest
            // layers, Google, then Azure. Load selects Layers[0] when no layer is chosen, so the
            // first provider that yields a layer becomes the default.
            MapLayerConfig layerConfig = new MapLayerConfig();
            // Bing layers are only attempted with a non-empty Bing key. Each of the three styles
            // is read from cache or fetched on its own, so one failing style does not stop the
            // others.
            if (BingMapsKey != "")
            {
                foreach (MapStyle mapStyle in new[] { MapStyle.Aerial, MapStyle.AerialWithLabelsOnDemand, MapStyle.RoadOnDemand })
                {
                    // Stays true unless a usable cached entry is found. Any exception while
                    // reading the cache leaves it true, so a corrupt cache file falls through to a
                    // fresh metadata request.
                    bool isToAdd = true;
                    try
                    {
                        #region Reading the stored values
                        // Cache entries are keyed by style and MapCulture, so a change of culture
                        // misses the old file and fetches metadata anew.
                        byte[] tf = Caching.GetTempFile(mapStyle + "_" + MapCulture + ".xml");
                        if (tf != null)
                        {
                            MemoryStream stream = new MemoryStream(tf);
                            TextReader reader = new StreamReader(stream);
                            XmlSerializer s = new XmlSerializer(typeof(MapLayer));
                            MapLayer key = (MapLayer)s.Deserialize(reader);
                            reader.Dispose();
                            stream.Dispose();
                            // Timestamp holds UTC DateTime ticks, written when the entry was
                            // fetched in the branch further below.
                            long lastCall = key.Timestamp;
                            // Verwende Werte nur höchstens 28 Tage weiter / --> aus Tabelle:  http://dev.virtualearth.net/REST/v1/Imagery/MetaData/Aerial ermittelt
                            long limit = DateTime.UtcNow.Subtract(TimeSpan.FromDays(28)).Ticks;
                            // The comparison is strict: a timestamp exactly on the limit counts as
                            // stale and the style is refetched.
                            if (lastCall > limit)
                            {
                                // Name and InfoImageName read from the XML are overwritten here,
                                // so cached and freshly fetched layers get the same display text
                                // and tooltip image.
                                switch (mapStyle)
                                {
                                    case MapStyle.Aerial:
                                        key.Name = "Bing Maps Luftbild";
                                        key.InfoImageName = "ToolTipImages/Aerial.png";
                                        break;
                                    case MapStyle.AerialWithLabelsOnDemand:
                                        key.Name = "Bing Maps Luftbild mit Beschriftungen";
                                        key.InfoImageName = "ToolTipImages/AerialWithLabels.png";
                                        break;
                                    case MapStyle.RoadOnDemand:
                                        key.Name = "Bing Maps Straßenkarte";
                                        key.InfoImageName = "ToolTipImages/Road.png";
                                        break;
                                }
                                layerConfig.Layers.Add(key);
                                isToAdd = false;
                            }
                        }
                        #endregion
                    }
                    catch (Exception ) { }
                    if (isToAdd)
                    {
                        #region Getting the current values
                        try
                        {
                            // A session key obtained through the hidden Bing control (see
                            // LoadbingMapsControl) is preferred over the raw Bing key when
                            // present.
                            ImageryMetadata k = RestServices.GetImageryMetadata(BingSessionKey != null ? BingSessionKey : BingMapsKey, MapCulture, mapStyle.ToString(), true);
                            // A null result or an exception skips this style entirely, and no
                            // layer is added for it.
                            if (k != null)
                            {
                                MapLayer l = new MapLayer();
                                l.BrandLogoUri = k.BrandLogoUri;
                                // Key and Name both start as the style name; the switch below
                                // replaces Name with display text while Key keeps the style name.
                                l.Key = mapStyle.ToString();
                                l.Name = mapStyle.ToString();
                                l.Uri = k.ImageUrl;
                                l.MinZoom = k.ZoomMin;
                                l.MaxZoom = k.ZoomMax;
                                l.SubDomains = k.ImageUrlSubdomains;
                                switch (mapStyle)
                                {
                                    case MapStyle.Aerial:
                                        l.Name = "Bing Maps Luftbild";
                                        l.InfoImageName = "ToolTipImages/Aerial.png";
                                        break;
                                    case MapStyle.AerialWithLabelsOnDemand:
                                        l.Name = "Bing Maps Luftbild mit Beschriftungen";
                                        l.InfoImageName = "ToolTipImages/AerialWithLabels.png";
                                        break;
                                    case MapStyle.RoadOnDemand:
                                        l.Name = "Bing Maps Straßenkarte";
                                        l.InfoImageName = "ToolTipImages/Road.png";
                                        break;
                                }
                                // Attribution data is copied into the layer: one
                                // LayerImageryProvider per provider, each holding one coverage
                                // entry per coverage area with its zoom range and bounding box.
                                if (k.ImageryProviders != null && k.ImageryProviders.Length > 0)
                                {
                                    foreach (ImageryProvider p in k.ImageryProviders)
                                    {
                                        LayerImageryProvider lip = new LayerImageryProvider();
                                        lip.Name = p.Attribution;
                                        foreach (CoverageArea c in p.CoverageAreas)
                                        {
                                            LayerImageryProviderCoverage lic = new LayerImageryProviderCoverage();
                                            lic.ZoomFrom = c.ZoomMin;
                                            lic.ZoomTo = c.ZoomMax;
                                            // The Box2D is built from the (east longitude, north
                                            // latitude) corner and the (west longitude, south
                                            // latitude) corner.
                                            Box2D bb = new Box2D(new Point2D(c.BoundingBox.EastLongitude, c.BoundingBox.NorthLatitude),
                                                new Point2D(c.BoundingBox.WestLongitude, c.BoundingBox.SouthLatitude));
                                            lic.CoverageArea = bb;
                                            lip.Coverage.Add(lic);
                                        }
                                        l.Providers.Add(lip);
                                    }
                                }
                                // Stamped in UTC ticks so the 28-day check above can compare it
                                // against DateTime.UtcNow on a later run.
                                l.Timestamp = DateTime.UtcNow.Ticks;
                                // Serialization and the cache write have their own try block, so a
                                // failed write only loses the cache entry; the layer is still
                                // added below.
                                try
                                {
                                    MemoryStream stream = new MemoryStream();
                                    TextWriter writer = new StreamWriter(stream);
                                    XmlSerializer s = new XmlSerializer(typeof(MapLayer));
                                    s.Serialize(writer, l);
                                    byte[] tf = new byte[stream.Length];
                                    // The memory stream is rewound so its whole content can be
                                    // copied into tf for the cache write.
                                    stream.Position = 0;
                                    stream.Read(tf, 0, (int)stream.Length);
                                    Caching.SetTempFile(mapStyle.ToString() + "_" + MapCulture + ".xml", tf);
                                    writer.Dispose();
                                    stream.Dispose();
                                }
                                catch (Exception ) { }
                                layerConfig.Layers.Add(l);
                            }
                        }
                        catch (Exception ) { }
                        #endregion
                    }
                }
            }
            // The OSM layer needs no network call here. Its URL template embeds GeoFabrikKey, and
            // the single subdomain "tile" fills {subdomain}.
            if (AddOSM)
            {
                MapLayer l = new MapLayer();
                l.Key = "OSM";
                l.MaxZoom = 20;
                l.MinZoom = 1;
                l.Name = "Openstreetmap";
                l.InfoImageName = "ToolTipImages/OSM.png";
                l.Uri = "http://{subdomain}.geofabrik.de/" + GeoFabrikKey + "/{z}/{x}/{y}.png";
                l.SubDomains = new string[] { "tile" };
                layerConfig.Layers.Add(l);
            }
            if (AddThunderforest)
            {
                // One provider object, carrying a whole-world coverage box (-180,-90 to 180,90)
                // for zoom 1 to 22 plus the attribution text, is shared by all three Thunderforest
                // layers. Changing it therefore affects all of them.
                LayerImageryProvider lip = new LayerImageryProvider();
                LayerImageryProviderCoverage lic = new LayerImageryProviderCoverage();
                lic.CoverageArea = new WelnoTor.Box2D(new Point2D(-180, -90), new Point2D(180, 90));
                lic.ZoomFrom = 1;
                lic.ZoomTo = 22;
                lip.Coverage.Add(lic);
                lip.Name = "Maps © Thunderforest, Data © OpenStreetMap contributors";

                #region Cycle
                MapLayer lOCM = new MapLayer();
                lOCM.Key = "OpenCycleMap";
                lOCM.MaxZoom = 22;
                lOCM.MinZoom = 1;
                lOCM.Name = "OpenCycleMap";
                lOCM.InfoImageName = "ToolTipImages/OCM.png";
                lOCM.Uri = "https://tile.thunderforest.com/cycle/{z}/{x}/{y}.png?apikey=YOUR_THUNDERFOREST_API_KEY";
                // The URL has no {subdomain} placeholder, so a single empty entry is given; the
                // Google and Azure layers below do the same.
                lOCM.SubDomains = new string[] { "" };
                lOCM.Providers.Add(lip);
                layerConfig.Layers.Add(lOCM);
                #endregion

                #region Landscape 
                MapLayer lOSMLandscape = new MapLayer();
                lOSMLandscape.Key = "OSMLandscape";
                lOSMLandscape.MaxZoom = 22;
                lOSMLandscape.MinZoom = 1;
                lOSMLandscape.Name = "OpenStreetMap Landscape";
                lOSMLandscape.InfoImageName = "ToolTipImages/OSM_Landscape.png";
                lOSMLandscape.Uri = "https://tile.thunderforest.com/landscape/{z}/{x}/{y}.png?apikey=YOUR_THUNDERFOREST_API_KEY";
                lOSMLandscape.SubDomains = new string[] { "" };
                lOSMLandscape.Providers.Add(lip);
                layerConfig.Layers.Add(lOSMLandscape);
                #endregion

                #region Outdoors
                MapLayer lOSMOutdoors = new MapLayer();
                lOSMOutdoors.Key = "OSMOutdoors";
                lOSMOutdoors.MaxZoom = 22;
                lOSMOutdoors.MinZoom = 1;
                lOSMOutdoors.Name = "OpenStreetMap Outdoors";
                lOSMOutdoors.InfoImageName = "ToolTipImages/OSM_Outdoors.png";
                lOSMOutdoors.Uri = "https://tile.thunderforest.com/outdoors/{z}/{x}/{y}.png?apikey=YOUR_THUNDERFOREST_API_KEY";
                lOSMOutdoors.SubDomains = new string[] { "" };
                lOSMOutdoors.Providers.Add(lip);
                layerConfig.Layers.Add(lOSMOutdoors);
                #endregion
            }
            // The four Google layers share one pattern. Each reads a cached session from a JSON
            // file keyed by map type, culture and region, creates a new session if none is cached
            // or it is too old, and adds the layer only when a session is available.
            if (AddGoogle)
            {
                // lG is reused for each Google layer, but every block assigns a fresh MapLayer
                // before adding it, so entries already in Layers are not altered.
                MapLayer lG = null;

                #region Satellite
                string fn = "google_satellite_" + MapCulture + "_" + MapRegion + ".json";
                byte[] tf = Caching.GetTempFile(fn);
                GoogleSession gos = null;
                try
                {
                    if (tf != null)
                    {
                        gos = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleSession>(System.Text.Encoding.UTF8.GetString(tf));
                    }
                    // Both values are Unix seconds. For example, expiry 10000 at now 12000 gives a
                    // limit of 4800, which does not exceed expiry, so the cached session is kept.
                    // At now 17300 the limit is 10100, so a new session is requested.
                    if (gos == null || gos.expiry < System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7200) //2 Std nach Ablauf holen
                    {
                        // The new session overwrites the cache file at once. If this call throws
                        // after a stale session was read, gos keeps the stale one and the layer
                        // below is still built from it.
                        gos = RestServices.CreateGoogleSession(GoogleApiKey, "satellite", MapCulture, MapRegion);
                        Caching.SetTempFile(fn, System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(gos)));
                    }
                }
                catch (Exception ) { }
                if (gos != null)
                {
                    lG = new MapLayer();
                    lG.Key = "GoogleSat";
                    lG.MaxZoom = 21;
                    lG.MinZoom = 1;
                    lG.Name = "Google Sat";
                    lG.InfoImageName = "ToolTipImages/GoogleSat.png";
                    // The session token and GoogleApiKey are fixed into the tile URL, so a
                    // refreshed session only takes effect the next time ExecuteInitialization
                    // runs.
                    lG.Uri = "https://tile.googleapis.com/v1/2dtiles/{z}/{x}/{y}?session=" + gos.session + "&key=" + GoogleApiKey;
                    lG.SubDomains = new string[] { "" };
                    layerConfig.Layers.Add(lG);
                }
                #endregion

                #region RoadMap
                fn = "google_roadmap_" + MapCulture + "_" + MapRegion + ".json";
                tf = Caching.GetTempFile(fn);
                gos = null;
                try
                {
                    if (tf != null)
                    {
                        gos = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleSession>(System.Text.Encoding.UTF8.GetString(tf));
                    }
                    if (gos == null || gos.expiry < System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7200) //2 Std nach Ablauf holen
                    {
                        // Same flow as the satellite block, with a roadmap session under its own
                        // cache file.
                        gos = RestServices.CreateGoogleSession(GoogleApiKey, "roadmap", MapCulture, MapRegion);
                        Caching.SetTempFile(fn, System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(gos)));
                    }
                }
                catch (Exception ) { }
                if (gos != null)
                {
                    lG = new MapLayer();
                    lG.Key = "GoogleStreet";
                    lG.MaxZoom = 22;
                    lG.MinZoom = 1;
                    lG.Name = "Google Street";
                    lG.InfoImageName = "ToolTipImages/GoogleStreet.png";
                    lG.Uri = "https://tile.googleapis.com/v1/2dtiles/{z}/{x}/{y}?session=" + gos.session + "&key=" + GoogleApiKey;
                    lG.SubDomains = new string[] { "" };
                    layerConfig.Layers.Add(lG);
                }
                #endregion

                #region Hybrid
                fn = "google_hybrid_" + MapCulture + "_" + MapRegion + ".json";
                tf = Caching.GetTempFile(fn);
                gos = null;
                try
                {
                    if (tf != null)
                    {
                        gos = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleSession>(System.Text.Encoding.UTF8.GetString(tf));
                    }
                    if (gos == null || gos.expiry < System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7200) //2 Std nach Ablauf holen
                    {
                        // The hybrid layer requests a satellite session with the roadmap layer
                        // type and overlay false, and reuses the satellite tooltip image.
                        gos = RestServices.CreateGoogleSession(GoogleApiKey, "satellite", MapCulture, MapRegion, layerTypes: new string[] { "layerRoadmap" }, overlay: false);
                        Caching.SetTempFile(fn, System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(gos)));
                    }
                }
                catch (Exception ) { }
                if (gos != null)
                {
                    lG = new MapLayer();
                    lG.Key = "GoogleHybrid";
                    lG.MaxZoom = 21;
                    lG.MinZoom = 1;
                    lG.Name = "Google Hybrid";
                    lG.InfoImageName = "ToolTipImages/GoogleSat.png";
                    lG.Uri = "https://tile.googleapis.com/v1/2dtiles/{z}/{x}/{y}?session=" + gos.session + "&key=" + GoogleApiKey;
                    lG.SubDomains = new string[] { "" };
                    layerConfig.Layers.Add(lG);
                }
                #endregion

                #region Terrain
                fn = "google_terrain_" + MapCulture + "_" + MapRegion + ".json";
                tf = Caching.GetTempFile(fn);
                gos = null;
                try
                {
                    if (tf != null)
                    {
                        gos = Newtonsoft.Json.JsonConvert.DeserializeObject<GoogleSession>(System.Text.Encoding.UTF8.GetString(tf));
                    }
                    if (gos == null || gos.expiry < System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 7200) //2 Std nach Ablauf holen
                    {
                        // Terrain likewise asks for the roadmap layer type with overlay false.
                        // Each Google type has its own cache file, so the four sessions expire and
                        // refresh independently.
                        gos = RestServices.CreateGoogleSession(GoogleApiKey, "terrain", MapCulture, MapRegion, layerTypes: new string[] { "layerRoadmap" }, overlay: false);
                        Caching.SetTempFile(fn, System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(gos)));
                    }
                }
                catch (Exception ) { }
                if (gos != null)
                {
                    lG = new MapLayer();
                    lG.Key = "GoogleTerrain";
                    lG.MaxZoom = 21;
                    lG.MinZoom = 1;
                    lG.Name = "Google Terrain";
                    lG.InfoImageName = "ToolTipImages/GoogleTopo.png";
                    lG.Uri = "https://tile.googleapis.com/v1/2dtiles/{z}/{x}/{y}?session=" + gos.session + "&key=" + GoogleApiKey;
                    lG.SubDomains = new string[] { "" };
                    layerConfig.Layers.Add(lG);
                }
                #endregion
            }
            // Azure layers need no request at this point; their tile URLs embed AzureMapsApiKey
            // directly.
            if (AddAzure)
            {
                List<string> keys = new List<string>();
                keys.Add("microsoft.base.road");
                keys.Add("microsoft.imagery");
                keys.Add("microsoft.imagery.labels.road");
                keys.Add("microsoft.imagery.hybrid.road");

                foreach (string key in keys)
                {
                    // apikey names the tileset used for the base tiles. The two composite keys
                    // draw imagery as their base and take their labels from OverlayUri.
                    string apikey = key;
                    if (key == "microsoft.imagery.labels.road" || key == "microsoft.imagery.hybrid.road")
                        apikey = "microsoft.imagery";
                    MapLayer lG = new MapLayer();
                    lG.Key = key;
                    // Imagery-based layers stop at zoom 21 and the road tileset goes to 22. For
                    // example, "microsoft.imagery.hybrid.road" maps to tileset "microsoft.imagery"
                    // and so gets 21.
                    lG.MaxZoom = apikey != "microsoft.imagery" ? 22 : 21;
                    lG.MinZoom = 1;
                    lG.Name = "Azure " + key;
                    lG.InfoImageName = "ToolTipImages/Aerial.png";
                    lG.Uri = "https://atlas.microsoft.com/map/tile?api-version=2022-08-01&tilesetId=" + apikey + "&zoom={z}&x={x}&y={y}&tileSize=256&subscription-key=" + AzureMapsApiKey;
                    // Only the two composite keys get an OverlayUri; "microsoft.base.road" and
                    // "microsoft.imagery" have none.
                    if (key == "microsoft.imagery.labels.road")
                    {
                        lG.OverlayUri = "https://atlas.microsoft.com/map/tile?api-version=2022-08-01&tilesetId=microsoft.base.labels.road&zoom={z}&x={x}&y={y}&tileSize=256&subscription-key=" + AzureMapsApiKey;
                    }
                    else if (key == "microsoft.imagery.hybrid.road")
                    {
                        lG.OverlayUri = "https://atlas.microsoft.com/map/tile?api-version=2022-08-01&tilesetId=microsoft.base.hybrid.road&zoom={z}&x={x}&y={y}&tileSize=256&subscription-key=" + AzureMapsApiKey;
                    }
                    lG.SubDomains = new string[] { "" };
                    layerConfig.Layers.Add(lG);
                }
            }
            // MapLayerConfig is assigned through the control's Dispatcher, so the property is set
            // on the thread that owns the control, whichever thread runs this method.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                MapLayerConfig = layerConfig;
            }));
            // Load checks initializeThread being null, together with a non-null MapLayerConfig,
            // before it finishes setup.
            initializeThread = null;
        }

        /// <summary>
        /// Loads the associated map layers.
        /// </summary>
        public void Load()
        {
            // Without an open cache, a non-empty Bing key switches to session mode, so Bing
            // metadata is requested with a session key rather than the raw key.
            if (Caching == null || !Caching.IsOpen())
            {
                if (BingMapsKey != "")
                {
                    UseSession = true;
                }
            }
            // In session mode Load stops here until the key arrives. The credentials callback in
            // LoadbingMapsControl sets BingSessionKey and calls Load again, which then passes this
            // check.
            if (UseSession && BingSessionKey == null && BingMapsKey != "")
            {
                // The hidden control is created only once; further Load calls made while the key
                // is pending just return.
                if (bingMapControl == null)
                    LoadbingMapsControl();
                return;
            }
            // Load is reached from OnApplyTemplate, from the credentials callback and from
            // callers, so this guard keeps setup from running twice.
            if (initialized)
                return;

            //Init map Layers:
            LoadMapLayers();
            // Setup completes only once layers exist and initialization has finished. Otherwise
            // Load skips to starting the timer with initialized still false, so a later Load call
            // can complete it.
            if (MapLayerConfig != null && initializeThread == null)
            {
                // With no layer chosen, the first layer in the configured order becomes the
                // default.
                if (SelectedMapLayer == null && MapLayerConfig.Layers.Count > 0)
                {
                    SelectedMapLayer = MapLayerConfig.Layers[0];
                }
                mapPanel.SelectedMapLayer = SelectedMapLayer;
                //Init Brand Logo:
                if (brandLogo == null && SelectedMapLayer != null)
                {
                    // In ExecuteInitialization only Bing layers get a BrandLogoUri. A malformed
                    // URI leaves brandLogo null, and a valid one starts an image download whose
                    // completion is reported to bi_DownloadCompleted.
                    try
                    {
                        if (SelectedMapLayer.BrandLogoUri != null)
                        {
                            brandLogo = new BitmapImage(new Uri(SelectedMapLayer.BrandLogoUri));

                            brandLogo.DownloadCompleted += new EventHandler(bi_DownloadCompleted);
                        }
                        else
                            brandLogo = null;
                    }
                    catch (Exception ) { brandLogo = null; }
                }
                initialized = true;
                UpdateCopyright();
                if (MapLayerInitialized != null)
                    MapLayerInitialized(this, null);
                UpdateViewport();
                // Replays navigation stored before the control was ready, in priority order. A
                // stored bounding box wins, then point with zoom, point alone at zoom 1, zoom
                // alone, and otherwise the Mercator origin at zoom 1.
                if (initZoomTo != null)
                    ZoomTo((Box2D)initZoomTo);
                else if (initMoveToPoint != null && initMoveToZoomLevel != null)
                    MoveTo((Point2D)initMoveToPoint, (double)initMoveToZoomLevel);
                else if (initMoveToPoint != null)
                    MoveTo((Point2D)initMoveToPoint, 1);
                else if (initMoveToZoomLevel != null)
                    ZoomLevel = (double)initMoveToZoomLevel;
                else
                    MoveTo(new Point2D(0, 0), 1);
            }
            // Also reached when setup is still pending, so the timer runs from the first Load call
            // on.
            timer.Start();
        }
        /// <summary>
        /// Restricts the pixel point to the current view
        /// </summary>
        /// <param name="p">The Point2D with Pixel coords</param>
        /// <returns>Point2D with restricted Pixel coordinates</returns>
        public Point2D CheckWorldPixel(Point2D p)
        {
            // Each axis is clamped on its own to QuadBox. For example, with an X range of 0..360,
            // an X of -10 becomes 0 and 400 becomes 360, while values inside the range are kept.
            Point2D mapPosition = p;
            if (mapPosition.X < QuadBox.XMin)
                mapPosition.X = QuadBox.XMin;
            if (mapPosition.X > QuadBox.XMax)
                mapPosition.X = QuadBox.XMax;
            if (mapPosition.Y < QuadBox.YMin)
                mapPosition.Y = QuadBox.YMin;
            if (mapPosition.Y > QuadBox.YMax)
                mapPosition.Y = QuadBox.YMax;
            return mapPosition;
        }
        /// <summary>
        /// Converts the screen pixel position to a base point.
        /// </summary>
        /// <param name="p">The Point2D.</param>
        /// <returns>Converted Point</returns>
        public Point2D PixelToView(Point2D p)
        {
            try
            {
                // Maps screen pixels back through the inverse render transform. If the transform
                // is missing, has no inverse or throws, the input is returned unchanged, so
                // callers silently get pixel coordinates back.
                if (GeneralTransform != null && GeneralTransform.Inverse != null)
                {
                    Point pview = new Point(p.X, p.Y);
                    Point result = GeneralTransform.Inverse.Transform(pview);
                    return new Point2D(result.X, result.Y);
                }
            }
            catch (Exception ) { }
            return p;
        }
        /// <summary>
        /// Converts a screen pixel measurement to a base measurement.
        /// </summary>
        /// <param name="p">The Point2D.</param>
        /// <returns>Converted Value</returns>
        public Point2D ViewToPixel(Point2D p)
        {
            try
            {
                // Forward counterpart of PixelToView, with the same fallback of returning the
                // input when no transform exists or it throws.
                if (GeneralTransform != null)
                {
                    Point pview = new Point(p.X, p.Y);
                    Point result = GeneralTransform.Transform(pview);
                    return new Point2D(result.X, result.Y);
                }
            }
            catch (Exception ) { }
            return p;
        }
        /// <summary>
        /// Converts Mercator Coordinates to View Coordinates
        /// </summary>
        /// <param name="p">The Mercator point</param>
        /// <returns>The converted ViewCoordinates</returns>
        public Point2D MercatorToView(Point2D p)
        {
            // Shifts by 180 and flips Y so north points up in view space: (0,0) becomes (180,180),
            // (-180,180) becomes (0,0), and (180,-180) becomes (360,360).
            return new Point2D(p.X + 180, -p.Y + 180);
        }
        /// <summary>
        /// Converts a point in view coordinates to a point in Mercator coordinates.
        /// </summary>
        /// <param name="p">The point in view coordinates.</param>
        /// <returns>Converted Point2D.</returns>
        public Point2D ViewToMercator(Point2D p)
        {
            // Exact inverse of MercatorToView, so (180,180) gives (0,0) and (0,0) gives
            // (-180,180).
            return new Point2D(p.X - 180, -(p.Y - 180));
        }
        /// <summary>
        /// Moves the map to display the specified geographic location at the center with the specified zoom level.
        /// </summary>
        /// <param name="p">A point in Geographic Coordinate (SphericalMercator).</param>
        /// <param name="zoomLevel">The zoom level.</param>
        public void MoveToGeo(Point2D p, double zoomLevel)
        {
            // Converts geographic to Mercator with CoordConvert and delegates to MoveTo, which
            // also handles the deferral before the control is ready.
            Point2D temp = CoordConvert.geoToMercator(p);
            MoveTo(temp, zoomLevel);
        }
        /// <summary>
        /// Moves the map to display the specified geographic location at the center for the specified zoom level and angle.
        /// </summary>
        /// <param name="p">A point in Geographic Coordinate (SphericalMercator).</param>
        /// <param name="zoomLevel">The zoom level.</param>
        /// <param name="angle">The angle (in degrees counter clock-wise).</param>
        public void MoveToGeo(Point2D p, double zoomLevel, double angle)
        {
            // Same conversion, then the queued three-argument MoveTo, which applies the given
            // angle.
            Point2D temp = CoordConvert.geoToMercator(p);
            MoveTo(temp, zoomLevel, angle);
        }
        /// <summary>
        /// Moves the map to display the specified geographic location at the center at the current zoomlevel.
        /// </summary>
        /// <param name="p">A point in Geographic Coordinate Coords (SphericalMercator).</param>
        public void MoveToGeo(Point2D p)
        {
            // Keeps the current ZoomLevel while only the centre changes.
            MoveToGeo(p, ZoomLevel);
        }
        /// <summary>
        /// Moves the map to display the specified mercator location at the center at the current zoomlevel.
        /// </summary>
        /// <param name="p">A point in mercator coords.</param>
        public void MoveTo(Point2D p)
        {
            // Before setup the current ZoomLevel is stored by MoveTo only if no zoom level is
            // already stored.
            MoveTo(p, ZoomLevel);
        }
        /// <summary>
        /// Moves the map to display the specified geographic location at the center with the specified zoom level.        
        /// </summary>
        /// <param name="p">A point in mercator coords.</param>
        /// <param name="zoomLevel">The zoom level.</param>
        public void MoveTo(Point2D p, double zoomLevel)
        {
            // Before a layer is selected or the template is applied, the target is stored for Load
            // to replay. Each call overwrites the stored point, but an earlier stored zoom level
            // is kept.
            if (SelectedMapLayer == null || mapCanvas == null)
            {
                initMoveToPoint = p;
                if (initMoveToZoomLevel == null)
                    initMoveToZoomLevel = zoomLevel;
                return;
            }
            // dontUpdateViewport is held while ZoomLevel and MapAngle change; UpdateViewport is
            // called explicitly once the flag is cleared.
            dontUpdateViewport = true;
            ZoomLevel = zoomLevel;
            double savedAngle = MapAngle;
            // Rotation is cleared so the translation is computed in unrotated space, then the
            // previous angle is put back.
            MapAngle = 0;
            Point2D mercInPix = MercatorToView(p);
            Point2D middle = new Point2D(ActualWidth / 2, ActualHeight / 2);
            // Places p's view position at the control's centre. With width 800, height 600, scale
            // 2 and p=(0,0), the view point (180,180) gives a translation of (400-360, 300-360) =
            // (40, -60).
            mapPanel.Translation.X = middle.X - mercInPix.X * mapPanel.Scaling.ScaleX;
            mapPanel.Translation.Y = middle.Y - mercInPix.Y * mapPanel.Scaling.ScaleY;
            MapAngle = savedAngle;
            dontUpdateViewport = false;
            UpdateViewport();
            UpdateCopyright();
        }
        /// <summary>
        /// Moves the map to display the specified geographic point at the center for the specified zoom level and angle.        
        /// </summary>
        /// <param name="p">A point in mercator coords.</param>
        /// <param name="zoomLevel">The zoom level.</param>
        /// <param name="angle">The angle (in degrees counter clock-wise).</param>
        public void MoveTo(Point2D p, double zoomLevel, double angle)
        {
            // Deferred exactly like the two-argument overload; the angle is not stored, so a
            // replay from Load uses the current angle.
            if (SelectedMapLayer == null || mapCanvas == null)
            {
                initMoveToPoint = p;
                if (initMoveToZoomLevel == null)
                    initMoveToZoomLevel = zoomLevel;
                return;
            }
            // A queued move that has not run yet is aborted, so only the latest target is applied.
            if (moveToOperation != null && moveToOperation.Status == DispatcherOperationStatus.Pending)
                moveToOperation.Abort();
            // The work is queued at Input priority and runs after this call returns, so ZoomLevel
            // and MapAngle keep their old values until then. Unlike the two-argument overload, the
            // angle is replaced by the argument instead of restored.
            moveToOperation = Dispatcher.BeginInvoke((Action)(() =>
            {
                dontUpdateViewport = true;
                ZoomLevel = zoomLevel;
                MapAngle = 0;
                Point2D mercInPix = MercatorToView(p);
                Point2D middle = new Point2D(ActualWidth / 2, ActualHeight / 2);
                mapPanel.Translation.X = middle.X - mercInPix.X * mapPanel.Scaling.ScaleX;
                mapPanel.Translation.Y = middle.Y - mercInPix.Y * mapPanel.Scaling.ScaleY;
                MapAngle = angle;
                dontUpdateViewport = false;
                UpdateViewport();
                UpdateCopyright();
            }), DispatcherPriority.Input);
        }
        /// <summary>
        /// Zooms to the specified geographic region.
        /// </summary>
        /// <param name="bbox">A bounding box describing a geographic region (in Geographic Coordinates).</param>
        public void ZoomToGeo(Box2D bbox)
        {
            // The two corners are converted separately and the box is passed to ZoomTo, which also
            // handles the deferral.
            Box2D mercBounds = new Box2D(
                CoordConvert.geoToMercator(bbox.Min),
                CoordConvert.geoToMercator(bbox.Max));

            ZoomTo(mercBounds);
        }
        /// <summary>
        /// Zooms to the specified region.
        /// </summary>
        /// <param name="bbox">A bounding box describing a region (in mercator coordinates).</param>
        public void ZoomTo(Box2D bbox)
        {
            // A stored box takes priority over a stored point when Load replays navigation.
            if (SelectedMapLayer == null || mapCanvas == null)
            {
                initZoomTo = bbox;
                return;
            }
            Point2D pos = new Point2D();
            // A box of zero width or height gives no scale, so a fixed zoom level 16 is used and
            // the map centres on bbox.Min.
            if (bbox.Width == 0 || bbox.Height == 0)
            {
                ZoomLevel = 16;
                pos = bbox.Min;
            }
            else
            {
                // The box is padded by 20% and fitted on the tighter axis. A 100×50 box on a
                // 600×300 canvas gives 600/120 = 5 and 300/60 = 5, so Zoom is 5. A 400×300 canvas
                // gives min(3.33, 5) = 3.33.
                double viewWidth = bbox.Width * 1.2;
                double viewHeight = bbox.Height * 1.2;
                // Falls back to the control's own size while the canvas has not been laid out yet
                // and its ActualWidth or ActualHeight is 0.
                double zoomX = (mapCanvas.ActualWidth > 0 ? mapCanvas.ActualWidth : ActualWidth) / viewWidth;
                double zoomY = (mapCanvas.ActualHeight > 0 ? mapCanvas.ActualHeight : ActualHeight) / viewHeight;
                Zoom = Math.Min(zoomX, zoomY);
                pos = new Point2D(bbox.XMin + bbox.Width / 2, bbox.YMin + bbox.Height / 2);
            }
            // Centres on the box middle at whatever ZoomLevel results from the Zoom assignment,
            // since this MoveTo overload uses the current ZoomLevel.
            MoveTo(pos);
            UpdateCopyright();
        }

        /// <summary>
        /// Determines whether the specified point is in view.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <returns>true if in view.</returns>
        public bool PointInView(Point2D p)
        {
            // The viewport corners from mapPanel are copied and the first one is repeated at the
            // end to close the polygon passed to pointInPoly2.
            List<Point2D> viewPolygon = new List<Point2D>();
            for (int i = 0; i < mapPanel.ViewPortCoords.Length; i++)
                viewPolygon.Add(new Point2D(mapPanel.ViewPortCoords[i].X, mapPanel.ViewPortCoords[i].Y));
            viewPolygon.Add(new Point2D(mapPanel.ViewPortCoords[0].X, mapPanel.ViewPortCoords[0].Y));
            if (WelnoTor.WelnoTor.pointInPoly2(p, viewPolygon))
                return true;
            return false;
        }
        /// <summary>
        /// Determines whether the specified point is in extended view region.
        /// </summary>
        /// <param name="p">The point.</param>
        /// <returns>true if in view.</returns>
        public bool PointInViewExtended(Point2D p)
        {
            // Returns false before the transform exists. Otherwise the corners are taken 100
            // pixels beyond each canvas edge and mapped back into view space, so rotation is
            // respected.
            if (GeneralTransform == null)
                return false;
            List<Point2D> viewPolygon = new List<Point2D>();
            Point a = new Point(-100, -100);
            a = GeneralTransform.Inverse.Transform(a);
            Point b = new Point(mapCanvas.ActualWidth + 100, mapCanvas.ActualHeight + 100);
            b = GeneralTransform.Inverse.Transform(b);
            Point d = new Point(-100, mapCanvas.ActualHeight + 100);
            d = GeneralTransform.Inverse.Transform(d);
            Point c = new Point(mapCanvas.ActualWidth + 100, -100);
            c = GeneralTransform.Inverse.Transform(c);
            // Added as top-left, top-right, bottom-right and bottom-left, then closed on the first
            // corner, so the edges follow the perimeter without crossing.
            viewPolygon.Add(new Point2D(a.X, a.Y));
            viewPolygon.Add(new Point2D(c.X, c.Y));
            viewPolygon.Add(new Point2D(b.X, b.Y));
            viewPolygon.Add(new Point2D(d.X, d.Y));
            viewPolygon.Add(new Point2D(a.X, a.Y));
            if (WelnoTor.WelnoTor.pointInPoly2(p, viewPolygon))
                return true;
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template parts are fetched by name. mapPanel shares imageCache and gets a reference
            // back to this map.
            base.OnApplyTemplate();
            mapCanvas = GetTemplateChild(ElementMapCanvas) as Canvas;
            mapPanel = GetTemplateChild(ElementMapPanel) as MapPanel;
            mapPanel.Cache = imageCache;
            mapPanel.ParentMap = this;

            logoImage = GetTemplateChild(ElementLogoImage) as Image;
            logoImage.SetBinding(VisibilityProperty, new Binding { Path = new PropertyPath("BrandVisible"), Source = this, Converter = new System.Windows.Controls.BooleanToVisibilityConverter() });
            // A logo that finished downloading before the template was applied is shown right
            // away.
            if (brandLogo != null && !brandLogo.IsDownloading)
            {
                logoImage.Source = brandLogo;
            }

            copyrightLabel = GetTemplateChild(ElementCopyrightLabel) as Label;
            copyrightLabel.SetBinding(VisibilityProperty, new Binding { Path = new PropertyPath("CopyrightVisible"), Source = this, Converter = new System.Windows.Controls.BooleanToVisibilityConverter() });
            copyrightLabel.SetBinding(ContentControl.ContentProperty, new Binding { Path = new PropertyPath("CopyrightText"), Source = this });

            coordLabel = GetTemplateChild(ElementCoordLabel) as Label;
            coordLabel.SetBinding(VisibilityProperty, new Binding { Path = new PropertyPath("CoordsVisible"), Source = this, Converter = new System.Windows.Controls.BooleanToVisibilityConverter() });
            coordLabel.SetBinding(ContentControl.ContentProperty, new Binding { Path = new PropertyPath("CoordsText"), Source = this });
            // Layers are added to the canvas in this order, so with equal ZIndex the later ones
            // (search, then overlay) draw above the earlier ones. The route layer is only added
            // when one exists.
            mapCanvas.Children.Add(_geoObjectLayer);
            _geoObjectLayer.AddToMap(this);

            if (_routeObject != null)
            {
                mapCanvas.Children.Add(_routeObject);
                _routeObject.AddToMap(this);
            }

            mapCanvas.Children.Add(_searchLayer);
            _searchLayer.AddToMap(this);

            mapCanvas.Children.Add(_overlayLayer);
            _overlayLayer.AddToMap(this);

            // The position marker and the optional coordinate text live in the overlay layer, the
            // last layer added.
            _overlayLayer.GeoObjectList.Add(_positionMarker);
            if (_pointCoordText != null)
            {
                _overlayLayer.GeoObjectList.Add(_pointCoordText);
            }

            // Load runs last so that mapCanvas and mapPanel are already available to it.
            Load();
        }

        private void LoadbingMapsControl()
        {
            // Same condition as in Load, plus no existing control, so at most one hidden control
            // exists at a time.
            if (UseSession && BingSessionKey == null && bingMapControl == null && BingMapsKey != "")
            {
                try
                {
                    // A hidden Bing Maps WPF map is used only to obtain a session key. Its
                    // credentials callback stores the key and re-enters Load.
                    bingMapControl = new Microsoft.Maps.MapControl.WPF.Map();
                    bingMapControl.CredentialsProvider = new ApplicationIdCredentialsProvider(BingMapsKey);
                    bingMapControl.Visibility = System.Windows.Visibility.Hidden;
                    bingMapControl.LoadingError += BingMapControl_LoadingError;
                    bingMapControl.CredentialsProvider.GetCredentials((Microsoft.Maps.MapControl.WPF.Credentials c) =>
                    {
                        BingSessionKey = c.ApplicationId;
                        Load();
                    });
                    // Needs mapCanvas from OnApplyTemplate. If it is still null, the exception
                    // path disposes the new control.
                    mapCanvas.Children.Add(bingMapControl);
                }
                catch (Exception ) {
                    // On failure the partly built control is disposed and cleared, so a later Load
                    // call can try again.
                    if (bingMapControl != null)
                        bingMapControl.Dispose();
                    bingMapControl = null;
                }
            }
        }
        private void BingMapControl_LoadingError(object sender, LoadingErrorEventArgs e)
        {
            // A loading error after the session key was obtained is ignored. Before that, the
            // control is disposed and cleared so a later Load call can create a new one.
            if (_bingSessionKey == null)
            {
                bingMapControl.Dispose();
                bingMapControl = null;
            }
        }
        /// <summary>
        /// Raised from OnRenderSizeChanged with null event args after any re-centring, whether or
        /// not the map could be re-centred.
        /// </summary>
        public event EventHandler RenderSizeChanged;
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (SelectedMapLayer != null && mapCanvas != null)
            {
                // The centre of the previous size is taken through pixel, view and Mercator space
                // and clamped. The map is then re-centred on it after the viewport update, keeping
                // the same point in the middle across a resize.
                Point2D positionBeforeSizeChange = CheckWorldPixel(ViewToMercator(PixelToView(new Point2D(sizeInfo.PreviousSize.Width / 2, sizeInfo.PreviousSize.Height / 2))));
                UpdateViewport();
                MoveTo(positionBeforeSizeChange);
            }
            if (RenderSizeChanged != null)
            {
                RenderSizeChanged(this, null);
            }
        }
    }
}
