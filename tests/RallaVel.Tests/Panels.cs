/*
 * Builds panel configuration images in memory through 067's record types, then reads and writes
 * them as PDOPanel and puts them in temp files. Start must run first, because New takes a model's
 * default image from App.Current's model table. Panel assembles one PanelConfiguration record by
 * record, and Image packs one or more of them into a file image. Read and Write convert between
 * bytes and PDOPanel. WholeRecord lets a 065 flash item sit among 067 records when an image is
 * written.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panels.Configuration.PanelFlash;
using RallaVel;

namespace RallaVel.Tests
{
    /// <summary>
    /// Panel images built through 067's records (the same byte layouts 065's flash model reads),
    /// and the application-wide services that RallaVel's start creates.
    /// </summary>
    internal static class Panels
    {
        /// <summary>What App.OnStartup and WindowMain's load set up: the model table with the models that need no registration.</summary>
        public static void Start()
        {
            // Each call builds a new App with fresh services and points both App.Current and the
            // WPF application current at it, replacing whatever an earlier test left behind.
            var app = new App { PanelModels = new PanelModels(), PDOTransfers = new PDOTransfers(), PDOCommunicationOptions = new PDOCommunicationOptions() };
            app.PanelModels.EnableDefaultPanelModels();
            App.Current = app;
            System.Windows.Application.Current = app;
        }

        /// <summary>A panel as File > New makes it (WindowMain.OnFileNew, WindowOptions.FileNew): the model's default image read as that model.</summary>
        public static PDOPanel New(string model)
        {
            var panel = new PDOPanel();
            // First throws if the model is not in the table, and the model is passed to the read
            // explicitly instead of being taken from the image.
            panel.ReadFromStream(new MemoryStream(App.Current.PanelModels.First(m => m.SoftwarePartNumber == model).Default), model, null);
            panel.PDOflash_ethernet_id.NetBIOS_name = "";
            return panel;
        }

        /// <summary>
        /// The record gets Init's defaults and its header type before it is appended, so records
        /// appear in the image in the order Panel calls this; it is returned so the caller can fill
        /// its fields.
        /// </summary>
        static T Record<T>(this PanelConfiguration panel, FlashDataType type) where T : IFlashRecord, new()
        {
            var record = new T();
            record.Init();
            record.Header.DataType = type;
            panel.Add(record);
            return record;
        }

        /// <summary>A panel with job details, a zone "Lobby" holding one DRV-50 pull station, and a dialer account 1234 when asked.</summary>
        public static PanelConfiguration Panel(byte panelId, string application = "PFC4064 V5.00", bool dialer = false, bool network = false)
        {
            var panel = new PanelConfiguration();
            // The application name is what reading uses to pick the model, for example "PFC4064
            // V5.00" gives PFC4064.
            panel.Record<SoftwareAndVersion>(FlashDataType.SoftwareAndVersion).ApplicationName = application;
            // 067's SystemOptions holds only the record's first fields, so the whole record is
            // written through 065's own layout.
            var options = new PDOflash_system_options();
            // WholeRecord writes only the struct's own bytes and never its Header, so the embedded
            // flash header must carry the record type and length by itself.
            options.it.flash_header.data_type = flash_header.EnumFlashDataTypes.FLASH_SYSTEM_OPTIONS_TYPE;
            options.it.flash_header.length = (ushort)Marshal.SizeOf(options.it);
            options.panel_name = "Panel " + panelId;
            // The panel id set here is the PanelNumber that network files report for this panel.
            options.my_panel_id = panelId;
            panel.Add(new WholeRecord(options));
            panel.Record<JobDetails>(FlashDataType.JobDetails).Name = "Harbour Tower";
            var zones = panel.Record<Zone>(FlashDataType.Zone);
            zones.ZoneData[0].Name = "Lobby";
            // The Alarm style is what makes a smoke control function on this zone's point fail the
            // audit.
            zones.ZoneData[0].ZoneStyle = ZoneStyle.Alarm;
            // Pool entry 0 holds zone number 1, and the pull station's single zone assignment
            // (count 1) resolves through it to zone Lobby.
            panel.Record<ZoneAssignmentPool>(FlashDataType.ZoneAssignmentPool).ZonePools[0] = 1;
            var drv50 = panel.Record<Drv50>(FlashDataType.Drv50);
            drv50.DeviceHeader.DeviceType = PLinkDeviceType.Drv50;
            drv50.DeviceHeader.Address = 1;
            drv50.DeviceHeader.Name = "DRV-50 1";
            drv50.Points[0].Address = 1;
            drv50.Points[0].Name = "Lobby pull station";
            drv50.Points[0].Function = PadDevicePointFunction.ContactInputPullStation;
            drv50.Points[0].ZoneAssignmentCount = 1;
            if (dialer)
            {
                var d = panel.Record<Dialer>(FlashDataType.Dialer);
                d.DeviceHeader.DeviceType = PLinkDeviceType.FenrevelDact;
                var table = d.DialerTables[0];
                // Table 0 is marked both present and reporting-enabled, with the phone number and
                // account 1234 on its primary target.
                table.Flags = DialerTableEntryFlags.TablePresent | DialerTableEntryFlags.ReportingEnabled;
                table.PrimaryTarget.PhoneNumber = "5550199";
                table.PrimaryTarget.PrimaryReportAccountId = "1234";
                table.PrimaryTarget.Flags = DialerTargetFlags.Cid;
            }
            if (network)
            {
                // Only the record is added, with Init's defaults, which is what makes the panel a
                // network panel in these tests.
                panel.Record<NetworkDefinition>(FlashDataType.NetworkDefinition);
            }
            return panel;
        }

        /// <summary>A record as 065's flash model lays it out.</summary>
        sealed class WholeRecord : IFlashRecord
        {
            readonly IPDOFlashItem _item;

            public WholeRecord(IPDOFlashItem item)
            {
                _item = item;
            }

            public FlashHeader Header { get; set; } = new FlashHeader();

            /// <summary>
            /// The item is written into a scratch MemoryStream first and then copied to the output
            /// stream in one piece.
            /// </summary>
            public void Serialize(Stream stream)
            {
                var ms = new MemoryStream();
                _item.WriteStruct(ms);
                ms.WriteTo(stream);
            }

            /// <summary>
            /// Reading is not supported, so a WholeRecord is used only when writing an image.
            /// </summary>
            public void Deserialize(Stream stream) => throw new NotSupportedException();
            public void Init() { }
        }

        public static byte[] Image(params PanelConfiguration[] panels)
        {
            // Several panels can go into one file; the network tests pass two.
            var file = new PanelConfigurationFile();
            file.AddRange(panels);
            using (var stream = new MemoryStream())
            {
                new PanelConfigurationFileWriter().WriteToStream(stream, file);
                return stream.ToArray();
            }
        }

        public static PDOPanel Read(byte[] image)
        {
            var panel = new PDOPanel();
            using (var ms = new MemoryStream(image))
            {
                // This overload is given no model, so the model comes from the image's application
                // name.
                panel.ReadFromStream(ms);
            }
            return panel;
        }

        /// <summary>
        /// With saveInvalid false an audit error throws AuditException, as the audit tests expect;
        /// the default true is used where a write must go through.
        /// </summary>
        public static byte[] Write(PDOPanel panel, bool saveInvalid = true)
        {
            using (var ms = new MemoryStream())
            {
                panel.WriteToStream(ms, saveInvalid);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// A GUID in the name keeps files from different tests apart; the caller deletes the file,
        /// and empty content simply reserves a path for a later write.
        /// </summary>
        public static string TempFile(byte[] content, string extension = ".fpcf")
        {
            var path = Path.Combine(Path.GetTempPath(), "RallaVel.Tests " + Guid.NewGuid() + extension);
            File.WriteAllBytes(path, content);
            return path;
        }
    }
}
