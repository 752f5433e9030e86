/*
 * Converts a route network to and from WKT-style text and GeoJSON, one line per segment. Both
 * readers build new segment objects and keep only those with at least two points. They pass the
 * result to SetSegments, which numbers the segments and their end points and then rebuilds the
 * route points. When nothing usable was read, the network keeps its old content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GeoJSON.Net.Feature;
using Newtonsoft.Json;
using WelnoTor;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// A network's text form is a MULTILINESTRING of its segments, its JSON a FeatureCollection
    /// of the segments' lines. Reading either replaces the segments; segment ends at the same
    /// position share one route point.
    /// </summary>
    public partial class RouteNetwork
    {
        public override string ToText()
        {
            // Substring(10) drops the word LINESTRING that opens each segment's text and keeps its
            // parenthesised coordinates; FromText puts the word back before each item.
            return "MULTILINESTRING(" + string.Join(", ", RouteSegments.Select(s => s.ToText().Substring(10))) + ")";
        }

        public override void FromText(string text)
        {
            if (!text.StartsWith("MULTILINESTRING("))
                return;
            var lines = new List<LineObject>();
            // 16 is the length of "MULTILINESTRING(". For "MULTILINESTRING((0 0, 1 1), (1 1, 2
            // 0))" the inner text is "(0 0, 1 1), (1 1, 2 0)", and each of its items is parsed as
            // a LINESTRING.
            foreach (string item in GeoObjectLayer.SplitTopLevel(text.Substring(16, text.LastIndexOf(')') - 16)))
            {
                var seg = new RouteNetworkRouteSegment();
                seg.FromText("LINESTRING" + item);
                if (seg.Points.Count > 1)
                    lines.Add(seg);
            }
            SetSegments(lines);
        }

        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            var fc = new FeatureCollection(RouteSegments.Select(s => s.GetJSONFeature()).Where(f => f != null).ToList());
            return JsonConvert.SerializeObject(fc);
        }

        public override void FromJSON(string json)
        {
            // Any parse error is swallowed and leaves fc null, so bad JSON changes nothing.
            FeatureCollection fc = null;
            try
            {
                fc = JsonConvert.DeserializeObject<FeatureCollection>(json);
            }
            catch (Exception)
            {
            }
            if (fc == null)
                return;
            var lines = new List<LineObject>();
            foreach (Feature f in fc.Features)
            {
                var seg = new RouteNetworkRouteSegment();
                seg.FromJSONFeature(f);
                if (seg.Points.Count > 1)
                    lines.Add(seg);
            }
            SetSegments(lines);
        }

        void SetSegments(List<LineObject> lines)
        {
            if (lines.Count == 0)
                return;
            RouteSegments.Clear();
            RoutePoints.Clear();
            // End points are keyed by X and Y only and numbered from 1 in the order they are first
            // used. Segments (0,0)-(1,1) and (1,1)-(2,0) get point IDs 1-2 and 2-3, so they share
            // point 2.
            var ids = new Dictionary<Point2D, int>();
            int ID(Point3D p)
            {
                var key = new Point2D(p.X, p.Y);
                if (!ids.TryGetValue(key, out int id))
                    ids[key] = id = ids.Count + 1;
                return id;
            }
            int segmentID = 1;
            foreach (LineObject seg in lines)
            {
                seg.ID = segmentID++;
                seg.StartPointID = ID(seg.Points[0].Point);
                seg.EndPointID = ID(seg.Points[seg.Points.Count - 1].Point);
                RouteSegments.Add(seg);
            }
            GenerateRoutePointsFromSegments();
        }
    }
}
