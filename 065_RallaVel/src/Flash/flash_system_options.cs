/*
 * Holds the packed structs for the panel's system options record and the small time, date and day
 * values inside it, plus setters that change single bits of its flags word. Sequential layout with
 * Pack = 1 puts each field right after the one before, and CharSet.Ansi with ByValTStr stores each
 * string as a fixed run of one-byte characters. The offset of every field after the leading 067
 * part depends on the sizes of all fields before it.
 */
using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>An hour and minute, as 067's TimeOfDay.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct time_of_day
    {
        /// <summary>
        /// Two bytes, hour then minutes; no range is checked here, so any byte value can be stored.
        /// </summary>
        public byte hour;
        public byte minutes;
    }

    /// <summary>A month and day of month, as 067's Date.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct date
    {
        /// <summary>
        /// C# forbids a member with the same name as its enclosing type, so the day of month cannot
        /// be called date inside struct date.
        /// </summary>
        public byte month;
        public byte _date;
    }

    /// <summary>A daylight-saving change, as 067's DstDate: month, which Sunday, day of week and hour.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct dst_date
    {
        /// <summary>
        /// Four one-byte fields in this order; dst_start and dst_end each take four bytes of the
        /// record.
        /// </summary>
        public byte month;
        public byte day;
        public byte day_of_week;
        public byte hour;
    }

    /// <summary>Day bits of a work week, as 067's DayOfWeek.</summary>
    [Flags]
    public enum enum_DOWBits : byte
    {
        /// <summary>
        /// The full namespace is needed because the using System directive also brings in
        /// System.DayOfWeek, which would make a bare DayOfWeek ambiguous.
        /// </summary>
        Sunday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Sunday,
        Monday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Monday,
        Tuesday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Tuesday,
        Wednesday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Wednesday,
        Thursday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Thursday,
        Friday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Friday,
        Saturday = Fenrevel.Panels.Configuration.PanelFlash.DayOfWeek.Saturday,
    }

    /// <summary>
    /// The system options record. It begins as 067's SystemOptions (header, 41-byte panel name,
    /// panel id, the SystemOptionFlags word), which is what 067 and the DACR report read; the
    /// panel-wide settings that RallaVel edits follow, with the text lengths of 067's Gen1
    /// SystemOptions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_system_options
    {
        /// <summary>
        /// Sizes holiday_schedule: 50 entries of 2 bytes each make 100 bytes.
        /// </summary>
        public const int HolidayCount = 50;
        /// <summary>
        /// Both lengths are ANSI ByValTStr buffer sizes; the marshaller keeps the last byte for the
        /// terminating NUL, so at most 40 and 16 characters survive a write.
        /// </summary>
        public const int TextLength = 41;
        public const int IdleMessageLength = 17;

        [Flags]
        public enum Enum_sys_flags : ushort
        {
            SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE = SystemFlags.EnableSntp,
        }

        public flash_header flash_header;
        /// <summary>
        /// Its width comes from 067's SystemOptions.PanelNameLength rather than TextLength.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SystemOptions.PanelNameLength)]
        public string panel_name;
        public byte my_panel_id;
        /// <summary>SystemOptionFlags bits; bits 11 to 15 hold a 5-bit value of their own.</summary>
        public ushort flags;
        /// <summary>
        /// A word separate from flags; none of the SetSYSFLAG setters below change it.
        /// </summary>
        public Enum_sys_flags sys_flags;
        public byte system_display_options;
        public byte slc_blink_options;
        public byte time_zone;
        public byte alarm_verification_time;
        public byte water_flow_delay;
        public ushort ac_report_delay;
        public ushort low_ac_dh_delay;
        public time_of_day autotest_time;
        public byte work_week;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HolidayCount)]
        public date[] holiday_schedule;
        public time_of_day night_start;
        public time_of_day night_end;
        public dst_date dst_start;
        public dst_date dst_end;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IdleMessageLength)]
        public string system_idle_msg_line_1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TextLength)]
        public string simple_network_time_protocol_server_A;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TextLength)]
        public string default_outgoing_email_addr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TextLength)]
        public string default_outgoing_phone_number;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TextLength)]
        public string remote_access_user_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TextLength)]
        public string remote_access_password;
        public ushort db_version;
        public byte my_network_id;
        /// <summary>
        /// A 4-byte unsigned word, the last field of the record.
        /// </summary>
        public uint db_update_in_unix_time;

        /// <summary>
        /// Each setter passes one 067 bit to SetFlag. As flash_system_options is a struct, calling
        /// a setter on a copy changes only that copy.
        /// </summary>
        public void SetSYSFLAG_AUTO_DST_ADJUSTMENT(bool value) { SetFlag(SystemOptionFlags.AutoDstAdjustment, value); }
        public void SetSYSFLAG_STROBES_ACTIVE_WHEN_SILENCED(bool value) { SetFlag(SystemOptionFlags.StrobesActiveWhenSilenced, value); }
        public void SetSYSFLAG_ENABLE_PWR_LINE_CLOCK_SYNC(bool value) { SetFlag(SystemOptionFlags.EnablePwrLineClockSync, value); }
        public void SetSYSFLAG_USE_DAY_NIGHT_SENSITIVITY(bool value) { SetFlag(SystemOptionFlags.UseDayNightSensitivity, value); }
        public void SetSYSFLAG_USE_CUSTOM_IDLE_DISPLAY(bool value) { SetFlag(SystemOptionFlags.UseCustomIdleDisplay, value); }
        public void SetSYSFLAG_AM_PM_TIME_DISPLAY(bool value) { SetFlag(SystemOptionFlags.AmPmTimeDisplay, value); }
        public void SetSYSFLAG_ENABLE_CO2_PZT(bool value) { SetFlag(SystemOptionFlags.EnableCo2Pzt, value); }
        public void SetSYSFLAG_LOW_TEMP_IS_SUPERVISORY(bool value) { SetFlag(SystemOptionFlags.LowTempIsSupervisory, value); }
        public void SetSYSFLAG_24_HOUR_RESOUND_DISABLED(bool value) { SetFlag(SystemOptionFlags.TwentyFourHourResoundDisabled, value); }

        /// <summary>
        /// Sets or clears one bit and leaves the rest: with flags 0x0005 and bit 0x0004, false
        /// gives 0x0005 &amp; ~0x0004 = 0x0001, and true gives 0x0005 | 0x0004 = 0x0005.
        /// </summary>
        private void SetFlag(SystemOptionFlags bit, bool value)
        {
            // ~ on a ushort yields an int, so each branch is cast back to ushort.
            flags = value ? (ushort)(flags | (ushort)bit) : (ushort)(flags & ~(ushort)bit);
        }
    }
}
