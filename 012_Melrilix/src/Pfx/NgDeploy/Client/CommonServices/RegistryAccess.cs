namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using Microsoft.Win32;

    /// <summary>
    /// Reads and writes string values in the current user's registry.
    /// </summary>
    public class RegistryAccess
    {
        /// <summary>
        /// The SOFTWAR e_ KEY
        /// </summary>
        private const string SOFTWARE_KEY = @"Software";
        /// <summary>
        /// The COMPANY_NAME
        /// </summary>
        private const string COMPANY_NAME = "WK";
        /// <summary>
        /// The APPLICATIO n_ NAME
        /// </summary>
        private const string APPLICATION_NAME = "Suite";

        #region Methods
        /// <summary>
        /// Gets the string registry value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static string GetStringRegistryValue(string key, string defaultValue)
        {
            // The value is read from HKCU\Software\WK\Suite, and names are compared with exact,
            // case-sensitive equality. The default is returned when the key or the value is
            // absent. A non-string value throws on the cast.
            RegistryKey companyKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, false).OpenSubKey(COMPANY_NAME, false);
            if (companyKey != null)
            {
                RegistryKey applicationKey = companyKey.OpenSubKey(APPLICATION_NAME, true);
                if (applicationKey != null)
                {
                    string[] names = applicationKey.GetValueNames();

                    foreach (string name in names)
                    {
                        if (name == key)
                        {
                            return (string)applicationKey.GetValue(name);
                        }
                    }
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Sets the string registry value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="stringValue">The string value.</param>
        public static void SetStringRegistryValue(string key, string stringValue)
        {
            // Missing WK and Suite subkeys are created. The value is stored as a string.
            RegistryKey companyKey = Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, true).CreateSubKey(COMPANY_NAME);
            if (companyKey != null)
            {
                RegistryKey applicationKey = companyKey.CreateSubKey(APPLICATION_NAME);
                if (applicationKey != null)
                {
                    applicationKey.SetValue(key, stringValue);
                }
            }
        }

        #endregion Methods
    }
}
