namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class HotLinkDataSource : ForecastEntity
    {
        public HotLinkDataSource(params object[] args)
        {
        }

        public string DataSource { get; set; }

        public string FileName { get; set; }

        /// <summary>The kind of source: another forecast here, "Excel" for a workbook.</summary>
        public virtual string HotLinkType
        {
            get { return "Forecast"; }
        }
    }
}
