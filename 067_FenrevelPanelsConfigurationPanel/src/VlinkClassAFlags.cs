/*
 * Class A flags for the two Vlinks, bits 0x01 and 0x02. Both set gives 0x03.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum VlinkClassAFlags : byte {
        Vlink1ClassAFlag = 0x01,
        Vlink2ClassAFlag = 0x02
    }
}
