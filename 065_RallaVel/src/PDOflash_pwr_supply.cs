/*
 * Presents a generic power-supply flash record with four points as an editable device. Header
 * fields such as name, address, type and flags are read and written straight through the wrapped
 * it structure. Name and Address changes raise PropertyChanged. The constructor initialises the
 * type, flash data type, record length and point addresses, and the PSN-1000 Class A properties
 * always report 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RallaVel
{
	internal class PDOflash_pwr_supply : PDOflash_item<flash_pwr_supply>, IPDODevice, IPointDevice, INotifyPropertyChanged
	{
		public pdevice_flash_header PDeviceFlashHeader
		{
			get
			{
				return it.pdevice_flash_hdr;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		public PDOflash_pwr_supply() : this(isGen2:true)
		{
		}

		public PDOflash_pwr_supply(bool isGen2)
		{
			// initialize the device header and flash data
			it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_PWR_SUPPLY_DEV_TYPE;
			it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PWR_SUPPLY_TYPE;
			// With isGen2 false, the length is taken from the Version1Flash layout instead of the
			// current structure; the parameterless constructor passes true.
			it.pdevice_flash_hdr.flash_hdr.length = (ushort)(isGen2 ? Marshal.SizeOf(it) : Marshal.SizeOf(typeof(Version1Flash.flash_pwr_supplyV1)));
			it.point = new point_data[4];
			// The four points receive addresses 1 through 4.
			for (int indx = 0; indx < it.point.Length; indx++)
				it.point[indx].address = (byte)(indx + 1);
			// Assigning through Name runs PrepDeviceNameString and may raise PropertyChanged,
			// though no handler can be attached yet.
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
				// The previous address is saved so HandleDeviceAddressChange can compare it with
				// the newly stored one.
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
				// Replaces the whole flags word, including the Class A bit that FlagsClassABit
				// reads.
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
				// Unlike the PSN-1000 and PFC-6006 devices, there is no exclusion for address 255.
				this.SetClassABit(value);  // use the extension method to set the flag
			}
		}
		#endregion

		#region PSN-1000 Class A parameters
		public int PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG
		{
			// Fixed at 0 with no setter, because this record has no Class A pair flags.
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
