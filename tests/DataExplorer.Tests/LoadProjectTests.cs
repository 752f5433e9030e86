/*
 * Tests for the project-loading data context, each inside a Project that its using block disposes.
 * One test checks the browsing list, where subfolders come before projects and each project shows
 * its recorder's serial. The other walks CheckLicense through a file that is not a meter's, one
 * with no log data, and one whose log names a device without a licence. It ends with the online
 * check, which also refuses.
 */
using System.IO;
using System.Linq;
using DataExplorer;
using DataExplorer.Licensing;
using Xunit;

public class LoadProjectTests
{
	[Fact]
	public void BrowsingListsFoldersThenProjectsWithTheirRecorder()
	{
		using (var project = new Project())
		{
			Directory.CreateDirectory(Path.Combine(project.Folder, "archive"));
			// A project's own folder is not listed beside it.
			Directory.CreateDirectory(Path.Combine(project.Folder, "SITE"));
			var context = new LoadProjectDataContext { Folder = project.Folder };
			// Waiting on RefreshProjectsAsync makes the list complete before the asserts. The SITE
			// folder matches the project's own name regardless of case, so it is left out.
			context.RefreshProjectsAsync(true).Wait();

			Assert.Equal(new[] { "archive", "site.xldb" }, context.Projects.Select(p => p.FileSystemInfo.Name));
			Assert.Equal("A2A-00000-E0", context.Projects[1].SN);
		}
	}

	[Fact]
	public void ImportIsRefusedWithoutALicence()
	{
		using (var project = new Project())
		{
			var context = new LoadProjectDataContext { Folder = project.Folder };
			var measurement = Path.Combine(project.Folder, "meter.xl2");
			File.WriteAllText(measurement, "not a measurement");
			Assert.Equal(SlmFile.LicenseStatus.NotASoundLevelMeter, context.CheckLicense(measurement, true));

			// Copying the project file over the measurement gives a file that is accepted as a
			// meter's but holds no log data.
			File.Copy(project.File, measurement, true);
			Assert.Equal(SlmFile.LicenseStatus.NoLogData, context.CheckLicense(measurement, true));

			// A meter_00.txt log beside the measurement supplies the device line. The check then
			// reaches the licence step, and GetInstrumentName returns the text after "Device: ".
			File.WriteAllLines(Path.Combine(project.Folder, "meter_00.txt"), new[] { "Device: XL2 A2A-00000-E0", "End: 2024-03-04 11:00:00" });
			Assert.Equal(SlmFile.LicenseStatus.NotLicensed, context.CheckLicense(measurement, true));
			Assert.Equal("XL2 A2A-00000-E0", context.GetInstrumentName());
			// The licence server refuses, so the import stops before parsing.
			Assert.Equal(SlmFile.LicenseStatus.NotLicensed, context.CheckLicenseOnlineAsync().Result);
		}
	}
}
