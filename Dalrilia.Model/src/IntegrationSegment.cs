namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class IntegrationSegment
    {
        public IntegrationSegment(params object[] args)
        {
        }

        public string DimentionCode { get; set; }

        public bool IsSelected { get; set; }

        public string SegmentCode { get; set; }

        public string SegmentDescription { get; set; }

        public bool Selected { get; set; }

        public ForecastIntegrationSettings Settings { get; set; }
    }
}
