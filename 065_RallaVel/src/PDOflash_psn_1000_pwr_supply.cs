/*
 * Presents a PSN-1000 power-supply flash record as an editable device with eight named points.
 * Besides the shared header properties, it keeps three Class A pair flags as bits of the header
 * flags word. When a bit actually flips, SetFlagHelper tells the owning Panel which circuit pair
 * changed, so Panel must be assigned before those flags are changed. IsPointClassASlaveCircuit
 * reads the same bits back to mark the second point of each enabled pair.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace RallaVel
{
	internal class PDOflash_psn_1000_pwr_supply : PDOflash_item<flash_psn_1000_pwr_supply>, IPDODevice, IPointDevice, INotifyPropertyChanged, IPointDeviceWithClassASlaveCircuit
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

		public PDOflash_psn_1000_pwr_supply() : this(isGen2: true)
		{
		}

		public PDOflash_psn_1000_pwr_supply(bool isGen2)
		{
			// initialize the device header and flash data
			it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE;
			it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_PSN_1000_PWR_SUPPLY_TYPE;
			// Gen2 records store the marshalled size of the full structure, and older records
			// store the Version1Flash layout size.
			it.pdevice_flash_hdr.flash_hdr.length = (ushort)(isGen2 ? Marshal.SizeOf(it) : Marshal.SizeOf(typeof(Version1Flash.flash_psn_1000_pwr_supplyV1)));
			it.point = new point_data[8];
			for (int indx = 0; indx < it.point.Length; indx++)
				it.point[indx].address = (byte)(indx + 1);
			// Indexes 0 to 5 are the six NAC circuits, paired as 0-1, 2-3 and 4-5, and indexes 6
			// and 7 are the input circuits.
			it.point[0].name = "NAC 1";
			it.point[1].name = "NAC 2";
			it.point[2].name = "NAC 3";
			it.point[3].name = "NAC 4";
			it.point[4].name = "NAC 5";
			it.point[5].name = "NAC 6";
			it.point[6].name = "Input Ckt 1";
			it.point[7].name = "Input Ckt 2";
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

		/// <summary>
		/// Only odd indexes 1, 3 and 5, the second circuit of each pair, can be slaves. For
		/// example, index 3 returns true when the NAC 3/4 flag is 1, and index 2 always returns
		/// false.
		/// </summary>
		public bool IsPointClassASlaveCircuit(int indexDevicePoint)
		{
			bool rtnFlag = false;
			if ((indexDevicePoint == 1) &&
				((this.PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG) != 0))
			{
				rtnFlag = true;
			}
			else if ((indexDevicePoint == 3) &&
				((this.PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG) != 0))
			{
				rtnFlag = true;
			}
			else if ((indexDevicePoint == 5) &&
				((this.PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG) != 0))
			{
				rtnFlag = true;
			}
			return rtnFlag;
		}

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

		/// <summary>
		/// Sets or clears one Class A bit in the header flags and notifies the panel only when that
		/// bit's state changes; assigning a value the bit already holds does nothing further.
		/// </summary>
		private void SetFlagHelper(bool value, flash_psn_1000_pwr_supply.Enum_class_flags flag)
		{
			// determine the previous state
			ushort prevValueOfBit = (ushort)(it.pdevice_flash_hdr.flags & (ushort)flag);

			if (value)
				it.pdevice_flash_hdr.flags |= (ushort)flag;
			else
				it.pdevice_flash_hdr.flags &= (ushort)~(ushort)flag;

			// determine the state of the new operation
			ushort newValueOfBit = (ushort)(it.pdevice_flash_hdr.flags & (ushort)flag);

			if(prevValueOfBit != newValueOfBit)
			{
				// The panel is told the first point of the pair, for example NAC_CKT_3_INDEX for
				// the NAC 3/4 flag; an unlisted flag falls back to NAC_CKT_1_INDEX.
				flash_psn_1000_pwr_supply.Enum_PointIndexes indexDevicePointClassSupply = flash_psn_1000_pwr_supply.Enum_PointIndexes.PSN_1000_NAC_CKT_1_INDEX;

				switch (flag)
				{
					case flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG:
						indexDevicePointClassSupply = flash_psn_1000_pwr_supply.Enum_PointIndexes.PSN_1000_NAC_CKT_1_INDEX;
						break;

					case flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG:
						indexDevicePointClassSupply = flash_psn_1000_pwr_supply.Enum_PointIndexes.PSN_1000_NAC_CKT_3_INDEX;
						break;

					case flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG:
						indexDevicePointClassSupply = flash_psn_1000_pwr_supply.Enum_PointIndexes.PSN_1000_NAC_CKT_5_INDEX;
						break;

					default:
						// ignore
						break;
				}

				// Panel is dereferenced here without a null check, so it must be assigned before a
				// flag change flips a bit.
				this.Panel.CircuitPairClassChanged(this, (int)indexDevicePointClassSupply, value);
			}
		}

		private bool GetFlagHelper(flash_psn_1000_pwr_supply.Enum_class_flags flag)
		{
			// Every bit of the flag must be set for the result to be true.
			bool rtnFlag = ((it.pdevice_flash_hdr.flags & (ushort)flag) == (ushort)flag);

			return rtnFlag;
		}

		#endregion

		#region PSN-1000 Class A parameters
		public int PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG
		{
			get
			{
				// Exposes the bit as 1 or 0; IsPointClassASlaveCircuit tests this property for a
				// nonzero value.
				return (GetFlagHelper(flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG)) ? 1 : 0;
			}
			set
			{
				// Any nonzero int enables the pair, so assigning 5 reads back as 1.
				SetFlagHelper(value != 0 ? true : false, flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG);
			}
		}
		public int PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG
		{
			get
			{
				return (GetFlagHelper(flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG)) ? 1 : 0;
			}
			set
			{
				SetFlagHelper(value != 0 ? true : false, flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG);
			}
		}
		public int PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG
		{
			get
			{
				return (GetFlagHelper(flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG)) ? 1 : 0;
			}
			set
			{
				SetFlagHelper(value != 0 ? true : false, flash_psn_1000_pwr_supply.Enum_class_flags.PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG);
			}
		}
		#endregion
	}
}
