namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>AssetSoldType values, as the Dalrilia client uses them.</summary>
    public enum AssetSoldType
    {
        FORFIXEDAMOUNT,
        NOTSOLD
    }
}
