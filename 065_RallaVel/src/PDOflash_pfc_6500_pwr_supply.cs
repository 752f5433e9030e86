/*
 * Presents a PFC-6500 internal power-supply flash record as an editable device. Header fields such
 * as name, address, type and flags are read and written straight into the wrapped it structure,
 * and Name and Address changes raise PropertyChanged. The constructor sets the device type, flash
 * data type, record length and ten point addresses. The Class A bit setter has no address guard,
 * and the PSN-1000 Class A properties are fixed at 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace RallaVel
{
	internal class PDOflash_pfc_6500_pwr_supply : PDOflash_item<flash_pfc_6500_pwr_supply>, IPDODevice, IPointDevice, INotifyPropertyChanged
	{
		public pdevice_flash_header PDeviceFlashHeader
		{
			get
			{
				return it.pdevice_flash_hdr;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		public PDOflash_pfc_6500_pwr_supply() : this(isGen2: true)
		{
		}

		public PDOflash_pfc_6500_pwr_supply(bool isGen2)
		{
			// initialize the device header and flash data
			it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PFC6500_INT_POWER_SUPPLY_DEV_TYPE;
			it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PFC_6500_PWR_SUPPLY_TYPE;
			// Gen2 uses the marshalled size of the current structure, and older records use the
			// Version1Flash layout size; this value becomes the header's record length.
			it.pdevice_flash_hdr.flash_hdr.length = (ushort)(isGen2 ? Marshal.SizeOf(it) : Marshal.SizeOf(typeof(Version1Flash.flash_pfc_6500_pwr_supplyV1)));
			it.point = new point_data[10];
			// Addresses run from 1, so the ten points get addresses 1 through 10.
			for (int indx = 0; indx < it.point.Length; indx++)
				it.point[indx].address = (byte)(indx + 1);
			// Routes the empty name through PrepDeviceNameString via the setter's normal path.
			this.Name = "";
		}

		public PDOPanel Panel { get; set; }

		#region IPointDevice methods
		public point_data[] point
		{
			get
			{
				return it.point;
			}
			set
			{
				//ignore setting 
			}
		}

		#endregion

		#region IPDODevice methods
		public string Name
		{
			get
			{
				return it.pdevice_flash_hdr.name;
			}

			set
			{
				// The raw value is compared with the stored prepared name, so a value that only
				// matches after preparation is still rewritten.
				if (value == it.pdevice_flash_hdr.name)
					return;

				it.pdevice_flash_hdr.name = DeviceHelpers.PrepDeviceNameString(value);
				NotifyPropertyChanged("Name");
			}
		}

		public string Type
		{
			get
			{
				return Utils.LookupDeviceType(it.pdevice_flash_hdr.type);
			}

			set
			{
				//setting disabled, ignore
			}
		}

		public pdevice_flash_header.EnumDeviceTypes DeviceType
		{
			get
			{
				return it.pdevice_flash_hdr.type;
			}
			set
			{
				it.pdevice_flash_hdr.type = value;
			}
		}

		public byte Address
		{
			get
			{
				return it.pdevice_flash_hdr.address;
			}
			set
			{
				// Captured before the overwrite so HandleDeviceAddressChange receives the old
				// address after the new one is in place.
				byte previousAddress = it.pdevice_flash_hdr.address;

				it.pdevice_flash_hdr.address = value;
				NotifyPropertyChanged("Address");
				DeviceHelpers.HandleDeviceAddressChange(this, previousAddress);
			}
		}

		public ushort Flags
		{
			get
			{
				return it.pdevice_flash_hdr.flags;
			}
			set
			{
				it.pdevice_flash_hdr.flags = value;
			}
		}

		public ushort FlagsClassABit
		{
			get
			{
				return this.GetClassABit();
			}
			set
			{
				// Applied at every address, including 255.
				this.SetClassABit(value);  // use the extension method to set the flag
			}
		}
		#endregion

		#region PSN-1000 Class A parameters
		public int PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG
		{
			get { return 0; }
		}
		public int PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG
		{
			get { return 0; }
		}
		public int PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG
		{
			get { return 0; }
		}

		#endregion
	}
}
