/*
 * Formats the bound value using the converter parameter as a composite format string. For example,
 * the parameter "{0:F2}" turns 3.14159 into "3.14".
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace DataExplorer.Converters
{
    class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format(parameter.ToString(), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
