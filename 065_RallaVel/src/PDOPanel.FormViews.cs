/*
 * Adds the grid views of four more device forms. DeviceView makes each one from the shared record
 * list and caches it under its own name, so each form lists records of exactly its one type.
 */
using System.Windows.Data;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        // The device views of the LED-16, FCB-1000, SPG-1000 and FIB-1000 forms.
        public CollectionViewSource CollectionViewSourceDeviceLED16 => DeviceView("LED16", typeof(PDOflash_led_16));
        public CollectionViewSource CollectionViewSourceDeviceFCB1000 => DeviceView("FCB1000", typeof(PDOflash_fcb_1000));
        public CollectionViewSource CollectionViewSourceDeviceSPG1000 => DeviceView("SPG1000", typeof(PDOflash_spg_1000));
        public CollectionViewSource CollectionViewSourceDeviceFIB1000 => DeviceView("FIB1000", typeof(PDOflash_fib_1000));
    }
}
