/*
 * Byte codes for zone styles. Standard styles run without gaps from 0x00 to 0x1C, alert styles sit
 * at 0xFA to 0xFD, and gate styles continue from 0x1D to 0x21. Because None, Undefined and Unused
 * all equal 0, ToString on 0 may give any of the three names.
 */
namespace Fenrevel.Panels.Configuration.PanelFlash {
    public enum ZoneStyle : byte {
        Unused = 0x00,
        Alarm = 0x01,
        Supervisory = 0x02,
        PositiveAlarmSequence = 0x03,
        Aux = 0x04,
        Releasing = 0x05,
        Firedrill = 0x06,
        SystemAlarm = 0x07,
        SystemSupervisory = 0x08,
        SystemTrouble = 0x09,
        AlarmSignal = 0x0A,
        Alert = 0x0B,
        Waterflow = 0x0C,
        CoAlarm = 0x0D,
        CoSupervisory = 0x0E,
        SmokeControl = 0x0F,
        Ecs = 0x10,
        RemRst = 0x11,
        Spurt = 0x12,
        AgentRelease = 0x13,
        FireCycle = 0x14,
        Tamper = 0x15,
        LowAirSupervisory = 0x16,
        HighAirSupervisory = 0x17,
        Abort = 0x18,
        LinHeat = 0x19,
        LowAirAlarm = 0x1A,
        ManualDump = 0x1B,
        ComboAlarmSupervisory = 0x1C,

        /// <summary>
        /// The alert styles sit near the top of the byte range, so they stay apart from the low
        /// sequence as it grows; 0xFE and 0xFF are still free.
        /// </summary>
        AlertMedical = 0xFA,
        AlertTornado = 0xFB,
        AlertProcess = 0xFC,
        AlertSecurity = 0xFD,

        // Names and gate styles that the DACR report (066) uses; AlertNormalizer turns a gate
        // zone into the open or close style of its gate point.
        None = Unused,
        Undefined = Unused,
        /// <summary>
        /// The gate styles pick up the numbering at 0x1D, right after ComboAlarmSupervisory, so any
        /// new standard style given 0x1D to 0x21 would alias one of them.
        /// </summary>
        GateZoneStyle = 0x1D,
        SdpOpen = 0x1E,
        SdpClose = 0x1F,
        SmokeControlOpen = 0x20,
        SmokeControlClose = 0x21
    }
}
