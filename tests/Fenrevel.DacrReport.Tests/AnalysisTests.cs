/*
 * Unit tests for the analysis steps behind the DACR report. They check which MC1000 role the first
 * panel of a file has, what ConfigurationDetector reads from one panel, which report formats
 * DialerTargets asks for, and how AlertNormalizer rewrites gate zones. Each test builds panels in
 * memory with the Panels helpers. The role checks read them back from a written file stream, so
 * they go through the same reader as a saved file.
 */
using System.Linq;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;
using Xunit;

namespace Fenrevel.DacrReport.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Panel 1 with an MC1000 host at address 3, named East stair, whose client entry 1 is in
        /// use; with withReporting it also gets a phone dialer that reports by panel. The tests
        /// below rely on these exact address and index values.
        /// </summary>
        private static PanelConfiguration Host(bool withReporting)
        {
            var host = Panels.Panel(1);
            var mc1000 = host.Device<Mc1000Host>(FlashDataType.Mc1000HostSide, PLinkDeviceType.Mc1000HostSide, 3);
            mc1000.DeviceHeader.Name = "East stair";
            mc1000.Clients[1].ClientFlags = ClientDataClientFlags.InUse;
            if (withReporting)
                host.AddDialer(DialerTargetFlags.ReportByPanel);
            return host;
        }

        [Fact]
        public void Mc1000RoleOfTheFirstPanelInAFile()
        {
            var client = Panels.Panel(2);
            client.Device<Mc1000Client>(FlashDataType.Mc1000ClientSide, PLinkDeviceType.Mc1000ClientSide, 1);

            Assert.True(DacrReport.IsMc1000Client(Panels.Write(client)));
            Assert.False(DacrReport.IsMc1000Client(Panels.Write(Host(true))));
            Assert.True(DacrReport.IsMc1000HostWithReporting(Panels.Write(Host(true))));
            // A host without a dialer has no reporting, so it fails the reporting check.
            Assert.False(DacrReport.IsMc1000HostWithReporting(Panels.Write(Host(false))));
            // Only the first panel's role is judged, so a reporting host that comes after a client
            // in the file is not seen.
            Assert.False(DacrReport.IsMc1000HostWithReporting(Panels.Write(client, Host(true))));
        }

        [Fact]
        public void DetectorReadsModelDialerAndMc1000Clients()
        {
            var host = Host(true);
            var loop = host.Device<Led16>(FlashDataType.Led16, PLinkDeviceType.Led16, 255);
            var file = new PanelConfigurationFile { host };
            var config = new ConfigurationDetector(file);

            // Core analyses one panel of the file and fills the detector's properties for that
            // panel.
            config.Core(host);

            Assert.Equal(PanelType.Pfc4064, config.PnlType);
            Assert.True(config.HasDialer);
            Assert.Equal(1, config.MC1000PanelId);
            // The host at address 3 with client entry 1 in use is expected to mark only slot 7 of
            // the 64 installed flags, and its name goes to label slot 3.
            Assert.Equal(Enumerable.Range(0, 64).Select(i => i == 7), config.MC1000ClientsInstalled);
            Assert.Equal("East stair", config.MC1000Labels[3]);
            // Core is expected to change the Led16 loop's address from 255 to 0 in the panel
            // itself.
            Assert.Equal(0, loop.DeviceHeader.Address);

            // An application name without a known model gives PanelType.None.
            var client = Panels.Panel(2, "Unknown 1.0");
            client.Device<Mc1000Client>(FlashDataType.Mc1000ClientSide, PLinkDeviceType.Mc1000ClientSide, 4).ClientConnection = Mc1000ClientConnection.Client2;
            // The same detector is reused, so this second Core call must drop the first panel's
            // dialer and ids rather than keep them.
            config.Core(client);
            Assert.Equal(PanelType.None, config.PnlType);
            Assert.False(config.HasDialer);
            // A client at address 4 on connection Client2 is expected to give 9 as both the MC1000
            // panel id and the reporting panel id.
            Assert.Equal(9, config.MC1000PanelId);
            Assert.Equal(9, config.ReportingPanelId);
        }

        [Fact]
        public void ABuiltInMc1000HostHasItsClientsAtAddressZero()
        {
            var host = Panels.Panel(1);
            // Address 255 is the built-in host: client entry 0 then maps to slot 0, and the label
            // is the device name that Panels.Device gives, made of device type and address.
            host.Device<Mc1000Host>(FlashDataType.Mc1000HostSide, PLinkDeviceType.Mc1000HostSide, 255).Clients[0].ClientFlags = ClientDataClientFlags.InUse;
            var config = new ConfigurationDetector(new PanelConfigurationFile { host });

            config.Core(host);

            Assert.Equal(Enumerable.Range(0, 64).Select(i => i == 0), config.MC1000ClientsInstalled);
            Assert.Equal("Mc1000HostSide 255", config.MC1000Labels[0]);
        }

        [Fact]
        public void ReportingPanelListsTheClientsItsTablesAssign()
        {
            var host = Panels.Panel(1);
            host.AddDialer(DialerTargetFlags.ReportByZone);
            var masks = host.Record<NetworkDialerPanels>(FlashDataType.DialerAccountPanelMask);
            // The mask is read bit by bit across its 32 bytes. 0x06 in byte 0 sets bits 1 and 2,
            // and 0x01 in byte 1 sets bit 8, which gives the expected keys 1, 2 and 8.
            masks.Panels[0].PanelAssignments = new byte[32];
            masks.Panels[0].PanelAssignments[0] = 0x06;
            masks.Panels[0].PanelAssignments[1] = 0x01;

            Assert.Equal(new[] { 1, 2, 8 }, ConfigurationDetector.ClientPanels(host).Keys);
            var client = Panels.Panel(8);
            Assert.Equal(new[] { 9 }, new ConfigurationDetector(new PanelConfigurationFile { host, client }).HostPanels(client).Keys);
        }

        [Fact]
        public void DialerTargetsPickFormatAndLevelOfEachUsableTarget()
        {
            var panel = Panels.Panel(1);
            // AddDialer fills table 0 with a number and account 1234, so this phone table alone
            // asks for SIA by point.
            var dialer = panel.AddDialer(DialerTargetFlags.ReportByPoint | DialerTargetFlags.Sia);
            // The secondary target takes the primary's flags; without a number it adds nothing.
            dialer.DialerTables[0].SecondaryTarget.PrimaryReportAccountId = "9";
            // A table without ReportingEnabled adds nothing.
            dialer.DialerTables[1].PrimaryTarget.PhoneNumber = "5550100";
            dialer.DialerTables[1].PrimaryTarget.PrimaryReportAccountId = "8";
            var ip = panel.Device<IPDialer>(FlashDataType.IPDialer, PLinkDeviceType.IPDialer, 0);
            var table = ip.IPDialerTables[0];
            // An IP table counts only with ReportingEnabled set.
            table.Flags = IPDialerTableEntryFlags.ReportingEnabled;
            table.IPDialerTargets[0].TargetFlags = IPDialerTargetFlags.ReportByZone;
            table.IPDialerTargets[0].TargetFormat = IPDialerTargetFormat.Cid;
            table.IPDialerTargets[0].UdpPortNumber = 9000;
            // The second IP target is counted with the first target's flags, and as SIA.
            table.IPDialerTargets[1].TargetFlags = IPDialerTargetFlags.ReportByPoint;
            table.IPDialerTargets[1].TargetFormat = IPDialerTargetFormat.SiaDcs;
            table.IPDialerTargets[1].UdpPortNumber = 9001;

            var targets = new DialerTargets(panel);

            Assert.True(targets.HasReporting);
            // Expected needs: Contact ID by zone from IP target 0, SIA by zone from IP target 1
            // carrying target 0's zone flag, and SIA by point from the phone table; no other
            // format is needed.
            Assert.Equal(new[] { false, true, true, false, false, true },
                new[] { targets.NeedCidPanel, targets.NeedCidZone, targets.NeedSiaZone, targets.NeedCidPoint, targets.NeedSiaPanel, targets.NeedSiaPoint });

            // With both UDP ports zero and the only phone number cleared, no target is usable any
            // more, so nothing is reported.
            table.IPDialerTargets[0].UdpPortNumber = 0;
            table.IPDialerTargets[1].UdpPortNumber = 0;
            dialer.DialerTables[0].PrimaryTarget.PhoneNumber = string.Empty;
            Assert.False(new DialerTargets(panel).HasReporting);
        }

        [Fact]
        public void NormalizerTurnsGateZonesIntoTheStyleOfTheirGatePoint()
        {
            var panel = Panels.Panel(1);
            // GetStruct returns the records that Panels.Panel added, so changing these arrays
            // changes the panel that Normalize sees.
            var zones = panel.GetStruct<Zone>().ZoneData;
            var pool = panel.GetStruct<ZoneAssignmentPool>().ZonePools;
            var points = panel.GetStruct<Drv50>().Points;
            zones[1].ZoneStyle = zones[2].ZoneStyle = zones[3].ZoneStyle = ZoneStyle.GateZoneStyle;
            // Pool entries hold 1-based zone numbers, as in Panels.Panel where entry 0 = 1 means
            // zone 1. So point 1 reaches entry 1, which is zone 2 (index 1), and point 2 reaches
            // entry 2, which is zone 3 (index 2).
            pool[1] = 2;
            pool[2] = 3;
            points[1].Function = PadDevicePointFunction.GateClosePointFunction;
            points[1].ZoneAssignmentIndex = 1;
            points[1].ZoneAssignmentCount = 1;
            points[2].Function = PadDevicePointFunction.SmokeControlGateOpenPointFunction;
            points[2].ZoneAssignmentIndex = 2;
            points[2].ZoneAssignmentCount = 1;

            AlertNormalizer.Normalize(panel);

            // Index 1 takes the close style of its gate-close point and index 2 the open style of
            // its smoke control point. Index 3 has no gate point and ends as SdpOpen. Indexes 0
            // and 4 keep their styles.
            Assert.Equal(new[] { ZoneStyle.Alarm, ZoneStyle.SdpClose, ZoneStyle.SmokeControlOpen, ZoneStyle.SdpOpen, ZoneStyle.Unused },
                zones.Take(5).Select(z => z.ZoneStyle).ToArray());
        }
    }
}
