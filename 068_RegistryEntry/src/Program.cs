/*
 * Command-line tool that writes or removes Internet Explorer feature-control values under
 * HKEY_LOCAL_MACHINE and sets a redirect limit under HKEY_CURRENT_USER, logging each step to a
 * text file. Main clears the old log and ensures its directory, then acts on the first argument.
 * REGISTER writes three feature values, to both the Wow6432Node and MAIN paths on a 64-bit
 * machine, plus the redirect limit. UNREGISTER deletes the feature values, and UPGRADE or no
 * argument only sets the redirect limit. The static exitCode is shared by all methods; a failed
 * write ends the process at once with code 1, while failed deletes are only logged.
 */
using Microsoft.Win32;
using System;
using System.IO;

namespace RegistryEntry
{
    class Program
    {
        #region Constants

        const string FEATURE_BROWSER_EMULATION_VALUE = "11001";
        const string FEATURE_SPELLCHECKING_VALUE = "1";
        const string FEATURE_ADDON_MANAGEMENT_VALUE = "1";

        const string FEATURE_BROWSER_EMULATION_KEY = "FEATURE_BROWSER_EMULATION";
        const string FEATURE_SPELLCHECKING_KEY = "FEATURE_SPELLCHECKING";
        const string FEATURE_ADDON_MANAGEMENT_KEY = "FEATURE_ADDON_MANAGEMENT";

        /// <summary>
        /// Subkey opened or created under each Internet Explorer key; the feature keys live beneath
        /// it.
        /// </summary>
        const string FEATURE_CONTROL_ROOT_MAIN = "FeatureControl";

        const string INTERNET_EXPLORER_KEY_MAIN = @"SOFTWARE\Microsoft\Internet Explorer\MAIN";
        const string INTERNET_EXPLORER_KEY_WOW6432 = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN";

        /// <summary>
        /// Used as the value name inside each feature key, so every feature key gets one value
        /// named after this executable.
        /// </summary>
        const string APP_NAME = "MELRILIX.CommonUIFramework.Shell.exe";

        /// <summary>
        /// Process result shared by the helpers; it stays 0 unless a registry write fails, in which
        /// case it is set to 1 just before the process exits.
        /// </summary>
        private static int exitCode;
        const string INTERNET_SETTINGS_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings";
        const string MaxHttpRedirects_KEY = "MaxHttpRedirects";
        /// <summary>
        /// Written as a DWord; SetCurrentUserRegistryEntry compares against the same 20 as a
        /// hardcoded literal, so changing one without the other splits the two.
        /// </summary>
        const string MaxHttpRedirects_Value = "20";

        #endregion Constants

        #region Main

        static int Main(String[] args)
        {
            exitCode = 0;
            // The log file is removed first and its directory ensured before anything is logged,
            // because LogMessageToFile appends through File.AppendText, which cannot create a
            // missing directory.
            DeleteExistingLogFileIfExists();
            CreateLogFileDirectoryIfNotExist();

            if (args.Length != 0)
            {
                // Matching is case-insensitive after trimming, so " register " selects REGISTER;
                // an argument that trims to empty, or any unknown command, does nothing and the
                // process returns 0. Only the first argument is read.
                var cmd = args[0].Trim().ToUpperInvariant();
                if (!string.IsNullOrEmpty(cmd))
                {
                    LogMessageToFile("RegistryEntry -Command: -" + cmd);
                    switch (cmd)
                    {
                        case "REGISTER":
                            RegisterICSetting();
                            break;
                        case "UNREGISTER":
                            UnRegisterICSetting();
                            break;
                        case "UPGRADE":
                            SetCurrentUserRegistryEntry(INTERNET_SETTINGS_KEY, MaxHttpRedirects_KEY, MaxHttpRedirects_Value);
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // With no arguments only the HKCU redirect limit is set, the same as UPGRADE.
                SetCurrentUserRegistryEntry(INTERNET_SETTINGS_KEY, MaxHttpRedirects_KEY, MaxHttpRedirects_Value);
            }
            return exitCode;
        }

        #endregion Main


        private static string GetProcessBitness()
        {
            // Checks both variables so a 32-bit process on 64-bit Windows, where
            // PROCESSOR_ARCHITECTURE reports x86 and PROCESSOR_ARCHITEW6432 reports AMD64, still
            // counts as x64. Any architecture other than amd64 yields "x86".
            if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").Equals("amd64", StringComparison.InvariantCultureIgnoreCase) ||
                (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432") != null && Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432").Equals("amd64", StringComparison.InvariantCultureIgnoreCase)))
            {
                return "x64";
            }
            else
            {
                return "x86";
            }
        }

