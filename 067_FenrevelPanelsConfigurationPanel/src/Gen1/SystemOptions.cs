/*
 * Holds the system-wide options record: a flash header; remote access, panel name and default
 * contact strings; option flags; timing values; 50 holiday dates; a work week; night and auto-test
 * times; daylight saving start and end dates; and an idle message. Serialize and Deserialize walk
 * these fields in the same fixed order with the same widths, so the record round-trips only when
 * both methods are edited together. Init sets defaults through Structure.InitFields and then gives
 * HolidaySchedules a new 50-entry array.
 */
using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash.Gen1
{
    internal sealed class SystemOptions : IFlashRecord, IFlashSerializable
    {
        /// <summary>
        /// The record header comes first in both directions; Deserialize replaces it with a new
        /// FlashHeader before reading into it.
        /// </summary>
        private FlashHeader _header;
        /// <summary>
        /// Each of the five strings from here through the default phone number is passed a width of
        /// 41 when it is serialized and deserialized.
        /// </summary>
        private string _remoteAccessUsername;
        private string _remoteAccessPassword;
        private string _panelName;
        private string _defaultOutgoingEmailAddress;
        private string _defaultOutgoingPhoneNumber;
        /// <summary>
        /// The option flags are written as a ushort, unlike the display and blink options that
        /// follow, which take one byte each.
        /// </summary>
        private SystemOptionFlags _systemOptionFlags;
        private SystemDisplayOption _displayOption;
        private SlcBlinkOption _slcBlinkOption;
        /// <summary>
        /// The time zone, alarm verification time and water flow delay are single bytes, so each
        /// holds 0 to 255.
        /// </summary>
        private byte _timeZone;
        private byte _alarmVerificationTime;
        private byte _waterFlowDelay;
        /// <summary>
        /// The AC report and door holder delays are ushorts, so each holds 0 to 65535.
        /// </summary>
        private ushort _acReportDelay;
        private ushort _lowAcDoorHolderDelay;
        /// <summary>
        /// Serialize and Deserialize both pass a count of 50 for this array, and Init creates
        /// exactly 50 entries, whatever length a caller later assigns.
        /// </summary>
        private Date[] _holidaySchedules;
        /// <summary>
        /// The work week is a raw byte, written and read as one byte.
        /// </summary>
        private byte _workWeek;
        /// <summary>
        /// The three TimeOfDay values are serialized in declaration order: night start, night end,
        /// then auto-test time.
        /// </summary>
        private TimeOfDay _nightStart;
        private TimeOfDay _nightEnd;
        private TimeOfDay _autoTestTime;
        /// <summary>
        /// The daylight saving start and end dates follow the times, and each DstDate writes and
        /// reads itself.
        /// </summary>
        private DstDate _dstStartDate;
        private DstDate _dstEndDate;
        /// <summary>
        /// The idle message uses a width of 17, smaller than the 41 used for the other strings.
        /// </summary>
        private string _systemIdleMessage;

        public SystemOptions()
        {
        }

        /// <summary>
        /// Exposed through IFlashRecord, so code that handles any record can read or replace the
        /// header.
        /// </summary>
        public FlashHeader Header
        {
            get
            {
                return this._header;
            }
            set
            {
                this._header = value;
            }
        }

        /// <summary>
        /// The setters here and below store values as given, without length or range checks; the
        /// widths apply only when Serialize runs.
        /// </summary>
        public string RemoteAccessUsername
        {
            get
            {
                return this._remoteAccessUsername;
            }
            set
            {
                this._remoteAccessUsername = value;
            }
        }

        public string RemoteAccessPassword
        {
            get
            {
                return this._remoteAccessPassword;
            }
            set
            {
                this._remoteAccessPassword = value;
            }
        }

        public string PanelName
        {
            get
            {
                return this._panelName;
            }
            set
            {
                this._panelName = value;
            }
        }

        public string DefaultOutgoingEmailAddress
        {
            get
            {
                return this._defaultOutgoingEmailAddress;
            }
            set
            {
                this._defaultOutgoingEmailAddress = value;
            }
        }

        public string DefaultOutgoingPhoneNumber
        {
            get
            {
                return this._defaultOutgoingPhoneNumber;
            }
            set
            {
                this._defaultOutgoingPhoneNumber = value;
            }
        }

        public SystemOptionFlags SystemOptionFlags
        {
            get
            {
                return this._systemOptionFlags;
            }
            set
            {
                this._systemOptionFlags = value;
            }
        }

        public SystemDisplayOption DisplayOption
        {
            get
            {
                return this._displayOption;
            }
            set
            {
                this._displayOption = value;
            }
        }

        public SlcBlinkOption SlcBlinkOption
        {
            get
            {
                return this._slcBlinkOption;
            }
            set
            {
                this._slcBlinkOption = value;
            }
        }

        public byte TimeZone
        {
            get
            {
                return this._timeZone;
            }
            set
            {
                this._timeZone = value;
            }
        }

        public byte AlarmVerificationTime
        {
            get
            {
                return this._alarmVerificationTime;
            }
            set
            {
                this._alarmVerificationTime = value;
            }
        }

        public byte WaterFlowDelay
        {
            get
            {
                return this._waterFlowDelay;
            }
            set
            {
                this._waterFlowDelay = value;
            }
        }

        public ushort AcReportDelay
        {
            get
            {
                return this._acReportDelay;
            }
            set
            {
                this._acReportDelay = value;
            }
        }

        public ushort LowAcDoorHolderDelay
        {
            get
            {
                return this._lowAcDoorHolderDelay;
            }
            set
            {
                this._lowAcDoorHolderDelay = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its elements changes this
        /// record.
        /// </summary>
        public Date[] HolidaySchedules
        {
            get
            {
                return this._holidaySchedules;
            }
            set
            {
                this._holidaySchedules = value;
            }
        }

        public byte WorkWeek
        {
            get
            {
                return this._workWeek;
            }
            set
            {
                this._workWeek = value;
            }
        }

        public TimeOfDay NightStart
        {
            get
            {
                return this._nightStart;
            }
            set
            {
                this._nightStart = value;
            }
        }

        public TimeOfDay NightEnd
        {
            get
            {
                return this._nightEnd;
            }
            set
            {
                this._nightEnd = value;
            }
        }

        public TimeOfDay AutoTestTime
        {
            get
            {
                return this._autoTestTime;
            }
            set
            {
                this._autoTestTime = value;
            }
        }

        public DstDate DstStartDate
        {
            get
            {
                return this._dstStartDate;
            }
            set
            {
                this._dstStartDate = value;
            }
        }

        public DstDate DstEndDate
        {
            get
            {
                return this._dstEndDate;
            }
            set
            {
                this._dstEndDate = value;
            }
        }

        public string SystemIdleMessage
        {
            get
            {
                return this._systemIdleMessage;
            }
            set
            {
                this._systemIdleMessage = value;
            }
        }

        /// <summary>
        /// Writes the header and then each field in declaration order. The header and the TimeOfDay
        /// and DstDate fields must be non-null, because their own Serialize methods are called on
        /// them.
        /// </summary>
        public void Serialize(Stream stream)
        {
            this._header.Serialize(stream);
            Structure.SerializeString(stream, this._remoteAccessUsername, 41);
            Structure.SerializeString(stream, this._remoteAccessPassword, 41);
            Structure.SerializeString(stream, this._panelName, 41);
            Structure.SerializeString(stream, this._defaultOutgoingEmailAddress, 41);
            Structure.SerializeString(stream, this._defaultOutgoingPhoneNumber, 41);
            // Widths come from the Type argument: the flags as a ushort, and the display and blink
            // options as one byte each.
            Structure.SerializeInt<SystemOptionFlags>(stream, this._systemOptionFlags, typeof(ushort));
            Structure.SerializeInt<SystemDisplayOption>(stream, this._displayOption, typeof(byte));
            Structure.SerializeInt<SlcBlinkOption>(stream, this._slcBlinkOption, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._timeZone, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._alarmVerificationTime, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._waterFlowDelay, typeof(byte));
            Structure.SerializeInt<ushort>(stream, this._acReportDelay, typeof(ushort));
            Structure.SerializeInt<ushort>(stream, this._lowAcDoorHolderDelay, typeof(ushort));
            // The count of 50 here must match the 50 in Deserialize and Init.
            Structure.SerializeArray<Date>(stream, this._holidaySchedules, 50);
            Structure.SerializeInt<byte>(stream, this._workWeek, typeof(byte));
            // Nested values write themselves, so their sizes are set by their own Serialize
            // methods.
            this._nightStart.Serialize(stream);
            this._nightEnd.Serialize(stream);
            this._autoTestTime.Serialize(stream);
            this._dstStartDate.Serialize(stream);
            this._dstEndDate.Serialize(stream);
            Structure.SerializeString(stream, this._systemIdleMessage, 17);
        }

        /// <summary>
        /// Reads in the same order as Serialize and builds new header, time and date objects
        /// instead of reusing the existing ones, so references a caller held to the old objects
        /// stop reflecting this record.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            this._header = new FlashHeader();
            this._header.Deserialize(stream);
            this._remoteAccessUsername = Structure.DeserializeString(stream, 41);
            this._remoteAccessPassword = Structure.DeserializeString(stream, 41);
            this._panelName = Structure.DeserializeString(stream, 41);
            this._defaultOutgoingEmailAddress = Structure.DeserializeString(stream, 41);
            this._defaultOutgoingPhoneNumber = Structure.DeserializeString(stream, 41);
            this._systemOptionFlags = Structure.DeserializeInt<SystemOptionFlags>(stream, typeof(ushort));
            this._displayOption = Structure.DeserializeInt<SystemDisplayOption>(stream, typeof(byte));
            this._slcBlinkOption = Structure.DeserializeInt<SlcBlinkOption>(stream, typeof(byte));
            this._timeZone = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._alarmVerificationTime = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._waterFlowDelay = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._acReportDelay = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            this._lowAcDoorHolderDelay = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            // Reads 50 dates into a new array that replaces any existing one.
            this._holidaySchedules = Structure.DeserializeArray<Date>(stream, 50);
            this._workWeek = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._nightStart = new TimeOfDay();
            this._nightStart.Deserialize(stream);
            this._nightEnd = new TimeOfDay();
            this._nightEnd.Deserialize(stream);
            this._autoTestTime = new TimeOfDay();
            this._autoTestTime.Deserialize(stream);
            this._dstStartDate = new DstDate();
            this._dstStartDate.Deserialize(stream);
            this._dstEndDate = new DstDate();
            this._dstEndDate.Deserialize(stream);
            this._systemIdleMessage = Structure.DeserializeString(stream, 17);
        }

        /// <summary>
        /// InitFields runs first; the array assignment after it ensures the record starts with
        /// exactly 50 holiday entries, whatever InitFields set.
        /// </summary>
        public void Init()
        {
            Structure.InitFields(this);
            HolidaySchedules = Structure.NewArray<Date>(50);
        }
    }
}
