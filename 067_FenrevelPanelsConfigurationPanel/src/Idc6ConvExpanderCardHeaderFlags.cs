/*
 * Ushort flags that enable Class A wiring on input pairs: inputs 1 and 2, inputs 3 and 4, and
 * inputs 5 and 6.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum Idc6ConvExpanderCardHeaderFlags : ushort
    {
        InputOneInputTwoClassAEnabled = 0x0001,
        InputThreeInputFourClassAEnabled = 0x0002,
        InputFiveInputSixClassAEnabled = 0x0004
    }
}
