using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the panel's Ethernet settings.</summary>
    internal class PDOflash_ethernet_id : PDOflash_item<flash_ethernet_id>
    {
        public PDOflash_ethernet_id()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_ETHERNET_RECORD_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }

        /// <summary>The panel has a fixed address: DHCP is off.</summary>
        public bool StaticIP => (it.ethernet_options.flags & (ushort)Fenrevel.Panels.Configuration.PanelFlash.EthernetConfigurationFlags.DhcpEnabled) == 0;

        /// <summary>The panel's own IP address in dotted form (empty when none is set).</summary>
        public string local_ip => it.ethernet_options.local_ip_address == 0 ? string.Empty : Utils.IPPanelToString(it.ethernet_options.local_ip_address);

        public string NetBIOS_name
        {
            get { return it.NetBIOS_name; }
            set { it.NetBIOS_name = value; }
        }
    }
}
