/*
 * Presents one forecast to the WPF views, combining its model state with the main window's ribbon
 * flags and the explorer's current selection. When the explorer selection changes,
 * SelectedItemChanged recalculates the selected record and refreshes it. Data-tab changes refresh
 * value lists and, for the forecast's own node, rebuild the P&L and balance-sheet summary views
 * from the database. Report tabs are built by ShowReport, kept in OpenedReportVMs and pruned by
 * the Close methods. Two pieces of shared state need care: workBookLock serialises workbook
 * loading with export notifications, and _isLoading stops the summary from refreshing while the
 * period tabs are being built.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using Dalrilia.ViewMode;
using MYOB.AccountRight.SDK;
using MYOB.AccountRight.SDK.Contracts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using System.Windows;
using System.Windows.Controls;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Wraps the forecast model as a node view model. The CloseableTab closing call is answered by
    /// OnClosing, which passes the forecast to the main window to close.
    /// </summary>
    public class ForecastViewModel : NodeViewModel<Dalrilia.Model.Forecast>, CloseableTab
    {
        /// <summary>
        /// Fallback workbook in Excel 2007 (.xlsx) format. Workbook returns it only while no file
        /// exists at WorkBookPath; once a file exists, each read replaces it with a freshly loaded
        /// copy.
        /// </summary>
        private Infragistics.Documents.Excel.Workbook _workbook = new Infragistics.Documents.Excel.Workbook(Infragistics.Documents.Excel.WorkbookFormat.Excel2007);

        /// <summary>
        /// Report node types chosen for export. Every Is...Exporting flag and CanOpenWorkBook are
        /// answered by membership tests on this list.
        /// </summary>
        private List<NodeType> _reportsToExport = new List<NodeType>();

        /// <summary>
        /// Backing store for OpenedReportVMs. ShowReport adds to it; CloseAllReports,
        /// CloseAllBudgetReports and CloseAllVarianceReports remove from it.
        /// </summary>
        private ObservableCollection<ReportViewModel> _reportTabVMs = new ObservableCollection<ReportViewModel>();

        /// <summary>
        /// Starts as an empty view so bindings have a source before the first RefreshSummary, which
        /// swaps in the database result.
        /// </summary>
        private DataView _summaryPnLDataView = new DataView();

        /// <summary>
        /// Same lifecycle as the P&amp;L summary view: empty until RefreshSummary assigns the
        /// balance-sheet result.
        /// </summary>
        private DataView _summaryBalanceSheetDataView = new DataView();

        public bool IsHomeTabSelected
        {
            get
            {
                return MainWindowViewModel.MainWindowVM.IsHomeTabSelected;
            }
        }

        /// <summary>
        /// True when either the reports tab or the charts tab is selected, so chart views count as
        /// report views for this flag.
        /// </summary>
        public bool IsReportsTabSelected
        {
            get
            {
                if (!MainWindowViewModel.MainWindowVM.IsReportsTabSelected)
                {
                    return MainWindowViewModel.MainWindowVM.IsChartsTabSelected;
                }
                return true;
            }
        }

        public bool IsChartsTabSelected
        {
            get
            {
                return MainWindowViewModel.MainWindowVM.IsChartsTabSelected;
            }
        }

        public bool IsDailyCashflowTabSelected
        {
            get
            {
                return MainWindowViewModel.MainWindowVM.IsDailyCashflowTabSelected;
            }
        }

        /// <summary>
        /// Becomes true once RefreshDailyCashflowWorksheet has created the worksheet view model the
        /// first time.
        /// </summary>
        public bool IsDailyCashflowVisible
        {
            get
            {
                return DailyCashflowVM != null;
            }
        }

        public override Dalrilia.Model.Forecast Forecast
        {
            get
            {
                return ForecastEntity;
            }
        }

        public bool ActualsStarted
        {
            get
            {
                return Forecast.ActualsStarted;
            }
        }

        public int CurrentActualsIndex
        {
            get
            {
                return Forecast.CurrentActualsIndex;
            }
        }

        /// <summary>
        /// The setter writes straight to the model and raises no change notification here.
        /// </summary>
        public int SelectedActualsIndex
        {
            get
            {
                return Forecast.SelectedActualsIndex;
            }
            set
            {
                Forecast.SelectedActualsIndex = value;
            }
        }

        public Node SelectedNode
        {
            get
            {
                return ForecastExplorerVM.SelectedNode;
            }
        }

        /// <summary>
        /// Null when the selected node's view model is not a RecordViewModel, including when
        /// nothing is selected.
        /// </summary>
        public RecordViewModel SelectedRecordVM
        {
            get
            {
                return SelectedNodeVM as RecordViewModel;
            }
        }

        /// <summary>
        /// Null unless the selected node's view model is a SectionViewModel.
        /// </summary>
        public SectionViewModel SelectedSectionVM
        {
            get
            {
                return SelectedNodeVM as SectionViewModel;
            }
        }

        /// <summary>
        /// Not cached in this class; each read asks ViewModelFactory for the explorer view model
        /// keyed by this forecast.
        /// </summary>
        public ForecastExplorerViewModel ForecastExplorerVM
        {
            get
            {
                return ViewModelFactory.GetViewModel<ForecastExplorerViewModel, Dalrilia.Model.Forecast>(Forecast);
            }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidPeriodsVM
        {
            get
            {
                // Wraps every forecast period. The next two properties wrap only the budget
                // periods and only the actual periods.
                return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.Periods);
            }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidBudgetPeriodsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.BudgetPeriods);
            }
        }

        public ObservableCollection<ObjectViewModel<object>> ValidActualPeriodsVM
        {
            get
            {
                return ViewModelFactory.GetViewModels<ObjectViewModel<object>, object>(Forecast.ActualPeriods);
            }
        }

        /// <summary>
        /// Virtual so derived tab types can title themselves differently; the default is the node's
        /// Name.
        /// </summary>
        public virtual string TabName
        {
            get
            {
                return Name;
            }
        }

        private DailyCashflowViewModel _dailyCashflowViewModel;
        public DailyCashflowViewModel DailyCashflowVM
        {
            get
            {
                return _dailyCashflowViewModel;
            }
            // Assigning the same instance returns early, so no redundant DailyCashflowVM
            // notification is raised.
            set
            {
                if (_dailyCashflowViewModel == value)
                {
                    return;
                }
                _dailyCashflowViewModel = value;
                OnPropertyChanged(() => DailyCashflowVM);
            }
        }

        public bool IsGoodwillExists
        {
            // True when at least one goodwill calculation-link node exists anywhere under the
            // forecast node.
            get { return Forecast.Node.GetNodesOfType(NodeType.CalculationLinkGoodWill).ToList().Count > 0; }
        }

        public IEnumerable<NodeViewModel> GoodwillShareRecords { get; set; }
        public List<GoodwillParameter> GoodwillParameters { get; set; }

        public AccountRightCompanyFileViewModel AccountRightCompanyFileVM { get; set; }

        public IApiConfiguration AccountRightConfiguration { get; set; }

        /// <summary>
        /// Reads through AccountRightCompanyFileVM, which must be set first; a null view model
        /// makes this throw a NullReferenceException.
        /// </summary>
        public CompanyFile AccountRightCompanyFile
        {
            get
            {
                return AccountRightCompanyFileVM.ModelObject;
            }
        }

        public ICompanyFileCredentials AccountRightCredentials { get; set; }

        public IOAuthKeyService oAuthKeyService { get; set; }

        public bool isLocalAccountRight { get; set; }

        /// <summary>
        /// Virtual; this base view model never shows the forecast tabs.
        /// </summary>
        public virtual bool ShowForecastTabs
        {
            get
            {
                return false;
            }
        }

        public bool HasAssumptionsSection
        {
            get
            {
                return Forecast.HasAssumptionsSection;
            }
        }

        public bool HasFactoringSection
        {
            get
            {
                return Forecast.HasFactoringSection;
            }
        }

        public bool HasDepreciationSection
        {
            get
            {
                return Forecast.HasDepreciationSection;
            }
        }

        public string IntegrationStatus
        {
            get
            {
                return Forecast.GetIntegrationStatus();
            }
        }

        /// <summary>
        /// Built from the forecast name on every read. Example: a forecast named Plan maps to
        /// Plan.xlsx in the user's Personal (Documents) folder.
        /// </summary>
        public string WorkBookPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Forecast.Name + ".xlsx");
            }
        }

        public bool IsExportAllYears { get; set; }

        private Period _selectedExportCycle;

        /// <summary>
        /// The getter lazily defaults to the first entry of CyclePeriods the first time nothing has
        /// been assigned.
        /// </summary>
        public Period SelectedExportCycle
        {
            get
            {
                if (_selectedExportCycle == null)
                {
                    _selectedExportCycle = Forecast.CyclePeriods[0];
                }
                return _selectedExportCycle;
            }
            set
            {
                _selectedExportCycle = value;
            }
        }
        /// <summary>
        /// Shared by the Workbook getter and SaveWorkBook, so a file load and an export
        /// notification never run at the same time on different threads.
        /// </summary>
        private object workBookLock = new object();
        /// <summary>
        /// Checks the disk on each read. If the file exists it is loaded again, replacing the
        /// cached instance; otherwise the last cached workbook is returned.
        /// </summary>
        public Infragistics.Documents.Excel.Workbook Workbook
        {
            get
            {
                lock (workBookLock)
                {
                    FileInfo fi = new FileInfo(WorkBookPath);
                    if (fi.Exists)
                    {
                        _workbook = Infragistics.Documents.Excel.Workbook.Load(WorkBookPath);
                    }
                    return _workbook;
                }
            }
        }

        public ObjectViewModel<ForecastStatus> SelectedForecastStatusVM
        {
            get
            {
                // The view model comes from the factory keyed by the model's current status value.
                return ViewModelFactory.GetViewModel<ObjectViewModel<ForecastStatus>, ForecastStatus>(Forecast.ForecastStatus);
            }
            // Selecting the status already held is ignored. Otherwise the model is updated and
            // three dependent notifications are raised, because the explorer context menu,
            // property editing and forecast editability depend on the status.
            set
            {
                if (value.ModelObject == Forecast.ForecastStatus)
                {
                    return;
                }
                Forecast.ForecastStatus = value.ModelObject;
                OnPropertyChanged(() => ForecastExplorerVM.HasContextMenu);
                OnPropertyChanged(() => IsEnabledProperties);
                OnPropertyChanged(() => MainWindowViewModel.MainWindowVM.IsForecastEditable);
            }
        }

        /// <summary>
        /// True only for Admin and SuperUser user types.
        /// </summary>
        public bool IsAdminUser
        {
            get
            {
                return UserMaintenance.CurrentUser.UserType == Common.UserType.Admin || UserMaintenance.CurrentUser.UserType == Common.UserType.SuperUser ? true : false;
            }
        }

        /// <summary>
        /// Requires both an admin-level user and the user-admin add-on flag.
        /// </summary>
        public bool IsForecastStatusAllowed
        {
            get
            {
                if (IsAdminUser && SoftwareMaintenance.hasUserAdminAddOn)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Reads SelectedNode, so the explorer must have a selected node; only Forecast and
        /// VarianceForecast node types count.
        /// </summary>
        public bool IsForecastNode
        {
            get
            {
                return (SelectedNode.NodeType == NodeType.VarianceForecast || SelectedNode.NodeType == NodeType.Forecast) ? true : false;
            }
        }

        /// <summary>
        /// The getter hides the tag (returns null) when a non-forecast node is selected, but the
        /// setter always writes to the model.
        /// </summary>
        public string Tag
        {
            get
            {
                return IsForecastNode ? Forecast.Tag : null;
            }
            set
            {
                Forecast.Tag = value;
            }
        }

        /// <summary>
        /// Same rule as Tag: hidden unless a forecast node is selected, written unconditionally.
        /// </summary>
        public string AdditionalTag
        {
            get
            {
                return IsForecastNode ? Forecast.AdditionalTag : null;
            }
            set
            {
                Forecast.AdditionalTag = value;
            }
        }

        public ObservableCollection<ObjectViewModel<ForecastStatus>> AllowedForecastStatusVM
        {
            get
            {
                // Offers every ForecastStatus enum value. No filtering by user rights is done
                // here.
                return ViewModelFactory.GetViewModels<ObjectViewModel<ForecastStatus>, ForecastStatus>(Enum.GetValues(typeof(ForecastStatus)).Cast<ForecastStatus>());
            }
        }

        /// <summary>
        /// Replacing the list raises no notification, so any bound Is...Exporting flags are not
        /// re-read automatically.
        /// </summary>
        public List<NodeType> ReportsToExport
        {
            get
            {
                return _reportsToExport;
            }
            set
            {
                _reportsToExport = value;
            }
        }

        /// <summary>
        /// Each of the Is...Exporting flags below tests whether one report node type is in
        /// ReportsToExport.
        /// </summary>
        public bool IsPnLExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportPnL);
            }
        }

        public bool IsPnLByDepartmentExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportPnLByDepartment);
            }
        }

        public bool IsBalanceSheetExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportBalanceSheet);
            }
        }

        public bool IsCashFlowExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportCashFlow);
            }
        }

        public bool IsDailyCashFlowExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportDailyCashFlow);
            }
        }

        public bool IsFundsFlowExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportFundsFlow);
            }
        }

        public bool IsFixedAssetScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportFixedAssetSchedule);
            }
        }

        public bool IsAssumptionsExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportAssumptions);
            }
        }

        public bool IsVariancePnLExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.BudgetReportPnL);
            }
        }

        public bool IsVariancePnLByDepartmentExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.BudgetReportPnLByDepartment);
            }
        }

        public bool IsVarianceBalanceSheetExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.BudgetReportBalanceSheet);
            }
        }

        public bool IsVarianceCashFlowExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.BudgetReportCashFlow);
            }
        }

        public bool IsVarianceFundsFlowExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.BudgetReportFundsFlow);
            }
        }

        public bool IsEmployeeScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportEmployeeSchedule);
            }
        }

        public bool IsLoansReceivedScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportLoansReceivedSchedule);
            }
        }

        public bool IsLoansMadeScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportLoansMadeSchedule);
            }
        }

        public bool IsSalesTaxScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportSalesTaxSchedule);
            }
        }

        public bool IsStatsAndRatiosScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportStatsAndRatiosSchedule);
            }
        }

        public bool IsAssociateInterestScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportAssociateInterestSchedule);
            }
        }
        public bool IsMinorityInterestScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportMinorityInterestSchedule);
            }
        }
        public bool IsEliminationPnLScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportEliminationPnLSchedule);
            }
        }
        public bool IsEliminationCashFlowScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportEliminationCashFlowSchedule);
            }
        }
        public bool IsEliminationBalanceSheetScheduleExporting
        {
            get
            {
                return ReportsToExport.Contains(NodeType.ForecastReportEliminationBalanceSheetSchedule);
            }
        }

        /// <summary>
        /// Bound command that runs RefreshSummary and ignores its parameter.
        /// </summary>
        public RelayCommand RefreshSummaryCommand { get; private set; }

        private TabbedViewModel _periodsTabbedVM;
        /// <summary>
        /// Created lazily with the first tab selected. _isLoading is held true during construction
        /// so that any DataTabChanged call arriving meanwhile skips RefreshSummary.
        /// </summary>
        public override TabbedViewModel PeriodsTabbedVM
        {
            get
            {
                if (_periodsTabbedVM == null)
                {
                    _isLoading = true;
                    _periodsTabbedVM = new TabbedViewModel(Forecast);
                    _periodsTabbedVM.SelectedIndex = 0;
                    _isLoading = false;
                }
                return _periodsTabbedVM;
            }
        }

        public ObservableCollection<ReportViewModel> OpenedReportVMs
        {
            get
            {
                return _reportTabVMs;
            }
        }

        /// <summary>
        /// Skips equal values so the notification fires only on a real change.
        /// </summary>
        public ReportViewModel SelectedReportVM
        {
            get
            {
                return _selectedReportVM;
            }
            set
            {
                if (_selectedReportVM == value)
                {
                    return;
                }
                _selectedReportVM = value;
                OnPropertyChanged(() => SelectedReportVM);
            }
        }

        public ForecastViewModel(Dalrilia.Model.Forecast forecast) : base(forecast)
        {
            // Wires the refresh command at construction; every other state is built lazily by the
            // properties.
            RefreshSummaryCommand = new RelayCommand(delegate (object param)
            {
                RefreshSummary();
            });
        }

        /// <summary>
        /// Order: base refresh first, then the period tabs, then the explorer tree.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            PeriodsTabbedVM.Refresh();
            ForecastExplorerVM.Refresh();
        }

        private ReportViewModel _selectedReportVM;

        /// <summary>
        /// Returns null when the explorer has no selected item. Otherwise it fetches the factory
        /// view model for the selected node's forecast entity, so it is not cached here.
        /// </summary>
        public virtual NodeViewModel SelectedNodeVM
        {
            get
            {
                if (ForecastExplorerVM.SelectedItemVM == null)
                {
                    return null;
                }
                return ViewModelFactory.GetNodeViewModel(ForecastExplorerVM.SelectedNode.ForecastEntity);
            }
        }

        /// <summary>
        /// Exposes whichever P&amp;L summary view RefreshSummary last assigned.
        /// </summary>
        public DataView SummaryPnLDataView
        {
            get
            {
                return _summaryPnLDataView;
            }
            set
            {
            }
        }

        #region SaveWorkbook
        /// <summary>
        /// True only when none of the fifteen report types tested here is queued for export. The
        /// daily cash flow, sales tax, stats and ratios, associate and minority interest, and
        /// elimination schedules do not take part in this check.
        /// </summary>
        public bool CanOpenWorkBook
        {
            get
            {
                if (IsPnLExporting == false && IsPnLByDepartmentExporting == false && IsBalanceSheetExporting == false &&
                    IsCashFlowExporting == false && IsFundsFlowExporting == false && IsFixedAssetScheduleExporting == false &&
                    IsAssumptionsExporting == false && IsVariancePnLExporting == false && IsVariancePnLByDepartmentExporting == false &&
                    IsVarianceBalanceSheetExporting == false && IsVarianceCashFlowExporting == false && IsVarianceFundsFlowExporting == false &&
                    IsEmployeeScheduleExporting == false && IsLoansReceivedScheduleExporting == false && IsLoansMadeScheduleExporting == false)
                {
                    return true;
                }
                return false;
            }
        }

        public DataView SummaryBalanceSheetDataView
        {
            get
            {
                return _summaryBalanceSheetDataView;
            }
            set
            {
            }
        }

        /// <summary>
        /// Takes the workbook lock while broadcasting ReportExported with the report type. Monitor
        /// locks are re-entrant, so a handler on the same thread can still read Workbook.
        /// </summary>
        public void SaveWorkBook(NodeType reportType)
        {
            lock (workBookLock)
            {
                Mediator.NotifyColleagues("ReportExported", reportType);
            }
        }
        #endregion SaveWorkbook
        #region ChildAssetBalance
        private decimal _ChildAsset;
        /// <summary>
        /// Recomputes through GetTotalAssetValue on every read; _ChildAsset only keeps the last
        /// result.
        /// </summary>
        public decimal ChildAssetValue
        {
            get
            {
                _ChildAsset = GetTotalAssetValue();
                return _ChildAsset;
            }
        }

        /// <summary>
        /// Closing-balance list for capital, retained earnings, capital changes and capital
        /// reserves, recomputed on each read.
        /// </summary>
        public TempValueList ChildAssetValueList
        {
            get
            {
                return GetTotalAsset();
            }
        }

        /// <summary>
        /// Works on a copy of the capital balance result. The opening value at index -1 seeds the
        /// running total; e.g. opening 100 with movements 10 and -5 gives 110 and 105.
        /// </summary>
        public TempValueList ChildCapitalValuelIst
        {
            get
            {
                TempValueList value = new TempValueList(Forecast.CapitalRecord.TotalCapitalBalance.Result);
                decimal sum = 0;
                sum = value[-1];
                // The loop runs through EndIndex, so every period becomes a running total.
                for (int j = 0; j <= value.EndIndex; j++)
                {
                    sum = sum + value[j];
                    value[j] = sum;
                }
                return value;
            }
        }

        /// <summary>
        /// Same running-total pattern as the capital list, applied to total retained earnings.
        /// </summary>
        public TempValueList ChildRetainedEarningsValuelIst
        {
            get
            {
                TempValueList value = new TempValueList(Forecast.RetainedEarningsRecord.TotalRetainedEarnings.Result);
                decimal sum = 0;
                sum = value[-1];
                for (int j = 0; j <= value.EndIndex; j++)
                {
                    sum = sum + value[j];
                    value[j] = sum;
                }
                return value;
            }
        }

        /// <summary>
        /// Combines capital, retained earnings and every capital-change and capital-reserve record
        /// into one list of movements, then converts it to closing balances.
        /// </summary>
        private TempValueList GetTotalAsset()
        {
            TempValueList capitalBalance = new TempValueList(Forecast.CapitalRecord.TotalCapitalBalance.Result);
            TempValueList retainedEarningBalance = new TempValueList(Forecast.RetainedEarningsRecord.TotalRetainedEarnings.Result);

            IEnumerable<Node> capitalChangeRecords = Forecast.Node.GetNodesOfType(NodeType.CapitalChanges);
            IEnumerable<Node> capitalReserveRecords = Forecast.Node.GetNodesOfType(NodeType.CapitalReserve);

            // Seeded from the capital balance. Sum folds in the retained earnings periods, and the
            // opening slot at index -1 is added explicitly on the next line.
            TempValueList totalAssets = new TempValueList(Forecast.CapitalRecord.TotalCapitalBalance.Result);
            totalAssets.Sum(retainedEarningBalance);
            totalAssets[-1] = decimal.Add(totalAssets[-1], retainedEarningBalance[-1]);

            foreach (Node node in capitalChangeRecords)
            {
                // The cast requires every CapitalChanges node to carry a CapitalChangesRecord
                // entity; any other type throws InvalidCastException.
                TempValueList changeRecord = new TempValueList(((CapitalChangesRecord)node.ForecastEntity).ReceiptsPayments.Result);
                totalAssets.Sum(changeRecord);
                // A record's non-zero opening value joins the opening total; a zero opening
                // value still has its periods summed but leaves the opening total as it was.
                if (changeRecord[-1] != 0)
                {
                    totalAssets[-1] = decimal.Add(totalAssets[-1], changeRecord[-1]);
                }
            }
            foreach (Node node in capitalReserveRecords)
            {
                // CapitalReserve nodes must likewise hold CapitalReserveRecord entities.
                TempValueList changeRecord = new TempValueList(((CapitalReserveRecord)node.ForecastEntity).CapitalReserves.Result);
                totalAssets.Sum(changeRecord);
                if (changeRecord[-1] != 0)
                {
                    totalAssets[-1] = decimal.Add(totalAssets[-1], changeRecord[-1]);
                }
            }

            // This turns the period movements into closing balances seeded from the combined
            // opening. Example: opening 500 with movements 20, 30 gives 520, 550. The value at
            // EndIndex is included, as in the capital list.
            decimal closingBalance = 0;
            closingBalance = totalAssets[-1];
            for (int j = 0; j <= totalAssets.EndIndex; j++)
            {
                closingBalance = closingBalance + totalAssets[j];
                totalAssets[j] = closingBalance;
            }

            return totalAssets;
        }

        /// <summary>
        /// Builds the same combined movement list as GetTotalAsset but stops before the running
        /// totals, and reduces it to a single figure through GetNonZeroValue.
        /// </summary>
        private decimal GetTotalAssetValue()
        {
            TempValueList capitalBalance = new TempValueList(Forecast.CapitalRecord.TotalCapitalBalance.Result);
            TempValueList retainedEarningBalance = new TempValueList(Forecast.RetainedEarningsRecord.TotalRetainedEarnings.Result);

            IEnumerable<Node> capitalChangeRecords = Forecast.Node.GetNodesOfType(NodeType.CapitalChanges);
            IEnumerable<Node> capitalReserveRecords = Forecast.Node.GetNodesOfType(NodeType.CapitalReserve);

            TempValueList totalAssets = new TempValueList(Forecast.CapitalRecord.TotalCapitalBalance.Result);
            totalAssets.Sum(retainedEarningBalance);
            totalAssets[-1] = decimal.Add(totalAssets[-1], retainedEarningBalance[-1]);

            foreach (Node node in capitalChangeRecords)
            {
                TempValueList changeRecord = new TempValueList(((CapitalChangesRecord)node.ForecastEntity).ReceiptsPayments.Result);
                totalAssets.Sum(changeRecord);
                if (changeRecord[-1] != 0)
                {
                    totalAssets[-1] = decimal.Add(totalAssets[-1], changeRecord[-1]);
                }
            }
            foreach (Node node in capitalReserveRecords)
            {
                TempValueList changeRecord = new TempValueList(((CapitalReserveRecord)node.ForecastEntity).CapitalReserves.Result);
                totalAssets.Sum(changeRecord);
                if (changeRecord[-1] != 0)
                {
                    totalAssets[-1] = decimal.Add(totalAssets[-1], changeRecord[-1]);
                }
            }
            // Example: opening 0 with movements 0, 0, 40, 25 gives 40; an opening of 300 gives 300
            // whatever the movements.
            return GetNonZeroValue(totalAssets);
        }

        /// <summary>
        /// Prefers the opening value at index -1. If that is zero, it scans from StartIndex and
        /// returns the first non-zero period, because the loop breaks as soon as the accumulated
        /// value is non-zero. When all values are zero it returns 0.
        /// </summary>
        private decimal GetNonZeroValue(TempValueList valuelist)
        {
            decimal value = 0;
            if (valuelist[-1] != 0)
                value = valuelist[-1];
            else
            {
                for (int i = valuelist.StartIndex; i <= valuelist.EndIndex; i++)
                {
                    if (valuelist[i] != 0)
                    {
                        value = decimal.Add(value, valuelist[i]);
                        if (value != 0) break;
                    }
                }
            }
            return value;
        }

        #endregion
        /// <summary>
        /// Queries both summaries for the current budget at annual frequency, using the selected
        /// period tab index. The wait cursor covers only the queries; the notifications are raised
        /// after it is disposed.
        /// </summary>
        public void RefreshSummary()
        {
            using (new Common.WaitCursor())
            {
                DataView pnlSummary = DalriliaDb.GetPnlSummaryDataView(ForecastVM.Forecast.CurrentBudget.NodeId, 0, ForecastVM.PeriodsTabbedVM.SelectedIndex, Frequency.Annually);
                // Column relabelling must happen before the view is published, so bindings never
                // see raw numeric column names.
                UpdateColumnNames(pnlSummary);
                this._summaryPnLDataView = pnlSummary;
                DataView balanceSheetSummary = DalriliaDb.GetBalanceSheetSummaryDataView(ForecastVM.Forecast.CurrentBudget.NodeId, 0, ForecastVM.PeriodsTabbedVM.SelectedIndex, Frequency.Annually);
                UpdateColumnNames(balanceSheetSummary);
                this._summaryBalanceSheetDataView = balanceSheetSummary;
            }
            OnPropertyChanged(() => SummaryBalanceSheetDataView);
            OnPropertyChanged(() => SummaryPnLDataView);
        }

        /// <summary>
        /// Renames numeric column names (below 180) to period labels, suffixed by budget kind.
        /// Example: column 3 under a Budget becomes the label of Periods[3] plus " (Actual)" when
        /// that period's date is on or before CurrentActualsDate, else " (Proj.)"; under an
        /// original budget it gets " (Orig.)". Other budget node types get the bare label.
        /// </summary>
        private void UpdateColumnNames(DataView dv)
        {
            // Matches an optional leading minus followed only by digits, so names such as
            // Description are left unchanged.
            Regex reg = new Regex(@"^-?\d+$");
            DataTable dt = dv.Table;
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                DataColumn dc = dt.Columns[j];
                if (reg.IsMatch(dc.ColumnName) && Convert.ToInt32(dc.ColumnName) < 180)
                {
                    int index = int.Parse(dc.ColumnName);
                    // The numeric name is used as an index into Forecast.Periods, so it must fall
                    // inside that list.
                    dc.ColumnName = this.Forecast.Periods[index].Label;
                    switch (ForecastVM.Forecast.CurrentBudget.NodeType)
                    {
                        case NodeType.OriginalBudget:
                        case NodeType.VarianceOriginalBudget:
                            {
                                dc.ColumnName += " (Orig.)";
                                break;
                            }
                        case NodeType.Budget:
                        case NodeType.VarianceBudget:
                            {
                                dc.ColumnName += this.Forecast.Periods[index].Date <= this.Forecast.CurrentActualsDate ? " (Actual)" : " (Proj.)";
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Set only while PeriodsTabbedVM is being created; DataTabChanged reads it to skip the
        /// summary refresh.
        /// </summary>
        private bool _isLoading;

        public NodeType BudgetType { get; set; }

        /// <summary>
        /// Runs on an explorer selection change. It notifies SelectedNodeVM, then recalculates and
        /// refreshes a selected record, or refreshes a selected section. The ribbon buttons are
        /// refreshed after the wait cursor ends.
        /// </summary>
        public virtual void SelectedItemChanged()
        {
            using (new Common.WaitCursor())
            {
                OnPropertyChanged(() => SelectedNodeVM);
                if (SelectedRecordVM != null)
                {
                    // When the forecast settings disable record calculation, every recalculation
                    // below is skipped, but the record views are still refreshed.
                    if (!Forecast.Settings.DisableForecastRecordCalculation)
                    {
                        // Records in the forecast-records or bank-accounts sections trigger a full
                        // recalculation, except in a consolidation.
                        if (SelectedRecordVM.ForecastEntity.Section is ForecastRecordsSection || SelectedRecordVM.ForecastEntity.Section is BankAccountsSection)
                        {
                            if (!IsConsolidation)
                            {
                                MainWindowViewModel.MainWindowVM.ForceRecalcAll();
                            }
                        }
                        // A budget advance forces a full recalculation and then recalculates its
                        // advance balance; the record must be a FinancingRecord for the cast.
                        if (SelectedRecordVM.Record.NodeType == NodeType.BudgetAdvance)
                        {
                            MainWindowViewModel.MainWindowVM.ForceRecalcAll();
                            ((FinancingRecord)SelectedRecordVM.Record).AdvanceBalance.Calculate(true);
                        }
                        // Memo records recalculate their derivation unless it is ManuallyEntered
                        // or MemoDaysPerPeriod.
                        if (SelectedRecordVM.Record.NodeType == NodeType.MemoRecord && !(((MemoRecord)SelectedRecordVM.Record).Memo.Derivation is ManuallyEntered) && !(((MemoRecord)SelectedRecordVM.Record).Memo.Derivation is MemoDaysPerPeriod))
                        {
                            ((MemoRecord)SelectedRecordVM.Record).Memo.Derivation.Calculate(true);
                        }
                    }
                    // Refreshes properties, enabled states and value lists in that order after any
                    // recalculation, so the record shows the new results.
                    SelectedRecordVM.RefreshProperties();
                    SelectedRecordVM.RefreshIsEnbled();
                    SelectedRecordVM.RefreshAllValueLists();
                }
                if (SelectedSectionVM != null)
                {
                    SelectedSectionVM.RefreshData();
                }
            }
            // Runs for every selection, including when neither a record nor a section is selected.
            MainWindowViewModel.MainWindowVM.RefreshButtons();
        }

        /// <summary>
        /// Refreshes the node view model, the record options, and then all values, with 0 and an
        /// empty BudgetData array as the arguments.
        /// </summary>
        internal virtual void ValuesChanged()
        {
            if (SelectedRecordVM != null)
            {
                SelectedNodeVM.Refresh();
                SelectedRecordVM.RefreshAllRecordOptions();
                SelectedRecordVM.RefreshAllValues(0, new BudgetData[0]);
            }
        }

        internal virtual void RecordPropertiesChanged()
        {
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshProperties();
            }
        }

        /// <summary>
        /// Refreshes options, budget-data options and value lists for the selected record; it does
        /// nothing when no record is selected.
        /// </summary>
        internal virtual void RecordDataChanged()
        {
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshAllRecordOptions();
                SelectedRecordVM.RefreshAllBudgetDataOptions();
                SelectedRecordVM.RefreshAllValueLists();
            }
        }

        /// <summary>
        /// Rebuilds the record's displayed collection before its values are refreshed.
        /// </summary>
        internal virtual void DisplayedBudgetDataChanged()
        {
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshCollection();
                SelectedRecordVM.RefreshAllValues(0, new BudgetData[0]);
            }
        }

        internal virtual void LabelsChanged()
        {
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshLabels();
            }
        }

        internal virtual void RefreshDailyPeriods()
        {
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshDailyCashFlowBudgetDataLabels();
            }
        }

        /// <summary>
        /// Refreshes every value list of every budget-data view model on the selected record, then
        /// the selected section. When the forecast's own node is selected and tabs are not being
        /// built, it also rebuilds the summary views.
        /// </summary>
        internal virtual void DataTabChanged()
        {
            if (SelectedRecordVM != null)
            {
                if (SelectedRecordVM.BudgetDataVMs != null)
                {
                    foreach (BudgetDataViewModel budgetDataVM in SelectedRecordVM.BudgetDataVMs)
                    {
                        foreach (ValueListViewModel valueListVM in budgetDataVM.ValueListViewModels)
                        {
                            valueListVM.RefreshCollection();
                        }
                    }
                }
            }
            if (SelectedSectionVM != null)
            {
                SelectedSectionVM.RefreshData();
            }

            // Reads SelectedNode, so an explorer selection is expected here.
            if (SelectedNode.NodeId == Forecast.NodeId && !this._isLoading)
            {
                RefreshSummary();
            }
        }

        /// <summary>
        /// Clears every report tab and the selection; the OpenedReportVMs notification is raised
        /// explicitly after both.
        /// </summary>
        public void CloseAllReports()
        {
            OpenedReportVMs.Clear();
            SelectedReportVM = null;
            OnPropertyChanged(() => OpenedReportVMs);
        }

        /// <summary>
        /// Removes every report that is not a VarianceReport. The selection is updated through the
        /// field so notifications are raised once at the end.
        /// </summary>
        public void CloseAllBudgetReports()
        {
            // Walks backwards so removals don't shift indices still to be visited. Example: [A
            // budget, B variance, C budget] with C selected leaves [B] with B selected.
            for (int i = OpenedReportVMs.Count - 1; i >= 0; i--)
            {
                ReportViewModel rvm = OpenedReportVMs[i];
                if (!(rvm.Report is VarianceReport))
                {
                    OpenedReportVMs.Remove(rvm);
                    if (_selectedReportVM == rvm)
                    {
                        // A removed selected tab hands the selection to the last remaining tab, or
                        // null when none is left.
                        _selectedReportVM = OpenedReportVMs.LastOrDefault();
                    }
                }
            }
            OnPropertyChanged(() => SelectedReportVM);
            OnPropertyChanged(() => OpenedReportVMs);
        }

        /// <summary>
        /// Mirror of CloseAllBudgetReports: it removes only VarianceReport tabs, with the same
        /// backward walk and selection handover.
        /// </summary>
        public void CloseAllVarianceReports()
        {
            for (int i = OpenedReportVMs.Count - 1; i >= 0; i--)
            {
                ReportViewModel rvm = OpenedReportVMs[i];
                if (rvm.Report is VarianceReport)
                {
                    OpenedReportVMs.Remove(rvm);
                    if (_selectedReportVM == rvm)
                    {
                        _selectedReportVM = OpenedReportVMs.LastOrDefault();
                    }
                }
            }
            OnPropertyChanged(() => SelectedReportVM);
            OnPropertyChanged(() => OpenedReportVMs);
        }

        /// <summary>
        /// Lets callers that changed the report collection directly refresh the bindings.
        /// </summary>
        public void ReportsChanged()
        {
            OnPropertyChanged(() => OpenedReportVMs);
            OnPropertyChanged(() => SelectedReportVM);
        }

        /// <summary>
        /// Resolves a report from the forecast's default report collection. Cash-flow reports with
        /// several bank accounts first ask for a bank account, and department report cards first
        /// ask for tracking options. In both cases the report is shown later, from the dialog
        /// callback.
        /// </summary>
        internal void ShowReport(NodeType reportType, INode budget, bool selectBankAccount = true)
        {
            // With at most one bank account, or when selectBankAccount is false, cash-flow reports
            // skip the dialog and use no bank node.
            if (selectBankAccount && Forecast.BankAccounts.Count() > 1)
            {
                if (reportType == NodeType.ForecastReportCashFlow || reportType == NodeType.BudgetReportCashFlow || reportType == NodeType.ForecastReportDailyCashFlow)
                {
                    DialogFactory.ShowDialog(new SelectBankAccountViewModel(delegate (Node n)
                    {
                        ShowReport(Forecast.DefaultReportCollection[reportType, budget, n, "", ""]);
                    }));
                    // Returns at once; ShowReport runs only if the dialog invokes its callback.
                    return;
                }
            }
            if (reportType == NodeType.ForecastReportDepartmentReportCards)
            {
                DialogFactory.ShowDialog(new SelectTrackingOptionsViewModel(delegate (string option1, string option2)
                {
                    ShowReport(Forecast.DefaultReportCollection[reportType, budget, null, option1, option2]);
                }));
                return;
            }
            // All other report types use no bank node and empty tracking options.
            ShowReport(Forecast.DefaultReportCollection[reportType, budget, null, "", ""]);
        }

        /// <summary>
        /// Wraps the report in the view model type matching its class: assumptions, chart, or the
        /// plain report view model.
        /// </summary>
        internal void ShowReport(Report report)
        {
            ReportViewModel reportVM;
            if (report is AssumptionsReport)
            {
                reportVM = new AssumptionsReportViewModel((AssumptionsReport)report);
            }
            else if (report is ChartReport)
            {
                reportVM = new Dalrilia.ViewMode.ChartViewModel((ChartReport)report);
            }
            else
            {
                reportVM = new ReportViewModel(report);
            }
            // Contains uses the view model's Equals, so an equal tab is not added twice. The new
            // instance is still the one selected below.
            if (!OpenedReportVMs.Contains(reportVM))
            {
                OpenedReportVMs.Add(reportVM);
                OnPropertyChanged(() => OpenedReportVMs);
            }
            SelectedReportVM = reportVM;
        }

        /// <summary>
        /// The worksheet is built only if the bank-account dialog invokes its callback.
        /// </summary>
        internal void ShowDailyCashflowWorksheet()
        {
            DialogFactory.ShowDialog(new SelectBankAccountViewModel(delegate (Node n)
            {
                this.RefreshDailyCashflowWorksheet(n);
            }));
        }

        /// <summary>
        /// The first call creates the worksheet view model and stops there. Later calls switch its
        /// bank account, refresh its data and refresh the explorer.
        /// </summary>
        internal void RefreshDailyCashflowWorksheet(Node bankAccountNode)
        {
            if (DailyCashflowVM == null)
            {
                DailyCashflowVM = new DailyCashflowViewModel(ForecastExplorerVM, bankAccountNode);
                return;
            }
            DailyCashflowVM.BankAccountNode = bankAccountNode;
            DailyCashflowVM.DataTabChanged();
            ForecastExplorerVM.Refresh();
        }

        /// <summary>
        /// Raises Name, then refreshes the node view model and the selected record's value lists
        /// and options.
        /// </summary>
        internal void BudgetChanged()
        {
            OnPropertyChanged(() => Name);
            if (SelectedNodeVM != null)
            {
                SelectedNodeVM.Refresh();
            }
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshAllValueLists();
                SelectedRecordVM.RecordOptionsChanged();
            }
        }

        /// <summary>
        /// Unlike BudgetChanged, this also closes every report tab and refreshes values as well as
        /// value lists.
        /// </summary>
        internal void ActualsChanged()
        {
            OnPropertyChanged(() => Name);
            CloseAllReports();
            if (SelectedNodeVM != null)
            {
                SelectedNodeVM.Refresh();
            }
            if (SelectedRecordVM != null)
            {
                SelectedRecordVM.RefreshAllValueListsAndValues();
                SelectedRecordVM.RecordOptionsChanged();
            }
        }

        /// <summary>
        /// Selecting the record node in the explorer is what opens it; the creditors method does
        /// the same for trade creditors.
        /// </summary>
        internal void OpeningDebtors()
        {
            ForecastExplorerVM.SelectedNode = Forecast.TradeDebtorsRecord.Node;
        }

        internal void OpeningCreditors()
        {
            ForecastExplorerVM.SelectedNode = Forecast.TradeCreditorsRecord.Node;
        }

        /// <summary>
        /// Switches to the Home tab before selecting the node looked up by id, so the record is
        /// shown in the editing view.
        /// </summary>
        public void DrillDown(int? nodeId)
        {
            using (new Common.WaitCursor())
            {
                MainWindowViewModel.MainWindowVM.IsHomeTabSelected = true;
                ForecastExplorerVM.SelectedNode = Node.GetNode(nodeId);
            }
        }

        /// <summary>
        /// Runs the base name handling first so the title bar reads the updated name.
        /// </summary>
        internal override void NameChanged()
        {
            base.NameChanged();
            MainWindowViewModel.MainWindowVM.UpdateTitleBar();
        }

        /// <summary>
        /// Raises all four tab notifications only when at least one of these tabs is selected;
        /// otherwise nothing is raised.
        /// </summary>
        internal void RibbonTabChanged()
        {
            if (IsHomeTabSelected || IsReportsTabSelected || IsChartsTabSelected || IsDailyCashflowTabSelected)
            {
                OnPropertyChanged(() => IsHomeTabSelected);
                OnPropertyChanged(() => IsReportsTabSelected);
                OnPropertyChanged(() => IsChartsTabSelected);
                OnPropertyChanged(() => IsDailyCashflowTabSelected);
            }
        }

        /// <summary>
        /// Closing is handed entirely to the main window, keyed by this forecast.
        /// </summary>
        public void OnClosing()
        {
            MainWindowViewModel.MainWindowVM.CloseForecast(Forecast);
        }

        /// <summary>
        /// Fetches the balance-sheet difference for the current budget and local currency at one
        /// period and offers to post it to retained earnings.
        /// </summary>
        internal void AutoBalancing(int index)
        {
            decimal diff = DalriliaDb.GetBalanceSheetDifference(Forecast.CurrentBudget.NodeId, Forecast.LocalCurrency.NodeId, index);
            // Differences between -0.05 and 0.05 are ignored. Example: 120.50 prompts, while 0.04
            // and -0.04 do nothing.
            if (diff >= 0.05M)
            {
                string autoBalanceMessage = "The Net Assets exceed the Capital and Reserves by " + diff.ToString(Forecast.Format);
                autoBalanceMessage += " (" + Forecast.Periods[index].Label + ")." +
                    "\n\nDo you want to Auto-Balance?";
                // On Yes, the signed difference is added to that period's retained earnings for
                // the local currency and current budget. The actual retained earnings list is used
                // once actuals have started, otherwise the total retained earnings list.
                if (DialogFactory.ShowMessageBoxYesNo(autoBalanceMessage, "Auto-Balancing"))
                {
                    if (Forecast.ActualsStarted)
                    {
                        Forecast.RetainedEarningsRecord.TotalActualRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                    else
                    {
                        Forecast.RetainedEarningsRecord.TotalRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                }
            }
            else if (diff <= -0.05M)
            {
                // The message shows the magnitude (-diff), but the negative diff itself is what
                // gets added, which lowers retained earnings.
                string autoBalanceMessage = "The Capital and Reserves exceed the Net Assets by " + (-diff).ToString(Forecast.Format);
                autoBalanceMessage += " (" + Forecast.Periods[index].Label + ")." +
                    "\n\nDo you want to Auto-Balance?";
                if (DialogFactory.ShowMessageBoxYesNo(autoBalanceMessage, "Auto-Balancing"))
                {
                    if (Forecast.ActualsStarted)
                    {
                        Forecast.RetainedEarningsRecord.TotalActualRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                    else
                    {
                        Forecast.RetainedEarningsRecord.TotalRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                }
            }
        }

        /// <summary>
        /// Same prompt and posting as the other AutoBalancing overload, but uses a difference
        /// supplied by the caller instead of querying the database.
        /// </summary>
        internal void AutoBalancing(decimal diff, int index)
        {
            if (diff >= 0.05M)
            {
                string autoBalanceMessage = "The Net Assets exceed the Capital and Reserves by " + diff.ToString(Forecast.Format);
                autoBalanceMessage += " (" + Forecast.Periods[index].Label + ")." +
                    "\n\nDo you want to Auto-Balance?";
                if (DialogFactory.ShowMessageBoxYesNo(autoBalanceMessage, "Auto-Balancing"))
                {
                    if (Forecast.ActualsStarted)
                    {
                        Forecast.RetainedEarningsRecord.TotalActualRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                    else
                    {
                        Forecast.RetainedEarningsRecord.TotalRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                }
            }
            else if (diff <= -0.05M)
            {
                string autoBalanceMessage = "The Capital and Reserves exceed the Net Assets by " + (-diff).ToString(Forecast.Format);
                autoBalanceMessage += " (" + Forecast.Periods[index].Label + ")." +
                    "\n\nDo you want to Auto-Balance?";
                if (DialogFactory.ShowMessageBoxYesNo(autoBalanceMessage, "Auto-Balancing"))
                {
                    if (Forecast.ActualsStarted)
                    {
                        Forecast.RetainedEarningsRecord.TotalActualRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                    else
                    {
                        Forecast.RetainedEarningsRecord.TotalRetainedEarnings[Forecast.LocalCurrency, Forecast.CurrentBudget][index] += diff;
                    }
                }
            }
        }
    }
}
