/*
 * Holds an employee's forecast settings and derives the cumulative bonuses from the bonuses. Most
 * members only keep what they are given. CalculateBonuses rewrites a running total into the
 * cumulative list. NIScheme prefers the scheme found through NISchemeNodeId over the one last set.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Employee : ForecastEntity
    {
        public Employee(params object[] args)
        {
        }

        public decimal Allowance { get; set; }

        public AmendedWages AmendedWages { get; set; }

        public Bonuses Bonuses { get; set; }

        /// <summary>The cumulative bonuses: the bonuses' running total, period by period from the opening.</summary>
        public void CalculateBonuses()
        {
            // The employee's own cumulative list comes first, and the one held by Bonuses is used
            // only when that is null. With no bonuses or no list to write into, nothing changes.
            CumulativeBonuses cumulative = CumulativeBonuses ?? (Bonuses == null ? null : Bonuses.CumulativeBonuses);
            if (Bonuses == null || cumulative == null)
            {
                return;
            }

            cumulative.Values.Clear();
            decimal total = 0m;
            List<int> periods = Bonuses.Values.Keys.OrderBy(p => p).ToList();
            // Walks every period from the lowest to the highest key, gaps included, so the total
            // carries through them. With no keys the loop never runs and the cleared list stays
            // empty. Example: 10, 5 and 0 in periods 1 to 3 give 10, 15 and 15.
            for (int period = periods.Count == 0 ? 0 : periods[0]; periods.Count > 0 && period <= periods[periods.Count - 1]; period++)
            {
                total += Bonuses[period];
                cumulative[period] = total;
            }
        }

        public Commission Commission { get; set; }

        public CumulativeBonuses CumulativeBonuses { get; set; }

        public List<ValueList> DisplayedValueLists { get; set; }

        public int FromPeriodIndex { get; set; }

        public Frequency GrossWagesRateFrequency { get; set; }

        public decimal HoursPerWeek { get; set; }

        private PensionScheme niScheme;

        /// <summary>The employee's national insurance scheme (the one with the chosen node id, else as set).</summary>
        public PensionScheme NIScheme
        {
            get
            {
                Node node = Node.GetNode(NISchemeNodeId);
                // A node that resolves to a pension scheme wins over the field, so a value set
                // here only shows when the id finds none.
                return node != null && node.ForecastEntity is PensionScheme ? (PensionScheme)node.ForecastEntity : niScheme;
            }

            set
            {
                niScheme = value;
            }
        }

        public int? NISchemeNodeId { get; set; }

        public decimal NumberOfEmployees { get; set; }

        public PensionScheme PensionScheme { get; set; }

        public int? PensionSchemeNodeId { get; set; }

        public int ToPeriodIndex { get; set; }

        public List<Frequency> ValidFrequencies { get; set; } = Frequency.ValidPeriodFrequencies;
    }
}
