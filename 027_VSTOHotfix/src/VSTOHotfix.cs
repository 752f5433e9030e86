/*
 * Decides whether the Visual Studio Tools for Office 4.0 runtime still has to be installed, and if
 * so runs the bundled 32- or 64-bit installer silently and records the outcome in the shared
 * HotfixMetaData. IsInstalled reads the installed Office versions and processor architecture, then
 * checks a registry version for the matching bitness. Execute picks the installer file from the
 * same architecture string and hands it to ExecuteVSTO. ExecuteVSTO uses ExecuteEXE to start and
 * wait on the process. It then copies the message and exit code into ExecutionInfo and sets
 * CurrentExecutionStatus.
 */
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace VSTOHotfix
{
    public class VSTOHotfix : HotfixBase
    {
        /// <summary>
        /// Starts at 1 and is written through the out parameter of ExecuteEXE, so Execute's catch
        /// block reports whatever code the last run produced, or 1 if no run happened.
        /// </summary>
        private int exitcode = 1;

        /// <summary>
        /// Holds path and file-name constants; the installer names here match the literals that
        /// Execute passes to ExecuteVSTO.
        /// </summary>
        private class Fields
        {
            /// <summary>
            /// Built from the %SystemDrive% variable, for example "C:" becomes
            /// "C:\Windows\System32".
            /// </summary>
            public static readonly string WINDOWSSYSTEM32DIRECTORY = String.Concat((Environment.ExpandEnvironmentVariables(@"%SystemDrive%")), @"\Windows\System32");
            public static readonly string ALLUSERPROFILEPATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            public const string MSIEXEC_COMMAND = "MsiExec.exe";
            public const string BLANK_SPACE = " ";
            public const string HOTFIXINFOXMLFOLDERRELATIVEPATH = @"IsolatedStorage\WK\Hotfix";
            public const string VSTO_X86_EXE = "vstor40_x86.exe";
            public const string VSTO_X64_EXE = "vstor40_x64.exe";
        }

        /// <summary>
        /// Returns true to mean nothing needs installing. That result is given when metadata or
        /// Office versions are missing, when no Excel 2007/2010/2013 entry is present, or when the
        /// architecture is anything other than "32" or "64". With a matching Excel entry and a
        /// blank architecture, doesExist stays false.
        /// </summary>
        public override bool IsInstalled()
        {
            Utility.LogMessageToFile("Inside IsInstalled", "VSTOHotfix");
            bool doesExist = false;
            try
            {
                if (HotfixMetaData != null && HotfixMetaData.InstalledOfficeVersions != null && HotfixMetaData.InstalledOfficeVersions.Count > 0)
                {
                    Utility.LogMessageToFile("Inside IsInstalled: IF LOOP", "VSTOHotfix");
                    bool match2007_2010_2013 = false;
                    // Scans every entry rather than stopping at the first match; one matching key
                    // is enough to set the flag.
                    foreach (var officeInstalled in HotfixMetaData.InstalledOfficeVersions)
                    {
                        Utility.LogMessageToFile("HotfixMetaData.InstalledOfficeVersions = " + officeInstalled.Key.ToString(), "VSTOHotfix");
                        if ((officeInstalled.Key == OfficeType.EXCEL2007) || (officeInstalled.Key == OfficeType.EXCEL2010) || (officeInstalled.Key == OfficeType.EXCEL2013))
                        {
                            match2007_2010_2013 = true;
                        }
                    }
                    if (match2007_2010_2013)
                    {
                        if (!string.IsNullOrWhiteSpace(HotfixMetaData.ProcessorArchitecture))
                        {
                            Utility.LogMessageToFile("HotfixMetaData.ProcessorArchitecture = " + HotfixMetaData.ProcessorArchitecture, "VSTOHotfix");
                            // The switch compares exactly and is case-sensitive, so only the
                            // strings "32" and "64" lead to a registry check.
                            switch (HotfixMetaData.ProcessorArchitecture)
                            {
                                case "32":
                                    doesExist = IsVSTOx86Installed();
                                    break;
                                case "64":
                                    doesExist = IsVSTOx64Installed();
                                    break;
                                default:
                                    doesExist = true;
                                    break;
                            }
                        }
                    }
                    else { 
                        Utility.LogMessageToFile("Inside IsInstalled: ELSE LOOP1", "VSTOHotfix");
                        doesExist = true;
                    }
                }
                else
                { 
                    Utility.LogMessageToFile("Inside IsInstalled: ELSE LOOP2", "VSTOHotfix");
                    doesExist = true;
                }

            }
            catch (Exception exception)
            {
                // The exception is logged and rethrown, so the caller sees the failure instead of
                // this value. A malformed registry version string thrown from new Version would
                // reach here.
                doesExist = true;
                Utility.LogMessageToFile("Error in IsInstalled() : " + exception.ToString(), "VSTOHotfix");
                throw exception;
            }
            Utility.LogMessageToFile("doesExist = " + doesExist.ToString(), "VSTOHotfix");
            return doesExist;
        }

        /// <summary>
        /// Returns true only when ExecuteVSTO reports success. An architecture that is neither "32"
        /// nor "64" returns false without touching ExecutionInfo.
        /// </summary>
        public override bool Execute()
        {
            var status = false;
            try
            {
                Utility.LogMessageToFile("Inside Execute() method", "VSTOHotfix");

                // An empty or null component list leads to the throw below. That throw is caught
                // locally, so the method then returns false with status Failure instead of
                // propagating.
                if (HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents != null && HotfixMetaData.InputArguments.SystemComponentInfo.SystemComponents.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(HotfixMetaData.ProcessorArchitecture))
                    {
                        if (HotfixMetaData.ProcessorArchitecture.Equals("32", StringComparison.InvariantCultureIgnoreCase))
                        {
                            status = ExecuteVSTO("vstor40_x86.exe");
                        }
                        else if (HotfixMetaData.ProcessorArchitecture.Equals("64", StringComparison.InvariantCultureIgnoreCase))
                        {
                            status = ExecuteVSTO("vstor40_x64.exe");
                        }
                    }
                }
                else
                {
                    Utility.LogMessageToFile("HotfixMetaData.ProcessorArchitecture is NULL", "MSHotfix");
                    throw new Exception("HotfixMetaData.ProcessorArchitecture is NULL");
                }
            }
            catch (Exception ex)
            {
                Utility.LogMessageToFile("Execute() Exception occurred. Exit Code = " + exitcode.ToString() + ". Error Details : " + ex.ToString(), "MSHotfix");

                // Reuses the exitcode field. If ExecuteEXE rethrew, that field already holds the
                // code set by CaptureExceptionDetails, because out wrote straight into it.
                HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                HotfixMetaData.InputArguments.ExecutionInfo.Message = ex.Message;
                HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitcode;
                HotfixMetaData.InputArguments.ExecutionInfo.Exception = ex;
                HotfixMetaData.InputArguments.ExecutionInfo.Status = (exitcode == 0);
            
                HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.Failure;
            }
            return status;
        }
        /// <summary>
        /// Starts the installer quietly with a log file beside it, blocks until it exits, and
        /// returns a text message. The message holds the system text for the exit code plus the
        /// code itself. exitCode stays -1 unless the process result or the exception handler
        /// replaces it.
        /// </summary>
        private static StringBuilder ExecuteEXE(string hotfixFullFilePath, out int exitCode)
        {
            Utility.LogMessageToFile("ExecuteEXE started", "VSTOHotfix");
            Utility.LogMessageToFile("To avoid Process.Start() error, adding one second pause.", "VSTOHotfix");
            Thread.Sleep(1000);
            var message = new StringBuilder(string.Empty);
            var sbFormatMessage = new StringBuilder(1024);
            System.Diagnostics.Process prcs = null;
            exitCode = -1;
            try
            {
                string args = string.Empty;

                string fileName = hotfixFullFilePath;
                Utility.LogMessageToFile(string.Format(@"HotFixFilePath: {0}", hotfixFullFilePath), "VSTOHotfix");
                // For "C:\pkg\vstor40_x86.exe" this yields the arguments ` /q /l
                // "C:\pkg\VSTO4Hotfix.log"`, with the log path quoted so spaces survive.
                args = @" /q /l """ + Path.Combine(Path.GetDirectoryName(hotfixFullFilePath), "VSTO4Hotfix.log") + @"""";
                Utility.LogMessageToFile(string.Format(@"args: {0}", args), "VSTOHotfix");
                var startinfo = new System.Diagnostics.ProcessStartInfo(fileName, args);
                startinfo.CreateNoWindow = true;
                // UseShellExecute must be false for CreateNoWindow to take effect, and the
                // executable path is then run directly.
                startinfo.UseShellExecute = false;

                Utility.LogMessageToFile("ExecuteEXE Process.Start() called", "VSTOHotfix");
                prcs = System.Diagnostics.Process.Start(startinfo);
                prcs.WaitForExit();
                exitCode = prcs.ExitCode;
                Utility.LogMessageToFile("ExecuteEXE Process completed. Exit Code = " + prcs.ExitCode.ToString(), "VSTOHotfix");

                sbFormatMessage = new StringBuilder(1024);
                // Fills the buffer with the system description of the exit code, limited to the
                // 1024-character capacity.
                Utility.ManagedFormatMessage((IntPtr)0, exitCode, 0, sbFormatMessage, sbFormatMessage.Capacity, (IntPtr)0);
                message.AppendLine(sbFormatMessage.ToString());
                message.AppendLine("ExecuteEXE completed with exitCode = " + exitCode.ToString());
            }
            catch (InvalidOperationException invalidoperationexception)
            {
               sbFormatMessage = new StringBuilder(1024);
                message.AppendLine("From INVALIDOPERATIONEXCEPTION");
                CaptureExceptionDetails(ref exitCode, message, ref sbFormatMessage, prcs, invalidoperationexception);
            }
            catch (Exception ex)
            {
               sbFormatMessage = new StringBuilder(1024);
                message.AppendLine("From General EXCEPTION");
                CaptureExceptionDetails(ref exitCode, message, ref sbFormatMessage, prcs, ex);
                // Other exceptions are recorded and then rethrown, so ExecuteVSTO does not update
                // ExecutionInfo and Execute's catch handles them.
                throw;
            }
            return message;
        }

        /// <summary>
        /// Sets exitCode from the process if one was started. Otherwise it uses the fixed value
        /// 11111111. It then appends the formatted system text, the code and the full exception to
        /// the shared message builder.
        /// </summary>
        private static void CaptureExceptionDetails(ref int exitCode, StringBuilder message, ref StringBuilder sbFormatMessage, System.Diagnostics.Process prcs, Exception ex)
        {
            if (prcs != null)
            {
                exitCode = prcs.ExitCode;
                Utility.LogMessageToFile("ExecuteEXE Exception occurred. Exit Code = " + prcs.ExitCode.ToString() + ". Error Details : " + ex.ToString(), "VSTOHotfix");
            }
            else
            {
                exitCode = 11111111;
                Utility.LogMessageToFile("ExecuteEXE Exception occurred. Process is NULL. Exit Code is set to 11111111", "VSTOHotfix");
            }

            Utility.ManagedFormatMessage((IntPtr)0, exitCode, 0, sbFormatMessage, sbFormatMessage.Capacity, (IntPtr)0);
            message.AppendLine(sbFormatMessage.ToString());
            message.AppendLine("ExecuteEXE Exception occurred. Exit code = " + exitCode.ToString());
            message.AppendLine("ExecuteEXE completed with EXCEPTION = " + ex.ToString());
        }
        
        /// <summary>
        /// Guid.ToString() gives the form without braces, so braces are added before the
        /// product-state query. Only the INSTALLSTATE_DEFAULT state counts as installed.
        /// </summary>
        private static bool IsPIAInstalled(Guid productCode)
        {
            if (Utility.MSIProductState("{" + productCode + "}") == Utility.INSTALLSTATE.INSTALLSTATE_DEFAULT)
            { 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the Version value under the Wow6432Node path. The version must be strictly newer
        /// than 10.0.30319, so "10.0.40820" passes while "10.0.30319" itself or a missing key or
        /// value gives false.
        /// </summary>
        private  bool IsVSTOx64Installed()
        {
            Utility.LogMessageToFile("Inside IsVSTOx64Installed() method", "VSTOHotfix");
            var status = false;
            var regPath = @"SOFTWARE\Wow6432Node\Microsoft\VSTO Runtime Setup\v4R";
            var regValue = "Version";
            var key = Registry.LocalMachine.OpenSubKey(string.Format(regPath));
            if (key != null)
            {
                var value = (string)key.GetValue(regValue);
                Utility.LogMessageToFile("IsVSTOx64Installed(). Version: " + value, "VSTOHotfix");
                if (!String.IsNullOrEmpty(value) && (new Version(value) > new Version("10.0.30319")))
                {
                    status = true;
                }
            }
            return status;
        }
        /// <summary>
        /// Same rule as the 64-bit check but under the path without Wow6432Node.
        /// </summary>
        private bool IsVSTOx86Installed()
        {
            Utility.LogMessageToFile("Inside IsVSTOx86Installed() method", "VSTOHotfix");
            var status = false;
            var regPath = @"SOFTWARE\Microsoft\VSTO Runtime Setup\v4R";
            var regValue = "Version";
            var key = Registry.LocalMachine.OpenSubKey(string.Format(regPath));
            if (key != null)
            {
                var value = (string)key.GetValue(regValue);
                Utility.LogMessageToFile("IsVSTOx86Installed() method. Version: " + value, "VSTOHotfix");
                if (!String.IsNullOrEmpty(value) && (new Version(value) > new Version("10.0.30319")))
                {
                    status = true;
                }
            }
            return status;
        }
        
        private bool ExecuteVSTO(string vsto40Filename)
        {
            var status = false;
            Utility.LogMessageToFile("Inside ExecuteVSTO() method", "VSTOHotfix");
            var message = new StringBuilder();
            
            // The installer is expected next to the hotfix in the directory returned by the base
            // class, for example that directory plus "vstor40_x64.exe".
            string currentDirectoryPath = base.GetCurrentDirectory();
            Utility.LogMessageToFile("currentDirectoryPath = " + currentDirectoryPath, "VSTOHotfix");
            currentDirectoryPath = Path.Combine(currentDirectoryPath, vsto40Filename);
            message = ExecuteEXE(currentDirectoryPath, out exitcode);
            Utility.LogMessageToFile("Execution complete. Exit Code = " + exitcode.ToString() + " . Message = " + message.ToString(), "VSTOHotfix");

            HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
            HotfixMetaData.InputArguments.ExecutionInfo.Message = message.ToString();
            HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitcode;
            // Running is set before the exit code is examined and kept on success; only the
            // failure branch changes it.
            HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.Running;

            // Both 0 and 3010 count as success; any other code, including -1 or 11111111 from a
            // failed start, marks the run as a failure.
            if (exitcode == 0 || exitcode == 3010)
            {
                HotfixMetaData.InputArguments.ExecutionInfo.Status = true;
                HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.Running;
                status = true;

            }
            else
            {
                HotfixMetaData.InputArguments.ExecutionInfo.Status = false;
                HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.Failure;
            }

            return status;
        }
    }
}
