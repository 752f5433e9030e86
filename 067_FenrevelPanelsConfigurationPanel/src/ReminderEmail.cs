/*
 * Holds one reminder email entry: schedule fields, a time of day, two ushort body values, a flag
 * set, 20 recipient bytes and a subject string. Serialize and Deserialize go through the fields in
 * the same order. Each integer call is given the type the value is stored as, which need not match
 * the C# field type. Init runs the shared field setup and then gives the recipient list a zeroed
 * 20-byte array.
 */
using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class ReminderEmail : IFlashSerializable
    {
        /// <summary>
        /// Both constants fix sizes in the stored layout; since EmailReminders stores eight of
        /// these entries, a change here also moves everything after that array.
        /// </summary>
        public const int MaximumReminderEmailRecipients = 20;
        public const int ReminderEmailSubjectLength = 41;

        private Frequency _frequency;
        private Month _month;
        private byte _dayOfMonth;
        /// <summary>
        /// This is System.DayOfWeek, brought in by the using System directive.
        /// </summary>
        private DayOfWeek _dayOfWeek;
        private TimeOfDay _reminderTime;
        private ushort _emailBodyIndex;
        private ushort _emailBodyLength;
        private ReminderEmailFlags _flags;
        private byte[] _reminderEmailRecipients;
        private string _reminderEmailSubject;

        public Frequency Frequency
        {
            get => _frequency;
            set => _frequency = value;
        }

        public Month Month
        {
            get => _month;
            set => _month = value;
        }

        public byte DayOfMonth
        {
            get => _dayOfMonth;
            set => _dayOfMonth = value;
        }

        public DayOfWeek DayOfWeek
        {
            get => _dayOfWeek;
            set => _dayOfWeek = value;
        }

        public TimeOfDay ReminderTime
        {
            get => _reminderTime;
            set => _reminderTime = value;
        }

        public ushort EmailBodyIndex
        {
            get => _emailBodyIndex;
            set => _emailBodyIndex = value;
        }

        public ushort EmailBodyLength
        {
            get => _emailBodyLength;
            set => _emailBodyLength = value;
        }

        public ReminderEmailFlags Flags
        {
            get => _flags;
            set => _flags = value;
        }

        public byte[] ReminderEmailRecipients
        {
            get => _reminderEmailRecipients;
            set => _reminderEmailRecipients = value;
        }

        public string ReminderEmailSubject
        {
            get => _reminderEmailSubject;
            set => _reminderEmailSubject = value;
        }

        public void Serialize(Stream stream)
        {
            Structure.SerializeInt(stream, _frequency, typeof(byte));
            // Month is stored at ushort width while the values around it are single bytes; the
            // read side uses the same widths, so the stored order is byte, ushort, byte, byte.
            Structure.SerializeInt(stream, _month, typeof(ushort));
            Structure.SerializeInt(stream, _dayOfMonth, typeof(byte));
            Structure.SerializeInt(stream, _dayOfWeek, typeof(byte));
            // The time of day writes its own bytes in the middle of the entry, after the schedule
            // values.
            _reminderTime.Serialize(stream);
            // Body index and length are plain ushort values, written back to back.
            Structure.SerializeInt(stream, _emailBodyIndex, typeof(ushort));
            Structure.SerializeInt(stream, _emailBodyLength, typeof(ushort));
            Structure.SerializeInt(stream, _flags, typeof(ushort));
            Structure.SerializeIntArray(stream, _reminderEmailRecipients, MaximumReminderEmailRecipients, typeof(byte));
            Structure.SerializeString(stream, _reminderEmailSubject, ReminderEmailSubjectLength);
        }

        public void Deserialize(Stream stream)
        {
            _frequency = Structure.DeserializeInt<Frequency>(stream, typeof(byte));
            _month = Structure.DeserializeInt<Month>(stream, typeof(ushort));
            _dayOfMonth = Structure.DeserializeInt<byte>(stream, typeof(byte));
            _dayOfWeek = Structure.DeserializeInt<DayOfWeek>(stream, typeof(byte));
            // A fresh TimeOfDay is created so the stream fills a new object.
            _reminderTime = new TimeOfDay();
            _reminderTime.Deserialize(stream);
            _emailBodyIndex = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            _emailBodyLength = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            _flags = Structure.DeserializeInt<ReminderEmailFlags>(stream, typeof(ushort));
            _reminderEmailRecipients = Structure.DeserializeIntArray<byte>(stream, MaximumReminderEmailRecipients,
                typeof(byte));
            _reminderEmailSubject = Structure.DeserializeString(stream, ReminderEmailSubjectLength);
        }

        public void Init()
        {
            Structure.InitFields(this);
            ReminderEmailRecipients = new byte[MaximumReminderEmailRecipients];
        }
    }
}
