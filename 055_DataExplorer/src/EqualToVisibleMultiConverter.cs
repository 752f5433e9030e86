/*
 * Turns two or four bool bindings into a visibility. The element is shown only when the first
 * value is true and the second is false, and with four inputs the third must also equal the
 * fourth.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;


namespace DataExplorer
{
    public sealed class EqualToVisibleMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null)
                return Binding.DoNothing;
            int count = values.Length;

            // Any other number of inputs, or any non-bool among them, returns Binding.DoNothing.
            // That leaves the target's current value unchanged.
            if (count != 2 && !(count == 4))
                return Binding.DoNothing;
            if (values.Any(value => !(value is bool)))
                return Binding.DoNothing;

            bool first = (bool)values[0];
            bool second = (bool)values[1];
            if (count == 2)
                return (first && !second) ? Visibility.Visible : Visibility.Collapsed;

            bool third = (bool)values[2];
            bool fourth = (bool)values[3];
            // For example, true, false, true, true gives Visible, while true, false, true, false
            // gives Collapsed.
            return (first && !second && third == fourth) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
