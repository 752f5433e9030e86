/*
 * Shows a polyline of geo points on a WPF map element and converts it to and from LINESTRING text
 * and GeoJSON. All points live in the observable _points collection. Its change handlers link each
 * point to this line, keep the Mercator bounding box, UTM zone and length current, and flag the
 * cached line geometry for rebuild. OnRender rebuilds that geometry only when flagged, strokes it
 * with a cached pen, then draws the points and records which are in view. The map's preview mouse
 * events, hooked in AddedToMap and unhooked in RemovedFromMap, hit-test those recorded points to
 * drive HoverPoint and SelectedPoint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WelnoTor;
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using Point = System.Windows.Point;

namespace PELLERIX.Maps.GeoObjects
{
    public partial class PointLineObject : GeoObject
    {
        /// <summary>
        /// Cached pen for the line stroke; OnRender creates a new one only when the brush,
        /// thickness, join or either cap no longer matches the current values.
        /// </summary>
        private Pen linePen = null;

        #region GeoObject Overrides
        /// <summary>
        /// Parses text of the form "LINESTRING(x y, x y, ...)" with invariant-culture numbers, and
        /// replaces the points only when the parentheses hold at least two comma-separated tokens.
        /// Example: "LINESTRING(8.5 47.3, 8.6 47.4)" yields two waypoints, X 8.5 / Y 47.3 and X 8.6
        /// / Y 47.4, with no elevation. Text with a space before the parenthesis, or any other
        /// prefix, is ignored.
        /// </summary>
        public override void FromText(String text)
        {
            if (text.StartsWith("LINESTRING("))
            {
                try
                {
                    // Takes the text between the first '(' and the first ')' and splits it at
                    // commas.
                    string[] tokens = text.Substring(text.IndexOf('(') + 1, text.IndexOf(')') - (text.IndexOf('(') + 1)).Split(',');
                    if (tokens.Length > 1)
                    {
                        // Points are cleared before any number is converted, so a token that fails
                        // to convert throws into the empty catch and leaves only the points added
                        // before it.
                        Points.Clear();
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            string[] coords = tokens[i].Trim().Split(' ');
                            // A token that does not split into exactly two parts at single spaces,
                            // such as "x y z" or values separated by two spaces, is skipped
                            // without error.
                            if (coords.Length == 2)
                            {
                                // Text carries no height, so each point gets the
                                // NO_ELEVATION_VALUE marker as Z.
                                Point3D p = new Point3D(
                                    Convert.ToDouble(coords[0], CultureInfo.InvariantCulture),
                                    Convert.ToDouble(coords[1], CultureInfo.InvariantCulture),
                                    WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                                Points.Add(DataPointObject.CreateWaypointGeo(p));
                            }
                        }

                        // Adding the points has already flagged the geometry through
                        // Points_CollectionChanged; this asks for a redraw, which the override
                        // below performs only while attached to a map.
                        InvalidateVisual();
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Writes X then Y of each point in invariant culture, joined by ", " inside
        /// "LINESTRING(...)"; Z is dropped. Points (8.5, 47.3) and (8.6, 47.4) give "LINESTRING(8.5
        /// 47.3, 8.6 47.4)". No points give "LINESTRING()", which FromText does not accept back
        /// because it needs two tokens.
        /// </summary>
        public override String ToText()
        {
            string ls = "";
            foreach (DataPointObject p in _points)
            {
                if (ls != "")
                    ls += ", ";

                ls += String.Format(CultureInfo.InvariantCulture, "{0} {1}", p.Point.X, p.Point.Y);
            }
            return "LINESTRING(" + ls + ")";
        }

        /// <summary>
        /// Tries three JSON shapes in turn, swallowing each failure: a GeoJSON Feature (copying its
        /// Caption property if it is a string), then a bare MultiPoint, then a bare LineString.
        /// Only MultiPoint and LineString geometries replace the points. Any other geometry type,
        /// or input that cannot be parsed, leaves the points unchanged.
        /// </summary>
        public override void FromJSON(string json)
        {
            IGeometryObject geometry = null;
            try
            {
                var f = JsonConvert.DeserializeObject<Feature>(json);
                if (f != null)
                {
                    geometry = f.Geometry;
                    // The caption is taken even when the feature's geometry later turns out to be
                    // an unsupported type.
                    if (f.Properties.ContainsKey("Caption") && f.Properties["Caption"] is string)
                        Caption = f.Properties["Caption"] as string;
                }
            }
            catch (Exception) { }

            // Falls back to the bare geometry shapes when the text was not a Feature or the
            // Feature had no geometry.
            if (geometry == null)
            {
                try
                {
                    geometry = JsonConvert.DeserializeObject<MultiPoint>(json);
                }
                catch (Exception) { }
                if (geometry == null)
                {
                    try
                    {
                        geometry = JsonConvert.DeserializeObject<LineString>(json);
                    }
                    catch (Exception) { }
                }
            }

            if (geometry != null)
            {
                // A MultiPoint stores each position inside a Point wrapper, hence the extra
                // Coordinates step; a missing altitude becomes NO_ELEVATION_VALUE.
                if (geometry.Type == GeoJSONObjectType.MultiPoint)
                {
                    var mp = (MultiPoint)geometry;
                    Points.Clear();
                    for (int i = 0; i < mp.Coordinates.Count; i++)
                    {
                        var c = mp.Coordinates[i];
                        // GeoJSON positions hold latitude and longitude, while points keep
                        // longitude in X and latitude in Y.
                        Point3D p = new Point3D(c.Coordinates.Longitude, c.Coordinates.Latitude,
                            c.Coordinates.Altitude.HasValue ? c.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(DataPointObject.CreateWaypointGeo(p));
                    }

                    InvalidateVisual();
                }
                else if (geometry.Type == GeoJSONObjectType.LineString)
                {
                    var mp = (LineString)geometry;
                    Points.Clear();
                    for (int i = 0; i < mp.Coordinates.Count; i++)
                    {
                        var c = mp.Coordinates[i];
                        Point3D p = new Point3D(c.Longitude, c.Latitude,
                            c.Altitude.HasValue ? c.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(DataPointObject.CreateWaypointGeo(p));
                    }

                    InvalidateVisual();
                }
            }
        }

        /// <summary>
        /// Returns null with fewer than two points. Otherwise it builds a LineString, or a
        /// MultiPoint when asLineString is false, writing each point as latitude Y, longitude X and
        /// altitude Z, with Z left out when it equals NO_ELEVATION_VALUE. With asFeature the
        /// geometry is wrapped in a Feature that carries the type name under "PELLERIXTyp" and the
        /// caption, which FromJSON reads back.
        /// </summary>
        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            if (_points.Count < 2)
                return null;

            IGeometryObject geom = null;
            if (asLineString)
            {
                List<IPosition> coords = new List<IPosition>();
                foreach (var p in _points)
                {
                    double? alt = null;
                    // The elevation marker is compared exactly, so only points holding that exact
                    // value lose their altitude.
                    if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                        alt = p.Point.Z;
                    coords.Add(new Position(p.Point.Y, p.Point.X, alt));
                }

                geom = new LineString(coords);
            }
            else
            {
                List<GeoJSON.Net.Geometry.Point> coords = new List<GeoJSON.Net.Geometry.Point>();
                foreach (var p in _points)
                {
                    double? alt = null;
                    if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                        alt = p.Point.Z;
                    coords.Add(new GeoJSON.Net.Geometry.Point(new Position(p.Point.Y, p.Point.X, alt)));
                }

                geom = new MultiPoint(coords);
            }

            if (asFeature)
            {
                Feature f = new Feature(geom);
                f.Properties["PELLERIXTyp"] = TypeName;
                f.Properties["Caption"] = Caption;
                return JsonConvert.SerializeObject(f);
            }
            else
                return JsonConvert.SerializeObject(geom);
        }

        /// <summary>
        /// Matches ToJSON with both flags true but returns the Feature object instead of its JSON
        /// string. The result is always a LineString, or null below two points.
        /// </summary>
        public override Feature GetJSONFeature()
        {
            if (_points.Count < 2)
                return null;

            IGeometryObject geom = null;
            List<IPosition> lsCoords = new List<IPosition>();
            foreach (var p in _points)
            {
                double? alt = null;
                if (p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                    alt = p.Point.Z;
                lsCoords.Add(new Position(p.Point.Y, p.Point.X, alt));
            }

            geom = new LineString(lsCoords);
            Feature f = new Feature(geom);
            f.Properties["PELLERIXTyp"] = TypeName;
            f.Properties["Caption"] = Caption;
            return f;
        }

        /// <summary>
        /// Applies a Feature parsed elsewhere, with the same MultiPoint and LineString handling as
        /// FromJSON. Unlike FromJSON, the caption is read only when the feature has a geometry.
        /// </summary>
        public override void FromJSONFeature(Feature f)
        {
            var geometry = f.Geometry;
            if (geometry != null)
            {
                if (f.Properties.ContainsKey("Caption") && f.Properties["Caption"] is string)
                    Caption = f.Properties["Caption"] as string;

                if (geometry.Type == GeoJSONObjectType.MultiPoint)
                {
                    var mp = (MultiPoint)geometry;
                    Points.Clear();
                    for (int i = 0; i < mp.Coordinates.Count; i++)
                    {
                        var c = mp.Coordinates[i];
                        Point3D p = new Point3D(c.Coordinates.Longitude, c.Coordinates.Latitude,
                            c.Coordinates.Altitude.HasValue ? c.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(DataPointObject.CreateWaypointGeo(p));
                    }

                    InvalidateVisual();
                }
                else if (geometry.Type == GeoJSONObjectType.LineString)
                {
                    var mp = (LineString)geometry;
                    Points.Clear();
                    for (int i = 0; i < mp.Coordinates.Count; i++)
                    {
                        var c = mp.Coordinates[i];
                        Point3D p = new Point3D(c.Longitude, c.Latitude,
                            c.Altitude.HasValue ? c.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(DataPointObject.CreateWaypointGeo(p));
                    }

                    InvalidateVisual();
                }
            }
        }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Outline brush for unselected points in RenderPoints. Like most point brushes here, its
        /// change callback is empty and no AffectsRender flag is set, so changing it does not by
        /// itself trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty PointStrokeProperty = DependencyProperty.Register("PointStroke", typeof(Brush), typeof(PointLineObject),
                   new FrameworkPropertyMetadata(Brushes.Black, (o, e) =>
                   {
                   }));

        [System.ComponentModel.Category("Maps")]
        public Brush PointStroke
        {
            get { return (Brush)GetValue(PointStrokeProperty); }
            set { SetValue(PointStrokeProperty, value); }
        }

        /// <summary>
        /// Outline width paired with PointStroke for unselected points.
        /// </summary>
        public static readonly DependencyProperty PointStrokeThicknessProperty = DependencyProperty.Register("PointStrokeThickness", typeof(double), typeof(PointLineObject),
                  new FrameworkPropertyMetadata(1.0, (o, e) =>
                  {
                  }));

        [System.ComponentModel.Category("Maps")]
        public double PointStrokeThickness
        {
            get { return (double)GetValue(PointStrokeThicknessProperty); }
            set { SetValue(PointStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Outline brush for the selected point, which RenderPoints draws last with
        /// PointSelectedStrokeThickness.
        /// </summary>
        public static readonly DependencyProperty PointSelectedStrokeProperty = DependencyProperty.Register("PointSelectedStroke", typeof(Brush), typeof(PointLineObject),
                   new FrameworkPropertyMetadata(Brushes.Orange, (o, e) =>
                   {
                   }));

        [System.ComponentModel.Category("Maps")]
        public Brush PointSelectedStroke
        {
            get { return (Brush)GetValue(PointSelectedStrokeProperty); }
            set { SetValue(PointSelectedStrokeProperty, value); }
        }

        public static readonly DependencyProperty PointSelectedStrokeThicknessProperty = DependencyProperty.Register("PointSelectedStrokeThickness", typeof(double), typeof(PointLineObject),
                  new FrameworkPropertyMetadata(2.0, (o, e) =>
                  {
                  }));

        [System.ComponentModel.Category("Maps")]
        public double PointSelectedStrokeThickness
        {
            get { return (double)GetValue(PointSelectedStrokeThicknessProperty); }
            set { SetValue(PointSelectedStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Default fill for unselected points. A point's FillOverride replaces it, and hovering
        /// replaces both with PointHoverFill. It is registered with AffectsArrange rather than
        /// AffectsRender.
        /// </summary>
        public static readonly DependencyProperty PointFillProperty = DependencyProperty.Register("PointFill", typeof(Brush), typeof(PointLineObject),
                   new FrameworkPropertyMetadata(Brushes.Yellow, FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback((o, e) =>
                   {
                   })));

        [System.ComponentModel.Category("Maps")]
        public Brush PointFill
        {
            get { return (Brush)GetValue(PointFillProperty); }
            set { SetValue(PointFillProperty, value); }
        }

        /// <summary>
        /// Fill for the point under the mouse; it wins over both FillOverride and PointFill.
        /// </summary>
        public static readonly DependencyProperty PointHoverFillProperty = DependencyProperty.Register("PointHoverFill", typeof(Brush), typeof(PointLineObject),
                  new PropertyMetadata(Brushes.Lime, new PropertyChangedCallback((o, e) =>
                  {
                  })));

        [System.ComponentModel.Category("Maps")]
        public Brush PointHoverFill
        {
            get { return (Brush)GetValue(PointHoverFillProperty); }
            set { SetValue(PointHoverFillProperty, value); }
        }

        /// <summary>
        /// Fill for the selected point, used together with PointSelectedStroke.
        /// </summary>
        public static readonly DependencyProperty PointSelectedFillProperty = DependencyProperty.Register("PointSelectedFill", typeof(Brush), typeof(PointLineObject),
                   new PropertyMetadata(Brushes.Red, new PropertyChangedCallback((o, e) =>
                   {
                   })));

        [System.ComponentModel.Category("Maps")]
        public Brush PointSelectedFill
        {
            get { return (Brush)GetValue(PointSelectedFillProperty); }
            set { SetValue(PointSelectedFillProperty, value); }
        }

        public static readonly DependencyProperty PointContextMenuProperty = DependencyProperty.Register("PointContextMenu", typeof(ContextMenu), typeof(PointLineObject),
                   new PropertyMetadata(null));

        [System.ComponentModel.Category("Maps - Data")]
        public ContextMenu PointContextMenu
        {
            get { return (ContextMenu)GetValue(PointContextMenuProperty); }
            set { SetValue(PointContextMenuProperty, value); }
        }

        /// <summary>
        /// Join and cap settings feed the cached line pen; a change takes effect at the next
        /// OnRender, which rebuilds the pen whenever they differ.
        /// </summary>
        public static readonly DependencyProperty StrokeLineJoinProperty = DependencyProperty.Register("StrokeLineJoin", typeof(PenLineJoin), typeof(PointLineObject),
           new PropertyMetadata(PenLineJoin.Round));

        [System.ComponentModel.Category("Maps")]
        public PenLineJoin StrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
            set { SetValue(StrokeLineJoinProperty, value); }
        }

        public static readonly DependencyProperty StrokeEndLineCapProperty = DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap), typeof(PointLineObject),
           new PropertyMetadata(PenLineCap.Round));

        [System.ComponentModel.Category("Maps")]
        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }

        public static readonly DependencyProperty StrokeStartLineCapProperty = DependencyProperty.Register("StrokeStartLineCap", typeof(PenLineCap), typeof(PointLineObject),
           new PropertyMetadata(PenLineCap.Round));

        [System.ComponentModel.Category("Maps")]
        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }

        /// <summary>
        /// Type name written into GeoJSON features under "PELLERIXTyp".
        /// </summary>
        public override string TypeName
        {
            get { return "PointLine"; }
        }

        #region Point Selection
        /// <summary>
        /// Point selected within the line. The change callback clears Selected on the previous
        /// point, sets it on the new one, and raises the bubbling SelectedPointChanged event with
        /// both values. AffectsRender triggers a redraw, so RenderPoints draws the new selection on
        /// top.
        /// </summary>
        public static readonly DependencyProperty SelectedPointProperty =
                             DependencyProperty.Register("SelectedPoint", typeof(DataPointObject), typeof(PointLineObject),
                             new FrameworkPropertyMetadata(null,
                                FrameworkPropertyMetadataOptions.AffectsRender,
                                 new PropertyChangedCallback((o, e) =>
                                 {
                                     DataPointObject oldSelection = (DataPointObject)e.OldValue;
                                     DataPointObject newSelection = (DataPointObject)e.NewValue;
                                     var pl = o as PointLineObject;

                                     if(oldSelection != null)
                                        oldSelection.Selected = false;
                                     if (newSelection != null)
                                         newSelection.Selected = true;

                                     pl.RaiseSelectedPointChangedEvent(oldSelection, newSelection);
                                 })));

        [System.ComponentModel.Category("Maps")]
        public DataPointObject SelectedPoint
        {
            get { return (DataPointObject)GetValue(SelectedPointProperty); }
            set { SetValue(SelectedPointProperty, value); }
        }

        /// <summary>
        /// Bubbling routed event, so elements containing the line can react to point selection.
        /// </summary>
        public static readonly RoutedEvent SelectedPointChangedEvent = System.Windows.EventManager.RegisterRoutedEvent(
        "SelectedPointChanged", RoutingStrategy.Bubble,
        typeof(RoutedPropertyChangedEventHandler<DataPointObject>), typeof(PointLineObject));

        public event RoutedPropertyChangedEventHandler<DataPointObject> SelectedPointChanged
        {
            add { AddHandler(SelectedPointChangedEvent, value); }
            remove { RemoveHandler(SelectedPointChangedEvent, value); }
        }

        private void RaiseSelectedPointChangedEvent(DataPointObject oldValue, DataPointObject newValue)
        {
            RoutedPropertyChangedEventArgs<DataPointObject> newArgs =
            new RoutedPropertyChangedEventArgs<DataPointObject>(oldValue, newValue, SelectedPointChangedEvent);
            base.RaiseEvent(newArgs);
        }

        /// <summary>
        /// Read-only to outside code and set by the mouse-move hit test. The callback hides the
        /// map's coordinate text when the hover point becomes null and shows it for the new point
        /// otherwise.
        /// </summary>
        internal static readonly DependencyPropertyKey HoverPointPropertyKey
            = DependencyProperty.RegisterReadOnly("HoverPoint", typeof(DataPointObject), typeof(PointLineObject),
                                                      new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, (o, e) =>
                                                      {
                                                          var pl = o as PointLineObject;

                                                          if (e.NewValue == null)
                                                          {
                                                              pl._map.HideCoordText();
                                                          }
                                                          else
                                                          {
                                                              pl._map.ShowCoordText(pl, null, e.NewValue as DataPointObject);
                                                          }
                                                      }));

        [System.ComponentModel.Category("Maps")]
        public DataPointObject HoverPoint
        {
            get { return (DataPointObject)GetValue(HoverPointPropertyKey.DependencyProperty); }
            internal set { SetValue(HoverPointPropertyKey, value); }
        }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Live collection of the line's points. Adding, removing or clearing through it runs the
        /// handlers hooked in the constructor, which keep parent links, bounding box, length and
        /// the geometry flag in step.
        /// </summary>
        public ObservableCollectionEx<DataPointObject> Points
        {
            get { return _points; }
        }

        ObservableCollectionEx<DataPointObject> _points = new ObservableCollectionEx<DataPointObject>();
        #endregion

        #region public Methods
        /// <summary>
        /// Sets the default stroke widths and selected brush, then calls ClearChangedValues so its
        /// reset comes after these settings, and only then hooks the collection events.
        /// </summary>
        public PointLineObject()
            :base()
        {
            StrokeThickness = 5;
            SelectedStrokeThickness = 5;
            SelectedStroke = Brushes.Red;

            ClearChangedValues();

            _points.CollectionChanged += Points_CollectionChanged;
            _points.ListClearing += Points_ListClearing;
        }

        /// <summary>
        /// Runs while the list is being cleared: it unlinks every point still held by _points from
        /// this line, recomputes the length and flags the geometry for rebuild.
        /// </summary>
        protected virtual void Points_ListClearing(ObservableCollectionEx<DataPointObject> collection)
        {
            for (int i = 0; i < _points.Count; i++)
            {
                DataPointObject p = _points[i];
                UnInitPoint(p);
            }
            CalcLength();
            invalidateGeometry = true;
        }

        /// <summary>
        /// A Reset relinks all current points and recalculates box and length; with no points left
        /// it only flags the geometry. Other actions unlink removed items and link added ones
        /// before the length is recomputed.
        /// </summary>
        protected virtual void Points_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                if (_points.Count > 0)
                {
                    for (int i = 0; i < _points.Count; i++)
                    {
                        DataPointObject p = _points[i];
                        InitPoint(p);
                    }
                    CalculateBoundingBox();
                    CalcLength();
                }
            }
            else
            {
                if (e.OldItems != null && e.OldItems.Count > 0)
                {
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        DataPointObject p = e.OldItems[i] as DataPointObject;
                        UnInitPoint(p);
                    }
                }
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        DataPointObject p = e.NewItems[i] as DataPointObject;
                        InitPoint(p);

                        // Points.Count is the count after the change. With more than one point the
                        // box grows to include the new point; when the line holds only this point,
                        // the box is rebuilt from it and the UTM zone is taken from it.
                        if (Points.Count > 1)
                        {
                            ExpandBoundingBox(p.PointMercator);
                        }
                        else
                        {
                            CalculateBoundingBox();
                            UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(p.PointGeo2D);
                        }
                    }
                }
                CalcLength();
            }

            // Every change flags the cached line geometry, so the next OnRender rebuilds it.
            invalidateGeometry = true;
        }

        private void UnInitPoint(DataPointObject p)
        {
            p.ParentLine = null;
        }

        private void InitPoint(DataPointObject p)
        {
            p.ParentLine = this;
        }

        /// <summary>
        /// Builds a box around all Mercator positions, seeded with the first point so it never
        /// starts empty. On an empty list it does nothing and the old BoundingBox stays. The UTM
        /// zone is set here only while it is still int.MinValue.
        /// </summary>
        public override void CalculateBoundingBox()
        {
            if (_points.Count == 0)
                return;

            if (UTMZone == int.MinValue)
                UTMZone = WelnoTor.CoordConvert.getZoneFromGeo(_points[0].PointGeo2D);

            Box2D box = new Box2D(_points[0].PointMercator, _points[0].PointMercator);
            foreach (DataPointObject p in _points)
                box.expand(p.PointMercator);
            BoundingBox = box;
        }
        #endregion

        #region Map Handling
        /// <summary>
        /// Listens on the map's preview (tunneling) mouse events, so this line sees input before
        /// the map's own handlers; RemovedFromMap removes the same three handlers.
        /// </summary>
        protected override void AddedToMap()
        {
            _map.PreviewMouseMove += _map_PreviewMouseMove;
            _map.PreviewMouseDown += _map_PreviewMouseDown;
            _map.PreviewMouseUp += _map_PreviewMouseUp;
        }

        /// <summary>
        /// Releases mouse capture on button release if this element holds it.
        /// </summary>
        private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Acts only on left or right presses, and only when map input and selection are enabled
        /// and this line is selectable. A press over the line with no map mouse action in progress
        /// selects the line in the map. When the line is selected and visible, a press on the
        /// hovered point selects that point and marks the event handled, while a press elsewhere
        /// clears SelectedPoint.
        /// </summary>
        private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (_map == null || !_map.EnableInput)
                return;

            if (IsSelectable && _map.EnableSelection)
            {
                if (e.ChangedButton == MouseButton.Left || e.ChangedButton == MouseButton.Right)
                {
                    if (e.ButtonState == MouseButtonState.Pressed)
                    {
                        if (_map.CurrentMouseAction == MouseAction.None && IsMouseOver)
                            _map.SelectedObject = this;

                        if (Selected && IsVisible)
                        {
                            if (HoverPoint != null)
                            {
                                SelectedPoint = HoverPoint;
                                e.Handled = true;
                                return;
                            }
                            else
                                if (HoverPoint == null)
                                {
                                    SelectedPoint = null;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hit-tests points only while the line is selected, using PointsInView from the last
        /// RenderPoints call. A point counts as hovered when its screen position lies within 8
        /// pixels of the mouse. Because the last match in the list wins, the selected point, added
        /// last, is favoured. Example: mouse at (100,100) and a point at (105,104) are about 6.4
        /// apart, so the point counts.
        /// </summary>
        private void _map_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var pos = e.GetPosition(_map.ObjectCanvas);
            Point2D mousePos = new Point2D(pos.X, pos.Y);

            if (_map.EnableHoverInfo)
            {
                Hover = IsMouseOver;

                if (Selected)
                {
                    DataPointObject selPoint = null;

                    foreach (DataPointObject p in PointsInView)
                    {
                        // Uses the same two steps as RenderPoints, Mercator to view and then the
                        // map transform, so distances are compared in the mouse's ObjectCanvas
                        // coordinates.
                        Point2D pScreen = _map.MercatorToView(p.PointMercator);
                        pScreen = _map.GeneralTransform.Transform(pScreen);
                        if ((pScreen - mousePos).getNorm() <= 8)
                            selPoint = p;
                    }

                    // Old and new hover points swap IsMouseOver before HoverPoint changes, so the
                    // coordinate-text callback runs with the new point already flagged.
                    if (HoverPoint != selPoint)
                    {
                        if (HoverPoint != null)
                            HoverPoint.IsMouseOver = false;
                        if (selPoint != null)
                            selPoint.IsMouseOver = true;
                        HoverPoint = selPoint;
                    }
                }

                // The line claims or releases the map's hover object only when no point is
                // hovered.
                if (HoverPoint == null)
                {
                    if (IsMouseOver)
                    {
                        _map.HoverObject = this;
                    }
                    else if (_map.HoverObject == this)
                        _map.HoverObject = null;
                }
            }
        }

        protected override void RemovedFromMap()
        {
            _map.PreviewMouseMove -= _map_PreviewMouseMove;
            _map.PreviewMouseDown -= _map_PreviewMouseDown;
            _map.PreviewMouseUp -= _map_PreviewMouseUp;
        }

        /// <summary>
        /// Sizes itself to the whole map, so OnRender can draw anywhere on the map surface.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (_map != null)
                return _map.RenderSize;

            return base.MeasureOverride(constraint);
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return arrangeBounds;
        }

        /// <summary>
        /// Redraws and arranges over the full map area; does nothing until attached to a map.
        /// </summary>
        internal override void ArrangeObject()
        {
            if (_map != null)
            {
                InvalidateVisual();
                Arrange(new Rect(0, 0, _map.RenderSize.Width, _map.RenderSize.Height));
                return;
            }
        }

        /// <summary>
        /// Redraw requests are dropped while not on a map, since OnRender needs _map for coordinate
        /// conversion.
        /// </summary>
        public override void InvalidateVisual()
        {
            if (_map != null)
                base.InvalidateVisual();
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Collection changes set invalidateGeometry; lineGeometry holds one path per chunk of up
        /// to 500 points and is rebuilt only while the flag is set.
        /// </summary>
        bool invalidateGeometry = true;
        List<LineSegment> lineGeometry = new List<LineSegment>();

        /// <summary>
        /// Chooses stroke brush and thickness by selection state, rebuilds the chunked geometry if
        /// flagged, and renews the cached pen if any stroke setting changed. It then strokes every
        /// chunk and finally draws the points on top.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (_map != null)
            {
                Brush strokeBrush = Stroke;
                double strokeThickness = StrokeThickness;

                if (Selected)
                {
                    strokeBrush = SelectedStroke;
                    strokeThickness = SelectedStrokeThickness;
                }

                if (invalidateGeometry)
                {
                    lineGeometry.Clear();

                    bool first = true;
                    Point lastPos = new Point();
                    // Points are split into chunks of 500, and the loop runs Count/500 + 1 times.
                    // Example: 1200 points give chunks 0–499, 500–999 and 1000–1199. Exactly 1000
                    // points give a third, empty chunk whose path has no figure and draws nothing.
                    for (int c = 0; c <= _points.Count / 500; c++)
                    {
                        PathGeometry pline = new PathGeometry();
                        PolyLineSegment polyLine = new PolyLineSegment();

                        for (int i = c * 500; i < (c + 1) * 500 && i < _points.Count; i++)
                        {
                            DataPointObject p = _points[i];
                            // Positions are kept in view coordinates here; the map's
                            // GeneralTransform is applied once as the path's Transform rather than
                            // to each point.
                            Point2D pScreen = _map.MercatorToView(p.PointMercator);

                            if (first)
                            {
                                lastPos = new Point(pScreen.X, pScreen.Y);
                                first = false;
                            }

                            polyLine.Points.Add(new Point(pScreen.X, pScreen.Y));
                        }

                        if (polyLine.Points.Count > 0)
                        {
                            // Each figure starts at the previous chunk's last point, so
                            // consecutive chunks join without a gap; the first figure starts at
                            // point 0 itself.
                            pline.Figures.Add(new PathFigure() { StartPoint = lastPos, Segments = { polyLine } });
                            lastPos = polyLine.Points.Last();
                        }

                        pline.Transform = _map.GeneralTransform;
                        LineSegment ls = new LineSegment();
                        ls.Geometry = pline;
                        lineGeometry.Add(ls);
                    }

                    invalidateGeometry = false;
                }

                // Brushes are compared by reference, so a different brush instance with the same
                // colour still produces a new pen.
                if (linePen == null || linePen.Brush != strokeBrush || linePen.Thickness != strokeThickness || linePen.LineJoin != StrokeLineJoin
                    || linePen.StartLineCap != StrokeStartLineCap || linePen.EndLineCap != StrokeEndLineCap)
                {
                    linePen = new Pen(strokeBrush, strokeThickness) { LineJoin = StrokeLineJoin, StartLineCap = StrokeStartLineCap, EndLineCap = StrokeEndLineCap };
                }

                foreach (LineSegment g in lineGeometry)
                {
                    dc.DrawGeometry(null, linePen, g.Geometry);
                }

                // Points are drawn after the line so they appear above it; this call also refills
                // PointsInView for hit testing.
                RenderPoints(dc);
            }
        } 
        #endregion

        /// <summary>
        /// Holder for one chunk's path; its name hides System.Windows.Media.LineSegment inside this
        /// class.
        /// </summary>
        private class LineSegment
        {
            public PathGeometry Geometry;
        }
    }
}
