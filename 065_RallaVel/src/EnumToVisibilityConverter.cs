/*
 * Maps an enum value to Visibility: the element shows only when the bound value equals
 * ConverterParameter.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    [ValueConversion(typeof(PDOTransfer.EnumMedium), typeof(bool))]
    class EnumToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Collapsed rather than Hidden, so a non-matching element also gives up its layout
            // space.
            return (value.Equals(parameter) ? Visibility.Visible : Visibility.Collapsed);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Equals(false)) return Binding.DoNothing;
            return parameter;
        }
    }
}
