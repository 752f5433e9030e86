/*
 * Wraps the IP dialer's flash record for the device grids. Construction sets the header's device
 * type, data type, length and a default name. The properties read and write header fields
 * directly. Only Name and Address raise PropertyChanged. An address change is further passed, with
 * the address it replaced, to DeviceHelpers after listeners have been told.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace RallaVel
{
    /// <summary>The record of the IP dialer, with the device members the device grids show.</summary>
    internal partial class PDOflash_ip_dialer : PDOflash_item<flash_ip_dialer>, IPDODevice, INotifyPropertyChanged
    {
        public PDOflash_ip_dialer()
        {
            it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_IP_DIALER_DEV_TYPE;
            it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_IP_DIALER_TYPE;
            // The header length is the marshalled size of the whole record, cast to 16 bits.
            it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(it);
            // Using the setter runs the default name through PrepDeviceNameString, the same as any
            // later edit.
            Name = "IP Dialer";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public PDOPanel Panel { get; set; }

        public pdevice_flash_header PDeviceFlashHeader => it.pdevice_flash_hdr;

        public string Name
        {
            get { return it.pdevice_flash_hdr.name; }
            set
            {
                it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
                NotifyPropertyChanged("Name");
            }
        }

        public string Type
        {
            get { return Utils.LookupDeviceType(it.pdevice_flash_hdr.type); }
            set { }
        }

        public pdevice_flash_header.EnumDeviceTypes DeviceType
        {
            get { return it.pdevice_flash_hdr.type; }
            set { it.pdevice_flash_hdr.type = value; }
        }

        public byte Address
        {
            get { return it.pdevice_flash_hdr.address; }
            set
            {
                // This read must come before the assignment; afterwards the old address would be
                // lost to HandleDeviceAddressChange.
                byte oldValue = it.pdevice_flash_hdr.address;
                it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldValue);
            }
        }

        public ushort Flags
        {
            get { return it.pdevice_flash_hdr.flags; }
            set { it.pdevice_flash_hdr.flags = value; }
        }

        public ushort FlagsClassABit
        {
            get { return this.GetClassABit(); }
            set { this.SetClassABit(value); }
        }
    }
}
