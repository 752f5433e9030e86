namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class StockRecord : Record
    {
        public StockRecord(params object[] args)
        {
        }
    }
}
