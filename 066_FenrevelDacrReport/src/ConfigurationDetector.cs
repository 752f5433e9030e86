/*
 * Works out per-panel facts from a panel configuration: the model, whether a dialer is present,
 * the panel's MC1000 host or client identity, and how panels in the same file are networked
 * through dialer tables. Core must run first, because it stores the configuration that
 * UpdateMc1000ClientDialers and UpdateDialers later read. UpdateMc1000ClientDialers reaches into
 * other detectors, keyed by 1-based panel id. It passes report types into their Targets and marks
 * them with a negative NetworkPanelId. HostPanels, ClientPanels and the private helpers all read
 * the same panel-assignment bitmaps: one bit per panel, eight per byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PF = Fenrevel.Panels.Configuration.PanelFlash;
using Fenrevel.Panels.Configuration;
using Fenrevel.Panel.Database;


namespace Fenrevel.DacrReport {
    class ConfigurationDetector {
        private PanelConfigurationFile
            _file;
        private PanelConfiguration _data;
        /// <summary>
        /// Keyed by the first word of the application name; IPX4000 also maps to Ipa4000.
        /// </summary>
        private static readonly Dictionary<string, PanelType> PanelTypeLUT = new Dictionary<string, PanelType>() {
            { "IPA4000", PanelType.Ipa4000},
            { "IPX4000", PanelType.Ipa4000},
            { "IPA100", PanelType.Ipa100},
            { "IPA60", PanelType.Ipa60},
            { "AFC1000", PanelType.Afc1000},
            { "AFC100", PanelType.Afc100},
            { "AFC50", PanelType.Afc50},
            { "ARC100", PanelType.Arc100},
            { "PFC6006", PanelType.Pfc6006},
            { "PFC4064", PanelType.Pfc4064}
        };
        public ConfigurationDetector(PanelConfigurationFile file) {
            _file = file;
        }
        public PanelType PnlType { get; private set; }
        public bool HasDialer { get; private set; }
        /// <summary>
        /// True for an MC1000 host or client, or once UpdateMc1000ClientDialers has set
        /// NetworkPanelId for this panel.
        /// </summary>
        public bool HasMC1000 { get { return (MC1000PanelId != 0 || NetworkPanelId != 0);} }
        /// <summary>
        /// 0 means no MC1000, 1 means host; a client gets address * 2 plus the low bit of its
        /// connection.
        /// </summary>
        public int MC1000PanelId { get; private set; }
        /// <summary>
        /// Two slots per host address, one per client, so index address * 2 or address * 2 + 1;
        /// only allocated when host records exist.
        /// </summary>
        public bool[] MC1000ClientsInstalled { get; private set; }
        /// <summary>
        /// Indexed by host address; filled only for hosts with at least one client in use.
        /// </summary>
        public string[] MC1000Labels { get; private set; }
        /// <summary>
        /// Set to this panel's own id when its dialers report for other panels, or to minus the
        /// panel id on a panel reported for.
        /// </summary>
        public int NetworkPanelId { get; private set; }
        /// <summary>
        /// ReportingPanelId prefers the MC1000 id; otherwise it takes the absolute network id, so
        /// -5 gives 5.
        /// </summary>
        public int ReportingPanelId { get { return (MC1000PanelId == 0) ? Math.Abs(NetworkPanelId) : MC1000PanelId; } }

        /// <summary>
        /// Read by IsMc1000HostWithReporting and filled by other detectors' UpdateDialers through
        /// HandleReportTypes.
        /// </summary>
        public DialerTargets Targets { get; set; }

        public PanelConfigurationFile File => _file;

        public void Core(PanelConfiguration data) {
            _data = data;
            // determine panel model
            PnlType = LookupPanelType(data.GetStruct<PF.SoftwareAndVersion>().ApplicationName);
            // check Dialer
            HasDialer = ( data.GetStructList<PF.Dialer>().Count() > 0 );
            // check MC1000
            MC1000PanelId = 0;
            if (data.GetStructList<PF.Mc1000Host>().Count() > 0) {
                MC1000PanelId = 1;
                MC1000ClientsInstalled = new bool[64];
                MC1000Labels = new string[32];
                foreach (PF.Mc1000Host host in data.GetStructList<PF.Mc1000Host>()) {
                    bool hasClients = false;
                    if ((host.Clients[0].ClientFlags & PF.ClientDataClientFlags.InUse) !=0) {
                        // Address 255 is treated as 0; address 5 marks slots 10 and 11 for clients
                        // 0 and 1.
                        MC1000ClientsInstalled[(host.DeviceHeader.Address == 255 ? 0 : host.DeviceHeader.Address) * 2] = true;
                        hasClients = true;
                    }
                    if ((host.Clients[1].ClientFlags & PF.ClientDataClientFlags.InUse) != 0) {
                        MC1000ClientsInstalled[(host.DeviceHeader.Address == 255 ? 0 : host.DeviceHeader.Address) * 2 + 1] = true;
                        hasClients = true;
                    }
                    if (hasClients) MC1000Labels[host.DeviceHeader.Address == 255 ? 0 : host.DeviceHeader.Address] = host.DeviceHeader.Name;
                }
            } else if (data.GetStructList<PF.Mc1000Client>().Count() > 0) {
                PF.Mc1000Client thisClient = data.GetStructList<PF.Mc1000Client>().FirstOrDefault();
                // Example: address 3 with an odd connection value gives 3 * 2 + 1 = 7.
                MC1000PanelId = thisClient.DeviceHeader.Address * 2 + ((((int)thisClient.ClientConnection & 1) == 0) ? 0 : 1);
            }
            // Runs after the MC1000 fields are computed, and those steps do their own 255-to-0
            // mapping; each record from GetPLinkStructList with address 255 gets address 0.
            foreach (PF.IFlashDeviceRecord addressChange in data.GetPLinkStructList() ) {
                if (addressChange.DeviceHeader.Address == 255) {
                    addressChange.DeviceHeader.Address = 0;
                }
            }
        }

        public bool IsMc1000HostWithReporting() {
            return MC1000PanelId == 1 && Targets.HasReporting;
        }
        public bool IsMc1000Client() {
            // Client ids come from address * 2 plus a bit, and only values above 1 count as
            // clients here.
            return MC1000PanelId > 1;
        }
        /// <summary>
        /// Loops over every other panel in the file. The result holds at most one key, clientId +
        /// 1, which is present when any such panel assigns this client in its dialer tables.
        /// </summary>
        public SortedList<int, int> HostPanels(PanelConfiguration clientPanel) {
            SortedList<int, int> panels = new SortedList<int, int>();
            int clientId = clientPanel.GetStruct<PF.SystemOptions>().PanelId;
            PanelConfiguration hostPanel;
            foreach (var panel in _file) {
                hostPanel = (PanelConfiguration)panel;
                // Reference comparison skips the client's own configuration.
                if (hostPanel == clientPanel) continue;
                if (ClientInFile(hostPanel, clientId)) {
                    // The same key is added once per matching panel, so the exception from a
                    // duplicate Add is swallowed.
                    try { panels.Add(clientId + 1, clientId + 1); } catch {  } // ignore duplicates
                }
            }
            return panels;
        }
        /// <summary>
        /// Bitmap test: panel 10 reads byte 1, bit 2 (mask 4). Table index runs parallel to the
        /// dialer's table entries and restarts for each dialer.
        /// </summary>
        private static bool ClientInFile(PanelConfiguration f, int panel) {
            int index;
            foreach (PF.Dialer dialer in f.GetStructList<PF.Dialer>()) {
                index = 0;
                var tables = f.GetStruct<PF.NetworkDialerPanels>().Panels;
                foreach (PF.DialerTableEntry entry in dialer.DialerTables) {
                    if ((entry.Flags & PF.DialerTableEntryFlags.TablePresent) != 0) {
                        if ( ( tables[index].PanelAssignments[panel / 8] & (1 << (panel % 8)) ) != 0) {
                            return true;
                        }
                    }
                    ++index;
                }
            }
            // An IP table counts only if at least one of its targets has a nonzero UDP port.
            foreach (PF.IPDialer IPdialer in f.GetStructList<PF.IPDialer>()) {
                index = 0;
                var tables = f.GetStruct<PF.NetworkIPDialerPanels>().Panels;
                foreach (PF.IPDialerTableEntry entry in IPdialer.IPDialerTables) {
                    if ((entry.Flags & PF.IPDialerTableEntryFlags.TablePresent) != 0) {
                        foreach (PF.IPDialerTarget target in entry.IPDialerTargets) {
                            if (target.UdpPortNumber != 0) {
                                if ((tables[index].PanelAssignments[panel / 8] & (1 << (panel % 8))) != 0) {
                                    return true;
                                }
                            }
                        }
                    }
                    ++index;
                }
            }
            return false;
        }
        /// <summary>
        /// Collects every bit set in the assignment bitmaps of present tables. The keys are
        /// zero-based bit positions, not the host's own id.
        /// </summary>
        public static SortedList<int, int> ClientPanels(PanelConfiguration hostPanel) {
            SortedList<int, int> panels = new SortedList<int, int>();
            int hostId = hostPanel.GetStruct<PF.SystemOptions>().PanelId;
            foreach (PF.Dialer dialer in hostPanel.GetStructList<PF.Dialer>()) {
                int index = 0;
                var tables = hostPanel.GetStruct<PF.NetworkDialerPanels>().Panels;
                foreach (PF.DialerTableEntry entry in dialer.DialerTables) {
                    if ((entry.Flags & PF.DialerTableEntryFlags.TablePresent) != 0) {
                        HandleClientPanelList(panels, tables[index].PanelAssignments);
                    }
                    ++index;
                }
            }

            foreach (PF.IPDialer IPdialer in hostPanel.GetStructList<PF.IPDialer>()) {
                int index = 0;
                var tables = hostPanel.GetStruct<PF.NetworkIPDialerPanels>().Panels;
                foreach (PF.IPDialerTableEntry entry in IPdialer.IPDialerTables) {
                    if ((entry.Flags & PF.IPDialerTableEntryFlags.TablePresent) != 0) {
                        foreach (PF.IPDialerTarget target in entry.IPDialerTargets) {
                            if (target.UdpPortNumber != 0) {
                                HandleClientPanelList(panels, tables[index].PanelAssignments);
                                // One target with a port is enough, so each table's bitmap is
                                // merged once.
                                break;
                            }
                        }
                    }
                    ++index;
                }
            }
            return panels;
        }

        /// <summary>
        /// Scans 256 bits, so v must hold at least 32 bytes; panels assigned by several tables are
        /// added once.
        /// </summary>
        private static void HandleClientPanelList(SortedList<int, int> panels, byte[] v) {
            for (int i = 0; i < 256; ++i) {
                if (((v[i / 8] & (1 << (i % 8)))) != 0) {
                    try { panels.Add(i, i); } catch { } // ignore duplicates
                }
            }
        }

        /// <summary>
        /// SortedList.Add throws on a duplicate key, so two panels with the same PanelId in the
        /// file raise an exception.
        /// </summary>
        public SortedList<int, int> PanelsInFile() {
            SortedList<int, int> panels = new SortedList<int, int>();
            foreach( PanelConfiguration panel in _file) {             
                panels.Add(panel.GetStruct<PF.SystemOptions>().PanelId, panel.GetStruct<PF.SystemOptions>().PanelId);
            }
            return panels;
        }

        /// <summary>
        /// Requires Core to have run on this detector, and configs must contain every panel id
        /// whose bit is set. Any match sets this panel's NetworkPanelId to its own id.
        /// </summary>
        public void UpdateMc1000ClientDialers(Dictionary<int, ConfigurationDetector> configs) {
            int mainId = _data.GetStruct<PF.SystemOptions>().PanelId;
            int index = 0;
            foreach (PF.Dialer dialer in _data.GetStructList<PF.Dialer>()) {
                foreach (PF.DialerTableEntry entry in dialer.DialerTables) {
                    if ((entry.Flags & PF.DialerTableEntryFlags.TablePresent) != 0) {
                        var panelList = _data.GetStruct<PF.NetworkDialerPanels>().Panels[index].PanelAssignments;
                        // Non-short-circuit | makes sure both the primary and the secondary target
                        // are processed; both use the primary target's flags.
                        if (UpdateDialers(configs, entry.PrimaryTarget.Flags, panelList, entry.PrimaryTarget) |
                            UpdateDialers(configs, entry.PrimaryTarget.Flags, panelList, entry.SecondaryTarget)) {
                            NetworkPanelId = mainId;
                        }
                    }
                    ++index;
                }
            }
            // IP dialer tables have their own parallel panel list, so the index restarts at 0.
            index = 0;
            foreach (PF.IPDialer IPdialer in _data.GetStructList<PF.IPDialer>()) {
                foreach (PF.IPDialerTableEntry entry in IPdialer.IPDialerTables) {
                    if ((entry.Flags & PF.IPDialerTableEntryFlags.TablePresent) != 0) {
                        var panelList = _data.GetStruct<PF.NetworkIPDialerPanels>().Panels[index].PanelAssignments;
                        foreach (PF.IPDialerTarget target in entry.IPDialerTargets) {
                            // Flags come from the first IP target for every target in the entry.
                            if (UpdateDialers(configs, entry.IPDialerTargets[0].TargetFlags, panelList, target)) {
                                NetworkPanelId = mainId;
                            }
                        }
                    }
                    ++index;
                }
            }
        }


        /// <summary>
        /// Checks bits 0–199 (panel ids 1–200) and skips the bit for this panel, mainId - 1. Bit 4
        /// updates configs[5] and sets its NetworkPanelId to -5. Returns true if any panel was
        /// assigned.
        /// </summary>
        bool UpdateDialers(Dictionary<int, ConfigurationDetector> configs, PF.DialerTargetFlags flags, byte[] panelList, PF.DialerTarget t) {
            bool mainHasMC1000 = false; ;
            int mainId = _data.GetStruct<PF.SystemOptions>().PanelId;
            for (int id = 0; id < 200; ++id) {
                if (id != mainId - 1) {
                    if ((panelList[id / 8] & (1 << (id % 8))) != 0) {
                        configs[id + 1].Targets.HandleReportTypes(flags, t);
                        configs[id + 1].NetworkPanelId = -id - 1;
                        mainHasMC1000 = true;
                    }
                }
            }
            return mainHasMC1000;
        }

        bool UpdateDialers(Dictionary<int, ConfigurationDetector> configs, PF.IPDialerTargetFlags targetFlags, byte[] panelList, PF.IPDialerTarget t) {
            bool mainHasMC1000 = false; ;
            // Targets with UDP port 0 are ignored and return false.
            if (t.UdpPortNumber != 0) {
                int mainId = _data.GetStruct<PF.SystemOptions>().PanelId;
                for (int id = 0; id < 200; ++id) {
                    if (id != mainId - 1) {
                        if ((panelList[id / 8] & (1 << (id % 8))) != 0) {
                            configs[id + 1].Targets.HandleReportTypes(targetFlags, t);
                            configs[id + 1].NetworkPanelId = -id - 1;
                            mainHasMC1000 = true;
                        }
                    }
                }
            }
            return mainHasMC1000;
        }

        /// <summary>
        /// Splits on spaces and looks up the first word, so "AFC100 x" gives Afc100; an unknown
        /// word gives None.
        /// </summary>
        private static PanelType LookupPanelType(string name) {
            string[] sl = name.Split(' ');
            if (PanelTypeLUT.ContainsKey(sl[0]))
                return PanelTypeLUT[sl[0]];
            return PanelType.None;
            
        }

    }
}
