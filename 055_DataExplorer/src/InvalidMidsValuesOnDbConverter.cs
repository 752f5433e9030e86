/*
 * Combines two bound booleans into one value that is true only when the first is true and the
 * second is false; conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DataExplorer
{
    public sealed class InvalidMidsValuesOnDbConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return Binding.DoNothing;
            if (value.Length != 2) return Binding.DoNothing;
            // A non-bool entry, such as null, leaves the target property unchanged.
            if (!(value[0] is bool cantEdit) || !(value[1] is bool thereAreErrors)) return Binding.DoNothing;
            return cantEdit && !thereAreErrors;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
