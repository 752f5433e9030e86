/*
 * Turns a panel configuration into report rows, each a string array appended to Lines: an optional
 * panel column, eight event-code columns in four status/normal pairs, then parameter, zone name,
 * point name, description, address, type and type description. The public Write* methods each
 * cover one device kind or setting, and all of them end in Write, which splits a slash-separated
 * code string into those column pairs. Point rows get their codes from three static tables keyed
 * by point function, point type or zone style, and each code's second character picks its column
 * pair. SortedPlinks swaps Lines while a callback runs, so device rows come out grouped by device
 * address.
 */
using System.Linq;
using Fenrevel.Panel.Database;

namespace Fenrevel.DacrReport
{
    /// <summary>
    /// Holds the rows being built in Lines and the text lookups in Cache. HasMultiPanels decides
    /// whether each row gets an extra leading panel column, so rows written before and after a
    /// change to it differ in length.
    /// </summary>
    internal class SiaBase
    {
        /// <summary>
        /// Maps a zone style number to three codes, read in order by WriteEventCodes for zone rows;
        /// "N/A" marks a position with no code. A code goes to the trouble pair when its second
        /// character is 'T', to disable for 'B' and to supervisory for 'S'. Any other code goes to
        /// the active pair, and only for zones flagged global. Styles missing from the table, such
        /// as 10 or 11, produce no zone row at all.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, string[]> ZonesTable =
            new System.Collections.Generic.Dictionary<int, string[]> {
                { 1,    new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 2,    new string[] { "SSSR", "STSJ", "SBSU" } },
                { 3,    new string[] { "FAFH", "STSJ", "SBSU" } },
                { 4,    new string[] { "UAUH", "FTFJ", "FBFU" } },
                { 5,    new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 6,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 12,   new string[] { "SASH", "UTUJ", "UBUU" } },
                { 7,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 8,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 9,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 13,   new string[] { "GAGH", "FTFJ", "FBFU" } },
                { 14,   new string[] { "SSSR", "STSJ", "SBSU" } },
                { 15,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 250,  new string[] { "MAMH", "MTMJ", "MBMU" } },
                { 251,  new string[] { "PAPH", "PTPJ", "PBPU" } },
                { 252,  new string[] { "QAQH", "QTQJ", "QBQU" } },
                { 253,  new string[] { "BABH", "BTBJ", "BBBU" } },
            };
        /// <summary>
        /// Fallback keyed by point type. Lookup consults it only for functions of 101 or higher,
        /// which have no entry in FunctionsTable. For example, type 6 with function 101 gives one
        /// code and "N/A" in the other two positions, so only one column pair can be filled.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, string[]> TypesTable =
            new System.Collections.Generic.Dictionary<int, string[]> {
                { 1,    new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 2,    new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 3,    new string[] { "GAGH", "FTFJ", "GBFU" } },
                { 4,    new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 5,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 6,    new string[] { "FAFH", "N/A", "N/A" } },
                { 8,    new string[] { "FAFH", "N/A", "N/A" } },
                { 10,   new string[] { "FAFH", "FTFJ", "FBFU" } },
        };
        /// <summary>
        /// Primary table for Lookup, keyed by point function. Functions 1 to 69 and 100 are all
        /// listed, so for these the point type never matters. Position 0 is the only place where
        /// WriteSlcEventCodes applies its supervision-flag substitution, and an "N/A" there means
        /// the function reports no active code.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, string[]> FunctionsTable =
            new System.Collections.Generic.Dictionary<int, string[]> {
                { 1,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 2,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 3,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 4,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 5,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 6,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 7,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 8,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 9,    new string[] { "N/A", "FTFJ", "FBFU" } },
                { 10,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 11,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 12,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 13,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 14,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 15,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 16,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 17,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 18,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 19,   new string[] { "SASH", "FTFJ", "FBFU" } },
                { 20,   new string[] { "FSFV", "FTFJ", "FBFU" } },
                { 21,   new string[] { "SSSR", "STSJ", "SBSU" } },
                { 22,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 23,   new string[] { "FTFJ", "FTFJ", "FBFU" } },
                { 24,   new string[] { "UAUH", "FTFJ", "FBFU" } },
                { 25,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 26,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 27,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 28,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 29,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 30,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 31,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 32,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 33,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 34,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 35,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 36,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 37,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 38,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 39,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 40,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 41,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 42,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 43,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 44,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 45,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 46,   new string[] { "FAFH", "FTFJ", "FBFU" } },
                { 47,   new string[] { "GAGH", "GTGJ", "GBGU" } },
                { 48,   new string[] { "GSGR", "GTGJ", "GBGU" } },
                { 49,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 50,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 51,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 52,   new string[] { "MAMH", "FTFJ", "MBMU" } },
                { 53,   new string[] { "PAPH", "FTFJ", "PBPU" } },
                { 54,   new string[] { "QAQH", "FTFJ", "QBQU" } },
                { 55,   new string[] { "BABH", "FTFJ", "BBBU" } },
                { 56,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 57,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 58,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 59,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 60,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 61,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 62,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 63,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 64,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 65,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 66,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 67,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 68,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 69,   new string[] { "N/A", "FTFJ", "FBFU" } },
                { 100,  new string[] { "N/A", "FTFJ", "FBFU" } },
            };

        /// <summary>
        /// When true, Write and Header reserve column 0 for the panel id and shift every other
        /// column right by one.
        /// </summary>
        public bool HasMultiPanels { get; set; }

        #region Structured data
        /// <summary>
        /// Runs func once for each PLink device whose type is in types, capturing what func writes
        /// into a separate list per device address. It then appends those lists to Lines in
        /// ascending address order, so device rows come out sorted by address whatever order
        /// GetPLinkStructList yields. Device addresses must lie in 0..31, the size of the bucket
        /// array.
        /// </summary>
        public void SortedPlinks(Fenrevel.Panels.Configuration.PanelConfiguration pd, Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] types,
            System.Action<Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceRecord> func)
        {
            // Saved so the real row list can be restored once the callbacks have written into
            // their per-address lists.
            var oldLines = this.Lines;
            // Indexed directly by device address; a slot stays null when no matching device sits
            // at that address.
            var linesByAddress = new System.Collections.Generic.List<string[]>[32];
            foreach (var plink in pd.GetPLinkStructList())
            {
                foreach (var type in types)
                {
                    if (type == plink.DeviceHeader.DeviceType)
                    {
                        // Points Lines at a fresh list, so every Write inside func lands in this
                        // address's bucket. A second matching device at the same address gets a
                        // new list that replaces the first one's bucket, so only the later
                        // device's rows are kept.
                        this.Lines = linesByAddress[plink.DeviceHeader.Address] = new System.Collections.Generic.List<string[]>();
                        func(plink);
                        // Stops checking further types once one matches, so func runs at most once
                        // per device even if types lists a type twice.
                        break;
                    }
                }
            }
            // Restores the caller's list before merging; without this step the merged rows would
            // be added to the last bucket instead.
            this.Lines = oldLines;
            // Walks buckets from address 0 upward; for example, devices at addresses 7 and 2 are
            // emitted as 2, then 7.
            foreach (var group in linesByAddress)
            {
                if (group != null)
                    foreach (var line in group)
                        this.Lines.Add(line);
            }
        }

