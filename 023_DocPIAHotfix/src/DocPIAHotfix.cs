/*
 * Checks whether a Windows Installer product is present for each Word entry and, if it is not,
 * runs the bundled o2010pia2007.msi silently through msiexec. IsInstalled walks
 * HotfixMetaData.InstalledOfficeVersions and sets each Word entry whose check fails to false.
 * Execute walks the component list and calls ExecutePIAMSI for Word entries that lack the product.
 * ExecutePIAMSI runs ExecuteMSI and stores the output, exit code and result in a new ExecutionInfo
 * on HotfixMetaData. Excel, PowerPoint and Outlook entries are matched but do nothing.
 */
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Xml.Serialization;

namespace DocPIAHotfix
{
    /// <summary>
    /// implements HotfixBase Contract to install DocPIA hotfix
    /// </summary>
    public class DocPIAHotfix : HotfixBase
    {
        /// <summary>
        /// holds all the hardcoded values in the application
        /// </summary>
        private class Fields
        {
            /// <summary>
            /// Product code checked by both IsInstalled and Execute for every Word entry;
            /// IsPIAInstalled turns it into the braced string form.
            /// </summary>
            public const string O2010DOC_PIA_GUID = "90140000-1146-0000-0000-0000000FF1CE";
            public const string MSIEXEC_COMMAND = "MsiExec.exe";
            public const string BLANK_SPACE = " ";
            public const string HOTFIXINFOXMLFOLDERRELATIVEPATH = @"IsolatedStorage\ELDETEC\Hotfix";
            public const string DOC_OFFICE_PIA_MSI = "o2010pia2007.msi";
            /// <summary>
            /// Built once, when the class is first used, by appending the fixed Windows\System32
            /// folder to the expanded system drive, e.g. C: becomes C:\Windows\System32; ExecuteMSI
            /// launches MsiExec.exe from here.
            /// </summary>
            public static readonly string WINDOWSSYSTEM32DIRECTORY = Environment.ExpandEnvironmentVariables("%SystemDrive%") + @"\Windows\System32";
            public static readonly string ALLUSERPROFILEPATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// Checks the IsInstalled Status of target Hotfix
        /// </summary>
        /// <returns>return true if Hotfix is installed else false</returns>
        public override bool IsInstalled()
        {
            //// setting status to default value
            bool status = true;
            var failedKeys = new List<OfficeType>();
            // With a null or empty component list the loop is skipped and status stays true, so
            // the hotfix counts as installed.
            if (this.HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents != null && this.HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents.Count > 0)
            {
                // Iterates the installed-versions map, not the component list; each Word check
                // overwrites status, so with no Word entry it stays true.
                foreach (var key in HotfixMetaData.InstalledOfficeVersions)
                {
                    switch (key.Key)
                    {
                        case OfficeType.Word2007:
                        case OfficeType.Word2010:
                        case OfficeType.Word2013:
                            // All three Word versions test the same product code, so every Word
                            // entry in one call gets the same result.
                            status = IsPIAInstalled(new System.Guid(Fields.O2010DOC_PIA_GUID));
                            if (!status)
                            {
                                failedKeys.Add(key.Key);
                            }
                            break;

                        case OfficeType.Excel2007:
                            break;

                        case OfficeType.PowerPoint2007:
                            break;

                        case OfficeType.Outlook2007:
                            break;
                    }
                }
            }

            if (!status)
            {
                // Only the Word entries whose check failed are marked; any other Office entries
                // keep their values.
                foreach (var failedKey in failedKeys)
                {
                    HotfixMetaData.InstalledOfficeVersions[failedKey] = false;
                }
            }

            return status;
        }

        /// <summary>
        /// Execute the target Hotfix
        /// </summary>
        /// <returns>return true if Hotfix is sucessfully installed else false</returns>
        public override bool Execute()
        {
            //// setting status to default value
            var status = false;
            // Unlike IsInstalled, this walks the component list itself.
            if (this.HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents != null && this.HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents.Count > 0)
            {
                foreach (SystemInfo systemInfo in this.HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents)
                {
                    // Each component must be an OfficeSystemInfo whose OfficeType string names an
                    // OfficeType member exactly as spelled; otherwise the cast or Enum.Parse
                    // throws out of Execute.
                    var key = (OfficeType)Enum.Parse(typeof(OfficeType), ((OfficeSystemInfo)systemInfo).OfficeType);
                    switch (key)
                    {
                        case OfficeType.Word2007:
                        case OfficeType.Word2010:
                        case OfficeType.Word2013:
                            //// Checking for Word HotFix GUID
                            if (!IsPIAInstalled(new System.Guid(Fields.O2010DOC_PIA_GUID)))
                            {
                                // status takes the result of the latest installer run; once a run
                                // succeeds, later Word entries find the product and skip, so
                                // status stays true. If the product was already present, no run
                                // happens and false is returned.
                                status = this.ExecutePIAMSI();
                            }

                            break;

                        case OfficeType.Excel2007:
                            break;

                        case OfficeType.PowerPoint2007:
                            break;

                        case OfficeType.Outlook2007:
                            break;
                    }
                }
            }

            return status;
        }

