/*
 * Access rights that a user profile grants, held as 64-bit flags. Only the low 13 bits, 0x0001 to
 * 0x1000, are named, so Reset | Silence | Acknowledge gives 0x0007.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum UserProfileAccessFlags : ulong {
        Reset = 0x0001,
        Silence = 0x0002,
        Acknowledge = 0x0004,
        FireDrill = 0x0008,
        ReviewHistory = 0x0010,
        EnableDisable = 0x0020,
        SetDateTime = 0x0040,
        WalkTest = 0x0080,
        Tools = 0x0100,
        Programming = 0x0200,
        DataTransfer = 0x0400,
        PcConnect = 0x0800,
        PcConnectSupervised = 0x1000
    }
}