        /// <summary>
        /// Formats one report row and appends it to Lines. EventCodePair holds up to four
        /// slash-separated pieces, one per column pair in Header order: active, supervisory,
        /// trouble, disable. Each piece is empty, a two-character status code, or four characters
        /// split into status and normal halves. For example, "//FTFJ" splits into "", "" and
        /// "FTFJ", which leaves the first two pairs blank and puts FT and FJ in the trouble pair.
        /// </summary>
        public void Write(ConfigurationDetector cd, string panelId, string EventCodePair, string Parameter, string Name,
            string Description, string Address, string Type, string zoneName, string typeDescription)
        {
            // Fifteen columns, plus one leading panel column in multi-panel mode; index ends up as
            // the offset of the first event-code column.
            var s = new string[15 + (this.HasMultiPanels ? 1 : 0)];
            int index = 0;
            if (this.HasMultiPanels)
                s[index++] = panelId;

            // Split keeps empty pieces, so leading slashes hold their positions and push a code
            // into a later pair.
            var ecs = EventCodePair.Split('/');
            for (int ii = 0; ii < ecs.Length; ii++)
            {
                string ec1 = string.Empty, ec2 = string.Empty;
                // An empty piece leaves both columns of its pair empty.
                if (!string.IsNullOrEmpty(ecs[ii]))
                {
                    // The first two characters become the status column, so a piece here must have
                    // at least two characters. A piece of any length other than four, such as
                    // "RR", leaves the normal column empty.
                    ec1 = ecs[ii].Substring(0, 2);
                    ec2 = string.Empty;
                    // Only a four-character piece yields a normal column, taken from its last two
                    // characters.
                    if (ecs[ii].Length == 4)
                        ec2 = ecs[ii].Substring(2, 2);
                }
                s[index + (ii * 2)] = ec1;
                s[index + (ii * 2) + 1] = ec2;
            }
            // Blanks the pairs after the last piece, so a lone "FAFH" fills only the active pair.
            for (int ii = ecs.Length; ii < 4; ii++)
            {
                s[index + (ii * 2)] = string.Empty;
                s[index + (ii * 2) + 1] = string.Empty;
            }

            // The columns after the eight code columns follow the order of the Header titles.
            s[index + 8] = Parameter;
            s[index + 9] = zoneName;
            s[index + 10] = Name;
            s[index + 11] = Description;
            s[index + 12] = Address;
            s[index + 13] = Type;
            s[index + 14] = typeDescription;
            this.Lines.Add(s);
        }

        /// <summary>
        /// Appends a title row with the same layout as Write, so it heads the table only when
        /// called before any data row. Embedded newlines put the status or normal word on a second
        /// line of the code-column titles.
        /// </summary>
        public void Header()
        {
            var s = new string[15 + (this.HasMultiPanels ? 1 : 0)];
            int index = 0;
            if (this.HasMultiPanels)
                s[index++] = "Multi Panel Qualifier";
            s[index + 0] = "Active\nStatus";
            s[index + 1] = "Active\nNormal";
            s[index + 2] = "Supervisory\nStatus";
            s[index + 3] = "Supervisory\nNormal";
            s[index + 4] = "Trouble\nStatus";
            s[index + 5] = "Trouble\nNormal";
            s[index + 6] = "Disable\nStatus";
            s[index + 7] = "Disable\nNormal";
            s[index + 8] = "Parameter";
            s[index + 9] = "Zone Name";
            s[index + 10] = "Point Name";
            s[index + 11] = "Point Description";
            s[index + 12] = "Address";
            s[index + 13] = "Type";
            s[index + 14] = "Type Description";
            this.Lines.Add(s);
        }

        /// <summary>
        /// Number of columns up to and including Parameter. The eight code columns plus Parameter
        /// give 9, and the panel column adds one in multi-panel mode.
        /// </summary>
        public int SuperColumnDemarcation => this.HasMultiPanels ? 10 : 9;
        #endregion

        #region Internal Functions
        /// <summary>
        /// Chooses the three codes for a point by trying rules in order. It uses the FunctionsTable
        /// entry for the function; failing that, for functions 101 and up, the TypesTable entry for
        /// the point type. Next it returns a "????" triple for functions 70 to 99, functions above
        /// 104, or types above 26. Otherwise it returns null, which callers treat as nothing to
        /// write. For example, type 3 with function 102 gives TypesTable[3], function 80 gives the
        /// placeholders, and type 0 with function 0 gives null.
        /// </summary>
        private static string[] Lookup(int type, int function)
        {
            // Function entries take priority, so function 13 yields the same row on any point
            // type.
            if (SiaBase.FunctionsTable.ContainsKey(
                function)) return SiaBase.FunctionsTable[function];
            if (function >= 101 && SiaBase.TypesTable.ContainsKey(type)) return SiaBase.TypesTable[type];
            // && binds tighter than ||, so this reads as 70..99 or above 104. Functions 101 to 104
            // whose type is missing from TypesTable fall through to the type check.
            if (function > 69 && function < 100
                    || function > 104) return new string[] { "????", "????", "????" };
            // Reached only for functions of 0 or below, or for 101 to 104 with a type not in
            // TypesTable. For these, a type above 26 still gets placeholders, while type 7 with
            // function 103 ends in null.
            if (type > 26) return new string[] { "????", "????", "????" };
            // Null here makes both WriteEventCodes overloads' callers and WriteSlcEventCodes skip
            // the point without writing a row.
            return null;
        }

