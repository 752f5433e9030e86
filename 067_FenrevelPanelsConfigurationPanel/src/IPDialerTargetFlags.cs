/*
 * Byte flags in which the low two bits hold the report type: mask with ReportByMask (0x03), where
 * 0 means by panel. Bit 3 adds test reports.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum IPDialerTargetFlags : byte
    {
        ReportByPanel = 0x00,
        ReportByZone = 0x01,
        ReportByPoint = 0x02,
        ReportTests = 0x08,
        ReportByMask = (ReportByPanel | ReportByZone | ReportByPoint),
        PanelTroubleReportTypeMask = ReportByMask
    }
}
