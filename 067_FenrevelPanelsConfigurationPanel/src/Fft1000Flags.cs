/*
 * Ushort flags in which bits 1 to 3 hold a phone expander number: mask with PhoneExpanderMask
 * (0x000E), then shift right by PhoneExpanderShift. For example, 0x0006 gives 3.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum Fft1000Flags : ushort
    {
        UseOnBoardPower = 0x0001,
        PhoneExpanderNumBit1 = 0x0002,
        PhoneExpanderNumBit2 = 0x0004,
        PhoneExpanderNumBit3 = 0x0008,
        PhoneCircuitClass = 0x0010,
        PhoneExpanderMask = PhoneExpanderNumBit1 | PhoneExpanderNumBit2 | PhoneExpanderNumBit3,
        PhoneExpanderShift = 1
    }
}
