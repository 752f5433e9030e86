namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>An employee's gross wages rate for each cycle (the tab shown), as entered.</summary>
    public partial class Employee
    {
        private readonly Dictionary<int, decimal> cycleRates = new Dictionary<int, decimal>();

        public decimal GetDisplayedGrossWagesRate(int cycleIndex)
        {
            decimal rate;
            return cycleRates.TryGetValue(cycleIndex, out rate) ? rate : 0m;
        }

        public void SetCycleRateFromDisplay(int cycleIndex, decimal rate)
        {
            cycleRates[cycleIndex] = rate;
        }
    }
}
