namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>WeekendPaymentDay values, as the Dalrilia client uses them.</summary>
    public enum WeekendPaymentDay
    {
        DoNotChange,
        PayOnFollowingMonday
    }
}
