using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using WelnoTor;
using PELLERIX.Maps.GeoObjects;
using PELLERIX.Maps.UserControls.Maps;
using GeoJSON.Net.Geometry;
using GeoJSON.Net.Geometry.Extensions;

namespace PELLERIX.Maps
{
    /// <summary>
    /// Map-Klasse als Basis für interaktive und nicht-interaktive Karten
    /// </summary>
    [TemplatePart(Name = ElementMapCanvas, Type = typeof(Canvas))]
    [TemplatePart(Name = ElementMapPanel, Type = typeof(MapPanel))]
    [TemplatePart(Name = ElementLogoImage, Type = typeof(Image))]
    [TemplatePart(Name = ElementCopyrightLabel, Type = typeof(Label))]
    [TemplatePart(Name = ElementCoordLabel, Type = typeof(Label))]
    [ContentProperty("GeoObjectList")]
    public partial class Map : Control, IDisposable
    {
        /// <summary>
        /// These names must match the element names in the control template, because the
        /// TemplatePart attributes on the class refer to the same constants.
        /// </summary>
        private const string ElementMapCanvas = "PART_MapCanvas";
        private const string ElementLogoImage = "PART_LogoImage";
        private const string ElementCopyrightLabel = "PART_CopyrightLabel";
        private const string ElementCoordLabel = "PART_CoordLabel";
        private const string ElementMapPanel = "PART_MapPanel";

        /// <summary>
        /// Looks a string up in the application-wide resources and falls back step by step: first
        /// the resource itself, then the given fallback, and last the key.
        /// </summary>
        internal static string GetStringResource(string key, string? fallback = null)
        {
            // The ResourceDictionary indexer gives null for an unknown key, which moves the lookup
            // on to the fallback. A resource that exists but is not a string makes the cast below
            // throw InvalidCastException.
            if (Application.Current.Resources[key] != null)
            {
                return (string)Application.Current.Resources[key];
            }
            if (fallback != null)
            {
                return fallback;
            }
            // Example: for key "Foo" with no such resource and no fallback, the result is "Foo",
            // so a missing text shows its key instead of an empty label.
            return key;
        }

        #region Template Parts

        /// <summary>
        /// Template part fields stay nullable; ObjectCanvas, GeneralTransform and MapPanel hand
        /// null straight through, so every caller must check for it.
        /// </summary>
        private Canvas? mapCanvas;

        internal Canvas? ObjectCanvas
        {
            get { return mapCanvas; }
        }

        internal Transform? GeneralTransform
        {
            // Gives the panel's own RenderTransform object, not a copy, or null while there is no
            // panel.
            get { return mapPanel?.RenderTransform; }
        }

        private Image? logoImage;
        private Label? copyrightLabel;
        private Label? coordLabel;
        private MapPanel? mapPanel;

        internal MapPanel? MapPanel
        {
            get { return mapPanel; }
        }
        #endregion


        #region Dependency Properties

        public static readonly DependencyProperty BrandVisibleProperty = DependencyProperty.Register("BrandVisible", typeof(bool), typeof(Map), new PropertyMetadata(true, HideControlsPropertyChanged));
        /// <summary>
        /// Makes the map's brand (logo) visible or invisible
        /// </summary>
        [Category("Maps")]
        public bool BrandVisible
        {
            get { return (bool)GetValue(BrandVisibleProperty); }
            set { SetValue(BrandVisibleProperty, value); }
        }


        public static readonly DependencyProperty CoordsVisibleProperty = DependencyProperty.Register("CoordsVisible", typeof(bool), typeof(Map), new PropertyMetadata(true, HideControlsPropertyChanged));
        /// <summary>
        /// Makes the map's coordinates visible or invisible
        /// </summary>
        [Category("Maps")]
        public bool CoordsVisible
        {
            get { return (bool)GetValue(CoordsVisibleProperty); }
            set { SetValue(CoordsVisibleProperty, value); }
        }


        public static readonly DependencyProperty CopyrightVisibleProperty = DependencyProperty.Register("CopyrightVisible", typeof(bool), typeof(Map), new PropertyMetadata(true, HideControlsPropertyChanged));
        /// <summary>
        /// Makes the map's copyright line visible or invisible
        /// </summary>
        [Category("Maps")]
        public bool CopyrightVisible
        {
            get { return (bool)GetValue(CopyrightVisibleProperty); }
            set { SetValue(CopyrightVisibleProperty, value); }
        }

