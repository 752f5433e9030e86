using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace RallaVel.Version1Flash
{
    /// <summary>
    /// A point of an older-generation (Gen1) panel, laid out as 067's Gen1 PointData (27 bytes):
    /// no address, sub-address or point type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct point_dataV1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = point_data.NameLength)]
        public string name;
        public point_data.EnumPointFunction function;
        public byte flags;
        public ushort zone_assignment_count;
        public ushort zone_assignment_index;

        /// <summary>The point in the current layout; Gen1 points are addressed by position, from 1.</summary>
        public static point_data ConvertToGen2(int index, point_dataV1 point)
        {
            return new point_data
            {
                address = (byte)(index + 1),
                name = point.name,
                function = point.function,
                flags = point.flags,
                zone_assignment_count = point.zone_assignment_count,
                zone_assignment_index = point.zone_assignment_index,
            };
        }

        /// <summary>The point in the Gen1 layout, as ConvertToGen2 reads it back.</summary>
        public static point_dataV1 FromGen2(point_data point)
        {
            return new point_dataV1
            {
                name = point.name,
                function = point.function,
                flags = point.flags,
                zone_assignment_count = point.zone_assignment_count,
                zone_assignment_index = point.zone_assignment_index,
            };
        }
    }

    /// <summary>A zone of a Gen1 panel, laid out as 067's Gen1 ZoneData (40 bytes): shorter timers.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct zoneV1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = zone.NameLength)]
        public string name;
        public zone.EnumStyle style;
        public AbortSwitchStyle abort_switch_style;
        public ZoneFlags flags;
        public byte alarm_count;
        public byte day_sensitivity;
        public byte night_sensitivity;
        public byte heat_sensitivity;
        public byte combo_heat_sensitivity;
        public byte predischarge_sec_timer;
        public byte man_rel_predischarge_sec_timer;
        public byte soak_time;
        public ushort auto_silence_timer;
        public byte auto_unsilence_timer;
        public byte silence_inhibit_timer;
        public ushort restore_delay_timer;
        public ZoneOutputPattern predischarge_output_pattern;
        public ZoneOutputPattern output_pattern;

        public zone ToGen2Zone()
        {
            return new zone
            {
                name = name,
                style = style,
                abort_switch_style = abort_switch_style,
                flags = flags,
                alarm_count = alarm_count,
                day_sensitivity = day_sensitivity,
                night_sensitivity = night_sensitivity,
                heat_sensitivity = heat_sensitivity,
                combo_heat_sensitivity = combo_heat_sensitivity,
                predischarge_sec_timer = predischarge_sec_timer,
                man_rel_predischarge_sec_timer = man_rel_predischarge_sec_timer,
                soak_time = soak_time,
                auto_silence_timer = auto_silence_timer,
                auto_unsilence_timer = auto_unsilence_timer,
                silence_inhibit_timer = silence_inhibit_timer,
                restore_delay_timer = restore_delay_timer,
                predischarge_output_pattern = predischarge_output_pattern,
                output_pattern = output_pattern,
            };
        }

        /// <summary>The zone in the Gen1 layout, as ToGen2Zone reads it back.</summary>
        public static zoneV1 FromGen2(zone zone)
        {
            return new zoneV1
            {
                name = zone.name,
                style = zone.style,
                abort_switch_style = zone.abort_switch_style,
                flags = zone.flags,
                alarm_count = zone.alarm_count,
                day_sensitivity = zone.day_sensitivity,
                night_sensitivity = zone.night_sensitivity,
                heat_sensitivity = zone.heat_sensitivity,
                combo_heat_sensitivity = zone.combo_heat_sensitivity,
                predischarge_sec_timer = (byte)zone.predischarge_sec_timer,
                man_rel_predischarge_sec_timer = zone.man_rel_predischarge_sec_timer,
                soak_time = zone.soak_time,
                auto_silence_timer = zone.auto_silence_timer,
                auto_unsilence_timer = (byte)zone.auto_unsilence_timer,
                silence_inhibit_timer = (byte)zone.silence_inhibit_timer,
                restore_delay_timer = zone.restore_delay_timer,
                predischarge_output_pattern = zone.predischarge_output_pattern,
                output_pattern = zone.output_pattern,
            };
        }
    }

    /// <summary>A Gen1 device record with 4 points, as 067's Gen1 PowerSupply.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pwr_supplyV1
    {
        public const int PointCount = 4;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 8 points, as 067's Gen1 Pfc6006SmpPowerSupply.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pfc_6006_smpV1
    {
        public const int PointCount = 8;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 10 points, as 067's Gen1 Pfc6500PowerSupply.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_pfc_6500_pwr_supplyV1
    {
        public const int PointCount = 10;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 8 points, as 067's Gen1 Psn1000PowerSupply.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_psn_1000_pwr_supplyV1
    {
        public const int PointCount = 8;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 127 points, as 067's Gen1 SlcLoop.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_slc_loopV1
    {
        public const int PointCount = 127;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 54 points, as 067's Gen1 Drv50.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_drv_50V1
    {
        public const int PointCount = 54;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 48 points, as 067's Gen1 Led16.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_led_16V1
    {
        public const int PointCount = 48;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>A Gen1 device record with 5 points, as 067's Gen1 Rly5.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_rly_5V1
    {
        public const int PointCount = 5;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = PointCount)]
        public point_dataV1[] point;
    }

    /// <summary>The Gen1 system options record, laid out as 067's Gen1 SystemOptions (354 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct flash_system_options
    {
        public RallaVel.flash_header flash_header;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string remote_access_user_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string remote_access_password;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string panel_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string default_outgoing_email_addr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string default_outgoing_phone_number;
        public ushort flags;
        public byte system_display_options;
        public byte slc_blink_options;
        public byte time_zone;
        public byte alarm_verification_time;
        public byte water_flow_delay;
        public ushort ac_report_delay;
        public ushort low_ac_dh_delay;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RallaVel.flash_system_options.HolidayCount)]
        public date[] holiday_schedule;
        public byte work_week;
        public time_of_day night_start;
        public time_of_day night_end;
        public time_of_day autotest_time;
        public dst_date dst_start;
        public dst_date dst_end;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = RallaVel.flash_system_options.IdleMessageLength)]
        public string system_idle_msg_line_1;
    }

    internal static class PDOflash_system_options
    {
        /// <summary>The options in the current layout; what Gen1 does not have stays zero.</summary>
        public static RallaVel.flash_system_options ConvertToGen2(flash_system_options v1)
        {
            var header = v1.flash_header;
            header.length = (ushort)Marshal.SizeOf(typeof(RallaVel.flash_system_options));
            return new RallaVel.flash_system_options
            {
                flash_header = header,
                panel_name = v1.panel_name,
                flags = v1.flags,
                system_display_options = v1.system_display_options,
                slc_blink_options = v1.slc_blink_options,
                time_zone = v1.time_zone,
                alarm_verification_time = v1.alarm_verification_time,
                water_flow_delay = v1.water_flow_delay,
                ac_report_delay = v1.ac_report_delay,
                low_ac_dh_delay = v1.low_ac_dh_delay,
                autotest_time = v1.autotest_time,
                work_week = v1.work_week,
                holiday_schedule = v1.holiday_schedule,
                night_start = v1.night_start,
                night_end = v1.night_end,
                dst_start = v1.dst_start,
                dst_end = v1.dst_end,
                system_idle_msg_line_1 = v1.system_idle_msg_line_1,
                default_outgoing_email_addr = v1.default_outgoing_email_addr,
                default_outgoing_phone_number = v1.default_outgoing_phone_number,
                remote_access_user_name = v1.remote_access_user_name,
                remote_access_password = v1.remote_access_password,
            };
        }

        /// <summary>The options in the Gen1 layout, as ConvertToGen2 reads them back.</summary>
        public static flash_system_options ConvertToGen1(RallaVel.flash_system_options options)
        {
            var header = options.flash_header;
            header.length = (ushort)Marshal.SizeOf(typeof(flash_system_options));
            return new flash_system_options
            {
                flash_header = header,
                remote_access_user_name = options.remote_access_user_name,
                remote_access_password = options.remote_access_password,
                panel_name = options.panel_name,
                default_outgoing_email_addr = options.default_outgoing_email_addr,
                default_outgoing_phone_number = options.default_outgoing_phone_number,
                flags = options.flags,
                system_display_options = options.system_display_options,
                slc_blink_options = options.slc_blink_options,
                time_zone = options.time_zone,
                alarm_verification_time = options.alarm_verification_time,
                water_flow_delay = options.water_flow_delay,
                ac_report_delay = options.ac_report_delay,
                low_ac_dh_delay = options.low_ac_dh_delay,
                holiday_schedule = options.holiday_schedule,
                work_week = options.work_week,
                night_start = options.night_start,
                night_end = options.night_end,
                autotest_time = options.autotest_time,
                dst_start = options.dst_start,
                dst_end = options.dst_end,
                system_idle_msg_line_1 = options.system_idle_msg_line_1,
            };
        }
    }

    /// <summary>The Gen1 dialer record, laid out as 067's Gen1 Dialer, the same size as the current one.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_dialer
    {
        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RallaVel.flash_dialer.BodyLength)]
        public byte[] body;
    }

    internal static class PDOflash_dialer
    {
        public static RallaVel.flash_dialer ConvertToGen2(flash_dialer v1)
        {
            return new RallaVel.flash_dialer { pdevice_flash_hdr = v1.pdevice_flash_hdr, body = v1.body };
        }
    }

    /// <summary>The Gen1 IP dialer record, laid out as 067's Gen1 IPDialer (1493 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct flash_ip_dialer
    {
        public const int BodyLength = 1493 - 31;

        public pdevice_flash_header pdevice_flash_hdr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = BodyLength)]
        public byte[] body;
    }

    internal static class PDOflash_ip_dialer
    {
        /// <summary>The Gen1 table's entries (067's Gen1 IPDialer).</summary>
        const int Entries = 5;

        /// <summary>
        /// A Gen1 target (145 bytes) is the current one (104 bytes) with a receiver name of 41
        /// bytes after the receiver number, account prefix and id, and static IP.
        /// </summary>
        const int TargetHead = 7 + 7 + 11 + 4, ReceiverName = 41, TargetTail = 2 + 2 + 65 + 1 + 1 + 1 + 2 + 1;

        /// <summary>
        /// The record in the current layout: the UDP port, then the five Gen1 entries as the first
        /// of the current table, their first byte (in use), event mask and targets as they were;
        /// the receiver name, which the current target has not, is left out.
        /// </summary>
        public static RallaVel.flash_ip_dialer ConvertToGen2(flash_ip_dialer v1)
        {
            var header = v1.pdevice_flash_hdr;
            header.flash_hdr.length = (ushort)Marshal.SizeOf(typeof(RallaVel.flash_ip_dialer));
            var dialer = new RallaVel.flash_ip_dialer { pdevice_flash_hdr = header, body = new byte[RallaVel.flash_ip_dialer.BodyLength] };
            CopyTable(v1.body, dialer.body, true);
            return dialer;
        }

        /// <summary>The record in the Gen1 layout as ConvertToGen2 reads it: the port and the first five entries of the table.</summary>
        public static flash_ip_dialer ConvertToGen1(RallaVel.flash_ip_dialer dialer)
        {
            var header = dialer.pdevice_flash_hdr;
            header.flash_hdr.length = (ushort)Marshal.SizeOf(typeof(flash_ip_dialer));
            var v1 = new flash_ip_dialer { pdevice_flash_hdr = header, body = new byte[flash_ip_dialer.BodyLength] };
            CopyTable(v1.body, dialer.body, false);
            return v1;
        }

        /// <summary>Copies the port and the entries' fields between a Gen1 body and a current one, the way given.</summary>
        static void CopyTable(byte[] v1, byte[] current, bool toGen2)
        {
            int atV1 = 0, atCurrent = 0;
            void Copy(int count)
            {
                if (toGen2) Array.Copy(v1, atV1, current, atCurrent, count);
                else Array.Copy(current, atCurrent, v1, atV1, count);
                atV1 += count;
                atCurrent += count;
            }
            Copy(sizeof(ushort));
            for (int i = 0; i < Entries; i++)
            {
                Copy(2);
                for (int target = 0; target < 2; target++)
                {
                    Copy(TargetHead);
                    atV1 += ReceiverName;
                    Copy(TargetTail);
                }
                atCurrent += sizeof(ulong); // the panel mask, which Gen1 has not
            }
        }
    }

    /// <summary>
    /// Writes the records of a first-generation panel in the layouts that PDOPanel.ReadFromStream
    /// reads for its model, the conversions above taken back: the system options, the zones, the
    /// IP dialer, and the power supplies, the SLC loop of the older record type, the DRV-50, LED-16
    /// and RLY-5 with their points. The dialer and every other record have one layout.
    /// </summary>
    internal static class Gen1Writer
    {
        /// <summary>Writes the item in its Gen1 layout; false, and nothing written, for a record of one layout.</summary>
        public static bool Write(IPDOFlashItem item, MemoryStream ms)
        {
            switch (item)
            {
                case RallaVel.PDOflash_system_options options:
                    Write(PDOflash_system_options.ConvertToGen1(options.it), ms);
                    return true;
                case PDOflash_zone zones:
                    var header = zones.it.flash_header;
                    header.length = (ushort)(Marshal.SizeOf(typeof(flash_header)) + zones.it.zone.Length * Marshal.SizeOf(typeof(zoneV1)));
                    Write(header, ms);
                    foreach (var zone in zones.it.zone)
                    {
                        Write(zoneV1.FromGen2(zone), ms);
                    }
                    return true;
                case RallaVel.PDOflash_ip_dialer dialer:
                    dialer.StoreModel();
                    Write(PDOflash_ip_dialer.ConvertToGen1(dialer.it), ms);
                    return true;
                case PDOflash_pwr_supply device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_pwr_supplyV1), ms);
                case PDOflash_pfc_6006_smp device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_pfc_6006_smpV1), ms);
                case PDOflash_pfc_6500_pwr_supply device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_pfc_6500_pwr_supplyV1), ms);
                case PDOflash_psn_1000_pwr_supply device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_psn_1000_pwr_supplyV1), ms);
                case PDOflash_drv_50 device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_drv_50V1), ms);
                case PDOflash_led_16 device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_led_16V1), ms);
                case PDOflash_rly_5 device:
                    return Device(device.it.pdevice_flash_hdr, device.it.point, typeof(flash_rly_5V1), ms);
                case PDOflash_slc_loop loop when loop.it.pdevice_flash_hdr.flash_hdr.data_type == flash_header.EnumFlashDataTypes.FLASH_SLC_LOOP_TYPE:
                    return Device(loop.it.pdevice_flash_hdr, loop.it.point, typeof(flash_slc_loopV1), ms);
                default:
                    return false;
            }
        }

        /// <summary>A device record of the Gen1 layout given: its header, then as many Gen1 points as the layout holds.</summary>
        static bool Device(pdevice_flash_header header, point_data[] points, Type layout, MemoryStream ms)
        {
            header.flash_hdr.length = (ushort)Marshal.SizeOf(layout);
            Write(header, ms);
            int count = (header.flash_hdr.length - Marshal.SizeOf(typeof(pdevice_flash_header))) / Marshal.SizeOf(typeof(point_dataV1));
            for (int i = 0; i < count; i++)
            {
                Write(point_dataV1.FromGen2(i < points.Length ? points[i] : new point_data()), ms);
            }
            return true;
        }

        static void Write(object value, MemoryStream ms)
        {
            PDOPanel.WriteStruct(value, ms, value.GetType());
        }
    }
}
