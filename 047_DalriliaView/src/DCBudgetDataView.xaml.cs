/*
 * When the data context changes to a budget data view model, one content presenter per value list
 * view model is appended to the panel, so a data template draws each one.
 */
using Dalrilia.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DCBudgetDataView.xaml
    /// </summary>
    public partial class DCBudgetDataView : UserControl
    {
        public DCBudgetDataView()
        {
            InitializeComponent();
        }

        private void mainDataGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DCBudgetDataViewModel budgetVM = DataContext as DCBudgetDataViewModel;
            // Any other context, including null, leaves the panel unchanged.
            if (budgetVM == null)
                return;
            foreach (DCValueListViewModel valuesVM in budgetVM.DCValueListViewModels)
            {
                ContentPresenter cp = new ContentPresenter();
                cp.Content = valuesVM;
                dcBudgetDataGrid.Children.Add(cp);
            }
        }
    }
}
