namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class CapitalReserveRecord : Record
    {
        public CapitalReserveRecord(params object[] args)
        {
        }

        public dynamic CapitalReserves { get; set; }
    }
}
