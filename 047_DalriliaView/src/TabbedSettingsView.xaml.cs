/*
 * Code-behind for the tabbed settings user control; the constructor builds the XAML content, and
 * no other logic runs here.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for TabbedSettingsView.xaml
    /// </summary>
    public partial class TabbedSettingsView : UserControl
    {
        public TabbedSettingsView()
        {
            InitializeComponent();

        }
        private void SAPBusinessOneIntegrationView_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
