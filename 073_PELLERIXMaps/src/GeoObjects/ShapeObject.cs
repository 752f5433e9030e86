using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using WelnoTor;
using GeoJSON.Net;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using GeoJSON.Net.Feature;
using Point = GeoJSON.Net.Geometry.Point;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// PellerixShapeObject is special object that overrides some PellerixPointObject's properties.
    /// PellerixShapeObject uses shape instead of image.
    /// There are some typical shapes: Circle, Square, Star, Triangle and Octagon.
    /// </summary>
    public class ShapeObject : PointObject
    {
        //--------------------
        #region Dependency properties

        /// <summary>
        /// POISize dependency property.
        /// </summary>
        public static readonly DependencyProperty POISizeProperty =
            DependencyProperty.Register("POISize", typeof(double), typeof(ShapeObject),
                new FrameworkPropertyMetadata(16.0, FrameworkPropertyMetadataOptions.AffectsMeasure, (o, e) => (o as ShapeObject).StoreValue(UndoProperties.POISize, (double)e.OldValue)));
        /// <summary>
        /// The marker's width and height in view units. Changing it remeasures the control and
        /// records the previous value for undo.
        /// </summary>
        [System.ComponentModel.Category("Maps")]
        public double POISize
        {
            get { return (double)GetValue(POISizeProperty); }
            set { SetValue(POISizeProperty, value); }
        }

        /// <summary>
        /// ShapeType dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeTypeProperty =
            DependencyProperty.Register("ShapeType", typeof(ShapeTypes), typeof(ShapeObject),
                new FrameworkPropertyMetadata(ShapeTypes.Square, FrameworkPropertyMetadataOptions.AffectsRender, (o, e) => (o as ShapeObject).StoreValue(UndoProperties.ShapeType, e.OldValue)));
        /// <summary>
        /// Changing the shape only needs a redraw, because the size is unaffected. The previous
        /// value is recorded for undo.
        /// </summary>
        [System.ComponentModel.Category("Maps")]
        public ShapeTypes ShapeType
        {
            get { return (ShapeTypes)GetValue(ShapeTypeProperty); }
            set { SetValue(ShapeTypeProperty, value); }
        }

        /// <summary>
        /// Written to and compared with the "PELLERIXTyp" property in GeoJSON.
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "Shape";
            }
        }
        #endregion
        //--------------------
        #region Constructors and Destructors

        public ShapeObject()
        {
        }

        /// <summary>
        /// Create PellerixShapeObject from another PellerixShapeObject
        /// </summary>
        public ShapeObject(ShapeObject p)
            : base(p)
        {
            // These copies follow the base copy so that this object's own shape and size values
            // are set on the new instance.
            this.Point = p.Point;
            this.Fill = p.Fill;
            this.HoverFill = p.HoverFill;
            this.ShapeType = p.ShapeType;
            this.POISize = p.POISize;
        }
        #endregion
        //--------------------
        #region Methods
        protected override Size MeasureOverride(Size constraint)
        {
            // The desired and final size is always the square POISize, whatever space is offered.
            return new Size(POISize, POISize);
        }
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return new Size(POISize, POISize);
        }
        internal override void ArrangeObject()
        {
            // The object is placed by converting its Mercator position to view coordinates and
            // then through the map's current transform, so it follows pan and zoom.
            Point2D mercator_pos = _map.MercatorToView(PointMercator);
            System.Windows.Point center = _map.GeneralTransform.Transform(new System.Windows.Point(mercator_pos.X, mercator_pos.Y));
            // The shape is centred on the geographic point. With size 16, it occupies the view
            // rectangle from center-8 to center+8 on each axis.
            Arrange(new Rect(center.X - POISize / 2, center.Y - POISize / 2, POISize, POISize));
            // This keeps the on-screen extent for visibility checks, in the same coordinates as
            // the Arrange call.
            VisualBoundingBox = new Box2D(new Point2D(center.X - POISize / 2, center.Y - POISize / 2), new Point2D(center.X - POISize / 2 + POISize, center.Y - POISize / 2 + POISize));
            CheckVisibilityNeedRedraw();
        }
        internal Box2D VisualBoundingBox { get; private set; }
        protected override void OnRender(System.Windows.Media.DrawingContext dc)
        {
            // Drawing is skipped when the object is not currently to be drawn.
            if (!NeedToDraw())
                return;

            base.OnRender(dc);
            
            
            System.Windows.Media.Brush draw_brush = this.Fill;
            System.Windows.Media.Brush draw_pen = this.Stroke;
            double draw_thickness = this.StrokeThickness;

            // Selection takes priority over hover. Hover changes only the fill, while selection
            // also replaces the stroke and its thickness.
            if (this.Selected)
            {
                draw_brush = this.SelectedFill;
                draw_pen = this.SelectedStroke;
                draw_thickness = this.SelectedStrokeThickness;
            }
            else if (this.Hover)
                draw_brush = this.HoverFill;

            // Any ShapeTypes value not listed here draws nothing beyond the base rendering.
            switch (this.ShapeType)
            {
                case ShapeTypes.Square:
                    dc.DrawRectangle(draw_brush, new System.Windows.Media.Pen(draw_pen, draw_thickness),
                        new System.Windows.Rect(0, 0, POISize, POISize));
                    break;
                case ShapeTypes.Circle:
                    dc.DrawEllipse(draw_brush, new System.Windows.Media.Pen(draw_pen, draw_thickness),
                        new System.Windows.Point(POISize /2, POISize /2),
                        POISize / 2,
                        POISize / 2);
                    break;
                case ShapeTypes.Triangle:
                    var tg = new StreamGeometry();
                    var stc = tg.Open();
                    // Vertices are inset by half the pen thickness so the stroke, which is centred
                    // on the path, stays inside the POISize square. With size 16 and thickness 2,
                    // the apex is at (8, 1) and the base corners are at (15, 15) and (1, 15).
                    stc.BeginFigure(new System.Windows.Point(POISize / 2.0, draw_thickness / 2.0), true, true );
                    stc.LineTo(new System.Windows.Point(POISize - draw_thickness / 2.0, POISize - draw_thickness / 2.0), true, true);
                    stc.LineTo(new System.Windows.Point(draw_thickness / 2.0, POISize - draw_thickness / 2.0), true, true);
                    // the problem for line drawing
                    stc.LineTo(new System.Windows.Point(POISize / 2.0, draw_thickness / 2.0), true, true);
                    stc.Close();
                    dc.DrawGeometry(draw_brush, new System.Windows.Media.Pen(draw_pen, draw_thickness), tg);
                    break;
                case ShapeTypes.Star:
                    // Make the geometry.
                    System.Windows.Point[] star_pts = MakeStarPoints(-Math.PI / 2, 5, 2, 
                        new System.Windows.Rect(new System.Windows.Size(POISize - draw_thickness/2.0, POISize - draw_thickness/2.0)));

                    var stg = new StreamGeometry();
                    var stsc = stg.Open();
                    stsc.BeginFigure(star_pts[0], isFilled: true, isClosed: true);
                    for (var i = 1; i < star_pts.Length; i++)
                        stsc.LineTo(star_pts[i], isStroked: true, isSmoothJoin: true);
                    stsc.Close();
                    dc.DrawGeometry(draw_brush, new System.Windows.Media.Pen(draw_pen, draw_thickness), stg);
                    break;
                case ShapeTypes.Octagon:
                    double sizeMinusThickness = POISize - draw_thickness / 2.0;
                    // A regular octagon with side s spans s * (1 + sqrt 2) across, so this gives
                    // the side length that fills the available width. With size 16 and thickness
                    // 2: sizeMinusThickness = 15, dimension ≈ 6.21 and corner_dist ≈ 4.39.
                    double dimension = sizeMinusThickness / (1.0 + Math.Sqrt(2.0));
                    // This is the length that each cut corner takes off a side of the square,
                    // split evenly on both ends.
                    double corner_dist = (sizeMinusThickness - dimension) / 2.0;

                    var og = new StreamGeometry();
                    var osc = og.Open();
                    // The eight vertices are walked clockwise from the top-left of the top edge.
                    // The last LineTo returns to this start point.
                    osc.BeginFigure(new System.Windows.Point(corner_dist, draw_thickness / 2.0), isFilled: true, isClosed: true);
                    osc.LineTo(new System.Windows.Point(corner_dist + dimension, draw_thickness / 2.0), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(sizeMinusThickness - draw_thickness / 2.0, corner_dist), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(sizeMinusThickness - draw_thickness / 2.0, corner_dist + dimension), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(corner_dist + dimension, sizeMinusThickness - draw_thickness / 2.0), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(corner_dist, sizeMinusThickness - draw_thickness / 2.0), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(draw_thickness / 2.0, dimension + corner_dist), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(draw_thickness / 2.0, corner_dist), isStroked: true, isSmoothJoin: true);
                    osc.LineTo(new System.Windows.Point(corner_dist, draw_thickness / 2.0), isStroked: true, isSmoothJoin: true);
                    
                    osc.Close();
                    dc.DrawGeometry(draw_brush, new System.Windows.Media.Pen(draw_pen, draw_thickness), og);
                    break;
            }
        }

        // Make the points for a star. The outer points lie on the bounding ellipse,
        // the inner points lie on the concave radius between them.
        // theta gives the first point position in radians, counter-clockwise from the
        // positive X axis. The first two points have this angle. Set theta to 3*PI/2
        // to make the first point straight up.
        private System.Windows.Point[] MakeStarPoints(double start_theta, int num_points, int skip, System.Windows.Rect rect)
        {
            double cx = rect.Width / 2;
            double cy = rect.Height / 2;
            double x0 = rect.X + cx;
            double y0 = rect.Y + cy;
            System.Windows.Point[] result = null;
            double theta;
            double dtheta;
            // See if this is a simple polyline.
            if (skip == 1)
            {
                // Allocate space for the points.
                result = new System.Windows.Point[num_points];

                theta = start_theta;
                // With skip 1 the points lie evenly on the ellipse, giving a plain regular polygon
                // with num_points vertices.
                dtheta = 2 * Math.PI / num_points;
                for (int i = 0; i < num_points; i++)
                {
                    result[i] = new System.Windows.Point(x0 + cx * Math.Cos(theta), y0 + cy * Math.Sin(theta));
                    theta += dtheta;
                }
                return result;
            }
            // This is a star polygon. 
            // Find the radius of the concave points.
            double radius = CalculateConcaveRadius(num_points, skip);

            // Allocate space for the points.
            result = new System.Windows.Point[2 * num_points];

            // Create the polygon.
            theta = start_theta;
            // The step is half the angle between tips, because each tip is followed by one concave
            // point.
            dtheta = Math.PI / num_points;
            for (int i = 0; i < num_points; i++)
            {
                result[2 * i] = new System.Windows.Point(x0 + cx * Math.Cos(theta), y0 + cy * Math.Sin(theta));
                theta += dtheta;
                // Concave points use the same ellipse, scaled by the unit-circle radius, so they
                // follow the rectangle's aspect ratio.
                result[2 * i + 1] = new System.Windows.Point(x0 + cx * Math.Cos(theta) * radius, y0 + cy * Math.Sin(theta) * radius);
                theta += dtheta;
            }
            return result;
        }

        // Calculate the radius of the concave points in a star.
        // We need to find out where the line through the outer points (p1 and p2) and the
        // line through the points (p3 and p4) intersect; the distance of that intersection
        // from the center is the concave radius.
        // 
        // The outer star radius is circumscribed about the unit circle,
        // so the radius of the vertexes is 1.
        private double CalculateConcaveRadius(int num_points, int skip)
        {
            // If there are less than 5 points, there is no concave radius.
            if (num_points < 5) return .33f;

            // Get the angles for two adjacent outer points and their
            // corresponding skip points.
            double cell_skip_angle = 2.0 * Math.PI / num_points;
            // Each skip point is cell_skip_angle away from the other.
            double theta1 = -Math.PI / 2;
            // These are the two chords that meet at the first concave point: p1 joined to the tip
            // skip steps ahead, and the next tip p3 joined back skip steps. For 5 points with skip
            // 2, their intersection lies about 0.382 from the centre.
            double theta2 = theta1 + cell_skip_angle * skip;
            double theta3 = theta1 + cell_skip_angle;
            double theta4 = theta3 - cell_skip_angle * skip;

            System.Windows.Point p1 = new System.Windows.Point(Math.Cos(theta1), Math.Sin(theta1));
            System.Windows.Point p2 = new System.Windows.Point(Math.Cos(theta2), Math.Sin(theta2));
            System.Windows.Point p3 = new System.Windows.Point(Math.Cos(theta3), Math.Sin(theta3));
            System.Windows.Point p4 = new System.Windows.Point(Math.Cos(theta4), Math.Sin(theta4));
            
            bool lines_intersect, segments_intersect;
            System.Windows.Point intersection, close1, close2;
            FindIntersection(p1, p2, p3, p4, out lines_intersect, out segments_intersect, out intersection, out close1, out close2);
            // The unit circle is centred at the origin, so the intersection's distance from the
            // origin is the ratio used to scale the inner points.
            return Math.Sqrt(intersection.X * intersection.X + intersection.Y * intersection.Y);
        }

        // Find the point of intersection between
        // the lines p1 --> p2 and p3 --> p4.
        private void FindIntersection(
            System.Windows.Point p1, System.Windows.Point p2, System.Windows.Point p3, System.Windows.Point p4,
            out bool lines_intersect, out bool segments_intersect,
            out System.Windows.Point intersection,
            out System.Windows.Point close_p1, out System.Windows.Point close_p2)
        {
            // Get the segments' parameters.
            double dx12 = p2.X - p1.X;
            double dy12 = p2.Y - p1.Y;
            double dx34 = p4.X - p3.X;
            double dy34 = p4.Y - p3.Y;

            // Solve for t1 and t2
            double denominator = (dy12 * dx34 - dx12 * dy34);

            // t1 is the parameter along p1->p2 at the crossing. A zero denominator means the lines
            // are parallel, which produces an infinite t1 and is caught below.
            double t1 =
                ((p1.X - p3.X) * dy34 + (p3.Y - p1.Y) * dx34)
                    / denominator;
            if (double.IsInfinity(t1))
            {
                // The lines are parallel (or close enough to it).
                lines_intersect = false;
                segments_intersect = false;
                intersection = new System.Windows.Point(double.NaN, double.NaN);
                close_p1 = new System.Windows.Point(double.NaN, double.NaN);
                close_p2 = new System.Windows.Point(double.NaN, double.NaN);
                return;
            }
            lines_intersect = true;

            // Solve for t2
            double t2 = ((p3.X - p1.X) * dy12 + (p1.Y - p3.Y) * dx12) / -denominator;

            // Find the point of intersection.
            intersection = new System.Windows.Point(p1.X + dx12 * t1, p1.Y + dy12 * t1);

            // The segments intersect if t1 and t2 are between 0 and 1.
            segments_intersect = ((t1 >= 0) && (t1 <= 1) && (t2 >= 0) && (t2 <= 1));

            // Find the closest points on the segments.
            if (t1 < 0)
                t1 = 0;
            else if (t1 > 1)
                t1 = 1;

            // Clamping t to [0, 1] moves each point to the nearest segment end when the crossing
            // lies outside that segment.
            if (t2 < 0)
                t2 = 0;
            else if (t2 > 1)
                t2 = 1;

            close_p1 = new System.Windows.Point(p1.X + dx12 * t1, p1.Y + dy12 * t1);
            close_p2 = new System.Windows.Point(p3.X + dx34 * t2, p3.Y + dy34 * t2);
        }
        /// <summary>
        /// ShapeObject has size therefore recalculating BBox.
        /// </summary>
        public override void CalculateBoundingBox()
        {
            // The geographic bounding box is a single point. The marker's pixel size does not
            // scale with the map, so its visible extent lives in VisualBoundingBox.
            Box2D bbox = new Box2D(PointMercator, PointMercator);
            BoundingBox = bbox;
        }
        #endregion

        internal override void DoRestore(UndoState state)
        {
            base.DoRestore(state);

            // Only the entries this class records are handled here. Other keys are left to the
            // base class. Setting a property fires its change callback, which stores the value
            // being replaced.
            foreach (var kvp in state.Properties)
            {
                switch (kvp.Key)
                {
                    case UndoProperties.POISize:
                        POISize = (double)kvp.Value;
                        break;
                    case UndoProperties.ShapeType:
                        ShapeType = (ShapeTypes)kvp.Value;
                        break;
                }
            }
        }

        #region Serialization
        /// <summary>
        /// Get the serialized representation as a Json string. Note that this can be asked from the object base to get a complete serialization including all FillSymbols.
        /// </summary>
        /// <returns>The a string in Json format.</returns>
		public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            double? alti = null;
            // Altitude is written only when one was set, so a 2D point stays 2D in GeoJSON.
            if (this.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                alti = (double)this.Point.Z;
            // GeoJSON.Net's Position takes latitude first, while Point3D holds longitude in X and
            // latitude in Y.
            Point pt = new Point(new Position(this.Point.Y, this.Point.X, alti));

            if (asFeature)
            {
                Feature ft = new Feature(pt);
                // These property names must match the keys read back in FromJSON and
                // FromJSONFeature.
                ft.Properties["PELLERIXTyp"] = TypeName;
                ft.Properties["ShapeType"] = ShapeType.ToString();
                ft.Properties["Size"] = POISize;

                return JsonConvert.SerializeObject(ft);
            }
            return JsonConvert.SerializeObject(pt);
        }

        /// <summary>
        /// Initialize this object with the specified serialization in Json format. Note that this can be asked separately to each object if a global initialisation has been run before (mainly for FillSymbols).
        /// </summary>
        /// <param name="json">The serialization used to initialize this object.</param>
		public override void FromJSON(string json)
        {
            IGeometryObject g = null;
            Feature feature = null;

            // First try as feature
            try
            {
                // Parsing as a Feature is tried first, and failures are swallowed. If no geometry
                // results, the text is tried as a bare Point.
                feature = JsonConvert.DeserializeObject<Feature>(json);
                if (feature != null)
                    g = feature.Geometry;
            }
            catch (Exception) 
            {
            }

            // Is it a geometry
            if (g == null)
            {
                try
                {
                    g = JsonConvert.DeserializeObject<Point>(json);
                }
                catch (Exception)
                {
                }
            }
            // Anything that is not a Point geometry leaves the object unchanged, and so does text
            // that fails both parses.
            if (g != null)
                if (g.Type == GeoJSONObjectType.Point)
                {
                    Point pt = (Point)g;
                    // A missing altitude maps back to NO_ELEVATION_VALUE, mirroring ToJSON.
                    this.Point = new WelnoTor.Point3D(pt.Coordinates.Longitude, pt.Coordinates.Latitude, pt.Coordinates.Altitude.HasValue ? pt.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                    // Shape and size are only present on a Feature. A bare Point restores the
                    // position alone.
                    if (feature != null)
                    {
                        ShapeTypes shapeType;
                        // An unknown or non-string shape name leaves the current ShapeType as it
                        // is.
                        if (feature.Properties.ContainsKey("ShapeType"))
                            if (Enum.TryParse<ShapeTypes>((feature.Properties["ShapeType"] as string), out shapeType))
                                this.ShapeType = shapeType;
                        // The size is applied only if the value was deserialized as a double. Any
                        // other type keeps the current size.
                        if (feature.Properties.ContainsKey("Size"))
                            if (feature.Properties["Size"] is double size)
                                this.POISize = size;
                    }
                }
        }

        /// <summary>
        /// Initialize this object with the specified serialization in Json format. Note that this can be asked separately to each object if a global initialisation has been run before (mainly for FillSymbols).
        /// </summary>
        /// <param name="f">The serialization with JSON format used to initialize this object.</param>
		public override void FromJSONFeature(Feature f)
        {
            // Unlike FromJSON, this expects an already parsed Feature, and its properties are read
            // without a null check.
            IGeometryObject g = f.Geometry;

            if (g != null)
                if (g.Type == GeoJSONObjectType.Point)
                {
                    Point pt = (Point)g;
                    this.Point = new WelnoTor.Point3D(pt.Coordinates.Longitude, pt.Coordinates.Latitude, pt.Coordinates.Altitude.HasValue ? pt.Coordinates.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        if (f.Properties.ContainsKey("ShapeType"))
                            if (Enum.TryParse<ShapeTypes>((f.Properties["ShapeType"] as string), out ShapeTypes shapeType))
                                this.ShapeType = shapeType;
                        if (f.Properties.ContainsKey("Size"))
                            if (f.Properties["Size"] is double size)
                                this.POISize = size;
                }
        }

		public override Feature GetJSONFeature()
		{
            double? alti = null;
            if (this.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                alti = (double)this.Point.Z;
            // This builds the same Feature as ToJSON with asFeature set, so both outputs load back
            // the same way.
            Point pt = new Point(new Position(this.Point.Y, this.Point.X, alti));

            Feature ft = new Feature(pt);
            ft.Properties["PELLERIXTyp"] = TypeName;
            ft.Properties["ShapeType"] = ShapeType.ToString();
            ft.Properties["Size"] = POISize;

            return ft;
		}

        #endregion
    }
}
