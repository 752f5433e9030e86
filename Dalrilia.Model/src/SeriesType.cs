namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>SeriesType values, as the Dalrilia client uses them.</summary>
    public enum SeriesType
    {
        Line
    }
}
