/*
 * Ushort flags for a distributed amplifier. The low three bits name the backup scheme and bit 3
 * selects the output voltage. Bits 4 through 11 hold one Class A or B select per circuit, from
 * circuit 1 at 0x0010 to circuit 8 at 0x0800.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum DistributedAmpFlags : ushort
    {
        NoBackupScheme = 0x0001,
        InternalBackup = 0x0002,
        ExternalBackup = 0x0004,
        OutputVoltageSelect = 0x0008,
        Circuit1ClassAOrBSelect = 0x0010,
        Circuit2ClassAOrBSelect = 0x0020,
        Circuit3ClassAOrBSelect = 0x0040,
        Circuit4ClassAOrBSelect = 0x0080,
        Circuit5ClassAOrBSelect = 0x0100,
        Circuit6ClassAOrBSelect = 0x0200,
        Circuit7ClassAOrBSelect = 0x0400,
        Circuit8ClassAOrBSelect = 0x0800
    }
}
