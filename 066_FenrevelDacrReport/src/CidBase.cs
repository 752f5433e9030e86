/*
 * Builds a report table of the event codes a panel configuration can produce. Each event becomes
 * one twelve-column string row appended to Lines. The public Write... sections read a
 * PanelConfiguration and a ConfigurationDetector, format group, zone and address strings, and call
 * Write, which splits a slash-separated code into the four status columns. Point rows get their
 * codes from the static zone, type and function tables through Lookup. WriteEventCodes or
 * WriteSlcEventCodes then route each code to a column. SortedPlinks briefly redirects Lines so a
 * section's rows come out in device-address order, and rows otherwise keep the order of the calls
 * that wrote them.
 */
namespace Fenrevel.DacrReport
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Fenrevel.Panel.Database;
    using Fenrevel.Panels.Configuration;
    using Fenrevel.Panels.Configuration.PanelFlash;

    /// <summary>
    /// Every public section appends to the same Lines list, so one instance collects one report;
    /// Lines and Cache are the only state the instance keeps between calls.
    /// </summary>
    class CidBase
    {
        /// <summary>
        /// Each row has twelve columns in the order Header gives. SortedPlinks swaps this reference
        /// while it runs, so a Write made inside its callback lands in a per-address list first.
        /// </summary>
        public List<string[]> Lines { get; set; } = new List<string[]>();
        /// <summary>
        /// Supplies display text by key (Lookup), per point type and function (TypeName,
        /// TypeDescription) and per zone style (ZoneName); being get-only, the same cache serves
        /// every section.
        /// </summary>
        public StringCache Cache { get; } = new StringCache();

        /// <summary>
        /// Keyed by zone style number, each value holds three codes that WriteZoneEventCodes routes
        /// into status columns, "N/A" meaning no code. Styles absent here, such as 10 or 11,
        /// produce no zone row at all because the caller checks ContainsKey first.
        /// </summary>
        private static readonly Dictionary<int, string[]> ZonesTable = new Dictionary<int, string[]>
        {
            { 1, new string[] { "110", "373", "571" } },
            { 2, new string[] { "203", "373", "571" } },
            { 3, new string[] { "110", "373", "571" } },
            { 4, new string[] { "140", "373", "571" } },
            { 5, new string[] { "110", "373", "571" } },

            { 6, new string[] { "N/A", "373", "571" } },
            { 7, new string[] { "N/A", "373", "571" } },
            { 8, new string[] { "N/A", "373", "571" } },
            { 9, new string[] { "N/A", "373", "571" } },

            { 12, new string[] { "113", "373", "571" } },
            { 13, new string[] { "162", "373", "571" } },
            { 14, new string[] { "203", "373", "571" } },
            { 15, new string[] { "110", "373", "571" } },

            { 250, new string[] { "100", "373", "571" } },
            { 251, new string[] { "150", "373", "571" } },
            { 252, new string[] { "160", "373", "571" } },
            { 253, new string[] { "130", "373", "571" } }
        };
        /// <summary>
        /// Keyed by point type and consulted by Lookup only for functions 101 and above that
        /// FunctionsTable lacks. Types 6 and 8 carry only a first code, so those points never get a
        /// 373 or 571 column.
        /// </summary>
        private static readonly Dictionary<int, string[]> TypesTable = new Dictionary<int, string[]>
        {
            { 1, new string[] { "110", "373", "571" } },
            { 2, new string[] { "110", "373", "571" } },
            { 3, new string[] { "162", "373", "571" } },
            { 4, new string[] { "110", "373", "571" } },
            { 5, new string[] { "N/A", "373", "571" } },
            { 6, new string[] { "110", "N/A", "N/A" } },
            { 8, new string[] { "110", "N/A", "N/A" } },
            { 10, new string[] { "110", "373", "571" } }
        };
        /// <summary>
        /// Keyed by point function and checked first by Lookup, so a function listed here decides
        /// the codes whatever the point type is. Every entry in all three tables has exactly three
        /// elements, which the status labels in WriteSlcEventCodes depend on.
        /// </summary>
        private static readonly Dictionary<int, string[]> FunctionsTable = new Dictionary<int, string[]>
        {
            { 1, new string[] { "N/A", "373", "571" } },
            { 2, new string[] { "N/A", "373", "571" } },
            { 3, new string[] { "N/A", "373", "571" } },
            { 4, new string[] { "N/A", "373", "571" } },
            { 5, new string[] { "N/A", "373", "571" } },
            { 6, new string[] { "N/A", "373", "571" } },
            { 7, new string[] { "N/A", "373", "571" } },
            { 8, new string[] { "N/A", "373", "571" } },
            { 9, new string[] { "N/A", "373", "571" } },
            { 10, new string[] { "N/A", "373", "571" } },
            { 11, new string[] { "N/A", "373", "571" } },
            { 12, new string[] { "N/A", "373", "571" } },
            { 13, new string[] { "110", "373", "571" } },
            { 14, new string[] { "110", "373", "571" } },
            { 15, new string[] { "110", "373", "571" } },
            { 16, new string[] { "110", "373", "571" } },
            { 17, new string[] { "110", "373", "571" } },
            { 18, new string[] { "115", "373", "571" } },
            { 19, new string[] { "113", "373", "571" } },
            { 20, new string[] { "200", "373", "571" } },
            { 21, new string[] { "203", "373", "571" } },
            { 22, new string[] { "N/A", "373", "571" } },
            { 23, new string[] { "373", "373", "571" } },
            { 24, new string[] { "140", "373", "571" } },
            { 25, new string[] { "N/A", "373", "571" } },
            { 26, new string[] { "N/A", "373", "571" } },
            { 27, new string[] { "N/A", "373", "571" } },
            { 28, new string[] { "N/A", "373", "571" } },
            { 29, new string[] { "110", "373", "571" } },
            { 30, new string[] { "N/A", "373", "571" } },
            { 31, new string[] { "N/A", "373", "571" } },
            { 32, new string[] { "N/A", "373", "571" } },
            { 33, new string[] { "N/A", "373", "571" } },
            { 34, new string[] { "N/A", "373", "571" } },
            { 35, new string[] { "N/A", "373", "571" } },
            { 36, new string[] { "N/A", "373", "571" } },
            { 37, new string[] { "N/A", "373", "571" } },
            { 38, new string[] { "N/A", "373", "571" } },
            { 39, new string[] { "N/A", "373", "571" } },
            { 40, new string[] { "110", "373", "571" } },
            { 41, new string[] { "N/A", "373", "571" } },
            { 42, new string[] { "N/A", "373", "571" } },
            { 43, new string[] { "N/A", "373", "571" } },
            { 44, new string[] { "N/A", "373", "571" } },
            { 45, new string[] { "110", "373", "571" } },
            { 46, new string[] { "110", "373", "571" } },
            { 47, new string[] { "162", "373", "571" } },
            { 48, new string[] { "200", "373", "571" } },
            { 49, new string[] { "N/A", "373", "571" } },
            { 50, new string[] { "N/A", "373", "571" } },
            { 51, new string[] { "N/A", "373", "571" } },
            { 52, new string[] { "100", "373", "571" } },
            { 53, new string[] { "150", "373", "571" } },
            { 54, new string[] { "160", "373", "571" } },
            { 55, new string[] { "130", "373", "571" } },
            { 56, new string[] { "N/A", "373", "571" } },
            { 57, new string[] { "N/A", "373", "571" } },
            { 58, new string[] { "N/A", "373", "571" } },
            { 59, new string[] { "N/A", "373", "571" } },
            { 60, new string[] { "N/A", "373", "571" } },
            { 61, new string[] { "N/A", "373", "571" } },
            { 62, new string[] { "N/A", "373", "571" } },
            { 63, new string[] { "N/A", "373", "571" } },
            { 64, new string[] { "N/A", "373", "571" } },
            { 65, new string[] { "N/A", "373", "571" } },
            { 66, new string[] { "N/A", "373", "571" } },
            { 67, new string[] { "N/A", "373", "571" } },
            { 68, new string[] { "N/A", "373", "571" } },
            { 69, new string[] { "N/A", "373", "571" } },
            { 100, new string[] { "N/A", "373", "571" } }
        };

        /// <summary>
        /// Picks the three codes for a point from its function, then its type, and falls back to a
        /// "???" placeholder or null; null means the caller writes no row for that point or slot.
        /// </summary>
        private static string[] Lookup(int type, int function)
        {
            // The function wins outright: Lookup(2, 20) returns {"200","373","571"} whatever type
            // 2 would give.
            if (FunctionsTable.ContainsKey(function)) {
                return FunctionsTable[function];
            }
            // Only functions from 101 upward fall back to the type: Lookup(6, 101) returns
            // {"110","N/A","N/A"}. Function 100 never reaches here because FunctionsTable lists
            // it.
            if (function >= 101 && TypesTable.ContainsKey(type)) {
                return TypesTable[type];
            }
            // Unlisted functions 70 to 99, or above 104, give "???" in all three places. The
            // routing methods treat "???" like an ordinary active code, so it shows only in the
            // active column and only for a non-local point.
            if ((function > 69 && function < 100) || function > 104) {
                return new string[] { "???", "???", "???" };
            }
            // A type above 26 also yields the placeholder when the function did not match, e.g.
            // Lookup(30, 0).
            if (type > 26) {
                return new string[] { "???", "???", "???" };
            }
            // Everything else is null, e.g. Lookup(7, 101) (type not in TypesTable) or Lookup(0,
            // 0), which is what an unfilled SLC sub-slot holds.
            return null;
        }
        /// <summary>
        /// Formats the Address column: loop 0 or 255 gives the bare device number, otherwise
        /// two-digit loop and three-digit device, e.g. Address(3, 17) gives "03:017" and Address(0,
        /// 1005) gives "1005".
        /// </summary>
        private static string Address(int slc, int dev)
        {
            if (slc == 255 || slc == 0) {
                return dev.ToString(CultureInfo.InvariantCulture);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0:D2}:{1:D3}", slc, dev);
        }
        /// <summary>
        /// Routes up to three codes into the four status columns and writes one row. A row is
        /// written whenever values is non-null, even if every code is dropped. For example,
        /// {"110","N/A","N/A"} for a local point gives "///", a row with all four status columns
        /// empty.
        /// </summary>
        private void WriteEventCodes(ConfigurationDetector cd, bool byZone, string[] values, bool global, string group, string zone, string name, string qual1, string qual2, int pointId,
            int plinkId, string strtype, string zoneName, string typeDescription)
        {
            if (values != null) {
                // Slots match Header's order: active, supervisory, trouble, disabled. They are
                // joined with "/" so Write can split them back into columns.
                var v = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                foreach (string value in values) {
                    // "N/A" marks a position with no code and is skipped entirely.
                    if (value != "N/A") {
                        if (value == "373") {
                            v[2] = value;
                        } else if (value == "571") {
                            v[3] = value;
                        } else if (value == "200" || value =="203") {
                            // Codes 200 and 203 land in the supervisory column whether or not the
                            // point is global.
                            v[1] = value;
                        } else if (global) {
                            // Any other code goes to the active column only for a point in a
                            // non-local zone. A later code for the same column overwrites an
                            // earlier one.
                            v[0] = value;
                        }
                    }
                }
                // The description reads "qual1 loop qual2 point " for device points, e.g. "X 2 IN
                // 53 ", and "qual1 point " for zones. The trailing space stays in the text.
                if (!byZone) {
                    Write(string.Join("/", v), group, zone, name, qual1 + " " + plinkId + " " + qual2 + " " + pointId + " ", Address(plinkId, pointId), strtype, zoneName, typeDescription);
                } else {
                    Write(string.Join("/", v), group, zone, name, qual1 + " " + pointId + " ", Address(plinkId, pointId), strtype, zoneName, typeDescription);
                }

            }
        }
        /// <summary>
        /// Resolves a point's codes through Lookup and its type name and description through Cache,
        /// then writes a device-style row. A null lookup writes nothing.
        /// </summary>
        private void WriteEventCodes(ConfigurationDetector cd, int type, int function, bool global, string group, string zone, string name, string qual1, string qual2, int PointId, int PlinkId,
            string zoneName)
        {
            var tfv = Lookup(type, function);
            WriteEventCodes(cd, false, tfv, global, group, zone, name, qual1, qual2, PointId, PlinkId, Cache.TypeName(type, function), zoneName, Cache.TypeDescription(type, function));

        }
        /// <summary>
        /// Only zone styles listed in ZonesTable are written. The zone column is the zone number
        /// modulo 1000 in three digits, so zone 1005 gives "005".
        /// </summary>
        private void WriteZoneEventCodes(ConfigurationDetector cd, int type, bool global, string group, string name, string qual, int zone, string zoneName)
        {
            if (ZonesTable.ContainsKey(type)) {
                var tfv = ZonesTable[type];
                string npoint = (zone % 1000).ToString("D3", CultureInfo.InvariantCulture);
                // Passing 0 as the loop makes Address print the bare zone number, e.g. "1005".
                // Cache.ZoneName(type) fills both the type and type-description columns.
                WriteEventCodes(cd, true, tfv, global, group, npoint, name, qual, null, zone, 0, Cache.ZoneName(type), zoneName, Cache.ZoneName(type));
            }
        }
        /// <summary>
        /// Handles one SLC address with up to six slots, where slot 0 is the main device and slots
        /// 1 to 5 hold sub-addresses. Array t collects one slot's codes, while v accumulates across
        /// all slots. Without oneLine, each slot that contributed a code gets its own row. With
        /// oneLine, a single merged row is written after the loop.
        /// </summary>
        private void WriteSlcEventCodes(ConfigurationDetector cd, int[] type, int[] function, bool[][] supervs, bool[] global, string group, string zone, string[] names, string qual1, string qual2, int PointId,
            int PlinkId, string[] zoneNames, bool oneLine)
        {
            // Shared by all slots: a later slot overwrites the supervisory, trouble and disabled
            // columns, while active codes are joined with commas.
            var v = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
            // Index of the last slot that contributed anything; it decides whether the merged row
            // is written and which form it takes.
            var last = -1;
            for (int ind = 0; ind < type.Length; ind++) {
                var t = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                // Stays -1 until this slot contributes a routed code, and gates the slot's own
                // row.
                var first = -1;
                var argb = Lookup(type[ind], function[ind]);
                if (argb != null) {
                    // Labels the three positions of argb. One label is removed after each value,
                    // so First() == "Alarm" holds only while the first value is handled.
                    var statusList = new List<string>() {
                        "Alarm", "Trouble", "Disabled"
                    };
                    foreach (string st in argb) {
                        if (st != "N/A") {
                            // Codes 373 and 571 are always taken; any other code counts only when
                            // this slot's point is in a non-local zone.
                            if (st == "373" || st == "571" || global[ind]) {
                                last = ind;
                                if (first < 0) {
                                    first = ind;
                                }
                                if (st == "373") {
                                    v[2] = st;
                                    t[2] = st;
                                } else if (st == "571") {
                                    v[3] = st;
                                    t[3] = st;
                                } else if (global[ind]) {
                                    if (st == "200" || st == "203") {
                                        v[1] = st;
                                        t[1] = st;
                                    } else if (statusList.First() == "Alarm" && supervs[ind][0]) {
                                        if (string.IsNullOrEmpty(v[1])) {
                                            v[1] = "200";
                                            t[1] = "200";
                                        }
                                    } else {
                                        last = ind;
                                        if (first == 0) {
                                            first = ind;
                                        }
                                        // Active codes accumulate: "110" then "162" becomes
                                        // "110,162". Contains is a substring test, so a code
                                        // already present is not appended again.
                                        if (string.IsNullOrEmpty(v[0])) {
                                            v[0] = st;
                                        } else if (!v[0].Contains(st)) {
                                            v[0] += "," + st;
                                        }
                                        t[0] = st;
                                    }
                                }
                            }
                        }
                        // The label is removed for every value, including "N/A" ones, so each
                        // label stays aligned with its position in argb.
                        statusList.RemoveAt(0);
                    }
                    // The second supervision flag supplies "200" only if the shared v has no
                    // supervisory code yet. This step sets last but not first, so a slot that
                    // contributes only here gets no separate row and counts only toward the merged
                    // one.
                    if (string.IsNullOrEmpty(v[1]) && supervs[ind][1]) {
                        last = ind;
                        v[1] = "200";
                        t[1] = "200";
                    }
                }
                // Slot 0 uses the plain address; slot ind gets the suffix "." plus (ind - 1). For
                // example, loop 2, point 5, slot 2 gives "02:005.1".
                if (first != -1 && !oneLine) {
                    Write(string.Join("/", t), group, zone, names[ind], qual1 + " " + PlinkId + " " + qual2 + " " + PointId + " ", Address(PlinkId, PointId) + (ind == 0 ? string.Empty : ("." + (ind - 1))),
                        Cache.TypeName(type[ind], function[ind]), zoneNames[ind], Cache.TypeDescription(type[ind], function[ind]));
                }
            }
            // When only slot 0 contributed, the merged row carries slot 0's name, description and
            // zone name. Otherwise those columns are blank because the row mixes several slots.
            // The type columns always come from slot 0.
            if (last != -1 && oneLine) {
                if (last == 0) {
                    Write(string.Join("/", v), group, zone, names[0], qual1 + " " + PlinkId + " " + qual2 + " " + PointId + " ", Address(PlinkId, PointId),
                        Cache.TypeName(type[0], function[0]), zoneNames[0], Cache.TypeDescription(type[0], function[0]));
                } else {
                    Write(string.Join("/", v), group, zone, string.Empty, string.Empty, Address(PlinkId, PointId), Cache.TypeName(type[0], function[0]), string.Empty,
                        Cache.TypeDescription(type[0], function[0]));
                }
            }
        }
        /// <summary>
        /// Runs func once for each configuration record whose type is in types, with Lines pointed
        /// at a fresh list stored under that record's address. It then restores Lines and appends
        /// the lists for addresses 0 to 31 in order. Devices at addresses 5 then 2 therefore come
        /// out as 2, then 5. Addresses must be below 32, and a later record at the same address
        /// replaces the earlier one's rows.
        /// </summary>
        public void SortedPlinks(PanelConfiguration pd, PLinkDeviceType[] types, Action<IFlashDeviceRecord> func)
        {
            // The caller's list is held here and restored below; until then, every Write made in
            // func goes only into the per-address list.
            var saved = Lines;
            var sorted = new List<string[]>[32];
            foreach (var v in pd.GetPLinkStructList()) {
                foreach (var t in types) {
                    if (t == v.DeviceHeader.DeviceType) {
                        Lines = sorted[v.DeviceHeader.Address] = new List<string[]>();
                        func(v);
                        // Stops after the first matching type, so a record is handled once even if
                        // types lists its type twice.
                        break;
                    }
                }
            }
            Lines = saved;
            // A null entry means no matching device at that address.
            foreach (var list in sorted) {
                if (list != null) {
                    foreach (var line in list) {
                        Lines.Add(line);
                    }
                }
            }
        }
        /// <summary>
        /// Splits the code on "/" into up to four status columns: "//373" fills only the trouble
        /// column, "110" only the active one, and parts beyond the fourth are ignored. In the
        /// stored row, ZoneName comes before Name, which matches Header rather than the parameter
        /// order.
        /// </summary>
        public void Write(string EventCode, string Group, string Zone, string Name, string Description, string Address, string Type, string ZoneName, string TypeDescription)
        {
            var eventCodes = EventCode.Split('/');
            Lines.Add(new string[] { eventCodes[0], eventCodes.Length > 1 ? eventCodes[1] : string.Empty, eventCodes.Length > 2 ? eventCodes[2] : string.Empty, eventCodes.Length > 3 ? eventCodes[3] : string.Empty,
            Group, Zone, ZoneName, Name, Description, Address, Type, TypeDescription});
        }
        /// <summary>
        /// Adds the title row in the same column order that Write produces. Four titles contain an
        /// embedded line break.
        /// </summary>
        public void Header()
        {
            Lines.Add((new string[]
            {
                        "Active\nStatus",
                        "Supervisory\nStatus",
                        "Trouble\nStatus",
                        "Disabled\nStatus",
                        "Group", "Zone", "Zone Name", "Point Name", "Point Description", "Address", "Type", "Type Description"
            }));
        }
        public int SuperColumnDemarcation => 6;
        /// <summary>
        /// Writes the fixed system-event rows for one panel. The group is the panel number in two
        /// digits, e.g. 7 gives "07", and the zone is "000". Most codes have no slash, so they sit
        /// in the active column.
        /// </summary>
        public void WriteSinglePanelConfiguration(int addr, bool panelReport)
        {
            var panel = string.Format(CultureInfo.InvariantCulture, "{0,2:D2}", addr);
            Write("305", panel, "000", string.Empty, Cache.Lookup("SystemPowerUp"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("625", panel, "000", string.Empty, Cache.Lookup("DateChanged"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("625", panel, "000", string.Empty, Cache.Lookup("TimeChanged"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("628", panel, "000", string.Empty, Cache.Lookup("LocalProgramSuccessful"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("412", panel, "000", string.Empty, Cache.Lookup("RemoteProgramSuccessful"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("413", panel, "000", string.Empty, Cache.Lookup("RemoteProgramFailed"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("305", panel, "000", string.Empty, Cache.Lookup("SystemReset"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("601", panel, "000", string.Empty, Cache.Lookup("SystemManualTest"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("602", panel, "000", string.Empty, Cache.Lookup("PeriodicTestNormal"), string.Empty, string.Empty, string.Empty, string.Empty);
            Write("608", panel, "000", string.Empty, Cache.Lookup("PeriodicTestOffNormal"), string.Empty, string.Empty, string.Empty, string.Empty);


            Write("604", panel, "000", string.Empty, Cache.Lookup("FireDrill"), string.Empty, string.Empty, string.Empty, string.Empty);
            // The extra rows use "/203" and "//373" to place their codes in the supervisory and
            // trouble columns.
            if (panelReport) {
                Write("110", panel, "000", string.Empty, Cache.Lookup("SystemAlarm"), string.Empty, string.Empty, string.Empty, string.Empty);
                Write("/203", panel, "000", string.Empty, Cache.Lookup("SystemSupervisory"), string.Empty, string.Empty, string.Empty, string.Empty);
                Write("//373", panel, "000", string.Empty, Cache.Lookup("SystemTrouble"), string.Empty, string.Empty, string.Empty, string.Empty);
            }
        }
        /// <summary>
        /// With all set and a non-zero reporting panel id, that id becomes the group. Otherwise the
        /// rows are written for panel 0.
        /// </summary>
        public void WritePanelConfiguration(ConfigurationDetector cd, bool all, bool panelReport)
        {
            if (all && cd.ReportingPanelId != 0) {
                WriteSinglePanelConfiguration(cd.ReportingPanelId, panelReport);
                if (panelReport && cd.MC1000PanelId == 1) {
                    // Starting at 2 skips client entries 0 and 1, and the loop reads
                    // MC1000ClientsInstalled up to index 63.
                    for (int ind = 2; ind < 64; ind++) {
                        if (cd.MC1000ClientsInstalled[ind]) {
                            WriteSinglePanelConfiguration(ind, panelReport);
                        }
                    }
                }
            } else {
                WriteSinglePanelConfiguration(0, panelReport);
            }
        }
        /// <summary>
        /// Each allowed user whose AccessFlags has bit 0x1000 gets a "//330" trouble row. The index
        /// comes from List.IndexOf over the profiles, which is -1 when the user is not among them.
        /// </summary>
        public void WriteSupervisedUser(ConfigurationDetector cd, PanelConfiguration pd)
        {
            foreach (var user in pd.AllowedUsers) {
                if (((long)user.AccessFlags & 4096L) != 0) {
                    var ind = pd.GetStruct<UserProfiles>().Profiles.ToList().IndexOf(user);
                    // For panel 0 the user index becomes the group, e.g. 3 gives "03", with zone
                    // "000". Otherwise the panel id is the group and the index becomes a
                    // three-digit zone such as "003".
                    if (cd.ReportingPanelId == 0) {
                        var sel = string.Format(CultureInfo.InvariantCulture, "{0,2:D2}", ind);
                        Write("//330", sel, "000", string.Empty, Cache.Lookup("PCConnectSupervisionTrouble"), ind.ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty, "Supervised User");
                    } else {
                        var addr = string.Format(CultureInfo.InvariantCulture, "{0,2:D2}", cd.ReportingPanelId);
                        var selector = string.Format(CultureInfo.InvariantCulture, "{0,3:D3}", ind);
                        Write("//330", addr, selector, string.Empty, Cache.Lookup("PCConnectSupervisionTrouble"), ind.ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty, "Supervised User");
                    }
                }
            }
        }
        /// <summary>
        /// Writes a built-in keypad row only for the listed panel types, then two rows for each
        /// RA6075 or RA6500 annunciator in address order. Under MC1000 the group is addr; otherwise
        /// each row uses a fixed group per model.
        /// </summary>
        public void WriteRemoteAnnunciators(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            switch (cd.PnlType) {
                case PanelType.Afc50:
                case PanelType.Afc100:
                case PanelType.Ipa60:
                case PanelType.Ipa100:
                    Write("//333", cd.HasMC1000 ? addr : "03", "000", "Built-in Keypad", Cache.Lookup("RA6075") + " 0 Trouble", "0", "LCD Annunciator", string.Empty, "Annunciator");
                    break;
                case PanelType.Pfc4064:
                    Write("//333", cd.HasMC1000 ? addr : "27", cd.HasMC1000 ? "???" : "000", "Built-in Keypad", Cache.Lookup("4x20Keypad") + " 0 Trouble", "0", "LCD Annunciator", string.Empty, "Annunciator");
                    break;
                case PanelType.Afc1000:
                case PanelType.Ipa4000:
                    Write("//333", cd.HasMC1000 ? addr : "09", cd.HasMC1000 ? "080" : "000", "Built-in Keypad", Cache.Lookup("RA6500") + " 0 Trouble", "0", "LCD Annunciator", string.Empty, "Annunciator");
                    break;
            }
            // Marks addresses already written. Entry 0 is preset because the built-in keypad row
            // above already uses address "0", so a record at address 0 adds nothing.
            var ct = new bool[32];
            ct[0] = true;
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.RA6075, PLinkDeviceType.RA6500 }, (v)=> {
                if (!ct[v.DeviceHeader.Address]) {
                    var name = v.DeviceHeader.Address.ToString("D3", CultureInfo.InvariantCulture);
                    // Zone for the second row under MC1000: the address plus 80, e.g. 3 gives
                    // "083". Each annunciator yields both an RA6075 row and an RA6500 row.
                    var ns = (v.DeviceHeader.Address + 80).ToString("D3", CultureInfo.InvariantCulture);
                    Write("//333", cd.HasMC1000 ? addr : "03", name, v.DeviceHeader.Name, Cache.Lookup("RA6075") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "LCD Annunciator", string.Empty, "Annunciator");
                    Write("//333", cd.HasMC1000 ? addr : "09", cd.HasMC1000 ? ns : name, v.DeviceHeader.Name, Cache.Lookup("RA6500") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "LCD Annunciator", string.Empty, "Annunciator");
                    // Setting the mark keeps a second record at the same address from adding rows
                    // again.
                    ct[v.DeviceHeader.Address] = true;
                }
            });
        }
        /// <summary>
        /// When a dialer is present, writes its trouble row twice, once under each dialer label,
        /// with groups "04" and "28" when there is no MC1000. The zone is the dialer's address in
        /// three digits.
        /// </summary>
        public void WriteUDACT(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.HasDialer) {
                var v = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Dialer>();
                var add = v.DeviceHeader.Address;
                var name = add.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "04", name, v.DeviceHeader.Name, Cache.Lookup("UD1000") + " " + add.ToString(CultureInfo.InvariantCulture) + " Trouble",
                    add.ToString(CultureInfo.InvariantCulture), "UD-1000", string.Empty, "Dialer");
                Write("//333", cd.HasMC1000 ? addr : "28", name, v.DeviceHeader.Name, Cache.Lookup("UD2000") + " " + add.ToString(CultureInfo.InvariantCulture) + " Trouble",
                    add.ToString(CultureInfo.InvariantCulture), "UD-2000", string.Empty, "Dialer");
            }
        }
        /// <summary>
        /// Always writes the communications-fail row when a dialer exists. Bit 4 of each line
        /// configuration's flags then adds that line's trouble row and a communications trouble row
        /// at zone "100" or "200".
        /// </summary>
        public void WriteDACTReporting(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.HasDialer) {
                Dialer dialer1 = pd.GetStruct<Dialer>();
                Write("//350", cd.HasMC1000 ? addr : "00", "000", string.Empty, Cache.Lookup("DactCommunicationsFail"), string.Empty, string.Empty, string.Empty, "Dialer");
                if ((dialer1.LineConfigurations[0].Flags & 4) != 0) {
                    Write("//351", cd.HasMC1000 ? addr : "00", "000", string.Empty, (Cache.Lookup("DactLine") + " 1 Trouble"), string.Empty, string.Empty, string.Empty, "Dialer");
                }
                if ((dialer1.LineConfigurations[1].Flags & 4) != 0) {
                    Write("//352", cd.HasMC1000 ? addr : "00", "000", string.Empty, (Cache.Lookup("DactLine") + " 2 Trouble"), string.Empty, string.Empty, string.Empty, "Dialer");
                }
                if ((dialer1.LineConfigurations[0].Flags & 4) != 0) {
                    Write("//354", cd.HasMC1000 ? addr : "00", "100", string.Empty, (Cache.Lookup("DactCom") + " 1 Trouble"), string.Empty, string.Empty, string.Empty, "Dialer");
                }
                if ((dialer1.LineConfigurations[1].Flags & 4) != 0) {
                    Write("//354", cd.HasMC1000 ? addr : "00", "200", string.Empty, (Cache.Lookup("DactCom") + " 2 Trouble"), string.Empty, string.Empty, string.Empty, "Dialer");
                }
                // Only the first five dialer tables are read. A table with bit 1 set gives a
                // primary row at zone num + 1 and a secondary row at num + 21, e.g. num 2 gives
                // "003", "023" and account label "3".
                for (int num = 0; num < 5; num++) {
                    if (((int)dialer1.DialerTables[num].Flags & 1) != 0) {
                        Write("//354", cd.HasMC1000 ? addr : "00", (num + 1).ToString("D3", CultureInfo.InvariantCulture), string.Empty, (Cache.Lookup("DactPrimaryTargetTroubleAccount") + (num + 1).ToString(CultureInfo.InvariantCulture)), string.Empty, string.Empty,
                            string.Empty, "Dialer");
                        Write("//354", cd.HasMC1000 ? addr : "00", (num + 21).ToString("D3", CultureInfo.InvariantCulture), string.Empty, (Cache.Lookup("DactSecondaryTargetTroubleAccount") + (num + 1).ToString(CultureInfo.InvariantCulture)), string.Empty, string.Empty,
                            string.Empty, "Dialer");
                    }
                }
            }
        }
        /// <summary>
        /// The IP dialer may be absent, in which case nothing is written. Bit 1 of its header flags
        /// adds the Ethernet trouble row.
        /// </summary>
        public void WriteIPReporting(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            IPDialer tipDialer = pd.GetStruct<IPDialer>();
            if (tipDialer != null) {
                if ((tipDialer.DeviceHeader.Flags & 1) != 0) {
                    Write("//356", cd.HasMC1000 ? addr : "00", "000", string.Empty, Cache.Lookup("IPReportingEthernetTrouble"), string.Empty, string.Empty, string.Empty, "IP Dialer");
                }
                // Reads 64 tables. Each table with bit 1 set writes a row for every target with a
                // non-zero UDP port: inx 4 gives zones "105" and "205" with account label "5".
                for (int inx = 0; inx < 64; inx++) {
                    var tipDialerTable = tipDialer.IPDialerTables[inx];
                    if (((int)tipDialerTable.Flags & 1) != 0) {
                        if (tipDialerTable.IPDialerTargets[0].UdpPortNumber != 0) {
                            Write("//354", cd.HasMC1000 ? addr : "00", (inx + 101).ToString("D3", CultureInfo.InvariantCulture), string.Empty, Cache.Lookup("IPPrimaryTargetTroubleAccount") + (inx + 1).ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty, string.Empty, "IP Dialer");
                        }
                        if (tipDialerTable.IPDialerTargets[1].UdpPortNumber != 0) {
                            Write("//354", cd.HasMC1000 ? addr : "00", (inx + 201).ToString("D3", CultureInfo.InvariantCulture), string.Empty, Cache.Lookup("IPSecondaryTargetTroubleAccount") + (inx + 1).ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty, string.Empty, "IP Dialer");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only the first Class A card of either type is written, as two rows with groups "07" and
        /// "08" when there is no MC1000. Under MC1000 the second row's zone is "001".
        /// </summary>
        public void WriteClassA(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            foreach (var plink in pd.GetPLinkStructList()) {
                if (plink.DeviceHeader.DeviceType == PLinkDeviceType.CLASSA6075 || plink.DeviceHeader.DeviceType == PLinkDeviceType.CLASSA6500) {
                    Write("//333", cd.HasMC1000 ? addr : "07", "000", string.Empty, Cache.Lookup("CA6075") + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "Class A Card", string.Empty, "Class A Card");
                    Write("//333", cd.HasMC1000 ? addr : "08", cd.HasMC1000 ? "001" : "000", string.Empty, Cache.Lookup("CA6500") + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "Class A Card", string.Empty, "Class A Card");
                    break;
                }
            }
        }
        /// <summary>
        /// Writes one row per relay card in address order; under MC1000 the zone is the address
        /// plus 200, e.g. 3 gives "203". The cast on the points line assumes each record also
        /// implements IFlashDeviceWithPointsRecord.
        /// </summary>
        public void WriteRly5(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.RTI5 }, (v)=> {
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 200) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "14", name, v.DeviceHeader.Name, Cache.Lookup("Rly5") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "Rly5", string.Empty, "Relay card");
                if (withPoints) {
                    var ct = v.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                    foreach (var point in ((IFlashDeviceWithPointsRecord)v).Points) {
                        // Only assigned points in non-local zones get a disable row "///571". The
                        // zone is 600 plus the point address, e.g. 4 gives "604", and the group is
                        // the card's address in two digits.
                        if (point.Function != PadDevicePointFunction.None && pd.IsPointInNonLocalZone(point)) {
                            var cls = (point.Address + 600).ToString("D3", CultureInfo.InvariantCulture);
                            var add = Address(v.DeviceHeader.Address, point.Address);
                            var res = Cache.Lookup("Rly5") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " " + point.Address.ToString(CultureInfo.InvariantCulture) + " Disable";
                            var z = pd.ZoneLabel(point);
                            Write("///571", ct, cls, point.Name, res, add, string.Empty, z, "Relay card");
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Writes one trouble row per LED card in address order, with zone offset 240 under MC1000.
        /// With withPoints, assigned points in non-local zones get a row each.
        /// </summary>
        public void WriteLed16(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.LED16 }, (v)=> {
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 240) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "15", name, v.DeviceHeader.Name, Cache.Lookup("Led16") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "LED-16", string.Empty, "LED Card");
                if (withPoints) {
                    var ct = v.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                    foreach (var point in ((IFlashDeviceWithPointsRecord)v).Points) {
                        if (point.Function != PadDevicePointFunction.None && pd.IsPointInNonLocalZone(point)) {
                            var cls = (point.Address + 500).ToString("D3", CultureInfo.InvariantCulture);
                            string res = string.Empty;
                            string zone = string.Empty;
                            // Each run of three addresses from 1 up forms one zone's alarm,
                            // supervisory and trouble LEDs. Address 5 gives remainder 1, so a
                            // supervisory LED, in zone 4 / 3 + 1 = 2, with zone column "505".
                            // Address 0 gives remainder -1 in C#, which matches no case, so res
                            // and zone stay empty.
                            switch ((point.Address - 1) % 3) {
                                case 0:
                                    res = Cache.Lookup("AlarmLedZone");
                                    zone = Cache.Lookup("GeneralPurposeOutput");
                                    break;
                                case 1:
                                    res = Cache.Lookup("SupvLedZone");
                                    zone = Cache.Lookup("GeneralPurposeOutput");
                                    break;
                                case 2:
                                    res = Cache.Lookup("TrblLedZone");
                                    zone = Cache.Lookup("ZoneTroubleOutput");
                                    break;
                            }
                            // The codes fill the trouble and disabled columns; the LED number
                            // shown is (address - 1) / 3 + 1.
                            Write("//373/571", ct, cls, res + " " + ((point.Address - 1) / 3 + 1).ToString(CultureInfo.InvariantCulture), Cache.Lookup("Led16") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " " + res + " " + ((point.Address - 1) / 3 + 1).ToString(CultureInfo.InvariantCulture), Address(v.DeviceHeader.Address, point.Address), zone, pd.ZoneLabel(point), "LED Card");
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Writes the single FCB-1000 trouble row only when that record exists; under MC1000 the
        /// zone is the address plus 280.
        /// </summary>
        public void WriteFcb1000(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            var sc = pd.GetStruct(PLinkDeviceType.FCB1000);
            if (sc != null) {
                var rs = cd.HasMC1000 ? (sc.DeviceHeader.Address + 280) : sc.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "16", name, sc.DeviceHeader.Name, Cache.Lookup("Fcb1000") + " " + sc.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", sc.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "FCB-1000", string.Empty, "FCB-1000");
            }
        }
        /// <summary>
        /// Under MC1000 the main printer row uses the fixed zone "321". The offline and
        /// out-of-paper rows use the address plus 900, e.g. 1 gives "901". Without MC1000 all three
        /// rows use the plain address.
        /// </summary>
        public void WriteSpg1000(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.SPG1000 }, (v1)=> {
                var v = (Spg1000)v1;
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 900) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "17", cd.HasMC1000 ? "321" : name, v.DeviceHeader.Name, Cache.Lookup("Spg1000") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "SPG-1000", string.Empty, "Printer");
                // Each supervision flag is tested on its own, so a printer can add both rows, one
                // of them, or neither.
                if ((v.ParallelPort.SupervisionFlags & SpgParallelSupervisionFlags.OfflineSupervision) != 0) {
                    Write("//336", cd.HasMC1000 ? addr : "17", name, string.Empty, (Cache.Lookup("Spg1000PrinterOffLine") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble"), string.Empty, string.Empty, string.Empty, "Printer");
                }
                if ((v.ParallelPort.SupervisionFlags & SpgParallelSupervisionFlags.OutOfPaperSupervision) != 0) {
                    Write("//335", cd.HasMC1000 ? addr : "17", name, string.Empty, (Cache.Lookup("Spg1000PrinterOutOfPaper") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble"), string.Empty, string.Empty, string.Empty, "Printer");
                }
            });
        }
        /// <summary>
        /// Writes one trouble row per FIB-1000 in address order, with zone offset 360 under MC1000.
        /// </summary>
        public void WriteFib1000(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.FIB1000 }, (v)=> {
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 360) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "18", name, v.DeviceHeader.Name, Cache.Lookup("Fib1000") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "FIB-1000", string.Empty, "FIB-1000");
            });
        }
        /// <summary>
        /// Runs only on panel 1 and treats clients in pairs (0,1), (2,3) and so on. A pair with
        /// either member installed gets one row. For example, client 5 gives pair 2, zone "442"
        /// under MC1000 or "002" otherwise, and label MC1000Labels[2].
        /// </summary>
        public void WriteMc1000Host(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.MC1000PanelId == 1) {
                for (int ind = 0; ind < 64; ind += 2) {
                    if (cd.MC1000ClientsInstalled[ind] || cd.MC1000ClientsInstalled[ind + 1]) {
                        var name = (cd.HasMC1000 ? (ind / 2 + 440) : (ind / 2)).ToString("D3", CultureInfo.InvariantCulture);
                        Write("//333", cd.HasMC1000 ? addr : "21", name, cd.MC1000Labels[ind / 2], Cache.Lookup("MC1000Host") + " Trouble", (ind / 2).ToString(CultureInfo.InvariantCulture), "MC-1000", string.Empty, "MC-1000");
                    }
                }
            }
        }
        /// <summary>
        /// A client panel with an id above 1 reports its pair number: id 7 gives 3, so zone "443"
        /// under MC1000 or "003" otherwise. This is the same numbering the host rows use for that
        /// pair.
        /// </summary>
        public void WriteMc1000Client(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.MC1000PanelId > 1) {
                var name = (cd.HasMC1000 ? (cd.MC1000PanelId / 2 + 440) : (cd.MC1000PanelId / 2)).ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "22", name, string.Empty, Cache.Lookup("MC1000Client") + " Trouble", (cd.MC1000PanelId / 2).ToString(CultureInfo.InvariantCulture), "MC-1000", string.Empty, "MC-1000");
            }
        }
        /// <summary>
        /// Writes one trouble row per DRV-50 card in address order, with zone offset 160 under
        /// MC1000. With withPoints, each assigned point gets zone 400 plus its address.
        /// </summary>
        public void WriteDrv50(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.DRV50 }, (v1)=> {
                var v = (Drv50)v1;
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 160) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "13", name, v.DeviceHeader.Name, Cache.Lookup("Drv50") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "DRV-50", string.Empty, "DRV-50");
                if (withPoints) {
                    var ct = v.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                    foreach (var point in v.Points) {
                        if (point.Function != PadDevicePointFunction.None) {
                            var cls = (point.Address + 400).ToString("D3", CultureInfo.InvariantCulture);
                            // Addresses 51 and up go through Lookup with "IN" in the description,
                            // e.g. point 53 on card 2 gives zone "453" and description "… 2 IN 53
                            // ". A local input still keeps its non-active codes.
                            if (point.Address >= 51) {
                                WriteEventCodes(cd, (int)point.PointType, (int)point.Function, pd.IsPointInNonLocalZone(point), ct, cls, point.Name, Cache.Lookup("Drv50"), "IN", point.Address, v.DeviceHeader.Address, pd.ZoneLabel(point));
                            } else {
                                // Points below 51 get an LED trouble and disable row only when
                                // they are in a non-local zone.
                                if (pd.IsPointInNonLocalZone(point)) {
                                    Write("//373/571", ct, cls, point.Name, Cache.Lookup("Drv50") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " LED " + point.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", Address(v.DeviceHeader.Address, point.Address), string.Empty, pd.ZoneLabel(point), "DRV-50");
                                }
                            }
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Writes five fixed rows for one power supply: general, AC, earth, battery and charger
        /// trouble, the last two sharing code 302. Under MC1000 the zone is the address plus 120. A
        /// device type of 0 is labelled "Built-in Pwr Sup" instead of taking the header name.
        /// </summary>
        private void WritePowerSupply(ConfigurationDetector cd, PanelConfiguration pd, IFlashDeviceRecord plink, bool withPoints, string addr, string text)
        {
            bool eight = cd.PnlType == PanelType.Ipa4000 || cd.PnlType == PanelType.Afc1000;
            var rs = cd.HasMC1000 ? (plink.DeviceHeader.Address + 120) : plink.DeviceHeader.Address;
            var name = rs.ToString("D3", CultureInfo.InvariantCulture);
            var label = ((byte)plink.DeviceHeader.DeviceType == 0) ? "Built-in Pwr Sup" : plink.DeviceHeader.Name;
            Write("//333", cd.HasMC1000 ? addr : "10", name, label, text + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            Write("//301", cd.HasMC1000 ? addr : "10", name, label, text + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " AC Power Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            Write("//310", cd.HasMC1000 ? addr : "10", name, label, text + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Earth Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            Write("//302", cd.HasMC1000 ? addr : "10", name, label, text + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Battery Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            Write("//302", cd.HasMC1000 ? addr : "10", name, label, text + " " + plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Battery Charger Trouble", plink.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            if (withPoints) {
                var up = plink.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                // Points up to address 2, or up to 6 on Ipa4000 and Afc1000 panels, are described
                // as "NAC", and later ones as "IO Ckt". So point 4 reads "NAC" only on those two
                // panel types.
                var naclimit = (!eight ? 2 : 6);
                foreach (var point in ((IFlashDeviceWithPointsRecord)plink).Points) {
                    if (point.Function != PadDevicePointFunction.None) {
                        // The point zone is 300 plus the point address, e.g. 3 gives "303". The
                        // group is the supply's address in two digits.
                        var dn = (point.Address + 300).ToString("D3", CultureInfo.InvariantCulture);
                        WriteEventCodes(cd, (int)point.PointType, (int)point.Function, pd.IsPointInNonLocalZone(point), up, dn, point.Name, text, point.Address <= naclimit ? "NAC" : "IO Ckt", point.Address, plink.DeviceHeader.Address, pd.ZoneLabel(point));
                    }
                }
            }
        }
        /// <summary>
        /// Built-in supply types are written in list order, not sorted. PSN-1000 supplies follow
        /// through SortedPlinks in address order, and both go through WritePowerSupply.
        /// </summary>
        public void WritePowerSupplies(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            foreach (var plink in pd.GetPLinkStructList()) {
                switch (plink.DeviceHeader.DeviceType) {
                    case PLinkDeviceType.POWERSUPPLY505:
                    case PLinkDeviceType.PS505P:
                    case PLinkDeviceType.POWERSUPPLY:
                    case PLinkDeviceType.POWERSUPPLY8_505:
                        WritePowerSupply(cd, pd, plink, withPoints, addr, "Internal power supply");
                        break;
                }
            }
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.PSN1000 }, (v)=> {
                WritePowerSupply(cd, pd, v, withPoints, addr, "PSN-1000");
            });
        }
        /// <summary>
        /// Writes one trouble row per IDC-6 in address order, with zone offset 480 under MC1000.
        /// Its points use zone 700 plus the address, and their description has an empty second
        /// qualifier.
        /// </summary>
        public void WriteIdc6(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.IDC6 }, (v)=> {
                var rs = cd.HasMC1000 ? (v.DeviceHeader.Address + 480) : v.DeviceHeader.Address;
                var name = rs.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : "26", name, v.DeviceHeader.Name, Cache.Lookup("Idc6") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "IDC-6", string.Empty, "IDC-6");
                if (withPoints) {
                    var ct = v.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                    foreach (var point in ((IFlashDeviceWithPointsRecord)v).Points) {
                        if (point.Function != PadDevicePointFunction.None) {
                            var cls = (point.Address + 700).ToString("D3", CultureInfo.InvariantCulture);
                            WriteEventCodes(cd, (int)point.PointType, (int)point.Function, pd.IsPointInNonLocalZone(point), ct, cls, point.Name, Cache.Lookup("Idc6"), string.Empty, point.Address, v.DeviceHeader.Address, pd.ZoneLabel(point));
                        }
                    }
                }
            });
        }
        public void WriteNceNcf(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr)
        {
            // The incoming addr has the form "Npi07", as built by WriteCommonData, and dropping
            // the first three characters leaves "07". A string shorter than three characters would
            // make Substring throw.
            addr = addr.Substring(3);
            // Two passes keep all NCE rows ahead of all NCF rows, each in address order. Inside
            // each pass the isCE test gives the same answer for every record: true in the first
            // pass and false in the second.
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.NCE1000 }, (v)=> {
                var isCE = v.DeviceHeader.DeviceType == PLinkDeviceType.NCE1000;
                // The zone is this panel's id plus 520 for NCE or 560 for NCF, e.g. panel 7 with
                // an NCF gives "567". The network-trouble row uses addr as its group even without
                // MC1000.
                int sop = pd.GetStruct<SystemOptions>().PanelId;
                sop += (isCE ? 520 : 560);
                var cls = (sop).ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : (isCE ? "33" : "34"), "000", v.DeviceHeader.Name, Cache.Lookup(isCE ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), isCE ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                Write("//356", addr, cls, v.DeviceHeader.Name, Cache.Lookup(isCE ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " " + Cache.Lookup("NetworkTrouble"), v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), isCE ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
            });
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.NCF1000 }, (v)=> {
                var isCE = v.DeviceHeader.DeviceType == PLinkDeviceType.NCE1000;
                int sop = pd.GetStruct<SystemOptions>().PanelId;
                sop += (isCE ? 520 : 560);
                var cls = (sop).ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : (isCE ? "33" : "34"), "000", v.DeviceHeader.Name, Cache.Lookup(isCE ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), isCE ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                Write("//356", addr, cls, v.DeviceHeader.Name, Cache.Lookup(isCE ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " " + Cache.Lookup("NetworkTrouble"), v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), isCE ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
            });
            // Each other panel in the file gets three rows under this panel's group, with zone
            // equal to the other panel's number, e.g. key 3 gives "003". The string compare
            // against addr skips this panel itself.
            foreach (var panel in cd.PanelsInFile()) {
                if (addr != panel.Key.ToString("D2", CultureInfo.InvariantCulture)) {
                    var fprnv = panel.Key.ToString("D3", CultureInfo.InvariantCulture);
                    Write("//333", addr, fprnv, string.Empty, addr + " " + Cache.Lookup("PanelTrouble") + " from Panel " + fprnv, string.Empty, "Network Cards", string.Empty, "Network Card");
                    Write("//333", addr, fprnv, string.Empty, addr + " " + Cache.Lookup("PanelRevisionTrouble") + " from Panel " + fprnv, string.Empty, "Network Cards", string.Empty, "Network Card");
                    Write("//333", addr, fprnv, string.Empty, addr + " " + Cache.Lookup("ReportingPanelTrouble") + " from Panel " + fprnv, string.Empty, "Network Cards", string.Empty, "Network Card");
                }
            }
        }
        /// <summary>
        /// Under MC1000 the SLC trouble row's zone is the loop address plus 400 for SLCV256 or 40
        /// for other SLC types. Without MC1000 the group is the device type number in two digits.
        /// </summary>
        public void WriteSlc(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, string addr, bool oneLine)
        {
            SortedPlinks(pd, new PLinkDeviceType[] { PLinkDeviceType.SLCV, PLinkDeviceType.SLCV256 }, (v)=> {
                var v256 = v.DeviceHeader.DeviceType == PLinkDeviceType.SLCV256;
                string pf;
                int pv;
                if (v256) {
                    pf = Cache.Lookup("Pad100Slce");
                    pv = 400;
                } else {
                    pf = Cache.Lookup("SLCE-127");
                    pv = 40;
                }
                var ce = ((int)v.DeviceHeader.DeviceType).ToString("D2", CultureInfo.InvariantCulture);
                var rv = cd.HasMC1000 ? (v.DeviceHeader.Address + pv) : v.DeviceHeader.Address;
                var name = rv.ToString("D3", CultureInfo.InvariantCulture);
                Write("//333", cd.HasMC1000 ? addr : ce, name, v.DeviceHeader.Name, pf + " " + v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(CultureInfo.InvariantCulture), "SLC Loop", string.Empty, "SLC Loop");
                if (withPoints) {
                    // Points are first buffered per loop address, 128 addresses by 6 slots. This
                    // lets every slot of an address reach WriteSlcEventCodes in one call.
                    int[][] pointTypes = new int[128][];
                    int[][] functions = new int[128][];
                    string[][] names = new string[128][];
                    string[][] zoneNames = new string[128][];
                    bool[][][] supervisions = new bool[128][][];
                    bool[][] globals = new bool[128][];
                    var twoDevicePointing = (((int)pd.GetStruct<SystemOptions>().SystemOptionFlags & 256) != 0);
                    var co = 0;
                    foreach (var point in ((IFlashDeviceWithPointsRecord)v).Points) {
                        // The first 127 points in record order go to slot 0; from the 128th point
                        // on, the slot is SubAddress + 1. Slots must stay within 0 to 5 and
                        // addresses within 0 to 127, or array indexing throws.
                        int se = 0;
                        if (co >= 127) {
                            se = point.SubAddress + 1;
                        }
                        // Buffers are allocated when an address first appears, and a null entry
                        // marks an address with no points. Unused slots keep type and function 0,
                        // so Lookup returns null for them and they write nothing.
                        if (pointTypes[point.Address] == null) {
                            globals[point.Address] = new bool[6];
                            pointTypes[point.Address] = new int[6];
                            functions[point.Address] = new int[6];
                            names[point.Address] = new string[6];
                            zoneNames[point.Address] = new string[6];
                            supervisions[point.Address] = new bool[6][];
                            for (int sub = 0; sub < 6; sub++) {
                                supervisions[point.Address][sub] = new bool[2];
                            }
                        }
                        // A later point with the same address and slot overwrites the earlier
                        // one's values.
                        globals[point.Address][se] = pd.IsPointInNonLocalZone(point);
                        pointTypes[point.Address][se] = (int)point.PointType;
                        functions[point.Address][se] = (int)point.Function;
                        names[point.Address][se] = point.Name;
                        zoneNames[point.Address][se] = pd.ZoneLabel(point);
                        supervisions[point.Address][se][0] = (point.Flags & (int)Fenrevel.Panels.Configuration.PanelFlash.PointFlags.Supervisable) != 0;
                        // The second supervision flag counts only when bit 0x100 of the system
                        // option flags is set.
                        supervisions[point.Address][se][1] = twoDevicePointing && (point.Flags & (int)Fenrevel.Panels.Configuration.PanelFlash.PointFlags.SuperEnabled) != 0;
                        co++;
                    }
                    // The loop starts at 1, so points at address 0 are buffered but never written.
                    for (int inx = 1; inx < 128; inx++) {
                        if (pointTypes[inx] != null) {
                            var add = inx.ToString("D3", CultureInfo.InvariantCulture);
                            var pts = v.DeviceHeader.Address.ToString("D2", CultureInfo.InvariantCulture);
                            WriteSlcEventCodes(cd, pointTypes[inx], functions[inx], supervisions[inx], globals[inx], pts, add, names[inx], pf, string.Empty, inx, v.DeviceHeader.Address, zoneNames[inx], oneLine);
                        }
                    }
                }
            });
        }
        /// <summary>
        /// The fixed order of these calls is the order their rows appear in Lines. The loop address
        /// becomes a two-digit group, e.g. 5 gives "05".
        /// </summary>
        public void WriteCommonData(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, int addr, bool oneLine)
        {
            var loopaddr = addr.ToString("D2", CultureInfo.InvariantCulture);
            WriteSlc(cd, pd, withPoints, loopaddr, oneLine);
            WritePowerSupplies(cd, pd, withPoints, loopaddr);
            WriteSupervisedUser(cd, pd);
            WriteRemoteAnnunciators(cd, pd, withPoints, loopaddr);
            WriteUDACT(cd, pd, withPoints, loopaddr);
            WriteDACTReporting(cd, pd, withPoints, loopaddr);
            WriteIPReporting(cd, pd, withPoints, loopaddr);
            WriteClassA(cd, pd, withPoints, loopaddr);
            WriteRly5(cd, pd, withPoints, loopaddr);
            WriteLed16(cd, pd, withPoints, loopaddr);
            WriteFcb1000(cd, pd, withPoints, loopaddr);
            WriteSpg1000(cd, pd, withPoints, loopaddr);
            WriteFib1000(cd, pd, withPoints, loopaddr);
            WriteMc1000Host(cd, pd, withPoints, loopaddr);
            WriteMc1000Client(cd, pd, withPoints, loopaddr);
            WriteDrv50(cd, pd, withPoints, loopaddr);
            WriteIdc6(cd, pd, withPoints, loopaddr);
        }
        /// <summary>
        /// Network-card rows always come after the common sections. Their address string is "Npi"
        /// plus this panel's id padded to two digits, e.g. "Npi07", which WriteNceNcf strips back
        /// to "07".
        /// </summary>
        public void WriteCommonData(ConfigurationDetector cd, PanelConfiguration pd, bool withPoints, bool all, bool oneLine)
        {
            if (all && cd.ReportingPanelId != 0) {
                WriteCommonData(cd, pd, withPoints, cd.ReportingPanelId, oneLine);
            } else {
                WriteCommonData(cd, pd, withPoints, 0, oneLine);
            }
            string addr = string.Format(CultureInfo.InvariantCulture, "Npi{0,2:D2}", pd.GetStruct<SystemOptions>().PanelId);
            WriteNceNcf(cd, pd, withPoints, addr);
        }
        /// <summary>
        /// Every non-null zone whose style is not None is written with 1-based number ind + 1,
        /// under the panel number in two digits as group.
        /// </summary>
        public void WriteZoneData(ConfigurationDetector cd, PanelConfiguration pd, int panel)
        {
            var addr = panel.ToString("D2", CultureInfo.InvariantCulture);
            var zones = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Zone>().ZoneData;
            for (int ind = 0; ind < zones.Length; ind++) {
                var zone = zones[ind];
                if (zone != null && zone.ZoneStyle != ZoneStyle.None) {
                    // Here "global" is true when the zone's Local flag is clear. That flag gates
                    // whether the zone's alarm code is written.
                    WriteZoneEventCodes(cd, (int)zone.ZoneStyle, ((int)zone.Flags & (int)ZoneFlags.Local) == 0, addr, zone.Name, Cache.Lookup("Zone"), ind + 1, zone.Name);
                }
                // For ind below Length - 1000, the entry 1000 places further on is also written,
                // numbered ind + 1001. With 2000 entries, ind 4 also handles entry 1004 as zone
                // 1005, whose zone column reads "005".
                if (ind < zones.Length - 1000) {
                    zone = zones[ind + 1000];
                    if (zone.ZoneStyle != ZoneStyle.None) {
                        WriteZoneEventCodes(cd, (int)zone.ZoneStyle, ((int)zone.Flags & (int)ZoneFlags.Local) == 0, addr, zone.Name, Cache.Lookup("Zone"), ind + 1000 + 1, zone.Name);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the reporting panel id as the zone group when it is non-zero, and 0 otherwise.
        /// </summary>
        public void WriteZoneData(ConfigurationDetector cd, PanelConfiguration pd)
        {
            if (cd.ReportingPanelId != 0) {
                WriteZoneData(cd, pd, cd.ReportingPanelId);
            } else {
                WriteZoneData(cd, pd, 0);
            }
        }
    }
}
