/*
 * Declares the fixed, byte-packed headers that open the panel's flash records, and the codes they
 * carry, so records can be marshalled to and from raw bytes. pdevice_flash_header embeds
 * flash_header as its first field, so any device record can first be read as a plain header to
 * learn its type and length. Every type and flag code takes its value from the matching PanelFlash
 * library enum rather than spelling out numbers here. The two flag properties each read or write
 * one bit of the device flags word without disturbing the other bits.
 */
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// The 6-byte header in front of every flash record, laid out as 067's FlashHeader: data type,
    /// length of the whole record (header included) and flags, two bytes each, little-endian.
    /// The record type codes are 067's FlashDataType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_header
    {
        /// <summary>
        /// Backed by ushort so the field fills exactly the two bytes of the header's type slot; a
        /// code with no member here still marshals as its raw number.
        /// </summary>
        public enum EnumFlashDataTypes : ushort
        {
            /// <summary>
            /// Each member takes its number from the library enum, so renumbering a record type
            /// there changes it here on rebuild.
            /// </summary>
            FLASH_SW_AND_VERSION_TYPE = FlashDataType.SoftwareAndVersion,
            FLASH_ETHERNET_RECORD_TYPE = FlashDataType.Ethernet,
            FLASH_EMAIL_ACCOUNT_RECORD_TYPE = FlashDataType.EmailAccount,
            FLASH_SYSTEM_OPTIONS_TYPE = FlashDataType.SystemOptions,
            FLASH_USER_PROFILE_RECORD_TYPE = FlashDataType.UserProfile,
            FLASH_ZONE_TYPE = FlashDataType.Zone,
            FLASH_JOB_DETAILS_TYPE = FlashDataType.JobDetails,
            FLASH_ZONE_ASSIGNMENT_POOL_TYPE = FlashDataType.ZoneAssignmentPool,
            FLASH_EMAIL_REPORTING_TYPE = FlashDataType.EmailReporting,
            FLASH_CROSS_ZONE_TYPE = FlashDataType.CrossZone,
            FLASH_EMAIL_REMINDER_TYPE = FlashDataType.EmailReminder,
            FLASH_SMK_CTRL_TYPE = FlashDataType.SmokeControl,
            FLASH_KEYPAD_TYPE = FlashDataType.Keypad,
            FLASH_PWR_SUPPLY_TYPE = FlashDataType.PowerSupply,
            FLASH_SLC_LOOP_TYPE = FlashDataType.SlcLoop,
            FLASH_DIALER_TYPE = FlashDataType.Dialer,
            FLASH_CLASS_A_CARD_TYPE = FlashDataType.ClassACard,
            FLASH_PSN_1000_PWR_SUPPLY_TYPE = FlashDataType.Psn1000PowerSupply,
            FLASH_PFC_6500_PWR_SUPPLY_TYPE = FlashDataType.Pfc6500PowerSupply,
            FLASH_IP_DIALER_TYPE = FlashDataType.IPDialer,
            FLASH_DRV_50_TYPE = FlashDataType.Drv50,
            FLASH_RLY_5_TYPE = FlashDataType.Rly5,
            FLASH_LED_16_TYPE = FlashDataType.Led16,
            FLASH_FCB_1000_TYPE = FlashDataType.Fcb1000,
            FLASH_SPG_1000_TYPE = FlashDataType.Spg1000,
            FLASH_FIB_1000_TYPE = FlashDataType.Fib1000,
            FLASH_PFC_6006_SMP_TYPE = FlashDataType.Pfc6006Smp,
            FLASH_GEN2_SLC_LOOP_TYPE = FlashDataType.Gen2SlcLoop,
            FLASH_MC_1000_HOST_SIDE_TYPE = FlashDataType.Mc1000HostSide,
            FLASH_MC_1000_CLIENT_SIDE_TYPE = FlashDataType.Mc1000ClientSide,
            FLASH_PFC_4064_CONV_TYPE = FlashDataType.Pfc4064Conv,
            FLASH_CONV_IDC_6_TYPE = FlashDataType.Idc6Conv,
            FLASH_BOARD_RELAY_TYPE = FlashDataType.ProgrammableBoardRelay,
            FLASH_OEM_CODE_OPTIONS_TYPE = FlashDataType.OemCodeOptions,
            FLASH_PROGRAMMABLE_EOLS_TYPE = FlashDataType.ProgrammableEols,
            FLASH_NETWORK_DEFINITION_TYPE = FlashDataType.NetworkDefinition,
            FLASH_USER_BUILDING_ACCESS_TYPE = FlashDataType.UserBuildingAccess,
            FLASH_ZONE_BUILDING_REF_TYPE = FlashDataType.ZoneBuildingReference,
            FLASH_NETWORK_ANNUNCIATOR_TYPE = FlashDataType.NetworkAnnunciator,
            FLASH_PSEUDO_POINT_TYPE = FlashDataType.PseudoPoint,
            FLASH_NCE_1000_TYPE = FlashDataType.Nce1000,
            FLASH_DIALER_ACCT_PANEL_MASK_TYPE = FlashDataType.DialerAccountPanelMask,
            FLASH_IP_DIALER_ACCT_PANEL_MASK_TYPE = FlashDataType.IPDialerAccountPanelMask,
            FLASH_NCF_1000_TYPE = FlashDataType.Ncf1000,
            FLASH_TIMER_ZONE_TYPE = FlashDataType.TimerZone,
        }

        /// <summary>
        /// Starts at offset 0; with Pack = 1 there is no padding, so length sits at offset 2 and
        /// flags at offset 4, giving the 6-byte size.
        /// </summary>
        public EnumFlashDataTypes data_type;
        /// <summary>
        /// Because the header is counted, the body is length − 6 bytes, and a length of 6 leaves an
        /// empty body; for the variable records this is what fixes the entry count.
        /// </summary>
        public ushort length;
        public ushort flags;
    }

    /// <summary>
    /// The 31-byte header of a P-Link device record, laid out as 067's PDeviceFlashHeader: the
    /// flash header, device type, P-Link address, a 21-byte ASCII name slot and two bytes of flags.
    /// The device type codes are 067's PLinkDeviceType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct pdevice_flash_header
    {
        /// <summary>
        /// Backed by byte so it fills the single type byte at offset 6, right after the embedded
        /// 6-byte header.
        /// </summary>
        public enum EnumDeviceTypes : byte
        {
            PLINK_LCD_ANNUNCIATOR_2X16_DEV_TYPE = PLinkDeviceType.LcdAnnunciator2X16,
            PLINK_SLC_LOOP_DEV_TYPE = PLinkDeviceType.SlcLoop,
            PLINK_PWR_SUPPLY_DEV_TYPE = PLinkDeviceType.PwrSupply,
            PLINK_CLASS_A_CARD_DEV_TYPE = PLinkDeviceType.ClassACard,
            PLINK_CA_6500_CLASS_A_CARD_DEV_TYPE = PLinkDeviceType.Ca6500ClassACard,
            PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE = PLinkDeviceType.Psn1000PowerSupply,
            PFC6500_INT_POWER_SUPPLY_DEV_TYPE = PLinkDeviceType.Pfc6500IntPowerSupply,
            PLINK_DRV_50_DEV_TYPE = PLinkDeviceType.Drv50,
            PLINK_RLY_5_DEV_TYPE = PLinkDeviceType.Rly5,
            PLINK_LED_16_DEV_TYPE = PLinkDeviceType.Led16,
            PLINK_FCB_1000_DEV_TYPE = PLinkDeviceType.Fcb1000,
            PLINK_SPG_1000_DEV_TYPE = PLinkDeviceType.Spg1000,
            PLINK_GEN2_SLC_LOOP_DEV_TYPE = PLinkDeviceType.Gen2SlcLoop,
            PLINK_MC_1000_HOST_SIDE_DEV_TYPE = PLinkDeviceType.Mc1000HostSide,
            PLINK_MC_1000_CLIENT_SIDE_DEV_TYPE = PLinkDeviceType.Mc1000ClientSide,
            PFC4064_INT_POWER_SUPPLY_DEV_TYPE = PLinkDeviceType.Pfc4064IntPowerSupply,
            PLINK_CONV_IDC_6_DEV_TYPE = PLinkDeviceType.ConvIdc6,
            PLINK_PSEUDO_POINT_DEV_TYPE = PLinkDeviceType.PseudoPoint,
            PLINK_NCE_1000_DEV_TYPE = PLinkDeviceType.Nce1000,
            PLINK_NCF_1000_DEV_TYPE = PLinkDeviceType.Ncf1000,
            PLINK_DIALER_DEV_TYPE = PLinkDeviceType.FenrevelDact,
            PLINK_IP_DIALER_DEV_TYPE = PLinkDeviceType.IPDialer,
            PLINK_FIB_1000_DEV_TYPE = PLinkDeviceType.Fib1000,
        }

        /// <summary>The IP dialer bit of a reporting device's flags (067's Fcb1000HeaderFlags).</summary>
        public enum Enum_IP_DIALER_ENABLED_FLAG : ushort
        {
            NONE = 0,
            IP_DIALER_ENABLED_FLAG = Fcb1000HeaderFlags.IPDialerEnabled,
        }

        /// <summary>
        /// The reporting technology bit of a reporting device's flags: clear is the primary
        /// technology (067's PrimaryReportingTechnology), set the secondary.
        /// </summary>
        public enum Enum_REPORTING_TECHNOLOGY_FLAG : ushort
        {
            MASK_REPORTING_TECHNOLOGY_FLAG = Fcb1000HeaderFlags.PrimaryReportingTechnology,
            SECONDARY_REPORTING_TECHNOLOGY_FLAG = 0x0002,
        }

        /// <summary>
        /// Taken from the library so both sides agree on the name slot's size; changing it moves
        /// flags and every field that follows the header in device records.
        /// </summary>
        public const int NameLength = PDeviceFlashHeader.NameLength;

        /// <summary>
        /// Must stay first: it fills offsets 0 to 5, so the start of a device record reads as an
        /// ordinary flash_header.
        /// </summary>
        public flash_header flash_hdr;
        public EnumDeviceTypes type;
        public byte address;
        /// <summary>
        /// ByValTStr reserves NameLength bytes at offset 8 for a null-terminated ANSI string; when
        /// written out, text longer than NameLength − 1 characters is cut to fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NameLength)]
        public string name;
        /// <summary>
        /// Sits at offset 8 + NameLength (29 with a 21-byte slot) and is separate from
        /// flash_hdr.flags; its bits depend on the device type.
        /// </summary>
        public ushort flags;

        public Enum_IP_DIALER_ENABLED_FLAG IP_DIALER_ENABLED_FLAG
        {
            // Keeps only the IP dialer bit, so the result is NONE when that bit is clear and the
            // enabled member when it is set, whatever the other bits hold.
            get { return (Enum_IP_DIALER_ENABLED_FLAG)(flags & (ushort)Enum_IP_DIALER_ENABLED_FLAG.IP_DIALER_ENABLED_FLAG); }
            // Clears the IP dialer bit, then ORs in the value, so every other bit is kept and
            // assigning NONE simply clears it.
            set { flags = (ushort)((flags & ~(ushort)Enum_IP_DIALER_ENABLED_FLAG.IP_DIALER_ENABLED_FLAG) | (ushort)value); }
        }

        public Enum_REPORTING_TECHNOLOGY_FLAG REPORTING_TECHNOLOGY_FLAG
        {
            // Masks with 0x0002, so the result is 0 when the bit is clear and
            // SECONDARY_REPORTING_TECHNOLOGY_FLAG when it is set; for example, flags 0x0003 read
            // as 0x0002.
            get { return (Enum_REPORTING_TECHNOLOGY_FLAG)(flags & (ushort)Enum_REPORTING_TECHNOLOGY_FLAG.SECONDARY_REPORTING_TECHNOLOGY_FLAG); }
            // Clears bit 0x0002 and ORs in the value, keeping the rest: with flags 0x0003,
            // assigning 0 gives 0x0001 and assigning SECONDARY gives 0x0003.
            set { flags = (ushort)((flags & ~(ushort)Enum_REPORTING_TECHNOLOGY_FLAG.SECONDARY_REPORTING_TECHNOLOGY_FLAG) | (ushort)value); }
        }
    }
}
