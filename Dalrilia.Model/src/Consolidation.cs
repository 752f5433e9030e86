namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given; methods are not written.</summary>
    public partial class Consolidation : Forecast
    {
        public Consolidation(params object[] args)
        {
        }

        public dynamic ConsolidationOptions { get; set; }

        public dynamic ForcedRefreshConsolidationValues(params object[] args)
        {
            throw new NotImplementedException();
        }

        public Selection ForecastSelection { get; set; }

        public dynamic GetMinorityInterest(params object[] args)
        {
            throw new NotImplementedException();
        }

        public bool IsCurrencyConvertionNeeded { get; set; }

        public dynamic ReferencedForecasts { get; set; }

        public dynamic RefreshConsolidationValues(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic isForecastValidForConsolidation(params object[] args)
        {
            throw new NotImplementedException();
        }

        public dynamic removeFromConsolidationChecklist(params object[] args)
        {
            throw new NotImplementedException();
        }
    }
}
