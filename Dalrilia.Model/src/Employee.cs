namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; the methods that throw NotImplementedException are not written (see README).</summary>
    public partial class Employee : ForecastEntity
    {
        public Employee(params object[] args)
        {
        }

        public dynamic Allowance { get; set; }

        public AmendedWages AmendedWages { get; set; }

        public Bonuses Bonuses { get; set; }

        public dynamic CalculateBonuses(params object[] args)
        {
            throw new NotImplementedException();
        }

        public Commission Commission { get; set; }

        public CumulativeBonuses CumulativeBonuses { get; set; }

        public dynamic DisplayedValueLists { get; set; }

        public int FromPeriodIndex { get; set; }

        public dynamic GrossWagesRateFrequency { get; set; }

        public dynamic HoursPerWeek { get; set; }

        public dynamic NIScheme { get; set; }

        public int? NISchemeNodeId { get; set; }

        public dynamic NumberOfEmployees { get; set; }

        public PensionScheme PensionScheme { get; set; }

        public int? PensionSchemeNodeId { get; set; }

        public int ToPeriodIndex { get; set; }

        public dynamic ValidFrequencies { get; set; }
    }
}
