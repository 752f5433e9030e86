namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class SubDerivation : ForecastEntity
    {
        public SubDerivation(params object[] args)
        {
        }

        public BudgetData BudgetData { get; set; }

        public List<Option> SubDerivationOptions { get; set; }
    }
}
