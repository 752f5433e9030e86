namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class BudgetData : ValueList
    {
        public BudgetData(params object[] args)
        {
        }

        private Derivation derivation;

        /// <summary>How the data's values are derived (as set, else its derivation of its derivation type), which the entry grid reads unchecked.</summary>
        public Derivation Derivation
        {
            get { return derivation ?? GetDerivation(DerivationType); }
            set { derivation = value; }
        }

        public NodeType DerivationType { get; set; }

        private Result result;

        /// <summary>The data's values (as set, else those in the forecast's local currency for its budget).</summary>
        public Result Result
        {
            get { return result ?? (Forecast == null ? null : this[Forecast.LocalCurrency, Forecast.Budget ?? Forecast.CurrentBudget]); }
            set { result = value; }
        }

        public List<NodeType> ValidDerivationTypes { get; set; }

        private Result whatIfResult;

        /// <summary>The data's what-if values (as set, else those in the forecast's local currency for its what-if budget).</summary>
        public Result WhatIfResult
        {
            get { return whatIfResult ?? (Forecast == null || Forecast.CurrentWhatIfBudget == null ? null : this[Forecast.LocalCurrency, Forecast.CurrentWhatIfBudget]); }
            set { whatIfResult = value; }
        }
    }
}
