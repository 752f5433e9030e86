/*
 * Report picker for a one-touch export of the main window's selected forecast to Excel. The
 * constructor captures that forecast and sets the default choices; variance reports default to on
 * only once actuals have started. The cycle defaults lazily to "All Years" for multi-year
 * forecasts, otherwise to the first cycle period, and ValidCycles offers the same options. The
 * template path is stored straight in the forecast's settings and is tested by loading it as a
 * workbook. On OK each ticked flag becomes a NodeType in a list passed to ExportAllToExcel with
 * the cycle and the template.
 */
using System;
using System.Collections.Generic;
using Dalrilia.Model;
using Infragistics.Documents.Excel;
using Dalrilia.Common;

namespace Dalrilia.ViewModel
{
    public class OneTouchPrintAllViewModel:DialogViewModel
    {
        public OneTouchPrintAllViewModel():base(null)
        {
            // Both fields are read from the main window at construction; a null selected forecast
            // view model throws here.
            _selectedForecastViewModel = MainWindowViewModel.MainWindowVM.SelectedForecastVM;
            _selectedForecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM.Forecast;
            TemplateSelectCommand = new RelayCommand(param => this.SelectTemplate());
            IsPnLExporting = true;
            IsBalanceSheetExporting = true;
            IsCashFlowExporting = true;
            IsFundsFlowExporting = true;
            IsFixedAssetScheduleExporting = false;
            IsAssumptionsExporting = false;
            // Without started actuals the variance flags keep their default of false, which
            // matches AreVarianceReportsAvailable disabling them.
            if (_selectedForecast.ActualsStarted)
            {
                IsVariancePnLExporting = true;
                IsVarianceBalanceSheetExporting = true;
                IsVarianceCashFlowExporting = true;
                IsVarianceFundsFlowExporting = true;
            }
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
        }
        public RelayCommand TemplateSelectCommand { get; private set; }
        public override string EnglishName
        {
            get { return "Select Reports"; }
        }
        /// <summary>
        /// Used to Enable or Disable the Variance reports in the UI
        /// </summary>
        public bool AreVarianceReportsAvailable
        {
            // if actuals are started it's true else it's false
            get { return _selectedForecast.ActualsStarted; }
            // Values written through the setter are discarded, so the getter always reflects
            // ActualsStarted.
            set { }
        }

        /// <summary>
        /// The same label is offered by ValidCycles and used as the default in SelectedCycle, so
        /// both must use this one field.
        /// </summary>
        private string _allYears = "All Years";
        /// <summary>
        /// An empty string means no cycle chosen yet, and it triggers the lazy default in the
        /// getter.
        /// </summary>
        private string _selectedCycle="";

        public string SelectedCycle
        {
           
            get
            {
                // Example: a forecast with NumberOfYears 3 gets "All Years", while a one-year
                // forecast gets its first cycle period's label. This needs CyclePeriods to hold at
                // least one period.
                if (_selectedCycle == "")
                {
                    _selectedCycle = _selectedForecast.CyclePeriods[0].Label;
                    if (_selectedForecast.NumberOfYears > 1)
                    {
                        _selectedCycle = _allYears;
                    }
                }

                return _selectedCycle;
            }
            set
            {
               
                // Setting an empty string makes the next read compute the default again.
                _selectedCycle = value; 
            }
        }

        public string SelectedTemplate
        {
            // The template lives in the forecast's Settings, not in this dialog, so a choice made
            // here stays on the forecast after the dialog closes.
            get { return _selectedForecast.Settings.OneTouchPrintTemplate; }
            set
            {
                if (_selectedForecast.Settings.OneTouchPrintTemplate == value)
                    return;
                _selectedForecast.Settings.OneTouchPrintTemplate = value;
                OnPropertyChanged(() => SelectedTemplate);
            }
        }

        private void SelectTemplate()
        {
            try
            {
                // A blank path skips the load test but is still stored, which clears the template.
                // Any exception from picking, trimming or loading goes to the catch block and
                // leaves SelectedTemplate unchanged.
                var template = FileHandler.GetLoadPath("Select Template", FileFilter.EXCEL);
                if (!String.IsNullOrEmpty(template.Trim()))
                {
                    // The workbook is loaded only to prove the file opens as Excel and is then
                    // discarded.
                    Workbook book = Workbook.Load(template);
                }
                SelectedTemplate = template;
            }
            catch (Exception ex)
            {
                DialogFactory.ShowMessageBoxOk("The selected file is not a valid Excel file or the file is in use. \r\n Please check and try again \r\n" + ex.Message, "Selected Template");
            }
        }

