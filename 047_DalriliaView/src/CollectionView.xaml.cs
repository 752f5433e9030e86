/*
 * Keeps the data grid editing: the button focuses the grid, gaining focus starts editing the
 * current cell, and losing focus tells the view model through a late-bound SelectedItemChanged
 * call.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for CollectionView.xaml
    /// </summary>
    public partial class CollectionView : UserControl
    {

        public CollectionView()
        {
            this.InitializeComponent();
        }

        private void DataGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            ((dynamic)this.DataContext).SelectedItemChanged();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            dataGrid.Focus();
        }

        private void dataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            dataGrid.BeginEdit();
        }
    }
}
