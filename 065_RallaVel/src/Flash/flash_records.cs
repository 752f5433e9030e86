using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>The software and version record, laid out as 067's SoftwareAndVersion: "part number V version".</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_sw_and_version
    {
        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SoftwareAndVersion.ApplicationNameLength)]
        public string app_name;
    }

    /// <summary>One user of the panel, laid out as 067's UserProfile: name, code and access flags (64 bits).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct user_profile
    {
        [Flags]
        public enum Enum_access_flags : ulong
        {
            SYS_FUNC_SYSTEM_RESET = UserProfileAccessFlags.Reset,
            SYS_FUNC_SYSTEM_SILENCE = UserProfileAccessFlags.Silence,
            SYS_FUNC_ACKNOWLEDGE = UserProfileAccessFlags.Acknowledge,
            SYS_FUNC_FIRE_DRILL = UserProfileAccessFlags.FireDrill,
            SYS_FUNC_REVIEW_HISTORY = UserProfileAccessFlags.ReviewHistory,
            SYS_FUNC_ENABLE_DISABLE = UserProfileAccessFlags.EnableDisable,
            SYS_FUNC_SET_DATE_TIME = UserProfileAccessFlags.SetDateTime,
            SYS_FUNC_WALK_TEST = UserProfileAccessFlags.WalkTest,
            SYS_FUNC_TOOLS = UserProfileAccessFlags.Tools,
            SYS_FUNC_PROGRAMMING = UserProfileAccessFlags.Programming,
            SYS_FUNC_DATA_TRANSFER_OPTIONS = UserProfileAccessFlags.DataTransfer,
            SYS_FUNC_PC_CONNECT = UserProfileAccessFlags.PcConnect,
            SYS_FUNC_PC_CONNECT_SUPERVISED = UserProfileAccessFlags.PcConnectSupervised,
        }

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = UserProfile.StandardTextLength)]
        public string user_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = UserProfile.UserCodeLength)]
        public string code;
        public Enum_access_flags access_flags;
    }

    /// <summary>The user profile record, laid out as 067's UserProfiles: the header and 10 profiles.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_user_profiles
    {
        public flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = UserProfiles.MaximumUserProfiles)]
        public user_profile[] profiles;
    }

    /// <summary>
    /// The zone record: the header, then as many zones as its length holds (067's Zone has the same
    /// entries). Read and written entry by entry, since the count varies.
    /// </summary>
    public struct flash_zone
    {
        public flash_header flash_header;
        public zone[] zone;
    }

    /// <summary>
    /// The zone assignment pool: the header, then as many 16-bit zone numbers as its length holds
    /// (067's ZoneAssignmentPool has the same entries). Read and written entry by entry.
    /// </summary>
    public struct flash_zone_asssignment_pool
    {
        public flash_header flash_header;
        public ushort[] zone_pool;
    }
}