        public IEnumerable<string> ValidCycles
        {
            //enumerate all logical periods for this forecast

            get
            {
                // As an iterator this runs again on every enumeration. "All Years" comes first,
                // and only when the forecast spans more than one year.
                IIndex<Period> periods = _selectedForecast.CyclePeriods;
                if (_selectedForecast.NumberOfYears > 1)
                {
                    yield return _allYears;
                }
                foreach (Period period in periods)
                    yield return period.Label;
            }
        }

        private Forecast _selectedForecast;
        private ForecastViewModel _selectedForecastViewModel;
        /// <summary>
        /// Flags without a constructor default, such as departmental P&amp;L and daily cash flow,
        /// start as false.
        /// </summary>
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
        public bool IsConsolidation
        {
            get { return _selectedForecast.IsConsolidation; }
        }

        protected override void OnClosingOk()
        {
            // The list follows the order of these checks, not the order of the checkboxes;
            // associates come before minority interest, and the elimination reports run P&L, cash
            // flow, then balance sheet.
            List<NodeType> oneTouchReportsToPrint = new List<NodeType>();

            if(IsPnLExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ProfitAndLoss);
            }

            if (IsPnLByDepartmentExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ProfitAndLossDepartmental);
            }

            if (IsBalanceSheetExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.BalanceSheet);
            }

            if (IsCashFlowExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.CashFlow);
            }

            if (IsDailyCashFlowExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.DailyCashflow);
            }

            if (IsFundsFlowExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.FundsFlow);
            }

            if (IsFixedAssetScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.FixedAssets);
            }

            if (IsAssumptionsExporting)
            {                
                oneTouchReportsToPrint.Add(NodeType.Assumptions);
            }

            if (IsVariancePnLExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.VarianceProfitAndLoss);
            }

            if (IsVariancePnLByDeparmentExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.VarianceProfitAndLossByDepartment);
            }

            if (IsVarianceBalanceSheetExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.VarianceBalanceSheet);
            }

            if (IsVarianceCashFlowExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.VarianceCashFlow);
            }

            if (IsVarianceFundsFlowExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.VarianceFundsFlow);
            }

            if (IsEmployeeScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.EmployeeBenefits);
            }

            if (IsLoansReceivedScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.LoansReceived);
            }

            if (IsLoansMadeScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.LoansMade);
            }

            if(IsSalesTaxScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.TaxationPurchases);
            }

            if (IsStatsAndRatiosScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.StatsAndRatios);
            }
            if (IsAssociateInterestScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ConsolAssociates);
            }
            if (IsMinorityInterestScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ConsolMinorityInterest);
            }
            if (IsEliminationPnLScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ConsolEliminationsPnL);
            }
            if (IsEliminationCashFlowScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ConsolEliminationsCashFlow);
            }
            if (IsEliminationBalanceSheetScheduleExporting)
            {
                oneTouchReportsToPrint.Add(NodeType.ConsolEliminationsBalanceSheet);
            }

            // This passes the backing field rather than SelectedCycle. The lazy default is present
            // only if the property was read, for example by a binding, or set before OK; otherwise
            // the field is still an empty string.
            MainWindowViewModel.MainWindowVM.ExportAllToExcel(oneTouchReportsToPrint, _selectedCycle,SelectedTemplate);
        }

        protected override void OnClosingCancel()
        {
            // Cancel resets the export flags to false and starts no export.
            IsPnLExporting = false;
            IsPnLByDepartmentExporting = false;
            IsBalanceSheetExporting = false;
            IsCashFlowExporting = false;
            IsFundsFlowExporting = false;
            IsFixedAssetScheduleExporting = false;
            IsAssumptionsExporting = false;
            IsVariancePnLExporting = false;
            IsVariancePnLByDeparmentExporting = false;
            IsVarianceBalanceSheetExporting = false;
            IsVarianceCashFlowExporting = false;
            IsVarianceFundsFlowExporting = false;
            IsEmployeeScheduleExporting = false;
            IsLoansReceivedScheduleExporting = false;
            IsLoansMadeScheduleExporting = false;
            IsStatsAndRatiosScheduleExporting = false;
            IsAssociateInterestScheduleExporting = false;
            IsMinorityInterestScheduleExporting = false;
            IsEliminationBalanceSheetScheduleExporting = false;
            IsEliminationCashFlowScheduleExporting = false;
            IsEliminationPnLScheduleExporting = false;
        }

        protected override void OnNext()
        {
        }
    }
}