        private bool ExecutePIAMSI()
        {
            //// setting status to default value
            var status = false;
            // An exception before the process exits leaves this non-zero, so the catch block
            // records Status as false.
            int exitCode = 1;
            try
            {
                var executionOutput = new StringBuilder();
                var installPath = this.GetCurrentDirectory();
                installPath = Path.Combine(installPath, Fields.DOC_OFFICE_PIA_MSI);

                executionOutput = this.ExecuteMSI(installPath, out exitCode);
                // A new ExecutionInfo replaces any earlier one, so after several runs only the
                // last run's output remains.
                this.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                this.HotfixMetaData.InputArguments.ExecutionInfo.Message = executionOutput.ToString();
                this.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                this.HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.ExecutionInProgress;

                // 0 is success and 3010 is the Windows Installer code for success with a restart
                // required, which /norestart leaves pending; both count as installed.
                if (exitCode == 0 || exitCode == 3010)
                {
                    this.HotfixMetaData.InputArguments.ExecutionInfo.Status = true;
                    status = true;
                }
                else
                {
                    this.HotfixMetaData.InputArguments.ExecutionInfo.Status = false;
                }
            }
            catch (Exception ex)
            {
                // exitCode is the out argument, so it holds whatever ExecuteMSI last wrote before
                // throwing: 1 unless the process had already exited. CurrentExecutionStatus is not
                // changed on this path, and the method returns false.
                this.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                this.HotfixMetaData.InputArguments.ExecutionInfo.Message = ex.Message;
                this.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                this.HotfixMetaData.InputArguments.ExecutionInfo.Exception = ex;
                this.HotfixMetaData.InputArguments.ExecutionInfo.Status = exitCode == 0 ? true : false;
            }

            return status;
        }

        private StringBuilder ExecuteMSI(string hotfixpath, out int exitcode)
        {
            StringBuilder executionLog = new StringBuilder(string.Empty);
            exitcode = 1;

            //// create new Process
            Process proc = new Process();
            string installedPath = string.Empty;
            string executionArguments = "/i";

            //// To Save from DLL Preloading attack.
            installedPath = Path.Combine(Fields.WINDOWSSYSTEM32DIRECTORY, "MsiExec.exe");

            // For an install folder C:\dir this gives: /i "C:\dir\o2010pia2007.msi" /qn
            // /norestart, a silent install with no UI and no reboot. The quotes keep paths with
            // spaces as one argument.
            executionArguments += " " + "\"" + hotfixpath + "\"" + " " + "/qn /norestart";

            //// Update the process with the configuration properties.
            proc.StartInfo = new ProcessStartInfo(installedPath, executionArguments);
            proc.StartInfo.CreateNoWindow = true;
            // With UseShellExecute false, MsiExec.exe is started directly from the full path, and
            // CreateNoWindow only takes effect in this mode.
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.WorkingDirectory = this.GetCurrentDirectory();
            proc.Start();
            // Blocks with no timeout until msiexec ends, so the exit code read next is final.
            proc.WaitForExit();
            exitcode = proc.ExitCode;

            ////Utility class to parse messages from GetLastError
            StringBuilder s = new StringBuilder(1024);

            // Passes the installer's exit code to Utility.ManagedFormatMessage along with the
            // buffer and its 1024-character capacity; the text left in s is logged before the
            // summary line.
            Utility.ManagedFormatMessage(IntPtr.Zero, exitcode, 0, s, s.Capacity, IntPtr.Zero);
            executionLog.AppendLine(s.ToString());

            executionLog.AppendLine(string.Format("Execute MSI HotFix completed with exitCode = {0}", exitcode));
            return executionLog;
        }

        /// <summary>
        /// Validates if a PIA is installed or not
        /// </summary>
        /// <param name="productCode">PIA Product Code</param>
        /// <returns>True if installed, false otherwise</returns>
        private static bool IsPIAInstalled(System.Guid productCode)
        {
            // The Guid is written in its hyphenated form inside braces, e.g.
            // {90140000-1146-0000-0000-0000000ff1ce}.
            string productId = "{" + productCode.ToString() + "}";
            // Only INSTALLSTATE_DEFAULT counts as installed; every other state returned is treated
            // as absent.
            if (Utility.MSIProductState(productId) == Utility.INSTALLSTATE.INSTALLSTATE_DEFAULT)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
