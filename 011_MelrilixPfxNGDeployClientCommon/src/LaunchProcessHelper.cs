namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security;
    using System.Windows;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;

    /// <summary>
    /// Helper class to launch processes.
    /// </summary>
    public static class LaunchProcessHelper
    {
        /// <summary>
        /// File name of the utility that configures the ISA Proxy settings.
        /// </summary>
        private const string ISA_PROXY_CONFIGURING_UTILITY = "Melrilix.Pfx.NGDeploy.Client.ClientAgent.ISAUtility.exe";

        /// <summary>
        /// Launches the process using Windows Shell execution engine.
        /// </summary>
        /// <param name="fileName">File to launch.</param>
        /// <param name="arguments">Arguments for the process being invoked</param>
        /// <returns>Exit code returned from process.</returns>
        public static int LaunchProcessUsingShell(string fileName, string arguments)
        {
            int returnCode = 0;

            try
            {
                //// Check to see if we are running Vista and use Vista specific verb.
                OperatingSystem osInfo = Environment.OSVersion;

                Process myProcess = new Process();
                myProcess.StartInfo.FileName = fileName;

                ////Check if the incoming process is launching of utility that configures the Proxy server settings.
                ////If yes, specifiy the CreateNoWindow and the WindowsStyle property so that the utility is launched as a non-interactive process in the background.
                if (fileName.Equals(ISA_PROXY_CONFIGURING_UTILITY))
                {
                    myProcess.StartInfo.CreateNoWindow = true;
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }

                //// ReSharper disable once InconsistentNaming
                if (!(osInfo.Version.Major == 5 && (osInfo.Version.Minor == 1 || osInfo.Version.Minor == 2)))
                {
                    // The "runas" verb asks the shell for elevation. It only applies because
                    // UseShellExecute keeps its .NET Framework default of true here.
                    myProcess.StartInfo.Verb = "runas";
                }

                if (!string.IsNullOrEmpty(arguments))
                {
                    myProcess.StartInfo.Arguments = arguments;
                }

                // For a bare file name this is an empty string, so the process starts in the
                // current directory.
                myProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(fileName);

                myProcess.Start();
                myProcess.WaitForExit();
                returnCode = myProcess.ExitCode;

                LogHelper.LogHelperInstance.WriteAuditLog("LaunchProcessHelper.LaunchProcessUsingShell",  "<exitCode>: " + returnCode);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // A Win32Exception covers start failures such as a missing file or a declined
                // elevation prompt, and is reported as 1.
                returnCode = 1;
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessUsingShell",  e.ToString());

                // Closing the main program only when the "upgrade" argument is passed
                if (!string.IsNullOrEmpty(arguments) && arguments == "upgrade")
                {
                    // On an "upgrade" launch that fails to start, the whole WPF application is
                    // shut down.
                    LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessUsingShell", "Shutting down the IU-Manager");
                    ShutdownApplication();
                }
            }
            catch (Exception e)
            {
                // Dont return failure as we dont want to stop the rollout due to this issue
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessUsingShell",  e.ToString());
            }

            // Any other exception leaves returnCode at 0, so the caller sees success.
            return returnCode;
        }

        /// <summary>
        /// Kept apart so that only this call needs WPF (Mono has none) when it is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShutdownApplication()
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Launches the process using Windows Shell execution engine.
        /// </summary>
        /// <param name="fileName">File to launch.</param>
        /// <param name="arguments">Arguments for the process being invoked</param>
        /// <param name="milliseconds">Time to wait for the process to exit</param>
        /// <returns>Exit code returned from process.</returns>
        public static int LaunchProcessUsingShell(string fileName, string arguments, int milliseconds)
        {
            int returnCode = 0;

            try
            {
                //// Check to see if we are running Vista and use Vista specific verb.
                OperatingSystem osInfo = Environment.OSVersion;

                Process myProcess = new Process();
                myProcess.StartInfo.FileName = fileName;

                ////Check if the incoming process is launching of utility that configures the Proxy server settings.
                ////If yes, specifiy the CreateNoWindow and the WindowsStyle property so that the utility is launched as a non-interactive process in the background.
                if (fileName.Equals(ISA_PROXY_CONFIGURING_UTILITY))
                {
                    myProcess.StartInfo.CreateNoWindow = true;
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }

                //// ReSharper disable once InconsistentNaming
                if (!(osInfo.Version.Major == 5 && (osInfo.Version.Minor == 1 || osInfo.Version.Minor == 2)))
                {
                    myProcess.StartInfo.Verb = "runas";
                }

                if (!string.IsNullOrEmpty(arguments))
                {
                    myProcess.StartInfo.Arguments = arguments;
                }

                myProcess.Start();
                // The value is passed to WaitForExit in milliseconds.
                int seconds = milliseconds;
                // When the timeout elapses, the process keeps running and the wait is not retried;
                // it has no exit code yet, so 1 is returned, as for a failed start.
                returnCode = myProcess.WaitForExit(seconds) ? myProcess.ExitCode : 1;

                LogHelper.LogHelperInstance.WriteAuditLog("LaunchProcessHelper.LaunchProcessUsingShell", "<exitCode>: " + returnCode);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // Start failures return 1, the same code used by the overload without a timeout.
                returnCode = 1;
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessUsingShell", e.ToString());
            }
            catch (Exception e)
            {
                // Dont return failure as we dont want to stop the rollout due to this issue
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessUsingShell", "Stage Error: " + e.ToString());
            }

            return returnCode;
        }

        /// <summary>
        /// Helper method to launch the process with the user credentials
        /// </summary>
        /// <param name="stagingFileName">
        /// File name which is used to launch the process
        /// </param>
        /// <param name="fileName">File to launch.</param>
        /// <param name="userName">User id for which the process must be launched</param>
        /// <param name="password">Password</param>
        /// <param name="domain">Domain name the user belong to</param>
        /// <param name="arguments">Arguments for the process being invoked</param>
        /// <param name="timeoutInMilliSecs">Time to wait for the process to exit; waits indefinitely when not positive</param>
        /// <returns>Exit code returned from process.</returns>
       public static int LaunchProcessWithCredentials(string stagingFileName, string fileName, string userName, string password, string domain, string arguments , int timeoutInMilliSecs)
        {
            int returnCode = 0;
            try
            {
                // The staging program receives the target file and its arguments as a single
                // argument string, not the target itself; it is the staging program that runs as
                // the given user.
                string Args = GetFormattedArguments(fileName, arguments);
                Process proc = new Process();
                proc.StartInfo.FileName = stagingFileName; 
                proc.StartInfo.Arguments = Args;
                // UseShellExecute must be false for UserName, Password and Domain to take effect,
                // so this launch gets no verb and no shell elevation.
                proc.StartInfo.UseShellExecute = false;
                // The user name, password and domain are trimmed, so leading or trailing spaces in
                // stored credentials are dropped. A null value throws and ends up in the general
                // handler.
                proc.StartInfo.UserName = userName.Trim();
                proc.StartInfo.Password = new SecureString();
                string stringPassword = password.Trim();

                // The password is copied into the SecureString one character at a time, because
                // SecureString has no constructor that takes a string.
                for (int i = 0; i < stringPassword.Length; i++)
                {
                    char c = stringPassword[i];
                    proc.StartInfo.Password.AppendChar(c);
                }
                proc.StartInfo.Domain = domain.Trim();
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.Start();

                // A timeout of zero or less means wait with no limit.
                if (timeoutInMilliSecs > 0)
                {
                    proc.WaitForExit(timeoutInMilliSecs);
                }
                else
                {
                    proc.WaitForExit();
                }
                returnCode = proc.ExitCode;
            }
            catch (System.ComponentModel.Win32Exception w)
            {
                // This returns the exception's ErrorCode rather than a fixed code, so callers can
                // tell Win32 launch failures apart from the general failure code 2.
                returnCode = w.ErrorCode;
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessWithCredentials-Win32Exception(exitCode = 1)", w.ToString());
            }
            catch (Exception ex)
            {
                returnCode = 2;
                LogHelper.LogHelperInstance.WriteErrorLog("LaunchProcessHelper.LaunchProcessWithCredentials-GeneralException(exitCode = 1)", ex.ToString());
            }
            return returnCode;
        }

        /// <summary>
        /// Method to format and seperate the filepath and the arguments with ';' to send it processor
        /// </summary>
        /// <param name="fileName">File name with path to launch the process</param>
        /// <param name="arguments">Arguments for the process being invoked</param>
        /// <returns>
        /// A formatted string 
        /// </returns>
        private static string GetFormattedArguments(string fileName, string arguments)
        {
            // Each part is quoted and joined with ';'. For example, "C:\Setup Dir\app.exe" with
            // "/q" gives "C:\Setup Dir\app.exe";"/q". A null or empty arguments value still yields
            // an empty quoted pair ("").
            string FileName = string.Format("\"{0}\"", fileName);
              string Arguments = string.Format("\"{0}\"", arguments);
               string delimiter = ";";
            return FileName + delimiter + Arguments;
        }
    }
}
