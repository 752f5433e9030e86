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

        public Derivation Derivation { get; set; }

        public NodeType DerivationType { get; set; }

        public dynamic Result { get; set; }

        public List<NodeType> ValidDerivationTypes { get; set; }

        public dynamic WhatIfResult { get; set; }
    }
}
