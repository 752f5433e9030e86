namespace DataExplorer.Licensing
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A measurement file of a sound level meter (.xl2, .xl2r, .xl3: an SQLite file) with its log
    /// and report text files beside it, and the licence state of the instrument that wrote it.
    /// </summary>
    public static class SlmFile
    {
        /// <summary>
        /// Named states; any other value is the number of trial days left (see HandleLicenseStatus).
        /// </summary>
        public enum LicenseStatus
        {
            Valid = 0,
            NotLicensed = -1,
            Error = -2,
            TrialExpired = -3,
            UnsupportedLicensing = -4,
            NoConnection = -5,
            NotASoundLevelMeter = -6,
            NoLogData = -7,
        }

        /// <summary>
        /// Extensions of the files that an imported project keeps in its folder.
        /// </summary>
        public static readonly string[] PartExtensions = { ".txt", ".wav", ".wav7", ".bin" };

        /// <summary>
        /// Information of the file last checked.
        /// </summary>
        public static FileInformation CurrentFileInformation { get; set; }

        /// <summary>
        /// An xl2 writes numbered logs ("_00.txt", "_01.txt", …), other meters one "_Log.txt".
        /// </summary>
        public static string GetLogFileName(string basePath, bool isXl2)
        {
            return basePath + (isXl2 ? "_00.txt" : "_Log.txt");
        }

        /// <summary>
        /// The report beside the file, or empty when there is none.
        /// </summary>
        public static string GetReportFileName(string basePath, bool isXl2)
        {
            var reportFileName = basePath + "_Report.txt";
            return File.Exists(reportFileName) ? reportFileName : string.Empty;
        }

        /// <summary>
        /// Reads the file's information and the licence held for its instrument on this computer.
        /// No licence is stored here, so a readable file is NotLicensed and goes to the online check.
        /// </summary>
        public static LicenseStatus Check(string fileName, bool isXl2)
        {
            CurrentFileInformation = null;
            if (!IsSqlite(fileName))
            {
                return LicenseStatus.NotASoundLevelMeter;
            }

            var logFileName = GetLogFileName(fileName.Remove(fileName.LastIndexOf('.')), isXl2);
            if (!File.Exists(logFileName))
            {
                return LicenseStatus.NoLogData;
            }

            CurrentFileInformation = FileInformation.Read(fileName, logFileName);
            return LicenseStatus.NotLicensed;
        }

        private static bool IsSqlite(string fileName)
        {
            var header = new byte[16];
            using (var stream = File.OpenRead(fileName))
            {
                return stream.Read(header, 0, header.Length) == header.Length && Encoding.ASCII.GetString(header) == "SQLite format 3\0";
            }
        }
    }
}
