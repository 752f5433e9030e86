namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>ShowLoanBalances values, as the Dalrilia client uses them.</summary>
    public enum ShowLoanBalances
    {
        AtBeginningInFirstMonth,
        AtBeginningInLastMonth
    }
}
