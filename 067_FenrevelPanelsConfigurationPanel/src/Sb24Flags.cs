/*
 * Four byte flags for Sb24, named _1 to _4 for bits 0x01 to 0x08.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum Sb24Flags : byte {
        _1 = 0x01,
        _2 = 0x02,
        _3 = 0x04,
        _4 = 0x08
    }
}
