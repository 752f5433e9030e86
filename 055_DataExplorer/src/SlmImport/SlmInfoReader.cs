/*
 * Builds an SlmInfo from a meter's log and report text files, each field coming from the first
 * "Key: value" line of its file. The serial number falls back to the report, and the end date
 * comes from the last log. A date that does not parse comes out as null.
 */
namespace DataExplorer.SlmImport
{
    using System;
    using System.Globalization;
    using DataExplorer.DAL;
    using DataExplorer.TextFiles;

    /// <summary>
    /// Reads what a single-project import compares between files: serial number, dates, resolution,
    /// log interval and levels (mids).
    /// </summary>
    public static class SlmInfoReader
    {
        public static SlmInfo Read(string fileName, TextFile logFile, TextFile lastLogFile, TextFile reportFile)
        {
            // logFile must not be null, while reportFile and lastLogFile may be. When lastLogFile
            // is given but has no End line, EndDate is null; it does not fall back to logFile.
            return new SlmInfo
            {
                Filename = fileName,
                SerialNumber = logFile.GetValue("SerialNumber") ?? reportFile?.GetValue("SerialNumber"),
                StartDate = ParseDate(logFile.GetValue("Start")),
                EndDate = ParseDate((lastLogFile ?? logFile).GetValue("End")),
                Resolution = logFile.GetValue("Resolution"),
                LogInterval = logFile.GetValue("LogInterval"),
                Mids = logFile.GetValue("Mids"),
            };
        }

        private static DateTime? ParseDate(string value)
        {
            // Null, empty or unreadable text gives null instead of throwing. The invariant culture
            // keeps the reading the same whatever the machine's regional settings.
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
        }
    }
}
