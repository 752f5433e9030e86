/*
 * Saves which property grid rows are expanded and re-expands the matching rows after the grid is
 * rebuilt, keying each row by its slash-joined display names from the top level down.
 * ExpandedItems walks the old tree into a set, and ExpandItems walks the new tree against that
 * set, so the set must be taken before the rows are replaced.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Editors;

namespace Aml.Editor.Views
{
    /// <summary>
    /// Keeps the expansion of property grid rows across a regeneration of the grid: the rows are
    /// matched by their path of display names.
    /// </summary>
    public static class CAEXAttributeView
    {
        public static HashSet<string> ExpandedItems(IEnumerable<PropertyGridItem> items)
        {
            var expanded = new HashSet<string>();
            Collect(items, "", expanded);
            return expanded;
        }

        public static void ExpandItems(HashSet<string> expanded, IEnumerable<PropertyGridItem> items)
        {
            foreach (var item in items)
            {
                Expand(item, "", expanded);
            }
        }

        private static void Collect(IEnumerable<PropertyGridItem> items, string prefix, HashSet<string> expanded)
        {
            foreach (var item in items)
            {
                // A row "Length" under the top-level row "Attributes" gets the path
                // "/Attributes/Length"; siblings with equal display names share one path.
                var path = prefix + "/" + item.DisplayName;
                if (item.IsExpanded)
                {
                    expanded.Add(path);
                }

                Collect(item.Children, path, expanded);
            }
        }

        private static void Expand(PropertyGridItem item, string prefix, HashSet<string> expanded)
        {
            var path = prefix + "/" + item.DisplayName;
            // Descent stops at a row whose path was not recorded, so that row's children are left
            // as they are.
            if (expanded.Contains(path))
            {
                item.IsExpanded = true;
                foreach (var child in item.Children)
                {
                    Expand(child, path, expanded);
                }
            }
        }
    }
}
