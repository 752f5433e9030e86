/*
 * Byte flags for a message block: bit 0 marks a tone message, and bit 1 marks the tone as
 * synthesized.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum MessageBlockFlags : byte
    {
        MessageIsAToneType = 0x01,
        ToneIsASynthesizedType = 0x02
    }
}
