/*
 * Runs the hotfix host end to end against a seed file and plug-in assemblies built with the tests.
 * The constructor points SYSTEMDRIVE at a fresh temporary folder, removes any HotfixInfo.xml copy
 * from machine isolated storage and serializes a HotfixInfo with five mandatory hotfixes and one
 * release-specific hotfix into the seed path. The single test asks the manager for the eligible
 * hotfixes of a new Tax install and checks which plug-ins were loaded. It then checks the
 * file-streaming operations the manager derives, saves reported properties, reads them back, and
 * checks that repair and no-op activities return null. Dispose deletes the stored copy, the seed
 * and the temporary drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Tests
{
    // HotFixManager reads its metadata once, from %ProgramData%\IsolatedStorage\ELDETEC\Hotfix\HotfixInfo.xml
    // (copied into machine isolated storage on first use). This writes that file, naming the built
    // plug-in assemblies, and gives the plug-ins a system drive for their logs.
    public sealed class HotfixHostTests : IDisposable
    {
        /// <summary>
        /// Static, so every instance writes and deletes the same seed path under
        /// CommonApplicationData.
        /// </summary>
        static readonly string Seed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IsolatedStorage", "ELDETEC", "Hotfix", "HotfixInfo.xml");
        /// <summary>
        /// A 32-hex-digit "N" GUID makes the folder unique to this instance; Dispose deletes it
        /// recursively.
        /// </summary>
        readonly string _drive = Path.Combine(Path.GetTempPath(), "hotfixhost-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// IsProductSpecific is true only when at least one product is given: Fix("MS", type)
        /// targets any product, while Fix("DocPIA", type, "Tax") targets Tax alone. TypeInfo gives
        /// the plug-in's simple assembly name and file location. The file operation names name +
        /// ".exe" under "HotFixes", which is where the expected "HotFixes\DocPIA.exe" comes from.
        /// </summary>
        static Hotfix Fix(string name, Type plugin, params string[] products) => new Hotfix
        {
            Name = name,
            IsProductSpecific = products.Length > 0,
            IntendedProducts = products.ToList(),
            TypeInfo = new TypeInfo { AssemblyName = plugin.Assembly.GetName().Name, Path = plugin.Assembly.Location },
            InputArguments = new Arguments
            {
                SystemComponentInfo = new OSInfo(),
                FileOperation = new FileOperation { FileActionType = FileActionType.ExecuteOnly, FileType = FileType.Executable, RepositoryRelativePath = "HotFixes", Executable = name + ".exe" }
            }
        };

        /// <summary>
        /// Machine and assembly scope, with the evidence of Utility's assembly and Url as the
        /// assembly evidence type, selects the store that Forget clears.
        /// </summary>
        static IsolatedStorageFile Store() => IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly,
            null, null, typeof(Utility).Assembly.Evidence, typeof(Url));

        /// <summary>
        /// GetFileNames is checked first because IsolatedStorageFile.DeleteFile throws when the
        /// file does not exist, so Forget does nothing when no copy is stored.
        /// </summary>
        static void Forget(string name)
        {
            using (var store = Store())
                if (store.GetFileNames(name).Length > 0) store.DeleteFile(name);
        }

        /// <summary>
        /// Order matters: the log folder exists under the redirected drive and the stored copy is
        /// gone before the seed is written, so the next read copies this seed and not one left from
        /// an earlier run.
        /// </summary>
        public HotfixHostTests()
        {
            // Changes SYSTEMDRIVE for this process only; the plug-ins' logs go under
            // temp\IUManager of this folder.
            Environment.SetEnvironmentVariable("SYSTEMDRIVE", _drive);
            Directory.CreateDirectory(Path.Combine(_drive, "temp", "IUManager"));
            Forget("HotfixInfo.xml");
            var info = new HotfixInfo { HotfixVersion = 1 };
            var docPia = Fix("DocPIA", typeof(DocPIAHotfix.DocPIAHotfix), "Tax");
            // DocPIA also carries a Word2010 Office component, which matches the Word2010 entry in
            // the test's context.
            docPia.InputArguments.SystemComponentInfo.SystemComponents.Add(new OfficeSystemInfo { OfficeType = "Word2010" });
            info.MandatoryHotfixes.Add(docPia);
            // Not for Tax, so never loaded (its IsInstalled would share PIAHotfixInfo.xml in machine
            // isolated storage with the plug-in tests).
            info.MandatoryHotfixes.Add(Fix("PIA", typeof(PIAHotfix.PIAHotfix), "Document"));
            // MS and VSTO get no products, so they are not product-specific and apply to Tax as
            // well.
            info.MandatoryHotfixes.Add(Fix("MS", typeof(Melrilix.Pfx.NGDeploy.Shared.MSHotfix.MSHotfix)));
            info.MandatoryHotfixes.Add(Fix("VSTO", typeof(VSTOHotfix.VSTOHotfix)));
            var binary = Fix("Binary", typeof(BinaryHotfix.BinaryHotfix));
            // Binary is system-specific with one file per processor; with the context's processor
            // "64" the streaming list resolves to binary64.exe.
            binary.InputArguments.SystemComponentInfo.IsSystemSpecific = true;
            binary.InputArguments.SystemComponentInfo.SystemComponents.Add(new ProcessorInfo { ProcessorArchitecture = "64", FileName = "binary64.exe" });
            binary.InputArguments.SystemComponentInfo.SystemComponents.Add(new ProcessorInfo { ProcessorArchitecture = "32", FileName = "binary32.exe" });
            info.MandatoryHotfixes.Add(binary);
            // Goes into ReleaseSpecificHotFixes; after it is saved the test finds it once among
            // MandatoryHotfixes.
            info.ReleaseSpecificHotFixes.Add(Fix("Release", typeof(BinaryHotfix.BinaryHotfix)));
            Directory.CreateDirectory(Path.GetDirectoryName(Seed));
            // File.Create overwrites any existing seed, and the seed is written only after every
            // hotfix has been added.
            using (var file = File.Create(Seed)) new XmlSerializer(typeof(HotfixInfo)).Serialize(file, info);
        }

        /// <summary>
        /// Removes the stored copy first, then the seed and the temporary drive, so the next test
        /// starts from its own seed.
        /// </summary>
        public void Dispose()
        {
            Forget("HotfixInfo.xml");
            File.Delete(Seed);
            Directory.Delete(_drive, true);
        }

        /// <summary>
        /// The OS type "Win864Bit" and processor "64" are the values that Binary's entries and the
        /// archive's components are matched against.
        /// </summary>
        static HotfixExecutionContext Context(CurrentActivity activity, params string[] installedProducts) => new HotfixExecutionContext
        {
            CurrentActivity = activity,
            CurrentOSType = "Win864Bit",
            ProcessorArchitecture = "64",
            InstalledProducts = installedProducts.ToList(),
            InstalledOfficeVersions = new Dictionary<OfficeType, bool> { { OfficeType.Word2010, true } }
        };

        [Fact]
        public void TheHostPicksLoadsAndRunsTheEligibleHotfixesAndSavesWhatTheyReport()
        {
            var manager = HotFixManager.GetHotFixManager();
            manager.SetHotfixInfoValidity(false);

            // New install of Tax: the Document hotfix is not for it and is never loaded; the plug-ins
            // of the others are loaded and asked: MS (unsupported OS) and VSTO (no Excel) report
            // themselves installed; DocPIA (no PIA here), Binary and the release's own hotfix remain.
            var eligible = manager.InitiateHotfixExecutionFlow(Context(CurrentActivity.NEWINSTALL, "Tax")).ToList();

            // Sorted because the test does not rely on the order of the eligible list.
            Assert.Equal(new[] { "Binary", "DocPIA", "Release" }, eligible.Select(h => h.Name).OrderBy(n => n));
            var all = manager.HotFixInfo.MandatoryHotfixes;
            // MS and VSTO have plug-ins loaded yet are not eligible; PIA, meant for Document, has
            // no plug-in at all.
            Assert.IsType<Melrilix.Pfx.NGDeploy.Shared.MSHotfix.MSHotfix>(all.Single(h => h.Name == "MS").HotfixProcess);
            Assert.IsType<VSTOHotfix.VSTOHotfix>(all.Single(h => h.Name == "VSTO").HotfixProcess);
            Assert.Null(all.Single(h => h.Name == "PIA").HotfixProcess);
            Assert.IsType<DocPIAHotfix.DocPIAHotfix>(eligible.Single(h => h.Name == "DocPIA").HotfixProcess);
            var binary = eligible.Single(h => h.Name == "Binary");
            // The plug-in holds the very Hotfix instance it was loaded for, not a copy.
            Assert.Same(binary, binary.HotfixProcess.HotfixMetaData);
            Assert.True(binary.HotfixProcess.Execute());
            // The system-specific executable gets an indexed key, "GetFile0", and the file name of
            // the component that matches; DocPIA, which is not system-specific, gets "GetFile" and
            // name + ".exe".
            Assert.Equal(new Dictionary<string, string> { { "GetFile0", Path.Combine("HotFixes", "binary64.exe") } },
                manager.GetHotfixFileStreamingOperationList(binary));
            Assert.Equal(new Dictionary<string, string> { { "GetFile", Path.Combine("HotFixes", "DocPIA.exe") } },
                manager.GetHotfixFileStreamingOperationList(eligible.Single(h => h.Name == "DocPIA")));
            // A system-specific archive that fits both the OS and the processor gives its folder once.
            var archive = Fix("Archive", typeof(BinaryHotfix.BinaryHotfix));
            archive.InputArguments.FileOperation.FileType = FileType.Archive;
            archive.InputArguments.SystemComponentInfo.IsSystemSpecific = true;
            archive.InputArguments.SystemComponentInfo.SystemComponents.Add(new OperatingSystemInfo { OSType = "Win864Bit" });
            archive.InputArguments.SystemComponentInfo.SystemComponents.Add(new ProcessorInfo { ProcessorArchitecture = "64" });
            // For an archive the value is only the repository folder, and it appears once even
            // though two components match.
            Assert.Equal(new Dictionary<string, string> { { "GetArchive", "HotFixes" } }, manager.GetHotfixFileStreamingOperationList(archive));

            // Returns true even though "Nope" names no hotfix; the unknown entry is passed over.
            Assert.True(manager.SaveHotfixInfo(new List<SaveHotfixInfo>
            {
                new SaveHotfixInfo { EligibleHotfixName = "Binary", PropertyToBeSaved = "CurrentExecutionStatus", ValueToBeSaved = "Complete" },
                new SaveHotfixInfo { EligibleHotfixName = "Binary", PropertyToBeSaved = "IsEligible", ValueToBeSaved = "false" },
                new SaveHotfixInfo { EligibleHotfixName = "Nope", PropertyToBeSaved = "IsEligible", ValueToBeSaved = "true" }
            }));

            // Saved to isolated storage and read back (the flow's own eligibility is not kept).
            var saved = manager.HotFixInfo.MandatoryHotfixes.Single(h => h.Name == "Binary");
            Assert.Equal(ExecutionStatus.Complete, saved.CurrentExecutionStatus);
            // The string "false" is stored as the boolean, and Binary then drops out of
            // GetEligibleHotfixes.
            Assert.False(saved.IsEligible);
            Assert.DoesNotContain("Binary", manager.GetEligibleHotfixes().Select(h => h.Name));

            // A release-specific hotfix is saved and read back once, so it can be saved again.
            Assert.True(manager.SaveHotfixInfo(new List<SaveHotfixInfo> { new SaveHotfixInfo { EligibleHotfixName = "Release", PropertyToBeSaved = "CurrentExecutionStatus", ValueToBeSaved = "Complete" } }));
            Assert.Equal(ExecutionStatus.Complete, Assert.Single(manager.HotFixInfo.MandatoryHotfixes, h => h.Name == "Release").CurrentExecutionStatus);

            // Activities that take no hotfix end the flow with no list.
            Assert.Null(manager.InitiateHotfixExecutionFlow(Context(CurrentActivity.REPAIR, "Tax")));
            Assert.Null(manager.InitiateHotfixExecutionFlow(Context(CurrentActivity.NONE, "Tax")));
        }
    }
}
