/*
 * Builds a default dialer account panel-mask flash record. The constructor stamps the header type,
 * sets the header length to the marshalled size of the whole struct and sets the flags. It then
 * gives the mask 20 entries, each with a zeroed 32-byte assignment array.
 */
using System.Linq;
using System.Runtime.InteropServices;
using static RallaVel.flash_network_dialer_panel_mask;

namespace RallaVel
{
    class PDOflash_network_dialer_panel_mask : PDOflash_item<flash_network_dialer_panel_mask>
    {
        public PDOflash_network_dialer_panel_mask()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_DIALER_ACCT_PANEL_MASK_TYPE;
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
            it.flash_header.flags = 32767;

            InitializePanelMask();
        }

        public void InitializePanelMask()
        {
            // The elements are structs, so Select sets the array on each copy, returns that copy,
            // and ToArray collects the copies.
            it.panel_mask = new panel_assignments_array[20].Select((e, n) =>
            {
                e.panel_assignments = new byte[32]; return e;
            }).ToArray();
        }
    };
}
