namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>ImportDetailLevel values, as the Dalrilia client uses them.</summary>
    public enum ImportDetailLevel
    {
        CycleTotals,
        DataList,
        RecordDetails,
        RecordList
    }
}
