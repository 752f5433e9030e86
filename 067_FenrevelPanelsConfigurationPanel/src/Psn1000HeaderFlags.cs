/*
 * Header flags that enable Class A wiring, one bit each from 0x01 to 0x08 for the P-link and the
 * NAC pairs.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash {
    [Flags]
    public enum Psn1000HeaderFlags : ushort {
        PLinkClassAEnabled = 0x01,
        NacOneNacTwoClassAEnabled = 0x02,
        NacThreeNacFourClassAEnabled = 0x04,
        NacFiveNacSizClassAEnabled = 0x08
    }
}
