namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    public enum ForecastStatus
    {
        Annual,
        Locked,
        Open,
        Original
    }
}
