namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class RetainedEarningsRecord : Record
    {
        public RetainedEarningsRecord(params object[] args)
        {
        }
    }
}
