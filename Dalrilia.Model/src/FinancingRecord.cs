namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class FinancingRecord : Record
    {
        public FinancingRecord(params object[] args)
        {
        }

        public dynamic AdvanceBalance { get; set; }
    }
}
