/*
 * Code-behind for a data source user control; a double-click on its grid passes the grid as sender
 * to the shared ViewUtilities.DoubleClicked handler.
 */
using System.Windows.Input;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for HotLinkDataSourceView.xaml
    /// </summary>
    public partial class HotLinkDataSourceView : UserControl
    {
        public HotLinkDataSourceView()
        {
            InitializeComponent();
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewUtilities.DoubleClicked(sender);
        }
    }
}
