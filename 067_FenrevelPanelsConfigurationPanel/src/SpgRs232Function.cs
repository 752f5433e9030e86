/*
 * SPG RS-232 function flags, four bits from 0x1 to 0x8. For example, EventPrintingEnabled |
 * EventsPrintedAsXml gives 0x9.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum SpgRs232Function : uint {
        EventPrintingEnabled = 0x00000001,
        ExaxEnabled = 0x00000002,
        AesSubscriberEnabled = 0x00000004,
        EventsPrintedAsXml = 0x00000008
    }
}
