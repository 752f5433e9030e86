/*
 * End-to-end tests of DacrReport.Generate. Each test builds panel files in memory, runs the report
 * into a fresh temporary folder, and checks the returned result, which workbook files exist and
 * what their sheets hold, read back with ClosedXML. The folder is made in the constructor and
 * deleted with its contents in Dispose, and xUnit makes a new instance for each test, so every
 * test starts with an empty folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;
using Xunit;

namespace Fenrevel.DacrReport.Tests
{
    public class DacrReportTests : IDisposable
    {
        /// <summary>
        /// A unique folder name for each instance keeps tests from seeing each other's workbooks.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dacr-" + Guid.NewGuid().ToString("N"));

        public DacrReportTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Without a separate host stream, the panel file is also passed as its own host file.
        /// Workbook names come from the name site.cfg, as the paths checked below show.
        /// </summary>
        private DacrReportResult Generate(MemoryStream file, MemoryStream host = null)
        {
            return new DacrReport().Generate(host ?? file, file, Path.Combine(_dir, "site.cfg"), _dir, false);
        }

        [Fact]
        public void SinglePanelGetsAWorkbookWithItsContactIdAndSiaSheets()
        {
            var panel = Panels.Panel(1);
            var dialer = panel.AddDialer(DialerTargetFlags.ReportByPoint);
            // Table 1 adds a second account that reports by zone in SIA, so the workbook gets a
            // second sheet beside the Contact ID by point sheet from table 0.
            dialer.DialerTables[1].Flags = DialerTableEntryFlags.TablePresent | DialerTableEntryFlags.ReportingEnabled;
            dialer.DialerTables[1].PrimaryTarget.PhoneNumber = "5550142";
            dialer.DialerTables[1].PrimaryTarget.PrimaryReportAccountId = "77";
            dialer.DialerTables[1].PrimaryTarget.Flags = DialerTargetFlags.ReportByZone | DialerTargetFlags.Sia;

            Assert.Equal(DacrReportResult.NoError, Generate(Panels.Write(panel)));

            var path = Path.Combine(_dir, "site DACR Report.xlsx");
            using (var workbook = new XLWorkbook(path))
            {
                Assert.Equal(new[] { "ContactID by Point", "SIA by Zone" }, workbook.Worksheets.Select(w => w.Name.Trim()));
                var cid = workbook.Worksheet(1);
                // Row 1 and row 4 come from the job details and the application name that
                // Panels.Panel sets.
                Assert.Equal("Job Name", cid.Cell(1, 1).GetString());
                Assert.Equal("Harbour Tower", cid.Cell(1, 2).GetString());
                Assert.Equal("PFC4064", cid.Cell(4, 2).GetString());
                Assert.Equal("Central Station (Contact ID) Reporting Info", cid.Cell(5, 1).GetString());
                // The point name and zone name of the default panel must reach the sheets.
                Assert.Contains(cid.CellsUsed(), c => c.GetString() == "Lobby pull station");
                var sia = workbook.Worksheet(2);
                Assert.Equal("Central Station (SIA) Reporting Info", sia.Cell(5, 1).GetString());
                Assert.Contains(sia.CellsUsed(), c => c.GetString() == "Lobby");
            }
        }

        [Fact]
        public void Mc1000ClientReportsThroughTheAccountsOfItsHostFile()
        {
            var client = Panels.Panel(2);
            client.Device<Mc1000Client>(FlashDataType.Mc1000ClientSide, PLinkDeviceType.Mc1000ClientSide, 3);
            var host = Panels.Panel(1);
            // The client file has no dialer of its own, so its sheet is named after the host's
            // report-by-panel account.
            host.AddDialer(DialerTargetFlags.ReportByPanel);

            Assert.Equal(DacrReportResult.NoError, Generate(Panels.Write(client), Panels.Write(host)));

            using (var workbook = new XLWorkbook(Path.Combine(_dir, "site DACR Report.xlsx")))
                Assert.Equal("ContactID by Panel", workbook.Worksheet(1).Name);
        }

        [Fact]
        public void NetworkPanelsGetOneWorkbookEachThroughTheReportingPanel()
        {
            var reporting = Panels.Panel(1);
            reporting.AddDialer(DialerTargetFlags.ReportByZone);
            // Table 0 of the reporting panel also reports for panel 2 (bit 1).
            reporting.Record<NetworkDialerPanels>(FlashDataType.DialerAccountPanelMask).Panels[0].PanelAssignments = new byte[32];
            // GetStruct returns the record just added by Record, so this sets bit 1 of that same
            // mask.
            reporting.GetStruct<NetworkDialerPanels>().Panels[0].PanelAssignments[0] = 0x02;
            var other = Panels.Panel(2);
            var quiet = Panels.Panel(3);

            // Panel 3 has no dialer and no table reports for it, so the result is NotAllAccounts
            // and it gets no workbook. Panels 1 and 2 each get one, named with a three-digit panel
            // id.
            Assert.Equal(DacrReportResult.NotAllAccounts, Generate(Panels.Write(reporting, other, quiet)));

            Assert.True(File.Exists(Path.Combine(_dir, "site DACR Report for Network Panel 001.xlsx")));
            Assert.True(File.Exists(Path.Combine(_dir, "site DACR Report for Network Panel 002.xlsx")));
            Assert.False(File.Exists(Path.Combine(_dir, "site DACR Report for Network Panel 003.xlsx")));
            using (var workbook = new XLWorkbook(Path.Combine(_dir, "site DACR Report for Network Panel 002.xlsx")))
                Assert.Equal("ContactID by Zone Multiple", workbook.Worksheet(1).Name);
        }

        [Fact]
        public void PanelWithoutReportingAccountsGivesNoAccountsAndNoWorkbook()
        {
            var panel = Panels.Panel(1);
            // A table with a number but no account id reports nothing.
            panel.AddDialer(DialerTargetFlags.ReportByPoint).DialerTables[0].PrimaryTarget.PrimaryReportAccountId = string.Empty;

            // With no usable account anywhere, the result is NoAccounts and no file is written.
            Assert.Equal(DacrReportResult.NoAccounts, Generate(Panels.Write(panel)));
            Assert.Empty(Directory.GetFiles(_dir));
        }

        [Fact]
        public void DamagedFileGivesBadFile()
        {
            var panel = Panels.Panel(1);
            panel.AddDialer(DialerTargetFlags.ReportByPoint);
            var bytes = Panels.Write(panel).ToArray();
            // Damage the application name: the panel model can no longer be told.
            var renamed = (byte[])bytes.Clone();
            // The byte is changed in a copy, so the other damaged inputs below are still cut from
            // the intact bytes.
            renamed[4 + (int)StructureSize.FlashHeader] = (byte)'X';

            // Also a file cut short, a file that is no panel file and an empty file.
            foreach (var damaged in new[] { renamed, bytes.Take(bytes.Length / 2).ToArray(), Encoding.ASCII.GetBytes("Not a panel file"), new byte[0] })
            {
                // Each input gets its own stream. None may leave a workbook behind or pass the
                // MC1000 host check.
                Assert.Equal(DacrReportResult.BadFile, Generate(new MemoryStream(damaged)));
                Assert.False(DacrReport.IsMc1000HostWithReporting(new MemoryStream(damaged)));
            }
            Assert.Empty(Directory.GetFiles(_dir));
        }

        [Fact]
        public void EachPanelTypeGroupGetsItsReport()
        {
            // One model for each group the report's panel-type switches tell apart (PFC4064, the default, above).
            foreach (var model in new[] { "IPX4000", "IPA60", "ARC100" })
            {
                var panel = Panels.Panel(1, model + " v2.0");
                panel.AddDialer(DialerTargetFlags.ReportByPanel);
                // Each model must still produce a workbook and return NoError.
                Assert.Equal(DacrReportResult.NoError, Generate(Panels.Write(panel)));
            }
            Assert.Equal(3, Directory.GetFiles(_dir, "*.xlsx").Length);
        }
    }
}
