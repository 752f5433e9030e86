namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Consolidation : Forecast
    {
        public Consolidation(params object[] args)
        {
        }

        public ConsolidationOptions ConsolidationOptions { get; set; } = new ConsolidationOptions();

        public Selection ForecastSelection { get; set; }

        public bool IsCurrencyConvertionNeeded { get; set; }

        private IEnumerable<Node> referencedForecasts;

        /// <summary>The forecasts' nodes the consolidation adds up (as set, else its checklist).</summary>
        public IEnumerable<Node> ReferencedForecasts
        {
            get { return referencedForecasts ?? checklist; }
            set { referencedForecasts = value; }
        }

    }
}
