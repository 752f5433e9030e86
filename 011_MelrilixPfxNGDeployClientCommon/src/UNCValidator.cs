/*
 * Decides whether a path points to another machine: it must be a UNC path according to the shared
 * ManagedWrapper and must not mention the local host. It also logs users on through the same
 * wrapper to build a WindowsIdentity or to test membership in the local Administrators group, and
 * lists the domain names found by a directory search. The identity and logon helpers return null
 * or false on failure rather than throwing. GetDomainList rethrows its errors after logging.
 */
using System;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Security.Principal;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    public class UNCValidator
    {
        /// <summary>
        /// Checks whether if the specified filepath is an UNC or not
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool CheckIfPathIsUNC(String filePath)
        {
            var result = false;
            // The result is true only when the wrapper reports a UNC path and the local-host check
            // fails. For example, \\server\share gives true and \\localhost\share gives false.
            var isUNCPath = Shared.Helper.ManagedWrapper.ManagedWrapperInstance.IsUNCPath(filePath);
            if (isUNCPath)
            {
                if (!PathIsLocalHost(filePath))
                {
                    result = true;
                    Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("CheckIfPathIsUNC()",
                        "filePath - " + filePath + " is a UNC path");
                }
            }
            else
            {
                Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("CheckIfPathIsUNC()",
                   "filePath - " + filePath + " is not a UNC path");
            }

            return result;
        }

        /// <summary>
        /// Checks whether if the filepath contains localhost
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool PathIsLocalHost(String filePath)
        {
            var result = false;
            if (!String.IsNullOrEmpty(filePath))
            {
                // This is a substring match, with "localhost" compared case-insensitively and the
                // loopback address matched literally. So \\server\localhost-files also counts as
                // local and is treated as not UNC.
                if (filePath.ToLower().Contains("localhost") || filePath.Contains("127.0.0.1"))
                {
                    result = true;
                    Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("PathIsLocalHost()",
                    "filePath - " + filePath + " contains localhost keyword");
                }
            }
            return result;
        }

        public static WindowsIdentity GetWindowsIdentity(string userName, string Domain, string Password)
        {
            // This compares the runtime platform value with 128. On that branch the identity is
            // built from the user name alone, and the domain and password are not used.
            var isLinuxOs = ((int)Environment.OSVersion.Platform == 128);
            WindowsIdentity wIdentity = null;
            try
            {
                if (isLinuxOs)
                {
                    wIdentity = new WindowsIdentity(userName);

                }
                else
                {
                    var tokenHandle = IntPtr.Zero;
                    // The wrapper's return value is not checked; success is judged only by whether
                    // a token was written to tokenHandle.
                    Shared.Helper.ManagedWrapper.ManagedWrapperInstance.ManagedLogonUser(userName, Domain, Password,
                           Shared.Helper.ManagedWrapper.LogonTypes.LOGON32_LOGON_NETWORK, Shared.Helper.ManagedWrapper.LogonProviders.LOGON32_PROVIDER_DEFAULT, out tokenHandle);

                    if (tokenHandle == IntPtr.Zero)
                    {
                        Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("GetWindowsIdentity", "User administrator check failed during impersonation");
                        // Callers must handle null, which is returned both here and when any
                        // exception occurs.
                        return null;
                    }

                    wIdentity = new WindowsIdentity(tokenHandle);
                }

            }
            catch (Exception ex)
            {
                Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("getWindowsIdentity()", ex);
                return null;
            }
            return wIdentity;
        }

        public static bool IsAdministrator(string userName, string domain, string password)
        {
            var tokenHandle = IntPtr.Zero;
            bool res = false;

            // A failed logon skips the role check and leaves the result false.
            if (Shared.Helper.ManagedWrapper.ManagedWrapperInstance.ManagedLogonUser(userName, domain, password,
                   Shared.Helper.ManagedWrapper.LogonTypes.LOGON32_LOGON_NETWORK, Shared.Helper.ManagedWrapper.LogonProviders.LOGON32_PROVIDER_DEFAULT, out tokenHandle))
            {
                // The WindowsIdentity constructor duplicates the token, so closing the handle
                // afterwards does not invalidate the principal.
                var principal = new WindowsPrincipal(new WindowsIdentity(tokenHandle));
                if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    res = true;
                }
                Shared.Helper.ManagedWrapper.ManagedWrapperInstance.CloseLogonUserHandel(tokenHandle);
            }
            return res;
        }

        public static StringCollection GetDomainList()
        {
            StringCollection domains = new StringCollection();

            try
            {           
                DirectoryEntry localMachine = new DirectoryEntry("WinNT://" + System.Environment.MachineName);
                // With no search root given, the searcher uses the default directory root. Every
                // value of each result's name property is added, and duplicates are kept.
                DirectorySearcher ds = new DirectorySearcher("objectCategory=Domain");

                foreach (SearchResult result in ds.FindAll())
                {
                    foreach (object values in result.Properties["name"])
                    {
                        Shared.Helper.LogHelper.LogHelperInstance.WriteAuditLog("GetDomainList: Adding domain Name", values.ToString());
                        domains.Add(values.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged before the exception is rethrown to the caller.
                Shared.Helper.LogHelper.LogHelperInstance.WriteErrorLog("GetDomainList", ex.Message);
                throw ex;
            }

            return domains;
        }
    }


}
