/*
 * Ushort delivery options held in bits 7 to 9: include a timestamp, include the MAC address, and
 * use a multi-panel account.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum IPDialerTargetDeliveryFlags : ushort
    {
        IncludeTimeStamp = 0x0080,
        IncludeMacAddress = 0x0100,
        MultiPanelAccount = 0x0200
    }
}
