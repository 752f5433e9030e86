/*
 * Voice system options stored in a ushort, with seven named bits from 0x0001 to 0x0040. For
 * example, VoiceSystemIsDualChannel | MicrophoneUsesChannel2 gives 0x0003.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum VoiceFlags : ushort {
        VoiceSystemIsDualChannel = 0x0001,
        MicrophoneUsesChannel2 = 0x0002,
        ResetAudioPatternAfterPage = 0x0004,
        ResetAudioPatternOnNewEvent = 0x0008,
        EcsIsHigherPriorityThanFire = 0x0010,
        EnableAutoAllCall = 0x0020,
        EnableOverrideChirp = 0x0040
    }
}
