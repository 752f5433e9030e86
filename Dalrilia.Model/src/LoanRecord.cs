namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class LoanRecord : Record
    {
        public LoanRecord(params object[] args)
        {
        }

        public dynamic LoanBalance { get; set; }
    }
}
