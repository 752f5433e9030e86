/*
 * Holds a reminder control whose constructor puts its five radio buttons into one group with a
 * name unique to each instance, and seeds a default "whichbody" resource; a converter beside it
 * shrinks a bound positive width by one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using Rpt=Fenrevel.Rpt;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for UserControlEmailReminder.xaml
    /// </summary>
    internal partial class UserControlEmailReminder : UserControl
    {
        public UserControlEmailReminder()
        {
            InitializeComponent();
            // Appending the next UniqueNumber value gives this instance its own group name, so its
            // buttons are not grouped with another instance's in the same window.
            radYear.GroupName = radYear.GroupName + UniqueNumber.getNextNumber().ToString();
            // The other buttons copy the already suffixed name, so this must follow the line
            // above.
            radMonth.GroupName = radYear.GroupName;
            radWeekly.GroupName = radYear.GroupName;
            radDaily.GroupName = radYear.GroupName;
            radDisabled.GroupName = radYear.GroupName;

            //default a body
            this.Resources.Add("whichbody", "body1");

        }


       
        #region "TYPING IN BODY"
        private void tbBody_TextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void tbBody_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void tbBody_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
    }

    [ValueConversion(typeof(double), typeof(double))]
    class BodyWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double d = (double)value;
                // A width of 200 becomes 199; zero, negative, NaN and non-double values pass
                // through unchanged.
                if (d > 0 && !double.IsNaN(d))
                {
                    return d - 1;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning UnsetValue means no value flows back to the source.
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
