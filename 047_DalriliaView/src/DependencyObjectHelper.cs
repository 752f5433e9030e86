/*
 * Yields the given element and then each parent up to the root, lazily, so callers can stop at the
 * first match.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Dalrilia.View
{
    /// <summary>Walks the element tree upwards (AdministrationView closes its enclosing dialog windows).</summary>
    internal static class DependencyObjectHelper
    {
        public static IEnumerable<DependencyObject> GetSelfAndAncestors(DependencyObject element)
        {
            // A Visual uses its visual parent; a non-Visual, or a Visual with no visual parent,
            // falls back to its logical parent.
            for (DependencyObject o = element; o != null; o = (o is Visual ? VisualTreeHelper.GetParent(o) : null) ?? LogicalTreeHelper.GetParent(o))
            {
                yield return o;
            }
        }
    }
}
