/*
 * Checks whether a specific .NET Framework 4 hotfix is present and, when asked, runs its installer
 * silently. IsInstalled picks a check from HotfixMetaData.CurrentOSType: on the listed 32-bit and
 * 64-bit OS types it looks for a .NET 4.5 entry under the framework setup registry key, and when
 * none is found, or configuration bypasses that probe, it looks for the hotfix's own registry key;
 * every other OS type reports true. Execute chooses the x86 or x64 executable in the current
 * directory, runs it through ExecuteEXE, and writes the message, exit code and status into
 * HotfixMetaData. Two WMI- and wusa-based members are marked obsolete as errors, so no code can
 * call them.
 */
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Text;

namespace Melrilix.Pfx.NGDeploy.Shared.MSHotfix
{
    /// <summary>
    /// Hotfix handler built on HotfixBase; its results flow back to the caller through
    /// base.HotfixMetaData rather than only through return values.
    /// </summary>
    public class MSHotfix : HotfixBase
    {
        public const string MSUEXEC_COMMAND = "wusa.exe";

        public const string SHUTDOWN_COMMAND = "shutdown";

        public const string SHUTDOWN_PARAMETER = "-r -t 00";

        public const string DOUBLEQUOTE = "\"";

        /// <summary>
        /// Knowledge-base identifier used as the last segment of the registry paths probed by
        /// IsMSIx86Installed and IsMSIx64Installed, and as the substring matched in IsMSUInstalled.
        /// </summary>
        private string _hotfixID = "KB2328606";

        /// <summary>
        /// Holds the expanded system drive (for example "C:"), not the Windows folder, so paths
        /// built from it append their own folders such as "\\Windows\\System32".
        /// </summary>
        public static string windowsDirectory = Environment.ExpandEnvironmentVariables("%SystemDrive%");

        /// <summary>
        /// With a system drive of "C:" this becomes "C:\\Temp\\IUManager".
        /// </summary>
        public static string logFolderPath = windowsDirectory + "\\Temp\\IUManager";

        /// <summary>
        /// Evaluated once per instance at construction; the timestamp uses a 12-hour clock plus an
        /// AM/PM designator, so morning and evening runs at the same clock time still get distinct
        /// names.
        /// </summary>
        public string logPath = Path.Combine(logFolderPath, $"Hotfix-{DateTime.Now:yyyy-MM-dd_hh-mm-ss-tt}.log");

        /// <summary>
        /// The "IUInsatllType" app setting must exist, because calling ToString on a missing (null)
        /// setting throws while the object is being constructed.
        /// </summary>
        private string iuInstallType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

        /// <summary>
        /// A missing setting converts to false, so the framework probe in IsInstalled runs unless
        /// the setting is explicitly true.
        /// </summary>
        private bool skipHotfixFrameworkCheck = Convert.ToBoolean(ConfigurationManager.AppSettings["SkipHotfixFrameworkCheck"]);

