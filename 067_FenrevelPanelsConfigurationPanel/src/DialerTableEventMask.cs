/*
 * Byte mask of the event classes a dialer table reports: alarms, troubles and supervisories in the
 * low three bits, plus a top bit, 0x80, named IsActive.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum DialerTableEventMask : byte
    {
        ReportAlarms = 0x01,
        ReportTroubles = 0x02,
        ReportSupervisories = 0x04,
        IsActive = 0x80,
    }
}
