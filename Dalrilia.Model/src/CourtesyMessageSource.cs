namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public enum CourtesyMessageSource
    {
        BuiltIn,
        CurrentWatermark,
        UseLowestLevelEntityReportHeaderMessage,
        UseRecordEditDialogMessage
    }
}
