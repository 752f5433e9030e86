/*
 * Drives a report tab. It picks a frequency, produces one ReportDataViewModel per cycle period
 * plus an optional summary page, and steps through those pages with ShowNextCycle. Page view
 * models are cached by frequency and cycle index, and a null index stands for the summary.
 * _currentIndex is shared: getSelectedIndex seeds it from the main window's export cycle, and
 * ShowNextCycle advances it and switches to the annual summary when the cycle pages run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using System.IO;
using Dalrilia.Model;
using System.Windows;
using Infragistics.Documents.Excel;

namespace Dalrilia.ViewModel
{
    public class ReportViewModel : NodeViewModel<Model.Report>, CloseableTab
    {
        #region Variables
        Frequency _selectedFrequency;
        ReportDataViewModel _selectedReportDataVM;

        bool _hasDoneSummary;
        int _currentIndex;
        #endregion
        public Model.Report Report => ForecastEntity;

        /// <summary>
        /// For Combined budgets, appends the localized budget-type label with the word "Budget"
        /// removed.
        /// </summary>
        public override string Label => Report.BudgetType == BudgetType.Combined ? $"{ base.Label } - { DataAccessLayer.Localization.GetLocalizedLabel(Report.BudgetType).Replace("Budget","") }" : base.Label;

        public IEnumerable<Frequency> ValidFrequencies => Report.ValidFrequencies;

        public Frequency SelectedFrequency
        {
            get
            {
                // Defaults to the first valid frequency, or null when there is none.
                if (_selectedFrequency == null)
                    _selectedFrequency = ValidFrequencies.FirstOrDefault();

                return _selectedFrequency;
            }
            set
            {
                _selectedFrequency = value;
                // Changing frequency re-announces the page list; the cached selected page is left
                // as it was.
                OnPropertyChanged(() => ReportDataVMs);
            }
        }

        public bool CanSelectFrequency => !(Report is VarianceReport) && !(Report is DailyCashFlow);

        public bool IsEnabled
        {
            get
            {
                // These schedule and ratio report types are shown disabled.
                if (Report is EmployeeSchedule || Report is EmployeeSchedule_V1 || Report is ExchangeMovementsSchedule || Report is FixedAssetSchedule || Report is LoansMadeSchedule || Report is LoansReceivedSchedule || Report is SalesTaxSchedule ||  Report is StatisticsAndRatios)
                    return false;

                return true;
            }
        }

        public ReportDataViewModel SelectedReportDataVM
        {
            get
            {
                // The first read builds the page for the cycle selected for export in the main
                // window.
                if (_selectedReportDataVM == null)
                    _selectedReportDataVM = GetReportDataVM(SelectedFrequency, getSelectedIndex());
                return _selectedReportDataVM;
            }
            set
            {
                
                if (_selectedReportDataVM == value)
                    return;

                _selectedReportDataVM = value;
                OnPropertyChanged(() => SelectedReportDataVM);
            }
        }

        public int getSelectedIndex()
        {
            int currentIndex = 0; ;
            ForecastViewModel forecast = MainWindowViewModel.MainWindowVM.SelectedForecastVM;
            
            // Uses the index of the cycle period whose label matches the selected export cycle; if
            // several match, the last wins. With no export cycle the result is 0 and _currentIndex
            // is left unchanged.
            if(forecast.SelectedExportCycle != null)
            {
                foreach(Period list in forecast.Forecast.CyclePeriods)
                {
                    if(list.Label == forecast.SelectedExportCycle.Label)
                    {
                        currentIndex = list.Index;
                        _currentIndex = currentIndex;
                    }
                }
            }
            return currentIndex;
        }

        public bool HasDoneSummary => _hasDoneSummary;

        /// <summary>
        /// True when the next step reaches the summary. With 3 cycle pages, index 1 gives 2 &gt;=
        /// 3, which is false, and index 2 gives 3 &gt;= 3, which is true.
        /// </summary>
        public bool IsNextCycleSummary => (_currentIndex + 1) >= CyclePageCount;

        /// <summary>
        /// Number of per-cycle pages in ReportDataVMs, not counting the summary page.
        /// </summary>
        private int CyclePageCount => Report is VarianceReport ? 1 : (SelectedFrequency != Forecast.CycleFrequency ? Forecast.CyclePeriods.Count() : 0);

        public void ShowNextCycle()
        {
            _currentIndex = _currentIndex + 1;

            // Past the last cycle page the summary is marked done, and non-variance reports switch
            // to Annually, which re-announces the page list.
            if (_currentIndex >= CyclePageCount)
            {
                _hasDoneSummary = true;
                if (!(Report is VarianceReport))
                {
                    SelectedFrequency = Frequency.Annually;
                }
            }
            else
                SelectedReportDataVM = GetReportDataVM(SelectedFrequency, _currentIndex);
        }

        /// <summary>
        /// Keyed by frequency and cycle index; a null index is the summary page.
        /// </summary>
        Dictionary<Tuple<Frequency,int?>,ReportDataViewModel> _dataVMs = new Dictionary<Tuple<Frequency, int?>, ReportDataViewModel>();

        public IEnumerable<ReportDataViewModel> ReportDataVMs
        {
            get
            {
                // Variance reports always have a single page at index 0.
                if (Report is VarianceReport)
                    yield return GetReportDataVM(SelectedFrequency, 0);
                else
                {
                    int count = Forecast.CyclePeriods.Count();
                    // Per-cycle pages appear only when the chosen frequency differs from the
                    // forecast's cycle frequency.
                    if(SelectedFrequency != Forecast.CycleFrequency)
                        for (int cyclePeriodIndex = 0; cyclePeriodIndex < count; cyclePeriodIndex++)
                            yield return GetReportDataVM(SelectedFrequency, cyclePeriodIndex);

                    // The summary page is added at the cycle frequency itself, or when the
                    // frequency is less frequent than monthly and there is more than one cycle.
                    if (SelectedFrequency == Forecast.CycleFrequency || (SelectedFrequency.IsLessFrequentThan(Frequency.Monthly) && count > 1))
                        yield return GetReportDataVM(SelectedFrequency, null);
                }
            }
        }

        /// <summary>
        /// The same page sequence as ReportDataVMs, without the variance-report branch.
        /// </summary>
        public IEnumerable<ReportDataViewModel> ChartDataVMs
        {
            get
            {
                int count = Forecast.CyclePeriods.Count();
                if (SelectedFrequency != Forecast.CycleFrequency)
                    for (int cyclePeriodIndex = 0; cyclePeriodIndex < count; cyclePeriodIndex++)
                        yield return GetReportDataVM(SelectedFrequency, cyclePeriodIndex);

                if (SelectedFrequency == Forecast.CycleFrequency || (SelectedFrequency.IsLessFrequentThan(Frequency.Monthly) && count > 1))
                    yield return GetReportDataVM(SelectedFrequency, null);
            }
        }
        public ReportViewModel(Model.Report report) : base(report)
        {
            
        }

        public void OnClosing()
        {
            // Removes the tab from the forecast's open reports and tells the forecast view model
            // the report list changed.
            ForecastVM.OpenedReportVMs.Remove(this);
            ForecastVM.ReportsChanged();
        }

        ReportDataViewModel GetReportDataVM(Frequency frequency, int? index)
        {
            var dictKey = Tuple.Create(frequency, index);

            // Built once per key; later calls return the cached instance.
            if (!_dataVMs.ContainsKey(dictKey))
                _dataVMs[dictKey] = new ReportDataViewModel(Report, SelectedFrequency, index);

            return _dataVMs[dictKey];
        }

    }
}
