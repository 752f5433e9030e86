/*
 * Read-only view of a record from another forecast. Bank, currency and sales-tax lookups map the
 * currently selected node into the referenced forecast and read the ids from the database. Each
 * picker list holds only that single node, and the setters ignore input. Budget data view models
 * are built against the referenced forecast. A record that recalculates on consolidation shows a
 * background note and no budget data.
 */
using System.Collections.ObjectModel;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class ReferencedRecordViewModel : RecordViewModel, IReferencedViewModel
    {
        #region Constructor

        public ReferencedRecordViewModel(Record record, Node referencedForecast)
            : base(record)
        {
            ReferencedForecast = referencedForecast;
        }

        #endregion

        #region Properties (Public)

        public override bool IsBackgroundVisible
        {
            // The background note appears exactly when the budget data collections below return
            // null.
            get { return Record.RecalOnConsolidation; }
        }

        public override string BackgroundText
        {
            get { return "Calculated by Consolidation"; }
        }

        public override ObservableCollection<BudgetDataViewModel> BudgetDataVMs
        {
            get
            {
                if (Record.RecalOnConsolidation)
                {
                    // Null hides the budget data, and the base refresh methods skip null
                    // collections.
                    return null;
                }

                if (MainWindowViewModel.MainWindowVM.IsDebugMode)
                {
                    return ViewModelFactory.GetReferencedNodeViewModels<BudgetDataViewModel>(Record.MoreDisplayedBudgetData, ReferencedForecast);
                }

                return ViewModelFactory.GetReferencedNodeViewModels<BudgetDataViewModel>(MainWindowViewModel.MainWindowVM.ShowSystemDataFlag ? Record.MoreDisplayedBudgetData : Record.DisplayedBudgetData, ReferencedForecast);
            }
        }

        public override ObservableCollection<BudgetDataViewModel> DetailedBudgetDataVMs
        {
            get
            {
                if (Record.RecalOnConsolidation)
                {
                    return null;
                }

                return ViewModelFactory.GetReferencedNodeViewModels<BudgetDataViewModel>(Record.MoreDisplayedBudgetData, ReferencedForecast);
            }
        }

        public override ObservableCollection<ObjectViewModel<Node>> SalesTaxRatesVM
        {
            // A single-entry list, so the picker can only show the mapped node.
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(new Node[] { SalesTaxRateNode }); }
        }

        public override ObjectViewModel<Node> SalesTaxRateVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(SalesTaxRateNode); }
            // An empty setter makes selection do nothing; the base write, notification and refresh
            // cascade never run.
            set { }
        }

        public override ObservableCollection<ObjectViewModel<Node>> CurrenciesVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(new Node[] { CurrencyNode }); }
        }

        public override ObjectViewModel<Node> CurrencyVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(CurrencyNode); }
            set { }
        }

        public override ObservableCollection<ObjectViewModel<Node>> BanksVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(new Node[] { BankAccountNode }); }
        }

        public override ObjectViewModel<Node> BankVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(BankAccountNode); }
            set { }
        }

        public override bool IsVisibleBank
        {
            get { return (Record.CanChangeBankAccount || !(Section is ForecastRecordsSection)) && !(Record is BankAccountRecord); }
        }

        public override bool IsVisibleGST
        {
            // Unlike the base, a consolidation does not hide the rate here.
            get { return Record.CanChangeSalesTax && (SalesTaxRateVM != null); }
        }

        public override bool IsEnabledRecordCodes
        {
            // Record codes are never editable on a referenced record.
            get { return false; }
        }

        protected override Node CurrencyNode
        {
            // Maps ForecastVM.SelectedNode into the referenced forecast, not this record's own
            // node, then looks up the currency node id in the database.
            get { return Node.GetNode(DalriliaDb.GetCurrencyNodeId(Forecast.GetMappedNode(ForecastVM.SelectedNode, ReferencedForecast).NodeId)); }
        }

        protected override Node BankAccountNode
        {
            get { return Node.GetNode(DalriliaDb.GetBankAccountNodeId(Forecast.GetMappedNode(ForecastVM.SelectedNode, ReferencedForecast).NodeId)); }
        }

        protected override Node SalesTaxRateNode
        {
            get { return Node.GetNode(DalriliaDb.GetSalesTaxRateNodeId(Forecast.GetMappedNode(ForecastVM.SelectedNode, ReferencedForecast).NodeId)); }
        }

        /// <summary>
        /// Passed to the factory when budget data view models are built, and used to map the
        /// selected node in the three lookups above.
        /// </summary>
        public Node ReferencedForecast { get; private set; }

        #endregion

        #region Properties (Private/Internal/Protected)
        #endregion
    }
}
