/*
 * Exposes an SPG-1000 flash record, held in it, as a bindable device. Its properties read and
 * write the header fields (name, type, address, flags) and the settings of a parallel port and an
 * RS-232 port. The constructor stamps the header with the device type, the flash data type and the
 * marshalled record size. It then sets a default name, a parallel off-line time of 60, and serial
 * defaults of 9600 baud, eight data bits, no parity, one stop bit and no flow control. Boolean
 * port properties map to single bits of the flags or function enums through the SetBit overloads.
 * Only Name and Address raise PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RallaVel
{
    internal class PDOflash_spg_1000 : PDOflash_item<flash_spg_1000>, IPDODevice, INotifyPropertyChanged
    {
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

        public PDOflash_spg_1000()
        {
            this.it.pdevice_flash_hdr.type = pdevice_flash_header.EnumDeviceTypes.PLINK_SPG_1000_DEV_TYPE;
            this.it.pdevice_flash_hdr.flash_hdr.data_type = flash_header.EnumFlashDataTypes.FLASH_SPG_1000_TYPE;
            // Marshal.SizeOf measures the unmanaged layout of the whole record, header included,
            // so length follows any change to the struct definition.
            this.it.pdevice_flash_hdr.flash_hdr.length = (ushort)Marshal.SizeOf(this.it);

            this.Name = "SPG-1000";

            // These raw defaults go straight into the port structs, bypassing the wrapper
            // properties below, which return them unchanged.
            this.it.parallel_port.off_line_time = 60;
            this.it.rs232_port.baud = spg_rs232.Enum_baud.SPG_BAUD_9600;
            this.it.rs232_port.data_bits = spg_rs232.Enum_data_bits.SPG_EIGHT_DATA_BITS;
            this.it.rs232_port.flow_control = spg_rs232.Enum_flow_control.SPG_FLOW_CONTROL_NONE;
            this.it.rs232_port.parity = spg_rs232.Enum_parity.SPG_NO_PARITY;
            this.it.rs232_port.stop_bits = spg_rs232.Enum_stop_bits.SPG_ONE_STOP_BIT;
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

        /// <summary>
        /// Sets or clears bit and leaves the other bits unchanged. True ORs it in, and false ANDs
        /// with its complement. For example, destination 0101 with bit 0100 gives 0001 when value
        /// is false, and 0001 gives 0101 when value is true. Enums are value types, so ref is what
        /// lets the change land in the record field passed by the caller rather than in a copy.
        /// </summary>
        public void SetBit(ref spg_parallel.Enum_flags destination, bool value, spg_parallel.Enum_flags bit)
        {
            if (value)
                destination |= bit;
            else
                destination &= ~bit;
        }

        /// <summary>
        /// Same set-or-clear logic as above, for the parallel port function bits.
        /// </summary>
        public void SetBit(ref spg_parallel.Enum_function destination, bool value, spg_parallel.Enum_function bit)
        {
            if (value)
                destination |= bit;
            else
                destination &= ~bit;
        }

        /// <summary>
        /// Same set-or-clear logic, for the RS-232 flags bits.
        /// </summary>
        public void SetBit(ref spg_rs232.Enum_flags destination, bool value, spg_rs232.Enum_flags bit)
        {
            if (value)
                destination |= bit;
            else
                destination &= ~bit;
        }

        /// <summary>
        /// Same set-or-clear logic, for the RS-232 function bits.
        /// </summary>
        public void SetBit(ref spg_rs232.Enum_function destination, bool value, spg_rs232.Enum_function bit)
        {
            if (value)
                destination |= bit;
            else
                destination &= ~bit;
        }

        public bool SPG_PARALLEL_OUT_OF_PAPER_SUPERVISION_FLAG
        {
            get
            {
                // HasFlag is true only when every bit of the argument is set in flags, so extra
                // bits in flags do not affect the result.
                return it.parallel_port.flags.HasFlag(spg_parallel.Enum_flags.SPG_PARALLEL_OUT_OF_PAPER_SUPERVISION_FLAG);
            }
            set
            {
                SetBit(ref it.parallel_port.flags, value, spg_parallel.Enum_flags.SPG_PARALLEL_OUT_OF_PAPER_SUPERVISION_FLAG);
            }
        }

        public bool SPG_PARALLEL_OFF_LINE_SUPERVISION_FLAG
        {
            get
            {
                return it.parallel_port.flags.HasFlag(spg_parallel.Enum_flags.SPG_PARALLEL_OFF_LINE_SUPERVISION_FLAG);
            }
            set
            {
                SetBit(ref it.parallel_port.flags, value, spg_parallel.Enum_flags.SPG_PARALLEL_OFF_LINE_SUPERVISION_FLAG);
            }
        }

        public bool SPG_PARALLEL_EVENT_PRINTING_ENABLED_FLAG
        {
            get
            {
                return it.parallel_port.function.HasFlag(spg_parallel.Enum_function.SPG_PARALLEL_EVENT_PRINTING_ENABLED_FLAG);
            }
            set
            {
                SetBit(ref it.parallel_port.function, value, spg_parallel.Enum_function.SPG_PARALLEL_EVENT_PRINTING_ENABLED_FLAG);
            }
        }

        public ushort Parallel_off_line_time
        {
            get
            {
                return it.parallel_port.off_line_time;
            }
            set
            {
                // Any ushort from 0 to 65535 is stored as given, with no range check.
                it.parallel_port.off_line_time = value;
            }
        }

        public bool SPG_RS232_SUPERVISION_FLAG
        {
            get
            {
                return it.rs232_port.flags.HasFlag(spg_rs232.Enum_flags.SPG_RS232_SUPERVISION_FLAG);
            }
            set
            {
                SetBit(ref it.rs232_port.flags, value, spg_rs232.Enum_flags.SPG_RS232_SUPERVISION_FLAG);
            }
        }

        public ushort Serial_off_line_time
        {
            get
            {
                return it.rs232_port.off_line_time;
            }
            set
            {
                it.rs232_port.off_line_time = value;
            }
        }

        public spg_rs232.Enum_baud Serial_baud
        {
            get
            {
                return it.rs232_port.baud;
            }
            set
            {
                // The enum value is stored as assigned, including values that are not defined
                // members of Enum_baud.
                it.rs232_port.baud = value;
            }
        }

        public spg_rs232.Enum_flow_control Serial_flow_control
        {
            get
            {
                return it.rs232_port.flow_control;
            }
            set
            {
                it.rs232_port.flow_control = value;
            }
        }

        public spg_rs232.Enum_data_bits Serial_data_bits
        {
            get
            {
                return it.rs232_port.data_bits;
            }
            set
            {
                it.rs232_port.data_bits = value;
            }
        }

        public spg_rs232.Enum_parity Serial_parity
        {
            get
            {
                return it.rs232_port.parity;
            }
            set
            {
                it.rs232_port.parity = value;
            }
        }

        public spg_rs232.Enum_stop_bits Serial_stop_bits
        {
            get
            {
                return it.rs232_port.stop_bits;
            }
            set
            {
                it.rs232_port.stop_bits = value;
            }
        }

        public bool SPG_RS232_EVENT_PRINTING_ENABLED_FLAG
        {
            get
            {
                // The masked comparison gives the same result as HasFlag, and is used here for the
                // RS-232 function bits.
                return (it.rs232_port.function & spg_rs232.Enum_function.SPG_RS232_EVENT_PRINTING_ENABLED_FLAG) == spg_rs232.Enum_function.SPG_RS232_EVENT_PRINTING_ENABLED_FLAG;
            }
            set
            {
                SetBit(ref it.rs232_port.function, value, spg_rs232.Enum_function.SPG_RS232_EVENT_PRINTING_ENABLED_FLAG);
            }
        }

        public bool SPG_RS232_EVENTS_PRINTED_AS_XML_FLAG
        {
            get
            {
                return (it.rs232_port.function & spg_rs232.Enum_function.SPG_RS232_EVENTS_PRINTED_AS_XML_FLAG) == spg_rs232.Enum_function.SPG_RS232_EVENTS_PRINTED_AS_XML_FLAG;
            }
            set
            {
                SetBit(ref it.rs232_port.function, value, spg_rs232.Enum_function.SPG_RS232_EVENTS_PRINTED_AS_XML_FLAG);
            }
        }

        /// <summary>
        /// Always reads 0 and ignores writes.
        /// </summary>
        public ushort FlagsClassABit
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
    }
}
