/*
 * Binds radio buttons to an enum. Convert reports whether the value equals ConverterParameter, and
 * ConvertBack returns the parameter when checked but Binding.DoNothing when unchecked, so clearing
 * one button never writes to the source.
 */
using System;
using System.Windows.Data;

namespace RallaVel
{
    [ValueConversion(typeof(PDOTransfer.EnumMedium), typeof(bool))]
    class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.Equals(parameter);      
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Equals(false)) return Binding.DoNothing;
            return parameter;
        }
    }
}
