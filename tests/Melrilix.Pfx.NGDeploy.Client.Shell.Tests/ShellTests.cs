/*
 * Starts the built shell executable under mono with a single quoted argument of the form
 * "path;argument". The test checks that the program was started and that the launch was logged to
 * temp/ProcessLauncher.txt under the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Client.Shell.Tests
{
    public class ShellTests
    {
        static void RunShell(string argument)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrilix.Pfx.NGDeploy.Client.Shell.exe");
            // UseShellExecute is off so that mono is started directly, and the test blocks until
            // the shell exits.
            using (var shell = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + argument + "\"") { UseShellExecute = false }))
                shell.WaitForExit();
        }

        [Fact]
        public void TheShellStartsThePathWithItsArgumentAndLogsTheStart()
        {
            var target = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N"));
            // touch creates the target file, which proves that the path was started with the text
            // after the semicolon as its argument.
            RunShell("/usr/bin/touch;" + target);
            Assert.True(File.Exists(target));
            File.Delete(target);
            Assert.Contains("FileName= /usr/bin/touch, Argument= " + target, File.ReadAllText(Path.Combine(Path.GetTempPath(), "temp", "ProcessLauncher.txt")));

            // Without "path;argument" nothing starts; the failure is only logged.
            var logged = File.ReadAllText(Path.Combine(Path.GetTempPath(), "temp", "ProcessLauncher.txt")).Length;
            RunShell("/usr/bin/touch");
            // Only the text added to the log after the earlier length is searched, so older
            // entries cannot satisfy the assertion.
            Assert.Contains("IndexOutOfRangeException", File.ReadAllText(Path.Combine(Path.GetTempPath(), "temp", "ProcessLauncher.txt")).Substring(logged));
        }
    }
}
