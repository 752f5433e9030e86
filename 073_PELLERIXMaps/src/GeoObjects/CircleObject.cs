/*
 * Draws a circle geo object on the map and lets the user select it, move it by dragging its
 * inside, and resize it by dragging its edge, with undo records and GeoJSON import and export. The
 * center comes from the base point object, and the radius is a distance added to the center's UTM
 * coordinates. OnRender and CalculateBoundingBox carry that square through geographic and Mercator
 * coordinates into the view. OnRender caches the drawn ellipse size in renderRect, and the mouse
 * handlers read it to decide whether a press or hover lies on the border. The map's preview mouse
 * events are subscribed in AddedToMap and dropped in RemovedFromMap. A drag runs from press
 * through moves to release, and the release stores an undo step on the map.
 */
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WelnoTor;
using Point = System.Windows.Point;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// Repräsentiert den Kreis
    /// </summary>
    public class CircleObject : PointObject
    {
        /// <summary>
        /// Typname für das Objekt
        /// </summary>
        public override string TypeName { get { return "Circle"; } }

        #region Public Properties

        /// <summary>
        /// Defaults to 100 and forces a redraw on change. The callback first records the old value
        /// for undo, then recomputes the bounding box, then raises OnRadiusChanged, so handlers
        /// already see the new box.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register("Radius", typeof(double), typeof(CircleObject), new FrameworkPropertyMetadata(100.0,
          FrameworkPropertyMetadataOptions.AffectsRender,
          new PropertyChangedCallback((o, e) => { (o as CircleObject).StoreValue(UndoProperties.Radius, e.OldValue);(o as CircleObject).CalculateBoundingBox(); (o as CircleObject).RaiseRadiusChangedEvent((double)e.OldValue, (double)e.NewValue); })));
        /// <summary>
        /// Radius des Kreises
        /// </summary>
        [System.ComponentModel.Category("Maps")]
        public double Radius
        {
            get { return (double)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        /// <summary>
        /// Bubbling routed event carrying old and new radius, raised from the Radius callback on
        /// each effective change, whether it came from a drag, JSON import or undo restore.
        /// </summary>
        public static readonly RoutedEvent RadiusChangedEvent = EventManager.RegisterRoutedEvent("OnRadiusChanged",
            RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<double>), typeof(CircleObject));
        public event RoutedPropertyChangedEventHandler<double> OnRadiusChanged
        {
            add { AddHandler(RadiusChangedEvent, value); }
            remove { RemoveHandler(RadiusChangedEvent, value); }
        }
        /// <summary>
        /// Sets the routed event on the args so the event reaches handlers on this circle and then
        /// its ancestors.
        /// </summary>
        void RaiseRadiusChangedEvent(double oldValue, double newValue)
        {
            RoutedPropertyChangedEventArgs<double> args = new RoutedPropertyChangedEventArgs<double>(oldValue, newValue);
            args.RoutedEvent = CircleObject.RadiusChangedEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// Defaults to true. Changes are recorded for undo but do not touch the bounding box.
        /// </summary>
        public static readonly DependencyProperty ShowCenterProperty = DependencyProperty.Register("ShowCenter", typeof(bool), typeof(CircleObject), new FrameworkPropertyMetadata(true,
            FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback((o, e) => { (o as CircleObject).StoreValue(UndoProperties.ShowCenter, e.OldValue); })));
        /// <summary>
        /// Gibt an, ob der Mittelpunkt angezeigt wird
        /// </summary>
        [System.ComponentModel.Category("Maps")]
        public bool ShowCenter
        {
            get { return (bool)GetValue(ShowCenterProperty); }
            set { SetValue(ShowCenterProperty, value); }
        }

        #endregion

        /// <summary>
        /// Instanzierung der Klasse
        /// </summary>
        public CircleObject()
            : base()
        {
        }

        #region Internal Functions

        /// <summary>
        /// Positionierung des GeoObjects auf der Karte
        /// </summary>
        internal override void ArrangeObject()
        {
            {
                // Arranges over the full map render size so OnRender can draw anywhere in map view
                // coordinates, then requests a redraw so the circle follows the current map view.
                base.Arrange(new Rect(0, 0, _map.RenderSize.Width, _map.RenderSize.Height));
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Size of the last drawn ellipse in screen pixels, shared with the border hit test and the
        /// resize cursor logic. Until the first render it is the zero-size default rectangle.
        /// </summary>
        Rect renderRect;
        /// <summary>
        /// Hier wird die Anzeige der Geoobjekte implementiert
        /// </summary>
        /// <param name="dc">Grafik auf welche das GeoObject geschrieben wird</param>
        protected override void OnRender(DrawingContext dc)
        {
            // Without a map there is nothing to project into, so nothing is drawn.
            if (_map != null)
            {
                {
                    WelnoTor.Point2D p = PointUTM2D;

                    // Square of side twice the radius around the center in UTM. For a center
                    // (500000, 5400000) and radius 100, the corners are (499900, 5400100) and
                    // (500100, 5399900).
                    Point2D topLeft = new Point2D(p.X - Radius, p.Y + Radius);
                    Point2D bottomRight = new Point2D(p.X + Radius, p.Y - Radius);
                    // The square is converted to geographic and then Mercator coordinates, and its
                    // Min and Max corners are projected into view coordinates.
                    Box2D bb = CoordConvert.geoToMercator(CoordConvert.UTMToGeo(new Box2D(topLeft, bottomRight),UTMZone));
                    Point2D posTL = _map.MercatorToView(bb.Min);
                    Point2D posBR = _map.MercatorToView(bb.Max);

                    // The corners pass through the map's general transform to screen space. Width
                    // is then the screen distance from point1 to point2, and height the distance
                    // from point3 to point1.
                    Point point1 = _map.GeneralTransform.Transform(new Point(posTL.X, posBR.Y));
                    Point point2 = _map.GeneralTransform.Transform(new Point(posBR.X, posBR.Y));
                    Point point3 = _map.GeneralTransform.Transform(new Point(posTL.X, posTL.Y));
                    Point point4 = _map.GeneralTransform.Transform(new Point(posBR.X, posTL.Y));

                    // Selection overrides fill, stroke and stroke thickness. Hover is checked only
                    // when not selected and changes just the fill.
                    Brush _fill = Fill;
                    Brush _stroke = Stroke;
                    double _st = this.StrokeThickness;
                    if (Selected)
                    {
                        _fill = SelectedFill;
                        _stroke = SelectedStroke;
                        _st = this.SelectedStrokeThickness;
                    }
                    else if (this.Hover)
                        _fill = HoverFill;
                    // The ellipse is built at the origin and then shifted to point1, the corner
                    // with the view X of Min and the view Y of Max.
                    renderRect = new Rect(0, 0, Math.Abs((point1 - point2).Length), Math.Abs((point3 - point1).Length));
                    EllipseGeometry ge = new EllipseGeometry(renderRect);
                    ge.Transform = new TranslateTransform(point1.X, point1.Y);
                    dc.DrawGeometry(_fill, new Pen(_stroke, _st), ge);
                    if (this.ShowCenter)
                    {
                        // The center dot is 2 pixels wide when the circle is drawn narrower than
                        // 20 pixels, and 10 otherwise. For example, a circle drawn 15 px wide gets
                        // a 2 px dot.
                        double sizeOfPoint = renderRect.Width < 20 ? 2 : 10;
                        WelnoTor.Point2D centerPos = _map.MercatorToView(this.PointMercator);
                        Point centerPoint = _map.GeneralTransform.Transform(new Point(centerPos.X, centerPos.Y));
                        var geCenter = new EllipseGeometry(new Rect(0, 0, sizeOfPoint, sizeOfPoint));
                        // Offset by half the dot size so the dot sits centered on the projected
                        // center. It is filled with the stroke brush and drawn without an outline.
                        geCenter.Transform = new TranslateTransform(centerPoint.X - sizeOfPoint / 2, centerPoint.Y - sizeOfPoint / 2);
                        dc.DrawGeometry(_stroke, null, geCenter);
                    }
                }
            }
        }
        #endregion

        #region Mouse/Edit Interaction

        /// <summary>
        /// Organisation Events auf Map
        /// </summary>
        protected override void AddedToMap()
        {
            // Handlers go on the map's preview events, so the circle sees presses and moves as
            // they tunnel through the map and can mark them handled.
            _map.PreviewMouseMove += new MouseEventHandler(_map_PreviewMouseMove);
            _map.PreviewMouseDown += new MouseButtonEventHandler(_map_PreviewMouseDown);
            _map.PreviewMouseUp += new MouseButtonEventHandler(_map_PreviewMouseUp);
        }
        protected override void RemovedFromMap()
        {
            // Removing freshly created delegates works because C# delegates compare equal by
            // target and method.
            _map.PreviewMouseMove -= new MouseEventHandler(_map_PreviewMouseMove);
            _map.PreviewMouseDown -= new MouseButtonEventHandler(_map_PreviewMouseDown);
            _map.PreviewMouseUp -= new MouseButtonEventHandler(_map_PreviewMouseUp);
        }

        /// <summary>
        /// True while a drag that started on the border resizes instead of moves. It is set on
        /// press and cleared on release.
        /// </summary>
        bool mouseRadiusAction = false;
        private void _map_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Capture is released before any of the enable checks, so a capture taken on press is
            // dropped even when input or editing is off.
            if (this.IsMouseCaptured)
                this.ReleaseMouseCapture();
            if (!_map.EnableInput || !this.IsSelectable)
                return;
            if (!_map.EnableEdit)
                return;
            // Only a left-button release ends a drag that began with _mouseDown set.
            if ((e.ChangedButton == MouseButton.Left) && (e.ButtonState == MouseButtonState.Released) && _mouseDown)
            {
                _mouseDown = false;
                mouseRadiusAction = false;
                // With elevation data on the map, the height at the new position is looked up
                // before the undo step is stored.
                if (_map.Elevation!=null)
                {
                    WelnoTor.Point3D p = Point;
                    p.Z = _map.Elevation.GetHeightValue(new Point2D(p.X, p.Y), 11);
                    Point = p;
                }
                // The undo step is stored once the drag ends, not on each move.
                _map.StoreUndoStep(this);
            }
        }
        private void _map_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Presses are ignored unless the map takes input and this circle is selectable.
            if (!_map.EnableInput || !this.IsSelectable)
                return;
            if (_map.EnableEdit || _map.EnableSelection)
            {
                if ((e.ChangedButton == MouseButton.Left) || (e.ChangedButton == MouseButton.Right))
                {
                    // A press counts only while the map has no other mouse action running and the
                    // pointer is over this circle.
                    if ((e.ButtonState == MouseButtonState.Pressed) && (_map.CurrentMouseAction == MouseAction.None) && this.IsMouseOver)
                    {
                        // Both buttons select, but dragging is armed only in edit mode, so in
                        // selection-only mode a press selects without moving.
                        _map.SelectedObject = this;
                        _mouseDown = _map.EnableEdit;
                        Point p = e.GetPosition(_map.ObjectCanvas);
                        // Start position in ObjectCanvas coordinates. Moves compare against it and
                        // replace it after each step.
                        mouseStartPos = new Point2D(p.X, p.Y);
                        mouseRadiusAction = false;
                        // A press on the border in edit mode switches the drag to resizing.
                        if (_map.EnableEdit && IsMouseOverBorder(mouseStartPos))
                        {
                            mouseRadiusAction = true;
                        }
                        // Capturing keeps move and up events arriving when the pointer leaves the
                        // circle, and marking the press handled stops further routing.
                        this.CaptureMouse();
                        e.Handled = true;
                    }
                }
            }
        }
        private void _map_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Hover is refreshed on every move, before the input checks, so it updates even when
            // input is off.
            CheckHover();
            if (!_map.EnableInput || !this.IsSelectable)
                return;
            if (_map.EnableEdit || _map.EnableSelection)
            {
                // The cursor is reset on each move, and only the border test below sets a resize
                // cursor.
                this.Cursor = Cursors.Arrow;
                Point p = e.GetPosition(_map.ObjectCanvas);
                WelnoTor.Point2D currentMousePos = new WelnoTor.Point2D(p.X, p.Y);
                if ((e.LeftButton == MouseButtonState.Pressed) && _mouseDown)
                {
                    if (mouseRadiusAction)
                    {
                        // Resize: the mouse position goes from pixel to view to Mercator, through
                        // CheckWorldPixel, then to geographic and UTM. The new radius is its UTM
                        // distance from the center.
                        Point2D center = PointUTM2D;
                        Point2D current = CoordConvert.geoToUTM(CoordConvert.mercatorToGeo(_map.CheckWorldPixel(_map.ViewToMercator(_map.PixelToView(currentMousePos)))), UTMZone);
                        Vector2D radiusVektor = center - current;
                        // Setting Radius on each move runs its change callback each time,
                        // recording the old value and recomputing the bounding box.
                        this.Radius = radiusVektor.getNorm();
                    }
                    else
                    {
                        // Move: the deltas are start minus current, and the start is advanced, so
                        // each move shifts by the step since the last one. Going from (100, 100)
                        // to (110, 95) gives deltaX -10 and deltaY 5.
                        double deltaX = mouseStartPos.X - p.X;
                        double deltaY = mouseStartPos.Y - p.Y;
                        mouseStartPos = currentMousePos;

                        // The current center is projected to screen space, where the mouse deltas
                        // are measured.
                        Point2D cp = _map.MercatorToView(PointMercator);
                        Point P = _map.GeneralTransform.Transform(new Point(cp.X, cp.Y));

                        // Subtracting the deltas moves the center with the mouse. With deltaX -10
                        // and deltaY 5, the center goes 10 right and 5 up.
                        P.X = P.X - deltaX;
                        P.Y = P.Y - deltaY;

                        // Apply the inversed transform, to move from physical screen coordinates
                        // back to geographical map coordinates.
                        P = _map.GeneralTransform.Inverse.Transform(P);
                        // The shifted center is converted from view to Mercator, passed through
                        // CheckWorldPixel and written as the new center.
                        Point2D mP = _map.CheckWorldPixel(_map.ViewToMercator(new Point2D(P.X,P.Y)));
                        PointMercator = mP;
                    }
                }
                else
                {
                    // With the left button up, a selected circle drops any armed drag. While
                    // hovered, it shows a resize cursor when the pointer is on the border.
                    if (this.Selected)
                    {
                        _mouseDown = false;
                        if (this.IsMouseOver)
                        {
                            // Same border test as IsMouseOverBorder, computed inline.
                            WelnoTor.Point2D pCenter = _map.ViewToPixel(_map.MercatorToView(PointMercator));
                            WelnoTor.Point2D pCurentPos = currentMousePos;
                            double offset = renderRect.Width / 2;
                            double offsetH = renderRect.Height / 2;
                            // convert our atan2 result to 0 - 2pi          
                            double phi = Math.Atan2(pCurentPos.Y - pCenter.Y, pCurentPos.X - pCenter.X);
                            if (phi < 0)
                                phi = 2 * Math.PI + phi;
                            Point2D borderPoint = new Point2D(pCenter.X + offset * Math.Cos(phi), pCenter.Y + offsetH * Math.Sin(phi));
                            WelnoTor.Vector2D v1 = (pCenter - borderPoint);
                            double dist = v1.getNorm();
                            v1 = (pCenter - pCurentPos);
                            if (v1.getNorm() >= dist - this.SelectedStrokeThickness)
                            {
                                // In WPF pixel coordinates Y grows downward, so phi 0 points right
                                // and 90 degrees points down. Adding 90 puts up at 360 and right
                                // at 90. Straight right gives 90 and SizeWE, straight below gives
                                // 180 and SizeNS, and lower right at 45 gives 135 and SizeNWSE.
                                double deg = phi / Math.PI * 180;
                                if (deg < 0)
                                    deg = 360 + deg;
                                deg += 90;
                                if (deg > 360)
                                    deg -= 360;
                                // Each band spans 45 degrees around a diagonal or axis, and
                                // opposite directions share a cursor.
                                if ((deg >= 22.5 && deg <= 67.5) || (deg >= 202.5 && deg <= 247.5))
                                {
                                    this.Cursor = Cursors.SizeNESW;
                                }
                                else if ((deg >= 112.5 && deg <= 157.5) || (deg >= 292.5 && deg <= 337.5))
                                {
                                    this.Cursor = Cursors.SizeNWSE;
                                }
                                else if ((deg >= 337.5 || deg <= 22.5) || (deg >= 157.5 && deg <= 202.5))
                                {
                                    this.Cursor = Cursors.SizeNS;
                                }
                                else if ((deg >= 67.5 && deg <= 112.5) || (deg >= 247.5 && deg <= 292.5))
                                {
                                    this.Cursor = Cursors.SizeWE;
                                }
                                else
                                    this.Cursor = Cursors.SizeAll;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Treats the drawn outline as an ellipse with half-axes from renderRect and finds the
        /// point on it in the pointer's direction. The pointer counts as on the border when its
        /// distance from the center is at least that point's distance minus
        /// SelectedStrokeThickness. For example, drawn 200 px wide with thickness 3, a pointer 97
        /// px or more from the center counts. There is no upper distance limit here; the caller
        /// checks IsMouseOver first.
        /// </summary>
        private bool IsMouseOverBorder(WelnoTor.Point2D currentMousePos)
        {
            {
                // The center goes from Mercator through view into pixel coordinates, to compare
                // with the pointer position.
                WelnoTor.Point2D pCenter = _map.ViewToPixel(_map.MercatorToView(PointMercator));
                WelnoTor.Point2D pCurentPos = currentMousePos;
                double offset = renderRect.Width / 2;
                double offsetH = renderRect.Height / 2;
                // convert our atan2 result to 0 - 2pi          
                double phi = Math.Atan2(pCurentPos.Y - pCenter.Y, pCurentPos.X - pCenter.X);
                if (phi < 0)
                    phi = 2 * Math.PI + phi;
                // For a circle the half-axes are equal and dist is just the drawn radius.
                // Otherwise it is the parametric ellipse point at angle phi.
                Point2D borderPoint = new Point2D(pCenter.X + offset * Math.Cos(phi), pCenter.Y + offsetH * Math.Sin(phi));
                WelnoTor.Vector2D v1 = (pCenter - borderPoint);
                double dist = v1.getNorm();
                v1 = (pCenter - pCurentPos);
                if (v1.getNorm() >= dist - this.SelectedStrokeThickness)
                {
                    return true;
                }
            }
            return false;
        }

        #region Undo/Redo
        /// <summary>
        /// Wiederherstellung von gespeicherten Parametern
        /// für Undo/Redo
        /// </summary>
        /// <param name="state">State der für die Wiederherstellung genutzt werden kann.</param>
        internal override void DoRestore(UndoState state)
        {
            // Base restoration runs first. This override then applies only the Radius and
            // ShowCenter entries and skips other keys.
            base.DoRestore(state);
            foreach (var kvp in state.Properties)
            {
                switch (kvp.Key)
                {
                    case UndoProperties.Radius:
                        {
                            // Restoring a different Radius runs its change callback, so the
                            // bounding box is recomputed and OnRadiusChanged fires.
                            this.Radius = (double)kvp.Value; break;
                        }
                    case UndoProperties.ShowCenter:
                        {
                            this.ShowCenter = (bool)kvp.Value; break;
                        }
                }
            }
        }
        #endregion

        /// <summary>
        /// Berechnung der BoundingBox für die Hittest z.B.
        /// </summary>
        public override void CalculateBoundingBox()
        {
            // Square of side twice the radius in UTM, converted to geographic and then Mercator
            // coordinates. Center (500000, 5400000) with radius 100 gives (499900, 5399900) to
            // (500100, 5400100).
            WelnoTor.Point2D p = PointUTM2D;
            WelnoTor.Point2D topLeft = new WelnoTor.Point2D(p.X - Radius, p.Y - Radius);
            WelnoTor.Point2D bottomRight = new WelnoTor.Point2D(p.X + Radius, p.Y + Radius);
            Box2D bbp = CoordConvert.UTMToGeo(new Box2D(topLeft, bottomRight), UTMZone);
            BoundingBox = CoordConvert.geoToMercator(bbp);
        }

        #region Serialization
        /// <summary>
        /// GeoJSON.Net's Position takes latitude first, so Point.Y is written as latitude and
        /// Point.X as longitude. Altitude is left out when Z holds NO_ELEVATION_VALUE. As a
        /// feature, radius and TypeName go into its properties; a bare point carries only the
        /// position.
        /// </summary>
        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            double? alt = null;
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                alt = Point.Z;
            var p = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, alt));
            if (asFeature)
            {
                var f = new Feature(p);
                f.Properties["Radius"] = this.Radius;
                f.Properties["PELLERIXTyp"] = this.TypeName;
                return JsonConvert.SerializeObject(f);
            }
            return JsonConvert.SerializeObject(p);
        }
        /// <summary>
        /// Tries the text as a Feature first, taking the radius from its properties, then as a bare
        /// Point if no geometry was found. Parse errors are swallowed. The center is set only from
        /// Point geometry, so other geometries or unreadable text leave it unchanged, though a
        /// radius may already have been applied.
        /// </summary>
        public override void FromJSON(string json)
        {
            IGeometryObject obj = null;
            try
            {
                // A null result or an exception both leave obj null, so the bare Point attempt
                // below runs.
                var f = JsonConvert.DeserializeObject<Feature>(json);
                if (f != null)
                {
                    obj = f.Geometry;
                    if (f.Properties.ContainsKey("Radius"))
                    {
                        // The radius is applied when Json.NET produced a double, or a long for an
                        // integer value such as 50.
                        if (f.Properties["Radius"] is double || f.Properties["Radius"] is long || f.Properties["Radius"] is int)
                            this.Radius = Convert.ToDouble(f.Properties["Radius"]);
                    }
                }
            }
            catch (Exception) { }
            if (obj == null)
            {
                try
                {
                    obj = JsonConvert.DeserializeObject<GeoJSON.Net.Geometry.Point>(json);
                }
                catch (Exception) { }
            }
            if (obj != null)
            {
                if (obj.Type == GeoJSONObjectType.Point)
                {
                    var p = obj as GeoJSON.Net.Geometry.Point;
                    // Longitude becomes X and latitude Y, the inverse of ToJSON. A missing
                    // altitude becomes NO_ELEVATION_VALUE.
                    Point = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude != null ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                }
            }
        }

        /// <summary>
        /// Same property and geometry handling as FromJSON, applied to an already parsed feature. f
        /// itself must not be null.
        /// </summary>
        public override void FromJSONFeature(Feature f)
        {
            var obj = f.Geometry;
            if (f.Properties.ContainsKey("Radius"))
            {
                // A radius stored as text or any other type is skipped, and the current radius is
                // kept.
                if (f.Properties["Radius"] is double || f.Properties["Radius"] is long || f.Properties["Radius"] is int)
                    this.Radius = Convert.ToDouble(f.Properties["Radius"]);
            }
            if (obj != null)
            {
                if (obj.Type == GeoJSONObjectType.Point)
                {
                    var p = obj as GeoJSON.Net.Geometry.Point;
                    Point = new WelnoTor.Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude != null ? p.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                }
            }

        }

        /// <summary>
        /// Builds the same feature as ToJSON with asFeature true, but returns the object instead of
        /// its JSON text.
        /// </summary>
        public override Feature GetJSONFeature()
        {
            double? alt = null;
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                alt = Point.Z;
            var p = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, alt));
            var f = new Feature(p);
            f.Properties["Radius"] = this.Radius;
            f.Properties["PELLERIXTyp"] = this.TypeName;
            return f;
        }
        #endregion
    }
}
