/*
 * Converts a bool to a WPF Visibility for bindings. True or null shows the element. False either
 * collapses it or hides it while keeping its layout space, depending on CollapseWhenInvisible,
 * which the parameterless constructor sets to true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BooleanVisibilityConverter : IValueConverter
    {
        public BooleanVisibilityConverter() : this(true) { }
        public BooleanVisibilityConverter(bool collapseWhenInvisible)
        {
            CollapseWhenInvisible = collapseWhenInvisible;
        }

        public bool CollapseWhenInvisible { get; set; }

        public Visibility FalseVisibility
        {
            get { return CollapseWhenInvisible ? Visibility.Collapsed : Visibility.Hidden; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return Visibility.Visible;
            return (bool)value ? Visibility.Visible : FalseVisibility;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // A null visibility maps back to true, matching how Convert treats null; a value that
            // is not a boxed Visibility throws on the cast.
            if ( value == null ) return true;
            return ( Visibility ) value == Visibility.Visible;
        }
    }
}
