namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class LongLiabilityWorkingCapitalRecord : Record
    {
        public LongLiabilityWorkingCapitalRecord(params object[] args)
        {
        }
    }
}
