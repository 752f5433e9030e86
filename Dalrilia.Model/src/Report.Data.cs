namespace Dalrilia.Model
{
    using System.Data;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>A report's data for one frequency and period, from the database's report views: its forecast's records of its statement in its budget (else in the forecast's current budget).</summary>
    public partial class Report
    {
        /// <summary>The budget its forecast's report collection made the report for.</summary>
        public Budget Budget { get; set; }

        public DataView this[Frequency frequency, int? index, bool refresh]
        {
            get { return DalriliaDb.GetSectionDataView(ReportType, (Budget ?? Forecast.CurrentBudget).NodeId, frequency.Id, index ?? 0, refresh); }
        }
    }
}
