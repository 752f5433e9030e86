/*
 * Voice zone flag set, where bit 0x0001 connects the zone's audio to channel 2.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum VoiceZoneFlags : ushort {
        AudioConnectedToChannel2 = 0x0001
    }
}