        internal static readonly DependencyProperty CopyrightTextProperty = DependencyProperty.Register("CopyrightText", typeof(string), typeof(Map), new PropertyMetadata(null, CopyrightTextPropertyChanged));
        /// <summary>
        /// Der Copyright-Text
        /// </summary>
        internal string CopyrightText
        {
            get { return (string)GetValue(CopyrightTextProperty); }
            set { SetValue(CopyrightTextProperty, value); }
        }

        internal static readonly DependencyProperty CoordsTextProperty = DependencyProperty.Register("CoordsText", typeof(string), typeof(Map), new PropertyMetadata(null, CoordsTextPropertyChanged));
        /// <summary>
        /// Der Text für die Koordinaten
        /// </summary>
        internal string CoordsText
        {
            get { return (string)GetValue(CoordsTextProperty); }
            set { SetValue(CoordsTextProperty, value); }
        }

        /// <summary>
        /// Steuert die Sperre des Nutzerinputs
        /// </summary>
        public static DependencyProperty EnableInputProperty = DependencyProperty.Register("EnableInput", typeof(bool), typeof(Map), new PropertyMetadata(true));
        /// <summary>
        /// Disables user input
        /// </summary>
        [Category("Maps")]
        public bool EnableInput
        {
            // EnableInput, EnableHoverInfo, EnableSelection, EnableEdit and EnableContextMenu all
            // default to true, so every interaction is on until a flag is cleared.
            get { return (bool)GetValue(EnableInputProperty); }
            set { SetValue(EnableInputProperty, value); }
        }

        /// <summary>
        /// Schaltet Infos zu Hover-Objekten ein/aus
        /// </summary>
        public static readonly DependencyProperty EnableHoverInfoProperty = DependencyProperty.Register("EnableHoverInfo", typeof(bool), typeof(Map), new PropertyMetadata(true));
        /// <summary>
        /// Disables hoverip-ups
        /// </summary>
        [Category("Maps")]
        public bool EnableHoverInfo
        {
            get { return (bool)GetValue(EnableHoverInfoProperty); }
            set { SetValue(EnableHoverInfoProperty, value); }
        }

        /// <summary>
        /// Schaltet die Selektion von Objekten ein und aus
        /// </summary>
        public static readonly DependencyProperty EnableSelectionProperty = DependencyProperty.Register("EnableSelection", typeof(bool), typeof(Map), new PropertyMetadata(true));
        /// <summary>
        /// Disables selection of objects.
        /// </summary>
        [Category("Maps")]
        public bool EnableSelection
        {
            get { return (bool)GetValue(EnableSelectionProperty); }
            set { SetValue(EnableSelectionProperty, value); }
        }

        /// <summary>
        /// Schaltet die Editierbarkeit von Objekten ein und aus
        /// </summary>
        public static DependencyProperty  EnableEditProperty = DependencyProperty.Register("EnableEdit", typeof(bool), typeof(Map), new PropertyMetadata(true));
        /// <summary>
        /// Disables editing of selected objects 
        /// </summary>
        [Category("Maps")]
        public bool EnableEdit
        {
            get { return (bool)GetValue(EnableEditProperty); }
            set { SetValue(EnableEditProperty, value); }
        }

        /// <summary>
        /// Schaltet das Kontextmenu ein/aus
        /// </summary>
        public static readonly DependencyProperty EnableContextMenuProperty = DependencyProperty.Register("EnableContextMenu", typeof(bool), typeof(Map), new PropertyMetadata(true));
        /// <summary>
        /// Disables the context menu
        /// </summary>
        [Category("Maps")]
        public bool EnableContextMenu
        {
            get { return (bool)GetValue(EnableContextMenuProperty); }
            set { SetValue(EnableContextMenuProperty, value); }
        }


        /// <summary>
        /// Wenn aktiv, wird bei Klick auf die Karte automatisch die zugehörige
        /// Adresse per Reverse-Geocoding bestimmt
        /// </summary>
        public static readonly DependencyProperty EnableAutoReverseGeocodeProperty = DependencyProperty.Register("EnableAutoReverseGeocode", typeof(bool), typeof(Map), new PropertyMetadata());
        /// <summary>
        /// Its metadata gives no default value, so WPF uses the bool default and this flag starts
        /// as false, unlike the other Enable flags.
        /// </summary>
        public bool EnableAutoReverseGeocode
        {
            get { return (bool)GetValue(EnableAutoReverseGeocodeProperty); }
            set { SetValue(EnableAutoReverseGeocodeProperty, value); }
        }

