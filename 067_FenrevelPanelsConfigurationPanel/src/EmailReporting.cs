/*
 * Stores the email reporting record: a flash header, a table of 20 report entries, a delivery
 * time, a day-of-week value and a day-of-month byte, written and read in that order. The time of
 * day handles its own bytes through its Serialize and Deserialize, while the two trailing values
 * are each written one byte wide. Init runs the shared field setup and then sizes the report table
 * to its maximum.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public sealed class EmailReporting : IFlashRecord
    {
        public const int MaximumEmailReportEntries = 20;

        private FlashHeader _header;
        private EmailReportTableEntry[] _emailReports;
        private TimeOfDay _periodicReportDeliveryTime;
        /// <summary>
        /// Typed as System.DayOfWeek through the using System directive, but written and read at
        /// byte width.
        /// </summary>
        private DayOfWeek _daysOfWeekForReports;
        private byte _dayOfMonth;

        public FlashHeader Header
        {
            get => _header;
            set => _header = value;
        }

        public EmailReportTableEntry[] EmailReports
        {
            get => _emailReports;
            set => _emailReports = value;
        }

        public TimeOfDay PeriodicReportDeliveryTime
        {
            get => _periodicReportDeliveryTime;
            set => _periodicReportDeliveryTime = value;
        }

        public DayOfWeek DaysOfWeekForReports
        {
            get => _daysOfWeekForReports;
            set => _daysOfWeekForReports = value;
        }

        public byte DayOfMonth
        {
            get => _dayOfMonth;
            set => _dayOfMonth = value;
        }

        public void Serialize(Stream stream)
        {
            _header.Serialize(stream);
            Structure.SerializeArray(stream, _emailReports, MaximumEmailReportEntries);
            _periodicReportDeliveryTime.Serialize(stream);
            Structure.SerializeInt(stream, _daysOfWeekForReports, typeof(byte));
            Structure.SerializeInt(stream, _dayOfMonth, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            _header = new FlashHeader();
            _header.Deserialize(stream);
            _emailReports = Structure.DeserializeArray<EmailReportTableEntry>(stream, MaximumEmailReportEntries);
            // A new TimeOfDay is created before reading, so the stream fills a fresh object rather
            // than the one already held.
            _periodicReportDeliveryTime = new TimeOfDay();
            _periodicReportDeliveryTime.Deserialize(stream);
            _daysOfWeekForReports = Structure.DeserializeInt<DayOfWeek>(stream, typeof(byte));
            _dayOfMonth = Structure.DeserializeInt<byte>(stream, typeof(byte));
        }

        public void Init()
        {
            Structure.InitFields(this);
            EmailReports = Structure.NewArray<EmailReportTableEntry>(MaximumEmailReportEntries);
        }
    }
}
