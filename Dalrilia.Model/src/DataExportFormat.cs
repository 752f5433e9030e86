namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>DataExportFormat values, as the Dalrilia client uses them.</summary>
    public enum DataExportFormat
    {
        Daily,
        Label,
        Number
    }
}