        #endregion Dependency Properties


        /// <summary>
        /// Static, so a value set through any map instance is the value for all of them.
        /// </summary>
        public static string BingMapsKey { get => _bingKey; set => _bingKey = value; }
        private static string _bingKey = @"YOUR_BING_MAPS_KEY";
        /// <summary>
        /// Unlike the keys, this flag belongs to each instance and starts as true.
        /// </summary>
        public bool UseSession { get => _useSession; set => _useSession = value; }
        private bool _useSession = true;
        /// <summary>
        /// Only this class can write the session key; it starts as an empty string.
        /// </summary>
        public static string BingSessionKey { get => _bingSessionKey; private set => _bingSessionKey = value; }
        private static string _bingSessionKey = "";

        /// <summary>
        /// Each entry pairs a short style code with a URL pattern holding the placeholders {0} and
        /// {1}. Only the first entry passes the third argument as true.
        /// </summary>
        static MapTileStyle[] mapStyles = [
            new MapTileStyle("r", "https://{0}.www.bing.com/maps/Route/h{1}?dir=0&lbl=l1&stl=h&shading=hill&n=z&$cp&$ms&$imo&$ty&$xd",true),
            new MapTileStyle("h", "https://{0}.www.bing.com/maps/Aerial/h{1}?g=1&prx=1"),
            new MapTileStyle("a", "https://ak.dynamic.t{0}.tiles.virtualearth.net/comp/ch/{1}?mkt=en-us&it=A&shading=hill&n=z"),
            new MapTileStyle("s", "https://t{0}.ssl.ak.dynamic.tiles.virtualearth.net/comp/ch/{1}?mkt=en-us&it=A&shading=hill&n=z"),
            new MapTileStyle("at", "https://t{0}.tiles.virtualearth.net/tiles/at{1}?g=1")
            ];

        /// <summary>
        /// MapCulture and MapRegion are public static fields, not properties, start empty and are
        /// shared by every map.
        /// </summary>
        public static string MapCulture = "";
        public static string MapRegion = "";

        /// <summary>
        /// Backing fields for the static key properties below; all keys are shared by every map in
        /// the process.
        /// </summary>
        private static string _mapQuestKey = "YOUR_MAPQUEST_KEY";
        private static string _geofabrikKey = "";
        private static string _geofabrikSearchKey = "";
        private static string _googleApiKey = "";
        private static string _azureMapsKey = "";

        public static string MapQuestKey { get => _mapQuestKey; set => _mapQuestKey = value; }
        public static string GeoFabrikKey { get => _geofabrikKey; set => _geofabrikKey = value; }
        public static string GeoFabrikSearchKey { get => _geofabrikSearchKey; set => _geofabrikSearchKey = value; }
        public static string GoogleApiKey { get => _googleApiKey; set => _googleApiKey = value; }
        public static string AzureMapsApiKey { get => _azureMapsKey; set => _azureMapsKey = value; }

        /// <summary>
        /// The square runs from -R to R on both axes (R = 180), the full Mercator world in the
        /// degree-like units of MercatorToView, with the origin in the middle.
        /// </summary>
        public static WelnoTor.Box2D QuadBox = new(-WelnoTor.Coord2.R, -WelnoTor.Coord2.R, WelnoTor.Coord2.R, WelnoTor.Coord2.R);

        /// <summary>
        /// Holds the cache behind the Caching property.
        /// </summary>
        private ImageCache imageCache;

        #region Callers
        /// <summary>
        /// Mouse tracking state is internal, so other classes of the assembly can read and change
        /// it.
        /// </summary>
        internal bool _mouseDown = false;
        internal WelnoTor.Point2D mouseStartPos;
        internal WelnoTor.Point2D rightMouseStartPos;
        internal WelnoTor.Point2D mouseStart = new();      // Der Anfangsklickpunkt
        internal WelnoTor.Point2D currentMousePos;
        internal long mouseStartTime;
        /// <summary>
        /// Worked number: 1,000,000 units of 100 ns are 100,000,000 ns, which is 0.1 s.
        /// </summary>
        internal const long MouseClickTimeout = 1000000L;     // Mausklickzeit in 100 ns ~ 0,1 s
        /// <summary>
        /// Starts at zero.
        /// </summary>
        private long lastUpdate = 0;

