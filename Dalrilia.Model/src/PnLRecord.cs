namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class PnLRecord : Record
    {
        public PnLRecord(params object[] args)
        {
        }

        public dynamic NetProfit { get; set; }
    }
}
