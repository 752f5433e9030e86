/*
 * Flag set for a network panel entry, where bit 0x0001 marks it in use.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum NetworkPanelFlags : ushort {
        NetworkPanelInUse = 0x0001
    }
}
