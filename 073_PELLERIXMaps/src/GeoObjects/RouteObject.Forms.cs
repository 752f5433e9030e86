/*
 * Writes a route's way points as LINESTRING text or as a GeoJSON LineString, either bare or
 * wrapped in a feature, and reads both forms back. Text carries only X and Y. JSON also carries
 * the height unless it equals the no-elevation marker. Both readers end in SetWayPoints, which
 * ignores any result with fewer than two points, so the route stays as it was.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;
using Newtonsoft.Json;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// A route's text and JSON forms hold its way points as a line (LINESTRING, or a LineString
    /// feature tagged "Route"); reading them replaces the way points.
    /// </summary>
    public partial class RouteObject
    {
        public override string ToText()
        {
            return "LINESTRING(" + string.Join(", ", WayPoints.Select(p => string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.Point.X, p.Point.Y))) + ")";
        }

        public override void FromText(string text)
        {
            if (!text.StartsWith("LINESTRING("))
                return;
            var points = new List<Point3D>();
            // 11 is the length of "LINESTRING(", and reading stops at the first ')'. Pairs that
            // don't split into exactly two fields, such as "1 2 3", are skipped.
            foreach (string coord in text.Substring(11, text.IndexOf(')') - 11).Split(','))
            {
                string[] f = coord.Trim().Split(' ');
                if (f.Length == 2)
                    points.Add(new Point3D(Convert.ToDouble(f[0], CultureInfo.InvariantCulture), Convert.ToDouble(f[1], CultureInfo.InvariantCulture), WelnoTor.WelnoTor.NO_ELEVATION_VALUE));
            }
            SetWayPoints(points);
        }

        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            if (WayPoints.Count < 2)
                return null;
            // GeoJSON Position takes latitude first, so Y is passed before X. A height equal to
            // the no-elevation marker becomes a missing altitude.
            var line = new LineString(WayPoints.Select(p => (IPosition)new Position(p.Point.Y, p.Point.X,
                p.Point.Z != WelnoTor.WelnoTor.NO_ELEVATION_VALUE ? p.Point.Z : (double?)null)));
            if (!asFeature)
                return JsonConvert.SerializeObject(line);
            var f = new Feature(line);
            f.Properties["PELLERIXTyp"] = TypeName;
            return JsonConvert.SerializeObject(f);
        }

        public override void FromJSON(string json)
        {
            LineString line = null;
            try
            {
                // The feature form is tried first, then the bare LineString that ToJSON writes
                // when asFeature is false. An error in either attempt counts as no line.
                line = JsonConvert.DeserializeObject<Feature>(json)?.Geometry as LineString;
            }
            catch (Exception)
            {
            }
            if (line == null)
            {
                try
                {
                    line = JsonConvert.DeserializeObject<LineString>(json);
                }
                catch (Exception)
                {
                }
            }
            if (line != null)
                SetWayPoints(line.Coordinates.Select(p => new Point3D(p.Longitude, p.Latitude, p.Altitude ?? WelnoTor.WelnoTor.NO_ELEVATION_VALUE)).ToList());
        }

        void SetWayPoints(List<Point3D> points)
        {
            if (points.Count < 2)
                return;
            WayPoints.Clear();
            foreach (Point3D p in points)
            {
                var wp = new RouteWayPointObject();
                wp.Point = p;
                wp.CalculateBoundingBox();
                WayPoints.Add(wp);
            }
        }
    }
}
