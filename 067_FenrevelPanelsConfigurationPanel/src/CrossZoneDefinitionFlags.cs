/*
 * Byte flags for a cross-zone definition; bit 0 marks it in use, and zero means none.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum CrossZoneDefinitionFlags : byte
    {
        None = 0x00,
        InUse = 0x01
    }
}