        /// <summary>
        /// Reads and writes go straight to the image cache, so this setting lives in the cache, not
        /// in a dependency property of the control.
        /// </summary>
        public MapCaching Caching
        {
            get { return imageCache.Caching; }
            set { imageCache.Caching = value; }
        }

        public static readonly DependencyProperty CurrentMouseActionProperty;
        /// <summary>
        /// Der aktuelle Mausmodus. Darüber werden auch Interaktionsmodi geregelt.
        /// </summary>
        [Category("Maps")]
        public MouseAction CurrentMouseAction       // CurrentMouseAction-Eigenschaft
        {
            get { return (MouseAction)GetValue(CurrentMouseActionProperty); }
            set { SetValue(CurrentMouseActionProperty, value); }
        }

        /// <summary>
        /// A read-only dependency property: anyone can read the geographic mouse position, but only
        /// code of this assembly can set it through the key.
        /// </summary>
        internal static readonly DependencyPropertyKey CurrentMousePosGeoPropertyKey;
        /// <summary>
        /// Die geografische Mausposition
        /// </summary>
        [Category("Maps")]
        public WelnoTor.Point2D CurrentMousePosGeo       // CurrentMousePosGeo-Eigenschaft
        {
            get {
                return (WelnoTor.Point2D)GetValue(CurrentMousePosGeoPropertyKey.DependencyProperty);
            }
            internal set { SetValue(CurrentMousePosGeoPropertyKey, value); }
        }

        /// <summary>
        /// The key is private, so only Map itself can replace the layer configuration.
        /// </summary>
        private static readonly DependencyPropertyKey MapLayerConfigPropertyKey;
        /// <summary>
        /// Die Quellkonfiguration des Kartendienstes
        /// </summary>
        [Category("Maps")]
        public MapLayerConfig MapLayerConfig     // MapLayerConfig-Eigenschaft
        {
            get { return (MapLayerConfig)GetValue(MapLayerConfigPropertyKey.DependencyProperty); }
            private set { SetValue(MapLayerConfigPropertyKey, value); }
        }

        public static readonly DependencyProperty SelectedMapLayerProperty;
        /// <summary>
        /// Der ausgewählte Kartenkachel-Provider
        /// </summary>
        [Category("Maps")]
        public MapLayer SelectedMapLayer  // SelectedMapLayer-Eigenschaft
        {
            get { return (MapLayer)GetValue(SelectedMapLayerProperty); }
            set { SetValue(SelectedMapLayerProperty, value); }
        }



        /// <summary>
        /// Raised from outside this view of the class; handlers must allow it to be null when
        /// nobody subscribes.
        /// </summary>
        public event EventHandler? MapLayerInitialized;     // Event zur Signalisierung des Bingmap-Kachelproviders, nötig aufgrund Asynchronizität der Kartenschicht-Erzeugung

        /// <summary>
        /// Both flags start as false.
        /// </summary>
        private bool internalZoomUpdate = false;
        private bool dontUpdateViewport = false;

