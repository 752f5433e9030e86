namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ForecastRecordsSection : Section
    {
        public ForecastRecordsSection(params object[] args)
        {
        }
    }
}
