/*
 * Adds nothing to its report-data base; the constructor passes report, frequency and period index
 * straight through.
 */
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class AssumptionsReportDataViewModel : ReportDataViewModel
    {
        public AssumptionsReportDataViewModel(Report report, Frequency frequency, int? index) : base(report, frequency, index)
        {
        }
    }
}
