namespace Dalrilia.Model
{
    using System.Data;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>A report's data for one frequency and period, from the database's report views.</summary>
    public partial class Report
    {
        public DataView this[Frequency frequency, int? index, bool refresh]
        {
            get { return DalriliaDb.GetSectionDataView(NodeType, frequency.Id, index ?? 0, refresh); }
        }
    }
}
