/*
 * Collects a measurement file's instrument and time range from the "Key: value" text of its log
 * file, falling back to the measurement file's own name for the instrument when the log gives no
 * device.
 */
namespace DataExplorer.Licensing
{
    using System.IO;
    using DataExplorer.TextFiles;

    /// <summary>
    /// Instrument and time range of a measurement file, from its log file's "Key: value" lines.
    /// </summary>
    public class FileInformation
    {
        public string FileName { get; set; }
        public string InstrumentName { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Start and end stay the log's text, not parsed into dates.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }

        public static FileInformation Read(string fileName, string logFileName)
        {
            var log = new TextFile(logFileName);
            // For example, "C:\data\meas.xl2" with no "Device" value gives the instrument name
            // "meas".
            return new FileInformation
            {
                FileName = fileName,
                InstrumentName = log.GetValue("Device") ?? Path.GetFileNameWithoutExtension(fileName),
                SerialNumber = log.GetValue("SerialNumber"),
                StartDate = log.GetValue("Start"),
                EndDate = log.GetValue("End"),
            };
        }
    }
}
