/*
 * Stores a reminder-email record as a flash header, 40 email address entries, one text block of
 * length 2000 and eight reminder entries, in that stream order. Deserialize builds a new header
 * and then reads each part in the order Serialize writes it. The counts passed to both methods
 * must match, or every later part is read at the wrong offset. Init fills the two entry arrays
 * through Structure.NewArray, each sized to its constant.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    public sealed class EmailReminders : IFlashRecord
    {
        /// <summary>
        /// Each of these three constants is used both when writing and when reading; editing one
        /// changes the layout of the whole record.
        /// </summary>
        public const int MaximumReminderEmailAddresses = 40;
        public const int MaximumReminderEmailTextLength = 2000;
        public const int MaximumReminderEmails = 8;

        private FlashHeader _header;
        private EmailAddress[] _reminderEmailAddresses;
        private string _reminderEmailBodies;
        private ReminderEmail[] _reminderEmails;

        public FlashHeader Header
        {
            get => _header;
            set => _header = value;
        }

        public EmailAddress[] ReminderEmailAddresses
        {
            get => _reminderEmailAddresses;
            set => _reminderEmailAddresses = value;
        }

        public string ReminderEmailBodies
        {
            get => _reminderEmailBodies;
            set => _reminderEmailBodies = value;
        }

        public ReminderEmail[] ReminderEmails
        {
            get => _reminderEmails;
            set => _reminderEmails = value;
        }

        public void Serialize(Stream stream)
        {
            _header.Serialize(stream);
            Structure.SerializeArray(stream, _reminderEmailAddresses, MaximumReminderEmailAddresses);
            // The body text is a single string for the record, not one per reminder, and it is
            // written with the full length constant.
            Structure.SerializeString(stream, _reminderEmailBodies, MaximumReminderEmailTextLength);
            Structure.SerializeArray(stream, _reminderEmails, MaximumReminderEmails);
        }

        public void Deserialize(Stream stream)
        {
            _header = new FlashHeader();
            _header.Deserialize(stream);
            _reminderEmailAddresses =
                Structure.DeserializeArray<EmailAddress>(stream, MaximumReminderEmailAddresses);
            _reminderEmailBodies = Structure.DeserializeString(stream, MaximumReminderEmailTextLength);
            _reminderEmails = Structure.DeserializeArray<ReminderEmail>(stream, MaximumReminderEmails);
        }

        public void Init()
        {
            Structure.InitFields(this);
            ReminderEmailAddresses = Structure.NewArray<EmailAddress>(MaximumReminderEmailAddresses);
            ReminderEmails = Structure.NewArray<ReminderEmail>(MaximumReminderEmails);
        }
    }
}
