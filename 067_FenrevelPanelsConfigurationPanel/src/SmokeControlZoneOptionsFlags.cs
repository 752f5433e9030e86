/*
 * Per-zone smoke control options; both bits set gives 0x0003.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SmokeControlZoneOptionsFlags : ushort {
        EnableStatusLedTracking = 0x0001,
        AllowMultipleActivations = 0x0002
    }
}
