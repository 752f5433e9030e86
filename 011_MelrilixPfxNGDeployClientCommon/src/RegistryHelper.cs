/*
 * Adds, replaces or removes named values under the local machine's Run key, which Windows reads at
 * logon to start programs. Every method catches and discards all exceptions, so callers get no
 * signal when the key cannot be opened or written.
 */
using System;
using Microsoft.Win32;
using System.Reflection;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Windows Registry Helper
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// Each value under this key is a command line launched at user logon.
        /// </summary>
        private const string REG_SUB_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string REGISTRY_EXCEPTION = "Registery Key {0} not found";

        /// <summary>
        /// Write to Registry.
        /// </summary>
        /// <param name="subkey">The sub key to write.</param>
        public static void WriteToRegistry(string subkey)
        {
            try
            {
                // Opening this key for writing normally needs elevated rights; if that fails, the
                // catch below ends the call silently.
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey(REG_SUB_KEY, true);
                // Quoting the path keeps any spaces in it intact. For example, C:\Program
                // Files\App\app.exe becomes "C:\Program Files\App\app.exe" autorun.
                string subkeyValue = "\"" + Assembly.GetEntryAssembly().Location + "\"" + " autorun";

                if (localKey != null)
                {
                    // SetValue overwrites any existing value with the same name.
                    localKey.SetValue(subkey, subkeyValue);
                }
                else
                {
                    // This exception is caught by the handler below and does not reach the caller.
                    throw new ArgumentNullException(string.Format(REGISTRY_EXCEPTION, REG_SUB_KEY));
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Write to Registry.
        /// </summary>
        /// <param name="subkey">The sub key to write.</param>
        /// <param name = "value">The value to write</param>
        public static void WriteToRegistry(string subkey, string value)
        {
            try
            {
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey(REG_SUB_KEY, true);
                string subkeyValue = "\"" + Assembly.GetEntryAssembly().Location + "\"" + " autorun";
                if (localKey != null)
                {
                    // The caller's value is stored exactly as given, so the caller must add any
                    // quoting the command needs.
                    localKey.SetValue(subkey, value);
                }
                else
                {
                    throw new ArgumentNullException(string.Format(REGISTRY_EXCEPTION, REG_SUB_KEY));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Delete from Registry.
        /// </summary>
        /// <param name="subkey">The sub key to delete.</param>
        public static void DeleteFromRegistry(string subkey)
        {
            try
            {
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey(REG_SUB_KEY, true);
                // The value is checked first because DeleteValue throws when the named value is
                // absent; a missing key or value leaves nothing to do.
                if (localKey != null && localKey.GetValue(subkey) != null)
                {
                    localKey.DeleteValue(subkey);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
