namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AssumptionRecord : Record
    {
        public AssumptionRecord(params object[] args)
        {
        }
    }
}
