/*
 * Lays out the Ethernet-bearing flash records as byte-packed structs for marshalling, with one
 * ethernet_options block shared by the panel's own Ethernet record and by the FCB-1000, NCE-1000
 * and NCF-1000 card records. Each record begins with a header (flash_header for the panel,
 * pdevice_flash_header for the cards), followed by the Ethernet block and then the card fields and
 * reserved space. Every array and string length is taken from the library's constants, so the
 * marshalled sizes follow its layouts. The NCE and NCF records declare identical nested enums
 * separately, so their values are distinct types and need a cast to move from one to the other.
 */
using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>The Ethernet settings of a panel or network card, laid out as 067's EthernetOptions (51 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct ethernet_options
    {
        /// <summary>
        /// If the block is 51 bytes, as its summary says, this slot takes 17 of them, since the
        /// nine address and flag fields after it add 8 × 4 + 2 = 34.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = EthernetOptions.NetBiosNameLength)]
        public string NetBIOS_name;
        public uint local_ip_address;
        public uint default_gateway;
        public uint subnet_mask;
        /// <summary>
        /// A two-byte field between uints; Pack = 1 leaves it unpadded, so the alternate address
        /// follows directly and is not 4-byte aligned.
        /// </summary>
        public ushort flags;
        public uint alternate_ip_address;
        public uint alternate_default_gateway;
        public uint alternate_subnet_mask;
        public uint preferred_dns_server;
        public uint alternate_dns_server;
    }

    /// <summary>The panel's own Ethernet record, laid out as 067's EthernetId.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_ethernet_id
    {
        public flash_header flash_header;
        public ethernet_options ethernet_options;
        public ushort pc_connection_port;
        public ushort reserved_ushort;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = EthernetId.ReservedSize)]
        public uint[] reserved;

        /// <summary>
        /// Reads and writes the name inside the nested ethernet_options field in place; when called
        /// on a copy of this struct, such as one taken out of a list, the change stays with that
        /// copy.
        /// </summary>
        public string NetBIOS_name
        {
            get { return ethernet_options.NetBIOS_name; }
            set { ethernet_options.NetBIOS_name = value; }
        }
    }

    /// <summary>The FCB-1000 (IP reporting card) record, laid out as 067's Fcb1000.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_fcb_1000
    {
        /// <summary>
        /// The reporting-card bits (IP dialer enabled, reporting technology) live in this header's
        /// flags word and are reached through its properties; the record itself adds only Ethernet
        /// settings and reserved space.
        /// </summary>
        public pdevice_flash_header pdevice_flash_hdr;
        public ethernet_options ethernet_options;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Fcb1000.ReservedSize)]
        public uint[] reserved;
    }

    /// <summary>The NCE-1000 network card record, laid out as 067's Nce1000: mode, port speeds and configuration after the Ethernet settings.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_nce_1000
    {
        public enum Enum_NCE_mode : byte
        {
            NCE_MODE_CLASS_N = NetworkTopology.ClassN,
            NCE_MODE_CLASS_B = NetworkTopology.ClassB,
            NCE_MODE_CLASS_A = NetworkTopology.ClassA,
        }

        public enum Enum_port_speed : byte
        {
            PORT_SPEED_AUTO = PortSpeed.Auto,
            PORT_SPEED_100_FULL_DUPLEX = PortSpeed.T100FullDuplex,
            PORT_SPEED_100_HALF_DUPLEX = PortSpeed.T100HalfDuplex,
            PORT_SPEED_10_FULL_DUPLEX = PortSpeed.T10FullDuplex,
            PORT_SPEED_10_HALF_DUPLEX = PortSpeed.T10HalfDuplex,
        }

        public enum Enum_configuration : byte
        {
            CONFIGURATION_NORMAL = NetworkConfiguration.Normal,
            CONFIGURATION_EXTENDED = NetworkConfiguration.Extended,
        }

        public pdevice_flash_header pdevice_flash_hdr;
        public ethernet_options ethernet_options;
        public Enum_NCE_mode NCE_mode;
        /// <summary>
        /// One byte per port; when a struct is marshalled out, an array whose length differs from
        /// TotalPorts makes the marshalling fail.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Nce1000.TotalPorts)]
        public Enum_port_speed[] port_speed;
        public Enum_configuration configuration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Nce1000.BytesReserved)]
        public byte[] reserved_bytes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Nce1000.UintsReserved)]
        public uint[] reserved;
    }

    /// <summary>The NCF-1000 network card record, laid out as 067's Ncf1000: mode, port speeds and configuration after the Ethernet settings.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_ncf_1000
    {
        /// <summary>
        /// Same members and values as flash_nce_1000's enums, declared again as separate types.
        /// </summary>
        public enum Enum_NCE_mode : byte
        {
            NCE_MODE_CLASS_N = NetworkTopology.ClassN,
            NCE_MODE_CLASS_B = NetworkTopology.ClassB,
            NCE_MODE_CLASS_A = NetworkTopology.ClassA,
        }

        public enum Enum_port_speed : byte
        {
            PORT_SPEED_AUTO = PortSpeed.Auto,
            PORT_SPEED_100_FULL_DUPLEX = PortSpeed.T100FullDuplex,
            PORT_SPEED_100_HALF_DUPLEX = PortSpeed.T100HalfDuplex,
            PORT_SPEED_10_FULL_DUPLEX = PortSpeed.T10FullDuplex,
            PORT_SPEED_10_HALF_DUPLEX = PortSpeed.T10HalfDuplex,
        }

        public enum Enum_configuration : byte
        {
            CONFIGURATION_NORMAL = NetworkConfiguration.Normal,
            CONFIGURATION_EXTENDED = NetworkConfiguration.Extended,
        }

        public pdevice_flash_header pdevice_flash_hdr;
        public ethernet_options ethernet_options;
        public Enum_NCE_mode NCE_mode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Ncf1000.TotalPorts)]
        public Enum_port_speed[] port_speed;
        public Enum_configuration configuration;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Ncf1000.BytesReserved)]
        public byte[] reserved_bytes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Ncf1000.UintsReserved)]
        public uint[] reserved;
    }
}
