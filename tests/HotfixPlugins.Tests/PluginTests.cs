/*
 * Tests five hotfix plugins against the shared HotfixEnvironment fixture. Each plugin assembly is
 * loaded the way a host would load it. Installed state is detected from registry keys and from the
 * metadata's InstalledOfficeVersions. Installers that the fixture places in its cache folder are
 * run. Where Execute reads the per-version flags that IsInstalled writes back into the metadata,
 * IsInstalled is called first. Runs are observed through the fixture's msiexec log or through
 * scripts written at the cached installer path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Melrilix.Pfx.NGDeploy.Shared.MSHotfix;
using Microsoft.Win32;
using Xunit;

namespace HotfixPlugins.Tests
{
    /// <summary>
    /// Joins the xunit collection named hotfix, whose shared fixture supplies the HotfixEnvironment
    /// constructor argument. Classes in one collection do not run in parallel with each other,
    /// which matters because they share the registry and the msiexec log.
    /// </summary>
    [Collection("hotfix")]
    public class PluginTests
    {
        readonly HotfixEnvironment _env;
        public PluginTests(HotfixEnvironment env) { _env = env; }

        /// <summary>
        /// Returns every line of the fixture's msiexec log, or none when nothing has written it
        /// yet. Tests take the count first and Skip past it afterwards, so only the runs they cause
        /// are compared.
        /// </summary>
        string[] MsiExecRuns() => File.Exists(_env.MsiExecLog) ? File.ReadAllLines(_env.MsiExecLog) : new string[0];

        [Fact]
        public void EachPluginExposesOneTypeTheHostCanLoad()
        {
            // Each plugin assembly is loaded again from its file location, so the check sees only
            // exported types, as a host scanning that file would.
            foreach (var type in new[] { typeof(DocPIAHotfix.DocPIAHotfix), typeof(MSHotfix), typeof(PIAHotfix.PIAHotfix), typeof(VSTOHotfix.VSTOHotfix), typeof(BinaryHotfix.BinaryHotfix) })
            {
                // A type counts only if it implements IHotfix, has a public parameterless
                // constructor and derives from HotfixBase. Assert.Single then fails on an assembly
                // with none or with two or more such types.
                var loadable = Assembly.LoadFrom(type.Assembly.Location).GetExportedTypes()
                    .Where(t => t.GetInterfaces().Contains(typeof(IHotfix)) && t.GetConstructor(Type.EmptyTypes) != null && t.IsSubclassOf(typeof(HotfixBase)));
                Assert.Equal(type, Assert.Single(loadable));
            }
            // BinaryHotfix.Execute is expected to return true on a new instance that has no
            // metadata assigned.
            Assert.True(new BinaryHotfix.BinaryHotfix().Execute());
        }

        [Fact]
        public void DocPiaIsInstalledMarksOnlyTheWordEntryMissingThePia()
        {
            var hotfix = _env.Metadata("Word2010");
            // Both versions start as true. IsInstalled is expected to return false and to write
            // false back only into the Word entry, leaving the Excel 2007 entry unchanged.
            hotfix.InstalledOfficeVersions = new Dictionary<OfficeType, bool> { { OfficeType.Excel2007, true }, { OfficeType.Word2010, true } };

            Assert.False(new DocPIAHotfix.DocPIAHotfix { HotfixMetaData = hotfix }.IsInstalled());
            Assert.True(hotfix.InstalledOfficeVersions[OfficeType.Excel2007]);
            Assert.False(hotfix.InstalledOfficeVersions[OfficeType.Word2010]);
        }

        [Fact]
        public void TheDetectorNamesWordAndExcelSoDocPiaAndVstoSeeThem()
        {
            // Office 2010 for this user, with Word and Excel, and neither the Word PIA nor the 32-bit add-in runtime.
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\14.0").Close();
            // Writes an InstallRoot Path value under the machine-wide Office 14.0 key for both
            // applications, which is what Utility.GetInstalledMsOffice is expected to pick up.
            foreach (var application in new[] { "Word", "Excel" })
                using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\14.0\" + application + @"\InstallRoot"))
                    key.SetValue("Path", @"C:\Office14\");
            var hotfix = _env.Metadata("Word2010");
            hotfix.ProcessorArchitecture = "32";
            // The detector's result replaces the dictionary, so both plugins below see exactly
            // what detection found.
            hotfix.InstalledOfficeVersions = Utility.GetInstalledMsOffice();

            // Key order is part of the assertion: the suite entry first, then Word, then
            // EXCEL2010.
            Assert.Equal(new[] { OfficeType.Office2010, OfficeType.Word2010, OfficeType.EXCEL2010 }, hotfix.InstalledOfficeVersions.Keys.ToArray());
            Assert.False(new DocPIAHotfix.DocPIAHotfix { HotfixMetaData = hotfix }.IsInstalled());
            Assert.False(hotfix.InstalledOfficeVersions[OfficeType.Word2010]);
            // The same metadata, already updated by DocPIAHotfix, is handed to VSTOHotfix, which
            // is expected to report not installed.
            Assert.False(new VSTOHotfix.VSTOHotfix { HotfixMetaData = hotfix }.IsInstalled());
        }

        [Fact]
        public void DocPiaExecuteRunsTheMsiOnceForWord()
        {
            // The metadata lists an Excel 2007 and a Word 2013 entry. Exactly one new msiexec line
            // is expected, so only one package run results.
            var hotfix = _env.Metadata("Excel2007", "Word2013");
            var before = MsiExecRuns().Length;

            Assert.True(new DocPIAHotfix.DocPIAHotfix { HotfixMetaData = hotfix }.Execute());

            // The whole argument string is compared: install the cached package quietly and
            // without restart.
            Assert.Equal("/i " + Path.Combine(_env.Cache, "o2010pia2007.msi") + " /qn /norestart", MsiExecRuns().Skip(before).Single());
            Assert.Equal(0, hotfix.InputArguments.ExecutionInfo.ExitCode);
            Assert.True(hotfix.InputArguments.ExecutionInfo.Status);
            // Even after a successful run, with exit code 0 and Status true, the plugin leaves the
            // status at ExecutionInProgress.
            Assert.Equal(ExecutionStatus.ExecutionInProgress, hotfix.CurrentExecutionStatus);
        }

        [Fact]
        public void PiaIsInstalledRecordsEachVersionAndExecuteFailsWhenAnyPackageFails()
        {
            var hotfix = _env.Metadata();
            // Other is included to show that IsInstalled leaves an entry it has no package for at
            // its given value.
            hotfix.InstalledOfficeVersions = new Dictionary<OfficeType, bool> { { OfficeType.Office2007, true }, { OfficeType.Office2010, true }, { OfficeType.Other, true } };
            var plugin = new PIAHotfix.PIAHotfix { HotfixMetaData = hotfix };

            Assert.False(plugin.IsInstalled());
            Assert.False(hotfix.InstalledOfficeVersions[OfficeType.Office2007]);
            Assert.False(hotfix.InstalledOfficeVersions[OfficeType.Office2010]);
            Assert.True(hotfix.InstalledOfficeVersions[OfficeType.Other]);

            // Execute reads back what IsInstalled stored: the 2007 package fails, the 2010 one succeeds.
            var before = MsiExecRuns().Length;
            // One failing package makes Execute return false, yet both packages still run, in
            // dictionary order: 2007 first, then 2010.
            Assert.False(plugin.Execute());
            var runs = MsiExecRuns().Skip(before).ToArray();
            Assert.Equal(2, runs.Length);
            Assert.Contains("O2007PIA.msi", runs[0]);
            Assert.Contains("O2010PIA.msi", runs[1]);
            // After this partial failure the status is Executing rather than an error status.
            Assert.Equal(ExecutionStatus.Executing, hotfix.CurrentExecutionStatus);
        }

        [Fact]
        public void MsHotfixOn64BitSaasClientChecksTheX64Key()
        {
            // The same update key path is written first under the plain SOFTWARE hive and then
            // under Wow6432Node.
            const string key = @"Microsoft\Updates\Microsoft .NET Framework 4 Client Profile\KB2328606";
            var plugin = new MSHotfix { HotfixMetaData = new Hotfix { CurrentOSType = "Win764bit" } };

            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + key).Close();
            // With CurrentOSType Win764bit, the key under plain SOFTWARE alone is not enough;
            // IsInstalled turns true only once the Wow6432Node copy exists.
            Assert.False(plugin.IsInstalled());
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\" + key).Close();
            Assert.True(plugin.IsInstalled());
        }

        [Fact]
        public void InstalledDotNetVersionsReadsTheInstalledNdpKeys()
        {
            const string ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";
            // v4\Full with Install 1 yields its Version value, 4.5.51209. v3.5 with Install 1 and
            // no Version yields 3.5, taken from the key name. v2.0.50727 with Install 0 is left
            // out.
            using (var key = Registry.LocalMachine.CreateSubKey(ndp + @"v4\Full")) { key.SetValue("Install", 1); key.SetValue("Version", "4.5.51209"); }
            using (var key = Registry.LocalMachine.CreateSubKey(ndp + "v3.5")) key.SetValue("Install", 1);
            using (var key = Registry.LocalMachine.CreateSubKey(ndp + "v2.0.50727")) key.SetValue("Install", 0);

            var versions = MSHotfix.InstalledDotNetVersions();

            // The result is sorted before comparing, so the order InstalledDotNetVersions returns
            // in is not tested.
            Assert.Equal(new[] { new Version(3, 5), new Version(4, 5, 51209) }, versions.OrderBy(v => v));
        }

        [Fact]
        public void MsHotfixExecuteRunsTheInstallerFromTheCache()
        {
            // Without WMI the architecture reads as 64.
            var exe = Path.Combine(_env.Cache, "NDP40-KB2328606-x64.exe");
            var hotfix = _env.Metadata();
            var plugin = new MSHotfix { HotfixMetaData = hotfix };

            // No installer exists in the cache yet, so Execute fails with exit code 1 and
            // ErrorInExecution.
            Assert.False(plugin.Execute());
            Assert.Equal(1, hotfix.InputArguments.ExecutionInfo.ExitCode);
            Assert.Equal(ExecutionStatus.ErrorInExecution, hotfix.CurrentExecutionStatus);

            // Writes a shell script at the installer path that exits with 2 unless its arguments
            // are exactly /quiet /norestart, so success also proves those arguments were passed.
            HotfixEnvironment.Script(exe, "[ \"$*\" = '/quiet /norestart' ] || exit 2");
            try
            {
                Assert.True(plugin.Execute());
                Assert.Equal(0, hotfix.InputArguments.ExecutionInfo.ExitCode);
                Assert.Equal(ExecutionStatus.AllServicesExecuted, hotfix.CurrentExecutionStatus);
            }
            finally { File.Delete(exe); }
        }

        [Fact]
        public void VstoIsInstalledNeedsARuntimeNewerThanTheBaseVersion()
        {
            // This collection initializer adds to the dictionary that the Hotfix object already
            // holds, rather than assigning a new one.
            var hotfix = new Hotfix { ProcessorArchitecture = "64", InstalledOfficeVersions = { { OfficeType.EXCEL2010, true } } };
            var plugin = new VSTOHotfix.VSTOHotfix { HotfixMetaData = hotfix };

            // With architecture 64 the runtime version is read from the Wow6432Node v4R key. The
            // base 10.0.30319 is not accepted, while the newer 10.0.50903 is.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\VSTO Runtime Setup\v4R"))
            {
                key.SetValue("Version", "10.0.30319");
                Assert.False(plugin.IsInstalled());
                key.SetValue("Version", "10.0.50903");
                Assert.True(plugin.IsInstalled());
            }
            // With only Office2010 listed and architecture 32, the plugin reports installed while
            // the key still holds 10.0.50903.
            hotfix.InstalledOfficeVersions = new Dictionary<OfficeType, bool> { { OfficeType.Office2010, true } };
            hotfix.ProcessorArchitecture = "32";
            Assert.True(plugin.IsInstalled());
        }

        [Fact]
        public void VstoExecuteRunsTheInstallerWithItsLogBesideIt()
        {
            var hotfix = _env.Metadata();
            hotfix.ProcessorArchitecture = "32";
            var plugin = new VSTOHotfix.VSTOHotfix { HotfixMetaData = hotfix };

            // With no ProcessorInfo in SystemComponentInfo, Execute fails and sets status Failure.
            Assert.False(plugin.Execute());
            Assert.Equal(ExecutionStatus.Failure, hotfix.CurrentExecutionStatus);

            // A 32-bit ProcessorInfo makes Execute use vstor40_x86.exe from the cache.
            hotfix.InputArguments.SystemComponentInfo.SystemComponents.Add(new ProcessorInfo { ProcessorArchitecture = "32" });
            var exe = Path.Combine(_env.Cache, "vstor40_x86.exe");
            var args = Path.Combine(_env.Root, "vsto.args");
            // The script writes each argument followed by a bar into vsto.args, so the assertion
            // sees the exact list: /q, /l and the log path in the cache.
            HotfixEnvironment.Script(exe, "printf '%s|' \"$@\" > '" + args + "'");
            try
            {
                Assert.True(plugin.Execute());
                Assert.Equal("/q|/l|" + Path.Combine(_env.Cache, "VSTO4Hotfix.log") + "|", File.ReadAllText(args));
                // A successful run leaves the status at Running.
                Assert.Equal(ExecutionStatus.Running, hotfix.CurrentExecutionStatus);
            }
            finally { File.Delete(exe); }
        }
    }
}
