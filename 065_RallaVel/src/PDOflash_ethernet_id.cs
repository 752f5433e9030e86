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

        public string NetBIOS_name
        {
            get { return it.NetBIOS_name; }
            set { it.NetBIOS_name = value; }
        }
    }
}