        /// <summary>
        /// Returns true both when the hotfix registry key is found and when the OS type or a .NET
        /// 4.5 install makes the hotfix unnecessary to check; false only when the relevant registry
        /// key is absent.
        /// </summary>
        public override bool IsInstalled()
        {
            bool result = false;
            Utility.LogMessageToFile("HotfixMetaData.CurrentOSType = " + base.HotfixMetaData.CurrentOSType, "MSHotfix");
            switch (base.HotfixMetaData.CurrentOSType)
            {
                case "WinXP32bitSP3":
                case "WindowServer200332bitSP2":
                case "Vista32bitSP2":
                case "Win732bitSP1":
                case "Win732bit":
                case "WindowServer2008R232bitSP1":
                case "WindowServer2008R232bit":
                case "WindowServer200832bitSP2":
                    // Comparison is case-insensitive only on the install type, because it is
                    // upper-cased before matching "SAASCLIENT".
                    if (iuInstallType.ToUpper() == "SAASCLIENT" && skipHotfixFrameworkCheck)
                    {
                        result = IsMSIx86Installed();
                        break;
                    }
                    // Only when no 4.5.x framework version is recorded does the x86 hotfix key
                    // decide; otherwise the hotfix is reported as present.
                    if (!IsDotNet45Installed())
                    {
                        result = IsMSIx86Installed();
                        break;
                    }
                    result = true;
                    break;
                case "WinXP64bitSP3":
                case "WindowServer200364bitSP2":
                case "Vista64bitSP2":
                case "Win764bitSP1":
                case "Win764bit":
                case "WindowServer200864R2bitSP1":
                case "WindowServer2008R264bit":
                case "WindowServer200864bitSP2":
                    // When the install type is SAASCLIENT (compared after upper-casing) and
                    // SkipHotfixFrameworkCheck is true, the framework probe is bypassed and only
                    // the x64 hotfix key decides the result.
                    if (iuInstallType.ToUpper() == "SAASCLIENT" && skipHotfixFrameworkCheck)
                    {
                        result = IsMSIx64Installed();
                        break;
                    }
                    // Same rule as the 32-bit branch, but probing the Wow6432Node registry path
                    // through IsMSIx64Installed.
                    if (!IsDotNet45Installed())
                    {
                        result = IsMSIx64Installed();
                        break;
                    }
                    result = true;
                    break;
                case "Win832Bit":
                case "Win832BitSP1":
                case "Win864Bit":
                case "Win864BitSP1":
                case "WindowServer201232bit":
                case "WindowServer201232bitSP1":
                case "WindowServer201264bit":
                case "WindowServer201264bitSP1":
                    // These OS types are logged as unsupported yet reported as installed, so no
                    // installation follows from this check.
                    result = true;
                    Utility.LogMessageToFile("Unsupported OS type ( " + base.HotfixMetaData.CurrentOSType + " )", "MSHotfix");
                    break;
                default:
                    // Unrecognised or empty OS type strings are also reported as installed.
                    result = true;
                    break;
            }
            Utility.LogMessageToFile("doesExist = " + result, "MSHotfix");
            return result;
        }

        public override bool Execute()
        {
            // Starts at 1 so that a failure before any installer runs is never mistaken for
            // success.
            int exitCode = 1;
            bool result = false;
            try
            {
                Utility.LogMessageToFile("Inside Execute()", "MSHotfix");
                StringBuilder stringBuilder = new StringBuilder();
                string currentDirectory = GetCurrentDirectory();
                Utility.LogMessageToFile("currentDirectoryPath = " + currentDirectory, "MSHotfix");
                DirectoryInfo directoryInfo = new DirectoryInfo(currentDirectory);
                string text = string.Empty;
                text = string.Empty;
                string processorArchitecture = Utility.GetProcessorArchitecture();
                // Any architecture string other than "32" or "64" leaves the path empty;
                // File.Exists then returns false and the not-found branch runs.
                if (processorArchitecture == "32")
                {
                    text = Path.Combine(currentDirectory, "NDP40-KB2328606-x86.exe");
                }
                else if (processorArchitecture == "64")
                {
                    text = Path.Combine(currentDirectory, "NDP40-KB2328606-x64.exe");
                }
                if (File.Exists(text))
                {
                    // Because exitCode is an out parameter, values written inside ExecuteEXE (-1,
                    // the process exit code, or 11111111) land in this local even if ExecuteEXE
                    // rethrows, and the catch below reports that value.
                    stringBuilder = ExecuteEXE(text, out exitCode);
                }
                else
                {
                    stringBuilder = new StringBuilder("MS Hotfix Executable not found in Install Cache.");
                    Utility.LogMessageToFile("MS Hotfix Executable not found in Install Cache.", "MSHotfix");
                    exitCode = 1;
                }
                Utility.LogMessageToFile("Execution complete. Exit Code = " + exitCode + " . Message = " + stringBuilder.ToString(), "MSHotfix");
                base.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                base.HotfixMetaData.InputArguments.ExecutionInfo.Message = stringBuilder.ToString();
                base.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                // Both 0 and 3010 count as success; any other code, including the 1 set when the
                // executable is missing, records ErrorInExecution.
                if (exitCode == 0 || exitCode == 3010)
                {
                    base.HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.AllServicesExecuted;
                    base.HotfixMetaData.InputArguments.ExecutionInfo.Status = true;
                    result = true;
                }
                else
                {
                    base.HotfixMetaData.InputArguments.ExecutionInfo.Status = false;
                    base.HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.ErrorInExecution;
                }
            }
            catch (Exception ex)
            {
                // Reached for exceptions rethrown by ExecuteEXE and for failures before it, such
                // as GetCurrentDirectory; ExecutionInfo is rebuilt so earlier partial values are
                // discarded.
                Utility.LogMessageToFile("Error in Execute()" + ex.ToString(), "MSHotfix");
                base.HotfixMetaData.InputArguments.ExecutionInfo = new ExecutionInfo();
                base.HotfixMetaData.InputArguments.ExecutionInfo.Message = ex.Message;
                base.HotfixMetaData.InputArguments.ExecutionInfo.ExitCode = exitCode;
                base.HotfixMetaData.InputArguments.ExecutionInfo.Exception = ex;
                // Status is true here only if exitCode is exactly 0; a 3010 that reaches this path
                // is still reported as not successful.
                base.HotfixMetaData.InputArguments.ExecutionInfo.Status = (exitCode == 0);
                base.HotfixMetaData.CurrentExecutionStatus = ExecutionStatus.ErrorInExecution;
            }
            return result;
        }

