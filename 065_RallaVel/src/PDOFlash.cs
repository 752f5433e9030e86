/*
 * Wraps several binary configuration records as bindable .NET objects, each keeping its record in
 * the inherited field it and exposing that record's fields as properties that check ranges and
 * pack or unpack flag bits. Lists such as holidays and user profiles are shown through small row
 * classes, which hold the owning object and an index and read or write the owner's array on every
 * access, so editing a row edits the record in place. The user-profile row keeps the two
 * PC-connect rights exclusive of each other and of most other rights, raising change notifications
 * so a view can refresh. The zone pool and zone records write a header with a recomputed length
 * and then their elements, and zone reading uses that length to size its array. A zone-wrapper
 * collection can add or remove items silently and then announce one Reset.
 */
using Fenrevel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using Put.PublicSafety.Data;
using System.Collections.Specialized;
using System.Globalization;
using Fenrevel.Core.Extensions;
using Put.PublicSafety.Data.Network;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// Each property reads or writes a field of the flash_system_options value held in it, and the
    /// IDataErrorInfo members let a bound view ask for a message per property name.
    /// </summary>
    class PDOflash_system_options: PDOflash_item<flash_system_options>, IDataErrorInfo
    {
        public PDOflash_system_options()
        {
            // Fixes the holiday table at 50 slots; GetSensitivityHolidayData makes one row per
            // slot, so the holiday list always has 50 rows, empty ones included.
            it.holiday_schedule = new date[50];
        }

        public string remote_access_user_name
        {
            get { return it.remote_access_user_name; }
            // Surrounding whitespace is trimmed and null passes through unchanged; an all-blank
            // entry becomes "" and is then reported as blank by the indexer below.
            set { it.remote_access_user_name = value != null ? value.Trim() : value; }
        }
        public string remote_access_password
        {
            get { return it.remote_access_password; }
            set { it.remote_access_password = value !=null ? value.Trim() : value; }
        }
        public string panel_name
        {
            get { return it.panel_name; }
            set { it.panel_name = value; }
        }
        public string default_outgoing_email_addr
        {
            get { return it.default_outgoing_email_addr; }
            set { it.default_outgoing_email_addr = value; }
        }
        public string default_outgoing_phone_number
        {
            get { return it.default_outgoing_phone_number; }
            set { it.default_outgoing_phone_number = value; }
        }

        public bool SYSFLAG_AUTO_DST_ADJUSTMENT
        {
            // The getter tests bit 0x0001 of flags itself while the setter goes through the
            // record's own set method, so both must keep using the same bit for a value to read
            // back as written.
            get { return (it.flags & 0x0001) != 0; }
            set { it.SetSYSFLAG_AUTO_DST_ADJUSTMENT(value); }
        }
        public bool SYSFLAG_STROBES_ACTIVE_WHEN_SILENCED
        {
            get { return (it.flags & 0x0002) != 0; }
            set { it.SetSYSFLAG_STROBES_ACTIVE_WHEN_SILENCED(value); }
        }
        public bool SYSFLAG_ENABLE_PWR_LINE_CLOCK_SYNC
        {
            get { return (it.flags & 0x0004) != 0; }
            set { it.SetSYSFLAG_ENABLE_PWR_LINE_CLOCK_SYNC(value); }
        }
        public bool SYSFLAG_USE_DAY_NIGHT_SENSITIVITY
        {
            get { return (it.flags & 0x0008) != 0; }
            set { it.SetSYSFLAG_USE_DAY_NIGHT_SENSITIVITY(value); }
        }
        public bool SYSFLAG_USE_CUSTOM_IDLE_DISPLAY
        {
            get { return (it.flags & 0x0010) != 0; }
            set { it.SetSYSFLAG_USE_CUSTOM_IDLE_DISPLAY(value); }
        }
        public bool SYSFLAG_AM_PM_TIME_DISPLAY
        {
            get { return (it.flags & 0x0020) != 0; }
            set { it.SetSYSFLAG_AM_PM_TIME_DISPLAY(value); }
        }
        public bool SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE
        {
            // This option lives in the separate sys_flags enum field rather than in flags, and the
            // getter requires that enum bit to be fully set.
            get { return (it.sys_flags & flash_system_options.Enum_sys_flags.SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE) == flash_system_options.Enum_sys_flags.SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE; }
            // The compound operator inside each branch already changes sys_flags, and the outer
            // assignment stores that same result again, so true sets the bit and false clears it.
            set { it.sys_flags = value ? it.sys_flags |= flash_system_options.Enum_sys_flags.SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE : it.sys_flags &= ~flash_system_options.Enum_sys_flags.SIMPLE_NETWORK_TIME_PROTOCOL_ENABLE; }
        }
        public bool SYSFLAG_ENABLE_CO2_PZT
        {
            get { return (it.flags & 0x0080) != 0; }
            set { it.SetSYSFLAG_ENABLE_CO2_PZT(value); }
        }
        public bool SYSFLAG_LOW_TEMP_IS_SUPERVISORY
        {
            get { return (it.flags & 0x0100) != 0; }
            set { it.SetSYSFLAG_LOW_TEMP_IS_SUPERVISORY(value); }
        }
        public bool SYSFLAG_24_HOUR_RESOUND_DISABLED
        {
            get { return (it.flags & 0x0200) != 0; }
            set { it.SetSYSFLAG_24_HOUR_RESOUND_DISABLED(value); }
        }

        public byte system_display_options
        {
            get { return it.system_display_options; }
            set { it.system_display_options = value; }
        }
        public byte slc_blink_options
        {
            get { return it.slc_blink_options; }
            set { it.slc_blink_options = value; }
        }
        public byte time_zone
        {
            get { return it.time_zone; }
            set { it.time_zone = value; }
        }
        public byte alarm_verification_time
        {
            get { return it.alarm_verification_time; }
            set
            {
                // Inclusive range: 30 and 60 are stored, while 29 or 61 throw ArgumentException
                // and leave the stored value as it was.
                if (value >= 30
                    && value <= 60)
                {
                    it.alarm_verification_time = value;
                }
                else
                {
                    throw new ArgumentException(string.Format("Alarm Verification Time must be between {0} and {1}"
                        , 30
                        , 60));
                }
            }
        }
        public byte water_flow_delay
        {
            get { return it.water_flow_delay; }
            set { it.water_flow_delay = value; }
        }

        /// <summary>
        /// Shares ac_report_delay with the property below and differs only in its setter limit of
        /// 30, so a value of 600 set there reads back as 600 here as well.
        /// </summary>
        public ushort ac_report_delayGen1
        {
            get { return it.ac_report_delay; }
            set
            {
                if (value >= 0
                    && value <= 30)
                {
                    it.ac_report_delay = value;
                }
                else
                {
                    throw new ArgumentException(string.Format("AC Report Delay must be between {0} and {1}"
                        , 0
                        , 30));
                }
            }
        }

        public ushort ac_report_delay
        {
            get { return it.ac_report_delay; }
            set
            {
                // Inclusive 0 to 1800: 1800 is stored and 1801 throws; the lower bound holds for
                // every ushort, so only the upper one can fail.
                if (value >= 0
                    && value <= 1800)
                {
                    it.ac_report_delay = value;
                }
                else
                {
                    throw new ArgumentException(string.Format("AC Report Delay must be between {0} and {1}"
                        , 0
                        , 1800));
                }
            }
        }
        public ushort low_ac_dh_delay
        {
            get { return it.low_ac_dh_delay; }
            set { it.low_ac_dh_delay = value; }
        }
        public DateTime autotest_time
        {
            // Only hour and minute are stored, so the date part is a fixed placeholder and seconds
            // always read back as zero.
            get { return new DateTime(2009, 1, 1, it.autotest_time.hour, it.autotest_time.minutes, 0); }
            // The date, seconds and smaller parts of the assigned value are dropped; an input of
            // 14:35:50 reads back as 14:35:00.
            set { it.autotest_time.hour = (byte)value.Hour; it.autotest_time.minutes = (byte)value.Minute; }
        }
        public ushort autotest_interval
        {
            get {
                // The interval sits in the top five bits (11 to 15) of flags: with flags 0x6003,
                // masking gives 0x6000 and shifting right by 11 gives 12.
                ushort i = (ushort)((it.flags & 0xF800) >> 11);
                // A stored zero reads as 24, so a record whose interval bits are clear shows the
                // largest interval.
                if(i == 0)
                    return 24;
                else
                    return i;
            }
            set
            {
                // Any value from 0 to 24 passes; 0 is stored as zero bits and so reads back as 24,
                // and 25 or more throws before flags is touched.
                if (value > 24)
                    throw new ArgumentOutOfRangeException("Autotest Interval must be between 1 and 24");
                UInt16 clear_mask = 0xF800;
                // The old five bits are cleared first so the OR cannot merge with them; storing 24
                // puts 24 << 11 = 0xC000 into the cleared field and keeps the lower eleven bits.
                it.flags &= (ushort)(~clear_mask);
                it.flags |= (ushort)(value << 11);
            }
        }


        /// <summary>
        /// One bit per weekday in the work_week byte, Sunday lowest; the top bit 0x80 is not used
        /// by the day properties below.
        /// </summary>
        private enum enum_DOWBits
        {
            Sunday = 0x01,
            Monday = 0x02,
            Tuesday = 0x04,
            Wednesday = 0x08,
            Thursday = 0x10,
            Friday = 0x20,
            Saturday = 0x40
        }

        public bool work_week_Sun
        {
            get { return (it.work_week & (byte)enum_DOWBits.Sunday) != 0; }
            // work_week is passed by ref so the helper changes the record's own byte, using the
            // Sunday mask and keeping the other day bits as they were.
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Sunday); }
        }
        public bool work_week_Mon
        {
            get { return (it.work_week & (byte)enum_DOWBits.Monday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Monday); }
        }
        public bool work_week_Tue
        {
            get { return (it.work_week & (byte)enum_DOWBits.Tuesday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Tuesday); }
        }
        public bool work_week_Wed
        {
            get { return (it.work_week & (byte)enum_DOWBits.Wednesday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Wednesday); }
        }
        public bool work_week_Thu
        {
            get { return (it.work_week & (byte)enum_DOWBits.Thursday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Thursday); }
        }
        public bool work_week_Fri
        {
            get { return (it.work_week & (byte)enum_DOWBits.Friday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Friday); }
        }
        public bool work_week_Sat
        {
            get { return (it.work_week & (byte)enum_DOWBits.Saturday) != 0; }
            set { Utils.SetBit(ref it.work_week, value, (byte)enum_DOWBits.Saturday); }
        }
        
        private ObservableCollection<SensitivityHolidayWrapper> GetSensitivityHolidayObservableObjectData()
        {
            // Copies the rows from GetSensitivityHolidayData into a fresh ObservableCollection, so
            // the result is a separate list over the same rows.
            return new ObservableCollection<SensitivityHolidayWrapper>(GetSensitivityHolidayData());
        }
        public IEnumerable<SensitivityHolidayWrapper> GetSensitivityHolidayData()
        {
            // The loop variable is only counted, never read; each row stores this and its slot
            // number rather than the holiday value, so edits made through a row reach
            // holiday_schedule directly.
            ObservableCollection<SensitivityHolidayWrapper> shw = new ObservableCollection<SensitivityHolidayWrapper>();
            int index = 0;
            foreach (var h in it.holiday_schedule)
            {
                shw.Add(new SensitivityHolidayWrapper(index, this));
                index++;
            }
            return shw;
        }
        public DateTime night_start
        {
            // Built the same way as autotest_time: a fixed date carrying the stored hour and
            // minute.
            get { return new DateTime(2009, 1, 1, it.night_start.hour, it.night_start.minutes, 0); }
            set { it.night_start.hour = (byte)value.Hour; it.night_start.minutes = (byte)value.Minute; }
        }
        public DateTime night_end
        {
            get { return new DateTime(2009, 1, 1, it.night_end.hour, it.night_end.minutes, 0); }
           // Like the other time setters, this keeps only hour and minute.
           set { it.night_end.hour = (byte)value.Hour; it.night_end.minutes = (byte)value.Minute; }
        }
        
        public byte dst_start_Month
        {
            get { return it.dst_start.month; }
            set { it.dst_start.month = value; }
        }

        public byte dst_start_Sunday
        {
            // Exposes the stored day byte of dst_start as it is, with no range check in either
            // direction.
            get { return it.dst_start.day; }
            set { it.dst_start.day = value; }
        }
        public byte dst_end_Month
        {
            get { return it.dst_end.month; }
            set { it.dst_end.month = value; }
        }

        public byte dst_end_Sunday
        {
            get { return it.dst_end.day; }
            set { it.dst_end.day = value; }
        }
        public string system_idle_msg_line_1
        {
            get { return it.system_idle_msg_line_1; }
            set { it.system_idle_msg_line_1 = value; }
        }
        public string simple_network_time_protocol_server_A
        {
            get { return it.simple_network_time_protocol_server_A; }
            set { it.simple_network_time_protocol_server_A = value; }
        }

        public ushort db_version
        {
            get { return it.db_version; }
            set { it.db_version = value; }
        }

        public byte my_network_id
        {
            get { return it.my_network_id; }
            set { it.my_network_id = value; }
        }

        public byte my_panel_id
        {
            get { return it.my_panel_id; }
            set { it.my_panel_id = value; }
        }
        public uint db_update_in_unix_time
        {
            get { return it.db_update_in_unix_time; }
            set { it.db_update_in_unix_time = value; }
        }




        public string Error
        {
            // Returning an empty string tells the view that there is no object-level error; every
            // check is made per property in the indexer.
            get { return String.Empty; }
        }

        public string this[string columnName]
        {
            get
            {

                // null stands for no error, and is what any property name other than the two below
                // gets.
                string validationMessage = null;

                switch (columnName)
                {
                    case "remote_access_user_name":
                        // Reads through the trimming property, so a value of spaces, which the
                        // setter has already cut to "", is caught here along with null.
                        if (string.IsNullOrWhiteSpace(remote_access_user_name))
                        {
                            validationMessage = "Remote Access User Name may not be blank";
                        }
                        break;
                    case "remote_access_password":
                        if (string.IsNullOrWhiteSpace(remote_access_password))
                        {
                            validationMessage = "Remote Access Password may not be blank";
                        }
                        break;
                }

                return validationMessage;
            }
        }

    }
    /// <summary>
    /// Row view of one holiday slot, reading and writing the owner's holiday_schedule at a fixed
    /// index.
    /// </summary>
    class SensitivityHolidayWrapper
    {
        /// <summary>
        /// Set once in the constructor; it must be below the length of holiday_schedule (50), or
        /// every property access throws IndexOutOfRangeException.
        /// </summary>
        int index;

        PDOflash_system_options PDOflash_system_options;

        public SensitivityHolidayWrapper(int index, PDOflash_system_options PDOflash_system_options)
        {
            this.index = index;
            this.PDOflash_system_options = PDOflash_system_options;
        }

        public string MonthDay
        {
            get 
            { 
                byte m = PDOflash_system_options.it.holiday_schedule[index].month; 
                byte d = PDOflash_system_options.it.holiday_schedule[index]._date;
                // A zero month or a zero day marks an unused slot, which shows as an empty string
                // instead of a half date such as "3/0".
                if (d == 0 || m == 0)
                    return "";
                else
                    return string.Format("{0}/{1}", m, d); 
            }
            set
            {
                // Null or "" clears both parts to zero, the empty marker the getter uses; a string
                // of spaces is not caught here and goes on to the parse, which fails and throws.
                if (value == null || value == "")
                {
                    PDOflash_system_options.it.holiday_schedule[index].month = 0;
                    PDOflash_system_options.it.holiday_schedule[index]._date = 0;
                }
                else
                {
                    // month/day formatted date
                    DateTime t;
                    // A fixed leap year is appended so that 2/29 parses. The month and day
                    // order is always read as month/day. Only the month and day are
                    // kept.
                    if (DateTime.TryParse(value + "/2008", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                    {
                        // Tracing "7/4": the parse sees "7/4/2008" and gives July 4, so 7 and 4
                        // are stored; "13/1" fails to parse and reaches the throw, leaving the
                        // slot unchanged.
                        PDOflash_system_options.it.holiday_schedule[index].month = (byte)t.Month;
                        PDOflash_system_options.it.holiday_schedule[index]._date = (byte)t.Day;
                    }
                    else
                        throw new ArgumentException("Please enter a date in month/day format");
                }
            }
        }

        public byte Month
        {
            // Raw access with no parsing or range check; a month of 13 stored here is shown by
            // MonthDay as "13/…" and makes autotest_time throw.
            get { return PDOflash_system_options.it.holiday_schedule[index].month; }
            set { PDOflash_system_options.it.holiday_schedule[index].month = value; }
        }
      
        public byte Day
        {
            get { return PDOflash_system_options.it.holiday_schedule[index]._date; }
            set { PDOflash_system_options.it.holiday_schedule[index]._date = value; }
        }

        public DateTime autotest_time
        {
            get { 
                // An empty slot yields DateTime.MinValue, so a view can tell it apart from a real
                // date.
                if (PDOflash_system_options.it.holiday_schedule[index].month == 0 ||  PDOflash_system_options.it.holiday_schedule[index]._date == 0)
                    return DateTime.MinValue;
                else
                    return new DateTime(2008, PDOflash_system_options.it.holiday_schedule[index].month, PDOflash_system_options.it.holiday_schedule[index]._date , 0, 0, 0); 
            }
            // Keeps the month and day of any DateTime and drops the year; assigning
            // DateTime.MinValue stores 1/1, not the empty marker, since MinValue's month and day
            // are both 1.
            set { PDOflash_system_options.it.holiday_schedule[index].month = (byte)value.Month; PDOflash_system_options.it.holiday_schedule[index]._date = (byte)value.Day; }
        }
    }
    /// <summary>
    /// Builds a user-profile record with preset entries, and hands out one row wrapper per profile
    /// slot.
    /// </summary>
    class PDOflash_user_profiles : PDOflash_item<flash_user_profiles>
    {
        public PDOflash_user_profiles()
        {
            it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_USER_PROFILE_RECORD_TYPE;
            // The header's record type and byte length are set from the marshaled size of the
            // record before the profiles are filled in.
            it.flash_header.length = (ushort)Marshal.SizeOf(it);
            it.profiles = new user_profile[10];

            for (int i = 0; i < it.profiles.Length; i++)
            {

                // Slot 0 is the profile that UserProfileWrapper.IsDefaultUser picks out; it and
                // slot 1 get the same six rights, and slot 2 gets those plus the tool, test,
                // programming, enable/disable and transfer rights.
                if (i == 0)
                {
                    it.profiles[i].user_name = "Default Access";
                    it.profiles[i].code = "n/a";
                    it.profiles[i].access_flags = user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_RESET
                        | user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_SILENCE
                        | user_profile.Enum_access_flags.SYS_FUNC_ACKNOWLEDGE
                        | user_profile.Enum_access_flags.SYS_FUNC_FIRE_DRILL
                        | user_profile.Enum_access_flags.SYS_FUNC_REVIEW_HISTORY
                        | user_profile.Enum_access_flags.SYS_FUNC_SET_DATE_TIME;
                }
                else if (i == 1)
                {
                    it.profiles[i].user_name = "User 2";
                    it.profiles[i].code = "123456";
                    it.profiles[i].access_flags = user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_RESET
                        | user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_SILENCE
                        | user_profile.Enum_access_flags.SYS_FUNC_ACKNOWLEDGE
                        | user_profile.Enum_access_flags.SYS_FUNC_FIRE_DRILL
                        | user_profile.Enum_access_flags.SYS_FUNC_REVIEW_HISTORY
                        | user_profile.Enum_access_flags.SYS_FUNC_SET_DATE_TIME;
                }
                else if(i == 2)
                {
                    it.profiles[i].user_name = "User 3";
                    it.profiles[i].code = "1111";
                    it.profiles[i].access_flags = user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_RESET
                        | user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_SILENCE
                        | user_profile.Enum_access_flags.SYS_FUNC_ACKNOWLEDGE
                        | user_profile.Enum_access_flags.SYS_FUNC_FIRE_DRILL
                        | user_profile.Enum_access_flags.SYS_FUNC_REVIEW_HISTORY
                        | user_profile.Enum_access_flags.SYS_FUNC_ENABLE_DISABLE
                        | user_profile.Enum_access_flags.SYS_FUNC_SET_DATE_TIME
                        | user_profile.Enum_access_flags.SYS_FUNC_WALK_TEST
                        | user_profile.Enum_access_flags.SYS_FUNC_TOOLS
                        | user_profile.Enum_access_flags.SYS_FUNC_PROGRAMMING
                        | user_profile.Enum_access_flags.SYS_FUNC_DATA_TRANSFER_OPTIONS;
                }
                else
                {
                    // Remaining slots are numbered from one, so index 5 becomes "User 6"; they get
                    // an empty code, and this loop sets no access_flags for them.
                    it.profiles[i].user_name = "User " + (i+1).ToString();
                    it.profiles[i].code = String.Empty;
                }
            }
        }

        public IEnumerable<UserProfileWrapper> GetUserProfileData()
        {
            // Same pattern as the holiday rows: one wrapper per slot, each holding this and its
            // index, so edits reach it.profiles directly.
            ObservableCollection<UserProfileWrapper> shw = new ObservableCollection<UserProfileWrapper>();
            int index = 0;
            foreach (var h in it.profiles)
            {
                shw.Add(new UserProfileWrapper(index, this));
                index++;
            }
            return shw;
        }
    }
    /// <summary>
    /// Row view of one user profile; every access reads or writes it.profiles at a fixed index, and
    /// rights changes raise PropertyChanged.
    /// </summary>
    class UserProfileWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// The slot that the constructor of PDOflash_user_profiles fills as the default profile.
        /// </summary>
        const int DEFAULT_USER_PROFILE_INDEX = 0;
        int index;
        PDOflash_user_profiles PDOflash_user_profiles;

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string info)
        {
            // Raises the event only when a handler is attached; the argument is a property name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public UserProfileWrapper(int index, PDOflash_user_profiles PDOflash_user_profiles)
        {
            this.index = index;
            this.PDOflash_user_profiles = PDOflash_user_profiles;
        }


        public bool IsDefaultUser
        {
            get { return index == DEFAULT_USER_PROFILE_INDEX; }
        }

        public string Name
        {
            get { return PDOflash_user_profiles.it.profiles[index].user_name; }
            set
            {
                // Only a non-empty name is scanned; commas are removed, so "Smith, J" is stored as
                // "Smith J", while null or "" is stored as given.
                if (!String.IsNullOrEmpty(value))
                {
                    // strip all commas from user name
                    if (value.Contains(','))
                    {
                        value = value.Replace(",", "");
                    }
                }
                PDOflash_user_profiles.it.profiles[index].user_name = value;
            }
        }

        public string UserCode
        {
            get { return PDOflash_user_profiles.it.profiles[index].code; }
            set { PDOflash_user_profiles.it.profiles[index].code = value; }
        }

        void SetAccessFlagHelper(bool value, user_profile.Enum_access_flags flag)
        {
            if (value)
            {
                // OR turns the right on and AND with the complement turns it off, leaving the
                // other rights bits untouched.
                PDOflash_user_profiles.it.profiles[index].access_flags |= flag;
            }
            else
            {
                PDOflash_user_profiles.it.profiles[index].access_flags &= ~flag;
            }
        }

        bool GetAccessFlagHelper(user_profile.Enum_access_flags flag)
        {
            // All bits of the given flag must be set; for a single-bit flag this is an ordinary
            // test of that bit.
            return (PDOflash_user_profiles.it.profiles[index].access_flags & flag) == flag;
        }

        //set to flag if value has changed and 
        //notify parent that value has been updated
        void SetAccessFlagHelperNotifyWithRules(bool value,user_profile.Enum_access_flags flag, bool oldValue)
        {
            
            // The caller passes the current value, read through the property getter, so assigning
            // the same value does nothing and raises no notification.
            if (value != oldValue)
            {
                //while only review history is allowed, setting the value to true is blocked;
                //the change notification is still raised
                if (!(!IsNotReviewHistoryOnly && value == true))
                {
                    SetAccessFlagHelper(value, flag);
                }
                // flag.ToString() gives the enum member's name, which matches the property that
                // has the same name, so the view reloads the right checkbox, including after a
                // refused change.
                NotifyPropertyChanged(flag.ToString());
            }
                        
        }


        public bool SYS_FUNC_SYSTEM_RESET
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_RESET); }
            set { SetAccessFlagHelperNotifyWithRules(value,user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_RESET, this.SYS_FUNC_SYSTEM_RESET); }
        }
        public bool SYS_FUNC_SYSTEM_SILENCE
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_SILENCE); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_SYSTEM_SILENCE, this.SYS_FUNC_SYSTEM_SILENCE); }
        }
        public bool SYS_FUNC_ACKNOWLEDGE
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_ACKNOWLEDGE); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_ACKNOWLEDGE, this.SYS_FUNC_ACKNOWLEDGE); }
        }
        public bool SYS_FUNC_FIRE_DRILL
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_FIRE_DRILL); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_FIRE_DRILL, this.SYS_FUNC_FIRE_DRILL); }
        }

        public bool SYS_FUNC_REVIEW_HISTORY
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_REVIEW_HISTORY); }
            // This right is set directly, without the PC-connect rule and with no notification, so
            // it stays editable while a PC-connect right is on, and EnforceReviewHistoryRule never
            // clears it.
            set { SetAccessFlagHelper(value, user_profile.Enum_access_flags.SYS_FUNC_REVIEW_HISTORY); }
        }
        public bool SYS_FUNC_ENABLE_DISABLE
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_ENABLE_DISABLE); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_ENABLE_DISABLE, this.SYS_FUNC_ENABLE_DISABLE); }
        }
        public bool SYS_FUNC_SET_DATE_TIME
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_SET_DATE_TIME); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_SET_DATE_TIME, this.SYS_FUNC_SET_DATE_TIME); }
        }
        public bool SYS_FUNC_WALK_TEST
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_WALK_TEST); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_WALK_TEST, this.SYS_FUNC_WALK_TEST); }
        }
        public bool SYS_FUNC_TOOLS
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_TOOLS); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_TOOLS, this.SYS_FUNC_TOOLS); }
        }
        public bool SYS_FUNC_PROGRAMMING
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_PROGRAMMING); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_PROGRAMMING, this.SYS_FUNC_PROGRAMMING); }
        }
        public bool SYS_FUNC_DATA_TRANSFER_OPTIONS
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_DATA_TRANSFER_OPTIONS); }
            set { SetAccessFlagHelperNotifyWithRules(value, user_profile.Enum_access_flags.SYS_FUNC_DATA_TRANSFER_OPTIONS, this.SYS_FUNC_DATA_TRANSFER_OPTIONS); }
        }

        public bool SYS_FUNC_PC_CONNECT
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_PC_CONNECT); }
            set
            {
                // The guard makes an unchanged value a no-op, and it stops the mutual clearing
                // below from looping: the other setter returns at once when its value is already
                // false.
                if (SYS_FUNC_PC_CONNECT != value)
                {
                    SetAccessFlagHelper(value, user_profile.Enum_access_flags.SYS_FUNC_PC_CONNECT);
                    if (value)
                        SYS_FUNC_PC_CONNECT_SUPERVISED = false;
                    NotifyPropertyChanged("SYS_FUNC_PC_CONNECT");
                    // Runs after the change and its notification, so the other rights are cleared
                    // with this property's new value already in place.
                    EnforceReviewHistoryRule();
                }
            }
        }


        public bool SYS_FUNC_PC_CONNECT_SUPERVISED
        {
            get { return GetAccessFlagHelper(user_profile.Enum_access_flags.SYS_FUNC_PC_CONNECT_SUPERVISED); }
            set
            {
                if (SYS_FUNC_PC_CONNECT_SUPERVISED != value)
                {
                    SetAccessFlagHelper(value, user_profile.Enum_access_flags.SYS_FUNC_PC_CONNECT_SUPERVISED);
                    if (value)
                        SYS_FUNC_PC_CONNECT = false;
                    NotifyPropertyChanged("SYS_FUNC_PC_CONNECT_SUPERVISED");
                    EnforceReviewHistoryRule();
                }
            }
        }

        //enforcement of mutually exclusive review history rule and user needs gui notification of change
        void EnforceReviewHistoryRule()
        {
            // Each other right is cleared through its own setter; clearing is never blocked by the
            // rule, and only rights that were on actually change and raise a notification.
            if (SYS_FUNC_PC_CONNECT || SYS_FUNC_PC_CONNECT_SUPERVISED)
            {
                SYS_FUNC_SYSTEM_RESET = false;
                SYS_FUNC_SYSTEM_SILENCE = false;
                SYS_FUNC_ACKNOWLEDGE = false;
                SYS_FUNC_FIRE_DRILL = false;
                SYS_FUNC_ENABLE_DISABLE = false;
                SYS_FUNC_SET_DATE_TIME = false;
                SYS_FUNC_WALK_TEST = false;
                SYS_FUNC_TOOLS = false;
                SYS_FUNC_PROGRAMMING = false;
                SYS_FUNC_DATA_TRANSFER_OPTIONS = false;
                // The value given is ignored: the setter only raises a notification, and the
                // getter works the state out again from the two PC-connect rights.
                this.IsNotReviewHistoryOnly = false;
            }
            else
                this.IsNotReviewHistoryOnly = true;
        }

        public bool IsNotReviewHistoryOnly
        {
            // True while neither PC-connect right is set; SetAccessFlagHelperNotifyWithRules
            // refuses to turn a right on while this is false.
            get { return !SYS_FUNC_PC_CONNECT && !SYS_FUNC_PC_CONNECT_SUPERVISED; }
            set { NotifyPropertyChanged("IsNotReviewHistoryOnly"); }
        }
    }
    /// <summary>
    /// Zone-pool record that compares by content and writes itself as a header plus one entry per
    /// element.
    /// </summary>
    class PDOflash_zone_assignment_pool : PDOflash_item<flash_zone_asssignment_pool>
    {
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type is never equal.
            if (obj == null) return false;

            PDOflash_zone_assignment_pool p = obj as PDOflash_zone_assignment_pool;
            if (p == null) return false;

            return _Equals(p);
        }
        public bool Equals(PDOflash_zone_assignment_pool p)
        {
            if (p == null) return false;

            return _Equals(p);
        }

        protected bool _Equals(PDOflash_zone_assignment_pool p)
        {
            // Equal means equal headers (compared with Equals), pools of the same length, and
            // entries that match one by one with !=; the first difference returns false.
            if (this.it.flash_header.Equals(p.it.flash_header)
                && this.it.zone_pool.Length == p.it.zone_pool.Length)
            {
                for (int i = 0; i < this.it.zone_pool.Length; i++)
                {
                    if (this.it.zone_pool[i] != p.it.zone_pool[i])
                        return false;
                }
                return true;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            // The hash is taken from the wrapped record.
            return it.GetHashCode();
        }


        public override void WriteStruct(MemoryStream stream)
        {
            // The length is recomputed before writing: header size plus two bytes per entry, so 64
            // entries give the header size plus 128; the ushort cast keeps only the low 16 bits
            // when the total is larger.
            it.flash_header.length = (ushort)Marshal.SizeOf(typeof(flash_header));
            it.flash_header.length += (ushort)(it.zone_pool.Length * Marshal.SizeOf(typeof(UInt16)));
            // A short-lived PDOflash_item writes the header through the same path as other
            // headers, and it must go first so a reader finds the length before the entries.
            new PDOflash_item<flash_header>() { it = it.flash_header }.WriteStruct(stream);
            // BinaryWriter writes little-endian; it is not disposed, which leaves the caller's
            // stream open for further writes.
            BinaryWriter bw = new BinaryWriter(stream);
            for (int i = 0; i < it.zone_pool.Length; i++)
            {
                bw.Write(it.zone_pool[i]);
            }
        }
    }
    class PDOflash_zone : PDOflash_item<flash_zone>
    {
        /// <summary>
        /// Reads the header, then as many zone records as its length field allows.
        /// </summary>
        public override void ReadStruct(MemoryStream stream)
        {
            it.flash_header = (flash_header)PDOPanel.ReadStruct(stream, typeof(flash_header));
            // Integer division: a length equal to the header size plus three zone sizes gives
            // three zones, and any bytes left over that are smaller than one zone are ignored; a
            // length below the header size gives a negative count and throws OverflowException.
            it.zone = new zone[(it.flash_header.length - Marshal.SizeOf(typeof(flash_header))) / Marshal.SizeOf(typeof(zone))];
            for (int i = 0; i < it.zone.Length; i++)
            {
                it.zone[i] = (zone)PDOPanel.ReadStruct(stream, typeof(zone));
            }
        }

        public override void WriteStruct(MemoryStream stream)
        {
            // Mirrors ReadStruct: the length is rebuilt from the current array size so that
            // reading it back recovers the same number of zones.
            it.flash_header.length = (ushort)Marshal.SizeOf(typeof(flash_header));
            it.flash_header.length += (ushort)(it.zone.Length * Marshal.SizeOf(typeof(zone)));
            new PDOflash_item<flash_header>() { it = it.flash_header }.WriteStruct(stream);

            for (int i = 0; i < it.zone.Length; i++)
            {
                PDOPanel.WriteStruct(it.zone[i], stream, typeof(zone));
            }
        }
    }
    /// <summary>
    /// Collection of zone wrappers that turns duplicate adds into no-ops, tells each item when it
    /// joins or leaves, and can hold back collection-changed events during a batch.
    /// </summary>
    class ZoneWrapperCollection : ObservableCollection<ZoneWrapper>
    {
        /// <summary>
        /// While true, OnCollectionChanged raises nothing; it is set only inside the two silent
        /// methods below.
        /// </summary>
        private bool _suspendNotifyPropertyChange = false;

        public ZoneWrapperCollection() : base() { }
        public ZoneWrapperCollection(IEnumerable<ZoneWrapper> e) : base(e) { }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Only CollectionChanged is held back; ObservableCollection still raises its Count and
            // indexer PropertyChanged events during a silent change.
            if (!_suspendNotifyPropertyChange)
            {
                base.OnCollectionChanged(e);
            }
        }


        /// <summary>
        /// This hides Add rather than overriding it, so a call made through a
        /// Collection&lt;ZoneWrapper&gt; or an interface reaches the base Add, which neither checks
        /// for duplicates nor notifies the item.
        /// </summary>
        public new void Add(ZoneWrapper z)
        {
            // Contains compares with the item's Equals, so adding an item that is already present
            // changes nothing and raises nothing.
            if (!this.Contains(z))
            {
                base.Add(z);
                // Raised after the insert, so a handler that reads ReferencingNetworkZones sees
                // the item already in the list.
                z.NotifyPropertyChanged("ReferencingNetworkZones");
            }
        }

        protected override void RemoveItem(int index)
        {
            // The item is captured before removal so it can be notified afterwards; an index out
            // of range gives null here, and base.RemoveItem then throws.
            ZoneWrapper z = this.ElementAtOrDefault(index);
            base.RemoveItem(index);
            if (z != null)
            {
                z.NotifyPropertyChanged("ReferencingNetworkZones");
            }
        }


        /// <summary>
        /// A silent add uses the base Add: there is no duplicate check and no
        /// ReferencingNetworkZones notification for the item.
        /// </summary>
        public void AddWithNoNotifyPropertyChange(ZoneWrapper z)
        {
            _suspendNotifyPropertyChange = true;
            base.Add(z);
            _suspendNotifyPropertyChange = false;
        }

        public void RemoveWithNoNotifyPropertyChange(ZoneWrapper z)
        {
            _suspendNotifyPropertyChange = true;
            // Remove still goes through the RemoveItem override, so the item is notified even
            // though the collection event is held back.
            this.Remove(z);
            _suspendNotifyPropertyChange = false;
        }

        public void PumpCollectionChanged()
        {
            // A Reset tells listeners to reload the whole list; call this after a batch of silent
            // adds or removes so views catch up in one step.
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(e);
        }
    }
}
