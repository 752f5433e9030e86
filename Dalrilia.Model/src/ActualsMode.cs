namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>ActualsMode values, as the Dalrilia client uses them.</summary>
    public enum ActualsMode
    {
        Actual,
        Budget,
        CurrentActuals,
        EditableActuals
    }
}
