namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Currency : ForecastEntity
    {
        public Currency(params object[] args)
        {
        }

        public dynamic Symbol { get; set; }

        public dynamic Tla { get; set; }
    }
}
