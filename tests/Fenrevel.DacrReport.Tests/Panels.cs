/*
 * Builds panels for the tests from real record types and writes them to a stream in the file
 * format that the reader parses. Record and Device add a record and then return it, so callers
 * edit it in place. Panel gives a small default panel, and AddDialer adds a reporting phone dialer
 * on top of it.
 */
using System.IO;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.DacrReport.Tests
{
    /// <summary>
    /// Builds panel configurations through 067's records, as the programming tool saves them.
    /// </summary>
    internal static class Panels
    {
        /// <summary>
        /// The record is initialised, given its data type and added to the panel. The same instance
        /// is returned, so later changes show in the panel.
        /// </summary>
        public static T Record<T>(this PanelConfiguration panel, FlashDataType type) where T : IFlashRecord, new()
        {
            var record = new T();
            record.Init();
            record.Header.DataType = type;
            panel.Add(record);
            return record;
        }

        /// <summary>
        /// The default name is the device type and address, such as Mc1000HostSide 255, which some
        /// tests read back as a label.
        /// </summary>
        public static T Device<T>(this PanelConfiguration panel, FlashDataType type, PLinkDeviceType device, byte address) where T : IFlashDeviceRecord, new()
        {
            var record = panel.Record<T>(type);
            record.DeviceHeader.DeviceType = device;
            record.DeviceHeader.Address = address;
            record.DeviceHeader.Name = device + " " + address;
            return record;
        }

        /// <summary>
        /// A panel with job details, one Drv50 input point in zone 1 ("Lobby") and no dialer.
        /// </summary>
        public static PanelConfiguration Panel(byte panelId, string application = "PFC4064 v1.00")
        {
            var panel = new PanelConfiguration();
            panel.Record<SoftwareAndVersion>(FlashDataType.SoftwareAndVersion).ApplicationName = application;
            var options = panel.Record<SystemOptions>(FlashDataType.SystemOptions);
            options.PanelName = "Panel " + panelId;
            options.PanelId = panelId;
            var job = panel.Record<JobDetails>(FlashDataType.JobDetails);
            job.Name = "Harbour Tower";
            job.PhoneNumberOne = "555 0100";
            var zones = panel.Record<Zone>(FlashDataType.Zone);
            zones.ZoneData[0].Name = "Lobby";
            zones.ZoneData[0].ZoneStyle = ZoneStyle.Alarm;
            // Pool entry 0 holds zone number 1, and point 0 takes one assignment starting at index
            // 0, so the pull station belongs to the Lobby zone.
            panel.Record<ZoneAssignmentPool>(FlashDataType.ZoneAssignmentPool).ZonePools[0] = 1;
            var drv50 = panel.Device<Drv50>(FlashDataType.Drv50, PLinkDeviceType.Drv50, 1);
            drv50.Points[0].Address = 1;
            drv50.Points[0].Name = "Lobby pull station";
            drv50.Points[0].Function = PadDevicePointFunction.ContactInputPullStation;
            drv50.Points[0].ZoneAssignmentCount = 1;
            return panel;
        }

        /// <summary>
        /// Adds a phone dialer whose first table reports to account 1234 in the given way.
        /// </summary>
        public static Dialer AddDialer(this PanelConfiguration panel, DialerTargetFlags flags)
        {
            // The dialer sits at address 0. Table 0 is made present and reporting, so it counts as
            // an account.
            var dialer = panel.Device<Dialer>(FlashDataType.Dialer, PLinkDeviceType.FenrevelDact, 0);
            var table = dialer.DialerTables[0];
            table.Flags = DialerTableEntryFlags.TablePresent | DialerTableEntryFlags.ReportingEnabled;
            table.PrimaryTarget.PhoneNumber = "5550199";
            table.PrimaryTarget.PrimaryReportAccountId = "1234";
            table.PrimaryTarget.Flags = flags;
            return dialer;
        }

        public static MemoryStream Write(params PanelConfiguration[] panels)
        {
            var file = new PanelConfigurationFile();
            file.AddRange(panels);
            var stream = new MemoryStream();
            new PanelConfigurationFileWriter().WriteToStream(stream, file);
            // The stream is rewound so the reader starts at the first byte.
            stream.Position = 0;
            return stream;
        }
    }
}
