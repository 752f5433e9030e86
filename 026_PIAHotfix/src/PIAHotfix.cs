/*
 * Detects which installed Office versions lack their primary interop assembly (PIA) package and
 * installs the missing ones silently with msiexec. IsInstalled queries the Windows Installer
 * product state for each Office version listed in HotfixMetaData, writes the result back into that
 * metadata, and saves a list of version and status pairs to an XML file. Execute reads that XML
 * file back from the common application data folder and runs ExecutePIAMSI for each entry marked
 * false. IsInstalled must therefore run before Execute, or Execute finds no file or a stale one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System.Xml.Serialization;

namespace PIAHotfix
{
    /// <summary>
    /// Hotfix that ensures each detected Office version has its PIA package, using the detect,
    /// record and install steps driven through HotfixBase.
    /// </summary>
    public class PIAHotfix : HotfixBase
    {
        /// <summary>
        /// IsInstalled method is useful for checking,
        /// whether a Hotfix is already Installed or not.
        /// It is useful for identifying Install/Uninstall
        /// scenario at the HotfixBase.
        /// </summary>
        public override bool IsInstalled()
        {
            // Starts true so an empty version list reports installed; any missing PIA turns it
            // false below.
            bool result = true;
            bool piaInstallStatus = false;
            var piaGUID = new Guid();

            var hotfixInfo = new PIAHotfixInfo();
            hotfixInfo.OfficeVersionList 
                = new List<PIAHotfixInfo.KeyValuePair<OfficeType, bool>>();

            // Collects fresh statuses separately, because InstalledOfficeVersions is being
            // enumerated and cannot be changed inside this loop.
            var List = new Dictionary<OfficeType, bool>();
            foreach (var outlookInfo in this.HotfixMetaData.InstalledOfficeVersions)
            {
                if (outlookInfo.Key == OfficeType.Office2003)
                {
                    piaGUID = new Guid(Fields.O2003PIA_GUID);
                    piaInstallStatus = IsPIAInstalled(piaGUID);

                    var info = new PIAHotfixInfo.KeyValuePair<OfficeType, bool>
                    {
                        Key = outlookInfo.Key,
                        Value = piaInstallStatus
                    };
                    List.Add(OfficeType.Office2003, piaInstallStatus);
                    hotfixInfo.OfficeVersionList.Add(info);
                }

                if (outlookInfo.Key == OfficeType.Office2007)
                {
                    piaGUID = new Guid(Fields.O2007PIA_GUID);
                    piaInstallStatus = IsPIAInstalled(piaGUID);

                    var info = new PIAHotfixInfo.KeyValuePair<OfficeType, bool>
                    {
                        Key = outlookInfo.Key,
                        Value = piaInstallStatus
                    };
                    List.Add(OfficeType.Office2007, piaInstallStatus);
                    hotfixInfo.OfficeVersionList.Add(info);
                }

                if (outlookInfo.Key == OfficeType.Office2010)
                {
                    piaGUID = new Guid(Fields.O2010PIA_GUID);
                    piaInstallStatus = IsPIAInstalled(piaGUID);

                    var info = new PIAHotfixInfo.KeyValuePair<OfficeType, bool>
                    {
                        Key = outlookInfo.Key,
                        Value = piaInstallStatus
                    };
                    List.Add(OfficeType.Office2010, piaInstallStatus);
                    hotfixInfo.OfficeVersionList.Add(info);
                }

                // Office 2013 is checked against the Office 2010 product code, matching
                // ExecutePIAMSI, which installs the 2010 package for 2013.
                if (outlookInfo.Key == OfficeType.Office2013)
                {
                    piaGUID = new Guid(Fields.O2010PIA_GUID);
                    piaInstallStatus = IsPIAInstalled(piaGUID);

                    var info = new PIAHotfixInfo.KeyValuePair<OfficeType, bool>
                    {
                        Key = outlookInfo.Key,
                        Value = piaInstallStatus
                    };
                    List.Add(OfficeType.Office2013, piaInstallStatus);
                    hotfixInfo.OfficeVersionList.Add(info);
                }
            }

            // Replaces each stored value with the PIA status by removing and re-adding the key, so
            // later steps see true or false per version.
            foreach (var key in List)
            {
                this.HotfixMetaData.InstalledOfficeVersions.Remove(key.Key);
                this.HotfixMetaData.InstalledOfficeVersions.Add(key.Key, key.Value);
            }

            // Persists the statuses so a later Execute call can learn which packages to install
            // without querying again.
            Utility.Serialize<PIAHotfixInfo>(Fields.HOTFIXINFOXMLFILENAME, hotfixInfo);

            // Example: Office 2007 with its PIA and Office 2010 without gives pairs (2007, true)
            // and (2010, false), so the result is false.
            if (hotfixInfo.OfficeVersionList != null && hotfixInfo.OfficeVersionList.Count > 0)
            {
                foreach (var option in hotfixInfo.OfficeVersionList)
                {
                    if (option.Value == false)
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Installs the PIA package for every Office version
        /// recorded as missing it.
        /// </summary>
        public override bool Execute()
        {
            bool result = false;
            bool failed = false;
            // Builds CommonApplicationData\IsolatedStorage\...\Hotfix\PIAHotfixInfo.xml, where the
            // file saved by IsInstalled is expected.
            string xmlPath = System.IO.Path.Combine(System.IO.Path.Combine(Fields.ALLUSERPROFILEPATH, 
                Fields.HOTFIXINFOXMLFOLDERRELATIVEPATH), Fields.HOTFIXINFOXMLFILENAME);
            var hotfixInfo = Utility.Deserialize<PIAHotfixInfo>(
                Fields.HOTFIXINFOXMLFILENAME, xmlPath);

            if (hotfixInfo.OfficeVersionList != null && hotfixInfo.OfficeVersionList.Count > 0)
            {
                foreach (var versionInfo in hotfixInfo.OfficeVersionList)
                {
                    switch (versionInfo.Key)
                    {
                        case OfficeType.Office2003:
                        case OfficeType.Office2007:
                        case OfficeType.Office2010:
                        case OfficeType.Office2013:
                            if (versionInfo.Value == false)
                            {
                                // One failed package keeps the result false for the rest. It
                                // stays false when nothing needed installing.
                                result = this.ExecutePIAMSI(versionInfo.Key) && !failed;
                                failed = !result;
                            }

                            break;

                        // Outlook Express and unknown entries have no PIA package and are skipped.
                        case OfficeType.OutlookExpress6:
                            break;

                        case OfficeType.Unknown:
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the MSI for the given Office version from the hotfix directory, runs it, and
        /// records message, exit code and status in HotfixMetaData.InputArguments.ExecutionInfo.
        /// Returns true only for exit code 0 or 3010.
        /// </summary>
        private bool ExecutePIAMSI(OfficeType officeContext)
        {
            bool result = false;
            // Starts at 1 so a failure before msiexec reports an exit code is treated as
            // unsuccessful.
            int exitCode = 1;

            try
            {
                StringBuilder MSIResults = new StringBuilder();
                string hotfixPath = this.GetCurrentDirectory();

                // Check for Office 2003
                if (officeContext == OfficeType.Office2003)
                    hotfixPath = Path.Combine(hotfixPath, Fields.OFFICE2003PIAMSI);

                // Check for Office 2007
                else if (officeContext == OfficeType.Office2007)
                    hotfixPath = Path.Combine(hotfixPath, Fields.OFFICE2007PIAMSI);

                // Check for Office 2010 or 2013
                if (officeContext == OfficeType.Office2010 || officeContext == OfficeType.Office2013)
                    hotfixPath = Path.Combine(hotfixPath, Fields.OFFICE2010PIAMSI);

                // For Office 2003 or 2007 the final if is false, so the path set by the if/else-if
                // stays.
                MSIResults = this.ExecuteMSI(hotfixPath, out exitCode);

                this.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                this.HotfixMetaData.InputArguments.ExecutionInfo.Message = MSIResults.ToString();
                this.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                this.HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.Executing;

                // 3010 is the Windows Installer code for success with a restart required, so it
                // counts as installed.
                if (exitCode == 0 || exitCode == 3010)
                {
                    this.HotfixMetaData.InputArguments.ExecutionInfo.Status = true;
                    result = true;
                }
                else
                {
                    this.HotfixMetaData.InputArguments.ExecutionInfo.Status = false;
                }
            }
            catch (Exception exception)
            {
                // A new ExecutionInfo replaces any partial one; result stays false, so Execute
                // treats the package as failed.
                this.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                this.HotfixMetaData.InputArguments.ExecutionInfo.Message = exception.Message;
                this.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                this.HotfixMetaData.InputArguments.ExecutionInfo.Exception = exception;
                this.HotfixMetaData.InputArguments.ExecutionInfo.Status = (exitCode == 0 ? true : false);
            }

            return result;
        }

        /// <summary>
        /// Runs msiexec on the given package and waits for it to finish, then returns the text
        /// Utility.ManagedFormatMessage gives for the exit code, plus a summary line.
        /// </summary>
        private StringBuilder ExecuteMSI(string hotfixpath, out int exitcode)
        {
            StringBuilder runResults = new StringBuilder(string.Empty);
            // Set before anything can throw so the out value is defined even if the process fails
            // to start.
            exitcode = 1;

            var process = new System.Diagnostics.Process();
            string lwsMsi = string.Empty;
            string command = "/i";

            lwsMsi = System.IO.Path.Combine(Fields.WINDOWSSYSTEM32DIRECTORY, Fields.MSIEXEC_COMMAND);
            // Produces: /i "path" /qn /norestart. The quotes keep paths with spaces intact, /qn
            // suppresses all UI and /norestart stops msiexec rebooting the machine.
            command += " " + "\"" + hotfixpath + "\"" + " /qn /norestart";

            process.StartInfo = new ProcessStartInfo(lwsMsi, command);
            process.StartInfo.CreateNoWindow = true;
            // UseShellExecute must be false for CreateNoWindow to take effect.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WorkingDirectory = this.GetCurrentDirectory();
            process.Start();
            // Blocks with no timeout until msiexec exits, because ExitCode can only be read once
            // the process has ended.
            process.WaitForExit();
            exitcode = process.ExitCode;

            // The 1024-character capacity is passed as the size limit for the message written into
            // this buffer.
            StringBuilder getResultOfLastError = new StringBuilder(1024);
            Utility.ManagedFormatMessage(IntPtr.Zero, exitcode, 0, getResultOfLastError, getResultOfLastError.Capacity, IntPtr.Zero);
            runResults.AppendLine(getResultOfLastError.ToString());
            runResults.AppendLine(string.Format("Execute MSI HotFix completed with exitCode = {0}", exitcode));
            return runResults;
        }


        private static bool IsPIAInstalled(Guid productCode)
        {
            // Windows Installer expects the product code in braces. Only INSTALLSTATE_DEFAULT
            // counts as installed; every other state, including absent or advertised, returns
            // false.
            if (Utility.MSIProductState("{" + productCode.ToString() + "}") == Utility.INSTALLSTATE.INSTALLSTATE_DEFAULT)
                return true;

            return false;
        }

        #region HotfixInfo class
        /// <summary>
        /// Shape of the XML file passed from IsInstalled to Execute, one entry per detected Office
        /// version.
        /// </summary>
        public class PIAHotfixInfo
        {
            public List<KeyValuePair<OfficeType, bool>> OfficeVersionList;


            /// <summary>
            /// Its own settable Key and Value let the XML serializer write and read pairs, which it
            /// cannot do with the read-only properties of System.Collections.Generic.KeyValuePair.
            /// </summary>
            [Serializable]
            [XmlType(TypeName = "OfficeVersionKeyValuePair")]
            public struct KeyValuePair<K, V>
            {
                public K Key { get; set; }
                public V Value { get; set; }
            }
        } 
        #endregion
        /// <summary>
        /// Class Fields, for declaring Private / Public constants
        /// </summary>
        class Fields
        {
            /// <summary>
            /// Windows Installer product codes tested by IsPIAInstalled; Office 2013 reuses the
            /// 2010 code.
            /// </summary>
            public const string O2003PIA_GUID = "91490409-6000-11D3-8CFE-0150048383C9";
            public const string O2007PIA_GUID = "50120000-1105-0000-0000-0000000FF1CE";
            public const string O2010PIA_GUID = "90140000-1105-0000-0000-0000000FF1CE";

            public const string MSIEXEC_COMMAND = "MsiExec.exe";
            public const string HOTFIXINFOXMLFILENAME = "PIAHotfixInfo.xml";
            public const string BLANK_SPACE = " ";
            public const string HOTFIXINFOXMLFOLDERRELATIVEPATH = @"IsolatedStorage\ELDETEC\Hotfix";

            public const string OFFICE2003PIAMSI = "O2003PIA.msi";
            public const string OFFICE2007PIAMSI = "O2007PIA.msi";
            public const string OFFICE2010PIAMSI = "O2010PIA.msi";

            /// <summary>
            /// Derived from the system drive, for example C: becomes C:\Windows\System32, the
            /// folder MsiExec.exe is started from.
            /// </summary>
            public static readonly string WINDOWSSYSTEM32DIRECTORY
                    = Environment.ExpandEnvironmentVariables(@"%SystemDrive%") + @"\Windows\System32";

            /// <summary>
            /// Machine-wide data folder shared by all users, so the XML saved in one run can be
            /// read by the install step.
            /// </summary>
            public static readonly string ALLUSERPROFILEPATH = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData);
        }

    }
}
