/*
 * Flag set for a network building entry, where bit 0x0001 marks it in use.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum NetworkBuildingFlags : ushort {
        NetworkBuildingInUse = 0x0001
    }
}
