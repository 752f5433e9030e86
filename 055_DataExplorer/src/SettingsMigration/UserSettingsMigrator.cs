/*
 * Copies user.config from the newest earlier-version settings folder into a same-named subfolder
 * of the current app settings folder, but only while that folder has no version subfolders. The
 * config file's directory is the version folder, its parent is targetFolder, and the grandparent
 * is searched. Any exception silently ends the attempt.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DataExplorer.SettingsMigration
{
    static class UserSettingsMigrator
    {
        internal static void MigrateFromPreviousVersion()
        {
            DirectoryInfo? targetFolder = new FileInfo(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath).Directory?.Parent;
            // && binds first: return if there is no folder or it already has subfolders; a missing
            // folder continues and is created below.
            if (targetFolder == null || targetFolder.Exists && targetFolder.GetDirectories().Any())
                return;
            try
            {
                //probably migration might be needed
                DirectoryInfo? oldVersionFolder = FindPreviousVersionFolder(targetFolder.Parent); //should be there settings for previous version
                if (oldVersionFolder == null)
                    return;
                Directory.CreateDirectory(Path.Combine(targetFolder.FullName, oldVersionFolder.Name));
                System.IO.File.Copy(Path.Combine(oldVersionFolder.FullName, "user.config"), Path.Combine(targetFolder.FullName, oldVersionFolder.Name, "user.config"));
            }
            catch (Exception)
            {
            }
        }

        private static DirectoryInfo? FindPreviousVersionFolder(DirectoryInfo subfolderLevel)
        {
            Version? newestVersion = new Version();
            DirectoryInfo? newestDir = null;

            var executingAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            foreach (var versionDirectory in subfolderLevel.GetDirectories("*DataExplorer*").SelectMany(x => x.GetDirectories()))
            {
                // A folder name that is not a version throws here, ending the search through the
                // caller's catch.
                Version v = new(versionDirectory.Name);
                // With 1.2, 1.5 and 2.0 present while 2.0 runs, 1.5 is chosen.
                if (v > newestVersion && v < executingAssemblyVersion)
                {
                    newestVersion = v;
                    newestDir = versionDirectory;
                }
            }

            return newestDir;
        }
    }
}
