/*
 * Reads one command-line token holding a file name and an argument separated by a semicolon, logs
 * both, and passes them to LaunchProcessHelper.LaunchProcessUsingShell, adding 1000 only for
 * "/upgrade". The log directory is created before the first log write, and Main logs any exception
 * rather than letting it escape.
 */
using System;
using System.IO;
using Melrilix.Pfx.NGDeploy.Client.Common;


namespace Melrilix.Pfx.NGDeploy.Client.Shell
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // For "setup.exe;/upgrade" this gives fileName "setup.exe" and argument
                // "/upgrade"; fields after the second are ignored, and a missing token or field
                // throws into the catch below.
                var arguments = args[0].Split(';');
                var fileName = arguments[0];
                var argument = arguments[1];

                CreateLogFileDirectoryIfNotExist();
                LogMessageToFile(string.Format("Program.Main-FileName= {0}, Argument= {1} ", fileName, argument));
                // ToLower makes the match case-insensitive, so "/UPGRADE" also takes this branch.
                if (argument.ToLower().Equals("/upgrade"))
                {
                    LogMessageToFile("Program.Main-Inside Argument has Upgrade");
                    Melrilix.Pfx.NGDeploy.Client.Common.LaunchProcessHelper.LaunchProcessUsingShell(fileName, argument, 1000);
                }
                else
                {
                    Melrilix.Pfx.NGDeploy.Client.Common.LaunchProcessHelper.LaunchProcessUsingShell(fileName, argument);
                }
            }
            catch(Exception ex)
            {
                LogMessageToFile("Program.Main" + ex.ToString());
            }
        }

        public static string GetLogPath()
        {
            return Path.Combine(Path.Combine(Path.GetTempPath(), @"temp"), "ProcessLauncher.txt");
        }
        public static void LogMessageToFile(string msg)
        {
            // AppendText creates the file when absent, and the finally closes the writer even if
            // writing throws.
            StreamWriter sw = File.AppendText(GetLogPath());
            try
            {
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
                var logFilePath = GetLogPath();
                if (!Directory.Exists(Path.GetDirectoryName(logFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                }
            }
            catch (Exception exception)
            {
                LogMessageToFile(string.Format("Exception occured while CreateLogFileDirectoryIfNotExist: {0}", exception.Message));
            }
        }
    }
}
