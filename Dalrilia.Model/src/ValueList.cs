/*
 * Carries a value list's settings (entry permissions, display format and mask, period range,
 * derivation subtypes) beside the period values that the indexer, Copy and Sum keep; these
 * properties only store what callers set.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ValueList : ForecastEntity
    {
        /// <summary>
        /// The arguments are ignored, so reference-typed properties such as BudgetData and
        /// ValidDerivationSubTypes start null.
        /// </summary>
        public ValueList(params object[] args)
        {
        }

        public ActualsMode ActualsMode { get; set; }

        public bool AllowOpeningEntry { get; set; }

        public bool AllowSetAllEntry { get; set; }

        public bool AllowTotalEntry { get; set; }

        public bool AllowValueEntry { get; set; }

        public bool AllowValueEntryInSettings { get; set; }

        public BudgetData BudgetData { get; set; }

        public int CurrentActualsIndex { get; set; }

        public decimal DefaultValue { get; set; }

        public NodeType DerivationSubType { get; set; }

        public NodeType DerivationSubTypeDisplayFor { get; set; }

        public NodeType DerivationSubTypeDisplayForValueList { get; set; }

        public int EndIndex { get; set; }

        public string Format { get; set; }

        public bool HasOpening { get; set; }

        public bool HasTotal { get; set; }

        public bool IsBalance { get; set; }

        public string Mask { get; set; }

        public string OpeningLabel { get; set; }

        /// <summary>
        /// TempValueList(ValueList) copies StartIndex and EndIndex with the values, so a working
        /// copy keeps the source's period range.
        /// </summary>
        public int StartIndex { get; set; }

        public List<NodeType> ValidDerivationSubTypes { get; set; }
    }
}
