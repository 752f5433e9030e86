namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>An entity under which a record can be added.</summary>
    public partial interface ICanAddRecord
    {
        ForecastEntity AddRecord();
    }
}
