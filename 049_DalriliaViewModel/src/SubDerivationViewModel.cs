/*
 * Exposes a SubDerivation entity and its options to the view; RefreshData updates the node's
 * bindings, the option list and, when budget data exists, its value lists and every value on the
 * owning record.
 */
using System.Collections.ObjectModel;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class SubDerivationViewModel : NodeViewModel<SubDerivation>
    {
        public SubDerivation SubDerivation
        {
            get { return this.ForecastEntity; }
        }

        public SubDerivationViewModel(SubDerivation subderivation)
            : base(subderivation)
        {
        }

        public ObservableCollection<OptionViewModel> SubDerivationOptionVMs
        {
            get { return ViewModelFactory.GetOptionViewModels(SubDerivation.SubDerivationOptions); }
        }

        internal void RefreshData()
        {
            Refresh();                // so we get nodename updates etc, using binding
            SubDerivationOptionsChanged();
            // With no budget data only the node and option refresh happens.
            if (SubDerivation.BudgetData != null)
            {
                ViewModelFactory.GetBudgetDataViewModel<BudgetData>(SubDerivation.BudgetData).RefreshValueLists();
                ViewModelFactory.GetNodeViewModel<RecordViewModel, Record>(SubDerivation.Record).RefreshAllValues(0, SubDerivation.BudgetData); // refresh all on the record - because if my SubDerivation values change - so might my own values.
            }
        }

        internal void SubDerivationOptionsChanged()
        {
            // Each read of SubDerivationOptionVMs asks ViewModelFactory again, so the loop
            // refreshes whatever the factory returns after the notification.
            OnPropertyChanged(() => this.SubDerivationOptionVMs);
            foreach (var sdoVM in SubDerivationOptionVMs)
            {
                sdoVM.Refresh();
            }
        }
    }
}
