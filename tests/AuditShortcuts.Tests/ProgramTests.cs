/*
 * Runs the built Program under mono as a separate process against the shared Start Menu programs
 * folder and checks where two .lnk files end up. Each test deletes and recreates that folder with
 * dummy shortcuts, then runs one or more commands. The finally block removes the whole folder
 * whether or not the asserts pass.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AuditShortcuts.Tests
{
    public class ProgramTests
    {
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Microsoft", "Windows", "Start Menu", "Programs", "MELRILIX Synelio");
        static readonly string Audit = Path.Combine(Folder, "Prepare and Attest");

        static int Run(string args)
        {
            var info = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            // MONO_IOMAP=all makes mono match paths regardless of case and separator, so
            // Windows-style paths resolve here.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(info))
            {
                // The output is read to the end before WaitForExit, because a full redirected pipe
                // would block the child and the wait would never return.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void InstallMovesShortcutsIntoTheAuditFolderAndUninstallRemovesThem()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "Financial Prep.lnk"), "fin");
            File.WriteAllText(Path.Combine(Folder, "Knowledge Coach.lnk"), "kc");
            try
            {
                // The lower-case fininstall with a trailing space moves only Financial Prep into
                // the audit folder.
                Assert.Equal(0, Run("fininstall "));
                Assert.True(File.Exists(Path.Combine(Audit, "Financial Prep.lnk")));
                Assert.True(File.Exists(Path.Combine(Folder, "Knowledge Coach.lnk")));

                // No argument moves both; the one already moved stays where it is.
                Assert.Equal(0, Run(""));
                Assert.False(File.Exists(Path.Combine(Folder, "Knowledge Coach.lnk")));
                Assert.True(File.Exists(Path.Combine(Audit, "Knowledge Coach.lnk")));

                // Uninstalling one product removes only its shortcut and keeps the audit folder
                // while the other shortcut is still in it. The second uninstall empties the
                // folder, and the folder is removed.
                Assert.Equal(0, Run("FINUNINSTALL"));
                Assert.False(File.Exists(Path.Combine(Audit, "Financial Prep.lnk")));
                Assert.True(Directory.Exists(Audit));

                Assert.Equal(0, Run("KCUNINSTALL"));
                Assert.False(Directory.Exists(Audit));
            }
            finally
            {
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void ExistingShortcutInTheAuditFolderKeepsTheOriginal()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Audit);
            File.WriteAllText(Path.Combine(Folder, "Knowledge Coach.lnk"), "new");
            File.WriteAllText(Path.Combine(Audit, "Knowledge Coach.lnk"), "old");
            try
            {
                // An UPGRADE argument, with a shortcut already in the audit folder, leaves both
                // copies untouched, as their file contents show.
                Assert.Equal(0, Run("UPGRADE=1"));
                Assert.Equal("new", File.ReadAllText(Path.Combine(Folder, "Knowledge Coach.lnk")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(Audit, "Knowledge Coach.lnk")));
            }
            finally
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
