namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; the methods that throw NotImplementedException are not written (see README).</summary>
    public partial class Derivation : ForecastEntity
    {
        public Derivation(params object[] args)
        {
        }

        public BudgetData BudgetData { get; set; }

        public dynamic Calculate(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic DerivationOptions { get; set; }

        public bool DisplayResultFirst { get; set; }

        public dynamic Inputs { get; set; }

        public bool allowMultiSelect { get; set; }
    }
}
