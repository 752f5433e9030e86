namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class MemoDaysPerPeriod : ForecastEntity
    {
        public MemoDaysPerPeriod(params object[] args)
        {
        }
    }
}
