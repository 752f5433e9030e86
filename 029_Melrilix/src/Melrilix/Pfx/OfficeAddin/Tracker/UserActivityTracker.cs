/*
 * Keeps a per-session log of user steps and exceptions in a timestamped text file, then hands that
 * log to mail together with a generated system-information report. StartTracking chooses the file
 * path and stores the TrackDetail. AddTrackingInfo and AddTrackingException append lines under a
 * shared write lock, and the first write adds a header. StopTracking ends the session. On the
 * Outlook-shutdown path it writes an XML job file and launches a helper executable. Otherwise it
 * builds an Outlook mail item through late-bound COM, attaches both files and displays it. All
 * state is static, and every method is gated by _isTracking, so nothing is written before
 * StartTracking runs.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;

namespace Melrilix.Pfx.OfficeAddin.Tracker
{
    /// <summary>
    /// For track  the activity
    /// </summary>
    /// <typeparam name="TActivtyTracker">Generic Type</typeparam>
    public class UserActivityTracker<TActivtyTracker>
    {
        /// <summary>
        /// Set by StartTracking and cleared at the start of StopTracking. Statics in a generic
        /// class are separate for each type argument, so each TActivtyTracker gets its own session,
        /// file and lock.
        /// </summary>
        static bool _isTracking = false;

        /// <summary>
        /// Path of the current session's log. It stays empty until StartTracking runs, and the file
        /// itself appears only on the first write.
        /// </summary>
        static string _trackerFileName = string.Empty;

        /// <summary>
        /// Source of the header that CreateTrackerFile writes. Writes happen only while tracking,
        /// and StartTracking sets this field before it sets the flag.
        /// </summary>
        static TrackDetail _trackDetail;

        /// <summary>
        /// Serialises the check-create-append sequence so concurrent callers neither interleave
        /// lines nor open the file at the same moment. Only the write lock is used.
        /// </summary>
        static ReaderWriterLockSlim activityLock = new ReaderWriterLockSlim();

        /// <summary>
        /// To get whether the tacking is enabled or not
        /// </summary>
        public static bool IsTracking
        {
            get { return _isTracking; }
        }

        /// <summary>
        /// Runs once for each closed generic type, before that type's first use.
        /// </summary>
        static UserActivityTracker()
        {
            _isTracking = false;
            _trackerFileName = string.Empty;
        }

        /// <summary>
        /// To start the tacking
        /// </summary>
        /// <param name="trackDetail"><seealso cref="TrackDetail"/></param>
        public static void StartTracking(TrackDetail trackDetail)
        {
            // A second start during an active session is ignored, so the first session's file name
            // and detail remain in use.
            if (_isTracking)
                return;

            // The name has the form "Tracked Steps - <ApplicationType> - <AddinDisplayName> -
            // yyyy-MM-dd HH-mm-ss-ff .txt". The time uses hyphens because colons are not allowed
            // in Windows file names, and the hundredths of a second separate starts made close
            // together.
            _trackerFileName = Path.Combine(Main.TrackerTempFolder, string.Format(System.Globalization.CultureInfo.InvariantCulture, "Tracked Steps - {0} - {1} - {2} .txt", trackDetail.ApplicationType.ToString(), trackDetail.AddinDisplayName, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ff", System.Globalization.CultureInfo.InvariantCulture)));
            // File.Delete does not throw when the file is absent. This clears any leftover file,
            // so the first write later creates a new file with a header.
            File.Delete(_trackerFileName);
            _trackDetail = trackDetail;
            _isTracking = true;
        }

        /// <summary>
        /// To stop the tacking
        /// </summary>
        /// <param name="toeMailAddress">To Mail Address</param>
        /// <param name="emailSubject">Mail Subject</param>
        /// <param name="emailContent">Mail Content</param>
        public static void StopTracking(string toeMailAddress, string emailSubject, string emailContent)
        {
            StopTracking(toeMailAddress, emailSubject, emailContent, false);
        }

        /// <summary>
        /// To stop the tacking
        /// </summary>
        /// <param name="toeMailAddress">To Mail Address</param>
        /// <param name="emailSubject">Mail Subject</param>
        /// <param name="emailContent">Mail Content</param>
        /// <param name="fromOutlookShutdown">Is called from Outlook shutdown event?</param>
        public static void StopTracking(string toeMailAddress, string emailSubject, string emailContent, bool fromOutlookShutdown)
        {
            if (!_isTracking)
                return;

            // The flag is cleared before any sending. Later Add calls then write nothing, and a
            // repeated StopTracking returns early even if the mail steps below throw.
            _isTracking = false;

            // If nothing was logged since the start, no mail or job file is produced.
            if (!File.Exists(_trackerFileName))
            {
                return;
            }

            // During Outlook shutdown, Outlook is not automated from here. The work is handed to a
            // separate process through a job file.
            if (fromOutlookShutdown)
            {
                string systemInfoFile = GenerateSystemInfo();

                XDocument root = new XDocument();

                // The helper reads this layout. "From" is left empty, and the element name
                // "TackerFilePath" must keep this exact spelling for the reader. Neither file is
                // deleted on this path, because the helper still needs both.
                root.Add(new XElement("EmailData",
                        new XElement("From"),
                        new XElement("To", toeMailAddress),
                        new XElement("Subject", emailSubject),
                        new XElement("Content", emailContent),
                        new XElement("SysInfoFilePath", systemInfoFile),
                        new XElement("TackerFilePath", _trackerFileName)));

                // A new Guid gives each stop its own job file in the tracker temp folder.
                string fileName = Path.Combine(Main.TrackerTempFolder, Guid.NewGuid().ToString() + ".xml");

                root.Save(fileName);

                // The helper is expected next to the executing assembly. CodeBase is a file URI,
                // so it is converted to a local path before the directory is taken.
                string path = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "Melrilix.Pfx.OfficeAddin.LaunchTrackerMail.exe");

                if (File.Exists(path))
                {
                    // Only the bare file name is passed, so the helper must resolve it in the same
                    // temp folder. If the executable is missing, the job and data files stay on
                    // disk and nothing is sent.
                    Process.Start(path, Path.GetFileName(fileName));
                }
            }
            else
            {
                // Outlook is reached by ProgID and late binding, so no Outlook interop reference
                // is needed. If the ProgID is not registered this returns null, and the
                // CreateInstance below then throws.
                Type outlookApp = Type.GetTypeFromProgID("Outlook.Application");

                // The wrappers are disposed at the end of the using blocks, inner before outer.
                // Item type 0 is passed to CreateItem, and the result is then given mail
                // properties (To, Subject, HtmlBody, Attachments).
                using (Types.ComItem<object> app = new Types.ComItem<object>(Activator.CreateInstance(outlookApp)))
                using (Types.ComItem<object> item = new Types.ComItem<object>(outlookApp.InvokeMember("CreateItem", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, app.Value, new object[] { 0 }, null)))
                {
                    Type outlookItem = item.Value.GetType();

                    outlookItem.InvokeMember("To", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, item.Value, new object[] { toeMailAddress }, null);
                    outlookItem.InvokeMember("Subject", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, item.Value, new object[] { emailSubject }, null);
                    // BodyFormat 2 is Outlook's HTML format. It matches the HtmlBody set on the
                    // next line.
                    outlookItem.InvokeMember("BodyFormat", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, item.Value, new object[] { 2 }, null);
                    outlookItem.InvokeMember("HtmlBody", BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Instance, null, item.Value, new object[] { emailContent }, null);

                    using (Types.ComItem<object> attachments = new Types.ComItem<object>(outlookItem.InvokeMember("Attachments", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, item.Value, null, null)))
                    {
                        Type outlookAttachments = attachments.Value.GetType();
                        // Add takes the source path, attachment type 1, and Missing.Value for
                        // position and display name, which leaves those at Outlook's defaults. The
                        // returned Attachment is not needed, so it is released at once.
                        object obj = outlookAttachments.InvokeMember("Add", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, attachments.Value, new object[] { _trackerFileName, 1, Missing.Value, Missing.Value }, null);
                        Marshal.ReleaseComObject(obj);

                        // The system report is generated only after the tracker log is attached.
                        // Its path is the fixed SystemInfo.txt in the temp folder.
                        string systemInfoFile = GenerateSystemInfo();

                        obj = outlookAttachments.InvokeMember("Add", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, attachments.Value, new object[] { systemInfoFile, 1, Missing.Value, Missing.Value }, null);
                        Marshal.ReleaseComObject(obj);

                        // Both files are deleted once they are attached, because the mail holds
                        // its own attachment copies. This is unlike the shutdown path.
                        File.Delete(systemInfoFile);
                        File.Delete(_trackerFileName);

                        // Display(false) shows the draft without blocking, so the user reviews and
                        // sends it. This code never sends the mail itself.
                        outlookItem.InvokeMember("Display", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, item.Value, new object[] { false }, null);
                    }
                }
            }
        }

        /// <summary>
        /// TO add the tracking information
        /// </summary>
        /// <param name="message">Message to be tracked</param>
        public static void AddTrackingInfo(string message)
        {
            // The flag is read outside the lock. A stop that runs concurrently can therefore still
            // let one last line through.
            if (_isTracking)
            {
                activityLock.EnterWriteLock();
                try
                {
                    // The first entry of a session writes the header before its own line.
                    if (!File.Exists(_trackerFileName))
                    {
                        CreateTrackerFile();
                    }

                    // Append mode opens and closes the file for every entry. Each line is then on
                    // disk when the call returns, at the cost of an open per line.
                    using (StreamWriter writer = new StreamWriter(_trackerFileName, true))
                    {
                        // Lines look like "dd-MM-yyyy HH:mm:ss : message". The day comes first
                        // here, while the file name puts the year first.
                        writer.WriteLine("{0} : {1}", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), message);
                    }
                }
                finally
                {
                    //Ensure we exit the write lock we obtained above.
                    activityLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// To add tracking exception
        /// </summary>
        /// <param name="exception">Exception to be tracked</param>
        /// <summary>
        /// Tracks the message; when logMessage is set it is also written to the add-in log.
        /// </summary>
        public static void AddTrackingInfo(string message, bool logMessage)
        {
            // The entry goes to the tracking file only while tracking is on. When logMessage is
            // set, Logger receives it whether or not tracking is on.
            AddTrackingInfo(message);
            if (logMessage)
            {
                Logger.Write(message);
            }
        }

        /// <summary>
        /// The same locked append as AddTrackingInfo, but it writes the exception message directly
        /// followed by its stack trace with no separator. A stack trace that is null formats as
        /// empty.
        /// </summary>
        public static void AddTrackingException(Exception exception)
        {
            if (_isTracking)
            {
                activityLock.EnterWriteLock();
                try
                {
                    if (!File.Exists(_trackerFileName))
                    {
                        CreateTrackerFile();
                    }

                    using (StreamWriter writer = new StreamWriter(_trackerFileName, true))
                    {
                        writer.WriteLine("{0} : {1}{2}", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), exception.Message, exception.StackTrace);
                    }
                }
                finally
                {
                    //Ensure we exit the write lock we obtained above.
                    activityLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Called only while the write lock is held and only when the file is absent. It writes
        /// three bracketed header lines followed by blank lines. The add-in version is read from
        /// the assembly that contains Logger.
        /// </summary>
        private static void CreateTrackerFile()
        {
            using (StreamWriter writer = new StreamWriter(_trackerFileName, true))
            {
                writer.Write("Application : [{0}] {3}Version : [{1}]{3}Addin Version:[{2}]{3}{3}{3}", _trackDetail.ApplicationType, _trackDetail.ApplicationVersion, typeof(Logger).Assembly.GetName().Version.ToString(), Environment.NewLine);
            }
        }

        /// <summary>
        /// To generate the system information
        /// </summary>
        /// <returns>System Info</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private static string GenerateSystemInfo()
        {
            /*
             * Based on example http://www.codeproject.com/KB/cs/systeminformation.aspx 
             */

            // Create the new text file and set it for writing.
            var fileName = Path.Combine(Main.TrackerTempFolder, "SystemInfo.txt");

            // The stream is handed to the StreamWriter and then set to null. The finally block
            // therefore disposes it only if the writer was never constructed, so it is never
            // disposed twice.
            FileStream fileStream = null;

            try
            {
                // FileMode.Create overwrites any previous SystemInfo.txt. FileShare.None locks the
                // file while it is being written.
                fileStream = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

                // These defaults stay empty when a query returns no rows or a property is null.
                // They are collected first because they are printed later, in a different order.
                string strManufacturer = string.Empty;
                string strPhysicalMemory = string.Empty;
                string strDomain = string.Empty;
                string strInstallDate = string.Empty;
                string strModel = string.Empty;
                string strTimeZone = string.Empty;
                string strNumOfProcessor = string.Empty;
                string strOwnerName = string.Empty;
                string strSystemType = string.Empty;

                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    fileStream = null;

                    // Instantiates a manager instance for Win32_ComputerSystem WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_ComputerSystem"))
                    {
                        // If several rows are returned, the values from the last row overwrite the
                        // earlier ones.
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            strManufacturer = (managementObject["manufacturer"] != null ? managementObject["manufacturer"].ToString() : string.Empty);
                            strPhysicalMemory = (managementObject["totalphysicalmemory"] != null ? managementObject["totalphysicalmemory"].ToString() : string.Empty);
                            strDomain = (managementObject["Domain"] != null ? managementObject["Domain"].ToString() : string.Empty);
                            strModel = (managementObject["Model"] != null ? managementObject["Model"].ToString() : string.Empty);
                            strNumOfProcessor = (managementObject["NumberOfProcessors"] != null ? managementObject["NumberOfProcessors"].ToString() : string.Empty);
                            strOwnerName = (managementObject["PrimaryOwnerName"] != null ? managementObject["PrimaryOwnerName"].ToString() : string.Empty);
                            strSystemType = (managementObject["SystemType"] != null ? managementObject["SystemType"].ToString() : string.Empty);
                        }
                    }

                    // Instantiates a manager instance for Win32_OperatingSystem WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_OperatingSystem"))
                    {
                        // The host and OS section is written straight to the file as each row is
                        // read.
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            streamWriter.WriteLine("Host name: " + (managementObject["csname"] != null ? managementObject["csname"].ToString() : string.Empty));
                            streamWriter.WriteLine("OS Info: ");
                            streamWriter.WriteLine("\tName: " + (managementObject["name"] != null ? managementObject["name"].ToString() : string.Empty));
                            streamWriter.WriteLine("\tVersion: " + (managementObject["version"] != null ? managementObject["version"].ToString() : string.Empty));
                            streamWriter.WriteLine("\tManufacturer: " + strManufacturer);
                            streamWriter.WriteLine("\nWindows Directory: " + (managementObject["WindowsDirectory"] != null ? managementObject["WindowsDirectory"].ToString() : string.Empty));
                            streamWriter.WriteLine("System Directory: " + (managementObject["SystemDirectory"] != null ? managementObject["SystemDirectory"].ToString() : string.Empty));
                        }
                    }

                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_OperatingSystem"))
                    {
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            // InstallDate is stored as WMI returns it, as a CIM datetime string
                            // with no conversion.
                            strInstallDate = (managementObject["InstallDate"] != null ? managementObject["InstallDate"].ToString() : string.Empty);
                        }
                    }

                    // Instantiates a manager instance for Win32_TimeZone WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_TimeZone"))
                    {
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            strTimeZone = (managementObject["Caption"] != null ? managementObject["Caption"].ToString() : string.Empty);
                        }
                    }

                    // The buffered computer-system values are written here, after the OS section.
                    streamWriter.WriteLine("\nRegistration Information: ");
                    streamWriter.WriteLine("\tOwner: " + strOwnerName);
                    streamWriter.WriteLine("\nOriginal install date: " + strInstallDate);
                    streamWriter.WriteLine("\nProcessor(s): " + strNumOfProcessor);
                    streamWriter.WriteLine("\nSystem Details: ");
                    streamWriter.WriteLine("\tType: " + strSystemType);
                    streamWriter.WriteLine("\tModel: " + strModel);
                    streamWriter.WriteLine("\nDomain: " + strDomain);

                    // Instantiates a manager instance for Win32_BIOS WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_BIOS"))
                    {
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            // BIOSVersion is a string array. Each entry is written on its own
                            // indented line.
                            if (managementObject["BIOSVersion"] != null)
                            {
                                streamWriter.WriteLine("Bios Version: \n");

                                string[] arrBIOSVersion = managementObject["BIOSVersion"] as string[];

                                foreach (string s in arrBIOSVersion)
                                {
                                    streamWriter.WriteLine("\t" + s + "\n");
                                }
                            }
                        }
                    }

                    streamWriter.WriteLine("\nTime Zone: " + strTimeZone);
                    streamWriter.WriteLine("\nPhysical Memory: ");
                    streamWriter.WriteLine("\tTotal: " + strPhysicalMemory);
                    streamWriter.WriteLine("\tAvailable: " + strPhysicalMemory);
                    streamWriter.WriteLine("\nNetwork Cards: ");

                    // Instantiates a manager instance for Network Adapter WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_NetworkAdapter"))
                    {
                        // One indented line is written for each adapter name, with no filtering.
                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            streamWriter.WriteLine("\t" + (managementObject["Name"] != null ? managementObject["Name"].ToString() : string.Empty));
                        }
                    }

                    // Instantiates a manager instance for Page file WMI class
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_PageFile"))
                    {
                        // The heading is written even when there is no page file row.
                        streamWriter.WriteLine("\nPage File Info: ");

                        foreach (ManagementObject managementObject in searcher.Get())
                        {
                            streamWriter.WriteLine("\tMax Size: " + (managementObject["MaximumSize"] != null ? managementObject["MaximumSize"].ToString() : string.Empty));
                            streamWriter.WriteLine("\tLocation: " + (managementObject["Description"] != null ? managementObject["Description"].ToString() : string.Empty));
                        }
                    }
                }
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }

            // This line is reached only when every query and write succeeded. The caller attaches
            // this path or records it in the job file.
            return fileName;
        }

    }
}