        /// <summary>
        /// Formats the Address column. A loop or card number of 0 or 255 means no loop part, so
        /// only the device number is shown; otherwise both numbers are zero-padded. For example,
        /// slc 3 with dev 7 gives "03:007", while slc 0 with dev 7 gives "7".
        /// </summary>
        private static string Address(int slc, int dev)
        {
            if (slc == 255 || slc == 0) return dev.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:D2}:{1:D3}", slc, dev);
        }

        /// <summary>
        /// Writes one row for a point whose three codes are already known. Each code goes to its
        /// pair by second character: 'T' to trouble, 'B' to disable and 'S' to supervisory; any
        /// other code, "????" included, goes to active only when global is true. byZone selects the
        /// shorter description used for zones, which leaves out PlinkId and qual2. A null values
        /// writes nothing.
        /// </summary>
        private void WriteEventCodes(ConfigurationDetector cd, bool byZone, string[] values, bool global, string panelId, string parameter, string name,
            string qual1, string qual2, int PointId, int PlinkId, string strtype, string zoneName, string typeDescription)
        {
            if (values != null)
            {
                // Slots follow the column-pair order Write expects. Unfilled slots stay empty so
                // the joined string keeps its slashes, as in "FAFH//FTFJ/FBFU".
                var eventCodes = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                foreach (var v in values)
                {
                    if (v != "N/A")
                    {
                        // A later code with the same second character overwrites an earlier one in
                        // its slot.
                        if (v[1] == 'T') eventCodes[2] = v;
                        else if (v[1] == 'B') eventCodes[3] = v;
                        else if (v[1] == 'S') eventCodes[1] = v;
                        else if (global) eventCodes[0] = v;
                    }
                }
                // Point rows describe the device as qual1, PlinkId, qual2, PointId. For example,
                // qual1 "X", PlinkId 2, qual2 "IN" and PointId 55 give "X 2 IN 55 ", with a
                // trailing space.
                if (!byZone) this.Write(cd, panelId, string.Join("/", eventCodes), parameter, name, qual1 + " " + PlinkId + " " + qual2 + " " + PointId + " ",
                    SiaBase.Address(PlinkId, PointId), strtype, zoneName, typeDescription);
                else
                    this.Write(cd, panelId, string.Join("/", eventCodes), parameter, name, qual1 + " " + PointId + " ",
                    SiaBase.Address(PlinkId, PointId), strtype, zoneName, typeDescription);
            }
        }

        /// <summary>
        /// Looks up a point's codes from its type and function and writes its row, with the type
        /// name and description taken from Cache. Points that Lookup does not know produce no row.
        /// </summary>
        private void WriteEventCodes(ConfigurationDetector cd, int type, int function, bool global, string panelId, string parameter, string name,
            string qual1, string qual2, int PointId, int PlinkId, string zoneName)
        {
            var values = SiaBase.Lookup(type, function);

            this.WriteEventCodes(cd, false, values, global, panelId, parameter, name, qual1, qual2, PointId, PlinkId,
                this.Cache.TypeName(type, function), zoneName, this.Cache.TypeDescription(type, function));
        }

        /// <summary>
        /// Writes one row for a zone whose style is in ZonesTable, using the zone number as both
        /// the parameter and the address.
        /// </summary>
        private void WriteZoneEventCodes(ConfigurationDetector cd, int type, bool global, string panelId, string name, string qual,
            int zone, string zoneName)
        {
            if (SiaBase.ZonesTable.ContainsKey(type))
            {
                var events = SiaBase.ZonesTable[type];
                // Zero-padded to three digits; for example, zone 7 gives "007".
                var parameter = zone.ToString("D3", System.Globalization.CultureInfo.InvariantCulture);

                // PlinkId 0 makes Address print the bare zone number. The zone-style name from
                // Cache fills both the type and type-description columns.
                this.WriteEventCodes(cd, true, events, global, panelId, parameter, name, qual, null, zone, 0, this.Cache.ZoneName(type),
                    zoneName, this.Cache.ZoneName(type));
            }
        }

        /// <summary>
        /// Writes the rows for one SLC address. Slot 0 of each array is the main point and slots
        /// 1..5 are its sub-points. Slots that were never filled hold type 0 and function 0; Lookup
        /// returns null for them, so they produce nothing. term collects the codes of one slot for
        /// the per-point row. eventCodes merges the codes of all slots for one-line mode, so a later
        /// slot's trouble or disable code overwrites an earlier one.
        /// </summary>
        private void WriteSlcEventCodes(ConfigurationDetector cd, int[] type, int[] function, bool[][] supervs, bool[] global, string panelId, string parameter, string[] names,
            string qual1, string qual2, int PointId, int PlinkId, string[] zoneNames, bool oneLine)
        {
            // Codes merged across all slots of this address for the one-line row; unlike term, it
            // is not reset per slot.
            var eventCodes = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
            // Highest slot index that produced a code; -1 after the loop means nothing at all was
            // reported for this address.
            int last = -1;

            for (int p = 0; p < type.Length; p++)
            {
                // Codes of the current slot only, used for the per-point row.
                var term = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
                // Set to this slot's index by its first reported code. It stays -1 when the slot
                // reports nothing, and then no per-point row is written for that slot.
                int first = -1;

                var values = SiaBase.Lookup(type[p], function[p]);
                if (values != null)
                {
                    // One entry is consumed per table value, so First() is "Alarm" only while the
                    // first of the three values is handled. Each table row holds exactly three
                    // values, matching the three entries here.
                    var typeCode = new System.Collections.Generic.List<string> { "Alarm", "Trouble", "Disabled" };
                    foreach (var v in values)
                    {
                        if (v != "N/A")
                        {
                            // Trouble and disable codes are always reported. Any other code is
                            // reported only when global[p] is set, which WriteSlc takes from
                            // IsPointInNonLocalZone.
                            if (v[1] == 'T' || v[1] == 'B' || global[p])
                            {
                                last = p;
                                if (first < 0) first = p;

                                if (v[1] == 'T')
                                {
                                    eventCodes[2] = v;
                                    term[2] = v;
                                }
                                else if (v[1] == 'B')
                                {
                                    eventCodes[3] = v;
                                    term[3] = v;
                                }
                                else if (global[p])
                                {
                                    // Supervisory codes go to their own pair and overwrite a code
                                    // left there by an earlier slot.
                                    if (v[1] == 'S')
                                    {
                                        eventCodes[1] = v;
                                        term[1] = v;
                                    }
                                    else if (typeCode.First() == "Alarm" && supervs[p][0])
                                    {
                                        if (string.IsNullOrEmpty(eventCodes[1]))
                                        {
                                            eventCodes[1] = "FSFV";
                                            term[1] = "FSFV";
                                        }
                                    }
                                    else
                                    {
                                        last = p;
                                        if (first == 0) first = p;

                                        // Active codes from several slots are joined with commas,
                                        // and one already contained in the string is skipped; for
                                        // example, slots giving "FAFH" and then "GAGH" give
                                        // "FAFH,GAGH". term keeps only this slot's code.
                                        if (string.IsNullOrEmpty(eventCodes[0]))
                                            eventCodes[0] = v;
                                        else if (!eventCodes[0].Contains(v))
                                            eventCodes[0] += "," + v;
                                        term[0] = v;
                                    }
                                }
                            }
                        }
                        // Advances for every value, "N/A" included, so the list position tracks
                        // the value's position in the table row.
                        typeCode.RemoveAt(0);
                    }
                    // Once all values are handled, flag 1 adds "FSFV" when no slot so far has a
                    // supervisory code. It updates last but not first, so on its own it yields a
                    // one-line row but no per-point row.
                    if (string.IsNullOrEmpty(eventCodes[1]) && supervs[p][1])
                    {
                        last = p;
                        eventCodes[1] = "FSFV";
                        term[1] = "FSFV";
                    }
                }

                // Per-point mode writes one row per reporting slot, and a slot above 0 is
                // addressed as a sub-point. For example, slot 2 on loop 3 point 7 gives
                // "03:007.1".
                if (first != -1 && !oneLine)
                {
                    this.Write(cd, panelId, string.Join("/", term), parameter, names[p], qual1 + " " + PlinkId + " " + qual2 + " " + PointId + " ",
                        SiaBase.Address(PlinkId, PointId) + (p == 0 ? string.Empty : "." + (p - 1).ToString()), this.Cache.TypeName(type[p], function[p]),
                        zoneNames[p], this.Cache.TypeDescription(type[p], function[p]));
                }
            }

            // One-line mode writes a single row per address with the merged codes. If only slot 0
            // reported, the row carries slot 0's name, description and zone. Once any sub-point
            // reported, those three columns are left blank, while type and type description still
            // come from slot 0.
            if (last != -1 && oneLine)
            {
                if (last == 0)
                    this.Write(cd, panelId, string.Join("/", eventCodes), parameter, names[0], qual1 + " " + PlinkId + " " + qual2 + " " + PointId + " ",
                        SiaBase.Address(PlinkId, PointId), this.Cache.TypeName(type[0], function[0]), zoneNames[0],
                        this.Cache.TypeDescription(type[0], function[0]));
                else
                    this.Write(cd, panelId, string.Join("/", eventCodes), parameter, string.Empty, string.Empty,
                        SiaBase.Address(PlinkId, PointId), this.Cache.TypeName(type[0], function[0]), string.Empty,
                        this.Cache.TypeDescription(type[0], function[0]));
            }
        }

        /// <summary>
        /// Writes the fixed panel-wide rows for one panel. Each bare two-letter code is the only
        /// piece of its pair string, so it lands in the active status column.
        /// </summary>
        public void WriteSinglePanelConfiguration(ConfigurationDetector cd, int addr, bool panelReport)
        {
            // {0,2:D2} pads to at least two digits; for example, addr 5 gives "Npi05".
            var pnlPrefix = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Npi{0,2:D2}", addr);

            this.Write(cd, pnlPrefix, "RR", string.Empty, string.Empty, this.Cache.Lookup("SystemPowerUp"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "JD", string.Empty, string.Empty, this.Cache.Lookup("DateChanged"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "JT", string.Empty, string.Empty, this.Cache.Lookup("TimeChanged"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "LS", string.Empty, string.Empty, this.Cache.Lookup("LocalProgramSuccessful"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "RS", string.Empty, string.Empty, this.Cache.Lookup("RemoteProgramSuccessful"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "RU", string.Empty, string.Empty, this.Cache.Lookup("RemoteProgramFailed"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "OR", string.Empty, string.Empty, this.Cache.Lookup("SystemReset"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "RX", string.Empty, string.Empty, this.Cache.Lookup("SystemManualTest"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "RP", string.Empty, string.Empty, this.Cache.Lookup("PeriodicTestNormal"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "RY", string.Empty, string.Empty, this.Cache.Lookup("PeriodicTestOffNormal"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "FI", string.Empty, string.Empty, this.Cache.Lookup("FireDrillBegin"), string.Empty, string.Empty, string.Empty, string.Empty);
            this.Write(cd, pnlPrefix, "FK", string.Empty, string.Empty, this.Cache.Lookup("FireDrillEnd"), string.Empty, string.Empty, string.Empty, string.Empty);
            // Leading slashes place each system code in its own pair: active, then supervisory,
            // then trouble.
            if (panelReport)
            {
                this.Write(cd, pnlPrefix, "FAFH", string.Empty, string.Empty, this.Cache.Lookup("SystemAlarm"), string.Empty, string.Empty, string.Empty, string.Empty);
                this.Write(cd, pnlPrefix, "/SSSR", string.Empty, string.Empty, this.Cache.Lookup("SystemSupervisory"), string.Empty, string.Empty, string.Empty, string.Empty);
                this.Write(cd, pnlPrefix, "//FTFJ", string.Empty, string.Empty, this.Cache.Lookup("SystemTrouble"), string.Empty, string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Writes the panel-wide rows for the reporting panel, or for panel 0 when no reporting
        /// panel id is set.
        /// </summary>
        public void WritePanelConfiguration(ConfigurationDetector cd, bool panelReport)
        {
            if (cd.ReportingPanelId != 0)
            {
                this.WriteSinglePanelConfiguration(cd, cd.ReportingPanelId, panelReport);
                // Client blocks are added only on the host (MC1000PanelId of 1) with panelReport,
                // after the host's own block.
                if (panelReport && cd.MC1000PanelId == 1)
                {
                    // Starts at 2, so slots 0 and 1 are never written here; MC1000ClientsInstalled
                    // needs at least 64 entries.
                    for (int ii = 2; ii < 64; ii++)
                        if (cd.MC1000ClientsInstalled[ii])
                            this.WriteSinglePanelConfiguration(cd, ii, panelReport);
                }
            }
            else
                this.WriteSinglePanelConfiguration(cd, 0, panelReport);
        }
        #endregion

        #region PLink Configuration
        /// <summary>
        /// Writes a row for each allowed user profile whose access flags have bit 0x001000 set. The
        /// profile's position in the stored profile list serves as both parameter and address.
        /// </summary>
        public void WriteSupervisedUser(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, string addr)
        {
            const int UserProfileTrblAtl = 0x001000;
            foreach (var profile in pd.AllowedUsers)
            {
                if (((long)profile.AccessFlags & UserProfileTrblAtl) != 0)
                {
                    // IndexOf uses the element type's equality check and gives -1 when the profile
                    // is not found in Profiles.
                    var addr2 = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.UserProfiles>().Profiles.ToList().IndexOf(profile);
                    this.Write(cd, addr, "//NCNR", addr2.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                        this.Cache.Lookup("PCConnectSupervisionTrouble"), addr2.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                        string.Empty, "Supervised User");
                }
            }
        }

        /// <summary>
        /// Writes the built-in keypad row for the listed panel types, then two rows per external
        /// annunciator device in address order. Other panel types get no built-in row.
        /// </summary>
        public void WriteRemoteAnnunciators(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            bool[] found = new bool[32];
            // Address 0 counts as already written, so a matching device at address 0 is skipped
            // and the built-in row alone stands for it.
            found[0] = true;

            switch (cd.PnlType)
            {
                case PanelType.Afc100:
                case PanelType.Afc50:
                case PanelType.Ipa60:
                case PanelType.Ipa100:
                    this.Write(cd, addr, "//ETER", "03 00", "Built-in Keypad", this.Cache.Lookup("RA6075") + " 0 Trouble", "0", "LCD Annunciator", string.Empty,
                        "Annunciator");
                    break;
                case PanelType.Afc1000:
                case PanelType.Ipa4000:
                    this.Write(cd, addr, "//ETER", "09 00", "Built-in Keypad", this.Cache.Lookup("RA6500") + " 0 Trouble", "0", "LCD Annunciator", string.Empty,
                        "Annunciator");
                    break;
                case PanelType.Pfc4064:
                    this.Write(cd, addr, "//ETER", "27 00", "Built-in Keypad", this.Cache.Lookup("4x20Keypad") + " 0 Trouble", "0", "LCD Annunciator", string.Empty,
                        "Annunciator");
                    break;
            }

            // Both device types share one pass, so their rows interleave by address.
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.LCD_EMBD_SYSTEM_DEVICE,
                Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.LCD_INTEGRATED_SYSTEM_DEVICE}, v =>
                {
                    // found marks the addresses already written, so a later device at the same
                    // address writes nothing.
                    if (!found[v.DeviceHeader.Address])
                {
                    string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    // Each device gets two rows with parameter prefixes 03 and 09, both carrying
                    // the same address.
                    this.Write(cd, addr, "//ETER", "03 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("RA6075") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "LCD Annunciator", string.Empty, "Annunciator");
                    this.Write(cd, addr, "//ETER", "09 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("RA6500") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "LCD Annunciator", string.Empty, "Annunciator");
                    found[v.DeviceHeader.Address] = true;
                }
            });
        }

        /// <summary>
        /// Writes two trouble rows for the dialer, with parameter prefixes 04 and 28, when the
        /// detector reports one.
        /// </summary>
        public void WriteUDACT(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.HasDialer)
            {
                var uda = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Dialer>();

                string Address = uda.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                this.Write(cd, addr, "//ETER", "04 " + Address, uda.DeviceHeader.Name, this.Cache.Lookup("UD1000") + " " + uda.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", uda.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "UD-1000", string.Empty, "Dialer");
                this.Write(cd, addr, "//ETER", "28 " + Address, uda.DeviceHeader.Name, this.Cache.Lookup("UD2000") + " " + uda.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", uda.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "UD-2000", string.Empty, "Dialer");
            }
        }

        /// <summary>
        /// When a dialer is present, writes a communications-fail row, then line and com trouble
        /// rows for each of the two lines with flag 0x04 set, then two rows per enabled dialer
        /// table.
        /// </summary>
        public void WriteDACTReporting(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.HasDialer)
            {
                var uda = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Dialer>();
                this.Write(cd, addr, "//YCYK", "0", string.Empty, this.Cache.Lookup("DactCommunicationsFail"), string.Empty, string.Empty, string.Empty, "Dialer");
                // The same line flag gates both the LTLR row here and the YSYK row below, and both
                // line rows are written before both com rows.
                if ((uda.LineConfigurations[0].Flags & 0x04) != 0)
                    this.Write(cd, addr, "//LTLR", "1", string.Empty, this.Cache.Lookup("DactLine") + " 1 Trouble", string.Empty, string.Empty, string.Empty, "Dialer");
                if ((uda.LineConfigurations[1].Flags & 0x04) != 0)
                    this.Write(cd, addr, "//LTLR", "2", string.Empty, this.Cache.Lookup("DactLine") + " 2 Trouble", string.Empty, string.Empty, string.Empty, "Dialer");
                if ((uda.LineConfigurations[0].Flags & 0x04) != 0)
                    this.Write(cd, addr, "//YSYK", "100", string.Empty, this.Cache.Lookup("DactCom") + " 1 Trouble", string.Empty, string.Empty, string.Empty, "Dialer");
                if ((uda.LineConfigurations[1].Flags & 0x04) != 0)
                    this.Write(cd, addr, "//YSYK", "200", string.Empty, this.Cache.Lookup("DactCom") + " 2 Trouble", string.Empty, string.Empty, string.Empty, "Dialer");
                // Covers five dialer tables, and bit 0x01 enables one. Table ii uses parameter
                // ii+1 for the primary target and ii+21 for the secondary; for example, ii 2 gives
                // 3 and 23, both described with account number 3.
                for (int ii = 0; ii < 5; ii++)
                {
                    if (((int)uda.DialerTables[ii].Flags & 0x01) != 0)
                    {
                        this.Write(cd, addr, "//YSYK", (ii + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                            this.Cache.Lookup("DactPrimaryTargetTroubleAccount") + (ii + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                            string.Empty, string.Empty, "Dialer");
                        this.Write(cd, addr, "//YSYK", (ii + 21).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                            this.Cache.Lookup("DactSecondaryTargetTroubleAccount") + (ii + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty,
                            string.Empty, string.Empty, "Dialer");
                    }
                }
            }
        }

        /// <summary>
        /// Writes IP reporting rows when the IPDialer struct exists: an ethernet row if header bit
        /// 0x1 is set, then a row for each set target of each enabled table.
        /// </summary>
        public void WriteIPReporting(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            var ipd = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.IPDialer>();
            if (ipd != null)
            {
                if ((ipd.DeviceHeader.Flags & 0x1) != 0)
                    this.Write(cd, addr, "//LTLR", "0", string.Empty, this.Cache.Lookup("IPReportingEthernetTrouble"), string.Empty, string.Empty, string.Empty, "IP Dialer");

                // All 64 tables are read, so IPDialerTables must hold at least 64. Table ii uses
                // parameter ii+101 for target 0 and ii+201 for target 1; for example, ii 0 gives
                // 101 and 201 with account 1.
                for (int ii = 0; ii < 64; ii++)
                {
                    var el = ipd.IPDialerTables[ii];
                    if (((int)el.Flags & 0x1) != 0)
                    {
                        // A UDP port of 0 marks a target as unset, so that target gets no row.
                        if (el.IPDialerTargets[0].UdpPortNumber != 0)
                            this.Write(cd, addr, "//YSYK", (ii + 101).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, this.Cache.Lookup("IPPrimaryTargetTroubleAccount") + (ii + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, string.Empty, string.Empty, "IP Dialer");
                        if (el.IPDialerTargets[1].UdpPortNumber != 0)
                            this.Write(cd, addr, "//YSYK", (ii + 201).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, this.Cache.Lookup("IPSecondaryTargetTroubleAccount") + (ii + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), string.Empty, string.Empty, string.Empty, "IP Dialer");
                    }
                }
            }
        }
        #endregion

        #region Local Devices
        /// <summary>
        /// Writes the two Class A rows for the first card of either listed type and then stops.
        /// Parameters are fixed at 07 00 and 08 00, while the description and address carry the
        /// card's address.
        /// </summary>
        public void WriteClassA(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            foreach (var plink in pd.GetPLinkStructList())
            {
                if (plink.DeviceHeader.DeviceType == Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.CLASS_A_24V
                        || plink.DeviceHeader.DeviceType == Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.CLASS_A_12V)
                {
                    this.Write(cd, addr, "//ETER", "07 00", string.Empty, this.Cache.Lookup("CA6075") + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "Class A Card", string.Empty, "Class A Card");
                    this.Write(cd, addr, "//ETER", "08 00", string.Empty, this.Cache.Lookup("CA6500") + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "Class A Card", string.Empty, "Class A Card");
                    // Returning here limits the output to one card, so later cards add nothing.
                    return;
                }
            }
        }

        /// <summary>
        /// Writes a trouble row per relay card in address order. With points, it also writes a
        /// disable-only row for each defined point that is in a non-local zone.
        /// </summary>
        public void WriteRly5(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.RLY_5A }, v =>
            {
                string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);

                this.Write(cd, addr, "//ETER", "14 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Rly5") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "Rly5", string.Empty, "Relay Card");
                if (withPoints)
                {
                    string ZoneCard = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    foreach (var feature in (v as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord).Points)
                    {
                        // Points with an undefined function, or in a local zone only, are left
                        // out.
                        if (feature.Function != Fenrevel.Panels.Configuration.PanelFlash.PadDevicePointFunction.Undefined && pd.IsPointInNonLocalZone(feature))
                        {
                            // Point numbers are offset by 600 in the parameter; for example, point
                            // 3 gives "603" after the card address.
                            string pnt = (feature.Address + 600).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            // Three leading slashes put FBFU in the disable pair only.
                            this.Write(cd, addr, "///FBFU", ZoneCard + " " + pnt, feature.Name, this.Cache.Lookup("Rly5") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + feature.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Disable", SiaBase.Address(v.DeviceHeader.Address, feature.Address), string.Empty, pd.ZoneLabel(feature), "Relay Card");
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Writes a trouble row per LED card in address order. With points, it also writes a
        /// trouble/disable row for each defined point in a non-local zone, named by that LED's
        /// role.
        /// </summary>
        public void WriteLed16(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.LED_16 }, v =>
            {
                string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);

                this.Write(cd, addr, "//ETER", "15 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Led16") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "LED-16", string.Empty, "LED Card");
                if (withPoints)
                {
                    string ZoneCard = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    foreach (var feature in (v as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord).Points)
                    {
                        if (feature.Function != Fenrevel.Panels.Configuration.PanelFlash.PadDevicePointFunction.Undefined && pd.IsPointInNonLocalZone(feature))
                        {
                            // Parameter offset of 500; for example, point 5 gives "505".
                            string pnt = (feature.Address + 500).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            string one = string.Empty;
                            string two = string.Empty;
                            // Points come in groups of three by role. For point 5, (5-1)%3 is 1,
                            // the second role, and the group (5-1)/3+1 is 2. A point address of 0
                            // gives -1 in C#, which matches no case, so both texts stay empty.
                            switch ((feature.Address - 1) % 3)
                            {
                                case 0:
                                    one = this.Cache.Lookup("AlarmLedZone");
                                    two = this.Cache.Lookup("GeneralPurposeOutput");
                                    break;
                                case 1:
                                    one = this.Cache.Lookup("SupvLedZone");
                                    two = this.Cache.Lookup("GeneralPurposeOutput");
                                    break;
                                case 2:
                                    one = this.Cache.Lookup("TrblLedZone");
                                    two = this.Cache.Lookup("ZoneTroubleOutput");
                                    break;
                            }

                            // The group number appears in both the point name and the description,
                            // and two fills the type column.
                            this.Write(cd, addr, "//FTFJ/FBFU", ZoneCard + " " + pnt, one + " " + (((feature.Address - 1) / 3) + 1).ToString(), this.Cache.Lookup("Led16") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + one + " " + (((feature.Address - 1) / 3) + 1).ToString(), SiaBase.Address(v.DeviceHeader.Address, feature.Address), two, pd.ZoneLabel(feature), "LED Card");
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Writes one trouble row for the record GetStruct returns for this device type; null means
        /// none, and nothing is written.
        /// </summary>
        public void WriteFcb1000(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            var plink = pd.GetStruct(Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.FCB_1000);
            if (plink != null)
            {
                string Address = plink.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                this.Write(cd, addr, "//ETER", "16 " + Address, plink.DeviceHeader.Name, this.Cache.Lookup("Fcb1000") + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "FCB-1000", string.Empty, "FCB-1000");
            }
        }

        /// <summary>
        /// Writes a trouble row per device of this type in address order, plus optional off-line
        /// and out-of-paper rows from the parallel port's supervision bits.
        /// </summary>
        public void WriteSpg1000(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.SPG_1000 },
                v1 =>
                {
                    // The as cast needs each record of this device type to be an Spg1000; any
                    // other record type would leave v null.
                    var v = v1 as Fenrevel.Panels.Configuration.PanelFlash.Spg1000;
                    string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    this.Write(cd, addr, "//ETER", "17 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Spg1000") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "SPG-1000", string.Empty, "Printer");
                    // Bit 0x02 adds the off-line row and bit 0x01 the out-of-paper row, both under
                    // the card's parameter.
                    if (((int)v.ParallelPort.SupervisionFlags & 0x02) != 0)
                        this.Write(cd, addr, "//VZVY", "17 " + Address, string.Empty, this.Cache.Lookup("Spg1000PrinterOffLine") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", string.Empty, string.Empty, string.Empty, "Printer");
                    if (((int)v.ParallelPort.SupervisionFlags & 0x01) != 0)
                        this.Write(cd, addr, "//VOVI", "17 " + Address, string.Empty, this.Cache.Lookup("Spg1000PrinterOutOfPaper") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", string.Empty, string.Empty, string.Empty, "Printer");
                });
        }

        /// <summary>
        /// One trouble row per FIB_1000 device, in address order.
        /// </summary>
        public void WriteFib1000(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.FIB_1000 },
                v =>
                {
                    string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    this.Write(cd, addr, "//ETER", "18 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Fib1000") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "FIB-1000", string.Empty, "FIB-1000");
                });
        }

        /// <summary>
        /// On the host only, writes one row per pair of client slots where either slot is
        /// installed. Slots 2k and 2k+1 share label k and parameter k+1; for example, slot 6 or 7
        /// gives "21 04", label index 3 and address "3".
        /// </summary>
        public void WriteMc1000Host(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.MC1000PanelId == 1) // Am I the MC-1000 host?
            {
                // Steps by two over 64 slots, so MC1000Labels needs 32 entries.
                for (int ii = 0; ii < 64; ii += 2)
                {
                    if (cd.MC1000ClientsInstalled[ii] || cd.MC1000ClientsInstalled[ii + 1])
                    {
                        string addr2 = ((ii / 2) + 1).ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                        this.Write(cd, addr, "//ETER", "21 " + addr2, cd.MC1000Labels[ii / 2], this.Cache.Lookup("MC1000Host") + " Trouble", (ii / 2).ToString(System.Globalization.CultureInfo.InvariantCulture), "MC-1000", string.Empty, "MC-1000");
                    }
                }
            }
        }

        /// <summary>
        /// On a client, meaning a panel id above 1, writes one trouble row with the id halved. For
        /// example, id 5 gives parameter "22 03" and address "2".
        /// </summary>
        public void WriteMc1000Client(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            if (cd.MC1000PanelId > 1)  // Am I an MC-1000 client ?
            {
                string addr2 = ((cd.MC1000PanelId / 2) + 1).ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                this.Write(cd, addr, "//ETER", "22 " + addr2, string.Empty, this.Cache.Lookup("MC1000Client") + " Trouble", (cd.MC1000PanelId / 2).ToString(System.Globalization.CultureInfo.InvariantCulture), "MC-1000", string.Empty, "MC-1000");
            }
        }

        /// <summary>
        /// Writes a trouble row per device in address order. With points, it writes a row per
        /// defined point: addresses 51 and up are inputs coded from the tables, and lower addresses
        /// get a fixed trouble/disable row when in a non-local zone.
        /// </summary>
        public void WriteDrv50(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.DRV_50 }, v =>
            {
                string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                this.Write(cd, addr, "//ETER", "13 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Drv50") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "DRV-50", string.Empty, "DRV-50");

                if (withPoints)
                {
                    string ZoneCard = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    foreach (var feature in (v as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord).Points)
                    {
                        if (feature.Function != Fenrevel.Panels.Configuration.PanelFlash.PadDevicePointFunction.Undefined)
                        {
                            // Parameter offset of 400; for example, point 51 gives "451".
                            string pnt = (feature.Address + 400).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            // Inputs are written whether or not their zone is local; locality
                            // decides only whether their active code appears.
                            if (feature.Address >= 51)
                                this.WriteEventCodes(cd, (int)feature.PointType, (int)feature.Function, pd.IsPointInNonLocalZone(feature), addr, ZoneCard + " " + pnt, feature.Name, this.Cache.Lookup("Drv50"), "IN", feature.Address, v.DeviceHeader.Address, pd.ZoneLabel(feature));
                            else if (pd.IsPointInNonLocalZone(feature))
                                this.Write(cd, addr, "//FTFJ/FBFU", ZoneCard + " " + pnt, feature.Name, this.Cache.Lookup("Drv50") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " LED " + feature.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", SiaBase.Address(v.DeviceHeader.Address, feature.Address), string.Empty, pd.ZoneLabel(feature), "DRV-50");
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Writes five trouble rows for one power supply, each code in the trouble pair. With
        /// points, it then writes one table-coded row per defined point. text is both the
        /// description prefix and the type column.
        /// </summary>
        private void WritePowerSupply(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd,
            Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceRecord plink, bool withPoints, string addr, string text)
        {
            string Address = plink.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
            // Address 0 is the built-in supply and gets a fixed name instead of its header name.
            var name = plink.DeviceHeader.Address == 0 ? "Built-in Pwr Sup" : plink.DeviceHeader.Name;
            this.Write(cd, addr, "//ETER", "10 " + Address, name, text + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");

            this.Write(cd, addr, "//ATAR", "10 " + Address, name, text + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AC Power Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            this.Write(cd, addr, "//YPYQ", "10 " + Address, name, text + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Earth Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            this.Write(cd, addr, "//YTYR", "10 " + Address, name, text + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Battery Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");
            this.Write(cd, addr, "//IAIR", "10 " + Address, name, text + " " + plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Battery Charger Trouble", plink.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), text, string.Empty, "Power Supply");

            if (withPoints)
            {
                var p = plink as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord;

                string SlcDevice = p.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                // Point addresses up to cutoff are labelled NAC in the description and higher ones
                // IO Ckt. The cutoff is 6 for the two listed panel types and 2 otherwise.
                int cutoff;
                switch (cd.PnlType)
                {
                    case PanelType.Ipa4000:
                    case PanelType.Afc1000:
                        cutoff = 6;
                        break;
                    default:
                        cutoff = 2;
                        break;
                }
                foreach (var feature in p.Points)
                {
                    if (feature.Function != Fenrevel.Panels.Configuration.PanelFlash.PadDevicePointFunction.Undefined)
                    {
                        // Offset of 300, padded to three digits; for example, point 1 gives "301".
                        string pnt = (feature.Address + 300).ToString("D3", System.Globalization.CultureInfo.InvariantCulture);
                        // The supply's address becomes PlinkId, so on the built-in supply at
                        // address 0 the Address column is just the point number.
                        this.WriteEventCodes(cd, (int)feature.PointType, (int)feature.Function, pd.IsPointInNonLocalZone(feature), addr, SlcDevice + " " + pnt, feature.Name, text, (feature.Address <= cutoff ? "NAC" : "IO Ckt"), feature.Address, plink.DeviceHeader.Address, pd.ZoneLabel(feature));
                    }
                }
            }
        }

        /// <summary>
        /// Writes internal supplies first, in the order GetPLinkStructList yields them, then
        /// external supplies sorted by address through SortedPlinks.
        /// </summary>
        public void WritePowerSupplies(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            foreach (var plink in pd.GetPLinkStructList())
            {
                switch (plink.DeviceHeader.DeviceType)
                {
                    case Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.PWR_S:
                    case Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.ANN_S:
                    case Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.MNT_S:
                        this.WritePowerSupply(cd, pd, plink, withPoints, addr, "Internal Power Supply");
                        break;
                }
            }

            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.PSN_1000 }, v => { this.WritePowerSupply(cd, pd, v, withPoints, addr, "PSN-1000 Power Supply"); });
        }

        /// <summary>
        /// Writes a trouble row per device in address order and, with points, one table-coded row
        /// per defined point.
        /// </summary>
        public void WriteIdc6(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.IDC_6 },
                v =>
                {
                    string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    this.Write(cd, addr, "//ETER", "26 " + Address, v.DeviceHeader.Name, this.Cache.Lookup("Idc6") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "IDC-6", string.Empty, "IDC-6");
                    if (withPoints)
                    {
                        string ZoneCard = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                        foreach (var feature in (v as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord).Points)
                        {
                            if (feature.Function != Fenrevel.Panels.Configuration.PanelFlash.PadDevicePointFunction.Undefined)
                            {
                                // Parameter offset of 700; for example, point 2 gives "702". qual2
                                // is empty, which leaves a double space in the description.
                                string pnt = (feature.Address + 700).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                this.WriteEventCodes(cd, (int)feature.PointType, (int)feature.Function, pd.IsPointInNonLocalZone(feature), addr, ZoneCard + " " + pnt, feature.Name, this.Cache.Lookup("Idc6"), string.Empty, feature.Address, v.DeviceHeader.Address, pd.ZoneLabel(feature));
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Writes the network card rows, then three trouble rows for each other panel in the file.
        /// </summary>
        public void WriteNceNcf(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr)
        {
            // Drops the three-character prefix, so "Npi05" becomes "05" for comparison with other
            // panels' ids.
            var pnlPrefix = addr.Substring(3);

            // Uses two separate passes so all rows of the first card type come before those of the
            // second; within each pass isNws is fixed.
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.VNCE },
                v =>
                {
                    var isNws = (v.DeviceHeader.DeviceType == Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.VNCE);
                    var Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    // The first row's parameter ends in "000" rather than the card address; the
                    // second row carries the address.
                    this.Write(cd, addr, "//ETER", (isNws ? "33" : "34") + " " + "000", v.DeviceHeader.Name, this.Cache.Lookup(isNws ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), isNws ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                    this.Write(cd, addr, "//NCNR", (isNws ? "33" : "34") + " " + Address, v.DeviceHeader.Name, this.Cache.Lookup(isNws ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + this.Cache.Lookup("NetworkTrouble"), v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), isNws ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                });
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.VNCF },
                v =>
                {
                    var isNws = (v.DeviceHeader.DeviceType == Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.VNCE);
                    var Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                    this.Write(cd, addr, "//ETER", (isNws ? "33" : "34") + " " + "000", v.DeviceHeader.Name, this.Cache.Lookup(isNws ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), isNws ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                    this.Write(cd, addr, "//NCNR", (isNws ? "33" : "34") + " " + Address, v.DeviceHeader.Name, this.Cache.Lookup(isNws ? "Nce" : "Ncf") + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + this.Cache.Lookup("NetworkTrouble"), v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), isNws ? "NCE-1000" : "NCF-1000", string.Empty, "Network Card");
                });

            // The own panel is skipped by comparing two-digit ids. Each other panel gets three
            // trouble rows with a three-digit parameter; for example, panel 7 gives "007".
            foreach (var item in cd.PanelsInFile())
            {
                if (pnlPrefix != item.Key.ToString("D2", System.Globalization.CultureInfo.InvariantCulture))
                {
                    var Address = item.Key.ToString("D3", System.Globalization.CultureInfo.InvariantCulture);
                    this.Write(cd, addr, "//ETER", Address, string.Empty, pnlPrefix + " " + this.Cache.Lookup("PanelTrouble") + " from Panel " + Address, string.Empty, "Network Cards", string.Empty, "Network Card");
                    this.Write(cd, addr, "//ETER", Address, string.Empty, pnlPrefix + " " + this.Cache.Lookup("PanelRevisionTrouble") + " from Panel " + Address, string.Empty, "Network Cards", string.Empty, "Network Card");
                    this.Write(cd, addr, "//ETER", Address, string.Empty, pnlPrefix + " " + this.Cache.Lookup("ReportingPanelTrouble") + " from Panel " + Address, string.Empty, "Network Cards", string.Empty, "Network Card");
                }
            }
        }

        /// <summary>
        /// Writes a trouble row per loop card in address order. With points, it also writes the
        /// rows of each occupied loop address from 1 to 127 through WriteSlcEventCodes.
        /// </summary>
        public void WriteSlc(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, string addr, bool oneLine)
        {
            this.SortedPlinks(pd, new Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType[] { Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.PAD_100_SLCE, Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.LCD_EMBD_SLIC_1_LOOP }, v =>
            {
                string name;
                if (v.DeviceHeader.DeviceType == Fenrevel.Panels.Configuration.PanelFlash.PLinkDeviceType.PAD_100_SLCE)
                    name = this.Cache.Lookup("SLCE-127");
                else
                    name = this.Cache.Lookup("Pad100Slce");

                // The parameter prefix is the numeric value of the device type, padded to two
                // digits.
                string SlcDevice = ((byte)v.DeviceHeader.DeviceType).ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                string Address = v.DeviceHeader.Address.ToString("D2", System.Globalization.CultureInfo.InvariantCulture);
                this.Write(cd, addr, "//ETER", SlcDevice + " " + Address, v.DeviceHeader.Name, name + " " + v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Trouble", v.DeviceHeader.Address.ToString(System.Globalization.CultureInfo.InvariantCulture), "SLC Loop", string.Empty, "SLC Loop");
                if (withPoints)
                {
                    // Holds six slots per loop address: slot 0 for the main point and slots 1..5
                    // for sub-points. The inner arrays are created only for addresses that have
                    // points, and point addresses must lie in 0..127.
                    var type = new int[128][];
                    var function = new int[128][];
                    var desc = new string[128][];
                    var ZoneNames = new string[128][];
                    var flags = new bool[128][][];
                    var global = new bool[128][];

                    var systOpts = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.SystemOptions>();
                    // System option bit 0x0100 gates the second supervision flag of every point.
                    var globalGroup = (((int)systOpts.SystemOptionFlags & 0x0100) != 0);
                    // Counts the points seen so far on this loop; it is not a loop address.
                    int first = 0;

                    foreach (var feature in (v as Fenrevel.Panels.Configuration.PanelFlash.IFlashDeviceWithPointsRecord).Points)
                    {
                        int i = 0;
                        // The first 127 points go into slot 0 of their address. From the 128th
                        // point on, a point goes into slot SubAddress + 1; for example, SubAddress
                        // 2 gives slot 3. SubAddress must lie in 0..4 to fit the six slots.
                        if (first >= 127)
                            i = feature.SubAddress + 1;

                        // Allocated on the first point at an address; a later point landing in the
                        // same slot overwrites the earlier point's values.
                        if (type[feature.Address] == null)
                        {
                            global[feature.Address] = new bool[6];
                            type[feature.Address] = new int[6];
                            function[feature.Address] = new int[6];
                            desc[feature.Address] = new string[6];
                            ZoneNames[feature.Address] = new string[6];
                            flags[feature.Address] = new bool[6][];
                            flags[feature.Address][0] = new bool[2];
                            flags[feature.Address][1] = new bool[2];
                            flags[feature.Address][2] = new bool[2];
                            flags[feature.Address][3] = new bool[2];
                            flags[feature.Address][4] = new bool[2];
                            flags[feature.Address][5] = new bool[2];
                        }
                        // WriteSlcEventCodes reports active and supervisory codes only when this
                        // is set.
                        global[feature.Address][i] = pd.IsPointInNonLocalZone(feature);
                        type[feature.Address][i] = (int)feature.PointType;
                        function[feature.Address][i] = (int)feature.Function;
                        desc[feature.Address][i] = feature.Name;
                        ZoneNames[feature.Address][i] = pd.ZoneLabel(feature);
                        // Flag 0 comes from point bit 0x1, and flag 1 from bit 0x4 only when the
                        // system option allows it. WriteSlcEventCodes turns either flag into
                        // "FSFV".
                        flags[feature.Address][i][0] = ((feature.Flags & 0x00000001) != 0);
                        flags[feature.Address][i][1] = globalGroup && ((feature.Flags & 0x00000004) != 0);

                        first++;
                    }

                    // Starts at 1, so address 0 is never written even if points are stored there.
                    for (int ii = 1; ii < 128; ii++)
                    {
                        if (type[ii] != null)
                        {
                            string SlcAddress = ii.ToString("D3", System.Globalization.CultureInfo.InvariantCulture);
                            // The parameter joins the card address and the loop address; for
                            // example, card 1 and address 45 give "01 045". qual2 is empty, and
                            // name is the card-type text.
                            this.WriteSlcEventCodes(cd, type[ii], function[ii], flags[ii], global[ii], addr, Address + " " + SlcAddress, desc[ii], name, string.Empty, ii, v.DeviceHeader.Address, ZoneNames[ii], oneLine);
                        }
                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// Writes each device section for one panel id in this fixed order, which becomes the order
        /// of the rows in Lines.
        /// </summary>
        public void WriteCommonData(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, int addr, bool oneLine)
        {
            string pnlPrefix = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Npi{0,2:D2}", addr);

            this.WriteSlc(cd, pd, withPoints, pnlPrefix, oneLine);
            this.WritePowerSupplies(cd, pd, withPoints, pnlPrefix);
            this.WriteSupervisedUser(cd, pd, pnlPrefix);
            this.WriteRemoteAnnunciators(cd, pd, withPoints, pnlPrefix);
            this.WriteUDACT(cd, pd, withPoints, pnlPrefix);
            this.WriteDACTReporting(cd, pd, withPoints, pnlPrefix);
            this.WriteIPReporting(cd, pd, withPoints, pnlPrefix);
            this.WriteClassA(cd, pd, withPoints, pnlPrefix);
            this.WriteRly5(cd, pd, withPoints, pnlPrefix);
            this.WriteLed16(cd, pd, withPoints, pnlPrefix);
            this.WriteFcb1000(cd, pd, withPoints, pnlPrefix);
            this.WriteSpg1000(cd, pd, withPoints, pnlPrefix);
            this.WriteFib1000(cd, pd, withPoints, pnlPrefix);
            this.WriteMc1000Host(cd, pd, withPoints, pnlPrefix);
            this.WriteMc1000Client(cd, pd, withPoints, pnlPrefix);
            this.WriteDrv50(cd, pd, withPoints, pnlPrefix);
            this.WriteIdc6(cd, pd, withPoints, pnlPrefix);
        }

        /// <summary>
        /// Writes the device sections for the reporting panel, or for panel 0 when none is set. It
        /// then writes the network rows, tagged with the PanelId from SystemOptions, which can
        /// differ from the id used above.
        /// </summary>
        public void WriteCommonData(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, bool withPoints, bool oneLine)
        {
            if (cd.ReportingPanelId != 0)
                this.WriteCommonData(cd, pd, withPoints, cd.ReportingPanelId, oneLine);
            else
                this.WriteCommonData(cd, pd, withPoints, 0, oneLine);

            string pnlPrefix = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Npi{0,2:D2}", pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.SystemOptions>().PanelId);
            this.WriteNceNcf(cd, pd, withPoints, pnlPrefix);
        }

        /// <summary>
        /// Writes a zone row for each defined zone style, numbering zones from 1 by table position.
        /// </summary>
        public void WriteZoneData(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd, int panel)
        {
            string pnlPrefix = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Npi{0,2:D2}", panel);
            var table = pd.GetStruct<Fenrevel.Panels.Configuration.PanelFlash.Zone>().ZoneData;
            // Counts every entry, defined or not, so zone numbers match table positions; the third
            // entry is zone 3 even when the second is undefined.
            int zone = 0;
            foreach (var el in table)
            {
                if (el.ZoneStyle != Fenrevel.Panels.Configuration.PanelFlash.ZoneStyle.Undefined)
                {
                    // Flag bit 0x0002 clear makes the zone global, which enables its active code.
                    // The zone name fills both the name and zone-name columns.
                    this.WriteZoneEventCodes(cd, (int)el.ZoneStyle, (((int)el.Flags & 0x0002) == 0), pnlPrefix, el.Name, this.Cache.Lookup("Zone"), zone + 1, el.Name);
                }
                zone++;
            }
        }

        /// <summary>
        /// Writes the zone rows for the reporting panel, or for panel 0 when none is set.
        /// </summary>
        public void WriteZoneData(ConfigurationDetector cd, Fenrevel.Panels.Configuration.PanelConfiguration pd)
        {
            if (cd.ReportingPanelId != 0)
                this.WriteZoneData(cd, pd, cd.ReportingPanelId);
            else
                this.WriteZoneData(cd, pd, 0);
        }

        /// <summary>
        /// Rows accumulate here. During a SortedPlinks callback this points at a per-address list
        /// instead, until SortedPlinks restores it.
        /// </summary>
        public System.Collections.Generic.List<string[]> Lines { get; set; } = new System.Collections.Generic.List<string[]>();
        /// <summary>
        /// Source of description texts, type names and zone names, created once per instance.
        /// </summary>
        public StringCache Cache { get; } = new StringCache();
    }
}
