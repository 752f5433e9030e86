namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class GrossPaymentsGrouped : ForecastEntity
    {
        public GrossPaymentsGrouped(params object[] args)
        {
        }
    }
}
