/*
 * Builds the data behind a daily cash-flow grid for one forecast: weekday column labels for the
 * selected month tab, receipt and payment rows chosen by record type, per-day totals, net flow and
 * a running bank balance, optionally limited to a single bank account. Data moves from the
 * explorer's records through Records and RecordVMs into the row collections, then into receipt and
 * payment totals, then net flows, then bank openings, and each stage reads the one before it.
 * Every collection is built lazily on first read and cached, and DataTabChanged and RefreshTotals
 * rebuild them in that same order, refilling the existing instances. DCBudgetDataViewModel wraps
 * budget data as daily value lists, and DCPeriodViewModel holds one column label.
 */
using Dalrilia.Common;
using Dalrilia.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Daily Cashflow ViewModel
    /// </summary>
    public class DailyCashflowViewModel : ViewModelBase
    {
        #region Private fields
        /// <summary>
        /// Supplies the records, forecast and selection tree that the getters read; it is set by
        /// the constructor.
        /// </summary>
        private ForecastExplorerViewModel _selectedForecastExplorerVM;
        /// <summary>
        /// Slice of _periods for the currently selected month tab, produced by GetPeriods.
        /// </summary>
        private ObservableCollection<DCPeriodViewModel> _dcPeriods;
        /// <summary>
        /// Labels for the weekdays of the forecast's daily range, indexed by business day rather
        /// than calendar day.
        /// </summary>
        private ObservableCollection<DCPeriodViewModel> _periods;
        /// <summary>
        /// One flag per calendar day of the daily range, true for Monday to Friday.
        /// </summary>
        private ObservableCollection<bool> _weekDayList;
        /// <summary>
        /// Created once on first read and then kept; its selected tab and day counts set the length
        /// of the per-day totals and the period slice.
        /// </summary>
        private DCTabbedViewModel _dcPeriodsTabbedVM;
        private ObservableCollection<DCRecordViewModel> _dcRecordReceiptVMs;
        private ObservableCollection<DCRecordViewModel> _dcRecordPaymentVMs;
        /// <summary>
        /// The per-day collections below each hold DaysInSelectedTabMonth entries, for the tab that
        /// was selected when they were built.
        /// </summary>
        private ObservableCollection<DCTotalViewModel> _receiptTotals;
        private ObservableCollection<DCRecordViewModel> _dcBankAccountRecordVMs;
        private ObservableCollection<RecordViewModel> _bankAccountRecordVMs;
        private ObservableCollection<DCTotalViewModel> _paymentTotals;
        private ObservableCollection<DCTotalViewModel> _netCashFlows;
        private ObservableCollection<DCTotalViewModel> _bankAccountOpenings;
        /// <summary>
        /// When set, limits records and bank rows to one bank account; null means all accounts.
        /// </summary>
        private Node _bankAccountNode;
        #endregion

        #region Properties

        #region Records
        /// <summary>
        /// Gets the records.
        /// </summary>
        /// <value>The records.</value>
        [Dependency("SelectedForecastExplorerVM.Records")]
        public virtual List<Record> Records
        {
            // Keeps only nodes whose forecast entity is marked daily-cashflowable. When
            // BankAccountNode is set, it also requires that the record's bank account node id
            // matches that node. Each kept node's entity is cast to Record, so such nodes must
            // hold a Record, and a new list is built on every read.
            get
            {
                var nodes = SelectedForecastExplorerVM.Records.Where(c => c.ForecastEntity.IsDailyCashflowable);
                List<Record> records = new List<Record>();
                foreach (Node node in nodes)
                {
                    if (BankAccountNode != null)
                    {
                        if (((Record)node.Entity).BankAccount.NodeId == BankAccountNode.Id)
                        {
                            records.Add((Record)node.Entity);
                        }
                    }
                    else
                    {
                        records.Add((Record)node.Entity);
                    }
                }
                return records;
            }
        }
        #endregion

        #region SelectedForecastExplorerVM
        /// <summary>
        /// The selected forecast explorer VM.
        /// </summary>
        public ForecastExplorerViewModel SelectedForecastExplorerVM
        {
            get
            {
                return _selectedForecastExplorerVM;
            }
            set
            {
                _selectedForecastExplorerVM = value;
            }
        }
        #endregion

        #region Region DCPeriods
        /// <summary>
        /// Gets or sets the DC periods.
        /// </summary>
        /// <value>The DC periods.</value>
        public ObservableCollection<DCPeriodViewModel> DCPeriods
        {
            get
            {
                // Built on first read from the tabbed model's selected month and cached until
                // DataTabChanged refills it.
                if (_dcPeriods == null)
                {
                    _dcPeriods = GetPeriods();
                }
                return _dcPeriods;
            }
            // Appends to the existing collection rather than replacing it, so a bound view keeps
            // the same instance. The field must already exist, which a prior read such as the
            // Clear() call in DataTabChanged ensures; the other collection setters below follow
            // the same rule.
            set
            {
                foreach (DCPeriodViewModel dci in value) _dcPeriods.Add(dci);
            }
        }

        public ObservableCollection<DCPeriodViewModel> Periods
        {
            get
            {
                // Built once by walking each calendar day of the daily range and keeping the short
                // label only for weekdays, so index i is the i-th business day. Example: a
                // four-day range starting on a Friday keeps days 0 and 3 (Friday and Monday).
                if(_periods == null)
                {
                    _periods = new ObservableCollection<DCPeriodViewModel>();
                    // Relies on WeekDayList and DailyPeriods both having at least
                    // NumberOfPeriodsInDays entries.
                    for(int i = 0; i < SelectedForecastExplorerVM.Forecast.NumberOfPeriodsInDays; i++)
                    {
                        if (WeekDayList[i])
                        {
                            _periods.Add(new DCPeriodViewModel(SelectedForecastExplorerVM.Forecast.DailyPeriods[i].ShortLabel));
                        }
                    }
                }
                return _periods;
            }
        }

        public ObservableCollection<bool> WeekDayList
        {
            get
            {
                // Cached on first read, so later changes to the start date or the day count are
                // not reflected here.
                if(_weekDayList == null)
                {
                    _weekDayList = new ObservableCollection<bool>();
                    for (int i =0; i < SelectedForecastExplorerVM.Forecast.NumberOfPeriodsInDays; i++)
                    {
                        _weekDayList.Add(isWeekday(i));
                    }
                }
                return _weekDayList;
            }
        }//end WeekDayList

        public bool isWeekday(int dayNum)
        {
            // Adds dayNum days to the daily cash-flow start date and returns false only for
            // Saturday or Sunday. Example: with a Friday start, dayNum 1 is Saturday and gives
            // false, and dayNum 3 is Monday and gives true.
            DateTime dtTemp = SelectedForecastExplorerVM.Forecast.DailyCashFlowStartDate;
            dtTemp = dtTemp.AddDays(dayNum);
            if (dtTemp.DayOfWeek == DayOfWeek.Saturday || dtTemp.DayOfWeek == DayOfWeek.Sunday)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Record ViewModels
        /// <summary>
        /// Gets the record VMs.
        /// </summary>
        /// <value>The record VMs.</value>
		[Dependency("Records")]
        public virtual ObservableCollection<RecordViewModel> RecordVMs
        {
            get
            {
                // Not cached: each read passes the current Records to the factory again, so the
                // row builders that read it inside loops call it once per pass.
                return ViewModelFactory.GetRecordViewModels<Record>(Records);
            }
        }
        #endregion

        #region DCPeriodsTabbedVM
        /// <summary>
        /// Gets the DC periods tabbed VM.
        /// </summary>
        /// <value>The DC periods tabbed VM.</value>
        [Dependency("SelectedForecastExplorerVM.Forecast")]
        public DCTabbedViewModel DCPeriodsTabbedVM
        {
            get
            {
                // Built from the forecast on first read with the first tab selected, then reused;
                // the declared forecast dependency does not replace this cached instance.
                if (_dcPeriodsTabbedVM == null)
                {
                    _dcPeriodsTabbedVM = new DCTabbedViewModel(SelectedForecastExplorerVM.Forecast);
                    _dcPeriodsTabbedVM.SelectedIndex = 0;
                }
                return _dcPeriodsTabbedVM;
            }
        }
        #endregion

        #region SelectionTree
        [Dependency("SelectedForecastExplorerVM.SelectionTree")]
        public TreeViewItemViewModel SelectionTree
        {
            // Uses only the first root of the explorer's tree, so the tree must have at least one
            // root.
            get { return SelectedForecastExplorerVM.SelectionTree[0]; }
        }
        #endregion

        #region Region DCCcollections
        /// <summary>
        /// Gets or sets the DC cash receipt records.
        /// </summary>
        /// <value>The DC cash receipt records.</value>
        public ObservableCollection<DCRecordViewModel> DCRecordReceiptVMs
        {
            get
            {
                // Built on first read and cached until DataTabChanged refills it.
                if (_dcRecordReceiptVMs == null)
                {
                    _dcRecordReceiptVMs = GetDCRecordReceiptVMs();
                }
                return _dcRecordReceiptVMs;
            }
            set
            {
                foreach (DCRecordViewModel dci in value) _dcRecordReceiptVMs.Add(dci);
            }
        }


        public bool HasReceipts
        {
            get
            {
                // Reading DCRecordReceiptVMs builds the collection if needed, so this is true once
                // built even when there are no receipt rows.
                return DCRecordReceiptVMs != null;
            }
        }

        public ObservableCollection<DCRecordViewModel> GetDCRecordReceiptVMs()
        {
            ObservableCollection<DCRecordViewModel> col = new ObservableCollection<DCRecordViewModel>();
            // Walks the tree's top-level sections in order. A Function section contributes the
            // records of each child department, and any other section contributes its own records,
            // matched by section name. Rows follow tree order, and a record whose section name
            // matches two tree nodes is added twice.
            foreach (TreeViewItemViewModel section in this.SelectionTree.Children)
            {
                List<RecordViewModel> records = new List<RecordViewModel>();
                if (section.NodeType == NodeType.Function)
                {
                    foreach (TreeViewItemViewModel department in section.Children)
                    {
                        records.AddRange(RecordVMs.Where(c => c.Section.Name == department.Name));
                    }
                }
                else
                {
                    records.AddRange(RecordVMs.Where(c => c.Section.Name == section.Name));
                }
                foreach (RecordViewModel rvm in records)
                {
                    // Some types, such as FixedAssetRecord and BankAccountRecord, also appear in
                    // the payment filter, so such a record gets a row on both sides.
                    if (
                    ((rvm.Record is IncomeRecord) ||
                    (rvm.Record is TradeDebtorsRecord) ||
                    (rvm.Record is SeparatelyInvoicedIncomeRecord) ||
                    (rvm.Record is AccruedPrepaidIncomeRecord) ||
                    (rvm.Record is InvestmentIncomeRecord) ||
                    (rvm.Record is FixedAssetRecord) ||
                    (rvm.Record is FinancedAssetRecord) ||
                    (rvm.Record is OtherCreditorDebtorRecord) ||
                    (rvm.Record is CurrentAssetLiabilityWorkingCapitalRecord) ||
                    (rvm.Record is CurrentAssetLiabilityRecord) ||
                    (rvm.Record is LongLiabilityWorkingCapitalRecord) ||
                    (rvm.Record is LongLiabilityFinanceRecord) ||
                    (rvm.Record is CapitalReserveRecord) ||
                    (rvm.Record is CapitalChangesRecord) ||
                    (rvm.Record is SalesTaxRecord) ||
                    (rvm.Record is BadDebtsRecord) ||
                    (rvm.Record is CalculatedLoanMadeRecord) ||
                    (rvm.Record is ManuallyEnteredLoanMadeRecord) ||
                    (rvm.Record is CalculatedLoanTakenRecord) ||
                    (rvm.Record is ManuallyEnteredLoanTakenRecord) ||
                    (rvm.Record is FinancingRecord) || (rvm.Record is BankAccountRecord)))
                    {
                        // Receipt rows are built with the flag true; payment and bank rows pass
                        // false.
                        col.Add(new DCRecordViewModel(rvm, true));
                    }
                }
            }
            return col;
        }
        #endregion
        #region Region DCPaymentRecords
        /// <summary>
        /// Gets or sets the DC cash Payment records.
        /// </summary>
        /// <value>The DC cash Payment records.</value>
        public ObservableCollection<DCRecordViewModel> DCRecordPaymentVMs
        {
            get
            {
                if (_dcRecordPaymentVMs == null)
                {
                    _dcRecordPaymentVMs = GetDCRecordPaymentVMs();
                }
                return _dcRecordPaymentVMs;
            }
            set
            {
                foreach (DCRecordViewModel dci in value) _dcRecordPaymentVMs.Add(dci);
            }
        }

        public ObservableCollection<DCRecordViewModel> GetDCRecordPaymentVMs()
        {
            ObservableCollection<DCRecordViewModel> col = new ObservableCollection<DCRecordViewModel>();
            // Uses the same section walk as GetDCRecordReceiptVMs, but keeps payment-side types
            // and builds rows with the flag false.
            foreach (TreeViewItemViewModel section in this.SelectionTree.Children)
            {
                List<RecordViewModel> records = new List<RecordViewModel>();
                if (section.NodeType == NodeType.Function)
                {
                    foreach (TreeViewItemViewModel department in section.Children)
                    {
                        records.AddRange(RecordVMs.Where(c => c.Section.Name == department.Name));
                    }
                }
                else
                {
                    records.AddRange(RecordVMs.Where(c => c.Section.Name == section.Name));
                }
                foreach (RecordViewModel rvm in records)
                {
                    if (
                    ((rvm.Record is CostsRecord) ||
                    (rvm.Record is TradeCreditorsRecord) ||
                    (rvm.Record is AccruedPrepaidCostsRecord) ||
                    (rvm.Record is WagesRecord) ||
                    (rvm.Record is GrossWagesRecord) ||
                    (rvm.Record is SeparatelyInvoicedCostsRecord) ||
                    (rvm.Record is SeparatelyInvoicedStockRecord) ||
                    (rvm.Record is FixedAssetRecord) ||
                    (rvm.Record is FinancedAssetRecord) ||
                    (rvm.Record is OtherCreditorDebtorRecord) ||
                    (rvm.Record is CurrentAssetLiabilityWorkingCapitalRecord) ||
                    (rvm.Record is CurrentAssetLiabilityFinanceRecord) ||
                    (rvm.Record is LongLiabilityWorkingCapitalRecord) ||
                    (rvm.Record is LongLiabilityFinanceRecord) ||
                    (rvm.Record is CapitalReserveRecord) ||
                    (rvm.Record is CapitalChangesRecord) ||
                    (rvm.Record is SalesTaxRecord) ||
                    (rvm.Record is PAYERecord) ||
                    (rvm.Record is CalculatedLoanTakenRecord) ||
                    (rvm.Record is ManuallyEnteredLoanTakenRecord) ||
                    (rvm.Record is FinancingRecord) ||
                    (rvm.Record is BankAccountRecord) ||
                    (rvm.Record is DividendRecord) ||
                    (rvm.Record is IncomeTaxProvisionRecord) ||
                    (rvm.Record is CalculatedLoanMadeRecord) ||
                    (rvm.Record is ManuallyEnteredLoanMadeRecord) ||
                    (rvm.Record is StockRecord)))
                    {
                        col.Add(new DCRecordViewModel(rvm, false));
                    }
                }
            }
            return col;
        }
        #endregion

        #region Region DCReceiptTotals
        /// <summary>
        /// Gets or sets the DC receipt totals.
        /// </summary>
        /// <value>The DC receipt totals.</value>
        public ObservableCollection<DCTotalViewModel> DCReceiptTotals
        {
            get
            {
                if (_receiptTotals == null)
                {
                    _receiptTotals = GetReceiptTotals();
                }
                return _receiptTotals;
            }
            set
            {
                foreach (DCTotalViewModel dci in value) _receiptTotals.Add(dci);
            }
        }

        public ObservableCollection<DCTotalViewModel> GetReceiptTotals()
        {
            ObservableCollection<DCTotalViewModel> col = new ObservableCollection<DCTotalViewModel>();
            // Starts with one zero total per day of the selected tab month. Each receipt row then
            // adds its daily values, taken only from the first entry of its receipt budget data,
            // and rows without budget data are skipped.
            for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++) col.Add(new DCTotalViewModel(new decimal?((decimal)(Math.Round(0d, 0)))));
            foreach (DCRecordViewModel drvm in DCRecordReceiptVMs)
            {
                if (drvm.DCReceiptBudgetDataVMs.Count > 0)
                {
                    foreach (DCValueListViewModel dvvm in drvm.DCReceiptBudgetDataVMs[0].DCValueListViewModels)
                    {
                        for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++)
                        {
                            // The sum is rounded to a whole number after every addition, using
                            // double and Math.Round's default round-half-to-even. Example: day
                            // values 100.4 then 50.5 give 100, then Round(150.5) = 150. Each
                            // DCCollection needs at least DaysInSelectedTabMonth entries with
                            // non-null values, or the index or .Value throws.
                            col[i].Total = (decimal)Math.Round((double)col[i].Total.Value + (double)dvvm.DCCollection[i].Value.Value, 0);
                        }
                    }
                }
            }
            return col;
        }
        #endregion
        #region Region DCPaymentTotals
        /// <summary>
        /// Gets or sets the DC bank account records.
        /// </summary>
        /// <value>The DC bank account records.</value>
        public ObservableCollection<DCRecordViewModel> DCBankAccountRecordVMs
        {
            get
            {
                if (_dcBankAccountRecordVMs == null)
                {
                    // Built on first read and cached until DataTabChanged refills it.
                    _dcBankAccountRecordVMs = GetDCBankAccountRecordVMs();
                }
                return _dcBankAccountRecordVMs;
            }
            set
            {
                foreach (DCRecordViewModel dci in value) _dcBankAccountRecordVMs.Add(dci);
            }
        }

        public ObservableCollection<DCRecordViewModel> GetDCBankAccountRecordVMs()
        {
            // Takes the bank-account records from RecordVMs. With no BankAccountNode every one
            // becomes a row; otherwise only the record whose Id matches the node's entity does.
            ObservableCollection<DCRecordViewModel> col = new ObservableCollection<DCRecordViewModel>();
            Record bank = null;
            if (BankAccountNode != null)
            {
                // The node's entity is cast to Record; only its Id is used, for the comparison
                // below.
                bank = (Record)BankAccountNode.Entity;
            }
            foreach (RecordViewModel rvm in RecordVMs.Where(c => c.Record is BankAccountRecord))
            {
                if (bank == null)
                {
                    if (rvm.Record is BankAccountRecord)
                    {
                        col.Add(new DCRecordViewModel(rvm, false));
                    }
                }
                else
                {
                    if (rvm.Record.Id == bank.Id)
                    {
                        col.Add(new DCRecordViewModel(rvm, false));
                    }
                }

            }
            return col;
        }

        public ObservableCollection<RecordViewModel> BankAccountRecordVMs
        {
            get
            {
                if (_bankAccountRecordVMs == null)
                {
                    _bankAccountRecordVMs = GetBankAccountRecordVMs();
                }
                return _bankAccountRecordVMs;
            }
            set
            {
                foreach (RecordViewModel dci in value) _bankAccountRecordVMs.Add(dci);
            }
        }

        public ObservableCollection<RecordViewModel> GetBankAccountRecordVMs()
        {
            // Makes the same selection as GetDCBankAccountRecordVMs but returns the record view
            // models themselves, which GetBankAccountOpenings reads for balances.
            ObservableCollection<RecordViewModel> col = new ObservableCollection<RecordViewModel>();
            Record bank = null;
            if (BankAccountNode != null)
            {
                bank = (Record)BankAccountNode.Entity;
            }
            foreach (RecordViewModel rvm in RecordVMs.Where(c => c.Record is BankAccountRecord))
            {
                if (bank == null)
                {
                    if (rvm.Record is BankAccountRecord)
                    {
                        col.Add(rvm);
                    }
                }
                else
                {
                    if (rvm.Record.Id == bank.Id)
                    {
                        col.Add(rvm);
                    }
                }
            }
            return col;
        }

        public ObservableCollection<DCTotalViewModel> DCPaymentTotals
        {
            get
            {
                if (_paymentTotals == null)
                {
                    _paymentTotals = GetPaymentTotals();
                }
                return _paymentTotals;
            }
            set
            {
                foreach (DCTotalViewModel dci in value) _paymentTotals.Add(dci);
            }
        }

        public ObservableCollection<DCTotalViewModel> GetPaymentTotals()
        {
            ObservableCollection<DCTotalViewModel> col = new ObservableCollection<DCTotalViewModel>();
            // Mirrors GetReceiptTotals over payment rows and their payment budget data, with the
            // same per-step rounding and the same length and non-null requirements.
            for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++) col.Add(new DCTotalViewModel(new decimal?((decimal)(Math.Round(0d, 0)))));
            foreach (DCRecordViewModel drvm in DCRecordPaymentVMs)
            {
                if (drvm.DCPaymentBudgetDataVMs.Count > 0)
                {
                    foreach (DCValueListViewModel dvvm in drvm.DCPaymentBudgetDataVMs[0].DCValueListViewModels)
                    {
                        for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++)
                        {
                            col[i].Total = (decimal)Math.Round((double)col[i].Total.Value + (double)dvvm.DCCollection[i].Value.Value, 0);
                        }
                    }
                }
            }
            return col;
        }
        #endregion
        #region Region NetCashFlows
        /// <summary>
        /// Gets or sets the Net Cashflows
        /// </summary>
        /// <value>The net cash flows.</value>
        public ObservableCollection<DCTotalViewModel> NetCashFlows
        {
            get
            {
                if (_netCashFlows == null)
                {
                    _netCashFlows = GetNetCashFlows();
                }
                return _netCashFlows;
            }
            set
            {
                foreach (DCTotalViewModel dci in value) _netCashFlows.Add(dci);
            }
        }

        public ObservableCollection<DCTotalViewModel> GetNetCashFlows()
        {
            ObservableCollection<DCTotalViewModel> col = new ObservableCollection<DCTotalViewModel>();
            // For each day of the tab month, gives receipts minus payments, rounded; if either
            // totals list is empty, every day is zero. Each pass appends one entry at index i.
            // Example: receipts 500 and payments 320 give 180.
            for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++)
            {
                // Reads the cached totals properties, so they must already hold the current tab's
                // values. DataTabChanged and RefreshTotals refill them before calling this.
                if (DCReceiptTotals.Count > 0 && DCPaymentTotals.Count > 0)
                {
                    if (i == col.Count)
                    {
                        col.Add(new DCTotalViewModel(new decimal?((decimal)Math.Round((double)DCReceiptTotals[i].Total.Value - (double)DCPaymentTotals[i].Total.Value, 0))));
                    }
                    else
                    {
                        col[i].Total = (decimal)Math.Round((double)DCReceiptTotals[i].Total.Value - (double)DCPaymentTotals[i].Total.Value, 0);
                    }
                }
                else
                {
                    col.Add(new DCTotalViewModel(new decimal?((decimal)(Math.Round(0d, 0)))));
                }
            }
            return col;
        }
        #endregion

        #region Bank Account Opening
        /// <summary>
        /// Gets or sets the bank account openings.
        /// </summary>
        /// <value>The bank account openings.</value>
        public ObservableCollection<DCTotalViewModel> BankAccountOpenings
        {
            get
            {
                if (_bankAccountOpenings == null)
                {
                    _bankAccountOpenings = GetBankAccountOpenings();
                }
                return _bankAccountOpenings;
            }
            set
            {
                foreach (DCTotalViewModel dci in value) _bankAccountOpenings.Add(dci);
            }
        }

        public ObservableCollection<DCTotalViewModel> GetBankAccountOpenings()
        {
            // Builds a starting balance, then a running balance per day. Day 0 is the start plus
            // day 0's net flow, and each later day adds its net flow to the previous day's
            // balance. Example: a start of 1000 and net flows of 200 and -50 give 1200 and 1150.
            decimal? total = 0;
            decimal val = 0;
            total = 0;
            ObservableCollection<DCTotalViewModel> col = new ObservableCollection<DCTotalViewModel>();
            // The start sums, over the selected bank records, the rounded opening of each
            // bank-balance value list and its rounded values before DCStartDateIndex.
            foreach (RecordViewModel rvm in BankAccountRecordVMs)
            {
                // Picks the bank-balance budget data; a bank record without one leaves bdvm null,
                // and the loop below then throws.
                BudgetDataViewModel bdvm = rvm.BudgetDataVMs.Where(c => c.BudgetData is BankBalance).FirstOrDefault();
                // The cast expects ForecastEntity to be a BankAccountRecord.
                BankAccountRecord bar = (BankAccountRecord)rvm.ForecastEntity;
                // Daily receipt and payment results in the forecast's local currency for its
                // Budget, indexed by day.
                Result recTotal = bar.TotalDCReceipts[SelectedForecastExplorerVM.Forecast.LocalCurrency, SelectedForecastExplorerVM.Forecast.Budget];
                Result payTotal = bar.TotalDCPayments[SelectedForecastExplorerVM.Forecast.LocalCurrency, SelectedForecastExplorerVM.Forecast.Budget];
                foreach (ValueListViewModel vlvm in bdvm.ValueListViewModels)
                {
                    val = (decimal)Math.Round((double)vlvm.Opening.Value, 0);
                    total = total + val;

                    for (int i = 0; i < DCPeriodsTabbedVM.DCStartDateIndex; i++)
                    {
                        val = (decimal)Math.Round((double)vlvm.ValueList[i], 0);
                        total = total + val;
                    }
                }
                // On the first tab the earlier daily flows are not added. On any later tab, each
                // day's receipt and payment results before DCPeriodStartIndex are added to the
                // start.
                if (DCPeriodsTabbedVM.SelectedIndex > 0)
                {
                    for (int i = 0; i < DCPeriodsTabbedVM.DCPeriodStartIndex; i++)
                    {
                        val = recTotal[i] + payTotal[i];
                        total = total + val;
                    }
                }
            }
            for (int i = 0; i < DCPeriodsTabbedVM.DaysInSelectedTabMonth; i++)
            {
                if (i == col.Count)
                {
                    // Only day 0 takes the starting balance; every other day chains from the entry
                    // before it.
                    if (i == 0)
                    {
                        col.Add(new DCTotalViewModel(new decimal?((decimal)Math.Round((double)this.NetCashFlows[i].Total.Value + (double)total.Value, 0))));
                    }
                    else
                    {
                        col.Add(new DCTotalViewModel(new decimal?((decimal)Math.Round((double)this.NetCashFlows[i].Total.Value + (double)col[i - 1].Total.Value, 0))));
                    }
                }
                else
                {
                    col[i].Total = (decimal)Math.Round((double)this.NetCashFlows[i].Total.Value + (double)col[i - 1].Total.Value, 0);
                }
            }
            return col;
        }
        #endregion


        /// <summary>
        /// Called when the data tab changes.
        /// </summary>
        internal virtual void DataTabChanged()
        {
            
            // Rebuilds every cached collection for the newly selected tab, in dependency order:
            // bank records, receipt and payment rows, their totals, net flows, openings, then
            // period labels. Each step clears the existing collection and refills the same
            // instance through the setter. If the collection was never read, the Clear() call
            // builds it first. Moving a step earlier would make it read stale data, for example
            // net flows computed from the previous tab's totals.
            if (RecordVMs != null)
            {
                BankAccountRecordVMs.Clear();
                BankAccountRecordVMs = GetBankAccountRecordVMs();
                DCRecordReceiptVMs.Clear();
                DCRecordReceiptVMs = GetDCRecordReceiptVMs();
                DCRecordPaymentVMs.Clear();
                DCRecordPaymentVMs = GetDCRecordPaymentVMs();
                DCReceiptTotals.Clear();
                DCReceiptTotals = GetReceiptTotals();
                DCPaymentTotals.Clear();
                DCPaymentTotals = GetPaymentTotals();
                NetCashFlows.Clear();
                NetCashFlows = GetNetCashFlows();
                BankAccountOpenings.Clear();
                BankAccountOpenings = GetBankAccountOpenings();
            }
            // The period slice depends on the tabbed model's selected index and is cut again from
            // the cached weekday labels.
            if (DCPeriods != null)
            {
                DCPeriods.Clear();
                DCPeriods = GetPeriods();
            }
        }
        #endregion

        internal virtual void RefreshTotals()
        {

            // Recomputes only the per-day totals, net flows and openings from the existing rows,
            // in the same order as DataTabChanged. Rows and period labels are left as they are.
            if (RecordVMs != null)
            {
                DCReceiptTotals.Clear();
                DCReceiptTotals = GetReceiptTotals();
                DCPaymentTotals.Clear();
                DCPaymentTotals = GetPaymentTotals();
                NetCashFlows.Clear();
                NetCashFlows = GetNetCashFlows();
                BankAccountOpenings.Clear();
                BankAccountOpenings = GetBankAccountOpenings();
            }
        }
        
        #region Helper Methods
        private ObservableCollection<DCPeriodViewModel> GetPeriods()
        {
            ObservableCollection<DCPeriodViewModel> periods = new ObservableCollection<DCPeriodViewModel>();
            // Copies the selected month's business-day labels. BusinessDaysStartTotal is used as
            // the exclusive end index, and that month's business-day count is stepped back from
            // it. Example: an end of 43 with 21 business days copies Periods[22] through
            // Periods[42].
            for (int i = DCPeriodsTabbedVM.BusinessDaysStartTotal - DCPeriodsTabbedVM.BusinessDaysPerMonth[DCPeriodsTabbedVM.SelectedIndex]; i < DCPeriodsTabbedVM.BusinessDaysStartTotal; i++)
            {
                periods.Add(Periods[i]);
            }
            return periods;
        }
        #endregion

        #region BankAccountNode
        /// <summary>
        /// Gets or sets the bank account node.
        /// </summary>
        /// <value>The bank account node.</value>
        public Node BankAccountNode
        {
            get
            {
                return _bankAccountNode;
            }
            set
            {
                // Changing the node does not rebuild cached collections; only code that reads it
                // afterwards, such as Records or a DataTabChanged rebuild, sees the new value.
                _bankAccountNode = value;
            }
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="DailyCashflowViewModel"/> class.
        /// </summary>
        public DailyCashflowViewModel(ForecastExplorerViewModel forecastExplorerVM, Node bankAccountNode)
            : base(null)
        {
            // Only stores the inputs; nothing is computed until a property is first read.
            _selectedForecastExplorerVM = forecastExplorerVM;
            _bankAccountNode = bankAccountNode;
        }
        #endregion
    }

    /// <summary>
    /// Wraps a BudgetDataViewModel and exposes the value list for the forecast's local currency and
    /// current budget as daily value list view models. Each collection property builds a new
    /// collection on every read.
    /// </summary>
    public class DCBudgetDataViewModel
    {
        #region Private fields
        private BudgetDataViewModel _budgetDataViewModel;
        #endregion

        #region Properties
        /// <summary>
        /// The budget data view model.
        /// </summary>
        public BudgetDataViewModel BudgetDataViewModel
        {
            get
            {
                return _budgetDataViewModel;
            }
            set
            {
                _budgetDataViewModel = value;
            }
        }

        /// <summary>
        /// The budget data.
        /// </summary>
        public BudgetData BudgetData
        {
            // Needs a BudgetDataViewModel to be set, or this dereference throws.
            get { return this.BudgetDataViewModel.BudgetData; }
        }

        #region ValueList ViewModels
        /// <summary>
        /// Gets the value list view models.
        /// </summary>
        /// <value>The value list view models.</value>
        public ObservableCollection<ValueListViewModel> ValueListViewModels
        {
            get
            { return ViewModelFactory.GetValueListViewModels<ValueList>(ValueLists); }
        }

        /// <summary>
        /// Gets the value lists.
        /// </summary>
        /// <value>The value lists.</value>
        protected IEnumerable<ValueList> ValueLists
        {
            get
            {
                // Indexes the budget data by the forecast's local currency and current budget, so
                // exactly one value list is yielded.
                ValueList vl = (BudgetData)[this.BudgetData.Forecast.LocalCurrency, this.BudgetData.Forecast.CurrentBudget];
                yield return vl;
            }
        }
        #endregion

        #region DCValueListViewModels
        /// <summary>
        /// Gets the dc value list view models.
        /// </summary>
        /// <value>The dc value list view models.</value>
        public ObservableCollection<DCValueListViewModel> DCValueListViewModels
        {
            get
            {
                // A new collection on each read, holding one DCValueListViewModel per value list
                // view model.
                ObservableCollection<DCValueListViewModel> col = new ObservableCollection<DCValueListViewModel>();
                foreach (ValueListViewModel vlvm in ValueListViewModels)
                {
                    col.Add(new DCValueListViewModel(vlvm));
                }
                return col;
            }
        }
        #endregion
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="DCBudgetDataViewModel"/> class.
        /// </summary>
        /// <param name="budgetDataViewModel">The budget data view model.</param>
        public DCBudgetDataViewModel(BudgetDataViewModel budgetDataViewModel)
        {
            _budgetDataViewModel = budgetDataViewModel;
        }
        #endregion
    }

    /// <summary>
    /// Holds the column label for one business day; the label is fixed at construction.
    /// </summary>
    public class DCPeriodViewModel
    {
        private string _label;
        #region Propertries
        public string Label
        {
            get
            {
                return _label;
            }
        }
        #endregion
        #region Constructors
        public DCPeriodViewModel(string label)
        {
            _label = label;
        }
        #endregion
    }
}
