/*
 * Packs a source folder into one self-extracting 7-Zip executable that, when started, runs the
 * client utility with the current culture and an autorun file. CreateSingleMedia works in a fixed
 * temp folder: it extracts the 7-Zip tools from embedded resources, writes the SFX config, and
 * runs a generated batch file that archives the source and joins stub, config and archive. The
 * source folder's files are then deleted, the output folder is emptied, and the result is moved
 * into place.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class SingleMediaHelper
    {
        private class Fields
        {
            public const string DoubleQuote = "\"";
            public const string BlankSpace = " ";
            public const string runtimeBatchFile = "runtimebatch.bat";
            public const string moveUtility = "Melrilix.Pfx.NGDeploy.Client.Utility.exe";
            public const string moveCommand = "-xmove";
            public const string excludeFilterArg = "\"runtimebatch.bat;\"";
            public const string TempFolderPrefix = "\\Temp\\ELDETEC";
            public const string currentDir = ".";
            public static string appDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            public static string localfolderPath = "\\Documents and Settings\\All Users\\Application Data\\ELDETEC\\ProSystemfx\\";
        }

        public static void CreateSingleMedia(string sourceLocation, string autoRunFile, string outputFileFullName)
        {
            // The temp folder is reused by every call, so it is emptied first to drop files from
            // an earlier run.
            var tempFolder = Path.Combine(Path.GetTempPath(), @"NGDeploy\SingleMediaSupport");

            Utils.ForceCleanDirectoryFiles(tempFolder);
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            // The utility is copied into the source so it is packed into the archive as the
            // program the SFX config launches; File.Copy without overwrite throws if that file
            // already exists there.
            File.Copy(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Melrilix.Pfx.NGDeploy.Client.Utility.exe"), Path.Combine(sourceLocation, "Melrilix.Pfx.NGDeploy.Client.Utility.exe"));

            Console.WriteLine("Creating support files");
            ResourceHelper.ExtractResources(tempFolder, Assembly.GetExecutingAssembly(), "7z-32.exe", "7z.dll", "7zS.sfx");
            // RunProgram starts the utility with the current culture name and autoRunFile. The
            // whole command line is wrapped in one pair of quotes, and autoRunFile in its own
            // escaped (\") quotes inside it, so a path with spaces reaches the utility as one
            // argument.
            File.WriteAllText(Path.Combine(tempFolder, "config.txt"),
                @";!@Install@!UTF-8!" + Environment.NewLine +
                @"RunProgram=""" + "Melrilix.Pfx.NGDeploy.Client.Utility.exe" + " " + IULocalizationService.CultureName.GetDescription() + " " + @"\""" + autoRunFile + @"\""" + @""""
            + Environment.NewLine + ";!@InstallEnd@!\\r\\n");

            var zipBat = Path.Combine(tempFolder, "CreatePackage.bat");
            var tempFile = Path.Combine(tempFolder, "output.tmp");
            // copy /b joins stub, config and archive in that order, the layout the 7-Zip SFX stub
            // reads; -ms=off turns off solid compression.
            File.WriteAllText(zipBat, @"7z-32.exe a -r package.7z """ + Path.Combine(sourceLocation, "*.*") + @""" -ms=off" + Environment.NewLine + string.Format(@"copy /b 7zS.sfx+config.txt+package.7z ""{0}""", tempFile));
            Console.WriteLine("Generating sfx");
            var proc = Process.Start(new ProcessStartInfo(zipBat)
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                UseShellExecute = true,
                WorkingDirectory = tempFolder
            });
            proc.PriorityClass = ProcessPriorityClass.BelowNormal;
            // Waiting is required because output.tmp must be finished before it is moved below.
            proc.WaitForExit();

            Console.WriteLine("Cleaning source location");
            Utils.ForceDeleteDirectoryFiles(sourceLocation);

            var dest = Path.GetDirectoryName(outputFileFullName);
            // Every file in the output folder is cleared, not only an older output, so File.Move
            // does not fail on an existing target.
            if (Directory.Exists(dest))
                Utils.ForceCleanDirectoryFiles(dest);
            if (!Directory.Exists(dest))
                Directory.CreateDirectory(dest);
            Console.WriteLine("Moving output file");
            File.Move(tempFile, outputFileFullName);
            Console.WriteLine("Clearing Temp");
            Utils.ForceCleanDirectoryFiles(tempFolder);
            Console.WriteLine("Process Completed");
        }
    }
}
