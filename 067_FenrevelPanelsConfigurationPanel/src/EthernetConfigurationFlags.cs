/*
 * Ushort flags for Ethernet setup: DHCP, an automatic private address, a user-set alternate
 * address, and a user-set DNS server.
 */
using System;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [Flags]
    public enum EthernetConfigurationFlags : ushort
    {
        DhcpEnabled = 0x0001,

        AutomaticPrivateIPAddress = 0x0002,

        UserConfiguredAlternateIPAddress = 0x0004,

        UserSpecifiedDnsServerAddress = 0x0008
    }
}
