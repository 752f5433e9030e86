/*
 * Drives the one-touch report export dialog. The user checks forecasts, picks a budget, a cycle or
 * all years, a template and the report types; confirming builds a queue of OTRReport entries, one
 * per sheet. Each entry holds its own copy of a report's data table, so the whole queue is fixed
 * before the first sheet is shown. The queue lives on the instance stored in
 * MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM, and ShowReport exposes its head through
 * DataView. SaveWorkBook broadcasts an OTRReportExported message through the mediator, and
 * ExportReport handles it: it drops the head and shows the next entry, or, once the queue is
 * empty, clears the forecast's export state and offers to open the workbook file.
 */
using Dalrilia.Common;
using Dalrilia.DataAccessLayer;
using Dalrilia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Infragistics.Documents.Excel;
using Dalrilia.ViewMode;
using MediatorLib;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace Dalrilia.ViewModel
{
    /// <summary>
    /// Dialog view model for one-touch report printing. Its constructor registers it with the
    /// mediator, which lets ExportReport receive OTRReportExported messages. Many of its properties
    /// read the queue through MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM rather than
    /// through this instance. OnClosingOk assigns this instance to that slot before the first
    /// ShowReport.
    /// </summary>
    public class PrintOTRViewModel : DialogViewModel
    {
        /// <summary>
        /// The order sets both the list shown by DataSortingVM and the default sort: SelectedFormat
        /// falls back to element 0, which is Name.
        /// </summary>
        public static DataSorting[] DataSortingFormats = { DataSorting.Name, DataSorting.Tag, DataSorting.Modified, DataSorting.AdditionalTag, };

        #region Fields

        /// <summary>
        /// The name is built once, when the instance is created, from ten digits of the tick count
        /// starting at its second character. If the ticks printed as 6381234567890123456, the name
        /// would be OneTouchReport3812345678.xlsx. Every sheet exported by one instance therefore
        /// targets the same file.
        /// </summary>
        private readonly string fileName = $"{"OneTouchReport"}{DateTime.Now.Ticks.ToString().Substring(1, 10)}{".xlsx"}";
        
        private Forecast[] _selectedForecast;

        private ForecastViewModel[] _selectedForecastViewModel;

        private Report _report;

        private bool _AreVarianceReportsAvailable;

        private bool _IsConsolidation;

        private DataSet _ds;

        private DataView _dv = new DataView();

        private string _template;

        private ObjectViewModel<DataSorting> _SelectedFormat;

        /// <summary>
        /// Stays empty until something is assigned. The SelectedCycle getter turns an empty value
        /// into the all-years label the first time it is read.
        /// </summary>
        private string _selectedCycle = "";
        /// <summary>
        /// Sentinel label, shown as the first entry of ValidCycles. SelectedCycle is compared
        /// against it to choose between exporting every cycle period and exporting one period.
        /// </summary>
        private string _allYears = "All Years";
        
        #endregion

        #region Ctor

        /// <summary>
        /// Sets the default selection: the six main statements are on and the schedule, elimination
        /// and interest reports are off. Flags not set here, such as the variance and daily cash
        /// flow flags, start false.
        /// </summary>
        public PrintOTRViewModel()
            : base(null)
        {
            IsForecastSelected = false;
            SelectReportCommand = new RelayCommand(param => { SelectReport(); });
            ForecastListVM = new ObservableCollection<ForecastList>();
            PeriodList = new List<string>();
            BudgetList = new List<Budget>();


            TemplateSelectCommand = new RelayCommand(param => { SelectTemplate(); });
            ExportCommand = new RelayCommand(param => { Export(); });
            IsPnLExporting = true;
            IsBalanceSheetExporting = true;
            IsCashFlowExporting = true;
            IsFundsFlowExporting = true;
            IsFixedAssetScheduleExporting = true;
            IsAssumptionsExporting = true;
            IsEmployeeScheduleExporting = false;
            IsLoansReceivedScheduleExporting = false;
            IsLoansMadeScheduleExporting = false;
            IsSalesTaxScheduleExporting = false;
            IsStatsAndRatiosScheduleExporting = false;
            IsAssociateInterestScheduleExporting = false;
            IsMinorityInterestScheduleExporting = false;
            IsEliminationBalanceSheetScheduleExporting = false;
            IsEliminationCashFlowScheduleExporting = false;
            IsEliminationPnLScheduleExporting = false;

            // Registration is what routes the mediator's OTRReportExported message to the
            // ExportReport sink below.
            Mediator.Register(this);
            
            // Must come after ForecastListVM is created, because RefreshForecastList clears and
            // refills that collection. It also reads SelectedFormat, which falls back to the Name
            // sort here.
            RefreshForecastList();
        }

        #endregion

        #region Command Properties
        /// <summary>
        /// Set by OnClosingOk for each forecast it processes. True means every cycle period of each
        /// report was queued; false means only the chosen cycle was.
        /// </summary>
        public bool IsExportAllYears { get; set; }

        public RelayCommand TemplateSelectCommand { get; private set; }

        public RelayCommand ExportCommand { get; private set; }

        public bool IsExpanded
        {
            get { return true; }
        }

        public override bool IsEnabled
        {
            get { return true; }
        }

        #endregion

        #region Private Functions

        private void Export()
        {
        }

        #endregion

        #region Public Properties

        private List<OTRReport> oTRReports = new List<OTRReport>();
        public List<OTRReport> OTRReportList
        {
            get { return oTRReports;  }
            set { oTRReports = value; }
        }

        /// <summary>
        /// Publishes the head of the shared queue as DataView and raises the change notification.
        /// The DataView setter raises none, so this is where views learn of the new sheet. If the
        /// queue is empty, nothing happens and DataView keeps its old value.
        /// </summary>
        public void ShowReport()
        {
            if(MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count > 0)
            {
                DataView = MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList[0].DataView;
                OnPropertyChanged(() => DataView);
            }
        }

        /// <summary>
        /// Returns null when the queue is empty; otherwise returns the forecast view model of the
        /// sheet currently shown.
        /// </summary>
        public ForecastViewModel SelectedForecastVM
        {
            get
            {
                if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count > 0)
                {
                    return MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList[0].ForecastVM;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same pattern as SelectedForecastVM: the report model of the head entry, or null on an
        /// empty queue.
        /// </summary>
        public Report SelectedReportModel
        {
            get
            {
                if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count > 0)
                {
                    return MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList[0].ReportModel;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Needs a non-empty queue. On an empty list the index access throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string ReportDataLabel
        {
            get { return MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList[0].ReportdataLabel; }

        }
        /// <summary>
        /// Combines the user's Personal (Documents) folder with the file name fixed when the
        /// instance was created.
        /// </summary>
        public string WorkBookPath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    fileName);
            }
        }

        /// <summary>
        /// Shared by SaveWorkBook and the Workbook getter, so those two never run at the same time
        /// on different threads.
        /// </summary>
        private object workBookLock = new object();

        /// <summary>
        /// In-memory Excel 2007 workbook. The Workbook getter returns it while no file exists at
        /// WorkBookPath, and replaces it with the loaded file once one does.
        /// </summary>
        private Workbook _workbook = new Workbook(WorkbookFormat.Excel2007);

        /// <summary>
        /// Does not write the workbook itself. Inside the lock it only broadcasts OTRReportExported
        /// with the report type, and that broadcast moves the queue forward through ExportReport.
        /// </summary>
        public void SaveWorkBook(NodeType reportType)
        {
            lock (workBookLock)
            {
                Mediator.NotifyColleagues("OTRReportExported", reportType);
            }
        }

        /// <summary>
        /// Handles each OTRReportExported broadcast. First it closes the head entry's reports, then
        /// removes that entry, then either shows the next one or finishes the export. The parameter
        /// is not read. Because the method is async void, each await returns control to the caller
        /// for 200 ms before the next step continues.
        /// </summary>
        [MediatorMessageSink("OTRReportExported", ParameterType = typeof(NodeType))]
        public async void ExportReport(NodeType toRemove)
        {
            CloseAllReport();
            await Task.Delay(200);
            // Assumes the queue is non-empty when the message arrives. With an empty queue,
            // RemoveAt(0) throws.
            MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.RemoveAt(0);
            if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count > 0)
            {
                await Task.Delay(200);
                ShowReport();
            }
            else
            {
                // Last sheet handled: reset the export cycle and report list on the main window's
                // current forecast view model, so later report views are no longer treated as an
                // export.
                MainWindowViewModel.MainWindowVM.SelectedForecastVM.SelectedExportCycle = null;
                MainWindowViewModel.MainWindowVM.SelectedForecastVM.ReportsToExport.Clear();
                await Task.Delay(200);

                // The file check comes after the dialog, so the user is asked even if no file was
                // written. The workbook is only launched when both the answer is yes and the file
                // exists.
                if (DialogFactory.ShowMessageBoxYesNo("Export Completed \r\n Do you want to open the workbook?", "Export Completed")
                    && new FileInfo(WorkBookPath).Exists)
                {
                    // Hands the .xlsx path to the shell, which opens it with the program
                    // registered for that extension.
                    System.Diagnostics.Process.Start(WorkBookPath);
                }
            }
        }

        /// <summary>
        /// Closes every report open on the head entry's forecast view model and clears DataView. No
        /// change notification is raised here; the next ShowReport raises it.
        /// </summary>
        private void CloseAllReport()
        {
            if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count > 0)
            {
                MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList[0].ForecastVM.CloseAllReports();
                DataView = null;
            }
        }

        /// <summary>
        /// Each read reloads the workbook from disk whenever the export file exists. Changes made
        /// to an earlier returned instance are not carried over unless they were saved to that file
        /// first.
        /// </summary>
        public Workbook Workbook
        {
            get
            {
                lock (workBookLock)
                {
                    if (new FileInfo(WorkBookPath).Exists)
                    {
                        _workbook = Workbook.Load(WorkBookPath);
                    }
                    return _workbook;
                }
            }
        }

        public Report Report { get { return _report; } }

        public bool AreVarianceReportsAvailable
        {
            get { return _AreVarianceReportsAvailable; }
            set
            {
                _AreVarianceReportsAvailable = value;
                OnPropertyChanged(() => AreVarianceReportsAvailable);
            }
        }

        public bool IsConsolidation
        {
            get { return _IsConsolidation; }
            set
            {
                _IsConsolidation = value;
                OnPropertyChanged(() => IsConsolidation);
            }
        }

        /// <summary>
        /// The setter raises a change for DataView, not for ReportDataset.
        /// </summary>
        public DataSet ReportDataset
        {
            get { return _ds; }
            set
            {
                _ds = value;
                OnPropertyChanged(() => DataView);
            }
        }

        public DataView DataView
        {
            get { return _dv; }
            set { _dv = value; }
        }

        /// <summary>
        /// Loads the chosen file only to check that it is a readable Excel workbook; the loaded
        /// result is discarded. A load failure, such as a non-Excel file or a locked one, jumps to
        /// the catch block before SelectedTemplate is assigned. A blank path skips the load and is
        /// stored as it is.
        /// </summary>
        private void SelectTemplate()
        {
            try
            {
                string filename = FileHandler.GetLoadPath("Select Template", FileFilter.EXCEL);
                if (!string.IsNullOrEmpty(filename.Trim()))
                {
                    Workbook.Load(filename);
                }
                SelectedTemplate = filename;
            }
            catch (Exception ex)
            {
                DialogFactory.ShowMessageBoxOk("The selected file is not a valid Excel file or the file is in use. \r\n Please check and try again \r\n" + ex.Message, "Selected Template");
            }
        }

        public string SelectedTemplate
        {
            get
            {
                return _template;
            }
            set
            {
                // Skips the notification when the value is unchanged.
                if (_template == value)
                    return;

                _template = value;
                OnPropertyChanged(() => SelectedTemplate);
            }

        }

        public ObservableCollection<ForecastList> ForecastListVM { get; private set; }

        public override string EnglishName
        {
            get { return "Print OTR"; }
        }

        /// <summary>
        /// Lazily defaults to the first entry of DataSortingFormats. Setting a new value
        /// immediately re-queries and re-sorts the forecast list.
        /// </summary>
        public ObjectViewModel<DataSorting> SelectedFormat
        {
            get
            {
                if (_SelectedFormat == null)
                {
                    _SelectedFormat = ViewModelFactory.GetViewModel<ObjectViewModel<DataSorting>, DataSorting>(DataSortingFormats[0]);
                }

                return _SelectedFormat;
            }
            set
            {
                _SelectedFormat = value;
                RefreshForecastList();
            }
        }

        /// <summary>
        /// An empty backing value is turned into the all-years label, so a fresh dialog starts in
        /// all-years mode.
        /// </summary>
        public string SelectedCycle
        {
            get
            {
                if (_selectedCycle == "")
                {
                    _selectedCycle = _allYears;
                }
                return _selectedCycle;
            }
            set
            {
                _selectedCycle = value;
            }
        }

        public bool IsForecastSelected { get; set; }

        /// <summary>
        /// Merges data from every checked forecast. Period labels are collected in first-seen order
        /// without duplicates, becoming the cycle choices. Budgets are deduplicated by NodeType,
        /// and the first one seen wins. BudgetList is not cleared here, so budgets from earlier
        /// calls remain, while PeriodList is fully replaced.
        /// </summary>
        public void SelectReport()
        {
            IsForecastSelected = true;
            List<string> periodlist = new List<string>();

            foreach (var item in ForecastListVM.Where(c => c.IsChecked == true).ToList())
            {
                var forecast = (Forecast)Node.GetNode(item.Code).ForecastEntity;
                var cyclePeriods = forecast.CyclePeriods;

                // The variance and consolidation flags are only ever set true here. A later call
                // with different forecasts does not turn them back off.
                if (forecast.ActualsStarted)
                {
                    AreVarianceReportsAvailable = true;
                }
                if (forecast.Forecast is Consolidation)
                {
                    IsConsolidation = true;
                }


                foreach (var cyclePeriod in cyclePeriods)
                {
                    if (!periodlist.Contains(cyclePeriod.Label))
                    {
                        periodlist.Add(cyclePeriod.Label);
                    }
                }
                foreach (var budget in forecast.Budgets)
                {
                    bool BudgetExist = false;
                    // Linear scan, so a budget is added only when no budget already in the list
                    // has the same NodeType.
                    foreach (var existbudget in BudgetList)
                    {
                        if (existbudget.NodeType == budget.NodeType)
                        {
                            BudgetExist = true;
                            break;
                        }
                    }
                    if (!BudgetExist)
                    {
                        BudgetList.Add(budget);
                    }
                }
            }

            PeriodList = periodlist;

            // Raised by name so views rebind the cycle list, built from PeriodList, and the budget
            // list, built from BudgetList.
            OnPropertyChanged("IsForecastSelected");
            OnPropertyChanged("ValidCycles");
            OnPropertyChanged("BudgetsVM");
        }

        public List<string> PeriodList { get; set; }
        public List<Budget> BudgetList { get; set; }
        public RelayCommand SelectReportCommand { get; private set; }

        public bool IsPnLExporting { get; set; }
        public bool IsPnLByDepartmentExporting { get; set; }
        public bool IsBalanceSheetExporting { get; set; }
        public bool IsCashFlowExporting { get; set; }
        public bool IsDailyCashFlowExporting { get; set; }
        public bool IsFundsFlowExporting { get; set; }
        public bool IsFixedAssetScheduleExporting { get; set; }
        public bool IsAssumptionsExporting { get; set; }
        public bool IsVariancePnLExporting { get; set; }
        public bool IsVariancePnLByDeparmentExporting { get; set; }
        public bool IsVarianceBalanceSheetExporting { get; set; }
        public bool IsVarianceCashFlowExporting { get; set; }
        public bool IsVarianceFundsFlowExporting { get; set; }
        public bool IsEmployeeScheduleExporting { get; set; }
        public bool IsLoansReceivedScheduleExporting { get; set; }
        public bool IsLoansMadeScheduleExporting { get; set; }
        public bool IsSalesTaxScheduleExporting { get; set; }
        public bool IsStatsAndRatiosScheduleExporting { get; set; }
        public bool IsMinorityInterestScheduleExporting { get; set; }
        public bool IsAssociateInterestScheduleExporting { get; set; }
        public bool IsEliminationPnLScheduleExporting { get; set; }
        public bool IsEliminationBalanceSheetScheduleExporting { get; set; }
        public bool IsEliminationCashFlowScheduleExporting { get; set; }

        #endregion

        protected override void OnClosingCancel()
        {
        }

        /// <summary>
        /// Each read asks the factory for view models wrapping all of DataSortingFormats, in that
        /// array's order.
        /// </summary>
        public ObservableCollection<ObjectViewModel<DataSorting>> DataSortingVM
        {
            get { return ViewModelFactory.GetViewModels<ObjectViewModel<DataSorting>, DataSorting>(DataSortingFormats); }
        }

        /// <summary>
        /// Runs only when no export queue is active, meaning the shared slot is null or its list is
        /// empty. Otherwise confirming does nothing. It turns the checked flags into report types,
        /// checks the sheet count, builds one OTRReport per sheet for every checked forecast,
        /// stores the queue on this instance and shows the first sheet.
        /// </summary>
        protected override void OnClosingOk()
        {
            if (MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM == null ||
            MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM.OTRReportList.Count == 0)
            {
                using (var splash =
                    new Splash(
                        "Exporting data... \r\n please wait", 0))
                {
                    // Report types are added in this fixed sequence. That sequence becomes the
                    // order of sheets within each forecast.
                    List<NodeType> SelectedReportsToExport = new List<NodeType>();

                    if (IsPnLExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.PandLReport);
                    }
                    if (IsPnLByDepartmentExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.PandLByDepartmentReport);
                    }
                    if (IsBalanceSheetExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.BalanceSheetReport);
                    }
                    if (IsCashFlowExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.CashFlowReport);
                    }
                    if (IsDailyCashFlowExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.DailyCashFlowReport);
                    }
                    if (IsFundsFlowExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.FundsFlowReport);
                    }
                    if (IsFixedAssetScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.FixedAssetSchedule);
                    }
                    if (IsAssumptionsExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.AssumptionsReport);
                    }
                    if (IsVariancePnLExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.VarianceOfPandLReport);
                    }
                    if (IsVariancePnLByDeparmentExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.VarianceOfPandLByDepartmentReport);
                    }
                    if (IsVarianceBalanceSheetExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.VarianceOfBalanceSheetReport);
                    }
                    if (IsVarianceCashFlowExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.VarianceOfCashFlowReport);
                    }
                    if (IsVarianceFundsFlowExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.VarianceOfFundsFlowReport);
                    }
                    if (IsEmployeeScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.EmployeesSchedule);
                    }
                    if (IsLoansReceivedScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.LoansReceivedScheduleReport);
                    }
                    if (IsLoansMadeScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.LoansMadeScheduleReport);
                    }

                    if (IsSalesTaxScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.SalesTaxScheduleReport);
                    }
                    if (IsStatsAndRatiosScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.StatisticsAndRatiosReport);
                    }
                    if (IsAssociateInterestScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.AssociateInterestConsolidationReport);
                    }
                    if (IsMinorityInterestScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.MinorityInterestConsolidationReport);
                    }
                    if (IsEliminationPnLScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.PandLEliminations);
                    }
                    if (IsEliminationCashFlowScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.CashFlowEliminations);
                    }
                    if (IsEliminationBalanceSheetScheduleExporting)
                    {
                        SelectedReportsToExport.Add(NodeType.BalanceSheetEliminations);
                    }

                    // Materialized once, so the same forecasts are used for the sheet count and
                    // for the export loop.
                    var checkedList = ForecastListVM.Where(c => c.IsChecked == true).ToList();

                    int forecastCount = checkedList.Count();
                    int selectedReportsToExportCount = SelectedReportsToExport.Count();
                    int periodCount = PeriodList.Count();

                    //If Cycle is selected, then only one year will be exported
                    if (SelectedCycle != _allYears)
                    {
                        // With a single cycle chosen, each report contributes one sheet per
                        // forecast, whatever the number of merged periods.
                        periodCount = 1;
                    }

                    //Check if total sheet count exceeds 255
                    var sheetCount = selectedReportsToExportCount * periodCount * forecastCount;
                    // Worked example: 4 report types × 3 periods × 2 forecasts gives 24 sheets,
                    // which passes. 6 × 11 × 4 gives 264 and aborts before anything is built. The
                    // estimate uses the merged PeriodList, so it can differ from the entries
                    // actually built, which are counted again after the loop.
                    if (sheetCount >= 255)
                    {
                        DialogFactory.ShowMessageBoxOk("Number of reports to export exceeds the excel sheet count limit. Please reduce the number of reports to export.", "One Touch Reporting Print");
                        return;
                    }

                    int ID = 1;
                    List<OTRReport> otrReportList = new List<OTRReport>();
                    foreach (var item in checkedList)
                    {
                        var forecast = (Forecast)Node.GetNode(item.Code).ForecastEntity;
                        ForecastViewModel fvm = ViewModelFactory.GetForecastViewModel(forecast);
                        fvm.ReportsToExport = SelectedReportsToExport;
                        // Each forecast's view model in turn becomes the main window's selected
                        // forecast. After the loop, the last checked forecast remains selected.
                        MainWindowViewModel.MainWindowVM.SelectedForecastVM = fvm;
                        // The budget is matched by the dialog's selected BudgetType. If no budget
                        // is selected, the null-conditional yields null, nothing matches, and the
                        // branch below aborts the whole export. Entries built for earlier
                        // forecasts are dropped.
                        Budget fBudget = forecast.Budgets.Where(x => x.BudgetType == selectedBudget?.ModelObject?.BudgetType).FirstOrDefault();
                        if (fBudget == null)
                        {
                            DialogFactory.ShowMessageBoxOk("Budget selection failed. Please contact support.", "One Touch Reporting Print");
                            fvm.SelectedExportCycle = null;
                            fvm.ReportsToExport.Clear();
                            return;
                        }
                        if (SelectedCycle == _allYears)
                        {
                            // All-years mode starts from the first cycle period. The report view
                            // model then steps through the remaining periods with ShowNextCycle.
                            fvm.SelectedExportCycle = fvm.Forecast.CyclePeriods[0];
                            IsExportAllYears = true;
                        }
                        else
                        {
                            // Picks the period whose label equals the chosen cycle. A forecast
                            // without that label gets null.
                            fvm.SelectedExportCycle = fvm.Forecast.CyclePeriods.FirstOrDefault(c => c.Label == SelectedCycle);
                            IsExportAllYears = false;                            
                        }
                        // The template is copied only while no export file exists yet. The first
                        // forecast seeds the workbook, and later forecasts reuse the same file.
                        if (SelectedTemplate != null && !string.IsNullOrEmpty(SelectedTemplate.Trim()) && !File.Exists(WorkBookPath))
                        {
                            File.Copy(SelectedTemplate, WorkBookPath, true);
                        }

                        foreach (var reportType in fvm.ReportsToExport)
                        {
                            if (IsExportAllYears)
                            {
                                // The same report is fetched in both branches, keyed by report
                                // type and the matched budget; the remaining key parts are null
                                // and empty strings.
                                var rpt = forecast.DefaultReportCollection[reportType, fBudget, null, "",""];
                                ReportViewModel rvm;

                                // The concrete view model type follows the report's runtime type:
                                // AssumptionsReport, then ChartReport, then a plain
                                // ReportViewModel. Activator passes the report as the single
                                // constructor argument.
                                if (rpt is AssumptionsReport)
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(AssumptionsReportViewModel), rpt);
                                }
                                else if (rpt is ChartReport)
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(ChartViewModel), rpt);
                                }
                                else
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(ReportViewModel), rpt);
                                }

                                // One entry per cycle period of this forecast. The count comes
                                // from this forecast's own periods, not from the merged
                                // PeriodList.
                                foreach (var cycle in fvm.Forecast.CyclePeriods)
                                {
                                    OTRReport otrReport = new OTRReport();
                                    otrReport.Id = ID;
                                    otrReport.ForecastVM = fvm;
                                    otrReport.ReportModel = rpt;
                                    DataTable dt = new DataTable();
                                    
                                    // Copy() duplicates the table's structure and rows. Because of
                                    // this, the ShowNextCycle call that follows cannot alter data
                                    // already queued for this period.
                                    dt = rvm.SelectedReportDataVM.DataView.Table.Copy();
                                    otrReport.DataView = dt.DefaultView;
                                    otrReport.ReportdataLabel = rvm.SelectedReportDataVM.Label;
                                    otrReportList.Add(otrReport);
                                    
                                    // Advances the same report view model to the next cycle, so
                                    // the next pass copies the next period's data.
                                    rvm.ShowNextCycle();
                                }

                            }
                            else
                            {
                                var rpt = forecast.DefaultReportCollection[reportType, fBudget, null, "", ""];
                                ReportViewModel rvm;
                                if (rpt is AssumptionsReport)
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(AssumptionsReportViewModel), rpt);
                                }
                                else if (rpt is ChartReport)
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(ChartViewModel), rpt);
                                }
                                else
                                {
                                    rvm = (ReportViewModel)Activator.CreateInstance(typeof(ReportViewModel), rpt);
                                }

                                // Single-cycle mode: one entry holding the report data for the
                                // cycle chosen above.
                                OTRReport otrReport = new OTRReport();
                                otrReport.Id = ID;
                                otrReport.ForecastVM = fvm;
                                otrReport.ReportModel = rpt;
                                DataTable dt = new DataTable();
                                dt = rvm.SelectedReportDataVM.DataView.Table.Copy();
                                otrReport.DataView = dt.DefaultView;
                                otrReport.ReportdataLabel = rvm.SelectedReportDataVM.Label;
                                otrReportList.Add(otrReport);
                            }
                        }
                    }
                    // Second check on the entries actually built. Reaching 255 aborts and resets
                    // the export state of the currently selected forecast view model.
                    if (otrReportList.Count >= 255)
                    {
                        DialogFactory.ShowMessageBoxOk("Export exceeds the excel sheet limit. Please reduce the number of export List.", "One Touch Reporting Print");
                        MainWindowViewModel.MainWindowVM.SelectedForecastVM.SelectedExportCycle = null;
                        MainWindowViewModel.MainWindowVM.SelectedForecastVM.ReportsToExport.Clear();
                        return;
                    }
                    OTRReportList = otrReportList;
                    // Publishes this instance as the shared slot that ShowReport, ExportReport and
                    // the Selected* properties read from, then shows the head entry.
                    MainWindowViewModel.MainWindowVM.SelectedPrintOTRVM = this;
                    ShowReport();
                }
            }
        }

        /// <summary>
        /// Builds a short sheet label. The report type gives a prefix, where plain and variance
        /// reports share one, such as "P&amp;L " or "CF ". Variance reports then add "Var " plus
        /// the label of the actuals period, and the budget type adds "Orig ", "Roll " or "WHAT ".
        /// For example, a P&amp;L report with a Scenario budget yields "P&amp;L Roll ". Types
        /// without a prefix return the localized report name with no suffixes.
        /// </summary>
        public string OtrLabel(NodeType nodeType, Budget budget, Report report)
        {
            string label = "";

            var reportName = Localization.GetLocalizedLabel(nodeType);
            var NT = nodeType;

            if (NT == NodeType.PandLReport || NT == NodeType.VarianceOfPandLReport)
            {
                label = label + "P&L "; 
            }
            else if (NT == NodeType.PandLByDepartmentReport || NT == NodeType.VarianceOfPandLByDepartmentReport)
            {
                label = label + "P&LByDept ";
            }
            else if (NT == NodeType.CashFlowReport || NT == NodeType.VarianceOfCashFlowReport)
            {
                label = label + "CF "; 
            }
            else if (NT == NodeType.FundsFlowReport || NT == NodeType.VarianceOfFundsFlowReport)
            {
                label = label + "FF "; 
            }
            else if (NT == NodeType.BalanceSheetReport || NT == NodeType.VarianceOfBalanceSheetReport)
            {
                label = label + "BS ";
            }
            else if (NT == NodeType.EmployeesSchedule)
            {
                label = label + "E Sche ";
            }
            else if (NT == NodeType.LoansReceivedScheduleReport)
            {
                label = label + "Loans R ";
            }
            else if (NT == NodeType.LoansMadeScheduleReport)
            {
                label = label + "Loans M ";
            }
            else if (NT == NodeType.FixedAssetSchedule)
            {
                label = label + "FA Sche ";
            }
            else if (NT == NodeType.AssumptionsReport)
            {
                label = label + "Assump Rep ";
            }
            else if (NT == NodeType.SalesTaxScheduleReport)
            {
                label = label + Forecast.SalesTaxRecord.EnglishLabel + " Sch ";
            }
            else if (NT == NodeType.StatisticsAndRatiosReport)
            {
                label = label + "Stats&Ratios ";
            }
            else if (NT == NodeType.AssociateInterestConsolidationReport)
            {
                label = label + "Ass Int Sche ";
            }
            else if (NT == NodeType.MinorityInterestConsolidationReport)
            {
                label = label + "Min Int Sche ";
            }
            else if (NT == NodeType.BalanceSheetEliminations)
            {
                label = label + "Elim BS Sche ";
            }
            else if (NT == NodeType.PandLEliminations)
            {
                label = label + "Elim PnL Sche ";
            }
            else if (NT == NodeType.CashFlowEliminations)
            {
                label = label + "Elim CF Sche ";
            }
            else
            {
                return reportName;
            }

            if (report is VarianceReport)
            {
                label = label + "Var " + Forecast.Periods[Forecast.SelectedActualsIndex].Label;
            }
            if (budget.BudgetType == BudgetType.Initial)
            {
                label = label + "Orig ";
            }
            if (budget.BudgetType == BudgetType.Scenario)
            {
                label = label + "Roll ";
            }
            if (budget.BudgetType == BudgetType.What)
            {
                label = label + "WHAT ";
            }
            return label;
        }

        /// <summary>
        /// Needs a non-empty queue and a selected budget; it reads both without null checks.
        /// </summary>
        public string OTRReportLabel
        {
            get { return OtrLabel(SelectedReportModel.ReportType, selectedBudget.ModelObject, SelectedReportModel); }
        }

        /// <summary>
        /// Set by the budget selector. OnClosingOk matches each forecast's budgets against its
        /// BudgetType.
        /// </summary>
        public ObjectViewModel<Budget> selectedBudget { get; set; }

        /// <summary>
        /// Lazily yields one view model per merged budget. When BudgetList is empty, the sequence
        /// holds a single null entry instead of being empty.
        /// </summary>
        public IEnumerable<ObjectViewModel<Budget>> BudgetsVM
        {
            get
            {
                if (BudgetList.Count() == 0)
                    yield return null;

                foreach (Budget item in BudgetList)
                {
                    yield return ViewModelFactory.GetViewModel<ObjectViewModel<Budget>, Budget>(item);
                }
            }
        }

        protected override void OnNext()
        {
        }

        /// <summary>
        /// Always starts with the all-years label, followed by the merged period labels in the
        /// order SelectReport found them.
        /// </summary>
        public IEnumerable<string> ValidCycles
        {
            get
            {
                yield return _allYears;

                foreach (string cycle in PeriodList)
                {
                    yield return cycle;
                }
            }
        }

        //Collect the list of forecast to be exported
        public void RefreshForecastList()
        {
            // Re-queries the current user's exportable forecasts and applies the selected sort to
            // the returned view. Rows are then listed in that order, and any earlier check marks
            // are lost.
            ForecastListVM.Clear();
            DataView FormList = DalriliaDb.GetExportForecastList(UserMaintenance.CurrentUser.NodeId);

            switch (SelectedFormat.ModelObject)
            {
                case DataSorting.Modified:
                    FormList.Sort = "Modified ASC";
                    break;
                case DataSorting.Tag:
                    FormList.Sort = "Tag ASC";
                    break;
                case DataSorting.AdditionalTag:
                    // The column name contains a space, so DataView sort syntax needs it in
                    // brackets.
                    FormList.Sort = "[Additional Tag] ASC";
                    break;
                default:
                    FormList.Sort = "Name ASC";
                    break;
            }

            for (int i = 0; i < FormList.Count; i++)
            {
                // A non-empty Tag is shown after the name, so a row named Plan with tag Q1
                // displays as "Plan( Q1 )". Rows with an empty Tag show the name alone.
                if (FormList[i]["Tag"].ToString() != null && FormList[i]["Tag"].ToString() != "")
                {
                    ForecastList forecastList = new ForecastList((string)FormList[i]["Name"] + "( " + FormList[i]["Tag"].ToString() + " )", (int?)FormList[i]["NodeId"]);
                    ForecastListVM.Add(forecastList);
                }
                else
                {
                    ForecastList forecastList = new ForecastList((string)FormList[i]["Name"], (int?)FormList[i]["NodeId"]);
                    ForecastListVM.Add(forecastList);
                }
            }

        }
    }

    #region ForecastList

    /// <summary>
    /// One checkable row in the dialog's forecast list. Code carries the node id that OnClosingOk
    /// and SelectReport pass to Node.GetNode to find the forecast.
    /// </summary>
    public class ForecastList : DialogViewModel
    {
        public ForecastList(string FName, int? NodeId) : base(null)
        {
            this.Code = NodeId;
            this.Name = FName;
        }

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                this._IsChecked = value;
                // Raises ValidCycles on this row object, not on the dialog that owns that
                // property.
                OnPropertyChanged("ValidCycles");
            }
        }

        public int? Code { get; set; }

        public string Name { get; set; }

        public override string EnglishName
        {
            get { return null; }
        }

        protected override void OnClosingOk()
        {
        }

        protected override void OnClosingCancel()
        {
        }

        protected override void OnNext()
        {
        }
    }

    #endregion

    #region OTRReport

    /// <summary>
    /// One queued sheet: the forecast view model it came from, its report model, its label, and its
    /// own copy of the report data as a DataView.
    /// </summary>
    public class OTRReport
    {
        public int Id { get; set; }

        public ForecastViewModel ForecastVM { get; set; }

        public Report ReportModel { get; set; }

        public DataView DataView { get; set; }

        public string ReportdataLabel { get; set; }

        public OTRReport()
        {
        }
    }

    #endregion
}
