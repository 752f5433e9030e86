/*
 * Keeps a route as an ordered list of waypoints, with one RouteSegment between each neighbouring
 * pair, and shows both as visual children of one map layer. Any change to the waypoint list
 * attaches or detaches points, renumbers them from 1 and calls UpdateRouting. UpdateRouting first
 * rebuilds the segment list with ArrangeSegments, then asks the routing service for every segment
 * not yet routed. Each reply replaces that segment's points and recomputes the cumulative
 * distances. Map mouse handlers are attached in AddedToMap and detached in RemovedFromMap, so the
 * two must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using PELLERIX.Common;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
  public partial class RouteObject : GeoObject
  {
    #region Properties
    /// <summary>
    /// The change callback moves the Selected flag from the old object to the new one, so at most
    /// one object in this route shows as selected through this property.
    /// </summary>
    public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject",
      typeof(GeoObject),
      typeof(RouteObject),
      new PropertyMetadata(null,
        (DependencyObject o, DependencyPropertyChangedEventArgs e) =>
        {
          GeoObject oldValue = e.OldValue as GeoObject;
          GeoObject newValue = e.NewValue as GeoObject;
          if (oldValue != null) oldValue.Selected = false;
          if (newValue != null) newValue.Selected = true;
        }));

    /// <summary>
    /// Every add, remove or clear on this list drives attachment, renumbering and rerouting through
    /// the handlers wired in the constructor.
    /// </summary>
    private ObservableCollectionEx<RouteWayPointObject> _wayPoints = new ObservableCollectionEx<RouteWayPointObject>();
    public ObservableCollectionEx<RouteWayPointObject> WayPoints => _wayPoints;

    private List<RouteSegment> _routeSegments = new List<RouteSegment>();
    /// <summary>
    /// Holds the token of the latest request sent for each segment; a reply is applied only while
    /// its token is still the stored one.
    /// </summary>
    private Dictionary<RouteSegment, object> _routeRequests = new Dictionary<RouteSegment, object>();
    public List<RouteSegment> RouteSegments => _routeSegments;

    public override string TypeName => "Route";
    #endregion

    public RouteObject()
    {
      _wayPoints.CollectionChanged += _wayPoints_CollectionChanged;
      _wayPoints.ListClearing += _wayPoints_ListClearing;
    }

    /// <summary>
    /// Detaches each waypoint while the list is being cleared, because a reset notification carries
    /// no OldItems for the collection-changed handler to work with.
    /// </summary>
    private void _wayPoints_ListClearing(ObservableCollectionEx<RouteWayPointObject> collection)
    {
      foreach (RouteWayPointObject waypoint in _wayPoints)
        UnInitPoint(waypoint);

      InvalidateArrange();
    }

    /// <summary>
    /// Applies a routing reply. It replaces the segment's points with the returned path and moves
    /// the segment's Start and End waypoints onto the path's first and last points. It marks the
    /// segment routed before distances are recomputed, so those use the routed length.
    /// </summary>
    void CalculateRouteAsync_Callback(object userState, Route route)
    {
      if (route != null && userState is RouteSegment)
      {
        RouteSegment routeSegment = userState as RouteSegment;

        // Remove all points of route
        routeSegment.Points.Clear();

        // Add new Points of route
        foreach (Point2D p in route.RoutePath.Line)
        {
          WayPointObject routePoint = WayPointObject.CreateWaypointGeo(p, "", routeSegment);
          routeSegment.Points.Add(routePoint);
        }

        if (routeSegment.Points.Count > 0)
        {
          routeSegment.Start.Point = routeSegment.Points[0].Point;
          routeSegment.End.Point = routeSegment.Points[routeSegment.Points.Count - 1].Point;
        }
        routeSegment.IsRouted = true;

        CalculateDistances();

        InvalidateVisual();
      }
    }

    /// <summary>
    /// Marks every segment unrouted so that UpdateRouting requests all of them again.
    /// </summary>
    public void RefreshRouting()
    {
      foreach (RouteSegment s in _routeSegments)
        s.IsRouted = false;
      UpdateRouting();

    }

    /// <summary>
    /// Only the segments that start or end at the moved waypoint are invalidated, so the other legs
    /// keep their routed paths.
    /// </summary>
    internal void WayPointChanged(RouteWayPointObject p)
    {
      foreach (RouteSegment s in _routeSegments)
        if (s.Start == p || s.End == p)
          s.IsRouted = false;

      _map.ReverseGeocode(p);
      UpdateRouting();

    }

    public void UpdateRouting()
    {
      // Routing is skipped entirely while no maps key is set or the route is not on a map;
      // segments then stay unrouted.
      if (Map.BingMapsKey != "" && _map != null)
      {
        // Segments must match the current waypoints before requests are sent; otherwise a request
        // could go out for a removed or stale leg.
        ArrangeSegments();
        foreach (RouteSegment segment in _routeSegments)
        {
          if (!segment.IsRouted)
          {
            // Only the reply to the latest request for a segment is applied.
            object request = new object();
            // A newer request for the same segment overwrites this token, so a slower earlier
            // reply fails the comparison below and is dropped.
            _routeRequests[segment] = request;
            // The segment itself is passed as user state, and the callback uses it to find the
            // segment to fill.
            RestServices.CalculateRouteAsync(_map.UseSession ? Map.BingSessionKey : Map.BingMapsKey, Map.MapCulture, segment.Start.PointGeo2D, segment.End.PointGeo2D, _map.UseWalkingMode, _map.UseShortestWay, segment,
              (state, route) =>
              {
                object current;
                if (_routeRequests.TryGetValue(segment, out current) && current == request)
                  CalculateRouteAsync_Callback(state, route);
              });
          }
        }
      }
    }
    #region WayPoint Collection

    private void InitPoint(RouteWayPointObject p)
    {
      p.ParentGeoObject = this;
      AddVisualChild(p);
      p.AddToMap(_map);
    }

    private void UnInitPoint(RouteWayPointObject p)
    {
      p.ParentGeoObject = null;
      RemoveVisualChild(p);
      p.RemoveFromMap();
    }
    /// <summary>
    /// Old items are detached before new ones are attached, so a replace leaves the replacing point
    /// attached. Renumbering covers the whole list, because an insert or removal shifts every later
    /// number.
    /// </summary>
    private void _wayPoints_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null && e.OldItems.Count > 0)
      {
        for (int i = 0; i < e.OldItems.Count; i++)
        {
          RouteWayPointObject item = e.OldItems[i] as RouteWayPointObject;
          UnInitPoint(item);
        }
      }
      if (e.NewItems != null && e.NewItems.Count > 0)
      {
        for (int i = 0; i < e.NewItems.Count; i++)
        {
          RouteWayPointObject item = e.NewItems[i] as RouteWayPointObject;
          InitPoint(item);
        }
      }
      for (int i = 0; i < _wayPoints.Count; i++)
      {
        _wayPoints[i].PointNumber = i + 1;
      }

      UpdateRouting();

      InvalidateArrange();
    }


    /// <summary>
    /// Removing the point goes through the collection handler, which detaches it and reroutes the
    /// neighbouring legs.
    /// </summary>
    public void DeleteSelectedPoint()
    {
      RouteWayPointObject wpt = SelectedObject as RouteWayPointObject;
      if (wpt != null)
        WayPoints.Remove(wpt);
    }

    private ICommand _deleteSelectedPointCommand;
    public ICommand DeleteSelectedPointCommand
    {
      get
      {
        // The command is created on first access, and it is enabled only while the selected object
        // is a route waypoint.
        if (_deleteSelectedPointCommand == null)
          _deleteSelectedPointCommand = new RelayCommand(
              param => { DeleteSelectedPoint(); },
              param => SelectedObject is RouteWayPointObject);

        return _deleteSelectedPointCommand;
      }
    }

    #endregion
    /// <summary>
    /// Clearing the waypoints fires the clearing and change handlers first; the segment list is
    /// emptied after them.
    /// </summary>
    public void Clear()
    {
      _wayPoints.Clear();
      _routeSegments.Clear();

    }
    public GeoObject SelectedObject
    {
      get
      { return (GeoObject)GetValue(SelectedObjectProperty); }
      set
      { SetValue(SelectedObjectProperty, value); }
    }
    /// <summary>
    /// Returns false when there are no segments at all.
    /// </summary>
    public bool NeedRouting
    {
      get
      {
        foreach (RouteSegment segment in _routeSegments)
          if (!segment.IsRouted)
            return true;
        return false;
      }
    }
    /// <summary>
    /// Each waypoint gets the summed length of the segments before it. With segments of 1200 and
    /// 800, the distances are 0, 1200 and 2000. A waypoint with no segment before it keeps its old
    /// value.
    /// </summary>
    public void CalculateDistances()
    {
      if (_wayPoints.Count == 0) return;

      _wayPoints[0].Distance = 0;
      double d = 0;
      for (int i = 1; i < _wayPoints.Count; i++)
      {
        if (i - 1 < _routeSegments.Count)
        {
          d += _routeSegments[i - 1].Length;
          _wayPoints[i].Distance = d;
        }
      }
    }
    protected override void CalcLength()
    {
      double l = 0;
      foreach (RouteSegment segment in _routeSegments)
        l += segment.Length;

      Length = l;
    }

    /// <summary>
    /// Starts from the first waypoint and grows to cover every waypoint. It then adds each segment
    /// box that has positive width and height, so zero-area boxes cannot stretch the result.
    /// </summary>
    public override void CalculateBoundingBox()
    {
      if (_wayPoints.Count == 0) return;

      Box2D b = new Box2D(_wayPoints[0].PointMercator, _wayPoints[0].PointMercator);

      foreach (PointObject p in _wayPoints)
        b.expand(p.PointMercator);

      foreach (RouteSegment segment in _routeSegments)
        if ((segment.BoundingBox.Height > 0) && (segment.BoundingBox.Width > 0))
          b.expand(segment.BoundingBox);

      BoundingBox = b;
    }

    private void RemoveSegment(RouteSegment s)
    {
      RemoveVisualChild(s);
      s.ParentGeoObject = null;
      s.RemoveFromMap();
    }

    private void AddSegment(RouteSegment s)
    {
      AddVisualChild(s);
      s.ParentGeoObject = this;
      s.AddToMap(_map);
    }

    protected override void AddedToMap()
    {
      foreach (RouteWayPointObject p in WayPoints)
        p.AddToMap(_map);

      foreach (RouteSegment s in RouteSegments)
        s.AddToMap(_map);

      // These subscriptions are removed in RemovedFromMap; adding the route twice without removing
      // it would double them.
      _map.PreviewMouseDown += _map_PreviewMouseDown;
      _map.PreviewMouseUp += _map_PreviewMouseUp;
      _map.PreviewMouseMove += _map_PreviewMouseMove;

    }

    private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (!_map.EnableInput) return;
      if (!_map.EnableEdit) return;

      // A point is added only in AddRoutePoint mode and only while no RouteNetwork is selected.
      // The release must also be at the press position or inside the click timeout.
      if ((!(_map.SelectedObject is RouteNetwork)) && (_map.CurrentMouseAction == MouseAction.AddRoutePoint))
      {
        Point p = e.GetPosition(_map.ObjectCanvas);
        Point2D point = new Point2D(p.X, p.Y);

        if ((point == _map.mouseStart) || (DateTime.UtcNow.Ticks - _map.mouseStartTime < Map.MouseClickTimeout))
        {
          AddRoutePoint(point);
        }
      }


    }

    /// <summary>
    /// Converts the pixel position through view to Mercator coordinates and looks up elevation when
    /// an elevation source exists. Adding the point to WayPoints then triggers attachment,
    /// numbering and routing.
    /// </summary>
    public void AddRoutePoint(Point2D pos)
    {
      RouteWayPointObject p = new RouteWayPointObject();
      p.PointMercator = _map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(pos)));

      if (_map.Elevation != null)
      {
        Point3D point3d = p.Point;
        point3d.Z = _map.Elevation.GetHeightValue(new Point2D(point3d.X, point3d.Y), 11);
        p.Point = point3d;

      }

      p.CalculateBoundingBox();
      _map.ReverseGeocode(p);

      WayPoints.Add(p);
    }

    private void _map_PreviewMouseMove(object sender, MouseEventArgs e)
    {
      if (_map.EnableEdit || _map.EnableHoverInfo)
      {
        // Hover follows the pointer, and the map's HoverObject is released only if it still points
        // at this route.
        Hover = IsMouseOver;
        if (IsMouseOver)
        {
          _map.HoverObject = this;
        }
        else
        {
          if (_map.HoverObject == this) _map.HoverObject = null;
        }
      }
    }

    private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {

    }



    protected override void RemovedFromMap()
    {
      foreach (RouteWayPointObject p in WayPoints)
        p.RemoveFromMap();

      foreach (RouteSegment s in RouteSegments)
        s.RemoveFromMap();

      _map.PreviewMouseDown -= _map_PreviewMouseDown;
      _map.PreviewMouseUp -= _map_PreviewMouseUp;
      _map.PreviewMouseMove -= _map_PreviewMouseMove;

    }

    /// <summary>
    /// Keeps exactly one segment per neighbouring waypoint pair. With 3 waypoints and 4 segments,
    /// segments 2 and 3 are detached and removed, leaving wp0–wp1 and wp1–wp2. With fewer than two
    /// waypoints, every segment goes.
    /// </summary>
    public void ArrangeSegments()
    {
      if (_map == null) return;
      if (_wayPoints.Count > 1)
      {
        for (int i = _wayPoints.Count - 1; i < _routeSegments.Count; i++)
          RemoveSegment(_routeSegments[i]);
        if (_routeSegments.Count > _wayPoints.Count - 1)
          _routeSegments.RemoveRange(_wayPoints.Count - 1, _routeSegments.Count - (_wayPoints.Count - 1));

        for (int i = 1; i < _wayPoints.Count; i++)
        {
          RouteSegment routeSegment = null;
          if (i > _routeSegments.Count)
          {
            routeSegment = new RouteSegment();
            AddSegment(routeSegment);
            _routeSegments.Add(routeSegment);
          }
          else
          {
            routeSegment = _routeSegments[i - 1];
          }
          // Start and End are set only when they differ, because setting them resets IsRouted; a
          // reused segment with the same endpoints keeps its routed path.
          if (_wayPoints[i - 1] != routeSegment.Start)
            routeSegment.Start = _wayPoints[i - 1];
          if (_wayPoints[i] != routeSegment.End)
            routeSegment.End = _wayPoints[i];
        }

        CalculateBoundingBox();
      }
      else
      {
        for (int i = 0; i < _routeSegments.Count; i++)
          RemoveSegment(_routeSegments[i]);

        _routeSegments.Clear();
      }
    }
    protected override Size MeasureOverride(Size constraint)
    {
      foreach (RouteWayPointObject p in WayPoints)
        p.Measure(constraint);

      foreach (RouteSegment s in RouteSegments)
        s.Measure(constraint);

      // The layer asks for the map's full render size, and falls back to 100×100 when there is no
      // map or it has no width yet.
      if (_map != null)
        if (_map.RenderSize.Width > 0)
          return _map.RenderSize;

      return new Size(100, 100);
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {

      if (_map != null)
      {
        // Waypoints place themselves at their own map position through ArrangeObject, while
        // segments span the whole layer and draw in map coordinates.
        for (int i = 0; i < WayPoints.Count; i++)
        {
          RouteWayPointObject p = WayPoints[i];
          p.ArrangeObject();
          p.Visibility = Visibility.Visible;
        }
        foreach (RouteSegment s in RouteSegments)
        {
          s.Arrange(new Rect(arrangeBounds));
        }
      }
      else
        foreach (RouteWayPointObject p in WayPoints)
          p.Visibility = Visibility.Hidden;

      return arrangeBounds;

    }

    /// <summary>
    /// Children draw themselves, so a redraw of the route has to reach each waypoint and segment as
    /// well.
    /// </summary>
    public override void InvalidateVisual()
    {
      base.InvalidateVisual();

      foreach (RouteWayPointObject p in WayPoints)
        p.InvalidateVisual();

      foreach (RouteSegment s in RouteSegments)
        s.InvalidateVisual();

    }

    protected override int VisualChildrenCount
    {
      get
      {
        return WayPoints.Count + RouteSegments.Count;
      }
    }


    protected override Visual GetVisualChild(int index)
    {
      if ((index < 0) || (index >= (VisualChildrenCount)))
        throw new ArgumentOutOfRangeException();

      // Segments come first and waypoints after them, so the higher-index pins draw over the route
      // lines.
      if (index < RouteSegments.Count)
        return RouteSegments[index];
      else
        return WayPoints[index - RouteSegments.Count];

    }

    internal override void ClearChangedValues()
    {
      base.ClearChangedValues();
    }


    #region Text Import/Export
    internal override void DoRestore(UndoState state)
    {
    }

    #endregion
  }
}
