/*
 * Opens a SQL Server Compact database and exposes its tables to the rest of the program through
 * one shared connection. The constructor first tries a writable open and falls back to a read-only
 * open with a different connection suffix. On a writable database it then walks a chain of schema
 * upgrade steps keyed on the stored version. It refuses any database whose final version differs
 * from Const.llb. Only after that check does it load the header, properties and mids, build
 * per-resolution log queries, and create the table wrappers that the many small read and write
 * methods forward to. A single lock object guards the reads and the readers that are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using DataExplorer;
using DataExplorer.DAL;
using DataExplorer.Properties;

namespace Sis
{
    /// <summary>
    /// Wraps one open database. Construction must succeed before any other member is used, because
    /// every table wrapper and the log-table dictionary are only created at the end of the
    /// constructor.
    /// </summary>
    internal class tiF : Nfx.kfc
    {
        /// <summary>
        /// Shared by every wrapper and command in this class. It is replaced by a second connection
        /// when the first open fails with one of the two native errors the constructor checks for.
        /// It is closed if the constructor fails after opening it.
        /// </summary>
        private readonly SqlCeConnection connection;
        /// <summary>
        /// Lock object for the connection. ExecuteScalar, GetColumns, ReadHeader, Oiv, the
        /// reader-returning queries and the read methods below take it, while most write methods
        /// call their wrappers without it.
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Set once in the constructor from Header.Interval. CreateLogTables asks it, through QFo,
        /// for the resolutions it builds log tables for.
        /// </summary>
        private wNH.QNT format;
        /// <summary>
        /// True only when the database was opened through the fallback connection. While it is true
        /// the constructor skips every upgrade step, and a version mismatch then gets the read-only
        /// error text.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Filled by CreateLogTables with one entry per resolution returned by QFo().nNI(). PiH,
        /// IDRU and zDRN index it directly, so a resolution without an entry throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<Resolution, LogTable> logTables;
        /// <summary>
        /// Table wrappers that all share the connection. Apart from midsTable, which the upgrade
        /// steps also assign, they are created together after the version check, and the ones built
        /// with childNames take the child mid names known at that moment.
        /// </summary>
        private readonly t2o.N2j propertiesTable;
        private readonly An0.CnI audioTable;
        private readonly wno.gnj markersTable;
        private readonly S2P.m2Q markerTypesTable;
        private readonly s2N.d2S markerTypeTotalsTable;
        private readonly unn.sns cacheTable;
        private readonly w2H.m2T midsTable;
        private readonly NiQ.biA statsTable;
        private readonly Qi5.WiC distributionTable;
        private readonly rsg.ts0 sdTable;
        private readonly tnL.mnu markersAuditTable;
        private readonly Qn4.cnN periodsTable;
        private readonly i2b.u25 workModeTable;
        private readonly Gi9.fiG ratingPenaltiesTable;
        private readonly FiD.fiE markersFeatureTable;
        private readonly nie.giO ratingPeriodsTable;
        private readonly UnJ.Jnx legacyMarkersTable;
        private readonly PnW.BnB auditModeTable;
        private readonly Nnh.YnR automaticMarkersTable;
        private readonly Y2r.o2t methodologyMarkersTable;
        private readonly hs1.xs3 methodologyDistributionTable;
        private readonly riS.wiU rtaMathOnDbTable;

        /// <summary>
        /// Schema version read with one scalar query and re-read after each upgrade step. Once
        /// construction succeeds it equals the major and minor parts of Const.llb.
        /// </summary>
        internal Version Version { get; private set; }

        /// <summary>
        /// Loaded by ReadHeader after the version check. It is null when the header query returns
        /// no row.
        /// </summary>
        internal HeaderRow Header { get; private set; }

        /// <summary>
        /// Loaded once through propertiesTable in the constructor. Writes through eiZ do not
        /// refresh this copy.
        /// </summary>
        internal PropertiesRow Properties { get; private set; }

        internal wNH.QNT QFo()
        {
            return format;
        }

        private void SetFormat(wNH.QNT value)
        {
            format = value;
        }

        /// <summary>
        /// Built from the mids table after all upgrades. Its Parents give the column order of the
        /// log queries, and its Children give the names handed to several table wrappers.
        /// </summary>
        internal DataExplorer.DAL.MidsList MidsList { get; private set; }

        /// <summary>
        /// Returns readOnly. The constructor uses it to skip upgrades and to choose the error text
        /// when the version does not match.
        /// </summary>
        internal bool csE()
        {
            return readOnly;
        }

        internal void TsD(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// The path is used as the start of a connection string, not as a bare file name. On return
        /// the connection is open, the version is current, and every wrapper exists; on any failure
        /// the connection is closed and the exception is rethrown.
        /// </summary>
        internal tiF(string path)
        {
            cDpj.TDpy.pDhF();
            syncRoot = new object();
            // Appends a fixed suffix to the path to form the connection string. The 1.23 upgrade
            // step later cuts the file path back out of this same path text.
            connection = new SqlCeConnection(path + TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112351154));
            try
            {
                connection.Open();
                TsD(false);
            }
            catch (SqlCeException ex)
            {
                // Only native errors 25035 and 25039 trigger the fallback; any other
                // SqlCeException propagates. The fallback appends a different suffix followed by
                // the user's temp folder, opens again and marks the instance read-only.
                if (ex.NativeError == 25035 || ex.NativeError == 25039)
                {
                    connection = new SqlCeConnection(path + TDXX.UDXD.zDXx(-534055625 >> 4 ^ -33314447) + Path.GetTempPath());
                    connection.Open();
                    TsD(true);
                }
                else throw;
            }

            // From here on any exception closes the connection before being rethrown, so a failed
            // constructor does not leave it open.
            try
            {
            // This single command is reused after every upgrade step to read the current version.
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(1495006206 ^ 1494941094), connection);

            // Version.Parse needs at least a major and a minor part, so the stored text must look
            // like "1.39".
            Version = Version.Parse((string)ExecuteScalar(cmd));
            // The upgrade chain runs only on a writable database. Each block matches exactly one
            // version, changes schema or data, and re-reads the version, so a database several
            // versions behind passes through every matching block in turn during one open. A
            // version that falls between blocks is left as it is and is judged by the
            // compatibility check below.
            if (!csE())
            {
                // Step for 0.14: runs one command, then re-reads the version.
                if (Version == new Version(0, 14))
                {
                    SqlCeCommand invalidateCacheCmd = new SqlCeCommand(TDXX.UDXD.zDXx(1495006206 ^ 1494941024), connection);
                    invalidateCacheCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 0.90: runs one command, then re-reads the version.
                if (Version == new Version(0, 90))
                {
                    SqlCeCommand addFormulasCmd = new SqlCeCommand(TDXX.UDXD.zDXx(1544545088 ^ -1986250204 ^ -711795086), connection);
                    addFormulasCmd.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.0: for each raw-table column except one excluded name it runs two
                // aggregate queries over the raw table, one filling minValues and one filling
                // maxValues. It then clears a table and inserts one row per column holding both
                // values.
                if (Version == new Version(1, 0))
                {
                    Dictionary<string, float?> maxValues = new Dictionary<string, float?>();
                    Dictionary<string, float?> minValues = new Dictionary<string, float?>();
                    // VNM.uNf.HNN maps a Resolution to a table name. The same mapping is used for
                    // every raw-table query in this class.
                    List<string> columns = GetColumns(VNM.uNf.HNN(Resolution.Raw), new[] { TDXX.UDXD.zDXx(1605700822 << 2 ^ 2127834450) });
                    string queryString = TDXX.UDXD.zDXx(1316353794 ^ 1316286606);
                    // Each column adds a fragment that contains its name twice. Any trailing comma
                    // is trimmed before the table name is appended.
                    foreach (string item in columns)
                    {
                        queryString += TDXX.UDXD.zDXx(-1494672831 ^ -1494737443) + item + TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965764799) + item +
                                       TDXX.UDXD.zDXx(907866097 - 464615555 ^ 443183312);
                    }

                    queryString = queryString.TrimEnd(',') + TDXX.UDXD.zDXx(323256318 ^ 323319864) + VNM.uNf.HNN(Resolution.Raw) +
                                  TDXX.UDXD.zDXx(-323622529 ^ -323620789);
                    SqlCeCommand readCmd = new SqlCeCommand(queryString, connection);

                    using (SqlCeDataReader reader = readCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row read overwrites the entries, so after the loop every column
                            // holds the value from the last row returned. DBNull is stored as
                            // null.
                            foreach (string item in columns)
                            {
                                minValues[item] = (reader[item] is DBNull ? (float?) null : (float?) reader[item]);
                            }
                        }
                    }

                    queryString = TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900863609);
                    foreach (string item in columns)
                    {
                        queryString += TDXX.UDXD.zDXx(unchecked(-(323619414)) ^ -323685774) + item + TDXX.UDXD.zDXx(-167704616 >> 5 ^ -5173358) + item +
                                       TDXX.UDXD.zDXx(865883812 ^ 865947930);
                    }

                    queryString = queryString.TrimEnd(',') + TDXX.UDXD.zDXx(-1421936826 >> 5 ^ -44502916) + VNM.uNf.HNN(Resolution.Raw) +
                                  TDXX.UDXD.zDXx(1036276176 ^ 1036273892);
                    readCmd = new SqlCeCommand(queryString, connection);

                    using (SqlCeDataReader reader = readCmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            foreach (string item in columns)
                            {
                                maxValues[item] = (reader[item] is DBNull ? (float?) null : (float?) reader[item]);
                            }
                        }
                    }

                    SqlCeCommand deleteCmd = new SqlCeCommand(TDXX.UDXD.zDXx(-1049961732 >> 5 ^ -32878273), connection);
                    deleteCmd.ExecuteNonQuery();

                    foreach (string item in columns)
                    {
                        // One insert per column. A null min or max is sent as DBNull, and the
                        // column name goes in as an NVarChar parameter.
                        SqlCeCommand insertCmd = new SqlCeCommand(TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443508677), connection);
                        insertCmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1494672831 ^ -1494624627), SqlDbType.NVarChar)).Value = item;
                        insertCmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~1693607984 ^ -1693623527), SqlDbType.Real)).Value = minValues[item] ??
                                                                                            (object) DBNull.Value;
                        insertCmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(567048042 >> 4 ^ 35392406), SqlDbType.Real)).Value = maxValues[item] ??
                                                                                            (object) DBNull.Value;
                        insertCmd.ExecuteNonQuery();
                    }
                    // Final command of the 1.0 step, run before the version is re-read.
                    SqlCeCommand updateCmd = new SqlCeCommand(TDXX.UDXD.zDXx(-1666255769 ^ -1666187915), connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 1))
                {
                    // Step for 1.1: writes a default StatsRow through a fresh stats wrapper before
                    // running the step's command.
                    NiQ.biA st = new NiQ.biA(connection);
                    st.WiP(new StatsRow());
                    SqlCeCommand cmdAddStatsTable = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408514173), connection);
                    cmdAddStatsTable.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 2))
                {
                    // Step for 1.2: four commands run in this order, then the version is re-read.
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(-1925513528 << 5 ^ -1486958342), connection);
                    cmd2.ExecuteNonQuery();
                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(-540347130)) ^ 540278924), connection);
                    cmd2.ExecuteNonQuery();
                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(-164791913 ^ -164859063), connection);
                    cmd2.ExecuteNonQuery();

                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878286831), connection);
                    cmd2.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 3))
                {
                    // Step for 1.3: seeds the periods table from the PeriodDefinitions application
                    // setting, then runs one command.
                    Qn4.cnN tbl = new Qn4.cnN(connection);
                    tbl.UnK(new PeriodSettings(DataExplorer.Properties.Settings.Default.PeriodDefinitions));
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(268665186 ^ 268602072), connection);
                    cmd2.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 4))
                {
                    // Step for 1.4: three commands in sequence.
                    SqlCeCommand col1 = new SqlCeCommand(TDXX.UDXD.zDXx(323256318 ^ 323318736), connection);
                    col1.ExecuteNonQuery();

                    SqlCeCommand whereClause = new SqlCeCommand(TDXX.UDXD.zDXx(-536908810 ^ -536975606), connection);
                    whereClause.ExecuteNonQuery();

                    SqlCeCommand addFormulasCmd = new SqlCeCommand(TDXX.UDXD.zDXx(2077556884 ^ 2077494764), connection);
                    addFormulasCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 5))
                {
                    // Step for 1.5: calls u2c(false) on a fresh work-mode wrapper, then runs one
                    // command.
                    i2b.u25 wmt = new i2b.u25(connection);
                    wmt.u2c(false);
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(944966980 ^ 944898216), connection);
                    cmd2.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                if (Version == new Version(1, 6))
                {
                    // Step for 1.6: midsTable is assigned here because ReadMids reads through it.
                    // existingCount marks where the new rows start, so only those rows are
                    // inserted at the end.
                    midsTable = new w2H.m2T(connection);
                    List<MidRow> mids = ReadMids().ToList();
                    int existingCount = mids.Count;

                    // The nested checks add paired rows only when the named mid rows already
                    // exist. Each new row gets mids.Count as its position, and that count grows
                    // with every Add, so positions stay consecutive after the existing rows.
                    if (mids.Any(x => x.Name == TDXX.UDXD.zDXx(unchecked(-553810345 - -284153468) ^ -269651509)))
                    {
                        if (mids.Any(x => x.Name == TDXX.UDXD.zDXx(~-1224669690 ^ 1224660861)))
                        {
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(342458253 ^ 342445515), TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779107614), false, 3, false, mids.Count, false, false));
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900932485), TDXX.UDXD.zDXx(-1685809000 ^ -1357762137 ^ 882250461), false, 9, false, mids.Count, false, false));
                        }

                        if (mids.Any(x => x.Name == TDXX.UDXD.zDXx(1812928941 >> 2 ^ 453240933)))
                        {
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646253654), TDXX.UDXD.zDXx(-1586906765 ^ -1586925225), false, 4, false, mids.Count, false, false));
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(-1183413046 ^ -1183400322), TDXX.UDXD.zDXx(2003391768 >> 3 ^ 250471147), false, 10, false, mids.Count, false, false));
                        }

                        if (mids.Any(x => x.Name == TDXX.UDXD.zDXx(1357096325 ^ 1357089579)))
                        {
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(-845307631 << 4 ^ -640015394), TDXX.UDXD.zDXx(-1944632054 ^ -1944613526), false, 5, false, mids.Count, false, false));
                            mids.Add(new MidRow(TDXX.UDXD.zDXx(1649277276 ^ 957083459 ^ 1531323629), TDXX.UDXD.zDXx(-1183413046 ^ -1183431608), false, 11, false, mids.Count, false, false));
                        }

                        mids.Add(new MidRow(TDXX.UDXD.zDXx(1036276176 ^ 1036274988), TDXX.UDXD.zDXx(unchecked(-(-540347130)) ^ 540349728), false, 41, false, mids.Count, false, false));
                    }
                    // When any RTA mid exists, three pairs of formula rows are added, each pair
                    // named from the first RTA row's NamePrefix. Each pair has a row whose name
                    // carries an extra suffix, using formula2, and a plain row using formula.
                    if (mids.Any(x => x.Type == MidType.RTA))
                    {
                        string rtaNamePrefix = mids.First(x => x.Type == MidType.RTA).NamePrefix + TDXX.UDXD.zDXx(865883812 ^ 865921948);
                        // is13Thirds is true only when exactly 36 rows are both RtaNotMath and Dt.
                        // It selects the two numbers formatted into each formula: for the first
                        // pair that is 12.5 and 80 when true, otherwise 16 and 63.
                        bool is13Thirds = mids.Count(x => x.RtaNotMath && x.Dt) == 36;
                        string vu = TDXX.UDXD.zDXx(-1049961732 >> 5 ^ -32802925) + rtaNamePrefix + TDXX.UDXD.zDXx(-1049961732 >> 5 ^ -32876361);
                        double frequency = is13Thirds ? 12.5 : 16;
                        double frequency2 = is13Thirds ? 80 : 63;
                        // InvariantCulture keeps the decimal separator as '.', so 12.5 is written
                        // as 12.5 in any locale.
                        string formula = string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(-865084898 ^ -865135776), frequency, frequency2, TDXX.UDXD.zDXx(unchecked(-(-255392216)) ^ 255345852));
                        string formula2 = unchecked(string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(-(-540347130) ^ 540391188), frequency, frequency2, TDXX.UDXD.zDXx(208424703 ^ 208466843), TDXX.UDXD.zDXx(-(900927989) ^ -900931443)));
                        mids.Add(new MidRow(vu + TDXX.UDXD.zDXx(411675990 ^ 411673552), formula2, false, 6, false, mids.Count, false, false));
                        mids.Add(new MidRow(vu, formula, false, 12, false, mids.Count, false, false));

                        vu = TDXX.UDXD.zDXx(-1685809000 ^ -1357762137 ^ 882280571) + rtaNamePrefix + TDXX.UDXD.zDXx(~1693607984 ^ -1693673049);
                        // Second pair: 50 or 63 for the first number depending on is13Thirds, and
                        // always 250 for the second.
                        frequency = is13Thirds ? 50 : 63;
                        frequency2 = 250;
                        formula = string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(-1264169212 ^ -1264155014), frequency, frequency2, TDXX.UDXD.zDXx(unchecked(-(900927989)) ^ -900967569));
                        formula2 = string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17790058), frequency, frequency2, TDXX.UDXD.zDXx(1346382162 ^ 1346409526), TDXX.UDXD.zDXx(~-1915131793 ^ 1915132182));
                        mids.Add(new MidRow(vu + TDXX.UDXD.zDXx(-603997829 ^ -603998211), formula2, false, 7, false, mids.Count, false, false));
                        mids.Add(new MidRow(vu, formula, false, 13, false, mids.Count, false, false));

                        vu = TDXX.UDXD.zDXx(-838216150 ^ -838207634) + rtaNamePrefix + TDXX.UDXD.zDXx(568416891 >> 5 ^ 17695907);
                        // Third pair: 6.3 and 20000 when is13Thirds holds, otherwise 8 and 16000.
                        frequency = is13Thirds ? 6.3 : 8;
                        frequency2 = is13Thirds ? 20000 : 16000;
                        formula = string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(unchecked(-1847070606 - 1801674773) ^ 646207779), frequency, frequency2, TDXX.UDXD.zDXx(1357096325 ^ 1357060321));
                        formula2 = unchecked(string.Format(CultureInfo.InvariantCulture, TDXX.UDXD.zDXx(1666252665 + -1093638537 ^ 572643358), frequency, frequency2, TDXX.UDXD.zDXx(~-1915131793 ^ 1915103988), TDXX.UDXD.zDXx(1666252665 + -1093638537 ^ 572615542)));
                        mids.Add(new MidRow(vu + TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221425576), formula2, false, 8, false, mids.Count, false, false));
                        mids.Add(new MidRow(vu, formula, false, 14, false, mids.Count, false, false));
                    }

                    // Only rows added in this step are written, through w2g, in the order they
                    // were added.
                    for (int i = existingCount; i < mids.Count; i++)
                    {
                        midsTable.w2g(mids[i]);
                    }
                    // One further command, then the version is re-read.
                    SqlCeCommand cmdAlterMidRowSize = new SqlCeCommand(TDXX.UDXD.zDXx(204331556 >> 4 ^ 12833754), connection);
                    cmdAlterMidRowSize.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.7: runs two commands, then sets the audit mode to None.
                if (Version == new Version(1, 7))
                {
                    SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(-536908810 ^ -536976102), connection);
                    command.ExecuteNonQuery();
                    SqlCeCommand cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(1357096325 ^ 1357032003), connection);
                    cmdAddMarkers.ExecuteNonQuery();

                    PnW.BnB mk = new PnW.BnB(connection);
                    mk.NnC(Audit.None);
                    // Builds the legacy markers wrapper over a table's columns minus four excluded
                    // names, and calls tnA on it.
                    List<string> columns = GetColumns(TDXX.UDXD.zDXx(2077556884 ^ 2077495514), new[]
                    {
                        TDXX.UDXD.zDXx(1720281321 ^ 1720265391), TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572613428),
                        TDXX.UDXD.zDXx(-1925513528 << 5 ^ -1486888998), TDXX.UDXD.zDXx(388390374 ^ 388373908)
                    });
                    UnJ.Jnx mk7 = new UnJ.Jnx(connection, columns);
                    mk7.tnA();
                    // Passing null to GetColumns excludes nothing. The eight commands below run
                    // only when that table has one particular column.
                    columns = GetColumns(TDXX.UDXD.zDXx(1934109035 >> 4 ^ 120951548), null);
                    if (columns.Contains(TDXX.UDXD.zDXx(-2007125894 ^ -2007195394)))
                    {
                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(1346382162 ^ 1346451934), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(1649277276 ^ 957083459 ^ 1531381503), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(-7033669 ^ -6963825), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(1673994187 ^ 1673924187), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(-167704616 >> 5 ^ -5170734), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(862028365 ^ 861966341), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(574603273 ^ 574542509), connection);
                        cmdAddMarkers.ExecuteNonQuery();

                        cmdAddMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(1806429299 ^ 1806368391), connection);
                        cmdAddMarkers.ExecuteNonQuery();
                    }
                    // Runs whatever the column check found, then re-reads the version.
                    SqlCeCommand cmdAddLdWorkMode = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 930044087), connection);
                    cmdAddLdWorkMode.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.8: three commands, then pib, Jso and unO(-1, Audit.None) on fresh
                // distribution, sd and audit wrappers, followed by new mid rows.
                if (Version == new Version(1, 8))
                {
                    SqlCeCommand whereClause = new SqlCeCommand(TDXX.UDXD.zDXx(-323622529 ^ -323683641), connection);
                    whereClause.ExecuteNonQuery();
                    SqlCeCommand cmdUpdateMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(-2007125894 ^ -2007194418), connection);
                    cmdUpdateMarkers.ExecuteNonQuery();

                    cmdUpdateMarkers = new SqlCeCommand(TDXX.UDXD.zDXx(-1808863976 ^ -1808795564), connection);
                    cmdUpdateMarkers.ExecuteNonQuery();

                    Qi5.WiC mkr = new Qi5.WiC(connection);
                    mkr.pib();
                    rsg.ts0 smr = new rsg.ts0(connection);
                    smr.Jso();
                    tnL.mnu adt = new tnL.mnu(connection);
                    adt.unO(-1, Audit.None);

                    midsTable = new w2H.m2T(connection);

                    List<MidRow> midRows = ReadMids().ToList();

                    int existingCount = midRows.Count;
                    StatsRow statsRow = new StatsRow();
                    // Adds seven rows whose names end in 1 to 7. Row i takes statsRow.Ln[i]
                    // formatted with a fixed format string, or null when Ln has fewer than i+1
                    // entries, and colour 12+i, which gives 12 to 18.
                    for (int i = 0; i < 7; i++)
                    {
                        String value = i < statsRow.Ln.Count() ? statsRow.Ln[i].ToString(TDXX.UDXD.zDXx(862028365 ^ 862030429)) : null;

                        midRows.Add(new MidRow(TDXX.UDXD.zDXx(-1808863976 ^ -1808872296) + (i + 1), value, false, 12 + i, false, midRows.Count, false, false));
                    }

                    // The new rows are inserted through Q20, starting at existingCount.
                    for (int i = existingCount; i < midRows.Count; i++)
                    {
                        midsTable.Q20(midRows[i]);
                    }

                    SqlCeCommand cmdUpdateStats = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(323619414)) ^ -323690474), connection);
                    cmdUpdateStats.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.9: two commands, then the version is re-read.
                if (Version == new Version(1, 9))
                {
                    SqlCeCommand whereClause = new SqlCeCommand(TDXX.UDXD.zDXx(-1421936826 >> 5 ^ -44506742), connection);
                    whereClause.ExecuteNonQuery();
                    SqlCeCommand cmdAddLtWorkMode = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 930045215), connection);
                    cmdAddLtWorkMode.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }
                // Step for 1.10: marker types and markers are read into memory before the schema
                // commands below. ConversionRequired can then judge overlaps on the old data, and
                // its answer picks one of two fragments appended to the fourth command.
                if (Version == new Version(1, 10))
                {
                    SqlCeCommand cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-553810345 - -284153468) ^ -269726799), connection);
                    Dictionary<int, MarkerTypeRow> listOfMarkerTypes = new Dictionary<int, MarkerTypeRow>();

                    using (SqlCeDataReader reader = cmd3.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Keyed by type id, so a repeated id makes Add throw
                            // ArgumentException. Each type is built with an empty name and -1 as
                            // its last argument.
                            listOfMarkerTypes.Add((int) reader[TDXX.UDXD.zDXx(-838216150 ^ -838232980)],
                                new MarkerTypeRow((int) reader[TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572598198)], string.Empty,
                                    (bool) reader[TDXX.UDXD.zDXx(574603273 ^ 574606743)], -1));
                        }
                    }

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(-7033669 ^ -6964359), connection);
                    List<MarkerRow> listOfMarkers = new List<MarkerRow>();
                    using (SqlCeDataReader reader = cmd3.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each marker gets id -1, zero duration, no comment and an empty level
                            // list. ConversionRequired reads only the dates, TypeId and Type of
                            // these rows.
                            MarkerRow row = new MarkerRow(-1, (DateTime) reader[TDXX.UDXD.zDXx(1346382162 ^ 1346383766)], (DateTime) reader[TDXX.UDXD.zDXx(1835810751 ^ 1835809125)],
                                TimeSpan.Zero, (int) reader[TDXX.UDXD.zDXx(208424703 ^ 208408205)], null, new List<float?>());
                            // Type is looked up by the row's type-id column. An id missing from
                            // the dictionary throws KeyNotFoundException.
                            row.Type = listOfMarkerTypes[(int) reader[TDXX.UDXD.zDXx(574603273 ^ 574587003)]];
                            listOfMarkers.Add(row);
                        }
                    }

                    bool conversionRequired = ConversionRequired(listOfMarkers, listOfMarkerTypes);

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(-1507395832 ^ -1507332246), connection);
                    cmd3.ExecuteNonQuery();

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040249842), connection);
                    cmd3.ExecuteNonQuery();

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(~1693607984 ^ -1693676019), connection);
                    cmd3.ExecuteNonQuery();

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(-845307631 << 4 ^ -639956138) + (conversionRequired ? TDXX.UDXD.zDXx(1806429299 ^ 1806413177) : TDXX.UDXD.zDXx(-1944632054 ^ -1944625920)), connection);
                    cmd3.ExecuteNonQuery();

                    cmd3 = new SqlCeCommand(TDXX.UDXD.zDXx(~-838521426 ^ 838584527), connection);
                    cmd3.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.12: builds default AutomaticMarkersOptions from the current mids and
                // saves them through BnG, then runs one command.
                if (Version == new Version(1, 12))
                {
                    w2H.m2T tbl = new w2H.m2T(connection);
                    DataExplorer.DAL.MidsList mids = new DataExplorer.DAL.MidsList(tbl.F21());
                    Nnh.YnR autoMrkTbl = new Nnh.YnR(connection);
                    autoMrkTbl.BnG(new AutomaticMarkersOptions(mids));

                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(-603997829 ^ -604069267), connection);
                    cmd2.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.13: two commands, then one default rating penalty (marker type 2,
                // penalty 5.0) and two rating periods.
                if (Version == new Version(1, 13))
                {
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(1934109035 >> 4 ^ 120953112), connection);
                    cmd2.ExecuteNonQuery();

                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(~-1940336946 ^ 1940270339), connection);
                    cmd2.ExecuteNonQuery();

                    Gi9.fiG rpt = new Gi9.fiG(connection);
                    rpt.Kit(new List<RatingPenalty>
                    {
                        new RatingPenalty
                        {
                            MarkerType = 2,
                            Penalty = 5.0
                        }
                    });

                    nie.giO rpt2 = new nie.giO(connection);
                    rpt2.Ri8(new List<RatingPeriod>
                    {
                        new RatingPeriod(TDXX.UDXD.zDXx(268665186 ^ 268678324)
                            , DayOfWeek.Monday
                            , DayOfWeek.Sunday
                            , new TimeSpan(7, 0, 0)
                            , new TimeSpan(16, 0, 0)
                            , Audit.SixtyMins),

                        new RatingPeriod(TDXX.UDXD.zDXx(~1693607984 ^ -1693605329)
                            , DayOfWeek.Monday
                            , DayOfWeek.Sunday
                            , new TimeSpan(23, 0, 0)
                            , new TimeSpan(8, 0, 0)
                            , Audit.FifteenMins)
                    });

                    // Last command of the 1.13 step, run before the version is re-read.
                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 930043753), connection);
                    cmd2.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.14: three commands in sequence.
                if (Version == new Version(1, 14))
                {
                    SqlCeCommand whereClause = new SqlCeCommand(TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443505237), connection);
                    whereClause.ExecuteNonQuery();
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(~1141422680 ^ -1141482593), connection);
                    cmd2.ExecuteNonQuery();

                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(-1740192736 ^ -1740121282), connection);
                    cmd2.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.15: three commands in sequence.
                if (Version == new Version(1, 15))
                {
                    SqlCeCommand cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(722803040 ^ 722732790), connection);
                    cmd2.ExecuteNonQuery();
                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(342458253 ^ 342384639), connection);
                    cmd2.ExecuteNonQuery();

                    cmd2 = new SqlCeCommand(TDXX.UDXD.zDXx(~-1919562453 ^ 1919620036), connection);
                    cmd2.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.16: stores ImpulsePenalty.None with -1 through AiX. It then removes
                // every Stat mid row, adds new rows, and re-adds the removed Stat rows at the end.
                if (Version == new Version(1, 16))
                {
                    FiD.fiE tbl = new FiD.fiE(connection);
                    tbl.AiX(ImpulsePenalty.None, -1);
                    midsTable = new w2H.m2T(connection);
                    List<MidRow> midRows = ReadMids().ToList();
                    // rows keeps the removed Stat rows so they can be re-inserted after the new
                    // rows. The list is re-read after the deletes so existingCount reflects the
                    // shrunken table.
                    List<MidRow> rows = midRows.Where(x => x.Stat).ToList();
                    foreach (MidRow midRow in rows)
                    {
                        midsTable.Delete(midRow.Name);
                    }
                    midRows = ReadMids().ToList();
                    int existingCount = midRows.Count;
                    if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040304108)))
                    {
                        if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(unchecked(650317807 + 2045653739) ^ -1598984208)))
                        {
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(-2007125894 ^ -2007137424), TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377753751), false, 6, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(204331556 >> 4 ^ 12775056), TDXX.UDXD.zDXx(-2115639502 ^ -2115686516), false, 12, false, midRows.Count, false, false));
                        }
                    }
                    if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(1720281321 ^ 1720272171)))
                    {
                        if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(204331556 >> 4 ^ 12775560)))
                        {
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(unchecked(-1066971204 + 1070629992) ^ 3663722), TDXX.UDXD.zDXx(-978702638 ^ -978655734), false, 7, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17824510), TDXX.UDXD.zDXx(~-1919562453 ^ 1919613910), false, 13, false, midRows.Count, false, false));
                        }

                        if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(unchecked(-(646266588)) ^ -646255534)))
                        {
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(-1264169212 ^ -1264157538), TDXX.UDXD.zDXx(927287722 ^ 927301770), false, 8, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(TDXX.UDXD.zDXx(~13337011 ^ -13349494), TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040262074), false, 14, false, midRows.Count, false, false));
                        }
                    }
                    if (midRows.Any(x => x.Name == TDXX.UDXD.zDXx(-1137990529 ^ -325222599 ^ 1354131290)))
                    {
                        // The new rows copy Color from existing rows found with First, which
                        // throws InvalidOperationException when no row has that name.
                        MidRow other = midRows.First(x => x.Name == TDXX.UDXD.zDXx(-1966692219 ^ -1966730373));
                        midRows.Add(new MidRow(TDXX.UDXD.zDXx(-845307631 << 4 ^ -640015626), TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377775089), false, other.Color, false, midRows.Count, false, false));
                        other = midRows.First(x => x.Name == TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572643820));
                        midRows.Add(new MidRow(TDXX.UDXD.zDXx(-2007125894 ^ -2007137156), TDXX.UDXD.zDXx(1673994187 ^ 1674027991), false, other.Color, false, midRows.Count, false, false));
                    }
                    // Each removed Stat row comes back with its name, father, visibility, colour
                    // and result flag, a new position at the end, and the last two flags false.
                    foreach (MidRow midRow in rows)
                    {
                        midRows.Add(new MidRow(midRow.Name, midRow.Father, midRow.Visible, midRow.Color, midRow.Result, midRows.Count, false, false));
                    }

                    // Writes through Q20 the rows added in this step, re-added Stat rows included.
                    for (int i = existingCount; i < midRows.Count; i++)
                    {
                        midsTable.Q20(midRows[i]);
                    }

                    SqlCeCommand cmdAddMarkerStdShort = new SqlCeCommand(TDXX.UDXD.zDXx(-1586906765 ^ -1586980613), connection);
                    cmdAddMarkerStdShort.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }
                // Step for 1.19: two commands in sequence.
                if (Version == new Version(1, 19))
                {
                    SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1459473998 - -1124286952) ^ -1711263178), connection);
                    command.ExecuteNonQuery();

                    SqlCeCommand cmdRemoveRatingTrackBarFromLdWorkMode = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(1117676883)) ^ -1117734689), connection);
                    cmdRemoveRatingTrackBarFromLdWorkMode.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.20: runs one command, then updates a value whose text depends on
                // whether any RtaNotMath mid row exists.
                if (Version == new Version(1, 20))
                {
                    SqlCeCommand cmdRemoveDecibelUnits = new SqlCeCommand(TDXX.UDXD.zDXx(-1540675866 ^ -1540750324), connection);
                    cmdRemoveDecibelUnits.ExecuteNonQuery();

                    midsTable = new w2H.m2T(connection);
                    List<MidRow> midRows = ReadMids().ToList();
                    MidRow rtaRow = midRows.FirstOrDefault(x => x.RtaNotMath);
                    if (rtaRow == null)
                    {
                        SqlCeCommand updateDyXY = new SqlCeCommand(TDXX.UDXD.zDXx(1357096325 ^ 1357022731), connection);
                        updateDyXY.ExecuteNonQuery();
                    }
                    else
                    {
                        // The second character of the RTA row's NamePrefix picks the number
                        // appended to the command: 'A' gives 0, 'C' gives 1, and anything else
                        // gives 2.
                        int type = rtaRow.NamePrefix[1] == 'A' ? 0 : rtaRow.NamePrefix[1] == 'C' ? 1 : 2;

                        SqlCeCommand updateDyXY = new SqlCeCommand(TDXX.UDXD.zDXx(567048042 >> 4 ^ 35513486) + type, connection);
                        updateDyXY.ExecuteNonQuery();
                    }
                    // Runs one last command after the branch, whichever branch ran.
                    SqlCeCommand deleteMidMatRecords = new SqlCeCommand(TDXX.UDXD.zDXx(123833066 ^ 123776692), connection);
                    deleteMidMatRecords.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.21: inserts the RTA name prefixes into a stored layout string, then
                // runs one command.
                if (Version == new Version(1, 21))
                {
                    midsTable = new w2H.m2T(connection);
                    List<MidRow> midRows = ReadMids().ToList();
                    // Joins the distinct NamePrefix values of RtaNotMath rows with a separator.
                    // The result is empty when there are none, and then the layout is left
                    // untouched.
                    string toneNames = string.Join(TDXX.UDXD.zDXx(-1808863976 ^ -1808862672), midRows.Where(x => x.RtaNotMath).Select(x => x.NamePrefix).Distinct().ToList());

                    if (!string.IsNullOrEmpty(toneNames))
                    {
                        string layout = string.Empty;
                        SqlCeCommand cmdGetMain = new SqlCeCommand(TDXX.UDXD.zDXx(411675990 ^ 411601280), connection);

                        using (SqlCeDataReader reader = cmdGetMain.ExecuteReader())
                        {
                            // Only the first row returned is read. With no row, layout stays empty
                            // and the Contains test below fails.
                            if (reader.Read())
                            {
                                layout = (string) reader[TDXX.UDXD.zDXx(-536908810 ^ -536907310)];
                            }
                        }

                        // The replacement is made only when the layout contains one fragment and
                        // lacks another. The new text places toneNames between two fixed parts,
                        // and the result is written back through an NVarChar parameter.
                        if (layout.Contains(TDXX.UDXD.zDXx(-468622570 ^ -468695504))
                            && !layout.Contains(TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 930049719)))
                        {
                            layout = layout.Replace(TDXX.UDXD.zDXx(-1183413046 ^ -1183340052),
                                TDXX.UDXD.zDXx(1146547299 << 6 ^ 364527012) + toneNames + TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377879953));

                            SqlCeCommand cmdUpdateMain = new SqlCeCommand(TDXX.UDXD.zDXx(-573548915 ^ -573476019), connection);
                            cmdUpdateMain.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1033559477 ^ -1033632659), SqlDbType.NVarChar)).Value = layout;
                            cmdUpdateMain.ExecuteNonQuery();
                        }
                    }

                    SqlCeCommand cmdUpdateRtaMath = new SqlCeCommand(TDXX.UDXD.zDXx(~-1224669690 ^ 1224728505), connection);
                    cmdUpdateRtaMath.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.22: three commands in sequence.
                if (Version == new Version(1, 22))
                {
                    SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(1835810751 ^ 1835866375), connection);
                    command.ExecuteNonQuery();
                    command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(323619414)) ^ -323693832), connection);
                    command.ExecuteNonQuery();
                    command = new SqlCeCommand(TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779214112), connection);
                    command.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.23: for every audio row whose wave file can be read, computes an end
                // time from the file's header and writes it back, keyed by the row ID.
                if (Version == new Version(1, 23))
                {
                    SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(~1141422680 ^ -1141477987), connection);
                    command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(756097443 ^ 2045276438 ^ 1425644665), SqlDbType.DateTime));
                    command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-804847297 ^ -804794903), SqlDbType.Int));
                    An0.CnI at = new An0.CnI(connection);
                    IList<AudioRow> audioRows = at.Gn1();
                    // Cuts the database file path out of the connection path. The cut starts after
                    // the first occurrence of one marker, skipping that marker's length, and ends
                    // before the next occurrence of a terminator.
                    string dbPath = path.Substring(path.IndexOf(TDXX.UDXD.zDXx(unchecked(-(1108225255)) ^ -1108280389)) + TDXX.UDXD.zDXx(-1420189363 ^ -1420260881).Length);
                    dbPath = dbPath.Substring(0, dbPath.IndexOf(TDXX.UDXD.zDXx(-1033559477 ^ -1033630987)));

                    FileInfo fileInfo = new FileInfo(dbPath);

                    string directory = Path.GetFileNameWithoutExtension(fileInfo.Name);

                    foreach (AudioRow audioRow in audioRows)
                    {
                        // Audio files sit in a folder named after the database file without its
                        // extension, next to the database, with one file per row named by ID plus
                        // a fixed extension. Rows whose file is missing are skipped.
                        string audioPath = Path.Combine(fileInfo.Directory.FullName, Path.Combine(directory, audioRow.ID + TDXX.UDXD.zDXx(1346382162 ^ 1346398542)));
                        if (!File.Exists(audioPath))
                        {
                            continue;
                        }

                        using (BinaryReader reader =
                            new BinaryReader(File.Open(audioPath, FileMode.Open, FileAccess.Read)))
                        {
                            WaveFile waveFile = new WaveFile();
                            waveFile.Parse(reader);

                            // Rows whose OriginatorDate does not parse are skipped.
                            // DateTime.TryParse uses the current culture.
                            if (!DateTime.TryParse(waveFile.OriginatorDate, out DateTime d1))
                            {
                                continue;
                            }

                            // The start is OriginatorDate plus TimeReference samples converted to
                            // milliseconds. For example, TimeReference 96000 at SampleRate 48000
                            // gives 2000 ms. The end adds the data length in seconds and goes into
                            // parameter 0, with the row ID in parameter 1.
                            d1 = d1.Add(TimeSpan.FromMilliseconds(
                                (double)waveFile.TimeReference / waveFile.SampleRate * 1000));
                            DateTime d2 = d1 + TimeSpan.FromSeconds(waveFile.DataLengthInSeconds());

                            command.Parameters[0].Value = d2;
                            command.Parameters[1].Value = audioRow.ID;
                            command.ExecuteNonQuery();
                        }
                    }
                    // Runs once after all files, then the version is re-read.
                    SqlCeCommand cmdRemoveMainTableAudioLevel = new SqlCeCommand(TDXX.UDXD.zDXx(-1033559477 ^ -1033631089), connection);
                    cmdRemoveMainTableAudioLevel.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.24: three commands in sequence.
                if (Version == new Version(1, 24))
                {
                    SqlCeCommand cmdResetFormulas = new SqlCeCommand(TDXX.UDXD.zDXx(-1508916935 << 3 ^ 813637876), connection);
                    cmdResetFormulas.ExecuteNonQuery();
                    SqlCeCommand cmdRemoveMainTableRtaResolutionColumn = new SqlCeCommand(TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17752140), connection);
                    cmdRemoveMainTableRtaResolutionColumn.ExecuteNonQuery();
                    SqlCeCommand cmdAddMainTableWeightingType = new SqlCeCommand(TDXX.UDXD.zDXx(388390374 ^ 388462548), connection);
                    cmdAddMainTableWeightingType.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.25: three commands in sequence.
                if (Version == new Version(1, 25))
                {
                    SqlCeCommand col1 = new SqlCeCommand(TDXX.UDXD.zDXx(388390374 ^ 388462412), connection);
                    col1.ExecuteNonQuery();

                    SqlCeCommand col = new SqlCeCommand(TDXX.UDXD.zDXx(-603997829 ^ -604073395), connection);
                    col.ExecuteNonQuery();

                    SqlCeCommand cmdRemovePreferences = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-199532788 - 1367501838) ^ -1566975642), connection);
                    cmdRemovePreferences.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.26: three commands in sequence.
                if (Version == new Version(1, 26))
                {
                    SqlCeCommand cmdMainTableRename1 = new SqlCeCommand(TDXX.UDXD.zDXx(1720281321 ^ 1720206585), connection);
                    cmdMainTableRename1.ExecuteNonQuery();
                    SqlCeCommand cmdMainTableRename2 = new SqlCeCommand(TDXX.UDXD.zDXx(-7033669 ^ -6979457), connection);
                    cmdMainTableRename2.ExecuteNonQuery();
                    SqlCeCommand cmdMainTableRename3 = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-(-531232132)) ^ 531159230), connection);
                    cmdMainTableRename3.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.27: three commands in sequence.
                if (Version == new Version(1, 27))
                {
                    SqlCeCommand col1 = new SqlCeCommand(TDXX.UDXD.zDXx(575332074 ^ 575402840), connection);
                    col1.ExecuteNonQuery();

                    SqlCeCommand col = new SqlCeCommand(TDXX.UDXD.zDXx(~-1287561890 ^ 1287621785), connection);
                    col.ExecuteNonQuery();

                    SqlCeCommand colHear = new SqlCeCommand(TDXX.UDXD.zDXx(-2007125894 ^ -2007195926), connection);
                    colHear.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.28: two commands in sequence.
                if (Version == new Version(1, 28))
                {
                    SqlCeCommand col1 = new SqlCeCommand(TDXX.UDXD.zDXx(-164791913 ^ -164866401), connection);
                    col1.ExecuteNonQuery();

                    SqlCeCommand deleteMark0 = new SqlCeCommand(TDXX.UDXD.zDXx(-2112961735 ^ -2112885525), connection);
                    deleteMark0.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.29: three commands in sequence.
                if (Version == new Version(1, 29))
                {
                    SqlCeCommand cmdRenameWorkAndLimitModes1 = new SqlCeCommand(TDXX.UDXD.zDXx(-1494672831 ^ -1494734325), connection);
                    cmdRenameWorkAndLimitModes1.ExecuteNonQuery();
                    SqlCeCommand cmdRenameWorkAndLimitModes2 = new SqlCeCommand(TDXX.UDXD.zDXx(-536908810 ^ -536978824), connection);
                    cmdRenameWorkAndLimitModes2.ExecuteNonQuery();
                    SqlCeCommand cmdRenameWorkAndLimitModes3 = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221483902), connection);
                    cmdRenameWorkAndLimitModes3.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }
                // Step for 1.30: five commands in sequence.
                if (Version == new Version(1, 30))
                {
                    SqlCeCommand command = new SqlCeCommand(TDXX.UDXD.zDXx(2077556884 ^ 2077504064), connection);
                    command.ExecuteNonQuery();

                    SqlCeCommand cmdOldMarkerCols = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-1576032735 - 1798352483) ^ 920634342), connection);
                    cmdOldMarkerCols.ExecuteNonQuery();

                    command = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-1059443360 - 1739782007) ^ 1495662755), connection);
                    command.ExecuteNonQuery();

                    cmdOldMarkerCols = new SqlCeCommand(TDXX.UDXD.zDXx(1146547299 << 6 ^ 364523090), connection);
                    cmdOldMarkerCols.ExecuteNonQuery();

                    command = new SqlCeCommand(TDXX.UDXD.zDXx(2077556884 ^ 2077505520), connection);
                    command.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }
                // Step for 1.33: three commands in sequence.
                if (Version == new Version(1, 33))
                {
                    SqlCeCommand commandRenameColumn = new SqlCeCommand(TDXX.UDXD.zDXx(-1740192736 ^ -1740114948), connection);
                    commandRenameColumn.ExecuteNonQuery();

                    SqlCeCommand commandDropColumn = new SqlCeCommand(TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779207340), connection);
                    commandDropColumn.ExecuteNonQuery();

                    SqlCeCommand commandDropTable = new SqlCeCommand(TDXX.UDXD.zDXx(-603997829 ^ -604077591), connection);
                    commandDropTable.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.34: builds the methodology markers wrapper over a table's columns
                // minus six names and calls g2u. It then calls Jso on the methodology distribution
                // wrapper and runs one command.
                if (Version == new Version(1, 34))
                {
                    List<string> columns = GetColumns(TDXX.UDXD.zDXx(570688271 ^ 570757953), new[] { TDXX.UDXD.zDXx(unchecked(-(-540347130)) ^ 540362940), TDXX.UDXD.zDXx(2003391768 >> 3 ^ 250424423), TDXX.UDXD.zDXx(-1420189363 ^ -1420187753), TDXX.UDXD.zDXx(865883812 ^ 865882184), TDXX.UDXD.zDXx(2077556884 ^ 2077573350), TDXX.UDXD.zDXx(268665186 ^ 268681008) });

                    Y2r.o2t mk = new Y2r.o2t(connection, columns);
                    mk.g2u();

                    hs1.xs3 markerMethodology = new hs1.xs3(connection);
                    markerMethodology.Jso();

                    SqlCeCommand commandRenamePeriodsColumn = new SqlCeCommand(TDXX.UDXD.zDXx(1346382162 ^ 1346441304), connection);
                    commandRenamePeriodsColumn.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.35: three commands in sequence.
                if (Version == new Version(1, 35))
                {
                    SqlCeCommand commandRenameMarkerCategory1 = new SqlCeCommand(TDXX.UDXD.zDXx(862028365 ^ 861977551), connection);
                    commandRenameMarkerCategory1.ExecuteNonQuery();

                    SqlCeCommand commandRenameMarkerCategory2 = new SqlCeCommand(TDXX.UDXD.zDXx(~-1919562453 ^ 1919617174), connection);
                    commandRenameMarkerCategory2.ExecuteNonQuery();

                    SqlCeCommand commandRenameMarkerCategory3 = new SqlCeCommand(TDXX.UDXD.zDXx(756097443 ^ 2045276438 ^ 1425566225), connection);
                    commandRenameMarkerCategory3.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.36: three commands in sequence.
                if (Version == new Version(1, 36))
                {
                    SqlCeCommand cmdMakeStatChecksCols = new SqlCeCommand(TDXX.UDXD.zDXx(-2007125894 ^ -2007200922), connection);
                    cmdMakeStatChecksCols.ExecuteNonQuery();

                    cmdMakeStatChecksCols = new SqlCeCommand(TDXX.UDXD.zDXx(-2014799148 ^ -2014731920), connection);
                    cmdMakeStatChecksCols.ExecuteNonQuery();

                    SqlCeCommand cmdSetStatChecks = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-1519913746 + 407627460) ^ -1112348752), connection);
                    cmdSetStatChecks.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.37: calls GiN on a fresh wrapper, then rewrites several values only
                // when the listed table has a column whose name contains a fixed fragment.
                if (Version == new Version(1, 37))
                {
                    riS.wiU smr = new riS.wiU(connection);
                    smr.GiN();

                    List<string> columns = GetColumns(TDXX.UDXD.zDXx(-2112961735 ^ -2112892041), new[] { TDXX.UDXD.zDXx(unchecked(-(323619414)) ^ -323621984) });
                    string thr = columns.FirstOrDefault(m => m.Contains(TDXX.UDXD.zDXx(268665186 ^ 268577422)));

                    if (thr != null)
                    {
                        midsTable = new w2H.m2T(connection);
                        // For each mid row that is not Dt and is flagged RtaMathOnDb, calls ai4
                        // with the row name and the values -1, 8 and 16000.
                        foreach (MidRow r in midsTable.F21().Where(m => !m.Dt && m.RtaMathOnDb))
                        {
                            smr.ai4(r.Name, -1, 8, 16000);
                        }

                        // newThr is the column name up to and including its first '@'. Without an
                        // '@', IndexOf gives -1, the length becomes 0 and newThr is empty.
                        string newThr = thr.Substring(0, thr.IndexOf('@') + 1);
                        string maxValue = newThr.Replace(TDXX.UDXD.zDXx(722803040 ^ 722797806), TDXX.UDXD.zDXx(~-1287561890 ^ 1287528409));
                        // rule is built from fixed parts, newThr and maxValue. It is appended to
                        // one update per name in the four-entry filter list, and variants with
                        // substitutions are used for a check update and for every name returned by
                        // cmdColumns.
                        string rule = unchecked(string.Format(TDXX.UDXD.zDXx(-1847070606 - 1801674773 ^ 646294567), TDXX.UDXD.zDXx(~13337011 ^ -13345016), newThr, TDXX.UDXD.zDXx(607850267 + -1383383076 ^ -775518321), TDXX.UDXD.zDXx(34942322 ^ 34989740), maxValue));
                        List<String> filter = new List<String>
                        {
                            TDXX.UDXD.zDXx(~-838521426 ^ 838594497),
                            TDXX.UDXD.zDXx(574603273 ^ 574557087),
                            TDXX.UDXD.zDXx(411675990 ^ 411614488),
                            TDXX.UDXD.zDXx(-7033669 ^ -7046925)
                        };
                        foreach (string f in filter)
                        {
                            SqlCeCommand cmdUpdate =
                                new SqlCeCommand(
                                    TDXX.UDXD.zDXx(-1740192736 ^ -1740113510) + f + TDXX.UDXD.zDXx(~-2129275265 ^ 2129335382) + rule, connection);
                            cmdUpdate.ExecuteNonQuery();
                        }

                        SqlCeCommand cmdUpdateChk =
                            new SqlCeCommand(
                                TDXX.UDXD.zDXx(208424703 ^ 208499469) + rule.Replace(TDXX.UDXD.zDXx(-1226478106 ^ -1226463688), TDXX.UDXD.zDXx(862028365 ^ 861977719)), connection);
                        cmdUpdateChk.ExecuteNonQuery();
                        filter = new List<string>();
                        // Re-fills filter from a query's first column, so the second loop runs
                        // once per returned name.
                        SqlCeCommand cmdColumns = new SqlCeCommand(TDXX.UDXD.zDXx(1673994187 ^ 1673929091), connection);
                        using (SqlCeDataReader sqlCeDataReader = cmdColumns.ExecuteReader())
                        {
                            while (sqlCeDataReader.Read())
                                filter.Add(sqlCeDataReader[0].ToString());
                        }

                        string rule2 = rule.Replace(TDXX.UDXD.zDXx(1544545088 ^ -1986250204 ^ -711737264), TDXX.UDXD.zDXx(204331556 >> 4 ^ 12837560));
                        foreach (string f in filter)
                        {
                            SqlCeCommand cmdUpdate =
                                new SqlCeCommand(
                                    TDXX.UDXD.zDXx(-573548915 ^ -573478089) + f + TDXX.UDXD.zDXx(-1420189363 ^ -1420256101) + rule2,
                                    connection);
                            cmdUpdate.ExecuteNonQuery();
                        }
                    }

                    // Runs whether or not the column was found, then the version is re-read.
                    SqlCeCommand cmdRenameStatsThr = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1459473998 - -1124286952) ^ -1711263984), connection);
                    cmdRenameStatsThr.ExecuteNonQuery();
                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }

                // Step for 1.38: mf stays None when the query returns no row. Otherwise a stored
                // -1 maps to None and any other value to Rating, and mf's integer value is
                // appended to the command that follows the delete.
                if (Version == new Version(1, 38))
                {
                    MarkersFeature mf = MarkersFeature.None;
                    SqlCeCommand cmdOldEnabled = new SqlCeCommand(TDXX.UDXD.zDXx(-1116673827 ^ -1116612797), connection);
                    using (SqlCeDataReader sqlCeDataReader = cmdOldEnabled.ExecuteReader())
                    {
                        if (sqlCeDataReader.Read())
                        {
                            mf = (int) sqlCeDataReader[TDXX.UDXD.zDXx(575332074 ^ 575310794)] == -1 ? MarkersFeature.None : MarkersFeature.Rating;
                        }
                    }

                    SqlCeCommand cmdDeleteMarkerFeature = new SqlCeCommand(TDXX.UDXD.zDXx(-1226478106 ^ -1226560030), connection);
                    cmdDeleteMarkerFeature.ExecuteNonQuery();
                    cmdDeleteMarkerFeature = new SqlCeCommand(TDXX.UDXD.zDXx(~-1919562453 ^ 1919644250) + (int) mf, connection);
                    cmdDeleteMarkerFeature.ExecuteNonQuery();
                    // Two more commands, then the version is re-read.
                    SqlCeCommand cmdDeleteTable = new SqlCeCommand(TDXX.UDXD.zDXx(1259247475 << 2 ^ 742071584), connection);
                    cmdDeleteTable.ExecuteNonQuery();
                    cmdDeleteTable = new SqlCeCommand(TDXX.UDXD.zDXx(-536908810 ^ -536991088), connection);
                    cmdDeleteTable.ExecuteNonQuery();

                    Version = Version.Parse((string) ExecuteScalar(cmd));
                }

                // Step for 1.39: runs one command, then derives an RtaResolution from the current
                // mids and appends its integer value to a second command.
                if (Version == new Version(1, 39))
                {
                    SqlCeCommand cmdRemoveAggregation = new SqlCeCommand(TDXX.UDXD.zDXx(722803040 ^ 722753726), connection);
                    cmdRemoveAggregation.ExecuteNonQuery();

                    w2H.m2T mkr = new w2H.m2T(connection);
                    DataExplorer.DAL.MidsList mids = new DataExplorer.DAL.MidsList(mkr.F21());
                    List<MidRow> rows = mids.Parents.Where(m => m.Type == MidType.RTA).ToList();
                    // With no RTA parent the result is All. Otherwise the first RTA parent's
                    // Frequency decides: exactly 6.3 gives ThirteenThirds and any other value
                    // gives Third.
                    RtaResolution res = rows.Count > 0
                        ? rows[0].Frequency == 6.3
                            ? RtaResolution.ThirteenThirds
                            : RtaResolution.Third
                        : RtaResolution.All;
                    cmdRemoveAggregation = new SqlCeCommand(TDXX.UDXD.zDXx(570688271 ^ 570769751) + (int)res, connection);
                    cmdRemoveAggregation.ExecuteNonQuery();
                    SqlCeCommand cmdRemoveRsrdtResolution = new SqlCeCommand(TDXX.UDXD.zDXx(-1049961732 >> 5 ^ -32893839), connection);
                    cmdRemoveRsrdtResolution.ExecuteNonQuery();

                    Version = Version.Parse((string)ExecuteScalar(cmd));
                }
            }

            // Only major and minor are compared. A mismatch closes the connection and throws
            // InvalidOperationException, and the outer catch rethrows it.
            if (Version != new Version(Const.llb.Major, Const.llb.Minor))
            {
                connection.Close();

                string message = Resources.Text_ProjectNotCompatible;
                // A newer database gets the application-upgrade text. An older one opened
                // read-only gets the read-only text. An older writable one, which stopped between
                // upgrade steps, gets the base message alone.
                if (Version > new Version(Const.llb.Major, Const.llb.Minor))
                {
                    message += Resources.Text_PleaseUpgradeApplication;
                }
                else if (csE())
                {
                    message += Resources.Text_AutomaticUpgradeNotAvailableWhenReadOnly;
                }

                throw new InvalidOperationException(message);
            }
            // The header must be read before SetFormat, which takes Header.Interval.
            // propertiesTable must exist before ReadProperties reads through it.
            Header = ReadHeader();

            propertiesTable = new t2o.N2j(connection);
            Properties = ReadProperties();

            SetFormat(new wNH.QNT(Header.Interval));

            // midsTable is created again over the final schema. MidsList must be set before
            // CreateLogTables, which builds its queries from MidsList.Parents and asks QFo for the
            // resolutions.
            midsTable = new w2H.m2T(connection);
            MidsList = new DataExplorer.DAL.MidsList(ReadMids());
            CreateLogTables();

            // Child mid names handed to the wrappers that need one column per child.
            List<string> childNames = MidsList.Children.Select(mid => mid.Name).ToList();

            markerTypesTable = new S2P.m2Q(connection);
            markerTypeTotalsTable = new s2N.d2S(connection, childNames);
            markersTable = new wno.gnj(connection, childNames);
            cacheTable = new unn.sns(connection, childNames);
            audioTable = new An0.CnI(connection);
            statsTable = new NiQ.biA(connection);
            distributionTable = new Qi5.WiC(connection);
            sdTable = new rsg.ts0(connection);
            markersAuditTable = new tnL.mnu(connection);
            periodsTable = new Qn4.cnN(connection);
            workModeTable = new i2b.u25(connection);
            ratingPenaltiesTable = new Gi9.fiG(connection);
            markersFeatureTable = new FiD.fiE(connection);
            ratingPeriodsTable = new nie.giO(connection);
            legacyMarkersTable = new UnJ.Jnx(connection, childNames);
            auditModeTable = new PnW.BnB(connection);
            automaticMarkersTable = new Nnh.YnR(connection);
            methodologyMarkersTable = new Y2r.o2t(connection, childNames);

            methodologyDistributionTable = new hs1.xs3(connection);
            rtaMathOnDbTable = new riS.wiU(connection);
            }
            catch
            {
                // Closes the connection on any failure, including the compatibility exception, and
                // rethrows the original exception.
                connection.Close();
                throw;
            }
        }

        /// <summary>
        /// Returns true if any two markers overlap in the ways checked below. Within one type it
        /// compares each marker only with the next one in list order, so it relies on markers being
        /// read in start order.
        /// </summary>
        private static bool ConversionRequired(List<MarkerRow> markers, Dictionary<int, MarkerTypeRow> markerTypes)
        {
            foreach (MarkerTypeRow key in markerTypes.Values)
            {
                List<MarkerRow> markersForType = markers.Where(m => m.TypeId == key.ID).ToList();
                for (int i = 0; i < markersForType.Count - 1; i++)
                {
                    // Overlap within a type: a marker that ends at or after the next one's start.
                    // For example, end 10:00 against a next start of 10:00 counts.
                    if (markersForType[i].EndDate >= markersForType[i + 1].StartDate)
                    {
                        //overlap
                        return true;
                    }
                }
            }

            // Two-index walk over exclusion and inclusion markers, which also assumes each list is
            // in start order. The exclusion index advances when that exclusion ends before the
            // inclusion starts; the inclusion index advances when the exclusion starts after it
            // ends. Anything else means they overlap. For example, exclusion 1–2 against inclusion
            // 3–4 advances the exclusion index and ends false, while exclusion 1–5 against 3–4
            // returns true.
            int i1 = 0;
            int j = 0;
            List<MarkerRow> exclusions = markers.Where(m => m.Type.Exclude).ToList();
            List<MarkerRow> inclusions = markers.Where(m => !m.Type.Exclude).ToList();

            //Drop out when we go beyond scope of compare list
            while (i1 < exclusions.Count() && j < inclusions.Count)
            {
                if (exclusions[i1].EndDate < inclusions[j].StartDate)
                {
                    i1++;
                    continue;
                }

                if (exclusions[i1].StartDate > inclusions[j].EndDate)
                {
                    j++;
                    continue;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes under the lock so it cannot run in the middle of another locked call.
        /// </summary>
        internal void Close()
        {
            if (connection == null)
                return;
            lock (syncRoot)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Runs a scalar query under the lock and maps DBNull to null. A missing row also gives
        /// null, because ExecuteScalar returns null in that case.
        /// </summary>
        private object ExecuteScalar(SqlCeCommand c)
        {
            lock (syncRoot)
            {
                object value = c.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// Reads the properties row through its wrapper under the lock.
        /// </summary>
        private PropertiesRow ReadProperties()
        {
            lock (syncRoot)
            {
                return propertiesTable.O2Y();
            }
        }

        /// <summary>
        /// Writes properties through the wrapper without the lock and without refreshing the
        /// Properties property.
        /// </summary>
        internal void eiZ(PropertiesRow c)
        {
            propertiesTable.G2q(c);
        }

        /// <summary>
        /// Reads the first header row into a HeaderRow, or returns null when there is no row. Every
        /// column is cast directly, so a DBNull in any column except the nullable tone-method
        /// column throws InvalidCastException.
        /// </summary>
        private HeaderRow ReadHeader()
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(1161877100 - 908283771) ^ 253543919), connection);
            lock (syncRoot)
            {
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        string rtaUUID = (string) reader[TDXX.UDXD.zDXx(-1103456771 ^ -1103458367)];
                        string auditPath = (string) reader[TDXX.UDXD.zDXx(-1137990529 ^ -325222599 ^ 1354154258)];
                        Version version = Version.Parse((string) reader[TDXX.UDXD.zDXx(756097443 ^ 2045276438 ^ 1425623773)]);
                        TimeSpan interval = new TimeSpan((long) reader[TDXX.UDXD.zDXx(944966980 ^ 944917116)]);
                        bool pauseMeans0 = (bool) reader[TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965698487)];
                        SpectralLayout spectralLayout = (SpectralLayout) reader[TDXX.UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435353925)];
                        bool spectralWeighting = (bool) reader[TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040315422)];
                        float spectralWeightingFrom = (float) reader[TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965689219)];
                        float spectralWeightingTo = (float) reader[TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004254634)];
                        string autoMarkerSource = (string) reader[TDXX.UDXD.zDXx(~-1224669690 ^ 1224664029)];
                        bool skipped = (bool) reader[TDXX.UDXD.zDXx(-978702638 ^ -978698398)];
                        double vibrationLaeqTimeConstant = (double) reader[TDXX.UDXD.zDXx(unchecked(907866097 - 464615555) ^ 443246288)];
                        double vibrationApeakTimeConstant = (double) reader[TDXX.UDXD.zDXx(-1033559477 ^ -1033555043)];
                        bool apeakLog = (bool) reader[TDXX.UDXD.zDXx(~-1224669690 ^ 1224665995)];
                        double apeakAT = (double) reader[TDXX.UDXD.zDXx(1806429299 ^ 1806434039)];
                        double apeak = (double) reader[TDXX.UDXD.zDXx(~-1915131793 ^ 1915127088)];
                        bool scalarLog = (bool) reader[TDXX.UDXD.zDXx(177663112 << 3 ^ 1421311464)];
                        bool vectorLog = (bool) reader[TDXX.UDXD.zDXx(-2014799148 ^ -2014805910)];
                        double vectorCalibrationThreshold = (double) reader[TDXX.UDXD.zDXx(~1141422680 ^ -1141416077)];
                        // Only this column may be null. DBNull gives an empty PureToneMethod?, and
                        // any other value is read as int and cast to the enum.
                        PureToneMethod? pureToneMethod = reader[TDXX.UDXD.zDXx(1224742736 ^ 1224751004)] is DBNull ? new PureToneMethod?() : (PureToneMethod)(int)reader[TDXX.UDXD.zDXx(210657440 ^ 210649196)];
                        bool markTablesEnabled = (bool) reader[TDXX.UDXD.zDXx(1605700822 << 2 ^ 2127827520)];
                        int markStandard = (int) reader[TDXX.UDXD.zDXx(388390374 ^ 388382870)];
                        int markNumBands = (int) reader[TDXX.UDXD.zDXx(208424703 ^ 208425831)];
                        RtaResolution rtaResolution = (RtaResolution) reader[TDXX.UDXD.zDXx(-1740192736 ^ -1740187244)];
                        FftPostWeighting fftPostWeighting = (FftPostWeighting) reader[TDXX.UDXD.zDXx(574603273 ^ 574523205)];
                        ToneAnalysisStandard fftAnalysisStandard = (ToneAnalysisStandard) reader[TDXX.UDXD.zDXx(-1116673827 ^ -1116622929)];
                        double fftR2Override = (double) reader[TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572614898)];
                        bool fftPostIsThreshold = (bool) reader[TDXX.UDXD.zDXx(~1693607984 ^ -1693600741)];
                        bool aggregationDecibel = ((bool)reader[TDXX.UDXD.zDXx(865883812 ^ 865891656)]);
                        bool insertDisplayAdjustment = ((bool)reader[TDXX.UDXD.zDXx(~-1515349674 ^ 1515340477)]);
                        double displayAdjustment = ((double)reader[TDXX.UDXD.zDXx(-1507395832 ^ -1507405034)]);
                        var resultDateTimeFormat = ((ResultDateTimeFormat) reader[TDXX.UDXD.zDXx(208424703 ^ 208431823)]);
                        double logInterval = ((double) reader[TDXX.UDXD.zDXx(1501369657 ^ 1501365423)]);
                        // Reads a byte column and parses it with oSL.OSu.HSc. Any failure in this
                        // block, including a bad cast or a DBNull in the column, is replaced by an
                        // exception carrying Resources.Error_NoValidLicenseFound.
                        try
                        {
                            byte[] x = (byte[]) reader[TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17814904)];

                            using (BinaryReader br = new BinaryReader(new MemoryStream(x)))
                            {
                                oSm.DSh l = oSL.OSu.HSc(br, x.Length);
                                if (l == null)
                                {
                                    throw new Exception(Resources.Error_NoValidLicenseFound);
                                }

                                // When VSG is outside 1 to 370, the parsed object must carry a
                                // non-null tSr that contains a fixed entry; otherwise the error is
                                // thrown. When VSG is within range, tSr is not checked.
                                if (l.VSG <= 0 || l.VSG > 370)
                                {
                                    if (l.tSr == null)
                                    {
                                        throw new Exception(Resources.Error_NoValidLicenseFound);
                                    }
                                    if (!l.tSr
                                            .Contains(TDXX.UDXD.zDXx(unchecked(607850267 + -1383383076) ^ -775516739)))
                                    {
                                        throw new Exception(Resources.Error_NoValidLicenseFound);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            throw new Exception(Resources.Error_NoValidLicenseFound);
                        }

                        return new HeaderRow(rtaUUID, auditPath, version, interval, pauseMeans0, spectralLayout, spectralWeighting, spectralWeightingFrom, spectralWeightingTo, autoMarkerSource, skipped, vibrationLaeqTimeConstant, vibrationApeakTimeConstant, apeakLog, apeakAT, apeak, scalarLog, vectorLog, vectorCalibrationThreshold, pureToneMethod, markTablesEnabled, markStandard, markNumBands, rtaResolution, fftPostWeighting, fftAnalysisStandard, fftR2Override, fftPostIsThreshold, aggregationDecibel, insertDisplayAdjustment, displayAdjustment, resultDateTimeFormat, logInterval);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Returns a byte column from the first row of one query, or null when there is no row.
        /// </summary>
        internal byte[] Oiv()
        {
            lock (syncRoot)
            {
                SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(-573548915 ^ -573501181), connection);
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return (byte[]) reader[TDXX.UDXD.zDXx(-536908810 ^ -536905978)];
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Lists a table's columns, skipping each name in columnsToRemove, which may be null. Each
        /// excluded name is appended as its own fragment, and the first field of every returned row
        /// is kept as a string.
        /// </summary>
        private List<string> GetColumns(string table, IEnumerable<string> columnsToRemove)
        {
            lock (syncRoot)
            {
                string queryString = TDXX.UDXD.zDXx(unchecked(-1847070606 - 1801674773) ^ 646305679) + table +
                                     TDXX.UDXD.zDXx(-804847297 ^ -804894375);
                if (columnsToRemove != null)
                {
                    foreach (string item in columnsToRemove)
                    {
                        queryString += TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004289874) + item +
                                       TDXX.UDXD.zDXx(~-1224669690 ^ 1224716703);
                    }
                }

                SqlCeCommand readCmd = new SqlCeCommand(queryString, connection);
                List<string> columns = new List<string>();
                using (SqlCeDataReader reader = readCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader[0].ToString());
                    }
                }

                return columns;
            }
        }

        /// <summary>
        /// Runs one fixed command without the lock.
        /// </summary>
        internal void hiV()
        {
            SqlCeCommand cmdDeleteTool = new SqlCeCommand(TDXX.UDXD.zDXx(722803040 ^ 722751998), connection);
            cmdDeleteTool.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds one LogTable per resolution. Each holds the time limits and provider count read
        /// from a limits query, plus two commands whose column lists follow MidsList.Parents.
        /// </summary>
        private void CreateLogTables()
        {
            logTables = new Dictionary<Resolution, LogTable>();

            foreach (Resolution resolution in QFo().nNI())
            {
                string tableName = VNM.uNf.HNN(resolution);

                // The limits row is looked up by table name, passed as an NVarChar parameter.
                SqlCeCommand cmdLimits = new SqlCeCommand(TDXX.UDXD.zDXx(1673994187 ^ 1673942835), connection);
                cmdLimits.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1963715820)) ^ -1963631952), SqlDbType.NVarChar)).Value = tableName;

                // Without a limits row, min and max stay at DateTime.MinValue and MaxValue and
                // numProviders stays 0.
                DateTime min = DateTime.MinValue;
                DateTime max = DateTime.MaxValue;
                int numProviders = 0;

                lock (syncRoot)
                {
                    using (SqlCeDataReader r = cmdLimits.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            min = (DateTime) r[TDXX.UDXD.zDXx(-1516449513 ^ -1516398421)];
                            max = (DateTime) r[TDXX.UDXD.zDXx(unchecked(907866097 - 464615555) ^ 443170464)];
                            numProviders = (int) r[TDXX.UDXD.zDXx(unchecked(1200346110 + 208231933) ^ 1408576937)];
                        }
                    }
                }

                // First command: one fragment per parent mid, then the table name, with two
                // DateTime parameters.
                string columns = TDXX.UDXD.zDXx(-1508916935 << 3 ^ 813645864);
                foreach (MidRow row in MidsList.Parents)
                {
                    columns += TDXX.UDXD.zDXx(1806429299 ^ 1806345841) + row.Name +
                               TDXX.UDXD.zDXx(unchecked(907866097 - 464615555) ^ 443248218);
                }

                columns += TDXX.UDXD.zDXx(1259247475 << 2 ^ 742087178) + tableName + TDXX.UDXD.zDXx(-534055625 >> 4 ^ -33299105);

                SqlCeCommand cmd = new SqlCeCommand(columns, connection);
                cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377852585), SqlDbType.DateTime));

                cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004290460), SqlDbType.DateTime));

                // Second command: the fragment for each parent depends on N7c(). Energy and
                // Spectral share one form that repeats the name three times, and any other value
                // uses the default form.
                columns = TDXX.UDXD.zDXx(-838216150 ^ -838296328);
                foreach (MidRow row in MidsList.Parents)
                {
                    string columnName = row.Name;

                    switch (row.N7c())
                    {
                        case dNt.yN9.None:
                            columns += TDXX.UDXD.zDXx(342458253 ^ 342373737) + columnName +
                                       TDXX.UDXD.zDXx(unchecked(1442292642 + -512317359) ^ 930021603);
                            break;
                        case dNt.yN9.Average:
                            columns += TDXX.UDXD.zDXx(~-2129275265 ^ 2129355422) + columnName +
                                       TDXX.UDXD.zDXx(837037513 ^ 660665798 ^ 377852703);
                            break;
                        case dNt.yN9.Energy:
                        case dNt.yN9.Spectral:
                            columns += TDXX.UDXD.zDXx(722803040 ^ 722752042) + columnName +
                                       TDXX.UDXD.zDXx(1501369657 ^ 1501322975) + columnName +
                                       TDXX.UDXD.zDXx(~-1287561890 ^ 1287646933) + columnName +
                                       TDXX.UDXD.zDXx(1812928941 >> 2 ^ 453151369);
                            break;
                        default:
                            columns += TDXX.UDXD.zDXx(-1371843466 ^ -1371922798) + columnName +
                                       TDXX.UDXD.zDXx(unchecked(-233359390 + -2095907023) ^ 1965784067);
                            break;
                    }
                }

                // TrimEnd() and then TrimEnd(',') remove trailing whitespace and the comma left by
                // the last column before the table name is appended.
                columns = columns.TrimEnd().TrimEnd(',') + TDXX.UDXD.zDXx(~-1915131793 ^ 1915195478) + tableName +
                          TDXX.UDXD.zDXx(~1141422680 ^ -1141503937);

                SqlCeCommand cmdUpdate = new SqlCeCommand(columns, connection);
                // Two DateTime and three Float parameters. zDRN fills five parameters by name on
                // the command it takes from AJ7.
                cmdUpdate.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(756097443 ^ 2045276438 ^ 1425545747), SqlDbType.DateTime));

                cmdUpdate.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572534606), SqlDbType.DateTime));

                cmdUpdate.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(268665186 ^ 268619624), SqlDbType.Float));

                cmdUpdate.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(691077631 ^ 691032025), SqlDbType.Float));

                cmdUpdate.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1183413046 ^ -1183333746), SqlDbType.Float));
                // Add throws ArgumentException if nNI returns the same resolution twice.
                logTables.Add(resolution, new LogTable(
                    min,
                    max,
                    numProviders,
                    cmd,
                    cmdUpdate));
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a resolution without a log table.
        /// </summary>
        internal LogTable PiH(Resolution c)
        {
            return logTables[c];
        }

        /// <summary>
        /// Reads log rows between s and e through IDRU. It reads one value per parent mid from
        /// columns 1 onward and the time from a named column, so the reader must return the parents
        /// in MidsList.Parents order after its first column. DBNull becomes null.
        /// </summary>
        internal List<LogDataRow> liI(System.DateTime s, System.DateTime e, Resolution res)
        {
            IDataReader r = IDRU(s, e, res);
            List<LogDataRow> retval = new List<LogDataRow>();

            int numProviders = MidsList.Parents.Count;
            while (r.Read())
            {
                List<float?> values = new List<float?>();
                for (int i = 0; i < numProviders; i++)
                {
                    values.Add(r[i + 1] is DBNull ? null : (float?) r[i + 1]);
                }

                retval.Add(new LogDataRow((DateTime)r[TDXX.UDXD.zDXx(~-838521426 ^ 838519899)], values));
            }

            r.Close();

            return retval;
        }

        /// <summary>
        /// Fills the two DateTime parameters of the command from logTables[c].NJQ() and executes
        /// it. The lock covers only the creation of the reader; the caller reads and closes it
        /// outside the lock.
        /// </summary>
        public IDataReader IDRU(System.DateTime s, System.DateTime e, Resolution c)
        {
            lock (syncRoot)
            {
                SqlCeCommand cmd = logTables[c].NJQ();
                cmd.Parameters[TDXX.UDXD.zDXx(-1540675866 ^ -1540723648)].Value = s;
                cmd.Parameters[TDXX.UDXD.zDXx(-1540675866 ^ -1540723624)].Value = e;
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// names is inserted into the command text as it is, so it must already be valid column
        /// text. It is queried against the raw table between t1 and t2.
        /// </summary>
        public IDataReader wDRS(string names, DateTime t1, DateTime t2)
        {
            lock (syncRoot)
            {
                string command =
                    string.Format(
                        TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878301941),
                        names, VNM.uNf.HNN(Resolution.Raw));
                SqlCeCommand cmd = new SqlCeCommand(command, connection);
                cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1915131793 ^ 1915215158), SqlDbType.DateTime));

                cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(985107022 ^ -250549991 ^ -878302743), SqlDbType.DateTime));

                cmd.Parameters[TDXX.UDXD.zDXx(-804847297 ^ -804893799)].Value = t1;

                cmd.Parameters[TDXX.UDXD.zDXx(862028365 ^ 861980915)].Value = t2;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Sets the two times and three numbers on the command from AJ7 for that resolution and
        /// returns its reader. As in IDRU, the reader outlives the lock.
        /// </summary>
        public IDataReader zDRN(System.DateTime s, System.DateTime e, double threshold, double weighting, double offset, Resolution resolution)
        {
            lock (syncRoot)
            {
                SqlCeCommand cmd = logTables[resolution].AJ7();
                cmd.Parameters[TDXX.UDXD.zDXx(unchecked(-1847070606 - 1801674773) ^ 646306555)].Value = s;
                cmd.Parameters[TDXX.UDXD.zDXx(~1141422680 ^ -1141502183)].Value = e;
                cmd.Parameters[TDXX.UDXD.zDXx(1812928941 >> 2 ^ 453150817)].Value = threshold;
                cmd.Parameters[TDXX.UDXD.zDXx(1495006206 ^ 1494922712)].Value = weighting;
                cmd.Parameters[TDXX.UDXD.zDXx(-164791913 ^ -164874285)].Value = offset;
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Returns the text for one mid column. A plain or database-computed mid uses its name, an
        /// RTA math mid becomes a sum over its FormulaItems, an impulse mid wraps its Father, and
        /// any other math mid uses Father with one fragment replaced.
        /// </summary>
        public string mDR4(MidRow midRow, int c, int i)
        {
            if (!midRow.Math || midRow.RtaMathOnDb)
            {
                return TDXX.UDXD.zDXx(unchecked(-553810345 - -284153468) ^ -269741083) + midRow.Name +
                       TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779150294);
            }

            if (midRow.Type == MidType.RTA)
            {
                string formula =
                    TDXX.UDXD.zDXx(304160524 ^ 1012000238 ^ 779204062);
                foreach (MidRow row in midRow.FormulaItems)
                {
                    // Each item's value comes from Const.hl5(c, i, row.Frequency). A prefix is
                    // placed only before values of zero or more, so negative values keep their own
                    // minus sign, and InvariantCulture keeps '.' as the decimal point.
                    float f = Const.hl5(c, i, row.Frequency);
                    string v = (f >= 0 ? TDXX.UDXD.zDXx(1501369657 ^ 1501407359) : string.Empty) +
                               f.ToString(CultureInfo.InvariantCulture);
                    formula += TDXX.UDXD.zDXx(1146547299 << 6 ^ 364533690) + row.Name +
                               TDXX.UDXD.zDXx(-1264169212 ^ -1264167376) + v +
                               TDXX.UDXD.zDXx(1036276176 ^ 1036328546);
                }

                // Trailing '+' characters left after the last item are trimmed before the closing
                // text is added.
                formula = formula.TrimEnd('+');
                formula +=
                    TDXX.UDXD.zDXx(1673994187 ^ 1673941005);
                return formula;
            }

            if (midRow.Impulse)
            {
                return TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443526257) + midRow.Father +
                       TDXX.UDXD.zDXx(~-838521426 ^ 838519653);
            }

            return TDXX.UDXD.zDXx(-603997829 ^ -604047697) +
                   midRow.Father.Replace(TDXX.UDXD.zDXx(-536908810 ^ -536906778), TDXX.UDXD.zDXx(-2115639502 ^ -2115717328)) +
                   TDXX.UDXD.zDXx(-1183413046 ^ -1183327034);
        }

        /// <summary>
        /// Queries the table for res between s and e with hzB as a Real parameter. It returns the
        /// first row's two floats, or (0, 0) when no row comes back.
        /// </summary>
        public Tuple<float, float> fDR2(DateTime s, DateTime e, float hzB, Resolution res)
        {
            string formula = string.Format(TDXX.UDXD.zDXx(210657440 ^ 210710714), TDXX.UDXD.zDXx(-1183413046 ^ -1183436668), TDXX.UDXD.zDXx(-1609656803 ^ -1609684381), VNM.uNf.HNN(res), TDXX.UDXD.zDXx(1720281321 ^ 1720308981));
            SqlCeCommand cmd = new SqlCeCommand(formula, connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1117676883)) ^ -1117728757), SqlDbType.DateTime));

            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221506464), SqlDbType.DateTime));

            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1224742736 ^ 1224820652), SqlDbType.Real));

            cmd.Parameters[TDXX.UDXD.zDXx(unchecked(-1847070606 - 1801674773) ^ 646306555)].Value = s;

            cmd.Parameters[TDXX.UDXD.zDXx(-1540675866 ^ -1540723624)].Value = e;

            cmd.Parameters[TDXX.UDXD.zDXx(830976253 ^ 830922753)].Value = hzB;

            lock (syncRoot)
            {
                using (SqlCeDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        return new Tuple<float, float>((float) r[0], (float) r[1]);
                    }
                }
            }

            return new Tuple<float, float>(default, default);
        }

        /// <summary>
        /// Reads audio rows under the lock.
        /// </summary>
        internal IList<AudioRow> Si0()
        {
            lock (syncRoot)
            {
                return audioTable.Gn1();
            }
        }

        /// <summary>
        /// Writes the flag through one fixed update.
        /// </summary>
        internal void Oig(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-1066971204 + 1070629992) ^ 3573034), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(-540347130)) ^ 540395062), SqlDbType.Real)).Value = c;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads mids through whichever wrapper midsTable currently holds. The constructor
        /// reassigns it after upgrade steps that change mids.
        /// </summary>
        private IEnumerable<MidRow> ReadMids()
        {
            lock (syncRoot)
            {
                return midsTable.F21();
            }
        }

        /// <summary>
        /// Saves one mid row through Y23 without the lock. MidsList is not refreshed.
        /// </summary>
        internal void li1(MidRow c)
        {
            midsTable.Y23(c);
        }

        /// <summary>
        /// Writes min and max as Real parameters through one update.
        /// </summary>
        internal void Viy(float min, float max)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004291648), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(574603273 ^ 574557381), SqlDbType.Real)).Value = min;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1685809000 ^ -1357762137 ^ 882271721), SqlDbType.Real)).Value = max;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes six values, two Bit and four Float, through one update.
        /// </summary>
        internal void nij(bool enabled, double time, double timeConst, bool atApeakMeanEnabled, double atApeakMeanTime, double atApeakMeanVal)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(1627078436 ^ -494639914 ^ -2105669042), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1963715820)) ^ -1963663400), SqlDbType.Bit)).Value = enabled;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-(1108225255)) ^ -1108271153), SqlDbType.Float)).Value = time;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1740683877 ^ 1740666500), SqlDbType.Float)).Value = timeConst;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1226478106 ^ -1226465012), SqlDbType.Bit)).Value = atApeakMeanEnabled;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1835810751 ^ 1835853113), SqlDbType.Float)).Value = atApeakMeanTime;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1666252665 + -1093638537) ^ 572637024), SqlDbType.Float)).Value = atApeakMeanVal;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The enum is sent as an Int parameter.
        /// </summary>
        internal void Yio(SpectralLayout c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(-1226478106 ^ -1226555560), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-2075471443 + 1854049585) ^ -221408750), SqlDbType.Int)).Value = c;
            cmd.ExecuteNonQuery();
        }

        internal void bik(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(-125275705 + 1453028648) ^ 1327674867), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-1224669690 ^ 1224619317), SqlDbType.Bit)).Value = c;
            cmd.ExecuteNonQuery();
        }

        internal void diq(double c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004292178), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(-1059443360 - 1739782007) ^ 1495791909), SqlDbType.Float)).Value = c;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A null tone method is stored as DBNull, which ReadHeader reads back as an empty value.
        /// </summary>
        internal void FiY(PureToneMethod? c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(-468622570 ^ -468700976), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(2077556884 ^ 2077609048), SqlDbType.Int)).Value =
                c.HasValue ? (object)c.Value : DBNull.Value;
            cmd.ExecuteNonQuery();
        }

        internal void Liz(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(~-2129275265 ^ 2129362330), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-569979121 >> 5 ^ -17761612), SqlDbType.Bit)).Value = c;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes two integers through one update.
        /// </summary>
        public void DFE(int c, int e)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(~-1224669690 ^ 1224715645), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1165403790 ^ -1165388354), SqlDbType.Int)).Value = c;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1627078436 ^ -494639914 ^ -2105567452), SqlDbType.Int)).Value = e;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The resolution is sent as an Int parameter.
        /// </summary>
        public void hFD(RtaResolution c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(575332074 ^ 575376362), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1494672831 ^ -1494624627), SqlDbType.Int)).Value = c;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads and writes RtaMathOnDb rows; both directions take the lock.
        /// </summary>
        internal IList<RtaMathOnDbRow> tFX()
        {
            lock (syncRoot)
            {
                return rtaMathOnDbTable.RiK();
            }
        }

        internal void fFp(IList<RtaMathOnDbRow> c)
        {
            lock (syncRoot)
            {
                rtaMathOnDbTable.ii2(c);
            }
        }

        /// <summary>
        /// Writes one log row: tableName and format are inserted into the command text as they are.
        /// Each value gets a Real parameter named by a fixed prefix plus its index, so three values
        /// give indices 0, 1 and 2; nulls are sent as DBNull. A DateTime parameter follows.
        /// </summary>
        internal void NFR(string tableName, DateTime dt, string format, List<float?> values)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(~-1515349674 ^ 1515402229) + tableName +
                                                TDXX.UDXD.zDXx(-2112961735 ^ -2112907703) + format +
                                                TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040236404), connection);
            for (int i = 0; i < values.Count; i++)
            {
                cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(~-838521426 ^ 838567931) + i,
                    SqlDbType.Real));
                cmd.Parameters[TDXX.UDXD.zDXx(-1651795638 ^ 1551207494 ^ -1040236378) + i].Value =
                    values[i] ?? (object) DBNull.Value;
            }

            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1036276176 ^ 1036321890),
                SqlDbType.DateTime));
            cmd.Parameters[TDXX.UDXD.zDXx(865883812 ^ 865927958)].Value = dt;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads markers under the lock. The add, update, delete and bulk methods below forward to
        /// the same wrapper without it.
        /// </summary>
        internal IList<MarkerRow> JFh()
        {
            lock (syncRoot)
            {
                return markersTable.NwD();
            }
        }

        internal void RFm(DateTime begin, DateTime end, TimeSpan duration, int typeId, string comment, List<float?> levels)
        {
            markersTable.Rnq(begin, end, duration, typeId, comment, levels);
        }

        internal void aFG(int c, DateTime e, DateTime i, TimeSpan m, int o, string p, List<float?> t)
        {
            markersTable.KnY(c, e, i, m, o, p, t);
        }

        internal void PF9(int c)
        {
            markersTable.tnz(c);
        }

        internal void lFt(List<MarkerRow> c)
        {
            markersTable.owE(c);
        }

        /// <summary>
        /// Reads marker types under the lock; rFu writes one type without it.
        /// </summary>
        internal IList<MarkerTypeRow> zFr()
        {
            lock (syncRoot)
            {
                return markerTypesTable.w2M();
            }
        }

        internal void rFu(int c, string e, bool i, int m)
        {
            markerTypesTable.u2f(c, e, i, m);
        }

        /// <summary>
        /// Reads marker type totals under the lock. The four methods below change totals through
        /// the same wrapper without it.
        /// </summary>
        internal IList<MarkerTypeTotalRow> tFL()
        {
            lock (syncRoot)
            {
                return markerTypeTotalsTable.w2s();
            }
        }

        internal void xFO(int c, TimeSpan e, bool i, List<float?> m)
        {
            markerTypeTotalsTable.A2K(c, e, i, m);
        }

        internal void KFe(int c, TimeSpan e, bool i, List<float?> m)
        {
            markerTypeTotalsTable.f22(c, e, i, m);
        }

        internal void AF8(int c, bool e)
        {
            markerTypeTotalsTable.y2i(c, e);
        }

        internal void KF6(int c)
        {
            markerTypeTotalsTable.p2F(c);
        }

        /// <summary>
        /// Returns (value, count) pairs from the first two columns of a query over dbTableName and
        /// the raw table between startTime and endTime. The first column must be Real and the
        /// second Int, or the casts throw.
        /// </summary>
        public List<Tuple<float, int>> eDRK(string dbTableName, DateTime startTime, DateTime endTime)
        {
            string commandText = string.Format(TDXX.UDXD.zDXx(~-1940336946 ^ 1940284557), dbTableName, VNM.uNf.HNN(Resolution.Raw));
            SqlCeCommand command = new SqlCeCommand(commandText, connection);
            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(575332074 ^ 575378508), SqlDbType.DateTime));

            command.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1808863976 ^ -1808816218), SqlDbType.DateTime));

            command.Parameters[TDXX.UDXD.zDXx(575332074 ^ 575378508)].Value = startTime;
            command.Parameters[TDXX.UDXD.zDXx(944966980 ^ 944916474)].Value = endTime;

            List<Tuple<float, int>> retval = new List<Tuple<float, int>>();
            lock (syncRoot)
            {
                using (SqlCeDataReader sqlCeDataReader = command.ExecuteReader())
                {
                    while (sqlCeDataReader.Read())
                        retval.Add(new Tuple<float, int>((float) sqlCeDataReader[0], (int) sqlCeDataReader[1]));
                }
            }

            return retval;
        }

        /// <summary>
        /// Stats, distribution, sd and methodology distribution each pair a locked read with an
        /// unlocked write.
        /// </summary>
        internal StatsRow oFB()
        {
            lock (syncRoot)
            {
                return statsTable.jif();
            }
        }

        internal void IFW(StatsRow c)
        {
            statsTable.fi7(c);
        }

        internal Dictionary<int, List<Tuple<float, int>>> tFC()
        {
            lock (syncRoot)
            {
                return distributionTable.six();
            }
        }

        internal void IF5(IEnumerable<StatisticalDistribution> c)
        {
            distributionTable.Kic(c);
        }

        internal Dictionary<DateTime, List<Tuple<float, int>>> iFb()
        {
            lock (syncRoot)
            {
                return sdTable.Wsq();
            }
        }

        internal void xFc(IEnumerable<StatisticalDistribution> c)
        {
            sdTable.qsk(c);
        }

        internal Dictionary<DateTime, List<Tuple<float, int>>> kFx()
        {
            lock (syncRoot)
            {
                return methodologyDistributionTable.Wsq();
            }
        }

        internal void lFJ(IEnumerable<StatisticalDistribution> c)
        {
            methodologyDistributionTable.qsk(c);
        }

        /// <summary>
        /// Reads and writes the markers audit setting as an id and Audit pair.
        /// </summary>
        internal Tuple<int, Audit> cFA()
        {
            lock (syncRoot)
            {
                return markersAuditTable.Kn8();
            }
        }

        internal void zFQ(int c, Audit e)
        {
            markersAuditTable.bne(c, e);
        }

        /// <summary>
        /// Reads and writes period definitions.
        /// </summary>
        internal IEnumerable<PeriodDefinition> zFP()
        {
            lock (syncRoot)
            {
                return periodsTable.zni();
            }
        }

        internal void SFl(IEnumerable<PeriodDefinition> c)
        {
            periodsTable.Xn2(c);
        }

        /// <summary>
        /// Reads and writes the work-mode flag.
        /// </summary>
        internal bool LF7()
        {
            lock (syncRoot)
            {
                return workModeTable.z2J();
            }
        }

        internal void IFf(bool c)
        {
            workModeTable.e2x(c);
        }

        /// <summary>
        /// Rating penalties, markers feature and rating periods are read separately but written
        /// together by NFN.
        /// </summary>
        internal List<RatingPenalty> qFM()
        {
            lock (syncRoot)
            {
                return ratingPenaltiesTable.jiu();
            }
        }

        internal Tuple<ImpulsePenalty, MarkersFeature> dFU()
        {
            lock (syncRoot)
            {
                return markersFeatureTable.Fih();
            }
        }

        internal List<RatingPeriod> HFS()
        {
            lock (syncRoot)
            {
                return ratingPeriodsTable.xiB();
            }
        }

        /// <summary>
        /// Saves penalties, then the impulse penalty and markers feature, then periods, each
        /// through its own wrapper and without the lock. A failure part way leaves the earlier
        /// writes in place.
        /// </summary>
        internal void NFN(List<RatingPenalty> c, ImpulsePenalty e, MarkersFeature i, List<RatingPeriod> m)
        {
            ratingPenaltiesTable.Iir(c);
            markersFeatureTable.kiR(e, i);
            ratingPeriodsTable.Bi6(m);
        }

        /// <summary>
        /// Opens a separate connection with the temp-folder suffix and reads two fields from the
        /// first row, the first through 'as string' so a non-string value becomes null. Any
        /// exception is swallowed, so failures and empty results both give null.
        /// </summary>
        internal static XldbInfo BF4(string path)
        {
            using (SqlCeConnection bsp = new SqlCeConnection(path + TDXX.UDXD.zDXx(unchecked(-(1963715820)) ^ -1963649738) + Path.GetTempPath()))
            {
                try
                {
                    bsp.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(570688271 ^ 570774967), bsp))
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return new XldbInfo(reader[TDXX.UDXD.zDXx(unchecked(2000132368 - -4106258) ^ 2004245366)] as string,
                                    (string) reader[TDXX.UDXD.zDXx(1259247475 << 2 ^ 742017000)]);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Closes only if the open succeeded; the using block then disposes the
                    // connection.
                    if (bsp.State == ConnectionState.Open) bsp.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads and writes legacy markers.
        /// </summary>
        internal IList<MarkerRow> DFK()
        {
            lock (syncRoot)
            {
                return legacyMarkersTable.onl();
            }
        }

        public void nF2(List<MarkerRow> c)
        {
            legacyMarkersTable.PnP(c);
        }

        /// <summary>
        /// Reads and writes the audit mode.
        /// </summary>
        internal Audit LFi()
        {
            lock (syncRoot)
            {
                return auditModeTable.Wnb();
            }
        }

        internal void pFF(Audit c)
        {
            auditModeTable.Jn5(c);
        }

        /// <summary>
        /// Reads and writes automatic marker options.
        /// </summary>
        internal AutomaticMarkersOptions eFs()
        {
            lock (syncRoot)
            {
                return automaticMarkersTable.xnt();
            }
        }

        internal void DFn(AutomaticMarkersOptions c)
        {
            automaticMarkersTable.an9(c);
        }

        /// <summary>
        /// Reads methodology markers under the lock; DFZ adds one without it.
        /// </summary>
        internal IList<MarkerRow> xFw()
        {
            lock (syncRoot)
            {
                return methodologyMarkersTable.b2e();
            }
        }

        internal void DFZ(DateTime c, TimeSpan e, List<float?> i)
        {
            methodologyMarkersTable.c2O(c, e, i);
        }

        /// <summary>
        /// Writes FFT post weighting and standard as Int parameters and the override as Float
        /// through one update.
        /// </summary>
        internal void MFd(FftPostWeighting fftPostWeighting, ToneAnalysisStandard standard, double r2Override)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443524185), connection);
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(1036276176 ^ 1036295452), SqlDbType.Int)).Value =
                fftPostWeighting;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(197328827 ^ -1573504766 ^ -1443624337), SqlDbType.Int)).Value =
                standard;
            cmd.Parameters.Add(new SqlCeParameter(TDXX.UDXD.zDXx(-1666255769 ^ -1666303865), SqlDbType.Float)).Value =
                r2Override;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The setters below each write one value through one fixed parameterised update, without
        /// the lock.
        /// </summary>
        internal void FFv(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(-536908810 ^ -536986582), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(575332074 ^ 575279654), SqlDbType.Bit))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        internal void wFa(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(342458253 ^ 342370239), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(~1141422680 ^ -1141405333), SqlDbType.Bit))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        public void VFV(double c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(568416891 >> 5 ^ 17715787), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(177663112 << 3 ^ 1421322380), SqlDbType.Float))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        public void XFT(bool c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(~-838521426 ^ 838568609), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(568416891 >> 5 ^ 17810975), SqlDbType.Bit))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        public void XFH(double c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(~1824746093 ^ -1824666454), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(-2112961735 ^ -2113007627), SqlDbType.Float))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        public void MFI(ResultDateTimeFormat c)
        {
            SqlCeCommand cmd = new SqlCeCommand(TDXX.UDXD.zDXx(-1925513528 << 5 ^ -1486978936), connection);
            cmd.Parameters
                .Add(new SqlCeParameter(TDXX.UDXD.zDXx(unchecked(1398401786 - 963052231) ^ 435299583), SqlDbType.Int))
                .Value = c;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the cache under the lock and clears it under the lock. DDRs saves without the
        /// lock.
        /// </summary>
        public IList<CacheRow> mDRi()
        {
            lock (syncRoot)
            {
                return cacheTable.knd();
            }
        }

        public void RDRF()
        {
            lock (syncRoot)
            {
                cacheTable.KnZ();
            }
        }

        public void DDRs(IList<CacheRow> c)
        {
            cacheTable.Save(c);
        }
    }
}
