/*
 * Code-behind for a grid view that asks dataGrid to begin editing from its focus and mouse-up
 * handlers. The button handler only moves focus to the grid, and editing then starts through the
 * focus handler if that handler is wired to the grid.
 */
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Windows.Input;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a BandingsView.xaml
    /// </summary>

    public partial class BandingsView : UserControl
    {
        #region Constructor

        public BandingsView()
        {
            this.InitializeComponent();
        }
        #endregion // Constructor

        #region Event Handlers
        private void dataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            // Each time the grid gains focus it is asked to enter edit mode, so the user can type
            // without first clicking a cell.
            dataGrid.BeginEdit();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only focus is set here, and editing follows from dataGrid_GotFocus.
            dataGrid.Focus();
        }

        private void dataGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            dataGrid.BeginEdit();
        }

        #endregion // Event Handlers

    }
}
