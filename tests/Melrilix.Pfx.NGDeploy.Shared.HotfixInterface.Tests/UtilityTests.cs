/*
 * Tests Utility's XML persistence, native queries and environment detection in HotfixInterface,
 * and HotfixBase's choice of working directory. Deserialize takes a store name and a file path:
 * with no stored copy it reads the file and saves it under that name in the assembly's machine
 * isolated storage. Later reads and Serialize use that stored copy. XML with an attribute or
 * element the model lacks throws and stores nothing. HotfixBaseTests reaches the protected
 * GetCurrentDirectory through a small subclass.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using Xunit;

namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets a fresh store name and temp file,
    /// both removed in Dispose.
    /// </summary>
    public class UtilityTests : IDisposable
    {
        /// <summary>
        /// Two system components of different element types check that each maps to its own class,
        /// OfficeSystemInfo and ProcessorInfo.
        /// </summary>
        const string Xml = @"<HotfixInfo HotfixVersion='7'>
  <ReleaseSpecificHotFixes />
  <MandatoryHotfixes>
    <Hotfix IsExecuted='false' CurrentExecutionStatus='ErrorInExecution' IsProductSpecific='true' IsPartOfProductInstall='false' IsEligible='true' Name='PIAHotfix'>
      <IntendedProducts><Product>Tax</Product></IntendedProducts>
      <InputArguments>
        <SystemComponentInfo IsSystemSpecific='true'>
          <SupportedSystemComponents>
            <OfficeSystemInfo FileName='O2010PIA.msi' Type='OfficeSystemInfo' OfficeType='Office2010' />
            <ProcessorInfo FileName='x64.exe' Type='ProcessorInfo' ProcessorArchitecture='64' />
          </SupportedSystemComponents>
        </SystemComponentInfo>
        <DownloadRootLocation>C:\Cache</DownloadRootLocation>
        <FileOperation RelativeCopyPath='Fix' Executable='O2010PIA.msi' RepositoryRelativePath='Hotfix' FileType='Archive' FileActionType='CopyAndExecute' />
      </InputArguments>
      <TypeInfo AssemblyName='PIAHotfix' Path='PIAHotfix.dll' />
    </Hotfix>
  </MandatoryHotfixes>
</HotfixInfo>";

        /// <summary>
        /// A unique store name keeps tests from reading each other's stored copy.
        /// </summary>
        readonly string _name = "HotfixInfo" + Guid.NewGuid().ToString("N") + ".xml";
        /// <summary>
        /// GetTempFileName creates an empty file at once.
        /// </summary>
        readonly string _file = Path.GetTempFileName();

        // The machine store of the HotfixInterface assembly, the one Utility writes to.
        static IsolatedStorageFile Store() => IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly,
            null, null, typeof(Utility).Assembly.Evidence, typeof(Url));

        /// <summary>
        /// The store entry is deleted only if present, because the rejecting tests leave none.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_file);
            using (var store = Store())
                if (store.GetFileNames(_name).Length > 0) store.DeleteFile(_name);
        }

        [Fact]
        public void DeserializeSeedsTheStoreFromTheFileThenReadsTheStore()
        {
            File.WriteAllText(_file, Xml);

            // The store has nothing under _name yet, so this read comes from the file and seeds
            // the store.
            var info = Utility.Deserialize<HotfixInfo>(_name, _file);

            Assert.Equal(7, info.HotfixVersion);
            var hotfix = info.MandatoryHotfixes.Single();
            Assert.Equal("PIAHotfix", hotfix.Name);
            Assert.Equal(ExecutionStatus.ErrorInExecution, hotfix.CurrentExecutionStatus);
            Assert.Equal(new[] { "Tax" }, hotfix.IntendedProducts);
            Assert.Equal("Office2010", Assert.IsType<OfficeSystemInfo>(hotfix.InputArguments.SystemComponentInfo.SystemComponents[0]).OfficeType);
            Assert.Equal("64", Assert.IsType<ProcessorInfo>(hotfix.InputArguments.SystemComponentInfo.SystemComponents[1]).ProcessorArchitecture);
            Assert.Equal(FileType.Archive, hotfix.InputArguments.FileOperation.FileType);
            Assert.Equal("PIAHotfix.dll", hotfix.TypeInfo.Path);

            // Later reads come from the store, not from the file.
            File.Delete(_file);
            // After the file is deleted, the second Deserialize can only succeed from the store.
            // It shows the edits and both system components round-trip through Serialize.
            hotfix.IsExecuted = true;
            hotfix.CurrentExecutionStatus = ExecutionStatus.AllServicesExecuted;
            Utility.Serialize(_name, info);
            var again = Utility.Deserialize<HotfixInfo>(_name, _file).MandatoryHotfixes.Single();
            Assert.True(again.IsExecuted);
            Assert.Equal(ExecutionStatus.AllServicesExecuted, again.CurrentExecutionStatus);
            Assert.Equal(2, again.InputArguments.SystemComponentInfo.SystemComponents.Count);
        }

        [Theory]
        [InlineData("<HotfixInfo HotfixVersion='1' Extra='x' />", "Extra='x'")]
        [InlineData("<HotfixInfo><Extra>x</Extra></HotfixInfo>", "Unknown Node: Extra")]
        public void DeserializeRejectsWhatTheModelDoesNotKnow(string xml, string cause)
        {
            File.WriteAllText(_file, xml);

            // Assert.Throws requires the exact type Exception, not a subclass. The cause text is
            // searched in ToString so inner exceptions count.
            var ex = Assert.Throws<Exception>(() => Utility.Deserialize<HotfixInfo>(_name, _file));

            Assert.Contains(cause, ex.ToString());
            // A rejected file is not saved, so a later read would try the file again.
            Assert.Empty(Store().GetFileNames(_name));
        }

        [Fact]
        public void NativeQueriesAreSkippedOutsideTheProductProcesses()
        {
            // In this process MSIProductState answers INSTALLSTATE_UNKNOWN and
            // ManagedFormatMessage returns 0.
            Assert.Equal(Utility.INSTALLSTATE.INSTALLSTATE_UNKNOWN, Utility.MSIProductState("{90140000-1105-0000-0000-0000000FF1CE}"));
            Assert.Equal(0, Utility.ManagedFormatMessage(IntPtr.Zero, 3010, 0, new System.Text.StringBuilder(16), 16, IntPtr.Zero));
        }

        [Fact]
        public void DetectionFallsBackWhenWmiCannotBeQueried()
        {
            // Here GetOSType gives Other and GetProcessorArchitecture gives "64".
            Assert.Equal(OSType.Other, Utility.GetOSType());
            Assert.Equal("64", Utility.GetProcessorArchitecture());
        }
    }

    public class HotfixBaseTests
    {
        /// <summary>
        /// Execute is abstract in HotfixBase, so it is trivially overridden; Directory exposes the
        /// protected GetCurrentDirectory.
        /// </summary>
        class Probe : HotfixBase
        {
            public override bool Execute() => true;
            public string Directory => GetCurrentDirectory();
        }

        /// <summary>
        /// Builds a hotfix already marked executed, with distinct install and download roots and
        /// RelativeCopyPath "Fix", so each result shows which root was chosen.
        /// </summary>
        static Probe With(FileActionType action) => new Probe
        {
            HotfixMetaData = new Hotfix
            {
                IsExecuted = true,
                InputArguments = new Arguments
                {
                    InstallLocation = "install",
                    DownloadRootLocation = "download",
                    FileOperation = new FileOperation { FileActionType = action, RelativeCopyPath = "Fix" }
                }
            }
        };

        [Fact]
        public void CurrentDirectoryFollowsTheFileActionType()
        {
            // ExecuteOnly gives the download root, CopyAndExecute gives install\Fix, and Copy
            // gives an empty string. IsInstalled is true for None on an executed hotfix.
            Assert.Equal("download", With(FileActionType.ExecuteOnly).Directory);
            Assert.Equal(Path.Combine("install", "Fix"), With(FileActionType.CopyAndExecute).Directory);
            Assert.Equal(string.Empty, With(FileActionType.Copy).Directory);
            Assert.True(With(FileActionType.None).IsInstalled());
        }
    }
}
