namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class HotLinkDataSourceExcel : HotLinkDataSource
    {
        public HotLinkDataSourceExcel(params object[] args)
        {
        }

        public dynamic ExcelWorkbook { get; set; }

        public override string HotLinkType
        {
            get { return "Excel"; }
        }
    }
}
