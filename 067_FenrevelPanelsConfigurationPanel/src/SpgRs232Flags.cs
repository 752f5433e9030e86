/*
 * A uint flag set whose only named bit, 0x00000001, enables SPG RS-232 supervision.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SpgRs232Flags : uint {
        SpgRs232Supervision = 0x00000001
    }
}
