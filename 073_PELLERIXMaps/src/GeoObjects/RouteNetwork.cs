/*
 * Keeps a network of route points (ShapeObject) and route segments (LineObject) as visual children
 * over a map, where each segment names its end points through StartPointID and EndPointID. The
 * collection change handlers give new items IDs, attach or detach them from the map, and log each
 * add or remove into ChangedPoints and ChangedSegments. DoStore turns those logs into an undo
 * state, and DoRestore replays it in reverse. Moving a point moves the matching segment ends
 * (RoutePointChanged), and moving a segment's first or last waypoint moves the matching point
 * (WaypointsChanged). A map click in AddRoutePoint mode creates a point plus a
 * RouteNetworkRouteSegment and asks the REST routing service for its path. Until that path
 * arrives, the segment is drawn as a straight line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using WelnoTor;
using System.Windows.Media;
using System.Windows.Input;

namespace PELLERIX.Maps.GeoObjects
{
    public partial class RouteNetwork : GeoObject
    {
        #region TypeName

        public override string TypeName
        {
            get
            {
                return "RouteNetwork";
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Next IDs handed to points and segments that arrive with ID 0, so 0 means "not yet
        /// assigned". GenerateRoutePointsFromSegments resets both counters and raises them past the
        /// largest ID it sees.
        /// </summary>
        private int _nextPointID = 1;
        private int _nextSegmentID = 1;
        /// <summary>
        /// ListClearing is hooked on both collections because a Clear raises a Reset change that
        /// carries no OldItems. The clearing hook is the only place where the outgoing children can
        /// still be enumerated, detached and logged.
        /// </summary>
        private ObservableCollectionEx<ShapeObject> _routePoints = new ObservableCollectionEx<ShapeObject>();
        private ObservableCollectionEx<LineObject> _routeSegments = new ObservableCollectionEx<LineObject>();

        /// <summary>
        /// Undo logs of add, remove and change operations since the last undo step. Every entry in
        /// this class is written with index 0. ClearChangedValues swaps in fresh lists rather than
        /// emptying these.
        /// </summary>
        internal List<UndoObjectListState> ChangedSegments = new List<UndoObjectListState>();
        internal List<UndoObjectListState> ChangedPoints = new List<UndoObjectListState>();

        #endregion
        
        #region Constructors

        /// <summary>
        /// Both thickness values are set to 5 so a segment looks the same selected or not. InitLine
        /// copies these values to every segment.
        /// </summary>
        public RouteNetwork()
        {
            StrokeThickness = 5;
            SelectedStrokeThickness = 5;
            _routePoints.CollectionChanged += new NotifyCollectionChangedEventHandler(_routePoints_CollectionChanged);
            _routePoints.ListClearing += _routePoints_ListClearing;
            _routeSegments.CollectionChanged += new NotifyCollectionChangedEventHandler(_routeSegments_CollectionChanged);
            _routeSegments.ListClearing += new ListClearingHandler<LineObject>(_routeSegments_ListClearing);
        }

        /// <summary>
        /// Runs before the list is emptied. Off the map nothing was attached, so nothing is
        /// detached or logged.
        /// </summary>
        private void _routeSegments_ListClearing(ObservableCollectionEx<LineObject> collection)
        {
            if (_map == null)
                return;

            foreach (LineObject lo in _routeSegments)
            {
                UnInitLine(lo);
                ChangedSegments.Add(new UndoObjectListState(UndoObjectListOperation.Remove, 0, lo, null));
            }

            InvalidateArrange();
        }

        /// <summary>
        /// Copies the network's stroke settings onto the segment and hides its own start and end
        /// markers, because the route points draw those. It needs _map to be set. ParentNetwork is
        /// set here, and RouteNetworkRouteSegment.Route and OnRender depend on it.
        /// </summary>
        void InitLine(LineObject lo)
        {
            lo.ParentNetwork = this;

            lo.ShowStartAndEndPoints = false;
            lo.Stroke = this.Stroke;
            lo.StrokeThickness = this.StrokeThickness;
            lo.SelectedStroke = this.SelectedStroke;
            lo.SelectedStrokeThickness = this.SelectedStrokeThickness;

            AddVisualChild(lo);
            lo.AddToMap(_map);
        }

        /// <summary>
        /// Mirror of InitLine. It also clears ParentGeoObject, although InitLine never sets it.
        /// </summary>
        void UnInitLine(LineObject lo)
        {
            lo.ParentNetwork = null;
            lo.ParentGeoObject = null;
            RemoveVisualChild(lo);
            lo.RemoveFromMap();
        }

        /// <summary>
        /// Unlike InitLine, it links the point through both ParentGeoObject and ParentNetwork. Like
        /// InitLine, it needs _map to be set.
        /// </summary>
        void InitPoint(ShapeObject p)
        {
            p.ParentGeoObject = this;
            p.ParentNetwork = this;
            AddVisualChild(p);
            p.AddToMap(_map);
        }

        void UnInitPoint(ShapeObject p)
        {
            p.ParentGeoObject = null;
            p.ParentNetwork = null;
            RemoveVisualChild(p);
            p.RemoveFromMap();
        }

        /// <summary>
        /// Same pattern as the segment clearing hook: it detaches and logs each point only while on
        /// a map.
        /// </summary>
        private void _routePoints_ListClearing(ObservableCollectionEx<ShapeObject> collection)
        {
            if (_map == null)
                return;

            foreach (ShapeObject so in _routePoints)
            {
                UnInitPoint(so);
                ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Remove, 0, so, null));
            }

            InvalidateArrange();
        }

        /// <summary>
        /// Returns before doing anything while off the map, so segments added then keep ID 0 and
        /// are not logged until AddedToMap runs InitLine. A Replace change arrives with both old
        /// and new items, so the old ones are detached before the new ones are attached.
        /// </summary>
        private void _routeSegments_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_map == null)
                return;

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                int osi = e.OldStartingIndex;
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    LineObject lo = e.OldItems[i] as LineObject;
                    UnInitLine(lo);
                    ChangedSegments.Add(new UndoObjectListState(UndoObjectListOperation.Remove, 0, lo, null));
                }
            }

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    LineObject lo = e.NewItems[i] as LineObject;

                    // A nonzero ID is kept as is, for example for segments put back by DoRestore,
                    // so undo does not renumber segments.
                    if (lo.ID == 0)
                        lo.ID = GetNextSegmentID();

                    InitLine(lo);
                    ChangedSegments.Add(new UndoObjectListState(UndoObjectListOperation.Add, 0, lo, null));
                }
            }

            CalculateBoundingBox();

        }

        /// <summary>
        /// Called when a segment's waypoints move. Each route point whose ID equals the segment's
        /// StartPointID takes the first waypoint's position, and each one matching EndPointID takes
        /// the last. A segment with no waypoints is ignored. The inequality checks skip writes when
        /// the positions already agree.
        /// </summary>
        internal void WaypointsChanged(LineObject segment, bool finish)
        {
            if (segment.Points.Count > 0)
            {
                foreach (ShapeObject sp in RoutePoints)
                {
                    if (sp.ID == segment.StartPointID)
                    {
                        if (segment.Points[0].Point != sp.Point)
                            sp.Point = segment.Points[0].Point;
                    }
                    else if (sp.ID == segment.EndPointID)
                    {
                        if (segment.Points[segment.Points.Count - 1].Point != sp.Point)
                            sp.Point = segment.Points[segment.Points.Count - 1].Point;
                    }
                }

                // finish marks the end of an edit. Only then is a Changed entry logged and the
                // total Length recomputed.
                if (finish)
                {
                    ChangedSegments.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, segment, null));
                    CalcLength();
                }

                CalculateBoundingBox();
            }
        }

        /// <summary>
        /// Post-increment: the first call returns 1 and leaves 2 for the next call.
        /// </summary>
        int GetNextPointID()
        {
            int r = _nextPointID;
            _nextPointID++;
            return r;
        }

        int GetNextSegmentID()
        {
            int r = _nextSegmentID;
            _nextSegmentID++;
            return r;
        }

        /// <summary>
        /// Unlike the segment handler, this one assigns IDs and logs even off the map; only
        /// attaching to the map needs _map. The mouse-up handler relies on this: po.ID is read
        /// right after RoutePoints.Add, because this handler runs during the Add.
        /// </summary>
        private void _routePoints_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                int osi = e.OldStartingIndex;
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    ShapeObject po = e.OldItems[i] as ShapeObject;

                    if (_map != null)
                        UnInitPoint(po);

                    ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Remove, 0, po, null));
                }
            }

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    ShapeObject po = e.NewItems[i] as ShapeObject;
                    
                    if (po.ID == 0)
                        po.ID = GetNextPointID();
                    
                    if (_map != null)
                        InitPoint(po);
                    
                    ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Add, 0, po, null));
                }
            }

            // Any point change can move the network's extent. Arrangement is refreshed so new
            // points get positioned.
            CalculateBoundingBox();
            if (_map != null)
                InvalidateArrange();
        }

        /// <summary>
        /// Reverse direction of WaypointsChanged. Every segment that starts at po gets its first
        /// waypoint moved, and every segment that ends at po gets its last waypoint moved; each
        /// moved segment is redrawn. When finish is true, a Changed entry is logged, but Length is
        /// not recomputed here.
        /// </summary>
        internal void RoutePointChanged(ShapeObject po, bool finish)
        {
            foreach (LineObject segment in RouteSegments)
            {
                if (segment.Points.Count > 0)
                {
                    if ((segment.StartPointID == po.ID) && segment.Points[0].Point != po.Point)
                    {
                        segment.Points[0].Point = po.Point;
                        segment.InvalidateVisual();
                    }
                    else if ((segment.EndPointID == po.ID) && segment.Points[segment.Points.Count - 1].Point != po.Point)
                    {
                        segment.Points[segment.Points.Count - 1].Point = po.Point;
                        segment.InvalidateVisual();
                    }
                }
            }

            if (finish)
            {
                ChangedPoints.Add(new UndoObjectListState(UndoObjectListOperation.Changed, 0, po, null));
            }

            CalculateBoundingBox();
        }

        /// <summary>
        /// Default is -1, outside the IDs the counters hand out. The change callback records the
        /// old value under UndoProperties.StartPointID, and DoRestore writes it back.
        /// </summary>
        public static readonly DependencyProperty StartPointIDProperty =
        DependencyProperty.Register("StartPointID", typeof(int), typeof(RouteNetwork), new PropertyMetadata(-1,
            delegate(DependencyObject o, DependencyPropertyChangedEventArgs e)
            {
                (o as RouteNetwork).StoreValue(UndoProperties.StartPointID, e.OldValue);
            }));

        /// <summary>
        /// ID of start point
        /// </summary>
        [Category("Maps")]
        public int StartPointID
        {
            get { return (int)GetValue(StartPointIDProperty); }
            set { SetValue(StartPointIDProperty, value); }
        }

        /// <summary>
        /// Same undo handling as StartPointID, under UndoProperties.EndPointID.
        /// </summary>
        public static readonly DependencyProperty EndPointIDProperty =
DependencyProperty.Register("EndPointID", typeof(int), typeof(RouteNetwork), new PropertyMetadata(-1,
    delegate (DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
        (o as RouteNetwork).StoreValue(UndoProperties.EndPointID, e.OldValue);
    }));

        /// <summary>
        /// ID of end point
        /// </summary>
        [Category("Maps")]
        public int EndPointID
        {
            get { return (int)GetValue(EndPointIDProperty); }
            set { SetValue(EndPointIDProperty, value); }
        }

        /// <summary>
        /// The callback reads no._map without a null check, so this value may only change while the
        /// network is on a map. Clearing it hides the map's coordinate text, and setting it shows
        /// that text for the new object.
        /// </summary>
        internal static readonly DependencyProperty HoverObjectProperty =
        DependencyProperty.Register("HoverObject", typeof(GeoObject), typeof(RouteNetwork), new PropertyMetadata(null,
            delegate (DependencyObject o, DependencyPropertyChangedEventArgs e)
            {
                RouteNetwork no = o as RouteNetwork;
                if (e.NewValue == null)
                    no._map.HideCoordText();
                else
                    no._map.ShowCoordText(e.NewValue as GeoObject, null, null);
            }));

        internal GeoObject HoverObject
        {
            get { return (GeoObject)GetValue(HoverObjectProperty); }
            set { SetValue(HoverObjectProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hooked on the map itself, so it sees every mouse release on the map, not only releases
        /// over the network. It acts only when input and editing are enabled, this network is
        /// selected, the map is in AddRoutePoint mode and a start point has been chosen in
        /// networkRoutingStart.
        /// </summary>
        private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!_map.EnableInput)
                return;

            if (!_map.EnableEdit)
                return;

            if (Selected && _map.CurrentMouseAction == MouseAction.AddRoutePoint && _map.networkRoutingStart != null)
            {
                Point mp = e.GetPosition(_map.ObjectCanvas);
                Point2D sp = new Point2D(mp.X, mp.Y);

                // A press and release count as a click if the mouse did not move, or if less than
                // Map.MouseClickTimeout ticks (100 ns units of DateTime.Ticks) passed since the
                // press. A short drag therefore still counts.
                if ((sp == _map.mouseStart) || ((DateTime.UtcNow.Ticks - _map.mouseStartTime) < Map.MouseClickTimeout))
                {
                    RouteNetworkRouteSegment seg = new RouteNetworkRouteSegment();
                    seg.StartPointID = _map.networkRoutingStart.ID;
                    ShapeObject po = new ShapeObject();
                    // The canvas pixel is turned into view coordinates, then into Mercator, and
                    // then passed through the map's CheckWorldPixel.
                    po.PointMercator = _map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(sp)));
                    po.CalculateBoundingBox();
                    // The point is added before the segment so that its ID exists when
                    // seg.EndPointID is set. The segment must be added before Route is called,
                    // because InitLine sets the ParentNetwork that Route reads.
                    RoutePoints.Add(po);
                    seg.EndPointID = po.ID;
                    RouteSegments.Add(seg);
                    SelectedSegment = seg;
                    seg.Route();
                    // Leaving AddRoutePoint mode stops the next click from adding another point.
                    // StoreUndoStep then records everything logged above as one undo step.
                    _map.networkRoutingStart = null;
                    _map.CurrentMouseAction = MouseAction.MoveMap;
                    _map.StoreUndoStep(this);
                }
            }
        }

        /// <summary>
        /// Tracks whether the pointer is over this network. The network claims the map's
        /// HoverObject while hovered, and releases it only if it still holds it, so another
        /// object's hover is not cleared.
        /// </summary>
        private void _map_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mp = e.GetPosition(_map.ObjectCanvas);
            Point2D sp = new Point2D(mp.X, mp.Y);
            if (_map.EnableEdit || _map.EnableHoverInfo)
            {
                Hover = this.IsMouseOver;
                if (this.IsMouseOver)
                {
                    _map.HoverObject = this;
                }
                else
                {
                    if (_map.HoverObject == this)
                        _map.HoverObject = null;
                }
            }
        }

        private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Children added while off the map were never attached (the handlers skip InitPoint and
        /// InitLine without _map), so they are attached here before the map's mouse events are
        /// hooked.
        /// </summary>
        protected override void AddedToMap()
        {
            foreach (ShapeObject so in RoutePoints)
            {
                InitPoint(so);
            }
            foreach (LineObject lo in RouteSegments)
            {
                InitLine(lo);
            }

            _map.PreviewMouseDown += new MouseButtonEventHandler(_map_PreviewMouseDown); ;
            _map.PreviewMouseUp += new MouseButtonEventHandler(_map_PreviewMouseUp);
            _map.PreviewMouseMove += new MouseEventHandler(_map_PreviewMouseMove);
        }

        /// <summary>
        /// Detaching a handler with a new delegate works, because delegates compare equal when they
        /// have the same target and method.
        /// </summary>
        protected override void RemovedFromMap()
        {
            foreach (ShapeObject so in RoutePoints)
            {
                UnInitPoint(so);
            }
            foreach (LineObject lo in RouteSegments)
            {
                UnInitLine(lo);
            }

            _map.PreviewMouseDown -= new MouseButtonEventHandler(_map_PreviewMouseDown);
            _map.PreviewMouseUp -= new MouseButtonEventHandler(_map_PreviewMouseUp);
            _map.PreviewMouseMove -= new MouseEventHandler(_map_PreviewMouseMove);
        }

        /// <summary>
        /// Every child is measured with the same constraint. The network asks for the whole map's
        /// render size so it can overlay it, and falls back to 100 by 100 before the map has a
        /// width.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            foreach (ShapeObject so in RoutePoints)
            {
                so.Measure(constraint);
            }
            foreach (LineObject lo in RouteSegments)
            {
                lo.Measure(constraint);
            }

            if((_map != null) && (_map.RenderSize.Width > 0))
                return _map.RenderSize;
            return new Size(100, 100);
        }

        /// <summary>
        /// Each child places itself through ArrangeObject, and points are forced visible on every
        /// pass. Off the map, nothing is arranged.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (_map != null)
            {
                for(int i = 0; i < RoutePoints.Count; i++)
                {
                    ShapeObject so = RoutePoints[i];
                    so.ArrangeObject();
                    so.Visibility = System.Windows.Visibility.Visible;
                }
                foreach (LineObject lo in RouteSegments)
                {
                    lo.ArrangeObject();
                }
            }

            return arrangeBounds;
        }

        /// <summary>
        /// Redrawing the network also redraws each point and segment, since they are separate
        /// visuals.
        /// </summary>
        public override void InvalidateVisual()
        {
            foreach (ShapeObject so in RoutePoints)
            {
                so.InvalidateVisual();
            }
            foreach (LineObject lo in RouteSegments)
            {
                lo.InvalidateVisual();
            }

            base.InvalidateVisual();
        }

        /// <summary>
        /// Needs _map. It places the network over the map's full rectangle from (0, 0).
        /// </summary>
        internal override void ArrangeObject()
        {
            InvalidateArrange();
            Arrange(new Rect(0, 0, _map.RenderSize.Width, _map.RenderSize.Height));
        }

        /// <summary>
        /// Must stay equal to the number of indexes GetVisualChild accepts.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return RoutePoints.Count + RouteSegments.Count;
            }
        }

        /// <summary>
        /// Segments come first and points after them, so points are drawn above lines. With 3
        /// segments and 2 points, indexes 0 to 2 are segments and 3 to 4 are RoutePoints[0] and
        /// RoutePoints[1].
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= VisualChildrenCount)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (index < RouteSegments.Count)
                return RouteSegments[index];
            else
                return RoutePoints[index - RouteSegments.Count];
        }

        /// <summary>
        /// Points are cleared first, so between the two calls the segments still refer to IDs that
        /// no longer have a point.
        /// </summary>
        public void Clear()
        {
            _routePoints.Clear();
            _routeSegments.Clear();
        }

        /// <summary>
        /// Linear search by segment ID. Returns the first match, or null if there is none.
        /// </summary>
        public LineObject GetEdge(int segmentID)
        {
            foreach (LineObject seg in RouteSegments)
            {
                if (seg.ID == segmentID)
                    return seg;
            }
            return null;
        }

        /// <summary>
        /// Collects every segment whose start or end ID equals routePointID. A segment that starts
        /// and ends there is added once.
        /// </summary>
        public List<GeoObject> GetEdges(int routePointID)
        {
            List<GeoObject> edges = new List<GeoObject>();
            foreach (LineObject seg in RouteSegments)
            {
                if (seg.StartPointID == routePointID || seg.EndPointID == routePointID)
                    edges.Add(seg);
            }
            return edges;
        }

        /// <summary>
        /// Same test as GetEdges, counting instead of collecting. An unknown ID gives 0.
        /// </summary>
        public int GetEdgeCount(int routePointID)
        {
            int ec = 0;
            foreach (LineObject seg in RouteSegments)
            {
                if (seg.StartPointID == routePointID || seg.EndPointID == routePointID)
                    ec++;
            }
            return ec;
        }

        /// <summary>
        /// Linear search by point ID. Returns null if no point matches, which callers such as
        /// CalcLength, OnRender and Route check for.
        /// </summary>
        public ShapeObject GetRoutePoint(int routePointID)
        {
            foreach (ShapeObject so in RoutePoints)
            {
                if (so.ID == routePointID)
                    return so;
            }
            return null;
        }

        /// <summary>
        /// Removes only the first point with this ID. The break is required, because continuing a
        /// foreach after changing the collection throws. Segments that refer to the removed point
        /// are left in place. An undo step is stored even if nothing matched, which needs _map.
        /// </summary>
        public void RemoveRoutePoint(int routePointID)
        {
            foreach (ShapeObject so in RoutePoints)
            {
                if (so.ID == routePointID)
                {
                    RoutePoints.Remove(so);
                    break;
                }
            }
            _map.StoreUndoStep(this);
        }

        /// <summary>
        /// Builds route points from the segments' end IDs, placing each point at the first or last
        /// waypoint of the first segment that names it, so each segment needs at least one
        /// waypoint. Existing points are not removed first. Example: segments with ID 5 (points 1
        /// to 2) and ID 5 (points 2 to 3) give points 1, 2 and 3, set _nextPointID to 4 and
        /// _nextSegmentID to 6.
        /// </summary>
        public void GenerateRoutePointsFromSegments()
        {
            _nextPointID = 1;
            _nextSegmentID = 1;
            List<int> _routePointIDs = new List<int>();
            foreach (LineObject seg in RouteSegments)
            {
                if (!_routePointIDs.Contains(seg.StartPointID))
                {
                    ShapeObject so = new ShapeObject();
                    so.ID = seg.StartPointID;
                    so.Point = seg.Points[0].Point;
                    so.CalculateBoundingBox();
                    RoutePoints.Add(so);
                    _routePointIDs.Add(seg.StartPointID);

                    // Keeps the counter above every ID seen, so later automatic IDs do not collide
                    // with these.
                    if (seg.StartPointID >= _nextPointID)
                        _nextPointID = seg.StartPointID + 1;
                }
                if (!_routePointIDs.Contains(seg.EndPointID))
                {
                    ShapeObject so = new ShapeObject();
                    so.ID = seg.EndPointID;
                    so.Point = seg.Points[seg.Points.Count-1].Point;
                    so.CalculateBoundingBox();
                    RoutePoints.Add(so);
                    _routePointIDs.Add(seg.EndPointID);

                    if (seg.EndPointID >= _nextPointID)
                        _nextPointID = seg.EndPointID + 1;
                }

                if (seg.ID >= _nextSegmentID)
                    _nextSegmentID = seg.ID + 1;
            }

            // The ID list is reused for segment IDs. Any segment whose ID was already seen is
            // renumbered, so in the example above the second segment 5 becomes 6.
            _routePointIDs.Clear();
            foreach (LineObject seg in RouteSegments)
            {
                if (_routePointIDs.Contains(seg.ID))
                    seg.ID = GetNextSegmentID();

                _routePointIDs.Add(seg.ID);
            }
        }


        /// <summary>
        /// The callback clears Selected on the previous object and sets it on the new one, so
        /// assigning through this property keeps one selected point.
        /// </summary>
        public static readonly DependencyProperty SelectedPointProperty =
        DependencyProperty.Register("SelectedPoint", typeof(GeoObject), typeof(RouteNetwork), new PropertyMetadata(null,
            delegate (DependencyObject o, DependencyPropertyChangedEventArgs e)
            {
                GeoObject oldGO = e.OldValue as GeoObject;
                GeoObject newGO = e.NewValue as GeoObject;

                if(oldGO != null)   oldGO.Selected = false;
                if(newGO != null)   newGO.Selected = true;
            }));

        /// <summary>
        /// Selected point in route network
        /// </summary>
        public GeoObject SelectedPoint
        {
            get { return (GeoObject)GetValue(SelectedPointProperty); }
            set { SetValue(SelectedPointProperty, value); }
        }

        /// <summary>
        /// Same selection hand-over as SelectedPoint, for segments.
        /// </summary>
        public static readonly DependencyProperty SelectedSegmentProperty =
        DependencyProperty.Register("SelectedSegment", typeof(GeoObject), typeof(RouteNetwork), new PropertyMetadata(null,
            delegate (DependencyObject o, DependencyPropertyChangedEventArgs e)
            {
                GeoObject oldGO = e.OldValue as GeoObject;
                GeoObject newGO = e.NewValue as GeoObject;

                if (oldGO != null) oldGO.Selected = false;
                if (newGO != null) newGO.Selected = true;
            }));

        /// <summary>
        /// Selected line in route network
        /// </summary>
        public GeoObject SelectedSegment
        {
            get { return (GeoObject)GetValue(SelectedSegmentProperty); }
            set { SetValue(SelectedSegmentProperty, value); }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Collection of route points (stop points) which are used for the links
        /// </summary>
        public ObservableCollectionEx<ShapeObject> RoutePoints
        {
            get { return _routePoints; }
        }

        /// <summary>
        /// Collection of route segments (links) which are used in RouteNetwork
        /// </summary>
        public ObservableCollectionEx<LineObject> RouteSegments
        {
            get { return _routeSegments; }
        }

        /// <summary>
        /// Sums the Length each segment last computed, without recomputing it. For example, 120.5 +
        /// 80 gives 200.5.
        /// </summary>
        protected override void CalcLength()
        {
            double l = 0L;
            foreach (LineObject lol in _routeSegments)
            {
                l += lol.Length;
            }
            Length = l;
        }

        /// <summary>
        /// The box starts as the first point's position and grows over all points and segment
        /// boxes. Segment boxes with zero width or height, such as an exactly horizontal line, are
        /// skipped. With no points, the default Box2D is the starting box.
        /// </summary>
        public override void CalculateBoundingBox()
        {
            Box2D bb = new Box2D();

            if (_routePoints.Count > 0)
            {
                bb = new Box2D(_routePoints[0].PointMercator, _routePoints[0].PointMercator);
                foreach (PointObject po in _routePoints)
                {
                    bb.expand(po.PointMercator);
                }
            }

            foreach (LineObject lo in _routeSegments)
            {
                if (lo.BoundingBox.Height > 0 && lo.BoundingBox.Width > 0)
                {
                    bb.expand(lo.BoundingBox);
                }
            }

            BoundingBox = bb;
        }

        #endregion

        #region Undo

        /// <summary>
        /// The logs are replaced with new lists rather than emptied, so any holder of the earlier
        /// lists, such as what DoStore passed on, does not see them cleared.
        /// </summary>
        internal override void ClearChangedValues()
        {
            base.ClearChangedValues();

            foreach (LineObject segment in RouteSegments)
                segment.ClearChangedValues();

            foreach (ShapeObject point in RoutePoints)
                point.ClearChangedValues();

            ChangedSegments = new List<UndoObjectListState>();
            ChangedPoints = new List<UndoObjectListState>();
        }

        /// <summary>
        /// Each logged point and segment first stores its own state, so the undo state carries both
        /// list operations and per-object values.
        /// </summary>
        internal override UndoState DoStore()
        {
            foreach (UndoObjectListState segment in ChangedSegments)
                (segment.Object as GeoObject).Store();

            foreach (UndoObjectListState point in ChangedPoints)
                (point.Object as GeoObject).Store();

            return new RouteNetworkObjectUndoState(ChangedValues, ChangedSegments, ChangedPoints);
        }

        /// <summary>
        /// Properties are restored first. The logs are then replayed newest entry first, each
        /// inverted: Add and Insert are removed, Remove is put back, and Changed only restores the
        /// object's own values. Put-back objects keep their nonzero IDs. These collection changes
        /// go through the handlers, which log them again.
        /// </summary>
        internal override void DoRestore(UndoState state)
        {
            foreach (KeyValuePair<UndoProperties, object> property in state.Properties)
            {
                switch (property.Key)
                {
                    case UndoProperties.StartPointID:
                        this.StartPointID = (int)property.Value;
                        break;
                    case UndoProperties.EndPointID:
                        this.EndPointID = (int)property.Value;
                        break;
                }
            }

            RouteNetworkObjectUndoState rnuo = state as RouteNetworkObjectUndoState;

            if (rnuo != null)
            {
                // Reverse order matters: for a log of Add A then Changed A, A's values are
                // restored before A is removed.
                for (int i = rnuo.Segments.Count - 1; i >= 0; i--)
                {
                    UndoObjectListState segment = rnuo.Segments[i];
                    (segment.Object as GeoObject).Restore();

                    switch (segment.Operation)
                    {
                        case UndoObjectListOperation.Changed:
                            break;
                        case UndoObjectListOperation.Add:
                        case UndoObjectListOperation.Insert:
                            _routeSegments.Remove(segment.Object as LineObject);
                            break;
                        case UndoObjectListOperation.Remove:
                            _routeSegments.Add(segment.Object as LineObject);
                            break;
                    }
                }
                
                for (int i = rnuo.Points.Count - 1; i >= 0; i--)
                {
                    UndoObjectListState point = rnuo.Points[i];
                    (point.Object as GeoObject).Restore();

                    switch (point.Operation)
                    {
                        case UndoObjectListOperation.Changed:
                            break;
                        case UndoObjectListOperation.Add:
                        case UndoObjectListOperation.Insert:
                            _routePoints.Remove(point.Object as ShapeObject);
                            break;
                        case UndoObjectListOperation.Remove:
                            _routePoints.Add(point.Object as ShapeObject);
                            break;
                    }
                }

                InvalidateVisual();
            }
        }
        #endregion
    }

    /// <summary>
    /// A network segment that is a straight line between its two route points until Route fills it
    /// with the routing service's path and sets IsRouted.
    /// </summary>
    public class RouteNetworkRouteSegment : LineObject
    {
        #region TypeName

        public override string TypeName
        {
            get
            {
                return "RouteNetworkRouteSegment";
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// The key is internal, so only this assembly can set IsRouted. It defaults to false,
        /// meaning unrouted.
        /// </summary>
        internal static readonly DependencyPropertyKey IsRoutedPropertyKey =
               DependencyProperty.RegisterReadOnly("IsRouted", typeof(bool), typeof(RouteNetworkRouteSegment), new PropertyMetadata(false));

        #endregion

        #region Constructors

        public RouteNetworkRouteSegment()
        {
        }

        /// <summary>
        /// Copies the end point IDs and builds a new waypoint and range from each one. ID, caption
        /// and stroke are not copied.
        /// </summary>
        public LineObject ToLineObject()
        {
            LineObject lo = new LineObject();
            lo.StartPointID = StartPointID;
            lo.EndPointID = EndPointID;
            for (int i = 0; i < Points.Count; i++)
            {
                lo.Points.Add(new WayPointObject(Points[i]));
            }
            for (int i = 0; i < Ranges.Count; i++)
            {
                lo.Ranges.Add(new LineRange(Ranges[i]));
            }
            return lo;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Routed: the sum of UTM distances between consecutive waypoints, with UTMZone taken from
        /// the first waypoint before any PointUTM2D is read. For example, (0,0), (300,400),
        /// (300,1000) give 500 + 600 = 1100. Unrouted: the straight UTM distance between the start
        /// and end route points. The length is 0 without a parent network or either end point.
        /// </summary>
        protected override void CalcLength()
        {
            double l = 0;
            if (ParentNetwork != null)
            {
                if (IsRouted && Points.Count > 0)
                {
                    UTMZone = CoordConvert.getZoneFromGeo(Points[0].PointGeo2D);
                    for (int i = 1; i < Points.Count; i++) // neglect first point
                    {
                        Point2D currentUTM = Points[i].PointUTM2D;
                        Point2D oldUTM = Points[i - 1].PointUTM2D;
                        l += (currentUTM - oldUTM).getNorm();
                    }
                }
                else
                {
                    PointObject startPoint = ParentNetwork.GetRoutePoint(StartPointID);
                    PointObject endPoint = ParentNetwork.GetRoutePoint(EndPointID);
                    if (startPoint != null && endPoint != null)
                    {
                        UTMZone = CoordConvert.getZoneFromGeo(startPoint.PointGeo2D);
                        Point2D newUTM = startPoint.PointUTM2D;
                        Point2D oldUTM = endPoint.PointUTM2D;
                        l = (newUTM - oldUTM).getNorm();
                    }
                }
            }
            Length = l;
        }

        /// <summary>
        /// Needs a selected waypoint that is neither the first nor the last. It returns a new
        /// routed segment and truncates this one; otherwise it returns null. The new segment gets
        /// no ID or end point IDs and is not added to any network, so the caller must wire it up.
        /// </summary>
        public RouteNetworkRouteSegment SplitLine()
        {
            if (SelectedPoint != null)
            {
                int selectedIndex = Points.IndexOf(SelectedPoint);
                if (selectedIndex > 0 && selectedIndex < Points.Count - 1) // cutting is only allowed with a user selected point, not with start or destination point
                {
                    // cut from selected point to end
                    RouteNetworkRouteSegment nrs = new RouteNetworkRouteSegment();
                    nrs.Caption = Caption;
                    nrs.Stroke = Stroke;
                    nrs.StrokeThickness = StrokeThickness;
                    nrs.Visibility = Visibility;
                    nrs.IsRouted = true;
                    for (int i = selectedIndex; i < Points.Count; i++)
                    {
                        nrs.Points.Add(WayPointObject.CreateWaypointGeo(Points[i].Point, Points[i].Caption, nrs));
                    }
                    List<LineRange> rangesToDelete = new List<LineRange>();
                    foreach (LineRange r in Ranges)
                    {
                        // A range that spans the split is cut at it, and its tail goes to the new
                        // segment. For example, range 2..7 split at 4 becomes 2..4 here and 0..3
                        // there. Ranges starting at or after the split move over, shifted by
                        // selectedIndex.
                        if (r.Start < selectedIndex && r.End > selectedIndex)
                        {
                            nrs.Ranges.Add(new LineRange(0, r.End - selectedIndex, r.Type, r.MarkerColor));
                            r.End = selectedIndex;
                        }
                        else if (r.Start >= selectedIndex)
                        {
                            nrs.Ranges.Add(new LineRange(r.Start - selectedIndex, r.End - selectedIndex, r.Type, r.MarkerColor));
                            rangesToDelete.Add(r);
                        }
                    }
                    // Removed after the loop, because changing Ranges inside its foreach would
                    // throw.
                    foreach (LineRange r in rangesToDelete)
                    {
                        Ranges.Remove(r);
                    }
                    // Points after selectedIndex are removed, so this line keeps the original
                    // start through the selected point; the new segment
                    // starts at the selected point. Example: 10 points split at index 4 leaves
                    // indices 0..4 here and gives the new segment indices 4..9.
                    for (int i = Points.Count - 1; i > selectedIndex; i--) // One waypoint in the middle is the new destination point and shares the point with NRS (only one destination point!)
                    {
                        Points.RemoveAt(i);
                    }

                    return nrs; // return new line
                }
            }
            return null;
        }

        /// <summary>
        /// Routed segments draw their waypoint polyline through the base class. Unrouted ones draw
        /// a straight line between the start and end route points, using the selected stroke when
        /// selected. This path needs ParentNetwork whenever it is on a map.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (IsRouted)
                base.OnRender(dc);
            else if (_map != null)
            {
                Brush _stroke = Stroke;
                double _strokeThickness = StrokeThickness;
                if (Selected)
                {
                    _stroke = SelectedStroke;
                    _strokeThickness = SelectedStrokeThickness;
                }

                PathGeometry lineGeom = new PathGeometry();
                PolyLineSegment lineSeg = new PolyLineSegment();
                Point sp = new Point();

                ShapeObject sp1 = ParentNetwork.GetRoutePoint(StartPointID);
                ShapeObject ep = ParentNetwork.GetRoutePoint(EndPointID);

                if (sp1 != null && ep != null)
                {
                    WelnoTor.Point2D sv = _map.MercatorToView(sp1.PointMercator);
                    WelnoTor.Point2D ev = _map.MercatorToView(ep.PointMercator);
                    lineSeg.Points.Add(new Point(sv.X, sv.Y));
                    lineSeg.Points.Add(new Point(ev.X, ev.Y));
                    sp = new Point(sv.X, sv.Y);
                }

                lineGeom.Figures.Add(new PathFigure() { StartPoint = sp, Segments = { lineSeg } });
                // The same transform as the map is applied, so the line follows map pans and zooms
                // like the other objects.
                lineGeom.Transform = _map.GeneralTransform;
                dc.DrawGeometry(null, new Pen(_stroke, _strokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap }, lineGeom);
            }
        }

        /// <summary>
        /// userState is the segment passed to Route. All waypoints are replaced by the service's
        /// path, and the segment is marked routed. A null route leaves the segment unrouted, drawn
        /// as a straight line.
        /// </summary>
        private void CalculateRouteAsync_Callback(object userState, Route route)
        {
            if (route != null && userState is RouteNetworkRouteSegment)
            {
                RouteNetworkRouteSegment seg = userState as RouteNetworkRouteSegment;
                seg.Points.Clear();
                foreach (Point2D p in route.RoutePath.Line)
                {
                    seg.Points.Add(WayPointObject.CreateWaypointGeo(p, "", seg));
                }
                seg.IsRouted = true;
                seg.CalculateBoundingBox();
                seg.InvalidateVisual();
            }
        }

        /// <summary>
        /// Token for the newest routing request. Route stores a new object here, and the reply
        /// lambda applies its result only if the field still holds the token it captured.
        /// </summary>
        private object _routeRequest;

        /// <summary>
        /// Does nothing once IsRouted is true, or if either end point is missing. ParentNetwork
        /// must be set, which InitLine does. The map's UseSession flag picks the session key or the
        /// Maps key, and its walking and shortest-way flags are passed through.
        /// </summary>
        public void Route()
        {
            if (!IsRouted)
            {
                ShapeObject sp = ParentNetwork.GetRoutePoint(StartPointID);
                ShapeObject ep = ParentNetwork.GetRoutePoint(EndPointID);
                if (sp != null && ep != null)
                {
                    // Only the reply to the latest request is applied.
                    object request = _routeRequest = new object();
                    RestServices.CalculateRouteAsync(ParentNetwork._map.UseSession ? Map.BingSessionKey : Map.BingMapsKey, Map.MapCulture, sp.PointGeo2D, ep.PointGeo2D, ParentNetwork._map.UseWalkingMode, ParentNetwork._map.UseShortestWay, this,
                        (state, route) => { if (_routeRequest == request) CalculateRouteAsync_Callback(state, route); });
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Public to read; only this assembly can set it, through the read-only key.
        /// </summary>
        [Category("Maps")]
        public bool IsRouted
        {
            get { return (bool)GetValue(IsRoutedPropertyKey.DependencyProperty); }
            internal set { SetValue(IsRoutedPropertyKey, value); }
        }

        #endregion


    }
}
