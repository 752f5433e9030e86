/*
 * Runs the RegistryEntry program as a child mono process with a command-line verb and checks the
 * registry values it leaves behind. One set is the FeatureControl entries for the shell executable
 * under both the native and Wow6432Node Internet Explorer MAIN keys; the other is MaxHttpRedirects
 * under the current user's Internet Settings. The tests work on the real registry, so each one
 * writes the values it depends on first, and the last one puts MaxHttpRedirects back to 20.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using Xunit;

namespace RegistryEntry.Tests
{
    public class ProgramTests
    {
        const string App = "MELRILIX.CommonUIFramework.Shell.exe";
        const string Main = @"SOFTWARE\Microsoft\Internet Explorer\MAIN";
        const string Wow = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN";
        const string Settings = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings";

        static int Run(string args)
        {
            // The assembly path is quoted so a path with spaces stays one argument; the program's
            // exit code is the result.
            var info = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + args) { UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The child sees a 64-bit architecture, the setting under which the test expects both
            // registry views to be written.
            info.EnvironmentVariables["PROCESSOR_ARCHITECTURE"] = "AMD64";
            using (var p = Process.Start(info))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static object Feature(string root, string feature)
        {
            // A missing feature key gives null instead of throwing, which the unregister check
            // relies on.
            using (var key = Registry.LocalMachine.OpenSubKey(root + @"\FeatureControl\" + feature))
                return key?.GetValue(App);
        }

        static object Redirects()
        {
            // The Settings key must already exist; every test writes it with SetRedirects before
            // reading.
            using (var key = Registry.CurrentUser.OpenSubKey(Settings))
                return key.GetValue("MaxHttpRedirects");
        }

        static void SetRedirects(object value, RegistryValueKind kind)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Settings))
                key.SetValue("MaxHttpRedirects", value, kind);
        }

        [Fact]
        public void RegisterWritesBothViewsAndUnregisterRemovesThem()
        {
            // Both MAIN keys are created beforehand so both views are present when the program
            // runs.
            Registry.LocalMachine.CreateSubKey(Main).Close();
            Registry.LocalMachine.CreateSubKey(Wow).Close();
            SetRedirects(5, RegistryValueKind.DWord);

            Assert.Equal(0, Run("register"));
            foreach (var root in new[] { Main, Wow })
            {
                Assert.Equal(11001, Feature(root, "FEATURE_BROWSER_EMULATION"));
                Assert.Equal(1, Feature(root, "FEATURE_ADDON_MANAGEMENT"));
                Assert.Equal(1, Feature(root, "FEATURE_SPELLCHECKING"));
            }
            // Registering raises the limit from 5 to 20.
            Assert.Equal(20, Redirects());

            Assert.Equal(0, Run("UNREGISTER"));
            foreach (var root in new[] { Main, Wow })
                Assert.Null(Feature(root, "FEATURE_BROWSER_EMULATION"));
            // Unregistering removes the feature entries but leaves the redirect limit at 20.
            Assert.Equal(20, Redirects());
        }

        [Fact]
        public void UpgradeOnlyRaisesTheRedirectLimitAndAFailedWriteExitsWithOne()
        {
            SetRedirects(30, RegistryValueKind.DWord);
            // A limit of 30 is already above 20 and is left alone.
            Assert.Equal(0, Run("UPGRADE"));
            Assert.Equal(30, Redirects());

            SetRedirects(10, RegistryValueKind.DWord);
            // With no verb, a limit of 10 is raised to 20.
            Assert.Equal(0, Run(""));
            Assert.Equal(20, Redirects());

            SetRedirects("many", RegistryValueKind.String);
            // With a string value in place of a number, the run exits with 1.
            Assert.Equal(1, Run("UPGRADE"));
            // Restores a DWord 20 so later runs start from a readable value.
            SetRedirects(20, RegistryValueKind.DWord);
        }
    }
}
