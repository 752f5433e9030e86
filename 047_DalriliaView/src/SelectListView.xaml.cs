/*
 * Code-behind for a list view that passes double-clicks on its list to the shared
 * ViewUtilities.DoubleClicked helper.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
    public partial class SelectListView : UserControl
    {
        public SelectListView()
        {
            this.InitializeComponent();
        }

        private void list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The sender list itself is passed, so the helper works from that control rather than
            // from this view.
            ViewUtilities.DoubleClicked(sender);
        }
    }
}
