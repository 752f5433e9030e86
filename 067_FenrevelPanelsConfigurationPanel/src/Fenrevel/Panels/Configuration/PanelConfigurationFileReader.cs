/*
 * Turns a configuration file stream into a list of panels, one entry per length-prefixed block.
 * ReadFromStream walks each block header by header and looks the data type up in RecordTypes. Once
 * a SoftwareAndVersion record names a first-generation model, it looks in Gen1RecordTypes first.
 * Each record it reads passes through Current, which rebuilds first-generation system options,
 * zones and point devices in their current classes. After each valid header the stream seeks by
 * that header's length, so a record class never decides where the next record starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenrevel.Panels.Configuration.PanelFlash;

namespace Fenrevel.Panels.Configuration
{
    /// <summary>
    /// Reads a configuration file: for each panel a 32-bit byte count, then that many bytes of
    /// flash records, each starting with its FlashHeader. Records of a type without a class here
    /// are skipped by their header length. A damaged panel (its bytes run past the end of the
    /// stream, a header or record does not read, or no record is known) is read as null, which is
    /// what the DACR report checks for.
    /// </summary>
    public sealed class PanelConfigurationFileReader : IPanelConfigurationFileReader
    {
        /// <summary>
        /// Maps each recognised data type to the class read for it. Two data types may share one
        /// class, and a type absent here is skipped by its header length.
        /// </summary>
        internal static readonly Dictionary<FlashDataType, Type> RecordTypes = new Dictionary<FlashDataType, Type>
        {
            { FlashDataType.SoftwareAndVersion, typeof(SoftwareAndVersion) },
            { FlashDataType.MacAddress, typeof(EthernetId) },
            { FlashDataType.EmailAccount, typeof(Email) },
            { FlashDataType.SystemOptions, typeof(SystemOptions) },
            { FlashDataType.UserProfile, typeof(UserProfiles) },
            { FlashDataType.Zone, typeof(Zone) },
            { FlashDataType.JobDetails, typeof(JobDetails) },
            { FlashDataType.ZoneAssignmentPool, typeof(ZoneAssignmentPool) },
            { FlashDataType.EmailReporting, typeof(EmailReporting) },
            { FlashDataType.EmailReminder, typeof(EmailReminders) },
            { FlashDataType.SmokeControl, typeof(SmokeControl) },
            { FlashDataType.VoiceZoneOptions, typeof(VoiceZoneOptions) },
            { FlashDataType.AudioPatterns, typeof(AudioPatterns) },
            { FlashDataType.PowerSupply, typeof(PanelFlash.Gen1.PowerSupply) },
            { FlashDataType.SlcLoop, typeof(PanelFlash.Gen1.SlcLoop) },
            { FlashDataType.Dialer, typeof(Dialer) },
            { FlashDataType.Psn1000PowerSupply, typeof(PanelFlash.Gen1.Psn1000PowerSupply) },
            { FlashDataType.Pfc6500PowerSupply, typeof(PanelFlash.Gen1.Pfc6500PowerSupply) },
            { FlashDataType.IPDialer, typeof(IPDialer) },
            { FlashDataType.Drv50, typeof(Drv50) },
            { FlashDataType.Rly5, typeof(Rly5) },
            { FlashDataType.Led16, typeof(Led16) },
            { FlashDataType.Fcb1000, typeof(Fcb1000) },
            { FlashDataType.Spg1000, typeof(Spg1000) },
            { FlashDataType.Fib1000, typeof(Fib1000) },
            { FlashDataType.Pfc6006Smp, typeof(PanelFlash.Gen1.Pfc6006SmpPowerSupply) },
            { FlashDataType.Mc1000HostSide, typeof(Mc1000Host) },
            { FlashDataType.Mc1000ClientSide, typeof(Mc1000Client) },
            { FlashDataType.ProgrammableEols, typeof(ProgrammableEolValues) },
            { FlashDataType.NetworkDefinition, typeof(NetworkDefinition) },
            { FlashDataType.UserBuildingAccess, typeof(UserBuildingAccess) },
            { FlashDataType.ZoneBuildingReference, typeof(ZoneBuildingReference) },
            { FlashDataType.NetworkAnnunciator, typeof(NetworkAnnunciator) },
            { FlashDataType.PseudoPoint, typeof(PseudoPoints) },
            { FlashDataType.Nce1000, typeof(Nce1000) },
            { FlashDataType.DialerAccountPanelMask, typeof(NetworkDialerPanels) },
            { FlashDataType.IPDialerAccountPanelMask, typeof(NetworkIPDialerPanels) },
            { FlashDataType.Ncf1000, typeof(Ncf1000) },
            { FlashDataType.DistributedAmpSingleChannel, typeof(DistributedAmp) },
            { FlashDataType.DistributedAmpDualChannel, typeof(DistributedAmp) },
            { FlashDataType.Vm1000, typeof(Vm1000) },
            { FlashDataType.Rvm1000, typeof(Vm1000) },
            { FlashDataType.Fft1000, typeof(Fft1000) },
        };

        /// <summary>
        /// The records that a first-generation panel keeps in their older layouts, as 065 reads and
        /// writes them by model: read in their Gen1 classes, and handed on in the current classes
        /// that the DACR report reads (the IP dialer, whose older table it does not read, as it is).
        /// </summary>
        internal static readonly Dictionary<FlashDataType, Type> Gen1RecordTypes = new Dictionary<FlashDataType, Type>
        {
            { FlashDataType.SystemOptions, typeof(PanelFlash.Gen1.SystemOptions) },
            { FlashDataType.Zone, typeof(PanelFlash.Gen1.Zone) },
            { FlashDataType.IPDialer, typeof(PanelFlash.Gen1.IPDialer) },
            { FlashDataType.Drv50, typeof(PanelFlash.Gen1.Drv50) },
            { FlashDataType.Rly5, typeof(PanelFlash.Gen1.Rly5) },
            { FlashDataType.Led16, typeof(PanelFlash.Gen1.Led16) },
        };

        /// <summary>The first-generation model among those the DACR report names (its ConfigurationDetector).</summary>
        static readonly string[] Gen1Models = { "PFC6006" };

        /// <summary>
        /// Needs a seekable stream, since it reads Length and sets Position. A trailing remainder
        /// of under four bytes is ignored.
        /// </summary>
        public PanelConfigurationFile ReadFromStream(Stream stream)
        {
            var file = new PanelConfigurationFile();
            while (stream.Length - stream.Position >= 4)
            {
                // The block ends 4 bytes past the start of its count: at position 0 with a count
                // of 100, end is 104.
                var end = stream.Position + 4 + stream.DeserializeInt<uint>(typeof(uint));
                // A count that runs past the stream's end marks the panel null at once, and none
                // of its records is read.
                var panel = end <= stream.Length ? new PanelConfiguration() : null;
                var gen1 = false;
                // Stops once the panel is marked damaged, or when fewer bytes than a flash header
                // remain in the block. Those leftover bytes are then skipped at the block's end.
                while (panel != null && end - stream.Position >= (int)StructureSize.FlashHeader)
                {
                    var start = stream.Position;
                    var header = stream.ReadStruct<FlashHeader>();
                    // A length below the header size marks damage. A zero length would otherwise
                    // leave the position at start below and loop on the same record forever.
                    if (header.Length < (int)StructureSize.FlashHeader)
                    {
                        panel = null;
                        break;
                    }
                    // Rewinds to the record's start, because each record class reads its own
                    // header as its first field.
                    stream.Position = start;
                    // When gen1 is set and the type has an older layout, the Gen1 class is used.
                    // Otherwise the current class is used, and unknown types fall through to be
                    // skipped.
                    if ((gen1 && Gen1RecordTypes.TryGetValue(header.DataType, out var type)) || RecordTypes.TryGetValue(header.DataType, out type))
                    {
                        var record = (IFlashRecord)Activator.CreateInstance(type, true);
                        // Any exception from reading, converting or checking the record, such as
                        // running out of bytes, marks the whole panel damaged rather than skipping
                        // that one record.
                        try
                        {
                            record.Deserialize(stream);
                            panel.Add(Current(record));
                            if (record is SoftwareAndVersion software)
                            {
                                // Only records after this one see the flag. An ApplicationName
                                // whose first word is PFC6006 sets it, a null name leaves it
                                // false, and a later version record can reset it.
                                gen1 = Gen1Models.Contains(software.ApplicationName?.Split(' ')[0]);
                            }
                        }
                        catch
                        {
                            panel = null;
                        }
                    }
                    // The header length, not the bytes Deserialize consumed, places the next
                    // record, clamped to the block. For example, start 10, length 40 and end 30
                    // give position 30, which ends the loop without reading into the next panel.
                    stream.Position = Math.Min(start + header.Length, end);
                }
                // Realigns to the next panel after a break or leftover bytes. It is clamped to the
                // stream's end when the count overran it, so the outer loop finishes.
                stream.Position = Math.Min(end, stream.Length);
                // A panel that is null, or whose block held no recognised record, is added as
                // null, since both null > 0 and 0 > 0 are false.
                file.Add(panel?.Count > 0 ? panel : null);
            }
            return file;
        }

        /// <summary>
        /// A first-generation record in its current class: the same fields, what the older layout
        /// lacks left zero (no panel id), and each point numbered by its place from 1, as 065 reads
        /// them. Any other record is handed on as it is.
        /// </summary>
        static IFlashRecord Current(IFlashRecord record)
        {
            // Matched by runtime type. Gen1.IPDialer has no case, so it reaches default unchanged.
            switch (record)
            {
                case PanelFlash.Gen1.SystemOptions options:
                    // Only the header, panel name and flags carry over; every other SystemOptions
                    // field keeps its default.
                    return new SystemOptions { Header = options.Header, PanelName = options.PanelName, SystemOptionFlags = options.SystemOptionFlags };
                case PanelFlash.Gen1.Zone zone:
                    // Each zone entry is copied field by field into a new array of the same order.
                    // A null ZoneData throws here and, through the caller's catch, marks the panel
                    // damaged.
                    return new Zone { Header = zone.Header, ZoneData = zone.ZoneData.Select(z => new ZoneData
                    {
                        Name = z.Name,
                        ZoneStyle = z.ZoneStyle,
                        AbortSwitchStyle = z.AbortSwitchStyle,
                        Flags = z.Flags,
                        AlarmCount = z.AlarmCount,
                        DaySensitivity = z.DaySensitivity,
                        NightSensitivity = z.NightSensitivity,
                        HeatSensitivity = z.HeatSensitivity,
                        ComboHeatSensitivity = z.ComboHeatSensitivity,
                        PreDischargeTimer = z.PreDischargeTimer,
                        ManualReleaseDischargeTimer = z.ManualReleaseDischargeTimer,
                        SoakTime = z.SoakTime,
                        AutoSilenceTimer = z.AutoSilenceTimer,
                        AutoUnsilenceTimer = z.AutoUnsilenceTimer,
                        SilenceInhibitTimer = z.SilenceInhibitTimer,
                        RestoreDelayTimer = z.RestoreDelayTimer,
                        PreDischargeOutputPattern = z.PreDischargeOutputPattern,
                        OutputPattern = z.OutputPattern,
                    }).ToArray() };
                case PanelFlash.Gen1.Drv50 device:
                    return Device<Drv50>(device, device.Points);
                case PanelFlash.Gen1.Rly5 device:
                    return Device<Rly5>(device, device.Points);
                case PanelFlash.Gen1.Led16 device:
                    return Device<Led16>(device, device.Points);
                default:
                    return record;
            }
        }

        static T Device<T>(IFlashDeviceRecord device, PanelFlash.Gen1.PointData[] points) where T : IFlashDeviceWithPointsRecord, new()
        {
            // The device header object is reused, not copied. Points are numbered by index, so the
            // third point gets Address 3.
            return new T
            {
                DeviceHeader = device.DeviceHeader,
                Points = points.Select((p, i) => new PointData
                {
                    Address = (byte)(i + 1),
                    Name = p.Name,
                    Function = p.Function,
                    Flags = (byte)p.Flags,
                    ZoneAssignmentCount = p.ZoneAssignmentCount,
                    ZoneAssignmentIndex = p.ZoneAssignmentIndex,
                }).ToArray(),
            };
        }

        /// <summary>
        /// Opens the file for reading and disposes it once the whole file is parsed. A file stream
        /// can seek, which ReadFromStream needs.
        /// </summary>
        public PanelConfigurationFile ReadFromFileSystemFile(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return ReadFromStream(stream);
            }
        }
    }
}
