using System;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel
{
    /// <summary>
    /// When a timer zone runs (7 bytes): frequency (067's Frequency), start and end time, day of
    /// month, months (067's Month bits) and days (067's DayOfWeek bits). The smoke-control
    /// schedule (smk_ctrl_schedule) takes its enums from here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct timer_schedule
    {
        public enum Enum_timer_zone_frequency : byte
        {
            TIMERZONE_FREQUENCY_MANUAL = Frequency.Disabled,
            TIMERZONE_FREQUENCY_DAILY = Frequency.Daily,
            TIMERZONE_FREQUENCY_WEEKLY = Frequency.Weekly,
            TIMERZONE_FREQUENCY_MONTHLY = Frequency.Monthly,
            TIMERZONE_FREQUENCY_YEARLY = Frequency.Yearly,
        }

        public enum Enum_smk_ctrl_zone_frequency : byte
        {
            NONE = Frequency.Disabled,
            DAILY = Frequency.Daily,
            WEEKLY = Frequency.Weekly,
            MONTHLY = Frequency.Monthly,
            YEARLY = Frequency.Yearly,
        }

        [Flags]
        public enum Enum_timer_zone_month_of_year_mask : ushort
        {
            JANUARY = Month.January, FEBRUARY = Month.February, MARCH = Month.March, APRIL = Month.April,
            MAY = Month.May, JUNE = Month.June, JULY = Month.July, AUGUST = Month.August,
            SEPTEMBER = Month.September, OCTOBER = Month.October, NOVEMBER = Month.November, DECEMBER = Month.December,
        }

        [Flags]
        public enum Enum_smk_ctrl_zone_month_of_year_mask : ushort
        {
            JANUARY = Month.January, FEBRUARY = Month.February, MARCH = Month.March, APRIL = Month.April,
            MAY = Month.May, JUNE = Month.June, JULY = Month.July, AUGUST = Month.August,
            SEPTEMBER = Month.September, OCTOBER = Month.October, NOVEMBER = Month.November, DECEMBER = Month.December,
        }

        public Enum_timer_zone_frequency timer_zone_frequency;
        public time_of_day timer_zone_start_time;
        public time_of_day timer_zone_end_time;
        public byte day_of_month;
        public Enum_timer_zone_month_of_year_mask month_of_year_mask;
        public enum_DOWBits day_of_week_mask;
    }

    /// <summary>When a smoke-control zone runs its test (7 bytes), as timer_schedule without an end time.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct smk_ctrl_schedule
    {
        public timer_schedule.Enum_smk_ctrl_zone_frequency smk_ctrl_zone_frequency;
        public time_of_day smk_ctrl_zone_start_time;
        public byte day_of_month;
        public timer_schedule.Enum_smk_ctrl_zone_month_of_year_mask month_of_year_mask;
        public enum_DOWBits day_of_week_mask;
    }

    /// <summary>One timer zone: flags, duration in seconds and schedule.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct timer_zone_opts
    {
        [Flags]
        public enum Enum_flags : ushort
        {
            TZONE_RESET_STOPS_TIMER_FLAG = 0x0001,
            TZONE_USE_END_TIME_FLAG = 0x0002,
        }

        public Enum_flags flags;
        public ushort timer_duration;
        public timer_schedule schedule;
    }

    /// <summary>The timer zone record: the header, then as many timer zones as its length holds.</summary>
    public struct flash_timer_zone
    {
        public flash_header flash_header;
        public timer_zone_opts[] timer_zone;
    }

    /// <summary>
    /// The options of one smoke-control zone, laid out as 067's SmokeControlZoneOptions (33
    /// bytes): parent zone and flags, then in its reserved bytes the test duration and schedule.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct smk_ctrl_zone_opts
    {
        public const int ReservedLength = SmokeControlZoneOptions.ReservedSize - 9;

        [Flags]
        public enum Enum_flags : ushort
        {
            ENABLE_STATUS_LED_TRACKING = SmokeControlZoneOptionsFlags.EnableStatusLedTracking,
            ALLOW_MULTIPLE_ACTIVATIONS = SmokeControlZoneOptionsFlags.AllowMultipleActivations,
        }

        public ushort parent_zone;
        public Enum_flags flags;
        public ushort timer_duration;
        public smk_ctrl_schedule schedule;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ReservedLength)]
        public byte[] reserved;
    }

    /// <summary>The smoke-control record, laid out as 067's SmokeControl.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_smk_ctrl
    {
        public flash_header flash_header;
        public ushort flags;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SmokeControl.ReservedSize)]
        public byte[] reserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = SmokeControl.MaximumZoneOptions)]
        public smk_ctrl_zone_opts[] smk_ctrl_zone_opts;
    }
}
