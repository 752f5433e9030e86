namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class LongLiabilityFinanceRecord : Record
    {
        public LongLiabilityFinanceRecord(params object[] args)
        {
        }
    }
}
