using System;
using Microsoft.Win32;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    /// <summary>
    /// Class of methods that handle writing to and reading from the registry.
    /// </summary>
    public class WKRegistry
    {
        /// <summary>
        /// Reads the value of a registry key.
        /// Returns null if the value does not exist.
        /// </summary>
        /// <param name="valueName">The key to read.</param>
        /// <returns>The registry key value.</returns>
        public static string ReadString(string valueName, string registryKey)
        {
            RegistryKey localMachine = Registry.LocalMachine;
            // Only HKEY_LOCAL_MACHINE\Software\ELDETEC\<registryKey> is read, with no explicit
            // registry view.
            RegistryKey wkSub = localMachine.OpenSubKey(string.Format(@"Software\ELDETEC\{0}", registryKey));
            //If the key does not exist, return null.
            if (wkSub == null)
            {
                return null;
            }
            try
            {
                // Values that are not strings make the cast throw, and this returns null, the same
                // as for a missing value.
                return (string)wkSub.GetValue(valueName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a value to the registry.
        /// If the key does not exist, it will be created.
        /// </summary>
        /// <param name="valueName">The value name.</param>
        /// <param name="Value">The value.</param>
        /// <param name="registryKey">The registry key.</param>
        /// <returns>A Boolean indicating whether the operation was successful.</returns>
        public static Boolean Write(string valueName, object Value, string registryKey)
        {
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey wkSub = localMachine.CreateSubKey(string.Format(@"Software\ELDETEC\{0}", registryKey));
                // Names are upper-cased on write but not on read; registry value names ignore
                // case, so ReadString still finds them.
                wkSub.SetValue(valueName.ToUpper(), Value);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
