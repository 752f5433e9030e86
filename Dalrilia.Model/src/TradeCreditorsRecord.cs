namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class TradeCreditorsRecord : Record
    {
        public TradeCreditorsRecord(params object[] args)
        {
        }
    }
}
