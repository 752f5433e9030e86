/*
 * Builds the network annunciator record, setting its header's data type and taking its length as
 * the marshalled size of the whole record.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the network annunciators.</summary>
    internal class PDOflash_network_annunciator : PDOflash_item<flash_network_annunciator>
    {
        public PDOflash_network_annunciator()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_NETWORK_ANNUNCIATOR_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
