namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class StockComponentRecord : Record
    {
        public StockComponentRecord(params object[] args)
        {
        }

        public dynamic OrderIndex { get; set; }
    }
}
