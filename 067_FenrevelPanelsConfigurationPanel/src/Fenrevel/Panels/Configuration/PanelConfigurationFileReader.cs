using System;
using System.Collections.Generic;
using System.IO;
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

        public PanelConfigurationFile ReadFromStream(Stream stream)
        {
            var file = new PanelConfigurationFile();
            while (stream.Length - stream.Position >= 4)
            {
                var end = stream.Position + 4 + stream.DeserializeInt<uint>(typeof(uint));
                var panel = end <= stream.Length ? new PanelConfiguration() : null;
                while (panel != null && end - stream.Position >= (int)StructureSize.FlashHeader)
                {
                    var start = stream.Position;
                    var header = stream.ReadStruct<FlashHeader>();
                    if (header.Length < (int)StructureSize.FlashHeader)
                    {
                        panel = null;
                        break;
                    }
                    stream.Position = start;
                    if (RecordTypes.TryGetValue(header.DataType, out var type))
                    {
                        var record = (IFlashRecord)Activator.CreateInstance(type, true);
                        try
                        {
                            record.Deserialize(stream);
                            panel.Add(record);
                        }
                        catch
                        {
                            panel = null;
                        }
                    }
                    stream.Position = Math.Min(start + header.Length, end);
                }
                stream.Position = Math.Min(end, stream.Length);
                file.Add(panel?.Count > 0 ? panel : null);
            }
            return file;
        }

        public PanelConfigurationFile ReadFromFileSystemFile(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                return ReadFromStream(stream);
            }
        }
    }
}
