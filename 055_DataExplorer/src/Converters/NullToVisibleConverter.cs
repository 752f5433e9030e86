/*
 * Shows an element only while its bound value is null. Any non-null value collapses the element so
 * it takes no layout space, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace DataExplorer.Converters
{
    class NullToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
