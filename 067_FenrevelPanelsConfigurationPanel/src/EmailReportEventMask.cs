/*
 * Byte mask for email reporting: the low four bits pick the event classes, bits 4 and 5 add
 * periodic history and detector status, and bit 6 allows remote access.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum EmailReportEventMask : byte
    {
        ReportAlarms = 0x01,
        ReportTroubles = 0x02,
        ReportSupervisory = 0x04,
        ReportTest = 0x08,

        PeriodicEventHistory = 0x10,
        PeriodicDetectorStatus = 0x20,

        AllowRemoteAccess = 0x40,

        /// <summary>
        /// Events equals 0x0F and HistoryAndStatus equals 0x30, so a whole group can be tested or
        /// set in one operation.
        /// </summary>
        Events = ReportAlarms | ReportTroubles | ReportSupervisory | ReportTest,
        HistoryAndStatus = PeriodicEventHistory | PeriodicDetectorStatus,
    }
}
