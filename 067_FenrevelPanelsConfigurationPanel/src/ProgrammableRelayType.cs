/*
 * The relay controls are declared as flags, so they can combine. For example, AlarmRelayControl |
 * TroubleRelayControl gives 0x05.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum ProgrammableRelayType : byte {
        AlarmRelayControl = 0x01,
        SupervisoryRelayControl = 0x02,
        TroubleRelayControl = 0x04,
        LowAcRelayControl = 0x08,
        WaterFlowRelayControl = 0x10
    }
}
