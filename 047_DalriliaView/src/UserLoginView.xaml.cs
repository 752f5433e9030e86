/*
 * Code-behind for the login view. On load it focuses the user name field and checks the licence,
 * and a hyperlink opens the licence agreement in the system browser.
 */
using Dalrilia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for UserLoginView.xaml
    /// </summary>
    public partial class UserLoginView : UserControl
    {
        public UserLoginView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UserName.Focus();
            try
            {
                SoftwareMaintenance.CheckLicense();
            }
            catch (Exception ex)
            {
                // Any exception from the licence check shows its message and then shuts the
                // application down with exit code 0, so login cannot go ahead.
                MessageBox.Show(ex.Message, "Forecast 5 - Licencing", MessageBoxButton.OK);
                Application.Current.Shutdown(0);
            }
        }

        // Open eula in system browser
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.dalrilia.com/eula");
        }
    }
}
