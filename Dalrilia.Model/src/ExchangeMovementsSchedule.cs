namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ExchangeMovementsSchedule : Report
    {
        public ExchangeMovementsSchedule(params object[] args)
        {
        }
    }
}
