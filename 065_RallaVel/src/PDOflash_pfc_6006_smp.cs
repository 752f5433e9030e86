/*
 * Presents a power-supply flash record as an editable device, reading and writing header fields
 * such as name, address, type and flags straight into the wrapped it structure. Name and Address
 * changes raise PropertyChanged. The constructor stamps the device type, flash data type, record
 * length and eight point addresses into that structure before anything else runs. The three
 * PSN-1000 Class A properties are fixed at 0 here.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RallaVel
{
	internal class PDOflash_pfc_6006_smp : PDOflash_item<flash_pfc_6006_smp>, IPDODevice, IPointDevice, INotifyPropertyChanged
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

		public PDOflash_pfc_6006_smp() : this(isGen2: true)
		{
		}

		public PDOflash_pfc_6006_smp(bool isGen2)
		{
			// initialize the device header and flash data
			it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_PWR_SUPPLY_DEV_TYPE;
			it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PWR_SUPPLY_TYPE;
			// Gen2 records store the marshalled size of the whole structure, and older records
			// store the size of the Version1Flash layout; the parameterless constructor chooses
			// Gen2.
			it.pdevice_flash_hdr.flash_hdr.length = (ushort)(isGen2 ? Marshal.SizeOf(it) : Marshal.SizeOf(typeof(Version1Flash.flash_pfc_6006_smpV1)));
			it.point = new point_data[8];
			// Point addresses are 1-based, so the eight points get addresses 1 through 8.
			for (int indx = 0; indx < it.point.Length; indx++)
				it.point[indx].address = (byte)(indx + 1);

			// Going through the setter passes the empty string through PrepDeviceNameString,
			// unless the stored name already equals it.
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
			// The new array is discarded, but elements of the array returned by the getter can
			// still be changed in place.
			set
			{
				// ignore set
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
				// The old address is kept so HandleDeviceAddressChange gets it after the new one
				// is stored; with no equality check, assigning the same address still notifies.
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
				// the class A bit is not set for the device at address 255
				if (this.Address != 255)
					this.SetClassABit(value);  // use the extension method to set the flag
			}
		}
		#endregion

		#region PSN-1000 Class A parameters
		public int PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG
		{
			// Always 0 with no setter, because this device has no storage for the Class A pair
			// flags.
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
