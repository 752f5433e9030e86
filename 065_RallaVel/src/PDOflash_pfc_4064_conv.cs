/*
 * Models a PFC4064 internal power supply device record and exposes it through the device and point
 * interfaces. The constructor stamps the header with the device type, the flash data type and the
 * record's marshalled size. It then creates five points with addresses 1 to 5 and names NAC 1 to
 * NAC 5. Name and Address write into the embedded header and raise PropertyChanged. An address
 * change also goes to DeviceHelpers along with the previous value. Flags and DeviceType read and
 * write header fields directly without notification.
 */
namespace RallaVel
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    internal class PDOflash_pfc_4064_conv : PDOflash_item<flash_pfc_4064_conv>, IPDODevice, IPointDevice, INotifyPropertyChanged
    {
        public pdevice_flash_header PDeviceFlashHeader { get { return this.it.pdevice_flash_hdr; } }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public PDOflash_pfc_4064_conv()
            : this(true)
        {
        }

        public PDOflash_pfc_4064_conv(bool isGen2)
        {
            this.it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PFC4064_INT_POWER_SUPPLY_DEV_TYPE;
            this.it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PFC_4064_CONV_TYPE;
            // The length is the unmanaged size of the whole record as marshalled, header included.
            this.it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(this.it);
            this.it.point = new point_data[5];
            for (int j = 0; j < this.it.point.Length; j++)
            {
                // Addresses are 1-based: index 0 gets address 1 and index 4 gets address 5.
                this.it.point[j].address = (byte)(j + 1); // NAC #
            }
            this.it.point[0].name = "NAC 1";
            this.it.point[1].name = "NAC 2";
            this.it.point[2].name = "NAC 3";
            this.it.point[3].name = "NAC 4";
            this.it.point[4].name = "NAC 5";
            // Goes through the Name setter, which rewrites and notifies only when the value
            // differs from the header's current name.
            this.Name = "";
        }

        public PDOPanel Panel { get; set; }

        #region IPointDevice Members
        public point_data[] point
        {
            get { return this.it.point; }
            set { }
        }
        #endregion

        #region IPDODevice Members
        public string Name
        {
            get { return this.it.pdevice_flash_hdr.name; }
            set
            {
                // Compares the raw input with the stored name, which has already been prepared, so
                // an input that differs only before preparation still triggers a rewrite and a
                // notification.
                if (value != this.it.pdevice_flash_hdr.name)
                {
                    this.it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        public string Type
        {
            get { return Utils.LookupDeviceType(this.it.pdevice_flash_hdr.type); }
            set { }
        }

        public pdevice_flash_header.EnumDeviceTypes DeviceType
        {
            get { return this.it.pdevice_flash_hdr.type; }
            set { this.it.pdevice_flash_hdr.type = value; }
        }

        public byte Address
        {
            get { return this.it.pdevice_flash_hdr.address; }
            set
            {
                // The old address is captured before the write so DeviceHelpers receives both this
                // device, now at its new address, and the previous value.
                var oldAddress = this.it.pdevice_flash_hdr.address;
                this.it.pdevice_flash_hdr.address = value;
                // Listeners are notified before DeviceHelpers handles the change.
                this.NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldAddress);
            }
        }

        public ushort Flags
        {
            get { return this.it.pdevice_flash_hdr.flags; }
            set { this.it.pdevice_flash_hdr.flags = value; }
        }

        // NAC 1-6 Flags are one number, Class A Flags are a combination of 4 99_SLC like numbers
        public ushort FlagsClassABit
        {
            // No field backs this value; reads and writes go through GetClassABit and
            // SetClassABit.
            get { return this.GetClassABit(); }
            set { this.SetClassABit(value); }
        }
        public int PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG { get { return 0; } }
        public int PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG { get { return 0; } }
        public int PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG { get { return 0; } }
        #endregion
    }
}
