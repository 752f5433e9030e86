/*
 * A uint flag set whose only named bit, 0x00000001, enables SPG parallel event printing.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SpgParallelFunction : uint {
        SpgParallelEventPrintingEnabledFlag = 0x00000001
    }
}
