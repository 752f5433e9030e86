namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class GoodwillParameter : ForecastEntity
    {
        public GoodwillParameter(params object[] args)
        {
        }

        public dynamic ChildAssetValue { get; set; }

        public dynamic ChildCapitalValue { get; set; }

        public dynamic ChildRetainedEarningsValue { get; set; }

        public dynamic GoodwillMonth { get; set; }

        public dynamic GoodwillValue { get; set; }

        public bool IsIncluded { get; set; }

        public dynamic ParentAssetValue { get; set; }

        public Node ParentNode { get; set; }

        public dynamic SourceForecastNodeID { get; set; }
    }
}
