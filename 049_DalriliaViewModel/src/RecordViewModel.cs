/*
 * Wraps a forecast Record for the UI. It exposes the record's codes, its bank, currency and
 * sales-tax selections, and child view models for its budget data, details and options, with
 * editability tied to consolidation and what-if state. Setters write through to the Record, raise
 * change notifications and then cascade refreshes into budget data, value lists, record options
 * and any stock-component children. RefreshAllValueLists compares cached actuals, what-if and
 * elimination flags with the forecast to choose a light or a full rebuild. RefreshAllValues walks
 * up to the parent record and down to stock components, with reentrancy flags ending the walk.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Dalrilia.ViewModel
{
    public class RecordViewModel : NodeViewModel<Record>
    {
        #region Constructor

        public RecordViewModel(Record record)
            : base(record)
        {
            // Seed the cached forecast flags so the first RefreshAllValueLists has a snapshot to
            // compare against.
            UpdateCache();
        }

        #endregion

        #region Public Properties (View Model)

        // Special Properties - Properties which do not simply map a Model Object down.

        public Record Record
        {
            // The wrapped model object, typed as a Record; every other property reads or writes
            // through it.
            get { return ForecastEntity; }
        }

        public Section Section
        {
            get { return Record.Section; }
        }

        public bool DisplayRecordDetailsFirst
        {
            get { return Record.DisplayRecordDetailsFirst; }
        }

        public bool IsEnabledData
        {
            // Data is read-only while what-ifs are selected, and also in a consolidation unless
            // the record recalculates on consolidation. Example: a consolidation with
            // RecalOnConsolidation false gives false.
            get { return !Forecast.WhatIfsSelected && !(IsConsolidation && !Record.RecalOnConsolidation); }
        }

        public virtual bool IsBackgroundVisible
        {
            get { return false; }
        }

        public virtual string BackgroundText
        {
            get { return null; }
        }

        public bool ShowDetails
        {
            get { return !(Record is AssumptionRecord); }
        }

        public virtual ObservableCollection<OptionViewModel> RecordOptionVMs
        {
            // Consolidations get null, so no options are bound; RecordOptionsChanged and
            // RefreshAllValues check for that null.
            get { return IsConsolidation ? null : ViewModelFactory.GetOptionViewModels(Record.RecordOptions); }
        }

        public virtual NodeViewModel RecordDetailsVM
        {
            // Null on consolidations; RefreshCollection checks for it before refreshing details.
            get { return IsConsolidation ? null : ViewModelFactory.GetNodeViewModel(Record.RecordDetails); }
        }

        public virtual ObservableCollection<BudgetDataViewModel> BudgetDataVMs
        {
            get
            {
                // Debug mode always uses the fuller MoreDisplayedBudgetData list, whatever the
                // system data flag says.
                if (MainWindowViewModel.MainWindowVM.IsDebugMode)
                {
                    return ViewModelFactory.GetBudgetDataViewModels<BudgetData>(Record.MoreDisplayedBudgetData);
                }

                // Outside debug mode, ShowSystemDataFlag chooses between the fuller list and
                // DisplayedBudgetData.
                return ViewModelFactory.GetBudgetDataViewModels<BudgetData>(MainWindowViewModel.MainWindowVM.ShowSystemDataFlag ? Record.MoreDisplayedBudgetData : Record.DisplayedBudgetData);
            }
        }

        public virtual ObservableCollection<BudgetDataViewModel> DetailedBudgetDataVMs
        {
            // Ignores both debug mode and the system data flag and always uses
            // MoreDisplayedBudgetData; RefreshDailyCashFlowBudgetDataLabels reads daily cash-flow
            // entries through this.
            get { return ViewModelFactory.GetBudgetDataViewModels<BudgetData>(Record.MoreDisplayedBudgetData); }
        }

        public virtual ObservableCollection<ObjectViewModel<Node>> SalesTaxRatesVM
        {
            // Offers every rate in the forecast settings' sales-tax collection; the referenced
            // subclass narrows this to one node.
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(Forecast.Settings.SalesTaxRateCollection.Children); }
        }

        public virtual ObjectViewModel<Node> SalesTaxRateVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(SalesTaxRateNode);
            }
            set
            {
                // Consolidations ignore edits, and choosing the rate already set returns early, so
                // no notification or refresh cascade runs.
                if (IsConsolidation || Record.SalesTaxRateNodeId == value.ModelObject.Id)
                {
                    return;
                }

                Record.SalesTaxRateNodeId = value.ModelObject.Id;
                OnPropertyChanged(() => SalesTaxRateVM);

                // If this affects the record_details refresh the record_details values.
                if (Record.NodeType == NodeType.StockRecord)
                {
                    ((StockComponentsViewModel)RecordDetailsVM).Refresh();
                }

                // Refreshes record options, the record's value lists, the parent record and any
                // stock-component children.
                RefreshAllValues();
            }
        }

        public virtual ObservableCollection<ObjectViewModel<Node>> CurrenciesVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(Forecast.Settings.CurrencyCollection.Children); }
        }

        public virtual ObjectViewModel<Node> CurrencyVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(CurrencyNode);
            }
            set
            {
                // Unlike the sales-tax setter, there is no same-value check, so choosing the
                // current currency again still warns and refreshes.
                if (IsConsolidation)
                {
                    return;
                }

                Record.CurrencyNodeId = value.ModelObject.Id;
                OnPropertyChanged(() => CurrencyVM);

                // A non-bank account record type cannot use BA records, if the currencies do not match.
                CheckBankCurrency();

                // Each budget data view model rebuilds its value lists before recomputing values,
                // so values are computed against the rebuilt lists.
                if (BudgetDataVMs != null)
                {
                    foreach (var budgetDataVm in BudgetDataVMs)
                    {
                        budgetDataVm.RefreshValueLists();
                        budgetDataVm.RefreshValues();
                    }
                }
            }
        }

        public virtual ObservableCollection<ObjectViewModel<Node>> BanksVM
        {
            // List all bank node types.
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<Node>, Node>(Forecast.Node.GetNodesOfType(NodeType.BankAccountRecord, NodeType.BankAccountLoanRecord)); }
        }

        public virtual ObjectViewModel<Node> BankVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ObjectViewModel<Node>, Node>(BankAccountNode);
            }
            set
            {
                if (IsConsolidation)
                {
                    return;
                }

                // The write happens before the currency check, so the warning compares against the
                // newly chosen bank, and the choice is kept even on a mismatch.
                Record.BankNodeId = value.ModelObject.Id;
                OnPropertyChanged(() => BankVM);

                // Only non-bank account records can have their own currency and therefore not be tied to the bank affect of currencies.
                if (!(Record is BankAccountRecord))
                {
                    // A non-bank account record type cannot use BA records, if the currencies do not match.
                    CheckBankCurrency();
                }
            }
        }

        public ObjectViewModel<DCFrequency> SelectedDCFrequencyVM
        {
            get { return ViewModelFactory.GetViewModel<ObjectViewModel<DCFrequency>, DCFrequency>(Record.DCFrequencyId); }
            set
            {
                // An unchanged frequency returns early and skips the stock-details refresh and
                // RefreshAllValues.
                if (Record.DCFrequencyId == value.ModelObject)
                {
                    return;
                }

                Record.DCFrequencyId = value.ModelObject;
                OnPropertyChanged(() => SelectedDCFrequencyVM);

                // If this affects the record_details refresh the record_details values.
                if (Record.NodeType == NodeType.StockRecord)
                {
                    ((StockComponentsViewModel)RecordDetailsVM).Refresh();
                }

                RefreshAllValues();
            }
        }

        public int? DayIndex
        {
            get { return Record.DayIndex; }
            set
            {
                // These warnings only inform: the value is still stored below. Example: Weekly
                // with 9 shows the warning and then saves 9. A null value compares false against
                // each limit, so it raises no warning.
                if (Record.DCFrequencyId == DCFrequency.Weekly && value > 7)
                {
                    DialogFactory.ShowMessageBoxOk("A Weekly frequency must have a day index less than or equal to 7", "Warning");
                }
                else if (Record.DCFrequencyId == DCFrequency.Fortnightly && value > 10)
                {
                    DialogFactory.ShowMessageBoxOk("A Fortnightly frequency must have a day index less than or equal to 10", "Warning");
                }
                else if (Record.DCFrequencyId == DCFrequency.BiMonthly && value > 15)
                {
                    DialogFactory.ShowMessageBoxOk("A Bi-Monthly frequency must have a day index less than or equal to 15", "Warning");
                }

                Record.DayIndex = value;

                // If this affects the record_details refresh the record_details values.
                if (Record.NodeType == NodeType.StockRecord)
                {
                    ((StockComponentsViewModel)RecordDetailsVM).Refresh();
                }

                RefreshAllValues();
            }
        }

        public bool EliminateConsolidatedRecord
        {
            get { return Record.IsEliminated; }
            set { Record.IsEliminated = value; }
        }

        public bool IsEliminationVisible
        {
            // Elimination is offered only on consolidations, and only for records that allow it.
            get { return IsConsolidation && Record.CanEliminate; }
        }

        public bool IsEnabledBank
        {
            // Bank choice is editable only when the record allows it and neither what-ifs nor a
            // consolidation is active.
            get { return Record.CanChangeBankAccount && !Forecast.WhatIfsSelected && !IsConsolidation; }
        }

        public virtual bool IsVisibleBank
        {
            // Hidden for bank account records. Otherwise it is shown when the bank can change or
            // when the record sits outside a ForecastRecordsSection.
            get { return (Record.CanChangeBankAccount || !(Section is ForecastRecordsSection)) && !(Record is BankAccountRecord); }
        }

        public virtual bool IsFixedAssetRecord
        {
            get { return Record is FixedAssetRecord; }
        }

        public virtual bool IsLoanRecord
        {
            get 
            { 
                // Bank account records count as loan records here, alongside the four loan-made
                // and loan-taken record types.
                return Record is ManuallyEnteredLoanMadeRecord 
                    || Record is ManuallyEnteredLoanTakenRecord
                    || Record is CalculatedLoanMadeRecord
                    || Record is CalculatedLoanTakenRecord
                    || Record is BankAccountRecord; 
            }
        }

        public bool IsEnabledCurrency
        {
            // The main bank account keeps its currency even when the record type would allow a
            // change.
            get { return Record.CanChangeCurrency && !(Record is MainBankAccountRecord) && !Forecast.WhatIfsSelected && !IsConsolidation; }
        }

        public bool IsEnabledGST
        {
            get { return Record.CanChangeSalesTax && !Forecast.WhatIfsSelected && !IsConsolidation; }
        }

        public virtual bool IsVisibleGST
        {
            // Hidden on consolidations and whenever SalesTaxRateVM comes back null.
            get { return !IsConsolidation && Record.CanChangeSalesTax && (SalesTaxRateVM != null); }
        }

        public string CurrencyGSTLabel
        {
            get
            {
                // Follows IsVisibleGST, so the label mentions VAT only when the rate picker is
                // shown.
                if (IsVisibleGST)
                    return "Currency/VAT";
                return "Currency";
            }
        }

        public virtual bool IsEnabledRecordCodes
        {
            // Follows general property editability; the referenced subclass overrides it to always
            // false.
            get { return IsEnabledProperties; }
        }

        public string RecordCode01Name
        {
            get { return Forecast.Settings.RecordCode01Name; }
        }

        public string RecordCode01
        {
            get { return Record.RecordCode01; }
            set { Record.RecordCode01 = value; }
        }

        public string RecordCode02Name
        {
            get { return Forecast.Settings.RecordCode02Name; }
        }

        public string RecordCode02
        {
            get { return Record.RecordCode02; }
            set { Record.RecordCode02 = value; }
        }

        public string RecordCode03Name
        {
            get { return Forecast.Settings.RecordCode03Name; }
        }

        public string DepartmentCodeName
        {
            get { return Forecast.Settings.DepartmentCodeName; }
        }

        public string FullGLCodeName
        {
            get { return Forecast.Settings.FullGLCodeName; }
        }

        public string PLDepnGLCodeName
        {
            get { return Forecast.Settings.PLDepnGLCodeName; }
        }

        public string PLInetrestGLCodeName
        {
            get { return Forecast.Settings.PLInterestGLCodeName; }
        }

        public string AccumDepnGLName
        {
            get { return Forecast.Settings.AccumDepnGLName; }
        }

        public string RecordCode03
        {
            get { return Record.RecordCode03; }
            set { Record.RecordCode03 = value; }
        }

        public string DepartmentTag
        {
            get { return Record.DepartmentTag; }
            set { Record.DepartmentTag = value; }
        }

        public string CostCenter
        {
            get { return Record.CostCenter; }
            set { Record.CostCenter = value; }
        }

        public string FullGLCode
        {
            get { return Record.FullGLCode; }
            set { Record.FullGLCode = value; }
        }

        public string PLDepnGLCode
        {
            get { return Record.PLDepnGLCode; }
            set { Record.PLDepnGLCode = value; }
        }

        public string PLInterestGLCode
        {
            get { return Record.PLInterestGLCode; }
            set { Record.PLInterestGLCode = value; }
        }

        public string AccumDepnGLCode
        {
            get { return Record.AccumDepnGLCode; }
            set { Record.AccumDepnGLCode = value; }
        }

        #endregion

        #region Private/Internal/Protected Properties

        /// <summary>
        /// Forecast flags captured by the last UpdateCache. ClearCache sets them to null, which can
        /// never equal the forecast's current flags, so the next RefreshAllValueLists takes its
        /// full rebuild path.
        /// </summary>
        private bool? _actualsStarted;
        private bool? _whatIfsSelected;
        private bool? _eliminationsSelected;

        protected virtual Node CurrencyNode
        {
            // Read from the record itself; the referenced subclass overrides these three lookups
            // to read ids from the database instead.
            get { return Record.Currency.Node; }
        }

        protected virtual Node BankAccountNode
        {
            get { return Record.BankAccount.Node; }
        }

        protected virtual Node SalesTaxRateNode
        {
            // Null when the record has no sales-tax rate, which leaves SalesTaxRateVM to be built
            // from a null node.
            get { return Record.SalesTaxRate == null ? null : Record.SalesTaxRate.Node; }
        }

        #endregion

        #region Public Methods

        // ViewModel

        public override void NodeTypeChanged()
        {
            // Base handling runs first. Then the enabled, code, bank, currency, GST and budget
            // data bindings are all raised again.
            base.NodeTypeChanged();
            RefreshProperties();
        }

        #endregion

        #region Internal Methods

        // ViewModel

        internal void RefreshProperties()
        {
            OnPropertyChanged(() => IsEnabled);
            OnPropertyChanged(() => IsEnabledProperties);
            OnPropertyChanged(() => IsEnabledData);
            OnPropertyChanged(() => RecordCode01);
            OnPropertyChanged(() => RecordCode02);
            OnPropertyChanged(() => RecordCode03);
            OnPropertyChanged(() => BankVM);
            OnPropertyChanged(() => BanksVM);
            OnPropertyChanged(() => IsEnabledBank);
            OnPropertyChanged(() => IsVisibleBank);
            OnPropertyChanged(() => CurrencyVM);
            OnPropertyChanged(() => CurrenciesVM);
            OnPropertyChanged(() => IsEnabledCurrency);
            OnPropertyChanged(() => SalesTaxRateVM);
            OnPropertyChanged(() => SalesTaxRatesVM);
            OnPropertyChanged(() => IsEnabledGST);
            OnPropertyChanged(() => IsVisibleGST);
            OnPropertyChanged(() => BudgetDataVMs);
        }

        internal void RecordOptionsChanged()
        {
            // Raised before the null check, so bindings update even when a consolidation leaves no
            // options.
            OnPropertyChanged(() => RecordOptionVMs);

            if (RecordOptionVMs == null)
            {
                return;
            }

            foreach (var vm in RecordOptionVMs)
            {
                vm.Refresh();
            }
        }

        internal void RefreshCollection()
        {
            // Re-raises the budget data collection, then refreshes the details view model only
            // when one exists.
            OnPropertyChanged(() => BudgetDataVMs);

            if (RecordDetailsVM != null)
            {
                RecordDetailsVM.Refresh();
            }
        }

        /// <summary>
        /// Always re-raises budget data and runs the base Refresh; how much more is rebuilt depends
        /// on whether the forecast flags changed.
        /// </summary>
        internal void RefreshAllValueLists()
        {
            OnPropertyChanged(() => BudgetDataVMs);

            Refresh();

            // If the actuals, what-if and elimination flags all match the cached ones, only
            // selection trees and values are refreshed. Otherwise, including after ClearCache,
            // every budget data and value list gets a full Refresh and rebuild before its values.
            if (Forecast.ActualsStarted == _actualsStarted && Forecast.WhatIfsSelected == _whatIfsSelected && Forecast.EliminationsSelected == _eliminationsSelected)
            {
                // Refresh on value lists which are Base Derived or Stock Derived and ARE based on Actuals or what-ifs.
                RefreshAllSelectionTrees();

                if (BudgetDataVMs != null)
                {
                    // !Refresh value lists AND their values for all Base Derived value lists of this record.
                    foreach (var budgetDataVM in BudgetDataVMs)
                    {
                        foreach (var valueCollectionVM in budgetDataVM.ValueListViewModels)
                        {
                            valueCollectionVM.RefreshValues();
                        }
                    }
                }
            }
            else
            {
                // Refresh on value lists which are Base Derived or Stock Derived but ARE NOT based on Actuals or what-ifs.
                RefreshAllSelectionTrees();

                if (BudgetDataVMs != null)
                {
                    // !Refresh value lists AND their values for all Base Derived value lists of this record.
                    foreach (var budgetDataVM in BudgetDataVMs)
                    {
                        // !Refresh everything.
                        budgetDataVM.Refresh();
                        budgetDataVM.RefreshValueLists();

                        // Refresh all child Value Lists of the current valuelist
                        foreach (var valueCollectionVM in budgetDataVM.ValueListViewModels)
                        {
                            valueCollectionVM.Refresh();
                            valueCollectionVM.RefreshValues();
                        }
                       
                    }
                }
            }

            // Re-cache the flags so the next call compares against the state just refreshed.
            UpdateCache();
        }

        /// <summary>
        /// Rebuilds the derivation selection tree of every budget data item on this record.
        /// </summary>
        internal void RefreshAllSelectionTrees()
        {
            if (BudgetDataVMs != null)
            {
                foreach (var budgetDataVM in BudgetDataVMs)
                {
                    // Budget data without a derivation view model has no selection tree and is
                    // skipped.
                    if (budgetDataVM.DerivationViewModel == null)
                    {
                        continue;
                    }

                    budgetDataVM.DerivationViewModel.RefreshSelectionTree();
                }
            }
        }

        /// <summary>
        /// Lighter than the full path of RefreshAllValueLists: enabled state and value lists are
        /// rebuilt and values recomputed, but no full Refresh runs on budget data or value lists.
        /// </summary>
        internal void RefreshAllValueListsAndValues()
        {
            if (BudgetDataVMs != null)
            {
                // Refresh value lists of this record.
                foreach (var budgetDataVM in BudgetDataVMs)
                {
                    // !Refresh.
                    budgetDataVM.RefreshIsEnbled();
                    budgetDataVM.RefreshValueLists();

                    // Refresh all child Value Lists of the current valuelist
                    foreach (var valueListVM in budgetDataVM.ValueListViewModels)
                    {
                        valueListVM.RefreshValues();


                    }
                }
            }

            UpdateCache();
        }

        /// <summary>
        /// Exempted budget data keep their current values. fromIndex is only passed on to the
        /// parent and child refreshes, which are called with no exemptions.
        /// </summary>
        internal void RefreshAllValues(int fromIndex = 0, params BudgetData[] exemptions)
        {
            // Refresh option's options (as their availability depends on this record (using value list for selection options)).
            if (RecordOptionVMs != null) 
            {
                foreach (var recordOptionVM in RecordOptionVMs)
                {
                    recordOptionVM.Refresh();
                }
            }

            // Refresh value lists of this record.
            if (BudgetDataVMs != null)
            {
                foreach (var budgetDataVM in BudgetDataVMs)
                {
                    var isExempt = false;

                    // Exemptions match by reference against each view model's BudgetData; an empty
                    // array exempts nothing.
                    foreach (var exemption in exemptions)
                    {
                        if (exemption != budgetDataVM.BudgetData)
                        {
                            continue;
                        }

                        isExempt = true;
                        break;
                    }

                    // If the value is exempt, we don't refresh things as we'd like the values to remain the same.
                    if (!isExempt)
                    {
                        // Refresh option's options (as their availability depends on this record (using value list for selection options)).
                        budgetDataVM.RefreshValidDerivationTypes();

                        // !Refresh all value lists of all budget datas.
                        foreach (var valueCollectionVM in budgetDataVM.ValueListViewModels)
                        {
                            // Null value list entries are skipped rather than refreshed.
                            if (valueCollectionVM == null)
                            {
                                continue;
                            }

                            valueCollectionVM.RefreshValues();
                        }
                    }
                }
            }

            // If this value lists belongs to a non-root record list, refresh the values of the parent record.
            if (Record.Record != null  && !_updatingParent)
            {
                // Reentrancy guard: if the parent's refresh walks its stock components back into
                // this record, that inner call skips the upward step, so the cycle ends.
                _updatingParent = true;

                ((RecordViewModel)ViewModelFactory.GetNodeViewModel(Record.Record)).RefreshAllValues(fromIndex, new BudgetData[] { });

                _updatingParent= false;
            }

            // If this record has record_details, refresh the values on the children.
            if (RecordDetailsVM != null && Record.RecordDetails is StockComponents && !_updatingChildren)
            {
                // Guards the downward walk the same way, so a child that refreshes its parent
                // cannot restart this loop over the children.
                _updatingChildren = true;

                foreach (var childRecord in (StockComponents)Record.RecordDetails)
                {
                    ((RecordViewModel)ViewModelFactory.GetNodeViewModel(childRecord)).RefreshAllValues(fromIndex, new BudgetData[] {});
                }

                _updatingChildren = false;
            }
        }


        /// <summary>
        /// Refreshes the label of every value in every value list of the displayed budget data;
        /// returns at once when there is none.
        /// </summary>
        internal void RefreshLabels()
        {
            if (BudgetDataVMs == null)
            {
                return;
            }

            foreach (var budgetDataVM in BudgetDataVMs)
            {
                foreach (var valueCollectionVM in budgetDataVM.ValueListViewModels)
                {
                    foreach (var valueVM in valueCollectionVM.Collection)
                    {
                        valueVM.RefreshLabel();
                    }
                }
            }
        }

        internal void RefreshDailyCashFlowBudgetDataLabels()
        {
            if (DetailedBudgetDataVMs == null)
            {
                return;
            }

            // Only daily cash-flow payment and receipt entries are affected. They are taken from
            // DetailedBudgetDataVMs, which ignores the system data flag.
            var dailyCashFlowBudgetDataVms = DetailedBudgetDataVMs.Where(c => c.BudgetData is DailyCashFlowPayments || c.BudgetData is DailyCashFlowReceipts);

            foreach (var budgetDataVm in dailyCashFlowBudgetDataVms)
            {
                foreach (var valueCollectionVM in budgetDataVm.ValueListViewModels)
                {
                    // The collection is rebuilt before labels are refreshed, so values added by
                    // the rebuild get labels too.
                    valueCollectionVM.RefreshCollection();
                    foreach (var valueVM in valueCollectionVM.Collection)
                    {
                        valueVM.RefreshLabel();
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes each derivation and then its option view models; budget data without a
        /// derivation is skipped.
        /// </summary>
        internal void RefreshAllBudgetDataOptions()
        {
            if (BudgetDataVMs != null)
            {
                foreach (var budgetDataVM in BudgetDataVMs)
                {
                    if (budgetDataVM.DerivationViewModel != null)
                    {
                        budgetDataVM.DerivationViewModel.Refresh();
                        
                        // Option entries can be null and are skipped.
                        foreach (var optionVM in budgetDataVM.DerivationViewModel.DerivationOptionVMs)
                        {
                            if (optionVM != null)
                            {
                                optionVM.Refresh();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same option refresh that RefreshAllValues starts with, with none of its value or parent
        /// work.
        /// </summary>
        internal void RefreshAllRecordOptions()
        {
            if (RecordOptionVMs != null)
            {
                foreach (var optionVM in RecordOptionVMs)
                {
                    optionVM.Refresh();
                }
            }
        }

        #endregion

        #region Private Methods

        // Record

        private bool CheckBankCurrency()
        {
            // Compares the record's currency with its bank account's currency. A mismatch only
            // shows a warning, and the return value tells whether the two match.
            var mismatch = Record.Currency != Record.BankAccount.Currency;

            if (mismatch)
            {
                DialogFactory.ShowMessageBoxOk("The selected currency is different from the bank account's currency.", "Warning");
            }

            return !mismatch;
        }

        private void UpdateCache()
        {
            // Snapshot read by RefreshAllValueLists to decide between its light and full paths.
            _actualsStarted = Forecast.ActualsStarted;
            _whatIfsSelected = Forecast.WhatIfsSelected;
            _eliminationsSelected = Forecast.EliminationsSelected;
        }

        internal void ClearCache()
        {
            // Forces the next RefreshAllValueLists down its full rebuild path.
            _actualsStarted = null;
            _whatIfsSelected = null;
            _eliminationsSelected = null;
        }

        #endregion

        #region Public Handlers
        #endregion

        #region Private Handlers
        #endregion

        #region Internal/Protected Methods

        internal override void NameChanged()
        {
            base.NameChanged();

            // After the base rename handling, derivation selection trees are rebuilt.
            RefreshAllSelectionTrees();
        }
        #region Deriving variables
        /// <summary>
        /// Reentrancy flags used only by RefreshAllValues, to stop the parent and stock-component
        /// walks from looping.
        /// </summary>
        bool _updatingChildren;
        bool _updatingParent;
        #endregion
        #endregion
    }
}
