namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class TradeDebtorsRecord : Record
    {
        public TradeDebtorsRecord(params object[] args)
        {
        }
    }
}
