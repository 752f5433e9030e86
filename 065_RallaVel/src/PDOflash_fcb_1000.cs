/*
 * Exposes an FCB-1000 flash record, held in it, as a bindable device whose properties read and
 * write fields of its pdevice_flash_hdr header. The constructor stamps the header with the device
 * type, the flash data type and the marshalled record size. It then sets a default name and turns
 * on DHCP, automatic private IP and DNS from DHCP through a lazily created EthernetWrapper. Only
 * Name and Address raise PropertyChanged. The two reporting-technology flags and
 * IsSelectedReportingPath map single header fields to booleans for the UI.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;

namespace RallaVel
{
    internal class PDOflash_fcb_1000 : PDOflash_item<flash_fcb_1000>, IPDODevice, IPDOIPReportingDevice, INotifyPropertyChanged
    {
		/// <summary>
		/// Created on first access and then shared, so EthernetWrapper and the one-element
		/// EthernetWrappers list always hand out the same instance.
		/// </summary>
		private EthernetWrapper _EthernetWrapper;
		private List<EthernetWrapper> _EthernetWrappers;

		public pdevice_flash_header PDeviceFlashHeader => it.pdevice_flash_hdr;

		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check matters because the constructor sets Name before any handler can be
        /// attached.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public PDOflash_fcb_1000()
        {
            this.it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_FCB_1000_DEV_TYPE;
            this.it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_FCB_1000_TYPE;
            // Marshal.SizeOf measures the unmanaged layout of the whole record, header included,
            // so length follows any change to the struct definition.
            this.it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(this.it);

            this.Name = "FCB-1000";

            this.it.ethernet_options.NetBIOS_name = "";
            // The first access to EthernetWrapper creates the wrapper here, so these defaults go
            // to the same instance that later reads return.
            this.EthernetWrapper.DHCP_ENABLED = true;
			this.EthernetWrapper.AUTOMATIC_PRIVATE_IP_ADDRESS = true;
			this.EthernetWrapper.DNS_FROM_DHCP_SERVER = true;
		}

		public PDOPanel Panel { get; set; }

        public string Name
        {
            get
            {
                return this.it.pdevice_flash_hdr.name;
            }
            set
            {
                this.it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
                NotifyPropertyChanged("Name");
            }
        }

        public string Type
        {
            get
            {
                return Utils.LookupDeviceType(this.it.pdevice_flash_hdr.type);
            }
            // Assignments are discarded, and the shown text always comes from the header type via
            // Utils.LookupDeviceType.
            set
            {
                // Set within Program Code
            }
        }

        public pdevice_flash_header.EnumDeviceTypes DeviceType
        {
            get
            {
                return this.it.pdevice_flash_hdr.type;
            }
            set
            {
                this.it.pdevice_flash_hdr.type = value;
            }
        }

        public byte Address
        {
            get
            {
                return this.it.pdevice_flash_hdr.address;
            }
            set
            {
                // The old address is captured before it is overwritten, because
                // HandleDeviceAddressChange receives both the device, which now holds the new
                // address, and the previous value. Listeners are notified before that call.
                byte addr = this.it.pdevice_flash_hdr.address;
                this.it.pdevice_flash_hdr.address = value;
                NotifyPropertyChanged("Address");
                DeviceHelpers.HandleDeviceAddressChange(this, addr);
            }
        }

        public ushort Flags
        {
            get
            {
                return this.it.pdevice_flash_hdr.flags;
            }
            set
            {
                this.it.pdevice_flash_hdr.flags = value;
            }
        }

		public EthernetWrapper EthernetWrapper
		{
			get
			{
				if (_EthernetWrapper == null)
				{
					_EthernetWrapper = new EthernetWrapper(this);
				}
				return _EthernetWrapper;
			}
		}

		public List<EthernetWrapper> EthernetWrappers
		{
			get
			{
				if (_EthernetWrappers == null)
				{
					_EthernetWrappers = new List<EthernetWrapper>
				{
					EthernetWrapper
				};
				}
				return _EthernetWrappers;
			}
		}

		public bool PRIMARY_REPORTING_TECHNOLOGY_FLAG
        {
            get
            {
                // Primary and secondary are two views of one header field. Setting primary to
                // false stores the secondary value, and the reverse also holds, so at most one
                // reads true. If the field holds any other value, both read false.
                return it.pdevice_flash_hdr.REPORTING_TECHNOLOGY_FLAG == pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.MASK_REPORTING_TECHNOLOGY_FLAG;
            }
            set
            {
                it.pdevice_flash_hdr.REPORTING_TECHNOLOGY_FLAG = value ? pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.MASK_REPORTING_TECHNOLOGY_FLAG : pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.SECONDARY_REPORTING_TECHNOLOGY_FLAG;
            }
        }

        public bool SECONDARY_REPORTING_TECHNOLOGY_FLAG
        {
            get
            {
                return it.pdevice_flash_hdr.REPORTING_TECHNOLOGY_FLAG == pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.SECONDARY_REPORTING_TECHNOLOGY_FLAG;
            }
            set
            {
                it.pdevice_flash_hdr.REPORTING_TECHNOLOGY_FLAG = value ? pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.SECONDARY_REPORTING_TECHNOLOGY_FLAG : pdevice_flash_header.Enum_REPORTING_TECHNOLOGY_FLAG.MASK_REPORTING_TECHNOLOGY_FLAG;
            }
        }

        public bool IsSelectedReportingPath
        {
            get
            {
                // True stores IP_DIALER_ENABLED_FLAG and false stores NONE, and the getter is true
                // only for the former.
                return it.pdevice_flash_hdr.IP_DIALER_ENABLED_FLAG == pdevice_flash_header.Enum_IP_DIALER_ENABLED_FLAG.IP_DIALER_ENABLED_FLAG;
            }
            set
            {
                it.pdevice_flash_hdr.IP_DIALER_ENABLED_FLAG = value ? pdevice_flash_header.Enum_IP_DIALER_ENABLED_FLAG.IP_DIALER_ENABLED_FLAG : pdevice_flash_header.Enum_IP_DIALER_ENABLED_FLAG.NONE;
            }
        }

        public ushort FlagsClassABit
        {
            get
            {
                // Always reads 0 and ignores writes.
                return 0;
            }
            set
            {
            }
        }
    }
}
