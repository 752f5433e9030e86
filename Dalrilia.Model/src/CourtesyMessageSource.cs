namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>CourtesyMessageSource values, as the Dalrilia client uses them.</summary>
    public enum CourtesyMessageSource
    {
        BuiltIn,
        CurrentWatermark,
        UseLowestLevelEntityReportHeaderMessage,
        UseRecordEditDialogMessage
    }
}
