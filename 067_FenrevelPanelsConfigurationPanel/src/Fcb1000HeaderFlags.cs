/*
 * Ushort header flags in which bit 0 enables the IP dialer; a value with that bit clear equals
 * PrimaryReportingTechnology, which is zero.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum Fcb1000HeaderFlags : ushort
    {
        PrimaryReportingTechnology = 0x0000,
        IPDialerEnabled = 0x0001,
    }
}
