/*
 * Code-behind for a grid-based user control that loads its markup and passes grid double-clicks to
 * a shared view helper.
 */
using System.Windows;
using System.Windows.Controls;
using Dalrilia.Model;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for HotLinkForecastDataSourceView.xaml
    /// </summary>
    public partial class HotLinkForecastDataSourceView : UserControl
    {

        public HotLinkForecastDataSourceView()
        {
            InitializeComponent();
        }

        private void DataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The sender is passed on unchanged, so the shared helper decides what a double-click
            // does.
            ViewUtilities.DoubleClicked(sender);
        }

      

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
