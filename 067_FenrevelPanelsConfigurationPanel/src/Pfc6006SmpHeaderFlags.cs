/*
 * A ushort flag set whose only named bit, 0x80, enables the auxiliary power reset.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum Pfc6006SmpHeaderFlags : ushort {
        AuxiliaryPowerResetEnabled = 0x80
    }
}
