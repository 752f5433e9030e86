/*
 * Ushort flag bits naming the target devices of a Class A card: Slc is bit 0 and PLink is bit 1.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum ClassACardTargetDevice : ushort
    {
        Slc = 0x0001,
        PLink = 0x0002,
    }
}
