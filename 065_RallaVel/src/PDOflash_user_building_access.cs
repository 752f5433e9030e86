/*
 * Builds the users' building access record, setting its header's data type and a length equal to
 * the marshalled size of the whole struct.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the users' building access.</summary>
    internal class PDOflash_user_building_access : PDOflash_item<flash_user_building_access>
    {
        public PDOflash_user_building_access()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_USER_BUILDING_ACCESS_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
