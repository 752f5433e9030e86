/*
 * Turns any bound value into text and replaces each occurrence of one string with another, both
 * taken from TDXX.UDXD.zDXx. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace DataExplorer.Converters
{
    class FontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ToString is called on the value directly, so a null value throws.
            return value.ToString().Replace(TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572615828), TDXX.UDXD.zDXx(1720281321 ^ 1720287043));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
