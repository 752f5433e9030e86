/*
 * Wraps the OEM code options record and maps a single ProtectedMode switch onto the first byte of
 * two 32-byte code arrays and the desired code. Setting true marks mask 2 as allowed, mask 1 as
 * reprogrammable and the desired code as 2; false swaps the masks and sets the desired code to 1.
 * ClearUnusedByteArraysBits keeps only the two defined bits of byte 0 and zeroes the other 31
 * bytes.
 */
namespace RallaVel
{
    internal class PDOflash_oem_code_options: PDOflash_item<flash_oem_code_options>
    {
        private const byte mask_FENREVEL_STANDARD_OEM_CODE = 1;
        private const byte mask_IPA_SPECIFIC_OEM_CODE = 2;
        public PDOflash_oem_code_options()
        {
            // ProtectedMode and ClearUnusedByteArraysBits index into both arrays, so they are
            // created at 32 bytes here.
            this.it.allowed_oem_codes=new byte[32];
            this.it.reprogrammable_oem_codes=new byte[32];
        }
        public bool ProtectedMode
        {
            get
            {
                // Exact comparison: byte 0 holding 3 (both bits set) reads as false, so only a
                // value of exactly 2 counts as protected.
                return this.it.allowed_oem_codes[0] == mask_IPA_SPECIFIC_OEM_CODE; 
            }
            set
            {
                if (value)
                {
                    this.it.allowed_oem_codes[0] = mask_IPA_SPECIFIC_OEM_CODE;
                    this.it.reprogrammable_oem_codes[0] = mask_FENREVEL_STANDARD_OEM_CODE;
                    this.it.desired_oem_code = 2;
                }
                else
                {
                    this.it.allowed_oem_codes[0] = mask_FENREVEL_STANDARD_OEM_CODE;
                    this.it.reprogrammable_oem_codes[0] = mask_IPA_SPECIFIC_OEM_CODE;
                    this.it.desired_oem_code = 1;
                }
            }
        }

        /// <summary>
        /// Makes sure the extended arrays (allowed_oem_codes and reprogrammable_oem_codes) have only the first two bits set.
        /// </summary>
        internal void ClearUnusedByteArraysBits()
        {
            // Example: byte 0 of 0xFF becomes 0x03, and a byte 5 of 0x40 becomes 0.
            for (var b = 0; b < 32; b++)
            {
                if (b == 0)
                {
                    //First byte is different: only the first (least significant) 2 bits are defined (bitmask = 00000011 = 0x03.)
                    this.it.allowed_oem_codes[0] = (byte)(this.it.allowed_oem_codes[0] & 0x03);
                    this.it.reprogrammable_oem_codes[0] = (byte)(this.it.reprogrammable_oem_codes[0] & 0x03);
                }
                else
                {
                    this.it.allowed_oem_codes[b] = 0;
                    this.it.reprogrammable_oem_codes[b] = 0;
                }
            }
        }
    }
}
