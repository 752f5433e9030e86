/*
 * Code-behind for a data-import user control. It selects a currency editor's whole value on focus
 * and closes the sender window on a close command. It also keeps each combo's text equal to its
 * selected items' names. That text is rebuilt the same way on load, on data-context change and
 * when the drop-down closes, so it follows the IsSelected flags.
 */
using Dalrilia.ViewModel;
using Infragistics.Windows.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for ImportDataView.xaml
    /// </summary>
    public partial class ImportDataView : UserControl
    {
        public ImportDataView()
        {
            InitializeComponent();
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {            
        }

        /// <summary>
        /// Selecting the whole value lets typing replace it instead of inserting into it.
        /// </summary>
        private void openingBalance_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as XamCurrencyEditor).SelectAll();
        }

        /// <summary>
        /// The command's sender must be a Window; any other element makes the cast null and the
        /// call throws.
        /// </summary>
        private void ExecutedClose(object sender, ExecutedRoutedEventArgs e)
        {
            (sender as Window).Close();
        }

        private void PnLTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Clears the text, then adds each selected item's name with a comma after it. For example,
        /// "North" and "East" selected gives "North,East,". Every item must be an
        /// IntegrationRecordInfoViewModel or the foreach cast throws.
        /// </summary>
        private void depcnRecord_DropDownClosed(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = "";
            var items = (sender as Infragistics.Windows.Editors.XamComboEditor).ItemsSource;
            string str = "";
            foreach (IntegrationRecordInfoViewModel item in items)
            {
                if (item.IsSelected)
                    str += item.Name + ",";
            }
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = str;
        }

        /// <summary>
        /// Overload for a standard ComboBox that appends straight to Text instead of building a
        /// local string first.
        /// </summary>
        private void depcnRecord_DropDownClosed(object sender, EventArgs e)
        {
            (sender as ComboBox).Text = "";
            foreach (IntegrationRecordInfoViewModel item in (sender as ComboBox).ItemsSource)
            {
                if (item.IsSelected)
                    (sender as ComboBox).Text += item.Name + ",";
            }
        }

        private void depcnRecord_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Sets the text when the editor first appears, before any drop-down has closed.
        /// </summary>
        private void depcnRecord_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = "";
            var items = (sender as Infragistics.Windows.Editors.XamComboEditor).ItemsSource;
            string str = "";
            foreach (IntegrationRecordInfoViewModel item in items)
            {
                if (item.IsSelected)
                    str += item.Name + ",";
            }
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = str;
        }

        /// <summary>
        /// Rebuilds the text when the bound data changes.
        /// </summary>
        private void depcnRecord_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = "";
            var items = (sender as Infragistics.Windows.Editors.XamComboEditor).ItemsSource;
            string str = "";
            foreach (IntegrationRecordInfoViewModel item in items)
            {
                if (item.IsSelected)
                    str += item.Name + ",";
            }
            (sender as Infragistics.Windows.Editors.XamComboEditor).Text = str;
        }
    }
}
