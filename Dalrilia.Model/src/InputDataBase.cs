namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>InputDataBase values, as the Dalrilia client uses them.</summary>
    public enum InputDataBase
    {
        Normal,
        Thousands
    }
}
