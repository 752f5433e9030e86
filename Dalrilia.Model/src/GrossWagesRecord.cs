namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class GrossWagesRecord : Record
    {
        public GrossWagesRecord(params object[] args)
        {
        }
    }
}
