/*
 * Holds the e-mail reminder record. Its constructor fills in only the header's data type and
 * length.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the e-mail reminders.</summary>
    internal class PDOflash_email_reminders : PDOflash_item<flash_email_reminders>
    {
        public PDOflash_email_reminders()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_EMAIL_REMINDER_TYPE;
            // The header length is set to the marshalled size of the entire record, cast to 16
            // bits.
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
