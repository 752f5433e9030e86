/*
 * Represents a closed map area built on the polyline object's point list: the same waypoints are
 * drawn as a filled, closed path, measured as a loop, and converted to and from a "POLYGON(x y,
 * ...)" text form and GeoJSON. Rendering converts each point from Mercator to view coordinates and
 * then applies the map's transform. Fill and HoverFill changes record their old values for undo,
 * and DoRestore reapplies them after the base restore. Import methods clear and rebuild Points
 * from coordinates given as longitude then latitude. The GeoJSON export methods append the first
 * position again so the ring is closed.
 */
using GeoJSON.Net;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using PELLERIX.Maps.NativeAPI;

namespace PELLERIX.Maps.GeoObjects
{
    public class PolygonObject : LineObject
    {
        public PolygonObject() : base() { }

        public override string TypeName => "Polygon";

        /// <summary>
        /// Changing Fill passes the previous brush to StoreValue under UndoProperties.Fill so the
        /// change can be undone; AffectsRender makes WPF render the object again whenever the fill
        /// changes.
        /// </summary>
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(PolygonObject), 
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, 
            (o, e) =>{ (o as PolygonObject).StoreValue(UndoProperties.Fill, e.OldValue);}));

        [Category("Maps")]
        public Brush Fill
        {
            get => (Brush)GetValue(FillProperty);
            set => SetValue(FillProperty, value);
        }

        /// <summary>
        /// Defaults to Brushes.Lime and stores the old brush for undo the same way as Fill, but
        /// uses plain PropertyMetadata without the AffectsRender option.
        /// </summary>
        public static readonly DependencyProperty HoverFillProperty = DependencyProperty.Register("HoverFill", typeof(Brush), typeof(PolygonObject), 
            new PropertyMetadata(Brushes.Lime, 
            (o, e) =>{(o as PolygonObject).StoreValue(UndoProperties.HoverFill, e.OldValue); })
            ); 

        [Category("Maps")]
        public Brush HoverFill
        {
            get => (Brush)GetValue(HoverFillProperty);
            set => SetValue(HoverFillProperty, value);
        }

        protected override void OnRender(DrawingContext dc)
        {
            // Without a map there is no projection to view coordinates, so nothing is drawn.
            if (_map == null)
            {
                return;
            }

            bool first = true;

            var stroke = Stroke;
            double strokeThickness = StrokeThickness;

            // A selected polygon draws its outline with the selection stroke and thickness instead
            // of the normal ones.
            if (Selected)
            {
                stroke = SelectedStroke;
                strokeThickness = SelectedStrokeThickness;
            }

            var figure = new PathGeometry();
            PolyLineSegment polygon = new PolyLineSegment();

            System.Windows.Point firstPoint = new System.Windows.Point();

            // Each point's Mercator position is converted to view coordinates, and the first one
            // is kept as the figure's start point.
            foreach (var p in Points)
            {
                var pt = _map.MercatorToView(p.PointMercator);
                if (first)
                {
                    firstPoint = new System.Windows.Point(pt.X, pt.Y);
                }
                polygon.Points.Add(new System.Windows.Point(pt.X, pt.Y));
                first = false;
            }
            // The first point is added again at the end of the segment so the outline returns to
            // where it began; IsClosed below also closes the figure.
            polygon.Points.Add(firstPoint);

            if (polygon.Points.Count > 0)
            {
                var pathFigure = new PathFigure()
                {
                    StartPoint = firstPoint,
                    Segments = { polygon },
                    IsClosed = true,
                };
                figure.Figures.Add(pathFigure);
            }

            // The map's GeneralTransform is applied to the whole geometry after the points are
            // already in view coordinates.
            figure.Transform = _map.GeneralTransform;
            // Hover picks HoverFill over Fill, and the pen copies the line join and both end caps
            // from the object's stroke settings.
            dc.DrawGeometry(Hover ? HoverFill : Fill, new System.Windows.Media.Pen(stroke, strokeThickness) { LineJoin = this.StrokeLineJoin, StartLineCap = this.StrokeStartLineCap, EndLineCap = this.StrokeEndLineCap }, figure);
            // Edit points are drawn after the fill and outline so they appear on top.
            RenderEditPoints(dc);
        }

        /// <summary>
        /// Length is the perimeter in UTM units: the sum of the edges between consecutive points
        /// plus the closing edge from the last point back to the first. For a square with 100 m
        /// sides given as four corners, the loop adds 300 and the closing edge adds 100, giving
        /// 400; two points 50 apart give 100 because their edge is counted both ways.
        /// </summary>
        protected override void CalcLength()
        {
            // Zero or one point forms no edge, so the perimeter is 0.
            if (Points.Count <= 1) 
            {
                Length = 0d;
            }
            else
            {
                double length = 0d;
                for (int i = 1; i < Points.Count; i++)
                {
                    var p1 = Points[i].PointUTM2D;
                    var p2 = Points[i-1].PointUTM2D;
                    double len = (p1 - p2).getNorm();
                    length += len;
                }
                length += (Points[0].PointUTM2D - Points[Points.Count - 1].PointUTM2D).getNorm();
                Length = length;
            }
        }

        internal override void DoRestore(UndoState state)
        {
            base.DoRestore(state);

            foreach (var undo in state.Properties)
            {
                switch (undo.Key)
                {
                    case UndoProperties.Fill:
                        Fill = (Brush)undo.Value;
                        break;
                    case UndoProperties.HoverFill:
                        HoverFill = (Brush)undo.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the form written by ToText, e.g. "POLYGON(10.5 47.2, 11 47.3, 10.8 47.6)". The
        /// text between the first '(' and the first ')' is split at commas, and each trimmed entry
        /// is split at spaces. Text that does not start with "POLYGON(" is ignored.
        /// </summary>
        public override void FromText(string text)
        {
            if (text.StartsWith("POLYGON("))
            {
                try
                {
                    string[] coords = text.Substring(text.IndexOf('(') + 1, text.IndexOf(')') - (text.IndexOf('(') + 1)).Split(',');
                    // At least two comma-separated entries are needed before the existing points
                    // are cleared; entries that do not split into exactly two parts are skipped.
                    if (coords.Length > 1)
                    {
                        Points.Clear();
                        for (int i = 0; i < coords.Length; i++)
                        {
                            string[] ll = coords[i].Trim().Split(' ');
                            if (ll.Length == 2)
                            {
                                // Numbers are parsed with the invariant culture, so a dot is the
                                // decimal separator. The text carries no elevation, so each point
                                // gets the no-elevation value.
                                WelnoTor.Point3D p = new WelnoTor.Point3D(Convert.ToDouble(ll[0], CultureInfo.InvariantCulture), Convert.ToDouble(ll[1], CultureInfo.InvariantCulture), WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                                Points.Add(WayPointObject.CreateWaypointGeo(p, null, this));
                            }
                        }
                        this.InvalidateVisual();
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Writes each point as "X Y" with invariant-culture numbers, separated by ", ", without
        /// repeating the first point and without elevation. An empty point list gives "POLYGON()".
        /// </summary>
        public override string ToText()
        {
            string s = "";
            foreach (var p in Points)
            {
                if (s != "")
                {
                    s += ", ";
                }
                s += string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.Point.X, p.Point.Y);
            }
            return "POLYGON(" + s + ")";
        }

        /// <summary>
        /// Accepts either a GeoJSON Feature or a bare Polygon geometry. Feature properties are
        /// copied first: "Caption" goes to Caption, where a non-string value becomes an empty
        /// string, and every other key goes into Properties. This happens even if the geometry then
        /// turns out not to be a polygon.
        /// </summary>
        public override void FromJSON(string json)
        {
            IGeometryObject g = null;
            try
            {
                Feature f = JsonConvert.DeserializeObject<Feature>(json);
                if (f != null)
                {
                    g = f.Geometry;
                    foreach (var p in f.Properties)
                    {
                        if (p.Key == "Caption")
                        {
                            Caption = p.Value as string ?? "";
                        }
                        else
                        {
                            Properties[p.Key] = p.Value;
                        }
                    }
                }
            }
            catch (Exception )
            {
                // Not json feature
            }

            // A failed or non-feature parse leaves g null, so the same text is tried again as a
            // plain Polygon.
            if (g == null)
            {
                try
                {
                    g = JsonConvert.DeserializeObject<Polygon>(json);
                }
                catch(Exception )
                {
                    // Not a polygon object
                }
            }

            // Any other geometry type leaves the points unchanged. The coordinates of every ring,
            // outer and inner, are appended in order into the one Points list. Each position gives
            // longitude as X and latitude as Y, and a missing altitude is replaced by the
            // no-elevation value.
            if (g != null && g.Type == GeoJSONObjectType.Polygon)
            {
                Polygon polygon = (Polygon)g;
                Points.Clear();
                for (int r = 0; r < polygon.Coordinates.Count; r++)
                {
                    LineString l = polygon.Coordinates[r];
                    for (int i = 0; i < l.Coordinates.Count; i++)
                    {
                        IPosition p = l.Coordinates[i];

                        WelnoTor.Point3D wp = new WelnoTor.Point3D(p.Longitude, p.Latitude,
                            p.Altitude.HasValue ? p.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(WayPointObject.CreateWaypointGeo(wp, null, this));
                    }
                }
                // Remove the last point if it equals the first
                if (Points.Count > 3)
                {
                    // GeoJSON repeats the first position to close a ring, so a triangle arrives as
                    // four positions; the fourth equals the first and is dropped, leaving three
                    // points. Because the check needs more than three points, a list of three is
                    // kept whole.
                    WelnoTor.Point2D f = Points[0].PointGeo2D; 
                    WelnoTor.Point2D e = Points[Points.Count - 1].PointGeo2D;
                    if (f == e)
                    {
                        Points.RemoveAt(Points.Count - 1);
                    }
                }
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Returns null for fewer than three points. Each point is written with Point.Y as latitude
        /// and Point.X as longitude, matching how FromJSON reads them. Z becomes the altitude only
        /// when it is not the no-elevation value.
        /// </summary>
        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            // This needs at least three points. Fewer points return null here.
            if (Points.Count < 3)
            {
                return null;
            }

            IGeometryObject pg = null;

            List<IPosition> pts = new List<IPosition>();
            foreach (var t in Points)
            {
                double? alt = null;
                if (t.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                {
                    alt = t.Point.Z;
                }
                pts.Add(new Position(t.Point.Y, t.Point.X, alt));
            }
            // The first position is appended again so the ring's first and last positions are
            // equal, as GeoJSON polygons require.
            pts.Add(pts[0]);
            pg = new Polygon(new List<LineString>() { new LineString(pts) });

            if (asFeature)
            {

                var feature = new Feature(pg);
                // The PELLERIXTyp and Caption entries are set before the other properties, so a
                // property with the same key overwrites them.
                feature.Properties["PELLERIXTyp"] = TypeName;
                feature.Properties["Caption"] = this.Caption;
                foreach (var p in this.Properties)
                {
                    feature.Properties[p.Key] = p.Value;
                }

                return JsonConvert.SerializeObject(feature);
            }

            // With asFeature false, only the bare Polygon geometry is serialized, without caption
            // or properties.
            return JsonConvert.SerializeObject(pg);
        }

        /// <summary>
        /// Builds the same Feature as ToJSON does with asFeature set, but returns the object
        /// instead of its serialized text; fewer than three points give null.
        /// </summary>
        public override Feature GetJSONFeature()
        {
            if (Points.Count < 3)
            {
                return null;
            }

            IGeometryObject pg = null;

            List<IPosition> pts = new List<IPosition>();
            foreach (var t in Points)
            {
                double? alt = null;
                if (t.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE)
                {
                    alt = t.Point.Z;
                }
                pts.Add(new Position(t.Point.Y, t.Point.X, alt));
            }
            pts.Add(pts[0]);
            pg = new Polygon(new List<LineString>() { new LineString(pts) });

            var feature = new Feature(pg);
            feature.Properties["PELLERIXTyp"] = TypeName;
            feature.Properties["Caption"] = this.Caption;
            foreach (var p in this.Properties)
            {
                feature.Properties[p.Key] = p.Value;
            }

            return feature;
        }

        /// <summary>
        /// Unlike FromJSON, the caption and properties are taken only when the feature's geometry
        /// is a polygon; any other geometry leaves the object unchanged.
        /// </summary>
        public override void FromJSONFeature(Feature f)
        {
            IGeometryObject g = f.Geometry;

            if (g != null && g.Type == GeoJSONObjectType.Polygon)
            {
                foreach (var p in f.Properties)
                {
                    if (p.Key == "Caption")
                    {
                        Caption = p.Value as string ?? "";
                    }
                    else
                    {
                        Properties[p.Key] = p.Value;
                    }
                }

                Polygon polygon = (Polygon)g;
                Points.Clear();
                for (int r = 0; r < polygon.Coordinates.Count; r++)
                {
                    LineString l = polygon.Coordinates[r];
                    for (int i = 0; i < l.Coordinates.Count; i++)
                    {
                        IPosition p = l.Coordinates[i];

                        WelnoTor.Point3D wp = new WelnoTor.Point3D(p.Longitude, p.Latitude,
                            p.Altitude.HasValue ? p.Altitude.Value : WelnoTor.WelnoTor.NO_ELEVATION_VALUE);
                        Points.Add(WayPointObject.CreateWaypointGeo(wp, null, this));
                    }
                }
                // Remove the last point if it equals the first
                if (Points.Count > 3)
                {
                    // Drops the repeated closing position as in FromJSON: there must be more than
                    // three points, and the first and last must be equal.
                    WelnoTor.Point2D ff = Points[0].PointGeo2D;
                    WelnoTor.Point2D e = Points[Points.Count - 1].PointGeo2D;
                    if (ff == e)
                    {
                        Points.RemoveAt(Points.Count - 1);
                    }
                }
                this.InvalidateVisual();
            }
        }
    }
}
