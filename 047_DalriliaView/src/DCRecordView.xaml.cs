/*
 * Fills the record's budget panel when its data context changes: the record view model's IsReceipt
 * flag picks either its receipt or its payment budget data view models, and each one is wrapped in
 * a content presenter so a data template draws it.
 */
using Dalrilia.ViewModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.View
{
    /// <summary>
    /// Interaction logic for DCRecordView.xaml
    /// </summary>
    public partial class DCRecordView : UserControl
    {
        public DCRecordView()
        {
            InitializeComponent();
        }

        private void mainGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void budgetDataGrid_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DCRecordViewModel dataContext = DataContext as DCRecordViewModel;
            // This empty collection is replaced by one of the view model's own collections below,
            // and it is only walked when a record view model is present.
            ObservableCollection<DCBudgetDataViewModel> dataContexts = new ObservableCollection<DCBudgetDataViewModel>();

            if (dataContext != null)
            {
                // For example, IsReceipt false selects DCPaymentBudgetDataVMs.
                if (dataContext.IsReceipt)
                {
                    dataContexts = dataContext.DCReceiptBudgetDataVMs;
                }
                else
                {
                    dataContexts = dataContext.DCPaymentBudgetDataVMs;
                }

                foreach (DCBudgetDataViewModel budgetDataVM in dataContexts)
                {
                    ContentPresenter cp = new ContentPresenter();
                    cp.Content = budgetDataVM;
                    budgetDataGrid.Children.Add(cp);
                }
            }
        }
    }
}
