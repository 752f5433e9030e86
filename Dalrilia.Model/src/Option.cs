namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class Option : ForecastEntity
    {
        public Option(params object[] args)
        {
        }
    }
}
