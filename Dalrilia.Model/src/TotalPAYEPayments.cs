namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class TotalPAYEPayments : ForecastEntity
    {
        public TotalPAYEPayments(params object[] args)
        {
        }
    }
}
