namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class DividendRecord : Record
    {
        public DividendRecord(params object[] args)
        {
        }
    }
}
