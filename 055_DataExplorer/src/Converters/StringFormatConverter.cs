/*
 * One-way WPF converter that uses the binding's ConverterParameter as a composite format string
 * for the bound value, so parameter "Total: {0}" with 5 yields "Total: 5".
 */
using System;
using System.Windows.Data;

namespace DataExplorer.Converters
{
    class StringFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Format(parameter.ToString(), value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
