/*
 * Holds the e-mail account record. Construction only marks its data type and sets its length.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the e-mail account.</summary>
    internal class PDOflash_email : PDOflash_item<flash_email>
    {
        public PDOflash_email()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_EMAIL_ACCOUNT_RECORD_TYPE;
            // The length is the marshalled size of the whole record, header included.
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
