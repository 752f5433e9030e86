namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class AccruedPrepaidIncomeRecord : Record
    {
        public AccruedPrepaidIncomeRecord(params object[] args)
        {
        }
    }
}
