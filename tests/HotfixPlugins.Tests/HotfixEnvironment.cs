using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Xunit;

namespace HotfixPlugins.Tests
{
    // One temporary machine for the plug-ins: Mono's HKLM, %SystemDrive% (logs and the msiexec the
    // plug-ins start) and a cache folder, all under one folder that is removed afterwards.
    public sealed class HotfixEnvironment : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "hotfix-" + Guid.NewGuid().ToString("N"));
        public string Cache => Path.Combine(Root, "cache");
        public string MsiExecLog => Path.Combine(Root, "msiexec.log");

        public HotfixEnvironment()
        {
            Directory.CreateDirectory(Cache);
            // Mono reads MONO_REGISTRY_PATH when the registry is first used.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            var drive = Path.Combine(Root, "drive");
            Environment.SetEnvironmentVariable("SYSTEMDRIVE", drive);
            Environment.SetEnvironmentVariable("SystemDrive", drive);
            // The log folder that a Windows machine has (used where MONO_IOMAP maps backslashes).
            Directory.CreateDirectory(Path.Combine(drive, "temp", "IUManager"));
            // The msiexec the plug-ins start (Mono turns the backslashes round): it fails the 2007
            // Outlook PIA and installs the rest.
            Script(Path.Combine(drive, "Windows", "System32", "MsiExec.exe"),
                "echo \"$*\" >> '" + MsiExecLog + "'\ncase \"$*\" in *O2007PIA*) exit 1603;; esac");
        }

        public static void Script(string path, string body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        public Hotfix Metadata(params string[] officeComponents)
        {
            var hotfix = new Hotfix
            {
                InputArguments = new Arguments
                {
                    SystemComponentInfo = new OSInfo(),
                    DownloadRootLocation = Cache,
                    FileOperation = new FileOperation { FileActionType = FileActionType.ExecuteOnly }
                }
            };
            foreach (var office in officeComponents)
                hotfix.InputArguments.SystemComponentInfo.SystemComponents.Add(new OfficeSystemInfo { OfficeType = office });
            return hotfix;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
            using (var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly,
                null, null, typeof(Utility).Assembly.Evidence, typeof(Url)))
                if (store.GetFileNames("PIAHotfixInfo.xml").Length > 0) store.DeleteFile("PIAHotfixInfo.xml");
        }
    }

    [CollectionDefinition("hotfix")]
    public class HotfixCollection : ICollectionFixture<HotfixEnvironment> { }
}
