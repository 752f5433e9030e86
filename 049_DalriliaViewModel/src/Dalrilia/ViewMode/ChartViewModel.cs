using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Dalrilia.ViewModel;

namespace Dalrilia.ViewMode
{
    /// <summary>
    /// Chart tab of a report; yields one chart data view model per cycle period and/or one for the
    /// whole cycle, depending on the selected frequency.
    /// </summary>
    public class ChartViewModel : ReportViewModel
    {
        /// <summary>
        /// Cache keyed by frequency and period index, where a null index means the whole cycle, so
        /// repeated enumeration reuses the same view models.
        /// </summary>
        private Dictionary<System.Tuple<Frequency, int?>, ChartDataViewModel> _dataVMs = new System.Collections.Generic.Dictionary<System.Tuple<Frequency, int?>, Dalrilia.ViewModel.ChartDataViewModel>();
        public ChartViewModel(ChartReport report) : base(report)
        {
        }

        public IEnumerable<ChartDataViewModel> ReportDataVMs
        {
            get
            {
                // Variance reports always show a single chart for period index 0.
                if (Report is VarianceReport )
                {
                    yield return GetReportDataVm(SelectedFrequency, 0);
                }
                else
                {
                    // Example: with 4 cycle periods and a frequency differing from the cycle
                    // frequency, indices 0 to 3 are yielded.
                    int count = Forecast.CyclePeriods.Count();
                    // if FY we need to show each quarter,
                    // if Q we need to show each month,
                    // if M we don't need to show individual Cycle segments
                    if (SelectedFrequency != Forecast.CycleFrequency)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            yield return GetReportDataVm(SelectedFrequency, i);
                        }
                    }

                    // if FY we don't need to show whole cycle again
                    // if Q we need to show whole cycle,
                    // if M we need to show whole cycle
                    if (SelectedFrequency == Forecast.CycleFrequency ||
                        (SelectedFrequency.IsLessFrequentThan(Frequency.Monthly) && count > 1))
                    {
                        yield return GetReportDataVm(SelectedFrequency, null);
                    }
                }
            }
        }

        private ChartDataViewModel GetReportDataVm(Frequency frequency, int? index)
        {
            Tuple<Frequency, int?> key = new Tuple<Frequency, int?>(frequency, index);
            // The cache key uses the frequency argument, but the view model is built from
            // SelectedFrequency.
            if (!_dataVMs.ContainsKey(key))
            {
                // Report is cast to ChartReport, so a report of any other type throws here.
                _dataVMs[key] = new ChartDataViewModel(Report, SelectedFrequency, index, ((ChartReport) Report).ChartTitle);
            }

            return _dataVMs[key];
        }
    }
}
