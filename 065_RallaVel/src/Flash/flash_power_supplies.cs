using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>The record of the built-in power supply of the smaller panels: the device header and its 4 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pwr_supply
    {
        public const int PointCount = 4;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The record of the PFC-6006 supervised module power supply: the device header and its 8 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pfc_6006_smp
    {
        public const int PointCount = 8;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The record of the PFC-6500 internal power supply: the device header and its 10 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pfc_6500_pwr_supply
    {
        public const int PointCount = 10;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The record of the PFC-4064 conventional circuits: the device header and its 5 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pfc_4064_conv
    {
        public const int PointCount = 5;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The DRV-50 driver module record, laid out as 067's Drv50: the device header and its 54 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_drv_50
    {
        public const int PointCount = Drv50.MaxPointCount;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The RLY-5 relay module record, laid out as 067's Rly5: the device header and its 5 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_rly_5
    {
        public const int PointCount = Rly5.MaxPointCount;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>The LED-16 annunciator record, laid out as 067's Led16: the device header and its 48 points.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_led_16
    {
        public const int PointCount = Led16.MaxPointCount;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }

    /// <summary>
    /// The PSN-1000 power supply record: the device header, whose flags carry the Class A pairing
    /// of its NAC circuits (067's Psn1000HeaderFlags), and its 8 points (NAC 1 to 6, then the two
    /// inputs).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_psn_1000_pwr_supply
    {
        public const int PointCount = 8;

        [Flags]
        public enum Enum_class_flags : ushort
        {
            PSN_1000_PLINK_CLASS_A_ENABLED_FLAG = Psn1000HeaderFlags.PLinkClassAEnabled,
            PSN_1000_NAC_1_2_CLASS_A_ENABLED_FLAG = Psn1000HeaderFlags.NacOneNacTwoClassAEnabled,
            PSN_1000_NAC_3_4_CLASS_A_ENABLED_FLAG = Psn1000HeaderFlags.NacThreeNacFourClassAEnabled,
            PSN_1000_NAC_5_6_CLASS_A_ENABLED_FLAG = Psn1000HeaderFlags.NacFiveNacSizClassAEnabled,
        }

        public enum Enum_PointIndexes
        {
            PSN_1000_NAC_CKT_1_INDEX,
            PSN_1000_NAC_CKT_2_INDEX,
            PSN_1000_NAC_CKT_3_INDEX,
            PSN_1000_NAC_CKT_4_INDEX,
            PSN_1000_NAC_CKT_5_INDEX,
            PSN_1000_NAC_CKT_6_INDEX,
            PSN_1000_INPUT_1_INDEX,
            PSN_1000_INPUT_2_INDEX,
        }

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_data[] point;
    }
}
