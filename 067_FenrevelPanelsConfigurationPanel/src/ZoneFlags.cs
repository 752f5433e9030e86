/*
 * Zone options packed into one byte, with all eight bits named. For example, Silenceable |
 * Latching gives 0x05.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum ZoneFlags : byte {
        Silenceable = 0x01,
        Local = 0x02,
        Latching = 0x04,
        ManualReleaseAbortAllowed = 0x08,
        HeatsAreRateOfRise = 0x10,
        AlertsAreSilent = 0x20,
        SoakTimerIn6SecUnits = 0x40,
        EcsFireOverride = 0x80
    }
}
