/*
 * Code-behind for a forecast editor that moves keyboard focus to the forecastNodeTag box and
 * selects its text whenever a new item is shown. Text boxes select all their text when they gain
 * focus or are double-clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a ForecastView.xaml.cs
    /// </summary>
    public partial class ForecastView : UserControl
    {
        public ForecastView()
        {
            this.InitializeComponent();
        }

        #region General Event Handlers

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The control is focused first and the tag box next, so focus ends in the tag box.
            // Selecting all means the next keystroke replaces the old tag.
            this.Focus();
            this.forecastNodeTag.Focus();
            this.forecastNodeTag.SelectAll();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Setting Handled stops the event from going on to parent elements after the text is
            // selected.
            tb.SelectAll();
            e.Handled = true;
        }

        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
            e.Handled = true;
        }
        
        #endregion

        #region AssociateInterest

        private void forecastNodeTag_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The tag box is refocused on every text change, including changes made in code or by
            // a binding.
            this.forecastNodeTag.Focus();
        }

        #endregion // AssociateInterest

        #region AssociateAssumption

        private void forecastNodeAdditionalTag_GotFocus(object sender, RoutedEventArgs e)
        {
            // These handlers repeat the general text box handlers for the additional tag box.
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
            e.Handled = true;
        }

        private void forecastNodeAdditionalTag_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.SelectAll();
            e.Handled = true;
        }

        private void forecastNodeAdditionalTag_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps keyboard focus on the additional tag box after each change to its text.
            this.forecastNodeAdditionalTag.Focus();
        }

        #endregion // AssociateAssumption
    }
}
