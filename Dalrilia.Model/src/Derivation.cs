namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Derivation : ForecastEntity
    {
        public Derivation(params object[] args)
        {
        }

        public BudgetData BudgetData { get; set; }

        /// <summary>Calculates the record the derivation's data belongs to, and the records that total it.</summary>
        public void Calculate(bool force = false)
        {
            if (BudgetData != null && BudgetData.Record != null)
            {
                BudgetData.Record.CalculateInclDependants(force);
            }
        }

        public void Calculate(Currency currency, Budget budget)
        {
            Calculate(true);
        }

        public List<Option> DerivationOptions { get; set; }

        public bool DisplayResultFirst { get; set; }

        public List<ValueList> Inputs { get; set; }

        public bool allowMultiSelect { get; set; }
    }
}