        /// <summary>
        /// Looks through every version gathered by InstalledDotNetVersions and returns true if any
        /// has major 4 and minor 5; for example 4.5.51209 matches, while 4.0.30319 and 4.6.1 do
        /// not.
        /// </summary>
        private bool IsDotNet45Installed()
        {
            Utility.LogMessageToFile("Inside IsDotNet45Installed() method", "MSHotfix");
            bool result = false;
            foreach (Version item in InstalledDotNetVersions())
            {
                Utility.LogMessageToFile("Installed DotNet Versions = " + item.ToString(), "MSHotfix");
                if (item.Major == 4 && item.Minor == 5)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads each child of the NDP setup key and tests the child itself plus its "Client" and
        /// "Full" subkeys, so one framework line can contribute several versions; returns an empty
        /// collection when the NDP key is absent.
        /// </summary>
        public static Collection<Version> InstalledDotNetVersions()
        {
            Utility.LogMessageToFile("Inside InstalledDotNetVersions() method", "MSHotfix");
            Collection<Version> collection = new Collection<Version>();
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
            if (registryKey != null)
            {
                string[] subKeyNames = registryKey.GetSubKeyNames();
                foreach (string subVersionName in subKeyNames)
                {
                    // The shared collection is passed in so GetDotNetVersion can skip versions
                    // already added by an earlier subkey.
                    GetDotNetVersion(registryKey.OpenSubKey(subVersionName), subVersionName, collection);
                    GetDotNetVersion(registryKey.OpenSubKey(subVersionName).OpenSubKey("Client"), subVersionName, collection);
                    GetDotNetVersion(registryKey.OpenSubKey(subVersionName).OpenSubKey("Full"), subVersionName, collection);
                }
            }
            return collection;
        }

        /// <summary>
        /// Adds a version only when the key exists and its "Install" value reads "1"; the version
        /// comes from the "Version" value, or, when that is empty, from the subkey name with a
        /// leading "v" removed (for example "v4.0" becomes 4.0).
        /// </summary>
        private static void GetDotNetVersion(RegistryKey parentKey, string subVersionName, Collection<Version> versions)
        {
            Utility.LogMessageToFile("Inside GetDotNetVersion() method", "MSHotfix");
            if (parentKey != null && Convert.ToString(parentKey.GetValue("Install")) == "1")
            {
                string text = Convert.ToString(parentKey.GetValue("Version"));
                if (string.IsNullOrEmpty(text))
                {
                    text = ((!subVersionName.StartsWith("v")) ? subVersionName : subVersionName.Substring(1));
                }
                // The chosen text must parse as a Version; a name such as "CDF" with no Version
                // value would make the constructor throw, and nothing in this method catches it.
                Version item = new Version(text);
                // Version compares by value, so a Full and a Client entry both recording 4.5.51209
                // are stored once.
                if (!versions.Contains(item))
                {
                    versions.Add(item);
                }
            }
        }

        /// <summary>
        /// Presence is decided only by whether the key under Wow6432Node can be opened; the key's
        /// values are not read.
        /// </summary>
        private bool IsMSIx64Installed()
        {
            Utility.LogMessageToFile("Inside IsMSIx64Installed() method", "MSHotfix");
            bool result = false;
            if (Registry.LocalMachine.OpenSubKey($"SOFTWARE\\Wow6432Node\\Microsoft\\Updates\\Microsoft .NET Framework 4 Client Profile\\{_hotfixID}") != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same existence test as the x64 variant but on the non-redirected SOFTWARE path.
        /// </summary>
        private bool IsMSIx86Installed()
        {
            Utility.LogMessageToFile("Inside IsMSIx86Installed() method", "MSHotfix");
            bool result = false;
            if (Registry.LocalMachine.OpenSubKey($"SOFTWARE\\Microsoft\\Updates\\Microsoft .NET Framework 4 Client Profile\\{_hotfixID}") != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Marked obsolete with error set to true, so any call to this method fails to compile.
        /// </summary>
        [Obsolete("Do not use this method as MS Hotfix is an exe", true)]
        private bool IsMSUInstalled()
        {
            Utility.LogMessageToFile("Inside IsMSUInstalled() method", "MSHotfix");
            bool result = false;
            try
            {
                ObjectQuery objectQuery = new ObjectQuery("select * from Win32_QuickFixEngineering");
                using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(objectQuery))
                {
                    managementObjectSearcher.Options.UseAmendedQualifiers = true;
                    // Sets the WMI locale from the current culture's LCID in hex, for example LCID
                    // 1033 gives "MS_409".
                    managementObjectSearcher.Scope.Options.Locale = "MS_" + CultureInfo.CurrentCulture.LCID.ToString("X");
                    ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();
                    foreach (ManagementObject item in managementObjectCollection)
                    {
                        foreach (PropertyData property in item.Properties)
                        {
                            // Matches by substring, so any HotFixID containing the identifier
                            // counts, and the search returns on the first match.
                            if (property.Name.Equals("HotFixID", StringComparison.InvariantCultureIgnoreCase) && item[property.Name].ToString().Contains(_hotfixID))
                            {
                                result = true;
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any WMI failure is only logged and the method falls through to return false.
                Utility.LogMessageToFile("Error in IsMSUInstalled() method. Details: " + Environment.NewLine + ex.ToString(), "MSHotfix");
            }
            return result;
        }

        /// <summary>
        /// Also a compile-time error to call; it runs wusa.exe from the System32 folder on the
        /// system drive with quiet, no-restart switches and waits for it to finish.
        /// </summary>
        [Obsolete("Do not use this method as MS Hotfix is an exe", true)]
        private StringBuilder ExecuteMSUHotFix(string hotfixpath, out int exitcode)
        {
            Utility.LogMessageToFile("Inside ExecuteMSUHotFix() method", "MSHotfix");
            StringBuilder stringBuilder = new StringBuilder(1024);
            StringBuilder stringBuilder2 = new StringBuilder(string.Empty);
            Process process = new Process();
            exitcode = 1;
            string fileName = string.Empty;
            string arguments = string.Empty;
            fileName = windowsDirectory + "\\Windows\\System32\\wusa.exe";
            arguments = "\"" + hotfixpath + "\" /quiet /norestart";
            process.StartInfo = new ProcessStartInfo(fileName, arguments);
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.Start();
            process.WaitForExit();
            exitcode = process.ExitCode;
            // The exit code is passed to Utility.ManagedFormatMessage with a 1024-character
            // buffer, and whatever text it writes is placed before the summary line.
            Utility.ManagedFormatMessage(IntPtr.Zero, exitcode, 0, stringBuilder, stringBuilder.Capacity, IntPtr.Zero);
            stringBuilder2.AppendLine(stringBuilder.ToString());
            stringBuilder2.AppendLine(string.Format("Execute MSU completed with exitCode = {0}", exitcode));
            return stringBuilder2;
        }

        /// <summary>
        /// Runs the installer with " /quiet /norestart", waits without a timeout, and returns a
        /// message built from the formatted exit code plus a summary line; exitCode stays -1 if the
        /// process never reports one.
        /// </summary>
        private StringBuilder ExecuteEXE(string hotfixFullFilePath, out int exitCode)
        {
            Utility.LogMessageToFile("Inside ExecuteEXE() method", "MSHotfix");
            StringBuilder stringBuilder = new StringBuilder(string.Empty);
            StringBuilder sbFormatMessage = new StringBuilder(1024);
            Process process = null;
            exitCode = -1;
            try
            {
                Utility.LogMessageToFile("ExecuteEXE started", "MSHotfix");
                _ = string.Empty;
                string arguments = string.Empty;
                string fileName = hotfixFullFilePath;
                Utility.LogMessageToFile($"HotFixFilePath: {hotfixFullFilePath}", "MSHotfix");
                arguments = " /quiet /norestart";
                ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false
                };
                Utility.LogMessageToFile("ExecuteEXE Process.Start() called", "MSHotfix");
                // Process.Start can throw before process is assigned, which is why the catch
                // blocks check it for null through CaptureExceptionDetails.
                process = Process.Start(startInfo);
                process.WaitForExit();
                exitCode = process.ExitCode;
                Utility.LogMessageToFile("ExecuteEXE Process completed. Exit Code = " + process.ExitCode, "MSHotfix");
                sbFormatMessage = new StringBuilder(1024);
                Utility.ManagedFormatMessage(IntPtr.Zero, exitCode, 0, sbFormatMessage, sbFormatMessage.Capacity, IntPtr.Zero);
                stringBuilder.AppendLine(sbFormatMessage.ToString());
                stringBuilder.AppendLine("ExecuteEXE completed with exitCode = " + exitCode);
            }
            catch (InvalidOperationException ex)
            {
                sbFormatMessage = new StringBuilder(1024);
                stringBuilder.AppendLine("From INVALIDOPERATIONEXCEPTION");
                CaptureExceptionDetails(ref exitCode, stringBuilder, ref sbFormatMessage, process, ex);
            }
            catch (Exception ex2)
            {
                sbFormatMessage = new StringBuilder(1024);
                stringBuilder.AppendLine("From General EXCEPTION");
                CaptureExceptionDetails(ref exitCode, stringBuilder, ref sbFormatMessage, process, ex2);
                // Every other exception is recorded in the local builder and then rethrown, so
                // that text is lost and Execute's catch block builds its own message from
                // ex.Message.
                throw;
            }
            return stringBuilder;
        }

        /// <summary>
        /// Sets exitCode from the process when one was started, otherwise to 11111111, then appends
        /// the formatted code, the exit code and the full exception text to the shared message
        /// builder.
        /// </summary>
        private static void CaptureExceptionDetails(ref int exitCode, StringBuilder message, ref StringBuilder sbFormatMessage, Process prcs, Exception ex)
        {
            if (prcs != null)
            {
                exitCode = prcs.ExitCode;
                Utility.LogMessageToFile("ExecuteEXE Exception occurred. Exit Code = " + prcs.ExitCode + ". Error Details : " + ex.ToString(), "MSHotfix");
            }
            else
            {
                exitCode = 11111111;
                Utility.LogMessageToFile("ExecuteEXE Exception occurred. Process is NULL. Exit Code is set to 11111111", "MSHotfix");
            }
            Utility.ManagedFormatMessage(IntPtr.Zero, exitCode, 0, sbFormatMessage, sbFormatMessage.Capacity, IntPtr.Zero);
            message.AppendLine(sbFormatMessage.ToString());
            message.AppendLine("ExecuteEXE Exception occurred. Exit code = " + exitCode);
            message.AppendLine("ExecuteEXE completed with EXCEPTION = " + ex.ToString());
        }
    }
}
