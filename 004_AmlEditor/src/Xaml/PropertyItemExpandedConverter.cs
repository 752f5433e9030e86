/*
 * Two-way converter that passes an expanded flag through unchanged. In both directions it also
 * writes the flag onto the PropertyGridPropertyItem given as the converter parameter, when there
 * is one.
 */
using Infragistics.Controls.Editors;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Aml.Editor.Xaml
{
    public class PropertyItemExpandedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isExp;
            // Non-bool input returns false and leaves the item unchanged.
            if (value is bool) { isExp = (bool)value; } else { return false;}

            var propertyGridPropertyItem = parameter as PropertyGridPropertyItem;

            if (propertyGridPropertyItem != null)
            {
                propertyGridPropertyItem.IsExpanded = isExp;
            }

            return isExp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var propertyGridPropertyItem = parameter as PropertyGridPropertyItem;

            if ((propertyGridPropertyItem != null) && (value != null))
            {
                // A non-null value that is not a bool throws on this cast. A null value is
                // returned as is, without touching the item.
                propertyGridPropertyItem.IsExpanded = (bool)value;
            }

            return value;
        }
    }
}
