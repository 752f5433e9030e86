/*
 * Moves two Start Menu shortcuts from a product folder under the common application data folder
 * into a "Prepare and Attest" subfolder, or deletes a moved shortcut, depending on the first
 * command-line argument. Main picks the shortcuts and the action, and UpdateShortcut and
 * RemoveShortCut work out the paths and touch the files. The nested IUUtilsLog class writes the
 * progress messages: its log file opens on first use, and Main closes it in its finally block.
 */
using System;
using System.IO;

namespace AuditShortcuts
{
    class Program
    {
        /// <summary>
        /// Relative path that is combined with CommonApplicationData, so it resolves under the
        /// all-users Start Menu Programs folder.
        /// </summary>
        private static string shortcutFolder = @"Microsoft\Windows\Start Menu\Programs\MELRILIX Synelio";
        private static string financialPrepshortcut = @"Financial Prep.lnk";
        private static string kcshortcut = @"Knowledge Coach.lnk";
        /// <summary>
        /// Name of the subfolder inside shortcutFolder that shortcuts are moved into and removed
        /// from.
        /// </summary>
        private static string auditShortcutFolder = @"Prepare and Attest";

        static int Main(string[] args)
        {
            int retVal = -1;

            try
            {
                // This first use of IUUtilsLog runs its static constructor, so the log file is
                // opened before any message is written.
                IUUtilsLog.WriteLogLine("----------- Product update shortcut start");

                if (args.Length != 0)
                {
                    // Only the first argument is read, and it is trimmed and upper-cased, so "
                    // kcinstall" matches KCINSTALL.
                    string tempCommandLineCommand = args[0].Trim().ToUpperInvariant();
                    // An argument of only whitespace becomes empty here, so no shortcut is
                    // touched, yet the run is still logged as completed.
                    if (!string.IsNullOrEmpty(tempCommandLineCommand))
                    {
                        IUUtilsLog.WriteLogLine($"AuditShortcuts -Command: -{tempCommandLineCommand}");

                        switch (tempCommandLineCommand)
                        {
                            case "FININSTALL":
                                UpdateShortcut(financialPrepshortcut);
                                break;
                            case "FINUNINSTALL":
                                RemoveShortCut(financialPrepshortcut);
                                break;
                            case "KCINSTALL":
                                UpdateShortcut(kcshortcut);
                                break;
                            case "KCUNINSTALL":
                                RemoveShortCut(kcshortcut);
                                break;
                            // Matches the literal argument "UPGRADE=1" in any case, and does the
                            // same work as a run with no arguments.
                            case @"UPGRADE=1":
                                UpdateShortcut(financialPrepshortcut);
                                UpdateShortcut(kcshortcut);
                                break;
                            // Unknown commands change nothing.
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    UpdateShortcut(financialPrepshortcut);
                    UpdateShortcut(kcshortcut);
                }

                IUUtilsLog.WriteLogLine("----------- Product update shortcut completed");
                retVal = 0;
            }
            catch (Exception ex)
            {
                IUUtilsLog.WriteLogLine("----------- Product update shortcut failed");
                IUUtilsLog.WriteLogLine("----------- " + ex.Message);
            }
            finally
            {
                // Runs after both success and failure, so the closing separator is written and
                // buffered text is flushed.
                IUUtilsLog.CloseLogFile();
                retVal = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Moves the named shortcut into the subfolder only when it exists at the source and no
        /// file of that name is already in the target, because MoveTo would throw on an existing
        /// target. When the target already holds the file, the source is left where it is.
        /// </summary>
        private static void UpdateShortcut(string shortcutname)
        {
            string shortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                shortcutFolder);

            FileInfo fiShortcut = new FileInfo(Path.Combine(shortcutPath, shortcutname));
            if (fiShortcut.Exists)
            {
                string NewShortcutPath = Path.Combine(shortcutPath, auditShortcutFolder);
                string NewShortcutFileName = Path.Combine(NewShortcutPath, shortcutname);

                DirectoryInfo diNewShortcutFileName = new DirectoryInfo(NewShortcutPath);

                // The source shortcut exists at this point, so the parent folder exists and only
                // the subfolder itself is created.
                if (!diNewShortcutFileName.Exists)
                        diNewShortcutFileName.Create();

                FileInfo fiNewShortcut = new FileInfo(NewShortcutFileName);
                if (!fiNewShortcut.Exists)
                {
                    fiShortcut.MoveTo(NewShortcutFileName);
                }
            }
        }

        /// <summary>
        /// Deletes the moved shortcut from the subfolder and never touches the original location.
        /// It then removes the subfolder once it holds no files, so uninstalling the second
        /// shortcut also cleans up the folder.
        /// </summary>
        private static void RemoveShortCut(string shortcutname)
        {
            string NewShortcutPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                shortcutFolder,
                auditShortcutFolder);

            FileInfo fiNewShortcutPath = new FileInfo(Path.Combine(NewShortcutPath, shortcutname));
            if (fiNewShortcutPath.Exists)
                fiNewShortcutPath.Delete();

            DirectoryInfo diShortcutFileName = new DirectoryInfo(NewShortcutPath);

            // GetFiles counts only the files directly inside the folder, not any subfolders.
            if (diShortcutFileName.Exists && diShortcutFileName.GetFiles().Length == 0)
                diShortcutFileName.Delete();
        }

        /// <summary>
        /// Console-and-file logger whose shared state is one static writer used by every method.
        /// </summary>
        public class IUUtilsLog
        {
            private const string TEMPLOGFILENAME = "IUUpdateAuditShortcutsLog.txt";

            /// <summary>
            /// Stays null if opening fails, and WriteLogLine then writes to the console only.
            /// </summary>
            private static TextWriter logFile = null;
            private static readonly string tempFolder = @"TEMP\IUManager\";

            /// <summary>
            /// Runs once, before the first member of the class is used.
            /// </summary>
            static IUUtilsLog()
            {
                OpenLogFile();
            }

            static private bool OpenLogFile()
            {
                // The log goes under the root of the system drive, e.g.
                // C:\TEMP\IUManager\IUUpdateAuditShortcutsLog.txt when the system directory is
                // C:\Windows\System32; where there is no system directory (Mono), under the root of
                // the temp folder's drive. The folder is not created here, so opening fails if it
                // is missing.
                string systemDirectory = Environment.SystemDirectory;
                string tempFile = Path.Combine(Path.GetPathRoot(systemDirectory.Length != 0 ? systemDirectory : Path.GetTempPath()), tempFolder, TEMPLOGFILENAME);

                try
                {
                    // Append creates the file if it is missing, and FileShare.None keeps other
                    // processes from opening it while this run holds it.
                    logFile = new StreamWriter(new FileStream(tempFile, FileMode.Append, FileAccess.Write, FileShare.None));
                }
                catch (Exception ex)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    // The writer is still null here, so these error lines reach only the console.
                    WriteLogLine(string.Format("ERROR: {0}", ex.ToString()), false);
                    WriteLogLine("Failed to open log file " + tempFile, false);

                    return false;
                }

                logFile.WriteLine("--------------------------------------------", true);
                logFile.WriteLine("Started at " + DateTime.Now.ToString() + " by " + Environment.UserName);

                return true;
            }

            /// <summary>
            /// The console gets the bare message, and the file gets "&lt;local time&gt;  :  msg"
            /// unless skipDate is true, e.g. "Done" becomes "&lt;time&gt;  :  Done".
            /// </summary>
            public static void WriteLogLine(string msg, bool skipDate = false)
            {
                Console.WriteLine(msg);

                string lineText = string.Empty;
                if (skipDate)
                {
                    lineText = msg;
                }
                else
                {
                    lineText = DateTime.Now.ToString() + "  :  " + msg;
                }

                if (logFile != null)
                {
                    logFile.WriteLine(lineText);
                }

            }

            /// <summary>
            /// Does nothing if the log never opened; otherwise it writes a separator and closes the
            /// writer, which flushes buffered lines to disk.
            /// </summary>
            public static void CloseLogFile()
            {
                if (logFile == null)
                    return;

                logFile.WriteLine("--------------------------------------------", true);
                logFile.Close();
            }
        }
    }
}