        private static void RegisterICSetting()
        {
            var bitness = GetProcessBitness();
            if (bitness == "x64")
            {
                // On x64 both the Wow6432Node path and the MAIN path are written; the Wow6432Node
                // writes go first, so a failure there exits before the MAIN path is touched.
                Register64Bit();
                Register32Bit();
            }
            else
            {
                Register32Bit();
            }
        }
        private static void Register32Bit()
        {
            SetRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_BROWSER_EMULATION_KEY, FEATURE_BROWSER_EMULATION_VALUE);
            SetRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_ADDON_MANAGEMENT_KEY, FEATURE_ADDON_MANAGEMENT_VALUE);
            SetRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_SPELLCHECKING_KEY, FEATURE_SPELLCHECKING_VALUE);
            // Only this branch sets the redirect limit, but RegisterICSetting calls it on every
            // machine, so REGISTER always sets it.
            SetCurrentUserRegistryEntry(INTERNET_SETTINGS_KEY, MaxHttpRedirects_KEY, MaxHttpRedirects_Value);
        }
        private static void SetRegistryEntry(string rootKey, string childkey, string value)
        {
            try
            {
                LogMessageToFile(String.Format("Adding-RegistryPath:  {0}\\{1}", rootKey, childkey));
                LogMessageToFile(String.Format("Adding -Key value :  {0} - {1}", APP_NAME, value));
                RegistryKey hKey = null;
                // If the Internet Explorer key cannot be opened, nothing is written and no error
                // is raised; only the two Adding lines reach the log.
                RegistryKey rootkey = Registry.LocalMachine.OpenSubKey(rootKey, true);
                if (rootkey != null)
                {
                    // FeatureControl and the feature child key are each opened or created, so a
                    // first run builds the path IE key\FeatureControl\feature.
                    hKey = rootkey.OpenSubKey(FEATURE_CONTROL_ROOT_MAIN, true);
                    if (hKey == null)
                    {
                        hKey = rootkey.CreateSubKey(FEATURE_CONTROL_ROOT_MAIN);
                    }

                    RegistryKey childKey = hKey.OpenSubKey(childkey, RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (childKey == null)
                    {
                        childKey = hKey.CreateSubKey(childkey);
                    }
                    // The data goes in as a DWord under the executable's name, overwriting any
                    // existing value.
                    childKey.SetValue(APP_NAME, value, RegistryValueKind.DWord);
                    childKey.Close();
                    LogMessageToFile(String.Format("Added -Key value:  {0} - {1}", APP_NAME, value));
                }
            }
            catch (Exception ex)
            {
                LogMessageToFile("Exception while trying to add the registry entry. Message is {1}." + childkey + ex.Message);
                exitCode = 1;
                // This ends the process immediately with the failure code, so no later registry
                // step runs after the first failure.
                Environment.Exit(exitCode);
            }
        }

        private static void SetCurrentUserRegistryEntry(string rootKey, string appName, string value)
        {
            try
            {
                LogMessageToFile(String.Format("Adding-RegistryPath:  {0}\\{1}", rootKey, appName));
                LogMessageToFile(String.Format("Adding -Key value :  {0} - {1}", appName, value));

                // Works only on the current user's hive; if the Internet Settings key does not
                // exist nothing is created and nothing is logged as an error.
                RegistryKey rootkey = Registry.CurrentUser.OpenSubKey(rootKey, true);

                if (rootkey != null)
                {
                    Boolean addsetting = true;
                    // An existing value above 20 is kept: 30 stays 30, while 10 or 20 is
                    // overwritten with 20. A value not stored as an integer makes the cast throw,
                    // which the catch turns into exit code 1.
                    if (rootkey.GetValue(appName) != null)
                    {
                        int hkeyValue = (int)rootkey.GetValue(appName);
                        LogMessageToFile(String.Format("subKey -Key value :  {0} - {1}", appName, hkeyValue));
                        if (hkeyValue > 20)
                        {
                            addsetting = false;
                        }
                    }

                    if (addsetting)
                    {
                        rootkey.SetValue(appName, value, RegistryValueKind.DWord);
                        rootkey.Close();
                        LogMessageToFile(String.Format("Added -Key value:  {0} - {1}", appName, value));
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessageToFile("Exception while trying to add the registry entry. Message is {1}." + appName + ex.Message);
                exitCode = 1;
                Environment.Exit(exitCode);
            }
        }

        private static void DeleteRegistryEntry(string rootKey, string childkey)
        {
            try
            {
                LogMessageToFile(String.Format("Deleting -rootpath -{0} \\{1}", rootKey, childkey));
                LogMessageToFile(String.Format("Deleting -key :{0}", APP_NAME));

                RegistryKey hKey = null;

                RegistryKey rootkey = Registry.LocalMachine.OpenSubKey(rootKey, true);
                if (rootkey != null)
                {

                    hKey = rootkey.OpenSubKey(FEATURE_CONTROL_ROOT_MAIN, true);
                    if (hKey != null)
                    {

                        RegistryKey childKey = hKey.OpenSubKey(childkey, true);
                        if (childKey != null)
                        {
                            // DeleteValue throws when the value is absent; the catch below only
                            // logs, so the remaining deletes still run and the exit code stays 0.
                            childKey.DeleteValue(APP_NAME);
                            childKey.Close();
                            LogMessageToFile(String.Format("Deleted -key :{0}", APP_NAME));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessageToFile(String.Format("Exception while trying to deleting the registry entry. Message is {0} -{1} ", childkey, ex.Message));
            }
        }

        private static void Register64Bit()
        {
            SetRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_BROWSER_EMULATION_KEY, FEATURE_BROWSER_EMULATION_VALUE);
            SetRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_ADDON_MANAGEMENT_KEY, FEATURE_ADDON_MANAGEMENT_VALUE);
            SetRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_SPELLCHECKING_KEY, FEATURE_SPELLCHECKING_VALUE);
        }

        /// <summary>
        /// Mirrors RegisterICSetting, deleting from both paths on x64, but leaves the HKCU redirect
        /// limit in place.
        /// </summary>
        private static void UnRegisterICSetting()
        {
            var bitness = GetProcessBitness();
            if (bitness == "x64")
            {
                UnRegister64Bit();
                UnRegister32Bit();
            }
            else
            {
                UnRegister32Bit();
            }
        }

        private static void UnRegister32Bit()
        {
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_BROWSER_EMULATION_KEY);
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_ADDON_MANAGEMENT_KEY);
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_MAIN, FEATURE_SPELLCHECKING_KEY);
        }

        private static void UnRegister64Bit()
        {
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_BROWSER_EMULATION_KEY);
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_ADDON_MANAGEMENT_KEY);
            DeleteRegistryEntry(INTERNET_EXPLORER_KEY_WOW6432, FEATURE_SPELLCHECKING_KEY);
        }

        public static string GetLogPath()
        {
            // For example, a system drive of C: gives C:\temp\IUManager\RegistryEntry.txt.
            var systemDrive = Environment.ExpandEnvironmentVariables("%SYSTEMDRIVE%");
            return systemDrive + "\\temp\\IUManager\\RegistryEntry.txt";
        }

        public static void LogMessageToFile(string msg)
        {
            // The file is opened, appended and closed on every call so no handle is held between
            // messages; an error opening it is not caught here and goes to the caller.
            StreamWriter sw = File.AppendText(GetLogPath());
            try
            {
                // Each line gets a current-culture general date/time prefix and a trailing period.
                string logLine = String.Format("{0:G}: {1}.", DateTime.Now, msg);
                sw.WriteLine(logLine);
            }
            finally
            {
                sw.Close();
            }
        }

        private static void CreateLogFileDirectoryIfNotExist()
        {
            try
            {
                var path = GetLogPath();
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    // CreateDirectory also creates any missing parent folders such as temp.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }
            }
            catch (Exception ex)
            {
                LogMessageToFile(String.Format("Exception occured while CreateLogFileDirectoryIfNotExist: {0}", ex.Message));
            }
        }

        private static void DeleteExistingLogFileIfExists()
        {
            try
            {
                var path = GetLogPath();
                // Deleting the previous file means each run's log holds only that run's messages.
                if (Directory.Exists(Path.GetDirectoryName(path)))
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessageToFile(String.Format("Exception occured while deleting logFile: {0}", ex.Message));
            }
        }
    }
}
