using System;
using System.Collections.Generic;
using System.Linq;

namespace PELLERIX.Maps.GeoObjects
{
    /// <summary>
    /// A layer's text form is a GEOMETRYCOLLECTION of its objects' text forms, its JSON a
    /// FeatureCollection of their features.
    /// </summary>
    public partial class GeoObjectLayer
    {
        /// <summary>
        /// A layer records no values of its own; its objects restore theirs.
        /// </summary>
        internal override void DoRestore(UndoState state)
        {
        }

        public override string ToText()
        {
            return "GEOMETRYCOLLECTION(" + string.Join(", ", GeoObjectList.Select(o => o.ToText()).Where(t => !string.IsNullOrEmpty(t))) + ")";
        }

        /// <summary>
        /// Adds a point (as a shape), line or polygon for each item of the collection; other
        /// items are skipped.
        /// </summary>
        public override void FromText(string text)
        {
            if (!text.StartsWith("GEOMETRYCOLLECTION("))
                return;
            foreach (string item in SplitTopLevel(text.Substring(19, text.LastIndexOf(')') - 19)))
            {
                GeoObject go = item.StartsWith("POINT(") ? new ShapeObject()
                    : item.StartsWith("LINESTRING(") ? new LineObject()
                    : item.StartsWith("POLYGON(") ? (GeoObject)new PolygonObject() : null;
                if (go == null)
                    continue;
                go.FromText(item);
                GeoObjectList.Add(go);
            }
        }

        public override string ToJSON(bool asFeature = true, bool asLineString = true)
        {
            return GeoObject.ToJSON(GeoObjectList.ToList());
        }

        public override void FromJSON(string json)
        {
            foreach (GeoObject go in GeoObjectsFromJSON(json))
                GeoObjectList.Add(go);
        }

        /// <summary>
        /// The comma-separated items of a list whose items may hold commas inside brackets.
        /// </summary>
        internal static List<string> SplitTopLevel(string s)
        {
            var items = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0)
                {
                    items.Add(s.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            if (s.Trim().Length > 0)
                items.Add(s.Substring(start).Trim());
            return items;
        }
    }
}
