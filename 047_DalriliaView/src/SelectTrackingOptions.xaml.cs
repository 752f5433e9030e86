/*
 * Code-behind for a selection list control whose only logic is sending list double-clicks to a
 * shared view helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Dalrilia.Common;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SelectTrackingOptions.xaml
    /// </summary>
    public partial class SelectTrackingOptionsView : UserControl
    {
        public SelectTrackingOptionsView()
        {
            InitializeComponent();
        }

        private void list_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //treatment for double click
            ViewUtilities.DoubleClicked(sender);
        }
    }
}
