/*
 * Defines two matching device objects, one for the NCF-1000 and one for the NCE-1000, each editing
 * a flash record held in the inherited field it. Each constructor stamps the device and flash data
 * types, stores the record's marshalled size as the flash header length and sets a default name
 * and class B NCE mode. It also turns on DHCP, automatic private addressing and DNS from DHCP
 * through an Ethernet wrapper created on first use. Most properties read and write record fields
 * directly; of the properties, only Name and Address raise PropertyChanged, and Address also
 * passes the previous address to DeviceHelpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows;

using InspectWPPI;


namespace RallaVel
{
    class PDOflash_ncf_1000 : PDOflash_item<flash_ncf_1000>, IPDODevice, INotifyPropertyChanged
    {
        public pdevice_flash_header PDeviceFlashHeader
        {
            get
            {
                return it.pdevice_flash_hdr;
            }
        }


        //constructor
        public PDOflash_ncf_1000()
        {
            // The device type and flash data type together tag the header as an NCF-1000 record.
            it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_NCF_1000_DEV_TYPE;

            it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_NCF_1000_TYPE;
            // The length is the unmanaged size of the whole record as Marshal.SizeOf computes it,
            // cast to ushort. It depends on the record's layout, not on the values just set.
            it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(it);

            // This goes through the Name setter, so the default name passes through
            // DeviceHelpers.PrepDeviceNameString before it is stored; no handler can be attached
            // yet, so the notification goes nowhere.
            Name = "NCF-1000";

            it.ethernet_options.NetBIOS_name = "";

            it.NCE_mode = flash_ncf_1000.Enum_NCE_mode.NCE_MODE_CLASS_B;

            // Reading EthernetWrapperNCF1000 here creates the wrapper around this instance, so it
            // exists from construction on and these three options are applied through it.
            EthernetWrapperNCF1000.DHCP_ENABLED = true;
            EthernetWrapperNCF1000.AUTOMATIC_PRIVATE_IP_ADDRESS = true;
            EthernetWrapperNCF1000.DNS_FROM_DHCP_SERVER = true;

            // Four port speed entries, each starting at the enum's default value of zero.
            it.port_speed = new flash_ncf_1000.Enum_port_speed[4];
        }

        public PDOPanel Panel { get; set; }

        //
        // Events
        //
        public event PropertyChangedEventHandler PropertyChanged;



        //
        // Methods
        //
        public void NotifyPropertyChanged(String info)
        {
            // Raises the event only when a handler is attached; the name passed must match the
            // property for bindings to refresh.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        //................. iPDODevice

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
            // The text is derived from DeviceType through Utils.LookupDeviceType, and the setter
            // discards its value, so Type changes only when DeviceType changes.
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
                // The old address is captured before it is overwritten, so
                // HandleDeviceAddressChange gets the device already at its new address plus the
                // previous address.
                byte oldValue = (it.pdevice_flash_hdr.address);
                it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldValue);
            }
        }

        public UInt16 Flags
        {
            get { return it.pdevice_flash_hdr.flags; }
            set { it.pdevice_flash_hdr.flags = value; }
        }

        public flash_ncf_1000.Enum_NCE_mode NCE_mode
        {
            get { return it.NCE_mode; }
            set { it.NCE_mode = value; }
        }

        public flash_ncf_1000.Enum_configuration configuration
        {
            get { return it.configuration; }
            set { it.configuration = value; }
        }


        private EthernetWrapperNCF1000 _EthernetWrapperNCF1000;
        public EthernetWrapperNCF1000 EthernetWrapperNCF1000
        {
            get
            {
                // The wrapper is created on the first read and then reused, so every access
                // returns the same wrapper bound to this device.
                if (_EthernetWrapperNCF1000 == null)
                {
                    _EthernetWrapperNCF1000 = new EthernetWrapperNCF1000(this);
                }
                return _EthernetWrapperNCF1000;
            }
        }
        private List<EthernetWrapperNCF1000> _EthernetWrapperNCF1000s;
        public List<EthernetWrapperNCF1000> EthernetWrapperNCF1000s
        {
            get
            {
                if (_EthernetWrapperNCF1000s == null)
                {
                    // The list's only element is that same wrapper object, so changes made through
                    // either property are seen through both.
                    _EthernetWrapperNCF1000s = new List<EthernetWrapperNCF1000>() { EthernetWrapperNCF1000 };

                }
                return (_EthernetWrapperNCF1000s);
            }
        }

        public UInt16 FlagsClassABit
        {
            // Always reads as 0 and ignores assignments.
            get { return 0; }
            set { }
        }

    }



}



namespace RallaVel
{
    /// <summary>
    /// Mirrors PDOflash_ncf_1000 member for member over the NCE-1000 flash record. It differs only
    /// in the type constants, the default name, and the record and wrapper types.
    /// </summary>
    class PDOflash_nce_1000 : PDOflash_item<flash_nce_1000>, IPDODevice, INotifyPropertyChanged
    {
        public pdevice_flash_header PDeviceFlashHeader
        {
            get
            {
                return it.pdevice_flash_hdr;
            }
        }

        //constructor
        public PDOflash_nce_1000()
        {
            it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_NCE_1000_DEV_TYPE;

            it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_NCE_1000_TYPE;
            // As in the NCF-1000 class, the length is the marshalled size of the whole NCE-1000
            // record.
            it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(it);

            Name = "NCE-1000";

            it.ethernet_options.NetBIOS_name = "";

            it.NCE_mode = flash_nce_1000.Enum_NCE_mode.NCE_MODE_CLASS_B;

            // The first read of EthernetWrapperNCE1000 builds the wrapper, and the three
            // DHCP-related options are switched on through it.
            EthernetWrapperNCE1000.DHCP_ENABLED = true;
            EthernetWrapperNCE1000.AUTOMATIC_PRIVATE_IP_ADDRESS = true;
            EthernetWrapperNCE1000.DNS_FROM_DHCP_SERVER = true;

            it.port_speed = new flash_nce_1000.Enum_port_speed[4];
        }

        public PDOPanel Panel { get; set; }

        //
        // Events
        //
        public event PropertyChangedEventHandler PropertyChanged;



        //
        // Methods
        //
        public void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        //................. iPDODevice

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
                byte oldValue = (it.pdevice_flash_hdr.address);
                it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, oldValue);
            }
        }

        public UInt16 Flags
        {
            get { return it.pdevice_flash_hdr.flags; }
            set { it.pdevice_flash_hdr.flags = value; }
        }

        public flash_nce_1000.Enum_NCE_mode NCE_mode
        {
            get { return it.NCE_mode; }
            set { it.NCE_mode = value; }
        }


        public flash_nce_1000.Enum_configuration configuration
        {
            get { return it.configuration; }
            set { it.configuration = value; }
        }


        private EthernetWrapperNCE1000 _EthernetWrapperNCE1000;
        public EthernetWrapperNCE1000 EthernetWrapperNCE1000
        {
            get
            {
                if (_EthernetWrapperNCE1000 == null)
                {
                    _EthernetWrapperNCE1000 = new EthernetWrapperNCE1000(this);
                }
                return _EthernetWrapperNCE1000;
            }
        }

        private List<EthernetWrapperNCE1000> _EthernetWrapperNCE1000s;
        public List<EthernetWrapperNCE1000> EthernetWrapperNCE1000s
        {
            get
            {
                if (_EthernetWrapperNCE1000s == null)
                {
                    // The list's only element is the one wrapper instance from
                    // EthernetWrapperNCE1000.
                    _EthernetWrapperNCE1000s = new List<EthernetWrapperNCE1000>() { EthernetWrapperNCE1000 };

                }
                return (_EthernetWrapperNCE1000s);
            }
        }

        public UInt16 FlagsClassABit
        {
            get { return 0; }
            set { }
        }


    }
}
