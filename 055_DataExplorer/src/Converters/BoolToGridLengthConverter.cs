/*
 * One-way WPF converter that sizes a grid row or column from a bool: true gives one star share of
 * the remaining space, false gives zero, hiding it.
 */
using System.Windows.Data;
using System.Windows;



namespace DataExplorer.Converters
{
    class BoolToGridLengthConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((value as bool?).Value)
                return new GridLength(1, GridUnitType.Star);
            else return new GridLength(0);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
