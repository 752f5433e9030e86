/*
 * Represents one map point whose position is held in three coordinate forms at once: geographic
 * Point, Mercator PointMercator and UTM PointUTM. Property-changed callbacks keep these three in
 * step, sharing the internPointChange flag so they do not re-enter each other, and pass earlier
 * values to StoreValue for undo, which DoRestore writes back. After AddedToMap hooks the map's
 * preview mouse events, a press over the point selects it in its network, route or the map, and
 * mouse moves drag it in view space. The release then finishes the move: it sets the elevation,
 * stores an undo step, notifies parent routes or networks and can join the point to a touching
 * network vertex. The point also converts to and from "POINT(x y)" text and GeoJSON.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using WelnoTor;
using Point = System.Windows.Point;

namespace PELLERIX.Maps.GeoObjects
{
    public abstract class PointObject : GeoObject
    {
        #region Props

        #region Fill
        /// <summary>
        /// Changing Fill passes the previous brush to StoreValue under the Fill key, which
        /// DoRestore reads back; AffectsRender makes the change trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(System.Windows.Media.Brush), typeof(PointObject),
            new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Yellow, FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback((o, e) => { (o as PointObject).StoreValue(UndoProperties.Fill, (Brush)e.OldValue); })));

        [System.ComponentModel.Category("Maps")]
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
        #endregion

        #region HoverFill
        /// <summary>
        /// Same undo pattern as Fill, under the HoverFill key.
        /// </summary>
        public static readonly DependencyProperty HoverFillProperty =
            DependencyProperty.Register("HoverFill", typeof(System.Windows.Media.Brush), typeof(PointObject),
            new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Lime, FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback((o, e) => { (o as PointObject).StoreValue(UndoProperties.HoverFill, (Brush)e.OldValue); })));

        [System.ComponentModel.Category("Maps")]
        public Brush HoverFill
        {
            get { return (Brush)GetValue(HoverFillProperty); }
            set { SetValue(HoverFillProperty, value); }
        }
        #endregion

        #region SelectedFill
        /// <summary>
        /// Records the old brush under the SelectedFill key, which DoRestore below does not read.
        /// </summary>
        public static readonly DependencyProperty SelectedFillProperty =
            DependencyProperty.Register("SelectedFill", typeof(System.Windows.Media.Brush), typeof(PointObject),
            new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback((o, e) => { (o as PointObject).StoreValue(UndoProperties.SelectedFill, e.OldValue); })));

        [System.ComponentModel.Category("Maps")]
        public Brush SelectedFill
        {
            get { return (Brush)GetValue(SelectedFillProperty); }
            set { SetValue(SelectedFillProperty, value); }
        }
        #endregion

        #region Point
        /// <summary>
        /// Geographic position: X is longitude and Y latitude (FromJSON maps them that way), Z is
        /// the elevation or NO_ELEVATION_VALUE. AffectsParentArrange makes the containing panel
        /// place the point again when it changes.
        /// </summary>
        public static readonly DependencyProperty PointProperty =
            DependencyProperty.Register("Point", typeof(WelnoTor.Point3D), typeof(PointObject),
            new FrameworkPropertyMetadata(default(WelnoTor.Point3D), FrameworkPropertyMetadataOptions.AffectsParentArrange,
            new PropertyChangedCallback((o, e) =>
            {
                var me = o as PointObject;
                // A change made by outside code derives all the other forms here. A change made
                // inside the PointMercator or PointUTM callbacks finds the flag already set, and
                // those callbacks do the deriving themselves.
                if (!me.internPointChange)
                {
                    var value = (WelnoTor.Point3D)e.NewValue;
                    // Set before the derived setters, so the PointMercator and PointUTM callbacks
                    // they trigger see the flag and skip, which avoids a loop back into Point.
                    me.internPointChange = true;
                    me.StoreValue(UndoProperties.Point, e.OldValue);
                    me.PointGeo2D = new WelnoTor.Point2D(value.X, value.Y);
                    me.PointMercator = WelnoTor.CoordConvert.geoToMercator(new WelnoTor.Point2D(value.X, value.Y));
                    // SetUTM also fixes UTMZone and, for a point on a LineObject, may set the
                    // line's zone.
                    me.SetUTM(value);
                    me.CalculateBoundingBox();
                    me.internPointChange = false;
                }
                // Raised outside the guard, so listeners hear every Point change, including those
                // made by the PointMercator and PointUTM callbacks.
                me.RaisePointChangedEvent((WelnoTor.Point3D)(e.OldValue), (WelnoTor.Point3D)(e.NewValue));
            })));

        [System.ComponentModel.TypeConverter(typeof(Point3DConverter))]
        [System.ComponentModel.Category("Maps")]
        public WelnoTor.Point3D Point
        {
            get { return (WelnoTor.Point3D)GetValue(PointProperty); }
            set { SetValue(PointProperty, value); }
        }
        #endregion

        #region OnPointChanged
        /// <summary>
        /// Bubbling routed event, so a containing element can handle moves of any child point.
        /// </summary>
        public static readonly RoutedEvent PointChangedEvent = EventManager.RegisterRoutedEvent("OnPointChanged", RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<WelnoTor.Point3D>), typeof(PointObject));

        public event RoutedPropertyChangedEventHandler<WelnoTor.Point3D> OnPointChanged
        {
            add { AddHandler(PointChangedEvent, value); }
            remove { RemoveHandler(PointChangedEvent, value); }
        }
        /// <summary>
        /// Wraps the old and new positions, which the caller takes straight from the property
        /// change.
        /// </summary>
        void RaisePointChangedEvent(WelnoTor.Point3D oldValue, WelnoTor.Point3D newValue)
        {
            RoutedPropertyChangedEventArgs<WelnoTor.Point3D> args = new RoutedPropertyChangedEventArgs<WelnoTor.Point3D>(oldValue, newValue, PointChangedEvent);
            RaiseEvent(args);
        }
        #endregion

        #region Point Mercator
        /// <summary>
        /// Mercator position: the drag code writes to it and the bounding box is built from it. It
        /// has no metadata options, so unlike Point it does not request a layout pass itself; the
        /// Point set inside its callback does.
        /// </summary>
        public static readonly DependencyProperty PointMercatorProperty =
                DependencyProperty.Register("PointMercator", typeof(WelnoTor.Point2D), typeof(PointObject),
               new FrameworkPropertyMetadata(default(WelnoTor.Point2D),
                   new PropertyChangedCallback((o, e) =>
                   {
                       var me = o as PointObject;
                       if (!me.internPointChange)
                       {
                           WelnoTor.Point2D value = (WelnoTor.Point2D)e.NewValue;
                           me.internPointChange = true;
                           // Stores the whole geographic Point, not the Mercator value, under the
                           // Point key, so an undo goes back through Point.
                           me.StoreValue(UndoProperties.Point, me.Point);
                           WelnoTor.Point2D geo = WelnoTor.CoordConvert.mercatorToGeo(value);
                           // Only X and Y come from the conversion, because a Point2D has no
                           // elevation; the existing Z is kept.
                           me.Point = new WelnoTor.Point3D(geo.X, geo.Y, me.Point.Z);
                           me.PointGeo2D = new WelnoTor.Point2D(geo.X, geo.Y);
                           // Recomputes the UTM values from the new geographic point; PointUTM's
                           // own callback skips, because the flag is set.
                           me.SetUTM(me.Point);
                           me.CalculateBoundingBox();
                           me.internPointChange = false;
                       }
                   })));


        [System.ComponentModel.TypeConverter(typeof(Point2DConverter))]
        [System.ComponentModel.Category("Maps")]
        public WelnoTor.Point2D PointMercator
        {
            get { return (WelnoTor.Point2D)GetValue(PointMercatorProperty); }
            set { SetValue(PointMercatorProperty, value); }
        }
        #endregion

        #region PointUTM
        /// <summary>
        /// UTM position whose X and Y are read in the zone held by UTMZone; Z is carried over as
        /// the elevation.
        /// </summary>
        public static readonly DependencyProperty PointUTMProperty =
             DependencyProperty.Register("PointUTM", typeof(WelnoTor.Point3D), typeof(PointObject),
             new PropertyMetadata(default(WelnoTor.Point3D),
                 new PropertyChangedCallback((o, e) =>
                 {
                     PointObject me = o as PointObject;
                     if (!me.internPointChange)
                     {
                         WelnoTor.Point3D value = (WelnoTor.Point3D)e.NewValue;
                         me.internPointChange = true;
                         me.StoreValue(UndoProperties.Point, me.Point);
                         // A point on a LineObject takes the line's zone when one is set, so all
                         // vertices of a line convert in the same zone.
                         if (me.ParentGeoObject != null)
                         {
                             if (me.ParentGeoObject is LineObject parent)
                             {
                                 if (parent.UTMZone != int.MinValue)
                                 {
                                     me.UTMZone = parent.UTMZone;
                                 }
                             }
                         }
                         // int.MinValue means no zone. Without a parent zone, or a zone set
                         // earlier by SetUTM on a Point change, the UTM values cannot be
                         // converted.
                         if (me.UTMZone == int.MinValue)
                         {
                             // The flag is cleared before the throw, so later Point or
                             // PointMercator changes still run their derivations.
                             me.internPointChange = false;
                             throw new Exception("No UTM Zone is set!");
                         }
                         me.PointUTM2D = new WelnoTor.Point2D(value.X, value.Y);

                         int zone = me.UTMZone;
                         // The zone is passed in because UTM X and Y only identify a place
                         // together with their zone.
                         WelnoTor.Point2D geo = WelnoTor.CoordConvert.UTMToGeo(new WelnoTor.Point2D(value.X, value.Y), zone);

                         // Elevation comes from the UTM value's Z, unlike the Mercator path, which
                         // keeps the old Z.
                         me.Point = new WelnoTor.Point3D(geo.X, geo.Y, value.Z);
                         me.PointGeo2D = new WelnoTor.Point2D(geo.X, geo.Y);
                         me.PointMercator = WelnoTor.CoordConvert.geoToMercator(new WelnoTor.Point2D(geo.X, geo.Y));
                         me.CalculateBoundingBox();
                         me.internPointChange = false;
                     }
                 })));

        [System.ComponentModel.TypeConverter(typeof(Point3DConverter))]
        [System.ComponentModel.Category("Maps")]
        public WelnoTor.Point3D PointUTM
        {
            get { return (WelnoTor.Point3D)GetValue(PointUTMProperty); }
            set { SetValue(PointUTMProperty, value); }
        }
        /// <summary>
        /// Derives UTMZone, PointUTM and PointUTM2D from a geographic point. Its callers set
        /// internPointChange first, so setting PointUTM here does not run that property's callback
        /// and convert back.
        /// </summary>
        void SetUTM(WelnoTor.Point3D geo)
        {
            int zone = int.MinValue;

            // The first point of a LineObject to get here fixes the line's zone from its own
            // position. Later points reuse that zone even if they lie in another one, which keeps
            // one zone per line.
            if (ParentGeoObject is LineObject parent)
            {
                if (parent.UTMZone == int.MinValue)
                {
                    parent.UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(geo);
                }

                zone = parent.UTMZone;
            }
            else
            {
                // A point without a LineObject parent uses the zone of its own position.
                zone = WelnoTor.CoordConvert.getZoneFromGeo(geo);
            }

            UTMZone = zone;
            PointUTM = WelnoTor.CoordConvert.geoToUTM(geo, zone);
            PointUTM2D = new WelnoTor.Point2D(PointUTM.X, PointUTM.Y);
        }
        #endregion

        #region PointGeo2D
        /// <summary>
        /// Read-only to outside code, because the key is internal and the setter private; only the
        /// Point, PointMercator and PointUTM callbacks write it.
        /// </summary>
        internal static readonly DependencyPropertyKey PointGeo2DPropertyKey =
                DependencyProperty.RegisterReadOnly("PointGeo2D", typeof(WelnoTor.Point2D), typeof(PointObject),
               new FrameworkPropertyMetadata());

        [System.ComponentModel.Category("Maps")]
        public WelnoTor.Point2D PointGeo2D
        {
            get { return (WelnoTor.Point2D)GetValue(PointGeo2DPropertyKey.DependencyProperty); }
            private set { SetValue(PointGeo2DPropertyKey, value); }
        }
        #endregion
        #region PointUTM2D
        /// <summary>
        /// Holds the X and Y of PointUTM; written by SetUTM and by the PointUTM callback.
        /// </summary>
        internal static readonly DependencyPropertyKey PointUTM2DPropertyKey =
                DependencyProperty.RegisterReadOnly("PointUTM2D", typeof(WelnoTor.Point2D), typeof(PointObject),
               new FrameworkPropertyMetadata());

        [System.ComponentModel.Category("Maps")]
        public WelnoTor.Point2D PointUTM2D
        {
            get { return (WelnoTor.Point2D)GetValue(PointUTM2DPropertyKey.DependencyProperty); }
            private set { SetValue(PointUTM2DPropertyKey, value); }
        }
        #endregion
        #region TypeName
        /// <summary>
        /// Gets the name of the object
        /// </summary>
        public override string TypeName => "Point";
        #endregion


        #endregion
        #region Ctors
        public PointObject() { }
        /// <summary>
        /// Copies the position and two brushes. Setting Point runs its callback, so the copy
        /// derives its own Mercator, UTM and bounding box rather than copying them.
        /// </summary>
        public PointObject(PointObject p) : base(p)
        {
            this.Point = p.Point;
            this.Fill = p.Fill;
            this.HoverFill = p.HoverFill;
        }
        #endregion
        #region Overrides
        /// <summary>
        /// A single point has no length, so nothing is computed.
        /// </summary>
        protected override void CalcLength() { }

        /// <summary>
        /// Every point hooks the map's preview mouse events itself, so each point sees all mouse
        /// input on the map and filters it by IsMouseOver and its own drag state. RemovedFromMap
        /// must detach the same three handlers.
        /// </summary>
        protected override void AddedToMap()
        {
            _map.PreviewMouseMove += _map_PreviewMouseMove;
            _map.PreviewMouseDown += _map_PreviewMouseDown;
            _map.PreviewMouseUp += _map_PreviewMouseUp;
        }

        private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // release the mouse
            if (this.IsMouseCaptured)
            {
                // Capture is released before any early return, so a capture taken on mouse down
                // never outlasts the button press, even if input or editing was switched off in
                // the meantime.
                this.ReleaseMouseCapture();
            }

            if (!_map.EnableInput || !IsSelectable)
                return;

            if (!_map.EnableEdit)
                return;
            if (e.ChangedButton == MouseButton.Left &&
              e.ButtonState == MouseButtonState.Released)
            {
                // Only a release that follows a press on this point counts. Other points on the
                // same map also receive this event and do nothing here.
                if (_mouseDown)
                {
                    _mouseDown = false;

                    // A press and release without movement only selects: no elevation change, undo
                    // step or notification.
                    if (_positionChanged)
                    {
                        // adjust the elevation (if needed)
                        if (_map.Elevation != null)
                        {
                            WelnoTor.Point3D p = this.Point;
                            // The dropped point keeps its X and Y and gets its height from the
                            // elevation provider, which is passed level 11.
                            p.Z = _map.Elevation.GetHeightValue(new WelnoTor.Point2D(p.X, p.Y), 11);
                            this.Point = p;
                        }

                        // Called once for each finished drag, after the elevation is set, rather
                        // than on every mouse move.
                        _map.StoreUndoStep(this);
                        // check for way point change
                        if (this is RouteWayPointObject wp)
                        {
                            // A moved way point tells its RouteObject about the change.
                            if (ParentGeoObject is RouteObject parent)
                            {
                                // signal a change
                                parent.WayPointChanged(wp);
                            }
                        }

                        // check for network change
                        if (this is ShapeObject shapeObject)
                        {
                            // Network vertices are ShapeObjects. The move is reported with true
                            // here, while the drag handler reports false as the mouse is still
                            // moving.
                            RouteNetwork routeNetwork = ParentNetwork;
                            if (routeNetwork != null)
                            {
                                // signal a change of the selected point
                                ParentNetwork.RoutePointChanged(shapeObject, true);

                                // try and combine vertices (if enabled in the map object)
                                if (_map.EnableAutoLineJoin)
                                {
                                    // we must ask the user if we combine the two vertxes to one with a line
                                    foreach (ShapeObject ep in routeNetwork.RoutePoints)
                                    {
                                        // Looks for another vertex whose visual box touches the
                                        // moved one. Only the first hit is considered: the loop
                                        // stops there whether or not the user agrees to the join.
                                        if (ep != routeNetwork.SelectedPoint)
                                        {
                                            WelnoTor.Box2D b = ep.VisualBoundingBox;
                                            // is another point near the moved one?
                                            if (b.IsTouching(((ShapeObject)(routeNetwork.SelectedPoint)).VisualBoundingBox))
                                            {
                                                // Both texts come from string resources, with
                                                // built-in fallback texts.
                                                if (MessageBox.Show(Map.GetStringResource("PELLERIXMaps2_RouteNetwork_CombineVertices_Message", "Join?"),
                                                  Map.GetStringResource("PELLERIXMaps2_RouteNetwork_CombineVertices_Caption", "Knoten"),
                                                  MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                                {
                                                    // change the end-/ startpoints of the edges from the moved to the 
                                                    // other point
                                                    foreach (LineObject le in routeNetwork.GetEdges(routeNetwork.SelectedPoint.ID))
                                                    {
                                                        // Each edge attached to the moved vertex is
                                                        // re-pointed to ep. Its first or last vertex is
                                                        // moved onto ep's position, and its StartPointID or
                                                        // EndPointID is changed to match.
                                                        if (le.StartPointID == routeNetwork.SelectedPoint.ID)
                                                        {
                                                            le.Points[0].Point = ep.Point;
                                                            le.StartPointID = ep.ID;
                                                        }
                                                        else if (le.EndPointID == routeNetwork.SelectedPoint.ID)
                                                        {
                                                            le.Points[le.Points.Count - 1].Point = ep.Point;
                                                            le.EndPointID = ep.ID;
                                                        }
                                                    }
                                                    // remove the moved point
                                                    routeNetwork.RemoveRoutePoint(routeNetwork.SelectedPoint.ID);
                                                    // ep becomes the selected point, so the rerouting
                                                    // below runs over ep's edges, which now include the
                                                    // re-pointed ones.
                                                    routeNetwork.SelectedPoint = ep;
                                                }
                                                // everthing is done, no further change
                                                break;
                                            }

                                        }

                                    }
                                }
                                // some more work if the user selected a point
                                if (routeNetwork.SelectedPoint != null)
                                {
                                    // check all segments and recalc if needed
                                    // for all segment with the point as as/ae do:
                                    foreach (GeoObject ro in routeNetwork.GetEdges(routeNetwork.SelectedPoint.ID))
                                    {
                                        // change segment route
                                        if (ro is RouteNetworkRouteSegment segment)
                                        {
                                            // Every route-segment edge at the selected vertex is
                                            // marked as not routed and then routed again for its
                                            // new end position.
                                            segment.IsRouted = false;
                                            segment.Route();
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Reset whether or not the release committed a move, ready for the next press.
                    _positionChanged = false;
                }
            }
        }

        /// <summary>
        /// Starts selection and a possible drag. It acts only when edit or selection is enabled, on
        /// a left or right press made while the map is in MoveMap mode and the mouse is over this
        /// point.
        /// </summary>
        private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!_map.EnableInput || !IsSelectable)
                return;

            if (_map.EnableEdit || _map.EnableSelection)
            {
                if (e.ChangedButton == MouseButton.Left ||
                  e.ChangedButton == MouseButton.Right)
                {
                    if (e.ButtonState == MouseButtonState.Pressed &&
                      _map.CurrentMouseAction == MouseAction.MoveMap &&
                      IsMouseOver)
                    {
                        // first of all, "make" this object the main object
                        RouteNetwork Net = this.ParentNetwork;
                        // Inside a route network, the network becomes the map's selection, with
                        // this vertex as its selected point and no selected segment.
                        if (Net != null)
                        {
                            _map.CurrentMouseAction = MouseAction.MoveMap;
                            Net.SelectedSegment = null;
                            Net.SelectedPoint = this;
                            _map.SelectedObject = Net;
                        }
                        else
                        {
                            // Otherwise the owner decides. A parent RouteObject gets this point as
                            // its selected object. A point in the map's object list or inside a
                            // GeoObjectLayer becomes the map's selection. A search result becomes
                            // the selected search result, and the selected object is cleared.
                            if (this.ParentGeoObject is RouteObject)
                            {
                                (this.ParentGeoObject as RouteObject).SelectedObject = this;
                            }
                            else
                            {
                                // user can select a geo object which is not owned by any RouteObject?
                                if (_map.GeoObjectList.Contains(this))
                                {
                                    _map.SelectedObject = this;
                                    _map.SelectedSearchResult = null;
                                }
                                else if (_map.SearchResultList.Contains(this))
                                {
                                    _map.SelectedObject = null;
                                    _map.SelectedSearchResult = this;
                                }
                                else
                                    if (this.ParentGeoObject is GeoObjectLayer)
                                {
                                    _map.SelectedObject = this;
                                    _map.SelectedSearchResult = null;
                                }
                            }

                        }
                        // This flag is set for right presses too. The drag in
                        // _map_PreviewMouseMove still requires the left button, and
                        // _map_PreviewMouseUp only commits on a left release.
                        _mouseDown = true;
                        Point ptMouse = e.GetPosition(_map.ObjectCanvas);
                        // The start is recorded in ObjectCanvas coordinates, the same space the
                        // move handler measures in.
                        mouseStartPos = new WelnoTor.Point2D(ptMouse.X, ptMouse.Y);
                        _positionChanged = false;
                        // Capturing keeps move and up events coming to this point when the cursor
                        // leaves its shape during a fast drag.
                        CaptureMouse();
                        // Marking the event handled keeps the bubbling MouseDown from being raised
                        // to normal handlers.
                        e.Handled = true;
                    }
                }
            }
        }
        #region ToText
        /// <summary>
        /// Writes X, then Y, with invariant culture and drops Z. Example: Point (8.5, 47.25, 400)
        /// gives "POINT(8.5 47.25)".
        /// </summary>
        public override string ToText()
        {
            return string.Format(CultureInfo.InvariantCulture, "POINT({0} {1})", this.Point.X, this.Point.Y);
        }
        #endregion
        #region FromText
        /// <summary>
        /// Parses the form written by ToText. Any other text, or text that fails to parse, leaves
        /// Point unchanged, because the exception is swallowed.
        /// </summary>
        public override void FromText(string text)
        {
            if (text.StartsWith("POINT("))
            {
                try
                {
                    // Takes the text between the first '(' and the first ')'. Without a ')',
                    // IndexOf returns -1, Substring throws and the catch ignores it.
                    string s = text.Substring(text.IndexOf('(') + 1, text.IndexOf(')') - (text.IndexOf('(') + 1));
                    // Splits on single spaces, so "POINT(8.5  47.25)" with two spaces yields three
                    // parts and is ignored.
                    string[] v = s.Split(new char[] { ' ' });
                    if (v.Length == 2)
                    {
                        // The text carries no elevation, so Z becomes NO_ELEVATION_VALUE. Example:
                        // "POINT(8.5 47.25)" gives X 8.5 and Y 47.25.
                        this.Point = new WelnoTor.Point3D(Convert.ToDouble(v[0], CultureInfo.InvariantCulture), Convert.ToDouble(v[1], CultureInfo.InvariantCulture), WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion
        #region ToJSON
        /// <summary>
        /// Serialises the point as a GeoJSON Point, wrapped in a Feature by default; the Feature
        /// form matches GetJSONFeature.
        /// </summary>
        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            // An unset elevation (NO_ELEVATION_VALUE) becomes a null altitude, so the JSON carries
            // only two coordinates.
            double? geoPointAltitude = null;
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
            {
                geoPointAltitude = Point.Z;
            }

            // Position takes latitude first, so Y is passed as the latitude and X as the
            // longitude.
            var gj = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, geoPointAltitude));

            if (asFeature)
            {
                Feature gjfeat = new Feature(gj) { };
                // The type name is stored as a property; it is "Point" here unless a subclass
                // overrides TypeName.
                gjfeat.Properties["PELLERIXTyp"] = TypeName;

                return JsonConvert.SerializeObject(gjfeat);
            }
            else
            {
                return JsonConvert.SerializeObject(gj);
            }
        }
        #endregion
        #region FromJSON
        /// <summary>
        /// Accepts either a Feature or a bare Point geometry. Parse errors in either attempt are
        /// swallowed, and anything but a Point geometry leaves Point unchanged.
        /// </summary>
        public override void FromJSON(string json)
        {

            IGeometryObject result = null;
            try
            {
                Feature feature = JsonConvert.DeserializeObject<Feature>(json);
                if (feature != null)
                {
                    result = feature.Geometry;
                }
            }
            catch (Exception) { }

            // not a feature?
            if (result == null)
            {
                // Tries a bare Point only when no Feature geometry was found.
                try
                {
                    result = JsonConvert.DeserializeObject<GeoJSON.Net.Geometry.Point>(json);
                }
                catch (Exception) { }
            }

            if (result != null && result.Type == GeoJSONObjectType.Point)
            {
                var p = (GeoJSON.Net.Geometry.Point)result;

                // Longitude becomes X and latitude Y, mirroring ToJSON. A missing altitude maps
                // back to NO_ELEVATION_VALUE, so output from ToJSON reads back to the same point.
                this.Point = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude.HasValue ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
            }
        }
        #endregion
        #region FromJSONFeature
        /// <summary>
        /// Same geometry handling as FromJSON, for a Feature that is already parsed; a geometry
        /// that is not a Point is ignored.
        /// </summary>
        public override void FromJSONFeature(Feature f)
        {

            IGeometryObject result = f.Geometry;

            if (result != null && result.Type == GeoJSONObjectType.Point)
            {
                var p = (GeoJSON.Net.Geometry.Point)result;

                this.Point = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude.HasValue ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
            }
        }
        #endregion
        #region GetJSONFeature
        /// <summary>
        /// Builds the same Feature as ToJSON(true) but returns the object instead of its JSON text.
        /// </summary>
        public override Feature GetJSONFeature()
        {
            double? geoPointAltitude = null;
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
            {
                geoPointAltitude = Point.Z;
            }

            var gj = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, geoPointAltitude));

            Feature gjfeat = new Feature(gj) { };
            gjfeat.Properties["PELLERIXTyp"] = TypeName;

            return gjfeat;
        }
        #endregion

        /// <summary>
        /// Keeps Hover, and the hover object of the map or network, in step with the mouse. It runs
        /// only with a map attached and with hover info or editing enabled.
        /// </summary>
        protected virtual void CheckHover()
        {
            if (_map != null)
            {
                if (_map.EnableHoverInfo || _map.EnableEdit)
                {
                    Hover = IsMouseOver;
                    #region check hover
                    // Points of a RouteObject report to the map's hover object.
                    if (ParentGeoObject is RouteObject)
                    {
                        if (Hover)
                        {
                            _map.HoverObject = this;
                        }
                        else
                        {
                            // An object clears the hover slot only while it holds it, so a point
                            // the mouse leaves does not erase the hover of the point just entered.
                            if (_map.HoverObject == this)
                            {
                                _map.HoverObject = null;
                            }
                        }
                    }
                    // Network vertices report to the network's hover object; points outside a
                    // network report to the map's.
                    if (ParentNetwork != null)
                    {
                        if (IsMouseOver)
                        {
                            ParentNetwork.HoverObject = this;
                        }
                        else
                        {
                            if (ParentNetwork.HoverObject == this)
                            {
                                ParentNetwork.HoverObject = null;
                            }
                        }
                    }
                    else
                    {
                        if (Hover)
                        {
                            _map.HoverObject = this;
                        }
                        else
                        {
                            if (_map.HoverObject == this)
                            {
                                _map.HoverObject = null;
                            }
                        }
                        // Hovering a CircleObject also shows its coordinates on the map.
                        if (Hover && this is CircleObject)
                        {
                            _map.ShowCoordText(this, null, null);
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Updates hover, then in edit mode moves the point while a drag started on it is in
        /// progress.
        /// </summary>
        void _map_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Runs before the input checks, so hover follows the mouse even when input is disabled
            // or the point is not selectable.
            CheckHover();

            if (!_map.EnableInput || !IsSelectable)
                return;

            if (_map.EnableEdit)
            {
                this.Cursor = Cursors.Arrow;
                Point pt = e.GetPosition(_map.ObjectCanvas);
                WelnoTor.Point2D ptMouse = new WelnoTor.Point2D(pt.X, pt.Y);
                if (e.LeftButton == MouseButtonState.Pressed
                  && _mouseDown)
                {
                    // The delta is start minus current. Example: last (100, 50) and now (110, 45)
                    // give moveX -10 and moveY 5, so the view position below shifts by +10 and -5,
                    // following the mouse.
                    double moveX = mouseStartPos.X - pt.X;
                    double moveY = mouseStartPos.Y - pt.Y;
                    // The start moves on every step, so each delta counts from the previous move
                    // rather than from the press.
                    mouseStartPos = ptMouse;

                    // The Mercator position is turned into view coordinates, shifted by the delta
                    // through GeneralTransform and its inverse, and then turned back into
                    // Mercator.
                    WelnoTor.Point2D ptViewPos = _map.MercatorToView(PointMercator);

                    Point ptView = _map.GeneralTransform.Transform(new Point(ptViewPos.X, ptViewPos.Y));
                    ptView.X -= moveX;
                    ptView.Y -= moveY;
                    // position changed?
                    if (moveX != 0 || moveY != 0)
                    {
                        _positionChanged = true;
                    }
                    ptView = _map.GeneralTransform.Inverse.Transform(ptView);
                    WelnoTor.Point2D ptPos = _map.CheckWorldPixel(_map.ViewToMercator(new WelnoTor.Point2D(ptView.X, ptView.Y)));
                    // Setting PointMercator runs its callback, which updates Point, the UTM values
                    // and the bounding box, and records the old Point for undo on each step.
                    PointMercator = ptPos;

                    // changed shape point?
                    if (this is ShapeObject shapeObject)
                    {
                        if (ParentNetwork != null)
                        {
                            // false marks a move still in progress; the release handler reports
                            // the final one with true.
                            ParentNetwork.RoutePointChanged(shapeObject, false);
                        }
                    }
                }
                else
                {
                    // With no left button held there is no drag, so the flag is cleared here too,
                    // covering a release this point did not receive.
                    _mouseDown = false;
                }

            }
        }

        /// <summary>
        /// Detaches the handlers attached in AddedToMap. New delegate instances for the same method
        /// on the same object compare equal, so the removal matches.
        /// </summary>
        protected override void RemovedFromMap()
        {
            _map.PreviewMouseMove -= new MouseEventHandler(_map_PreviewMouseMove);
            _map.PreviewMouseDown -= new MouseButtonEventHandler(_map_PreviewMouseDown);
            _map.PreviewMouseUp -= new MouseButtonEventHandler(_map_PreviewMouseUp);
        }

        /// <summary>
        /// A point's box has zero size and sits at its Mercator position, the same space the drag
        /// code works in.
        /// </summary>
        public override void CalculateBoundingBox()
        {
            var box = new WelnoTor.Box2D(PointMercator, PointMercator);
            BoundingBox = box;
        }

        /// <summary>
        /// Re-entry guard shared by the Point, PointMercator and PointUTM callbacks; it is true
        /// while one of them derives the others.
        /// </summary>
        private bool internPointChange = false;
        /// <summary>
        /// True from a qualifying press until the release, or until a move without the left button.
        /// </summary>
        protected bool _mouseDown = false;
        /// <summary>
        /// Set by any non-zero move during a drag; decides whether the release commits anything.
        /// </summary>
        protected bool _positionChanged = false;
        /// <summary>
        /// Last mouse position in ObjectCanvas coordinates, updated on every drag step.
        /// </summary>
        protected WelnoTor.Point2D mouseStartPos;

        /// <summary>
        /// Writes back the values recorded in an undo state. Only the Fill, HoverFill and Point
        /// keys are handled here; other keys are ignored.
        /// </summary>
        internal override void DoRestore(UndoState state)
        {
            foreach (var item in state.Properties)
            {
                switch (item.Key)
                {
                    case UndoProperties.Fill:
                        this.Fill = (System.Windows.Media.Brush)item.Value;
                        break;
                    case UndoProperties.HoverFill:
                        this.HoverFill = (System.Windows.Media.Brush)item.Value;
                        break;
                    case UndoProperties.Point:
                        // Restoring Point runs its callback, so the Mercator and UTM values and
                        // the bounding box are derived again from it.
                        this.Point = (WelnoTor.Point3D)item.Value;
                        break;
                }
            }
        }

        #endregion
    }
}
