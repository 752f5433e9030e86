/*
 * Holds the e-mail reporting record. Its constructor sets only the flash header's data type and
 * record length.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of e-mail reporting.</summary>
    internal partial class PDOflash_email_reporting : PDOflash_item<flash_email_reporting>
    {
        public PDOflash_email_reporting()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_EMAIL_REPORTING_TYPE;
            // The record length is the marshalled size of the full struct, header included.
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
