/*
 * Static helpers for an installer custom action: declarations for switching WOW64 file-system
 * redirection off and back on, a lookup of the machine's IPv4 address, and a log folder that is
 * created on first use.
 */
using System;
using System.Net;
using WindowsInstaller = Microsoft.Deployment.WindowsInstaller;
using System.ServiceProcess;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    public class Utilities
    {
        /// <summary>
        /// The disable call writes the previous redirection state into ptr, and that same value
        /// must be passed to the revert call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        public static string GetIPAddress()
        {
            string strRet = string.Empty;
            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            if (host != null)
            {
                foreach (var ip in host.AddressList)
                {
                    // Matches AddressFamily.InterNetwork, so the first IPv4 address in DNS order
                    // wins, and a host with only IPv6 addresses yields an empty string.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        strRet = ip.ToString();
                        break;
                    }
                }
            }
            return strRet;
        }

        public static string GetLogPath()
        {
            // For example, with SYSTEMDRIVE set to "C:" this gives "C:\Temp\IUManager"; if the
            // variable is unset, the path starts at "\Temp" on the current drive.
            var logpath = $"{System.Environment.GetEnvironmentVariable("SYSTEMDRIVE")}\\Temp\\IUManager";
            if (!System.IO.Directory.Exists(logpath))
            {
                System.IO.Directory.CreateDirectory(logpath);
            }
            return logpath;
        }
    }
}
