namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public partial class ForecastSettingsData : ValueList
    {
        public ForecastSettingsData(params object[] args)
        {
        }
    }
}
