namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>DCFrequency values, as the Dalrilia client uses them.</summary>
    public enum DCFrequency
    {
        BiMonthly,
        Fortnightly,
        Weekly
    }
}
