// Stand-in for the Infragistics WPF v11.2 core library (InfragisticsWPF4.v11.2, namespace Infragistics.Windows),
// which no served package provides: the Utilities helpers its callers use, doing their real work.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>The nearest element of the given type above (or, unless isAncestorRequired, at) the start
        /// element, through the visual tree, else the logical tree; null when there is none.</summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool isAncestorRequired)
        {
            DependencyObject current = descendant;
            if (current != null && isAncestorRequired) current = ParentOf(current);
            while (current != null)
            {
                if (type.IsInstanceOfType(current)) return current;
                current = ParentOf(current);
            }
            return null;
        }

        /// <summary>The first element of the given type below the start element (or the start itself, with
        /// includeAncestor), depth first through the visual tree; null when there is none.</summary>
        public static DependencyObject GetDescendantFromType(DependencyObject ancestor, Type type, bool includeAncestor)
        {
            if (ancestor == null) return null;
            if (includeAncestor && type.IsInstanceOfType(ancestor)) return ancestor;
            int count = ancestor is Visual || ancestor is Visual3D ? VisualTreeHelper.GetChildrenCount(ancestor) : 0;
            for (int i = 0; i < count; i++)
            {
                DependencyObject found = GetDescendantFromType(VisualTreeHelper.GetChild(ancestor, i), type, true);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The first element below the start element whose Name is the given one, depth first.</summary>
        public static DependencyObject GetDescendantFromName(DependencyObject ancestor, string name)
        {
            int count = ancestor is Visual || ancestor is Visual3D ? VisualTreeHelper.GetChildrenCount(ancestor) : 0;
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(ancestor, i);
                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.Name == name) return child;
                DependencyObject found = GetDescendantFromName(child, name);
                if (found != null) return found;
            }
            return null;
        }

        private static DependencyObject ParentOf(DependencyObject element)
        {
            DependencyObject parent = element is Visual || element is Visual3D ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }

        /// <summary>True for the built-in numeric types and their nullable forms.</summary>
        public static bool IsNumericType(Type type)
        {
            if (type == null) return false;
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
