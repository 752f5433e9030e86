/*
 * Draws a map pushpin at a projected location and converts it to and from GeoJSON. ArrangeObject
 * turns the Mercator position into view coordinates and places a square box there, and OnRender
 * draws a tail and a circular or square head inside that box, with an optional number in the head.
 * ToJSON and GetJSONFeature write the position plus type name, shape, size and number. FromJSON
 * and FromJSONFeature read them back, mapping GeoJSON longitude to Point.X and latitude to
 * Point.Y. A missing altitude maps to WelnoTor.NO_ELEVATION_VALUE and back.
 */
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Point = System.Windows.Point;
using System.Windows.Media;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    public class PushpinObject : ShapeObject
    {
        public PushpinObject()
        {
            // The marker box defaults to 32 by 32; OnRender scales its 24-unit design by POISize /
            // 24, so 32 gives a factor of about 1.33.
            POISize = 32;
            ShapeType = ShapeTypes.Circle;
        }

        /// <summary>
        /// AffectsRender makes a number change trigger a fresh OnRender call.
        /// </summary>
        public static readonly DependencyProperty PointNumberProperty = DependencyProperty.Register("PointNumber", typeof(int?), typeof(PushpinObject), new FrameworkPropertyMetadata(default(int?), FrameworkPropertyMetadataOptions.AffectsRender));
        [Category("Maps - Data")]
        public int? PointNumber
        {
            get { return (int?)GetValue(PointNumberProperty); }
            set { SetValue(PointNumberProperty, value); }
        }

        internal override void ArrangeObject()
        {
            Point2D p = _map.MercatorToView(PointMercator);
            Point p2 = _map.GeneralTransform.Transform(new Point(p.X, p.Y));

            // The box is centred horizontally on the point and sits entirely above it. For
            // example, a point at (100, 200) with POISize 32 gives the rect (84, 168, 32, 32),
            // whose bottom centre is the point, so the pin's tail aims at the location.
            Arrange(new Rect(p2.X - POISize * 0.5, p2.Y - POISize, POISize, POISize));
        }

        public override string TypeName
        {
            get { return "Pushpin"; }
        }

        protected override void OnRender(DrawingContext dc)
        {
            Brush fill = Fill;
            Brush stroke = Stroke;
            double lineThickness = StrokeThickness;

            // Selection takes priority over hover. Hover only swaps the fill; stroke and thickness
            // stay normal.
            if (Selected)
            {
                fill = SelectedFill;
                stroke = SelectedStroke;
                lineThickness = SelectedStrokeThickness;
            }
            else if (Hover == true)
            {
                fill = HoverFill;
            }

            // Every coordinate below is in a 24-by-24 design space and is scaled to POISize by
            // this transform.
            double scale = POISize / 24.0;
            var geometryScaleTransform = new ScaleTransform(scale, scale);

            if (ShapeType == ShapeTypes.Circle)
            {
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    // Tail triangle down to the tip at (12, 23). The closing arc of radius 8.5
                    // matches the 17-unit head drawn next.
                    context.BeginFigure(new Point(6, 16), true, true /* is Closed */);
                    context.LineTo(new Point(12, 23), true, true);
                    context.LineTo(new Point(18, 16), true, true);
                    context.ArcTo(new Point(6, 16), new Size(8.5, 8.5), 0, false, SweepDirection.Clockwise, true, true);
                }
                geometry.Transform = geometryScaleTransform;
                // The tail is filled with the stroke brush, so it takes the outline colour rather
                // than the fill.
                dc.DrawGeometry(stroke, new Pen(stroke, lineThickness) { LineJoin = PenLineJoin.Round }, geometry);


                // The head is drawn after the tail so that it covers the tail's upper edge. Its
                // bounds give a centre of (12, 10) and a diameter of 17.
                EllipseGeometry circle = new EllipseGeometry(new Rect(3.5, 1.5, 17, 17));
                circle.Transform = geometryScaleTransform;
                dc.DrawGeometry(fill, new Pen(stroke, lineThickness), circle);
            }
            else if (ShapeType == ShapeTypes.Square)
            {
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    // The tail base starts at y 18.5, the bottom edge of the square head, so only
                    // the triangle below the head shows.
                    context.BeginFigure(new Point(6, 18.5), isFilled: true, isClosed: true);
                    context.LineTo(new Point(12, 23), true, true);
                    context.LineTo(new Point(18, 18.5), true, true);
                    context.LineTo(new Point(6, 18.5), true, true);
                }
                geometry.Transform = geometryScaleTransform;
                dc.DrawGeometry(stroke, new Pen(stroke, lineThickness) { LineJoin = PenLineJoin.Round }, geometry);

                // The square head uses the same bounds as the circular head, so the number is
                // centred the same way for both shapes.
                RectangleGeometry circle = new RectangleGeometry(new Rect(3.5, 1.5, 17, 17));
                circle.Transform = geometryScaleTransform;
                dc.DrawGeometry(fill, new Pen(stroke, lineThickness), circle);
            }

            if (PointNumber.HasValue)
            {
                FormattedText formattedText = new FormattedText(PointNumber.Value.ToString(), System.Threading.Thread.CurrentThread.CurrentUICulture, FlowDirection.LeftToRight,
                            new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground, 1.25);
                // The text is centred in the scaled head. For example, with scale 1.33, the head
                // top is 2 and its height is about 22.7, so 16-unit-high text starts at y ≈ 5.3.
                dc.DrawText(formattedText, new Point((POISize - formattedText.Width) / 2, 1.5 * scale + (17 * scale - formattedText.Height) / 2));
            }
        }

        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            double? altitude = null;
            // Altitude is written only when it is not WelnoTor.NO_ELEVATION_VALUE; otherwise the
            // position carries no altitude.
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                altitude = Point.Z;

            // GeoJSON.Net's Position takes latitude first, so Y goes before X here.
            GeoJSON.Net.Geometry.Point point = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, altitude));

            if (asFeature)
            {
                Feature f = new Feature(point);
                // These property keys must match the ones FromJSON and FromJSONFeature look up.
                f.Properties["PELLERIXTyp"] = TypeName;
                f.Properties["ShapeType"] = ShapeType.ToString();
                f.Properties["Size"] = POISize;
                if (PointNumber.HasValue)
                    f.Properties["PointNumber"] = PointNumber.Value;

                return JsonConvert.SerializeObject(f);
            }

            return JsonConvert.SerializeObject(point);
        }

        /// <summary>
        /// First tries to parse a Feature, then a bare Point, and ignores parse exceptions. If
        /// neither yields a point geometry, the object stays unchanged. Properties are read only
        /// when a Feature was parsed.
        /// </summary>
        public override void FromJSON(string json)
        {
            IGeometryObject geometry = null;
            Feature f = null;
            try
            {
                f = JsonConvert.DeserializeObject<Feature>(json);
                if (f != null)
                    geometry = f.Geometry;
            }
            catch (Exception) { }
            if (geometry == null)
            {
                try
                {
                    geometry = JsonConvert.DeserializeObject<GeoJSON.Net.Geometry.Point>(json);
                }
                catch (Exception) { }
            }

            if (geometry != null && geometry.Type == GeoJSON.Net.GeoJSONObjectType.Point)
            {
                GeoJSON.Net.Geometry.Point p = (GeoJSON.Net.Geometry.Point)geometry;
                this.Point = new Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude.GetValueOrDefault(WelnoTor.WelnoTor.NO_ELEVATION_VALUE));
                if (f != null)
                {
                    if (f.Properties.ContainsKey("ShapeType"))
                    {
                        // An unknown or non-string shape name leaves the current ShapeType in
                        // place.
                        if ((f.Properties["ShapeType"] as string) is string str)
                            if (Enum.TryParse(str, out ShapeTypes t))
                                ShapeType = t;
                    }
                    if (f.Properties.ContainsKey("Size"))
                    {
                        // Size is applied only when it arrives as a double; a value of any other
                        // runtime type is ignored.
                        if (f.Properties["Size"] is double v)
                            POISize = v;
                    }
                    if (f.Properties.ContainsKey("PointNumber"))
                    {
                        // Integer JSON numbers may come back from Json.NET as long rather than
                        // int, so both are accepted.
                        if (f.Properties["PointNumber"] is int number)
                            PointNumber = number;
                        else if (f.Properties["PointNumber"] is long longNumber)
                            PointNumber = (int)longNumber;
                    }

                }
            }
        }
        /// <summary>
        /// Applies the same property reading as FromJSON to an already-parsed Feature. It
        /// dereferences f and its Properties without checks. A non-point geometry leaves the object
        /// unchanged.
        /// </summary>
        public override void FromJSONFeature(Feature f)
        {
            IGeometryObject geometry = f.Geometry;
            if (geometry != null && geometry.Type == GeoJSON.Net.GeoJSONObjectType.Point)
            {
                GeoJSON.Net.Geometry.Point p = (GeoJSON.Net.Geometry.Point)geometry;
                this.Point = new Point3D(p.Coordinates.Longitude, p.Coordinates.Latitude, p.Coordinates.Altitude ?? WelnoTor.WelnoTor.NO_ELEVATION_VALUE);

                if (f.Properties.ContainsKey("ShapeType"))
                {
                    if ((f.Properties["ShapeType"] as string) is string str)
                        if (Enum.TryParse(str, out ShapeTypes t))
                            ShapeType = t;
                }
                if (f.Properties.ContainsKey("Size"))
                {
                    if (f.Properties["Size"] is double v)
                        POISize = v;
                }
                if (f.Properties.ContainsKey("PointNumber"))
                {
                    if (f.Properties["PointNumber"] is int number)
                        PointNumber = number;
                    else if (f.Properties["PointNumber"] is long longNumber)
                        PointNumber = (int)longNumber;
                }
            }
        }

        /// <summary>
        /// Builds the same Feature that ToJSON serializes when asFeature is true, but returns the
        /// object unserialized.
        /// </summary>
        public override Feature GetJSONFeature()
        {
            double? altitude = null;
            if (Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                altitude = Point.Z;

            GeoJSON.Net.Geometry.Point point = new GeoJSON.Net.Geometry.Point(new Position(Point.Y, Point.X, altitude));

            Feature f = new Feature(point);
            f.Properties["PELLERIXTyp"] = TypeName;
            f.Properties["ShapeType"] = ShapeType.ToString();
            f.Properties["Size"] = POISize;
            if (PointNumber.HasValue)
                f.Properties["PointNumber"] = PointNumber.Value;

            return f;
        }

    }
}
