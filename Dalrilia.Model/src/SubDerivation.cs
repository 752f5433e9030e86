namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class SubDerivation : ForecastEntity
    {
        public SubDerivation(params object[] args)
        {
        }

        public dynamic BudgetData { get; set; }

        public dynamic SubDerivationOptions { get; set; }
    }
}
