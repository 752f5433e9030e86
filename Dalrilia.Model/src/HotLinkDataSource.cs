namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class HotLinkDataSource : ForecastEntity
    {
        public HotLinkDataSource(params object[] args)
        {
        }

        public dynamic DataSource { get; set; }

        public dynamic FileName { get; set; }
    }
}
