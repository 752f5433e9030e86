namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AccruedPrepaidCostsRecord : Record
    {
        public AccruedPrepaidCostsRecord(params object[] args)
        {
        }
    }
}
