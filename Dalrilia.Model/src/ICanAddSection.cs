namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>An entity under which a section can be added.</summary>
    public partial interface ICanAddSection
    {
        ForecastEntity AddSection();
    }
}
