/*
 * Stores a user name, password and domain in a file in machine-scoped isolated storage, reads them
 * back, and starts an executable either through the shell or under stored credentials.
 * CaptureCredential turns the three values into one tab-separated line through Encrypt and writes
 * it to "PrivilegeUser.dat". GetUserIdAndDomain reads that line back through Decrypt, and returns
 * null when the file is absent. RunApplication does not use that file: it picks a launch path from
 * the upgrade flags and the configured install type, and it shows an error dialog when the launch
 * returns E_FAIL.
 */
using System;
using System.Windows;
using MELRILIX.CommonUIFramework.Controls;
using Microsoft.Win32;
using System.IO.IsolatedStorage;
using System.IO;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Permissions;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.RunAs
{
    public class RunAs
    {
        /// <summary>
        /// Read once, when the class is first used. RunApplication compares it with "OpServer" to
        /// decide whether to launch with the credentials from the operator-server preferences.
        /// </summary>
        static string _iuClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        static IULocalizationService localizationService = new IULocalizationService();

        #region Public Methods

        public bool CaptureCredential(string userName, string password, string domain)
        {
            try
            {
                string encoded;

                // Only IsolatedStorageException is caught below, so any other exception, such as
                // one from a null argument passed to Encoding.GetBytes, reaches the caller.
                Encrypt(userName, password, domain, out encoded);

                var store = IsolatedStorageFile.GetMachineStoreForAssembly();
                // FileMode.Create replaces any existing file, so only the most recently captured
                // credential is kept.
                var writer = new StreamWriter(new IsolatedStorageFileStream("PrivilegeUser.dat", FileMode.Create, FileAccess.Write, store));

                writer.WriteLine(encoded);
                writer.Close();
                store.Dispose();
                store.Close();

                return true;
            }
            catch (IsolatedStorageException e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("RunAs.CaptureCredential", e);

            }
            return false;
        }

        public string GetUserIdAndDomain()
        {
            string credential = null;
            try
            {
                string encoded;
                string username;
                string password;
                string domain;

                var store = IsolatedStorageFile.GetMachineStoreForAssembly();
                // GetFileNames with the exact file name as its pattern returns an empty array when
                // nothing has been captured yet.
                if (store.GetFileNames("PrivilegeUser.dat").Length == 0) return null;

                var reader = new StreamReader(new IsolatedStorageFileStream("PrivilegeUser.dat", FileMode.Open, store));
                // Only the first line is read, which holds the whole record because Base64 text
                // and tab separators contain no line breaks.
                encoded = reader.ReadLine();
                reader.Close();

                Decrypt(encoded, out username, out password, out domain);

                if (!string.IsNullOrEmpty(domain)) credential = domain + "\\";
                credential = credential + username + "\\" + password;

            }
            catch (IsolatedStorageException e)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("RunAs.GetUserIdAndDomain", e);
            }
            return credential;
        }

        public int RunApplication(string appPath, string arguments)
        {
            int lResult = 0;
            if (File.Exists(appPath))
            {
                try
                {
                    // The upgrade flags take precedence, so during an upgrade the shell launch is
                    // used whatever the install type is.
                    if (SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode ||
                        SystemTrayHelper.SystemTrayHelperInstance.CentralServerUpgrade)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("RunAs.RunApplication: UpgradeMode", string.Format("Calling LaunchProcessHelper.LaunchProcessUsingShell with arguments {0}", arguments));
                        lResult = LaunchProcessHelper.LaunchProcessUsingShell(appPath, arguments);
                    }
                    else
                    {
                        if (_iuClientType == "OpServer")
                        {
                            OPPreferencesData preferencesData = OPServerPreferenceManger.GetPreferencesData();
                            if (preferencesData != null)
                            {
                                // The else-if below is the exact complement of this test, so one
                                // of the two branches always runs. If preferencesData is null,
                                // nothing is launched and lResult stays 0.
                                if (string.IsNullOrEmpty(preferencesData.UserName) || string.IsNullOrEmpty(preferencesData.Password) || string.IsNullOrEmpty(preferencesData.Domain))
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("RunAs.RunApplication", string.Format("Calling LaunchProcessHelper.LaunchProcessUsingShell with arguments {0}", arguments));
                                    lResult = LaunchProcessHelper.LaunchProcessUsingShell(appPath, arguments);
                                }
                                else if (!string.IsNullOrEmpty(preferencesData.UserName) && !string.IsNullOrEmpty(preferencesData.Password) && !string.IsNullOrEmpty(preferencesData.Domain))
                                {
                                    lResult = LaunchProcessHelper.LaunchProcessWithCredentials("Melrilix.Pfx.NGDeploy.Client.Shell.exe", appPath, preferencesData.UserName, preferencesData.Password, preferencesData.Domain, arguments, 0);
                                }
                            }
                        }
                        else
                        {
                            lResult = LaunchProcessHelper.LaunchProcessUsingShell(appPath, arguments);
                        }
                    }
                    // Nonzero results other than E_FAIL are returned without showing any message.
                    if (lResult != 0)
                    {
                        // E_FAIL
                        if (lResult == -2147467259)
                        {
                            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Pref_Invalid_Credentials", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
                        }
                    }
                }

                catch (Exception ex)
                {
                    // lResult is returned as it stood when the exception was thrown, which is 0 if
                    // the launch itself threw.
                    LogHelper.LogHelperInstance.WriteErrorLog("RunAs.RunApplication", ex);


                }
            }
            // A missing appPath also returns 0, because the launch is skipped entirely.
            return lResult;
        }

        #endregion Public Methods

        #region Private  Methods

        /// <summary>
        /// To encode the Username and domain and encrypt the Password for the current user
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="domain"></param>
        /// <param name="encoding"></param>
        private void Encrypt(string username, string password, string domain, out string encoding)
        {
            var encodedString = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(username));
            // DataProtectionScope.CurrentUser means that only the same Windows user can unprotect
            // the password. User name and domain are Base64-encoded only, not encrypted.
            var encodedString1 = Convert.ToBase64String(ProtectedData.Protect(System.Text.Encoding.Unicode.GetBytes(password), null, DataProtectionScope.CurrentUser));
            var encodedString2 = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(domain));

            // A tab is a safe separator because it never appears in Base64 output.
            encoding = encodedString + "\t" + encodedString1 + "\t" + encodedString2;

        }
        /// <summary>
        /// To decrypt the Username, Password and domain
        /// </summary>
        /// <param name="encoding">read from the stored file</param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="domain"></param>
        private void Decrypt(string encoding, out string username, out string password, out string domain)
        {
            // Expects at least three fields. Fewer fields throw IndexOutOfRangeException, and a
            // null line, for example from an empty file, throws NullReferenceException.
            var encoded = encoding.Split('\t');
            username = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(encoded[0]));
            // Unprotect throws CryptographicException for a different user. That exception is not
            // caught by the IsolatedStorageException handler in GetUserIdAndDomain.
            password = System.Text.Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(encoded[1]), null, DataProtectionScope.CurrentUser));
            domain = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(encoded[2]));

        }

        #endregion Private Methods
    }
}
