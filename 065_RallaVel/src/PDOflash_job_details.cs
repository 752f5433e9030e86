/*
 * Holds the job details record. Its constructor just sets the flash header's data type and record
 * length.
 */
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the job details.</summary>
    internal class PDOflash_job_details : PDOflash_item<flash_job_details>
    {
        public PDOflash_job_details()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_JOB_DETAILS_TYPE;
            // The length is the marshalled size of the whole record, header included.
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
        }
    }
}
