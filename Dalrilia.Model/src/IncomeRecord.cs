namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class IncomeRecord : Record
    {
        public IncomeRecord(params object[] args)
        {
        }
    }
}
