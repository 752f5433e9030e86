/*
 * Builds and caches the data view models that an assumptions report shows for the selected
 * frequency. ReportDataVMs picks which period entries to yield from the report type, the selected
 * frequency and the forecast's cycle. GetReportDataVm returns one cached instance per frequency
 * and index pair, so enumerating again reuses the same objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class AssumptionsReportViewModel : ReportViewModel
    {
        /// <summary>
        /// Tuple keys compare by value, so an equal frequency and index pair, including a null
        /// index, finds the same cached entry.
        /// </summary>
        private Dictionary<Tuple<Frequency, int?>, AssumptionsReportDataViewModel> _dataVMs = new Dictionary<Tuple<Frequency, int?>, AssumptionsReportDataViewModel>();

        public AssumptionsReportViewModel(AssumptionsReport report) : base(report)
        {
        }

        public IEnumerable<AssumptionsReportDataViewModel> ReportDataVMs
        {
            get
            {
                // base is FS (variance report).
                if (Report is VarianceReport /*1 calculated period*/)
                {
                    // A variance report always gets exactly one entry, at period index 0.
                    yield return GetReportDataVm(SelectedFrequency, 0);
                }
                else
                {
                    // Example: a 12-period cycle viewed at another frequency yields indexes 0 to
                    // 11. A null-index entry follows only if that frequency is less frequent than
                    // monthly. Viewing at the cycle frequency itself yields only the null-index
                    // entry.
                    var periodCount = Forecast.CyclePeriods.Count();

                    // Show period index for each period index.
                    if (SelectedFrequency != Forecast.CycleFrequency)
                    {
                        for (var i = 0; i < periodCount; i++)
                        {
                            yield return GetReportDataVm(SelectedFrequency, i);
                        }
                    }

                    // If viewing Cycle OR the Cycle is at least monthly and there are multiple periods in the cycle.
                    if (SelectedFrequency == Forecast.CycleFrequency || (SelectedFrequency.IsLessFrequentThan(Frequency.Monthly) && periodCount > 1))
                    {
                        yield return GetReportDataVm(SelectedFrequency, null);
                    }
                }
            }
        }

        private AssumptionsReportDataViewModel GetReportDataVm(Frequency frequency, int? index)
        {
            var key = new Tuple<Frequency, int?>(frequency, index);

            if (!_dataVMs.ContainsKey(key))
            {
                _dataVMs[key] = new AssumptionsReportDataViewModel(Report, SelectedFrequency, index);
            }

            return _dataVMs[key];
        }
    }
}
