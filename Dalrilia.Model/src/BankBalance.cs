namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class BankBalance : ForecastEntity
    {
        public BankBalance(params object[] args)
        {
        }
    }
}
