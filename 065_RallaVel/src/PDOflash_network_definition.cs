/*
 * Builds the network definition record, setting its header's data type and taking its length as
 * the marshalled size of the whole record.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the network definition.</summary>
    internal class PDOflash_network_definition : PDOflash_item<flash_network_definition>
    {
        public PDOflash_network_definition()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_NETWORK_DEFINITION_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
