/*
 * Drives RallaVel's panel configuration model end to end. It opens and saves single-panel and
 * network files, checks audits that stop an invalid save, creates DACR report workbooks from saved
 * panels, makes and converts panels of each enabled model, and checks how registration codes group
 * models. The constructor runs Panels.Start before every test so App.Current holds a fresh model
 * table, and Panels supplies the synthetic images, reads, writes and temp files. Many tests save,
 * reopen and save again, then compare the bytes to check that a saved file is stable.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Fenrevel.Panels.Configuration.PanelFlash;
using Fenrevel.DacrReport;
using RallaVel;
using Xunit;

namespace RallaVel.Tests
{
    /// <summary>
    /// xUnit runs test classes in the same collection one after another, which keeps these tests
    /// from overlapping LicenceTests while the application-wide statics are being replaced.
    /// </summary>
    [Collection("RallaVel")]
    public class ConfigurationTests
    {
        public ConfigurationTests()
        {
            // xUnit creates this class again for each test, so every test starts with a newly
            // built App.
            Panels.Start();
        }

        [Fact]
        public void OpenAndSaveAPanelFile()
        {
            // Panel 1 defaults to the application name "PFC4064 V5.00", which the read turns into
            // the PFC4064 model checked below.
            var image = Panels.Image(Panels.Panel(1));
            var path = Panels.TempFile(image);
            var panel = new PDOPanel();
            panel.ReadFromFile(path);

            Assert.Equal(ModelNumbers.PFC4064, panel.ModelNumber);
            Assert.Equal("Panel 1", panel.PDOflash_system_options.panel_name);
            // Single throws if the pull station is missing or duplicated, so this also checks that
            // the point list is built one-for-one from the DRV-50 record.
            var point = panel.PointData.Single(p => p.Name == "Lobby pull station");
            Assert.Equal("Lobby", point.Zones.Single().name);

            // Saved, the file gains the e-mail reminder and smoke control records and a compacted
            // zone pool; saved again, it stays the same.
            panel.WriteToFile(path, false);
            // These bytes from the first save are the reference that a save of the reopened panel
            // must match exactly.
            var saved = File.ReadAllBytes(path);
            var reopened = new PDOPanel();
            reopened.ReadFromFile(path);
            Assert.Equal("Lobby", reopened.PointData.Single(p => p.Name == "Lobby pull station").Zones.Single().name);
            Assert.Equal(saved, Panels.Write(reopened));
            File.Delete(path);
        }

        [Fact]
        public void APanelOfAModelThatIsNotRegisteredIsNotOpened()
        {
            // The application name names a model that Start leaves out of the enabled set, so
            // reading the image throws, and the message names the model.
            var image = Panels.Image(Panels.Panel(1, "IPA100 V1.00"));
            var ex = Assert.Throws<InvalidOperationException>(() => Panels.Read(image));
            Assert.Contains("IPA100", ex.Message);
        }

        [Fact]
        public void OpenEditAndSaveANetworkFile()
        {
            // Both panel images carry a network definition record and are packed into one file.
            var path = Panels.TempFile(Panels.Image(Panels.Panel(1, network: true), Panels.Panel(2, network: true)));
            var network = new NetworkSetupViewModel();
            network.ReadFromFile(path);
            Assert.Equal(new[] { 1, 2 }, network.PanelList.Select(p => p.PanelNumber));
            // UpdateLastSavedCopy takes the baseline that IsByteArrayEqual compares against, so
            // the two edits below make the comparison false.
            network.UpdateLastSavedCopy();

            network.NetworkId = 7;
            network.PanelList[1].NetworkPanelName = "East wing";
            Assert.False(network.IsByteArrayEqual());
            network.SaveToFile(path, () => true);

            var parsed = NetworkFileHelper.ParseNetworkFile(path);
            // The parsed file keys panel bytes by panel id; the keys are sorted because dictionary
            // order is not something to compare against.
            Assert.Equal(new[] { 1, 2 }, parsed.PanelIdToByteArray.Keys.OrderBy(k => k));
            Assert.True(parsed.FlashNetworkDefinition.panel_list[1].flags.HasFlag(panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG));
            Assert.False(parsed.FlashNetworkDefinition.panel_list[2].flags.HasFlag(panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG));
            var reopened = new NetworkSetupViewModel();
            reopened.ReadFromFile(path);
            // After reopening, the network id set on the view model has also been written into
            // every panel's system options as my_network_id.
            Assert.Equal(7, reopened.NetworkId);
            Assert.Equal("East wing", reopened.PanelList[1].NetworkPanelName);
            Assert.All(reopened.PanelList, p => Assert.Equal(7, p.Panel.PDOflash_system_options.my_network_id));
            File.Delete(path);
        }

        [Fact]
        public void ANewNetworkTakesItsPanelsAndSavesThem()
        {
            var network = new NetworkSetupViewModel();
            // The number passed with each AddPanel is the PanelNumber read back at the end, so
            // panels 1 and 2 appear in that order.
            network.AddBuilding(1);
            // As the network setup adds a new panel of a model, then one from a file.
            network.AddPanel(Panels.New(ModelNumbers.AFC100), 1);
            network.AddPanel(Panels.Read(Panels.Image(Panels.Panel(9))), 2);
            // No file exists at this path yet; SaveToFile creates it, and IsNetworkFile must then
            // recognise it as a network file.
            var path = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid() + ".fpcf");
            network.SaveToFile(path, () => true);

            Assert.True(NetworkFileHelper.IsNetworkFile(path));
            var reopened = new NetworkSetupViewModel();
            reopened.ReadFromFile(path);
            Assert.Equal(new[] { 1, 2 }, reopened.PanelList.Select(p => p.PanelNumber));
            File.Delete(path);
        }

        [Fact]
        public void AuditStopsASaveOfASmokeControlPointInAnAlarmZone()
        {
            var panel = Panels.Read(Panels.Image(Panels.Panel(1)));
            // A first save of the unchanged panel passes the audit, so the failure below comes
            // from the single edit alone.
            panel.WriteToStream(new MemoryStream(), false);

            // The pull station stays in zone Lobby, whose style the image sets to Alarm, so
            // switching it to a smoke control function breaks the zone-style rule.
            panel.PointData.Single(p => p.Name == "Lobby pull station").Function = point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY;
            var ex = Assert.Throws<AuditException>(() => panel.WriteToStream(new MemoryStream(), false));
            // Assert.Single requires exactly one audit error, and that error must contain the
            // smoke control message.
            Assert.Contains("can only be assigned to a Zone with a Style of Smoke Control", Assert.Single(ex.AuditErrors));
        }

        [Fact]
        public void ANetworkNamesEachPanelsAuditErrors()
        {
            var network = new NetworkSetupViewModel();
            network.ReadFromStream(new MemoryStream(Panels.Image(Panels.Panel(1, network: true), Panels.Panel(2, network: true))));
            Assert.Empty(network.AuditErrorsAllPanels());
            // PanelList index 1 is the second panel, whose id is 2, so the network prefixes its
            // one error with "Panel 2. ".
            network.PanelList[1].Panel.PointData.First().Function = point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY;
            Assert.StartsWith("Panel 2. ", Assert.Single(network.AuditErrorsAllPanels()));
            // The network's write is audited like a single panel's, so the error blocks the save
            // to memory too.
            Assert.Throws<AuditException>(() => network.WriteToMemoryStream(new MemoryStream(), false));
        }

        [Fact]
        public void DacrReportOfASavedPanel()
        {
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // Both streams hold images that have been through a PDOPanel read and write; only the
            // first has the dialer account 1234.
            using (var reporting = new MemoryStream(Panels.Write(Panels.Read(Panels.Image(Panels.Panel(1, dialer: true))))))
            using (var silent = new MemoryStream(Panels.Write(Panels.Read(Panels.Image(Panels.Panel(1))))))
            {
                Assert.False(DacrReportRunner.NeedsHostFile(reporting));
                // The report file name starts with the name passed in, here "Harbour", followed by
                // " DACR Report"; the wildcard below allows anything between that and the .xlsx
                // extension.
                Assert.Equal(DacrReportResult.NoError, DacrReportRunner.Create(reporting, null, "Harbour", folder, false));
                Assert.NotEmpty(Directory.GetFiles(folder, "Harbour DACR Report*.xlsx"));
                // The panel with no dialer gives NoAccounts instead of a workbook.
                Assert.Equal(DacrReportResult.NoAccounts, DacrReportRunner.Create(silent, null, "Quiet", folder, false));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ANewPanelSavedGetsItsDacrReport()
        {
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // The PFC6006's records keep the older layouts, which 067 reads for it.
            foreach (var model in new[] { ModelNumbers.PFC4064, ModelNumbers.PFC6006 })
            {
                var panel = Panels.New(model);
                panel.PDOflash_system_options.panel_name = "Gatehouse";
                // As FormDialer adds an account.
                panel.DialerEnabled = true;
                // First throws if every account slot is already in use, so a new panel must offer
                // at least one free slot.
                var account = panel.PDOflash_dialer.GetReportingAccountData(-1).SourceCollection.OfType<ReportingAccountWrapper>().First(a => !a.IsAccountInUse);
                account.IsAccountInUse = true;
                account.PrimaryPhoneNumber = "5550199";
                account.PrimaryReportAccountId = "1234";
                // The empty temp file only reserves a path; WriteToFile then replaces its contents
                // with the panel.
                var path = Panels.TempFile(new byte[0]);
                panel.WriteToFile(path, false);

                using (var file = File.OpenRead(path))
                    Assert.Equal(DacrReportResult.NoError, DacrReportRunner.Create(file, null, model, folder, false));
                // The workbook is named after the model string passed as the report name, followed
                // by " DACR Report.xlsx".
                using (var workbook = new XLWorkbook(Path.Combine(folder, model + " DACR Report.xlsx")))
                    Assert.Contains(workbook.Worksheet(1).CellsUsed(), c => c.GetString() == "Gatehouse");
                File.Delete(path);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void APointKeepsItsZoneBetweenTheEditorAndTheDacrReport()
        {
            // The zone pool holds zone numbers from 1, as 066 reads them.
            var panel = Panels.Read(Panels.Image(Panels.Panel(1, dialer: true)));
            // The point's single zone assignment points at pool entry 1, which resolves to zone
            // number 1.
            Assert.Equal(1, panel.PointData.Single(p => p.Name == "Lobby pull station").Zones.Single().Number);

            // The primary target is switched to report by point; the report is then expected to
            // show the zone name Lobby among its cells.
            panel.PDOflash_dialer.Model.DialerTables[0].PrimaryTarget.Flags = DialerTargetFlags.ReportByPoint;
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            Assert.Equal(DacrReportResult.NoError, DacrReportRunner.Create(new MemoryStream(Panels.Write(panel)), null, "Harbour", folder, false));
            using (var workbook = new XLWorkbook(Path.Combine(folder, "Harbour DACR Report.xlsx")))
                Assert.Contains(workbook.Worksheet(1).CellsUsed(), c => c.GetString() == "Lobby");
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AccountsAddedInTheEditorAreReported()
        {
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // As FormDialer and FormIPReporting add a dialer and an account to it.
            var phone = Panels.Read(Panels.Image(Panels.Panel(1)));
            // Turning the dialer on is expected to provide account slots, one of which is claimed
            // below; the IP panel does the same with IP reporting entries.
            phone.DialerEnabled = true;
            var account = phone.PDOflash_dialer.GetReportingAccountData(-1).SourceCollection.OfType<ReportingAccountWrapper>().First(a => !a.IsAccountInUse);
            account.IsAccountInUse = true;
            account.PrimaryPhoneNumber = "5550199";
            account.PrimaryReportAccountId = "1234";
            var ip = Panels.Read(Panels.Image(Panels.Panel(1)));
            ip.IPReportingEnabled = true;
            var entry = ip.PDOflash_ip_dialer.GetReportingAccountData(-1).SourceCollection.OfType<IPReportingEntryWrapper>().First(a => !a.IsAccountInUse);
            entry.IsAccountInUse = true;
            entry.AccountNumber = "1234";
            entry.PrimaryPort = 9000;

            foreach (var panel in new[] { phone, ip })
                Assert.Equal(DacrReportResult.NoError, DacrReportRunner.Create(new MemoryStream(Panels.Write(panel)), null, "Accounts", folder, false));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FileNewMakesAPanelOfEachModelInUse()
        {
            // Only models that Start enabled are tried, so models that need registration are
            // skipped.
            foreach (var model in App.Current.PanelModels.Where(m => m.Enabled))
            {
                var panel = Panels.New(model.SoftwarePartNumber);
                // DeepCopyToByteArray must not throw for a new panel of any enabled model.
                panel.DeepCopyToByteArray();
                Assert.Equal(model.SoftwarePartNumber, panel.ModelNumber);
            }
        }

        [Fact]
        public void AFirstGenerationPanelSavedOpensAgainUnchanged()
        {
            // Both are read in the older record layouts, which their saved files keep.
            foreach (var model in new[] { ModelNumbers.PFC6006, ModelNumbers.PFC6075 })
            {
                var panel = Panels.New(model);
                panel.ZoneData[0].name = "Lobby";
                // AddDevice returns an empty string on success; the device's point is then the
                // last one in PointData, which is why Last() is renamed.
                Assert.Equal("", panel.AddDevice(pdevice_flash_header.EnumDeviceTypes.PLINK_DRV_50_DEV_TYPE, 0));
                panel.PointData.Last().Name = "Lobby pull station";
                var path = Panels.TempFile(new byte[0]);
                panel.WriteToFile(path, false);

                var reopened = new PDOPanel();
                reopened.ReadFromFile(path);
                Assert.Equal("Lobby", reopened.ZoneData[0].name);
                Assert.Single(reopened.PointData, p => p.Name == "Lobby pull station");
                // Saved again (the records in the order reading leaves them), it stays the same.
                var saved = Panels.Write(reopened, false);
                // With saveInvalid false the audit runs on both writes, and a saved image that is
                // read and written again must give the same bytes.
                Assert.Equal(saved, Panels.Write(Panels.Read(saved), false));
                File.Delete(path);
            }
        }

        [Fact]
        public void AFirstGenerationPanelKeepsItsIPReportingAccounts()
        {
            var panel = Panels.New(ModelNumbers.PFC6200);
            // As FormIPReportingGen1 does: its check box adds the record, its grid shows the accounts in use.
            panel.IPReportingEnabled = true;
            // First-generation reporting data is enumerated directly, without SourceCollection,
            // and its first entry is edited without claiming it.
            var entry = panel.PDOflash_ip_dialer.GetReportingAccountData(-1).OfType<IPReportingEntryWrapper>().First();
            entry.AccountNumber = "0456";
            entry.PrimaryPort = 9000;
            var path = Panels.TempFile(new byte[0]);
            panel.WriteToFile(path, false);

            var reopened = new PDOPanel();
            reopened.ReadFromFile(path);
            var accounts = reopened.PDOflash_ip_dialer.GetReportingAccountData(-1).OfType<IPReportingEntryWrapper>().ToList();
            // After reopening, the list holds the fixed first-generation account count, not just
            // the one entry that was edited.
            Assert.Equal(FlashRecordModel.Gen1ReportingAccounts, accounts.Count);
            Assert.Equal("0456", accounts[0].AccountNumber);
            Assert.Equal(9000, accounts[0].PrimaryPort);
            // Saved again (the records in the order reading leaves them), it stays the same.
            var saved = Panels.Write(reopened, false);
            Assert.Equal(saved, Panels.Write(Panels.Read(saved), false));
            File.Delete(path);
        }

        [Fact]
        public void ANewPfc6006IsGivenADialerAccount()
        {
            var folder = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var panel = Panels.New(ModelNumbers.PFC6006);
            // FormDialerGen1: the dialer is installed, so its grid (FormReportingAccountsGen1) shows the accounts in use.
            Assert.True(panel.DialerEnabled);
            var account = panel.PDOflash_dialer.GetReportingAccountData(-1).OfType<ReportingAccountWrapper>().First();
            account.PrimaryPhoneNumber = "5550199";
            account.PrimaryReportAccountId = "1234";
            var path = Panels.TempFile(new byte[0]);
            panel.WriteToFile(path, false);

            using (var file = File.OpenRead(path))
                Assert.Equal(DacrReportResult.NoError, DacrReportRunner.Create(file, null, "Gatehouse", folder, false));
            File.Delete(path);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ANewSecondGenerationPanelWithAnSlcLoopPassesItsAudit()
        {
            var panel = Panels.New(ModelNumbers.AFC100);
            // A new AFC100 fails its audit with exactly one error until it has an SLC loop.
            var ex = Assert.Throws<AuditException>(() => panel.WriteToStream(new MemoryStream(), false));
            Assert.Equal("Panel must have at least one SLC Loop", Assert.Single(ex.AuditErrors));

            // As the SLC loop form's device grid adds one.
            Assert.Equal("", panel.AddDevice(pdevice_flash_header.EnumDeviceTypes.PLINK_GEN2_SLC_LOOP_DEV_TYPE, 0));
            var saved = Panels.Write(panel, false);
            // After the loop is added and the panel saved and read back, the panel holds a single
            // SLC loop record with 127 point entries.
            Assert.Equal(127, Panels.Read(saved).PDOFlashItems.OfType<PDOflash_slc_loop>().Single().point.Length);
        }

        [Fact]
        public void FileConvertTakesAFirstGenerationPanelToEitherGeneration()
        {
            var panel = Panels.New(ModelNumbers.PFC6075);
            panel.ZoneData[0].name = "Lobby";
            foreach (var model in new[] { ModelNumbers.PFC6006, ModelNumbers.AFC100 })
            {
                // Each conversion starts from the same source panel and must carry the zone name
                // over to the target model.
                var converted = RallaVel.PanelConvert.PanelConvert.ConvertPanel(App.Current.PanelModels, panel, model);
                Assert.Equal(model, converted.ModelNumber);
                Assert.Equal("Lobby", converted.ZoneData[0].name);
            }
        }

        [Fact]
        public void DialerAccountsEditedInTheGridAreSaved()
        {
            var panel = Panels.Read(Panels.Image(Panels.Panel(1, dialer: true)));
            // Single expects the one account that Panel(dialer: true) writes into dialer table 0.
            var account = panel.PDOflash_dialer.GetReportingAccountData(-1).OfType<ReportingAccountWrapper>().Single();
            Assert.Equal("1234", account.PrimaryReportAccountId);
            account.PrimaryReportAccountId = "4321";
            // 0b101 sets bits 0 and 2; it is read back as the unsigned long 5.
            account.PanelMask = 0b101;

            var saved = Panels.Read(Panels.Write(panel));
            var reread = saved.PDOflash_dialer.GetReportingAccountData(-1).OfType<ReportingAccountWrapper>().Single();
            Assert.Equal("4321", reread.PrimaryReportAccountId);
            Assert.Equal(0b101UL, reread.PanelMask);
        }

        [Fact]
        public void RegistrationCodesNameTheirModelFamilies()
        {
            Assert.DoesNotContain(ModelNumbers.PFC6075R, RegCodeLookup.RegCodeMap[RegCodes.PFC]);
            // The PFCR family must be exactly the PFC family with PFC6075R appended, in that
            // order, since Assert.Equal compares sequences element by element.
            Assert.Equal(RegCodeLookup.RegCodeMap[RegCodes.PFC].Concat(new[] { ModelNumbers.PFC6075R }), RegCodeLookup.RegCodeMap[RegCodes.PFCR]);
        }
    }
}