        public static readonly DependencyProperty ZoomLevelProperty;
        /// <summary>
        /// der aktuelle Zoomlevel
        /// </summary>
        [Category("Maps")]
        public double ZoomLevel     // ZoomLevel-Eigenschaft
        {
            get { return (double)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        /// <summary>
        /// A separate dependency property from ZoomLevel, so the two zoom values are stored apart
        /// and can differ.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty;
        /// <summary>
        /// Der aktuelle exakte Zoomlevel
        /// </summary>
        [Category("Maps")]
        public double Zoom     // Zoom-Eigenschaft
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }


        public static readonly DependencyProperty MapAngleProperty;
        /// <summary>
        /// Dreht die Karte
        /// </summary>
        [Category("Maps")]
        public double MapAngle     // MapAngle-Eigenschaft
        {
            get { return (double)GetValue(MapAngleProperty); }
            set { SetValue(MapAngleProperty, value); }
        }


        /// <summary>
        /// Mittelpunkt der Karte in WebMercator-Meter
        /// </summary>
        public WelnoTor.Point2D MapCenter      // MapCenter-Eigenschaft
        {
            // Computed on every read, not stored: the control's pixel centre goes through
            // PixelToView, ViewToMercator and CheckWorldPixel. Example: an 800×600 control starts
            // from pixel (400, 300). Before layout ActualWidth and ActualHeight are 0, so the
            // start point is (0, 0).
            get { return CheckWorldPixel(ViewToMercator(PixelToView(new WelnoTor.Point2D(ActualWidth / 2d, ActualHeight / 2d)))); }
            // Setting the centre moves the map through MoveTo, so a later read gives the
            // recomputed centre, not the value that was assigned.
            set { MoveTo(value); }
        }

        private bool internSetMapCenter;
        public static readonly DependencyProperty MapCenterGeoProperty;
        /// <summary>
        /// Mittelpunkt der Karte in geogr. Länge und Breite, -PI bis PI
        /// </summary>
        [Category("Maps")]
        [TypeConverter(typeof(Point2DConverter))]
        public WelnoTor.Point2D MapCenterGeo      // MapCenterGeo-Eigenschaft
        {
            get
            {

                return (WelnoTor.Point2D)GetValue(MapCenterGeoProperty);
            }
            set { SetValue(MapCenterGeoProperty, value); }
        }

        /// <summary>
        /// A map control of the WPF map library, held next to this control's own panel.
        /// </summary>
        private Microsoft.Maps.MapControl.WPF.Map bingMapControl;
        private WelnoTor.Point2D ContextPosition;


        /// <summary>
        /// Der Tooltip für die Positionskoordinaten
        /// </summary>
        public PointObject? PointCoordText      // PointCoordText-Eigenschaft
        {
            get { return _pointCoordText; }
            set
            {
                // Wenn schon geladen: Entfernen des zugehörigen Kartenobjektes
                if (IsLoaded && _pointCoordText != null && _overlayLayer.GeoObjectList.Contains(_pointCoordText))
                {
                    _overlayLayer.GeoObjectList.Remove(_pointCoordText);
                }
                // Neu setzen
                _pointCoordText = value;
                // Zeichnen, wenn schon geladen
                if (IsLoaded && _pointCoordText != null && !_overlayLayer.GeoObjectList.Contains(_pointCoordText))
                {
                    _overlayLayer.GeoObjectList.Add(_pointCoordText);
                }
            }
        }
        private PointObject? _pointCoordText;

        /// <summary>
        /// Only a getter, so outside code can read the marker but not replace it.
        /// </summary>
        public PositionMarker? PositionMarker { get => _positionMarker; }
        private PositionMarker? _positionMarker;


        /// <summary>
        /// A plain settable field, which can stay null when no elevation source is given.
        /// </summary>
        public IElevationProvider? Elevation { get => _elevation; set => _elevation = value; }
        private IElevationProvider? _elevation;
        #endregion Callers


        #region Event Handlers

        private DispatcherTimer timer;


        #endregion Event Handlers


        #region Static Methods

        /// <summary>
        /// Static with a default of 13, so one value holds for every map.
        /// </summary>
        public static int ShowEditPointsZoomLevel { get => _ShowEditPointsZoomLevel; set => _ShowEditPointsZoomLevel = value; }
        private static int _ShowEditPointsZoomLevel = 13;

        #endregion Static Methods

        /// <summary>
        /// Plain fields for the logo image and the timer; neither is a dependency property.
        /// </summary>
        BitmapImage brandLogo;

        /// <summary>
        /// Hilfsvariable, um ein wiederholtes Aktualisieren zu verhindern
        /// </summary>
        private DispatcherOperation? updateCopyrightOp;

        /// <summary>
        /// initialized belongs to each map, while initializeThread is static, so one Task is shared
        /// by all instances.
        /// </summary>
        private bool initialized = false;
        private static Task initializeThread;

        /// <summary>
        /// Public static switches, all false by default and shared by every map.
        /// </summary>
        public static bool AddOSM = false;
        public static bool AddGoogle = false;
        public static bool AddAzure = false;
        public static bool AddThunderforest = false;
        #region Verschiedenes

        // für die initiale Positionierung uf die Startposition
        private double? initMoveToZoomLevel = null;
        /// <summary>
        /// All three start as null; initMoveToZoomLevel, initMoveToPoint and initZoomTo keep a
        /// requested position or box until they are used, and moveToOperation holds a queued
        /// dispatcher call.
        /// </summary>
        private WelnoTor.Point2D? initMoveToPoint = null;
        private DispatcherOperation? moveToOperation;
        private WelnoTor.Box2D? initZoomTo = null;

        #endregion Verschiedenes


        #region Shapes

        /// <summary>
        /// A public const is copied into every assembly that uses it, so changing it requires those
        /// assemblies to be rebuilt.
        /// </summary>
        public const string GPXExtensionNamespace = "https://www.gpxext.example/GPXExtension";

        private GeoObjectLayer? _searchLayer;

        public static readonly DependencyProperty SelectedSearchResultProperty;
        /// <summary>
        /// Flag paired with SelectedSearchResultProperty; SelectedSearchResultZoomTo starts as
        /// false.
        /// </summary>
        private bool inSetSelectedSearchResult;
        public static readonly DependencyProperty SelectedSearchResultZoomToProperty = DependencyProperty.Register("SelectedSearchResultZoomTo", typeof(bool), typeof(Map), new PropertyMetadata(false));

        /// <summary>
        /// Flag über Suchanfrage-Fortschritt
        /// </summary>
        internal static readonly DependencyPropertyKey IsSearchingPropertyKey = DependencyProperty.RegisterReadOnly(nameof(IsSearching), typeof(bool), typeof(Map), new PropertyMetadata(false, (d, e) =>
        {
            // Copies the new value both ways, so SearchResultVisible becomes true when a search
            // starts and false when it ends. A later direct set of SearchResultVisible still holds
            // until IsSearching changes again.
            if (d is Map map) map.SearchResultVisible = (bool)e.NewValue;
        }));

        /// <summary>
        /// The metadata takes only a callback, so SearchResultVisible starts as the bool default
        /// false.
        /// </summary>
        public static DependencyProperty SearchResultVisibleProperty = DependencyProperty.Register("SearchResultVisible", typeof(bool), typeof(Map), new PropertyMetadata(SearchResultVisiblePropertyChanged));
        #endregion Shapes

        #region Commands

        /// <summary>
        /// One field per command; they hold ICommand instances behind command properties and start
        /// as null here.
        /// </summary>
        private ICommand newShapePointCommand;
        private ICommand newPushpinCommand;
        private ICommand newTextPointCommand;
        private ICommand newImagePointCommand;
        private ICommand newSignCommand;
        private ICommand newCircleCommand;
        private ICommand newLineCommand;
        private ICommand newPolygonCommand;
        private ICommand newRouteNetworkCommand;
        private ICommand addRoutePointCommand;
        private ICommand deleteObjectCommand;
        private ICommand deleteLinePointCommand;
        private ICommand splitLineCommand;
        private ICommand setTunnelCommand;
        private ICommand setSprintCommand;
        private ICommand setHillCommand;
        private ICommand deleteRangeCommand;
        private ICommand deleteRoutePointCommand;
        private ICommand takeSearchPointCommand;
        private ICommand useSearchPointForRoutingCommand;
        private ICommand addRouteSegmentCommand;
        private ICommand deleteRouteNetworkPointCommand;
        private ICommand addRoutingSegmentCommand;
        private ICommand toLineObjectCommand;
        private ICommand toRouteSegmentCommand;
        private ICommand setStartRoutePointCommand;
        private ICommand setEndRoutePointCommand;
        private ICommand searchLocationsCommand;
        private ICommand reverseLineCommand;
        private ICommand simplifyLineCommand;
        private ICommand rasterizeLineCommand;
        private ICommand writeHeightDataInNewLineCommand;
        private ICommand undoCommand;
        private ICommand clearUndoQueueCommand;
        private ICommand clearMapCommand;
        private ICommand endRoutingCommand;
        private ICommand routeCommand;
        private ICommand zoomInCommand;
        private ICommand zoomOutCommand;
        private ICommand addLegCommand;
        private ICommand deleteLegCommand;

        #endregion Commands
        #region Commands
        private ICommand zoomToObjectCommand;

        #endregion Commands
        #region Routed Events

        // user wants to create an object for a new position
        public static readonly RoutedEvent NewGeoObjectEvent = EventManager.RegisterRoutedEvent("NewGeoObject", RoutingStrategy.Bubble, typeof(RoutedNewGeoObjectEventHandler), typeof(MapPanel));
        /// <summary>
        /// These routed events bubble and are registered with MapPanel as owner type, not Map.
        /// </summary>
        public static readonly RoutedEvent DeleteGeoObjectEvent = EventManager.RegisterRoutedEvent("DeleteGeoObject", RoutingStrategy.Bubble, typeof(RoutedDeleteGeoObjectEventHandler), typeof(MapPanel));
        /// <summary>
        /// Registered under the name "NewPosition", which differs from the field name.
        /// </summary>
        public static readonly RoutedEvent SetObjectPositionEvent = EventManager.RegisterRoutedEvent("NewPosition", RoutingStrategy.Bubble, typeof(RoutedSetObjectPositionEventHandler), typeof(MapPanel));

        #endregion

        /// <summary>
        /// UseWalkingMode, UseShortestWay and EnableAutoLineJoin carry no default in their
        /// metadata, so all start as false.
        /// </summary>
        public static DependencyProperty UseWalkingModeProperty = DependencyProperty.Register("UseWalkingMode", typeof(bool), typeof(Map), new PropertyMetadata());
        public static DependencyProperty UseShortestWayProperty = DependencyProperty.Register("UseShortestWay", typeof(bool), typeof(Map), new PropertyMetadata());

        /// <summary>
        /// Internal, so other classes of the assembly can read and set it; it starts as null.
        /// </summary>
        internal PELLERIX.Maps.GeoObjects.ShapeObject networkRoutingStart;

        /// <summary>
        /// Both layer fields are nullable and start as null.
        /// </summary>
        private GeoObjectLayer? _geoObjectLayer;
        private GeoObjectLayer? _overlayLayer;

        public static DependencyProperty EnableAutoLineJoinProperty = DependencyProperty.Register("EnableAutoLineJoin", typeof(bool), typeof(Map), new PropertyMetadata());


        #region Hover/selected object

        /// <summary>
        /// Guard flag for SelectedObject changes, public as a dependency property and false by
        /// default. While it is true, changing SelectedObject raises no event.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectWZProperty = DependencyProperty.Register("SelectedObjectWZ", typeof(bool), typeof(Map), new PropertyMetadata());
        private bool internSelectedObject = false;

        /// <summary>
        /// SelectedObject starts as null. The callback reads the guard first, so a handler that
        /// sets SelectedObject again while SelectedObjectChanged is running updates the value
        /// without raising a nested event.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(GeoObject), typeof(Map), new PropertyMetadata(null, (d, e) =>
        {
            if (d is Map map)
            {
                if (map.SelectedObjectWZ)
                    return;

                // Both flags are set before the event and cleared in finally, so an exception
                // thrown by a handler cannot leave the guard switched on.
                map.internSelectedObject = true;
                try
                {
                    map.SelectedObjectWZ = true;
                    // Passes old and new values cast with as, so a value that is not a GeoObject
                    // arrives as null.
                    map.RaiseEvent(new MapEventArgs(SelectedObjectChangedEvent, map, e.OldValue as GeoObject, e.NewValue as GeoObject));
                }
                finally
                {
                    map.SelectedObjectWZ = false;
                    map.internSelectedObject = false;
                }
            }
        }));

