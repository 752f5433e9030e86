/*
 * Ushort type codes that tag flash records. 0x0000 means erased and 0xFFFF means blank. The low
 * codes cover options, progress and the software version, codes from 0x0064 cover system-wide
 * records such as zones, email and audio, and codes from 0x00C8 cover device records such as
 * keypads, dialers, cards and amplifiers. Every member has an explicit value, so reordering
 * members leaves the codes unchanged, but editing a value changes the code.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public enum FlashDataType : ushort
    {
        Erased = 0x0000,

        Option = 0x0001,
        Progress = 0x0002,

        SoftwareAndVersion = 0x000A,

        // ReSharper disable InconsistentNaming
        Ethernet = 0x0064,
        MacAddress = 0x0065,
        EmailAccount = 0x0066,
        /// <summary>
        /// No member uses 0x0067, so casting that code to this type yields an unnamed value.
        /// </summary>
        SystemOptions = 0x0068,
        UserProfile = 0x0069,
        Zone = 0x006A,
        JobDetails = 0x006B,
        ZoneAssignmentPool = 0x006C,
        EmailReporting = 0x006D,
        CrossZone = 0x006E,
        TimerZone = 0x006F,
        EmailReminder = 0x0070,
        SmokeControl = 0x0071,
        VoiceZoneOptions = 0x0072,
        AudioPatterns = 0x0073,
        AudioMessages = 0x0074,

        /// <summary>
        /// The device codes start at 0x00C8 (200) and run without gaps up to Fft1000 at 0x00EC.
        /// </summary>
        Keypad = 0x00C8,
        PowerSupply = 0x00C9,
        SlcLoop = 0x00CA,
        Dialer = 0x00CB,
        ClassACard = 0x00CC,
        Psn1000PowerSupply = 0x00CD,
        Pfc6500PowerSupply = 0x00CE,
        IPDialer = 0x00CF,
        Drv50 = 0x00D0,
        Rly5 = 0x00D1,
        Led16 = 0x00D2,
        Fcb1000 = 0x00D3,
        Spg1000 = 0x00D4,
        Fib1000 = 0x00D5,
        Pfc6006Smp = 0x00D6,
        Gen2SlcLoop = 0x00D7,
        Mc1000HostSide = 0x00D8,
        Mc1000ClientSide = 0x00D9,
        Pfc4064Conv = 0x00DA,
        Idc6Conv = 0x00DB,
        ProgrammableBoardRelay = 0x00DC,
        OemCodeOptions = 0x00DD,
        ProgrammableEols = 0x00DE,
        NetworkDefinition = 0x00DF,
        UserBuildingAccess = 0x00E0,
        ZoneBuildingReference = 0x00E1,
        NetworkAnnunciator = 0x00E2,
        PseudoPoint = 0x00E3,
        // ReSharper restore InconsistentNaming
        Nce1000 = 0x00E4,
        DialerAccountPanelMask = 0x00E5,
        IPDialerAccountPanelMask = 0x00E6,
        Ncf1000 = 0x00E7,
        DistributedAmpSingleChannel = 0x00E8,
        DistributedAmpDualChannel = 0x00E9,
        Vm1000 = 0x00EA,
        Rvm1000 = 0x00EB,
        Fft1000 = 0x00EC,

        Blank = 0xFFFF
    }
}
