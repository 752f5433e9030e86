/*
 * Combines exactly two bool bindings into one bool that is true only when the first is true and
 * the second is false. Any other input returns Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;


namespace DataExplorer
{
    public sealed class InvalidRtaMathOnDbConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Binding.DoNothing;

            int count = values.Count();

            // This one checks each value's type, so a non-bool
            // value such as UnsetValue yields Binding.DoNothing.
            if (count != 2)
                return Binding.DoNothing;

            // The as bool? cast yields null for a missing or non-bool value instead of throwing,
            // and the next check turns that into DoNothing.
            bool? first = values[0] as bool?;
            bool? second = values[1] as bool?;
            if (first == null || second == null)
                return Binding.DoNothing;
            // Returns a boxed bool rather than a Visibility, so the bound target property must
            // accept a bool.
            return first.Value && !second.Value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
