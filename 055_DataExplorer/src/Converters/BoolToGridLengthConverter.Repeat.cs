/*
 * Maps a bool binding value to the size of a grid row or column. True fills the remaining space
 * and false collapses it to zero. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace DataExplorer.Converters
{
    class BoolToGridLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-bool value throws instead of falling
            // back to a size.
            if ((bool)value)
            {
                return new GridLength(1.0, GridUnitType.Star);
            }
            else
                return new GridLength(0.0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
