/*
 * Smoke control flag set, where bit 0x0001 treats an off-normal state as supervisory.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SmokeControlFlags : ushort {
        OffNormalIsSupervisory = 0x0001
    }
}
