namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>BudgetType values, as the Dalrilia client uses them.</summary>
    public enum BudgetType
    {
        Combined,
        Initial,
        Scenario,
        What
    }
}
