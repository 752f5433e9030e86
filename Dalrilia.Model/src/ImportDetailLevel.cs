namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public enum ImportDetailLevel
    {
        CycleTotals,
        DataList,
        RecordDetails,
        RecordList
    }
}
