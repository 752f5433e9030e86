// Stand-in for the Aml.Toolkit library's visual-tree helpers (not served): searches of the WPF visual tree.
using System;
using System.Windows;
using System.Windows.Media;

namespace Aml.Toolkit.XamlClasses
{
    /// <summary>Searches of the visual tree.</summary>
    public static class VisualTreeUtilities
    {
        /// <summary>The nearest visual ancestor that matches, or null.</summary>
        public static DependencyObject FindParent(FrameworkElement element, Func<DependencyObject, bool> match)
        {
            for (var p = element == null ? null : VisualTreeHelper.GetParent(element) ?? element.Parent; p != null; p = VisualTreeHelper.GetParent(p))
            {
                if (match(p))
                    return p;
            }
            return null;
        }

        /// <summary>The nearest visual ancestor of the type, or null.</summary>
        public static T FindParentWithType<T>(FrameworkElement element) where T : DependencyObject => FindParent(element, p => p is T) as T;

        /// <summary>The first visual descendant of the type (depth first), or null.</summary>
        public static T FindElementWithType<T>(DependencyObject element) where T : DependencyObject
        {
            if (element == null)
                return null;
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T found)
                    return found;
                var deeper = FindElementWithType<T>(child);
                if (deeper != null)
                    return deeper;
            }
            return null;
        }
    }
}