        /// <summary>
        /// Static fields initialize in text order, but the callback above only reads this field
        /// when a value changes, after static setup is done, so the order of the two declarations
        /// does not matter.
        /// </summary>
        public static readonly RoutedEvent SelectedObjectChangedEvent = EventManager.RegisterRoutedEvent("SelectedObjectChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<GeoObject>), typeof(MapPanel));


        /// <summary>
        /// Internal, null by default and without a change callback.
        /// </summary>
        internal static readonly DependencyProperty HoverObjectProperty = DependencyProperty.Register("HoverObject", typeof(GeoObject), typeof(Map), new PropertyMetadata(null));
        #endregion

        /// <summary>
        /// Counter starting at zero, kept apart from the LoadingHeightData flag, which starts as
        /// false.
        /// </summary>
        private int runningHeightDataRequests = 0;
        public static readonly DependencyProperty LoadingHeightDataProperty = DependencyProperty.Register("LoadingHeightData", typeof(bool), typeof(Map), new PropertyMetadata(false));

        /// <summary>
        /// Private backing field for handlers of a height data event; it is null while no handler
        /// is attached.
        /// </summary>
        private EventHandler? _heightDataLoaded;
        #region restore/serialize

        /// <summary>
        /// Plain bool that starts as false.
        /// </summary>
        private bool inRestore;
        #endregion

    }
}
