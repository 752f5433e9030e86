/*
 * Byte flags for point data, naming five bits from 0x01 to 0x10, so for example Supervisory |
 * ClassAEnabled gives 0x11.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum PointDataFlags : byte {
        Supervisory = 0x01,
        AlarmVerification = 0x02,
        LowTempTrouble = 0x04,
        SlcBlinkDisabled = 0x08,
        ClassAEnabled = 0x10
    }
}
