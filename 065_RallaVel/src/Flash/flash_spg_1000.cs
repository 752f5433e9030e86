/*
 * Gives the byte layout of the printer gateway record so it can be marshalled field by field: a
 * device header, a parallel port block, an RS-232 port block and a reserved tail. With sequential
 * layout and Pack = 1, fields sit back to back in declaration order with no padding, so each
 * struct's size is the plain sum of its field sizes. Every enum value is taken from a matching 067
 * constant, so the numbers stored are 067's.
 */
using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>The parallel printer port of an SPG-1000, laid out as 067's SpgParallel (10 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct spg_parallel
    {
        /// <summary>
        /// Stored as a 4-byte word; OR-ing both members sets both supervision bits in the one
        /// value.
        /// </summary>
        [Flags]
        public enum Enum_flags : uint
        {
            SPG_PARALLEL_OUT_OF_PAPER_SUPERVISION_FLAG = SpgParallelSupervisionFlags.OutOfPaperSupervision,
            SPG_PARALLEL_OFF_LINE_SUPERVISION_FLAG = SpgParallelSupervisionFlags.OfflineSupervision,
        }

        [Flags]
        public enum Enum_function : uint
        {
            SPG_PARALLEL_EVENT_PRINTING_ENABLED_FLAG = SpgParallelFunction.SpgParallelEventPrintingEnabledFlag,
        }

        /// <summary>
        /// Offsets in the 10-byte block: flags at 0 to 3, off_line_time at 4 and 5, function at 6
        /// to 9. Reordering or retyping a field moves every later offset.
        /// </summary>
        public Enum_flags flags;
        public ushort off_line_time;
        public Enum_function function;
    }

    /// <summary>The RS-232 port of an SPG-1000, laid out as 067's SpgRs232 (15 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct spg_rs232
    {
        [Flags]
        public enum Enum_flags : uint
        {
            SPG_RS232_SUPERVISION_FLAG = SpgRs232Flags.SpgRs232Supervision,
        }

        /// <summary>
        /// Baud, data bits, flow control, stop bits and parity are one-byte enums, so they take
        /// offsets 6 to 10 of the 15-byte block, between the 2-byte off_line_time and the 4-byte
        /// function word.
        /// </summary>
        public enum Enum_baud : byte
        {
            SPG_BAUD_1200 = SpgRs232BaudRate.Baud1200,
            SPG_BAUD_2400 = SpgRs232BaudRate.Baud2400,
            SPG_BAUD_9600 = SpgRs232BaudRate.Baud9600,
            SPG_BAUD_19200 = SpgRs232BaudRate.Baud19200,
            SPG_BAUD_38400 = SpgRs232BaudRate.Baud38400,
            SPG_BAUD_57600 = SpgRs232BaudRate.Baud57600,
            SPG_BAUD_115200 = SpgRs232BaudRate.Baud115200,
        }

        public enum Enum_data_bits : byte
        {
            SPG_SEVEN_DATA_BITS = SpgRs232DataBits.SevenBits,
            SPG_EIGHT_DATA_BITS = SpgRs232DataBits.EightBits,
        }

        public enum Enum_flow_control : byte
        {
            SPG_FLOW_CONTROL_NONE = SpgRs232FlowControl.None,
            SPG_FLOW_CONTROL_HARDWARE = SpgRs232FlowControl.Hardware,
            SPG_FLOW_CONTROL_SOFTWARE = SpgRs232FlowControl.Software,
        }

        public enum Enum_stop_bits : byte
        {
            SPG_ONE_STOP_BIT = SpgRs232StopBits.One,
            SPG_TWO_STOP_BITS = SpgRs232StopBits.Two,
        }

        public enum Enum_parity : byte
        {
            SPG_NO_PARITY = SpgRs232Parity.None,
            SPG_ODD_PARITY = SpgRs232Parity.Odd,
            SPG_EVEN_PARITY = SpgRs232Parity.Even,
        }

        /// <summary>
        /// The four function bits can be combined in the one 4-byte word at offsets 11 to 14.
        /// </summary>
        [Flags]
        public enum Enum_function : uint
        {
            SPG_RS232_EVENT_PRINTING_ENABLED_FLAG = SpgRs232Function.EventPrintingEnabled,
            SPG_RS232_EXAX_ENABLED_FLAG = SpgRs232Function.ExaxEnabled,
            SPG_RS232_AES_SUBSCRIBER_ENABLED_FLAG = SpgRs232Function.AesSubscriberEnabled,
            SPG_RS232_EVENTS_PRINTED_AS_XML_FLAG = SpgRs232Function.EventsPrintedAsXml,
        }

        public Enum_flags flags;
        public ushort off_line_time;
        public Enum_baud baud;
        public Enum_data_bits data_bits;
        public Enum_flow_control flow_control;
        public Enum_stop_bits stop_bits;
        public Enum_parity parity;
        public Enum_function function;
    }

    /// <summary>The SPG-1000 printer gateway record, laid out as 067's Spg1000.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_spg_1000
    {
        /// <summary>
        /// The device header comes first, so the two port blocks follow at fixed offsets after it.
        /// </summary>
        public pdevice_flash_header pdevice_flash_hdr;
        public spg_parallel parallel_port;
        public spg_rs232 rs232_port;
        /// <summary>
        /// The reserved elements are ushorts, so the tail is twice Spg1000.ReservedSize bytes long.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Spg1000.ReservedSize)]
        public ushort[] reserved;
    }
}
