namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>InvoicesAllocationMethod values, as the Dalrilia client uses them.</summary>
    public enum InvoicesAllocationMethod
    {
        InMonthInDaysOutstanding,
        OnDaysOutstanding
    }
}
