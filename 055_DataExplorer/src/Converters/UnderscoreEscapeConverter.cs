/*
 * One-way WPF converter that doubles every underscore, so "a_b" becomes "a__b" and shows its
 * underscore instead of it being read as an access-key marker.
 */
using System;
using System.Windows.Data;

namespace DataExplorer.Converters
{
    class UnderscoreEscapeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString().Replace("_", "__");
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
