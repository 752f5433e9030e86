/*
 * Uint flags for the fiber module; bit 0, FiberClassA, is the only defined bit.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum Fib1000Flags : uint
    {
        FiberClassA = 0x00000001
    }
}
