/*
 * Code-behind for a modal dialog. OK sets DialogResult to true and Cancel sets it to false, then
 * each closes the window, so the caller's ShowDialog returns that value.
 */
using Dalrilia.Common;
using Dalrilia.ViewModel;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DialogWindow.xaml
    /// </summary>

    public partial class DialogWindow : Window
    {


        public DialogWindow()
        {
            InitializeComponent();

        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is DialogViewModel)
            {
                DialogResult = true;
                Close();
            }
            else
            {
                DialogResult = true;
                Close();
            }
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // WPF only accepts DialogResult on a window opened with ShowDialog; anywhere else this
            // assignment throws.
            DialogResult = false;
            Close();
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
