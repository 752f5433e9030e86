/*
 * Offers one instance through which callers reach native Windows functions: credential checks,
 * window styles, console creation, UNC tests and share free space. Most methods pass arguments
 * straight through and return the native result. The int ManagedLogonUser overload closes its
 * token itself, and GetNetworkFreeSpace turns failure into an exception. A token from the out
 * overload belongs to the caller until it is passed to CloseLogonUserHandel.
 */
using System;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Runtime.InteropServices;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Win32 calls the IU manager needs (advapi32 LogonUser, user32 window styles, kernel32 console
    /// and disk space, shlwapi PathIsUNC), behind one instance.
    /// </summary>
    public class ManagedWrapper
    {
        /// <summary>
        /// The values are the native LOGON32 constants, and the short names alias them, so both
        /// spellings cast to the same int; Interactive is 2.
        /// </summary>
        public enum LogonTypes
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            Interactive = LOGON32_LOGON_INTERACTIVE,
        }

        public enum LogonProviders
        {
            LOGON32_PROVIDER_DEFAULT = 0,
            Default = LOGON32_PROVIDER_DEFAULT,
        }

        /// <summary>
        /// Created when the class is first used. The private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly ManagedWrapper instance = new ManagedWrapper();

        public static ManagedWrapper ManagedWrapperInstance
        {
            get { return instance; }
        }

        private ManagedWrapper()
        {
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a logon failed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("kernel32.dll")]
        private static extern bool AllocConsole();

        [DllImport("kernel32.dll")]
        private static extern bool FreeConsole();

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern bool PathIsUNC(string pszPath);

        /// <summary>Checks the credentials; the token is closed at once.</summary>
        public bool ManagedLogonUser(string userName, string domain, string password, int logonType, int logonProvider)
        {
            IntPtr token;
            // The token is closed whether or not logon succeeded. CloseLogonUserHandel skips a
            // zero handle.
            bool result = LogonUser(userName, domain, password, logonType, logonProvider, out token);
            CloseLogonUserHandel(token);
            return result;
        }

        /// <summary>Logs the user on; the caller closes the token with CloseLogonUserHandel.</summary>
        public bool ManagedLogonUser(string userName, string domain, string password, LogonTypes logonType, LogonProviders logonProvider, out IntPtr token)
        {
            return LogonUser(userName, domain, password, (int)logonType, (int)logonProvider, out token);
        }

        public void CloseLogonUserHandel(IntPtr token)
        {
            // Zero means there is no token to close.
            if (token != IntPtr.Zero)
            {
                CloseHandle(token);
            }
        }

        public bool IsUNCPath(string path)
        {
            return PathIsUNC(path);
        }

        public int ManagedGetWindowLong(IntPtr hWnd, int index)
        {
            // index is a window-data offset, such as -16 for the window style.
            return GetWindowLong(hWnd, index);
        }

        public int ManagedSetWindowLong(IntPtr hWnd, int index, int newLong)
        {
            return SetWindowLong(hWnd, index, newLong);
        }

        public IntPtr ManagedGetConsoleWindow()
        {
            return GetConsoleWindow();
        }

        public bool ManagedAllocConsole()
        {
            return AllocConsole();
        }

        public bool ManagedFreeConsole()
        {
            return FreeConsole();
        }

        /// <summary>The NetBIOS name of the domain this machine belongs to.</summary>
        public string GetMachineNetBiosDomain()
        {
            // Takes the first label of the DNS domain name, so "hq.lan" gives "hq".
            // Domain.GetComputerDomain throws when the machine is not in a domain.
            return Domain.GetComputerDomain().Name.Split('.')[0];
        }

        /// <summary>Free space of a network (UNC) folder in GiB, rounded to two places, as callers
        /// compare it with the space they need (requiredSpace, in GiB).</summary>
        public double GetNetworkFreeSpace(string folderPath, double requiredSpace)
        {
            ulong freeBytesAvailable, totalBytes, totalFreeBytes;
            // freeBytesAvailable counts only the space available to the calling user, which can be
            // less than totalFreeBytes.
            if (!GetDiskFreeSpaceEx(folderPath, out freeBytesAvailable, out totalBytes, out totalFreeBytes))
            {
                // The HRESULT of the last Win32 error keeps the native cause in the exception.
                throw new IOException("Free space of " + folderPath + " is not known.", Marshal.GetHRForLastWin32Error());
            }
            // Bytes to GiB: 53,687,091,200 free bytes divided by 1,073,741,824 gives 50.0, and
            // 1,610,612,736 gives 1.5.
            return Math.Round(freeBytesAvailable / Math.Pow(1024, 3), 2);
        }
    }
}
