/*
 * Byte mask of the event classes an IP dialer entry reports: alarms, troubles and supervisories.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum IPDialerTableEntryEventMask : byte
    {
        ReportAlarms = 0x01,
        ReportTroubles = 0x02,
        ReportSupervisories = 0x04,
    }
}
