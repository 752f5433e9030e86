/*
 * Byte flags for an audio pattern; only the top bit, 0x80, is defined, and it marks the pattern as
 * used.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum AudioPatternFlags : byte
    {
        Used = 0x80,
    }
}
