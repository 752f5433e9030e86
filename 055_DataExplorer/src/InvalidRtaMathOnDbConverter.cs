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

            // Unlike the visibility converter, this one casts without a type check, so a non-bool
            // value such as UnsetValue throws.
            if (count != 2)
                return Binding.DoNothing;

            bool first = (bool)values[0];
            bool second = (bool)values[1];
            // Returns a boxed bool, true only when the first is true and the second false.
            return first && !second;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
