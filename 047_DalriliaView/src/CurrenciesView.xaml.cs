/*
 * Code-behind for a currency grid that enters edit mode on focus, moves focus to the grid from a
 * button, and tells the data context that the selection changed when the grid loses focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Dalrilia.ViewModel;
namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for a CurrenciesView.xaml
    /// </summary>

    public partial class CurrenciesView : UserControl
    {
        #region Constructor

        public CurrenciesView()
        {
            this.InitializeComponent();
        }

        #endregion // Constructor

        #region Event Handlers
        private void DataGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            // The call is bound at run time, so any data context works only if it has a
            // parameterless SelectedItemChanged. Otherwise, or when DataContext is null, the call
            // throws a binder exception.
            dynamic p = this.DataContext;
            p.SelectedItemChanged();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            dataGrid.Focus();
        }

        private void dataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            dataGrid.BeginEdit();
        }
        #endregion // Event Handlers

    }
}
