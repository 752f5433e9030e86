using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// ReportByPanel is 0, so it is what remains when neither the zone nor the point bit is set.
    /// </summary>
    [Flags]
    public enum DialerTargetFlags : byte
    {
        ReportByPanel = 0x00,
        ReportByZone = 0x01,
        ReportByPoint = 0x02,
        SiaFormat = 0x04,
        ReportTests = 0x08,
        SiaLimitedFormat = 0x10,

        // Names that the DACR report (066) uses: the report type field, and the format (Contact
        // ID when the SIA bit is clear).
        PanelTroubleReportTypeMask = ReportByZone | ReportByPoint,
        Cid = 0x00,
        Sia = SiaFormat,
    }
}
