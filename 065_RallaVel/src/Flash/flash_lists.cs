using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// The panels that one dialer account reports for, laid out as 067's NetworkDialerPanels: 20
    /// accounts of a 32-byte panel bit mask each. The IP dialer's record has 64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_network_dialer_panel_mask
    {
        public const int AccountCount = 20;
        public const int MaskLength = 32;

        /// <summary>One account's panel bits (067's PanelAssignmentList).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct panel_assignments_array
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaskLength)]
            public byte[] panel_assignments;
        }

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = AccountCount)]
        public panel_assignments_array[] panel_mask;
    }

    /// <summary>The IP dialer's panel masks, laid out as 067's NetworkIPDialerPanels: 64 accounts.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_network_ip_dialer_panel_mask
    {
        public const int AccountCount = 64;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = AccountCount)]
        public flash_network_dialer_panel_mask.panel_assignments_array[] panel_mask;
    }

    /// <summary>The buildings one network zone belongs to, as 067's PanelReference (34 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct panel_reference
    {
        public ushort zone;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] building_reference_mask;
    }

    /// <summary>The zone building reference record: the header, then as many references as its length holds.</summary>
    public struct flash_zone_building_reference
    {
        public flash_header flash_header;
        public panel_reference[] panel_reference_array;
    }

    /// <summary>A network pseudo point, as 067's PseudoPointData (30 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct pseudo_point_data
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string name;
        public ushort zone_number;
        public zone.EnumStyle zone_style;
        public byte panel_id;
        public byte flags;
        public ushort zone_assignment_count;
        public ushort zone_assignment_index;
    }

    /// <summary>The pseudo point record: the device header, then as many pseudo points as its length holds.</summary>
    public struct flash_pseudo_points
    {
        public pdevice_flash_header pdevice_flash_hdr;
        public pseudo_point_data[] pseudo_point;
    }

    /// <summary>One cross zone: two zones that must both alarm (flags: 067's CrossZoneDefinitionFlags).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cross_zone_definition
    {
        public CrossZoneDefinitionFlags flags;
        public ushort first_zone;
        public ushort second_zone;
    }

    /// <summary>The cross zone record: the header and 16 cross zones.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_cross_zone
    {
        public const int CrossZoneCount = 16;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CrossZoneCount)]
        public cross_zone_definition[] cross_zone_list;
    }

    /// <summary>Which OEM codes a panel accepts and may be reprogrammed to (bit masks of 067's OemCode), and the one wanted.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_oem_code_options
    {
        public const int MaskLength = 32;

        public flash_header flash_header;
        public byte desired_oem_code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaskLength)]
        public byte[] allowed_oem_codes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaskLength)]
        public byte[] reprogrammable_oem_codes;
    }

    /// <summary>One programmable relay on the panel board; type is 067's ProgrammableRelayType.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct programmable_relay
    {
        public enum Enum_type : byte
        {
            ALARM_RELAY_CONTROL = ProgrammableRelayType.AlarmRelayControl,
            SUPERVISORY_RELAY_CONTROL = ProgrammableRelayType.SupervisoryRelayControl,
            TROUBLE_RELAY_CONTROL = ProgrammableRelayType.TroubleRelayControl,
            LOW_AC_RELAY_CONTROL = ProgrammableRelayType.LowAcRelayControl,
            WATER_FLOW_RELAY_CONTROL = ProgrammableRelayType.WaterFlowRelayControl,
        }

        public Enum_type type;
    }

    /// <summary>The programmable board relay record: the header and the board's 3 relays.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_prog_board_relays
    {
        public const int RelayCount = 3;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RelayCount)]
        public programmable_relay[] onboard_relay;
    }

    /// <summary>The programmable end-of-line values, laid out as 067's ProgrammableEolValues (586 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_programmable_eol_values
    {
        public const int BodyLength = 586 - 6;

        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    /// <summary>
    /// An SLC loop record: the device header, then as many points as its length holds; a new loop
    /// holds PointCount, as 067's SlcLoop and the older layout's loop do.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_slc_loop
    {
        public const int PointCount = 127;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }
}
