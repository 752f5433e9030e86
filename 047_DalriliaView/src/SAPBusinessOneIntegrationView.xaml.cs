/*
 * Turns each button on a settings dialog page into a dialog answer. Each handler sets one request
 * flag on the SettingsDialogViewModel that is the DataContext, sets the hosting window's
 * DialogResult to true and closes it. Each handler sets a different flag, so the flag that is set
 * records which action the user chose.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for SAPBusinessOneIntegrationView.xaml
    /// </summary>
    public partial class SAPBusinessOneIntegrationView : UserControl
    {
        public SAPBusinessOneIntegrationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The as-cast yields null when the DataContext is not a SettingsDialogViewModel, and the
        /// property set then throws NullReferenceException before the window is touched.
        /// </summary>
        private void btnAddDB_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Db = true;
            // Setting DialogResult on a window opened with ShowDialog already closes it, so the
            // flag must be set before this line; on a window not shown as a dialog, the assignment
            // throws InvalidOperationException.
            Window.GetWindow(btnAddDB).DialogResult = true;
            Window.GetWindow(btnAddDB).Close();

        }

        private void btnImportActuals_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).ImportSAPB1Actuals = true;
            Window.GetWindow(btnImportActuals).DialogResult = true;
            Window.GetWindow(btnImportActuals).Close();
        }

        private void btnAddDim1_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Dim1 = true;
            Window.GetWindow(btnAddDim1).DialogResult = true;
            Window.GetWindow(btnAddDim1).Close();
        }
        private void btnAddDim2_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Dim2 = true;
            Window.GetWindow(btnAddDim2).DialogResult = true;
            Window.GetWindow(btnAddDim2).Close();
        }
        private void btnAddDim3_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Dim3 = true;
            Window.GetWindow(btnAddDim3).DialogResult = true;
            Window.GetWindow(btnAddDim3).Close();
        }
        private void btnAddDim4_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Dim4 = true;
            Window.GetWindow(btnAddDim4).DialogResult = true;
            Window.GetWindow(btnAddDim4).Close();
        }
        private void btnAddDim5_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).AddSAPB1Dim5 = true;
            Window.GetWindow(btnAddDim5).DialogResult = true;
            Window.GetWindow(btnAddDim5).Close();
        }

        private void btnExportBudget_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsDialogViewModel).ExportBudgets = true;
            // The window is found from btnBudget; any element inside the same window resolves to
            // the same window.
            Window.GetWindow(btnBudget).DialogResult = true;
            Window.GetWindow(btnBudget).Close();
        }
    }
}
