namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>ConsolidationType values, as the Dalrilia client uses them.</summary>
    public enum ConsolidationType
    {
        ByGLCode,
        ByName,
        COMBINE
    }
}
