/*
 * Builds the smoke control record, setting its header's data type and a length equal to the
 * marshalled size of the whole record.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of smoke control.</summary>
    internal class PDOflash_smk_ctrl : PDOflash_item<flash_smk_ctrl>
    {
        public PDOflash_smk_ctrl()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_SMK_CTRL_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
