namespace Dalrilia.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>ForecastStatus values, as the Dalrilia client uses them.</summary>
    public enum ForecastStatus
    {
        Annual,
        Locked,
        Open,
        Original
    }
}
