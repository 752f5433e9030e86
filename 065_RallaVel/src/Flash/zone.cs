using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// One 43-byte zone entry of the zone record, laid out as 067's ZoneData. Style codes are
    /// 067's ZoneStyle in the order of RallaVel's zone style table (ZoneStyleLookup), so
    /// ZTYPE_CO_ALARM holds code 3; several names of one code are aliases, and 0x22 is a code
    /// that 067 does not name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct zone
    {
        public enum EnumStyle : byte
        {
            ZTYPE_ALARM = (byte)ZoneStyle.Alarm,
            ZTYPE_ALERT = (byte)ZoneStyle.Alert,
            ZTYPE_AUX = (byte)ZoneStyle.Aux,
            ZTYPE_CO_ALARM = (byte)ZoneStyle.PositiveAlarmSequence,
            ZTYPE_CO_ALARM_ONLY = (byte)ZoneStyle.CoAlarm,
            ZTYPE_CO_SUPERVISORY = (byte)ZoneStyle.CoSupervisory,
            ZTYPE_DRILL = (byte)ZoneStyle.Firedrill,
            ZTYPE_MANUAL_ALARM = (byte)ZoneStyle.AlarmSignal,
            ZTYPE_POS_ALARM_SEQ = 0x22,
            ZTYPE_RELEASING = (byte)ZoneStyle.Releasing,
            ZTYPE_SMK_CTRL_ZONE = (byte)ZoneStyle.SmokeControl,
            ZTYPE_SMOKE_CONTROL = (byte)ZoneStyle.SmokeControl,
            ZTYPE_SUPERVISORY = (byte)ZoneStyle.Supervisory,
            ZTYPE_SYSTEM_ALARM = (byte)ZoneStyle.SystemAlarm,
            ZTYPE_SYSTEM_FALUT = (byte)ZoneStyle.SystemTrouble,
            ZTYPE_SYSTEM_SUPERVISORY = (byte)ZoneStyle.SystemSupervisory,
            ZTYPE_SYS_SUPERVISORY = (byte)ZoneStyle.SystemSupervisory,
            ZTYPE_WATERFLOW = (byte)ZoneStyle.Waterflow,
        }

        public const int NameLength = 21;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NameLength)]
        public string name;
        public EnumStyle style;
        public AbortSwitchStyle abort_switch_style;
        public ZoneFlags flags;
        public byte alarm_count;
        public byte day_sensitivity;
        public byte night_sensitivity;
        public byte heat_sensitivity;
        public byte combo_heat_sensitivity;
        public ushort predischarge_sec_timer;
        public byte man_rel_predischarge_sec_timer;
        public byte soak_time;
        public ushort auto_silence_timer;
        public ushort auto_unsilence_timer;
        public ushort silence_inhibit_timer;
        public ushort restore_delay_timer;
        public ZoneOutputPattern predischarge_output_pattern;
        public ZoneOutputPattern output_pattern;
    }
}
