/*
 * Code-behind for a password-change user control; once the control has loaded, keyboard focus
 * moves to the element named input, so typing can start at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ChangePasswordView.xaml
    /// </summary>
    public partial class ChangePasswordView : UserControl
    {
        public ChangePasswordView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            input.Focus();
        }
    }
}
