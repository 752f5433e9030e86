/*
 * SPG parallel supervision flags for out-of-paper (0x1) and offline (0x2). Both set gives 0x3.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SpgParallelSupervisionFlags : uint {
        OutOfPaperSupervision = 0x00000001,
        OfflineSupervision = 0x00000002
    }
}
