namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class HotLinkDataSourceExcel
    {
        public HotLinkDataSourceExcel(params object[] args)
        {
        }

        public dynamic ExcelWorkbook { get; set; }

        public dynamic FileName { get; set; }
    }
}
