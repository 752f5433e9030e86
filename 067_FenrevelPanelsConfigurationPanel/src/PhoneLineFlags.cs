/*
 * Byte flags for a phone line, where three bits enable features and the 0x08 bit disables dial
 * tone detection.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum PhoneLineFlags : byte {
        AnsMachBypassEnabled = 0x01,
        LineMonitorEnabled = 0x02,
        LineEnabled = 0x04,
        DialToneDetectionDisabled = 0x08
    }
}
