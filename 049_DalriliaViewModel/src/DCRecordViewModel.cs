/*
 * Wraps a RecordViewModel for the Daily Cashflow grid and splits the record's displayed budget
 * data by runtime type into receipt and payment rows. Every collection property builds new wrapper
 * objects on each read, taking the budget data view models from ViewModelFactory, so nothing is
 * cached here.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class DCRecordViewModel
    {
        // This class is used currently for Tab purposes on the Daily Cashflow Data table.
        // So we have two subTabs, one's for receipt records and the other's for payment records.
        // However, they are both actually one record, but represented by two different TabItems in the DataTabs.


        private RecordViewModel _recordViewModel;
        /// <summary>
        /// Defaults to true, though the constructor always sets it from its argument.
        /// </summary>
        private bool _isReceipt = true;

        public RecordViewModel RecordViewModel
        {
            get { return _recordViewModel; }
            set { _recordViewModel = value; }
        }

        public bool IsReceipt
        {
            get { return _isReceipt; }
            set { _isReceipt = value; }
        }

        public Record Record
        {
            // Every accessor below goes through RecordViewModel, so it must be set before they are
            // read.
            get { return RecordViewModel.Record; }
        }

        public Section Section
        {
            get { return Record.Section; }
        }

        public string RecordName
        {
            get { return Record.Name; }
        }

        public ObservableCollection<BudgetDataViewModel> BudgetDataVMs
        {
            get { return ViewModelFactory.GetBudgetDataViewModels<BudgetData>(Record.MoreDisplayedBudgetData); }
        }

        public ObservableCollection<DCBudgetDataViewModel> DCReceiptBudgetDataVMs
        {
            get
            {
                ObservableCollection<DCBudgetDataViewModel> dCReceiptBudgetDataVMs = new ObservableCollection<DCBudgetDataViewModel>();
                // Budget data that is neither DailyCashFlowReceipts nor DailyCashFlowPayments
                // appears in neither this list nor the payment list.
                foreach (var c in BudgetDataVMs.Where(c => c.BudgetData is DailyCashFlowReceipts))
                {
                    dCReceiptBudgetDataVMs.Add(new DCBudgetDataViewModel(c));
                }
                return dCReceiptBudgetDataVMs;
            }
        }

        public ObservableCollection<DCBudgetDataViewModel> DCPaymentBudgetDataVMs
        {
            get
            {
                ObservableCollection<DCBudgetDataViewModel> dCPaymentBudgetDataVMs = new ObservableCollection<DCBudgetDataViewModel>();
                foreach (var c in BudgetDataVMs.Where(c => c.BudgetData is DailyCashFlowPayments))
                {
                    dCPaymentBudgetDataVMs.Add(new DCBudgetDataViewModel(c));
                }
                return dCPaymentBudgetDataVMs;
            }
        }

        public ObservableCollection<DCBudgetDataViewModel> DCBudgetDataVMs
        {
            // Receipts come first, then payments, whatever IsReceipt holds; each read rebuilds
            // both lists and their wrappers.
            get { return new ObservableCollection<DCBudgetDataViewModel>(DCReceiptBudgetDataVMs.ToList().Concat(DCPaymentBudgetDataVMs.ToList())); }
        }

        public DCRecordViewModel(RecordViewModel recordVM, bool isReceipt)
        {
            _recordViewModel = recordVM;
            _isReceipt = isReceipt;
        }
    }
}
