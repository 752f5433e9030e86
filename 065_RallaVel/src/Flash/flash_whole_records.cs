using System;
using System.Runtime.InteropServices;

namespace RallaVel
{
    // Records that RallaVel reads, keeps and writes back whole: the header, then the rest of the
    // record's bytes as 067's record class of the same name lays them out (067 gives their
    // fields). The keypad, Class A card and IDC-6 records hold their device header only.

    /// <summary>Laid out as 067's Email (178 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_email
    {
        public const int BodyLength = 172;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's EmailReporting (830 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_email_reporting
    {
        public const int BodyLength = 824;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's EmailReminders (4198 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_email_reminders
    {
        public const int BodyLength = 4192;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's JobDetails (375 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_job_details
    {
        public const int BodyLength = 369;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's NetworkDefinition (19888 bytes): ports, then 250 panels and 250 buildings.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_network_definition
    {
        public const int PanelMax = 250, BuildingMax = 250;

        public flash_header flash_header;
        public ushort server_port;
        public ushort client_port;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public ushort[] unused;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PanelMax)]
        public panel_defn[] panel_list;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BuildingMax)]
        public building_defn[] building_list;
    }

    /// <summary>One panel of a network, laid out as 067's PanelDefinition (58 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct panel_defn
    {
        [Flags]
        public enum Enum_flags : ushort
        {
            NW_PANEL_IN_USE_FLAG = 0x0001
        }

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string panel_name;
        public byte building_assignment;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] reporting_mask;
        public Enum_flags flags;
        /// <summary>The panel's static IP address (0 when it has none), as Utils.IPPanelToString reads it.</summary>
        public uint local_ip_copy;
        public ushort reserved;
    }

    /// <summary>One building of a network, laid out as 067's BuildingDefinition (21 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct building_defn
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string building_name;
        public ushort flags;
        public ushort reserved;
    }

    /// <summary>Laid out as 067's NetworkAnnunciator (3654 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_network_annunciator
    {
        public const int BodyLength = 3648;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's UserBuildingAccess (326 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_user_building_access
    {
        public const int BodyLength = 320;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's Dialer (2193 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_dialer
    {
        public const int BodyLength = 2162;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's IPDialer (13985 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_ip_dialer
    {
        public const int BodyLength = 13954;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }




    /// <summary>Laid out as 067's Fib1000 (51 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_fib_1000
    {
        public const int BodyLength = 20;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's Mc1000Host (125 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_mc_1000_host
    {
        public const int BodyLength = 94;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>Laid out as 067's Mc1000Client (48 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_mc_1000_client
    {
        public const int BodyLength = 17;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>The device header only (31 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_keypad
    {
        public pdevice_flash_header pdevice_flash_hdr;
    }

    /// <summary>The device header only (31 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_class_A_card
    {
        public pdevice_flash_header pdevice_flash_hdr;
    }

    /// <summary>The device header only (31 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_conv_idc_6
    {
        public pdevice_flash_header pdevice_flash_hdr;
    }
}
