/*
 * Opens a project file through SQL Server Compact, brings its schema up to the application's
 * version, and then serves reads and writes for the header, mids, log data, markers, statistics,
 * rating settings, audio, constant lines and cache. The constructor opens the connection in shared
 * mode, or read-only as a fallback, and walks the upgrade chain one version at a time. It rejects
 * any file whose version still differs from the application's, then reads the header, properties
 * and mids and prepares the cached log commands. After that it builds one table module per area.
 * The order matters: DtConv needs the header, and the log commands need both MidsList and DtConv.
 * Getters and log readers take syncRoot around their work on the shared connection; most setters
 * and module writes run without it.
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

namespace Fk6
{
    /// <summary>
    /// Data Access Layer for a DataExplorer ldb project file.
    /// </summary>
    internal class ProjectDatabase : JqE.OqD
    {
        /// <summary>
        /// The single connection used by every command and every table module. It is assigned a
        /// second time only inside the constructor, when the shared open fails. All modules are
        /// built after that, so they all hold the connection that actually opened.
        /// </summary>
        private readonly SqlCeConnection connection;
        /// <summary>
        /// Lock held by the getters, the log readers, GetColumns, CommandScalar and Close. Setters,
        /// module writes and the upgrade commands that call ExecuteNonQuery directly run without
        /// it. It keeps the locked readers from running on the connection at the same moment, but
        /// it does not order writes against them.
        /// </summary>
        private readonly object syncRoot;

        #region Properties (DB)
        /// <summary>
        /// Set from InfoTable before the upgrade chain and read again after every step. Once the
        /// constructor returns, it equals the application's major and minor version, because any
        /// other value makes the constructor throw.
        /// </summary>
        internal Version Version { get; private set; }
        internal HeaderRow Header { get; private set; }
        internal PropertiesRow Properties { get; private set; }
        /// <summary>
        /// Built from the header's interval. CreateLogTables asks it, through umW, which
        /// resolutions to prepare commands for, so it must be assigned before that call.
        /// </summary>
        internal Emb.UmG DtConv { get; private set; }
        #endregion

        #region MidsList
        /// <summary>
        /// Built once from ReadMids. Its Parents fix the column order of the cached log commands,
        /// and its Children give the value columns passed to the marker, cache and rating modules.
        /// A later change made through SaveMid rebuilds neither.
        /// </summary>
        internal MidsList MidsList { get; private set; }
        #endregion

        #region Read only
        /// <summary>
        /// Set by the constructor from the mode the connection opened in. Code in the same assembly
        /// can assign it, but assigning it neither reopens the connection nor changes its mode.
        /// </summary>
        internal bool IsReadOnly { get; set; }
        #endregion

        #region Cached stuff
        /// <summary>
        /// Holds one entry per resolution that DtConv offers, filled by CreateLogTables. Each entry
        /// keeps that table's date range and row count from CountersTable, plus two prepared
        /// commands that the log readers reuse on every call.
        /// </summary>
        private Dictionary<Resolution, LogTable> logTables;
        #endregion

        #region Module accessors

        /// <summary>
        /// Each module is constructed on the shared connection at the end of the constructor, after
        /// the version check has passed. The modules given the list of child mid names read or
        /// write one value per child mid, in MidsList.Children order.
        /// </summary>
        private readonly rkb.SkG infoModule;                 // Info
        private readonly CQK.IQx audioModule;                // Audio
        private readonly XBU.zBF markersModule;              // Markers
        private readonly MBE.yBD markerTypesModule;          // MarkerTypes
        private readonly GB9.wBV markerTypeTotalsModule;     // MarkerTypeTotals
        private readonly rQk.uQB cacheModule;                // Cache
        private readonly bk1.cBz midsModule;                 // Mids
        private readonly lkl.tkC statsModule;                // Stats
        private readonly tkk.bkB distributionsModule;        // StatisticalDistributions
        private readonly HQJ.mQl calculatedStatsModule;      // CalculatedStats
        private readonly pBS.QBs periodSettingsModule;       // PeriodSettings
        private readonly OBi.CBO resultsAuditsModule;        // ResultsAudits
        private readonly kk2.Ikq ratingPenaltyModule;        // RatingPenalty
        private readonly rka.zkM ratingImpulseModule;        // RatingImpulsePenaltyAndMarkerSelection
        private readonly fkj.dky ratingPeriodsModule;        // RatingPeriodsTable
        private readonly mQW.rQb ratingMarkersModule;        // RatingMarkers
        private readonly bQq.FQf ratingOptionsModule;        // RatingOptions
        private readonly wQy.BQr automaticMarkersModule;     // AutomaticMarkers
        private readonly dBP.QBg noiseLevelMarkersModule;    // Automatic Noise Level Markers
        private readonly qk8.QkX midsValuesModule;           // MidsValuesOnDb
        private readonly WQ6.KQn constantLinesModule;        // ConstantLines
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        internal ProjectDatabase(string connString)
        {
            // Created first because GetColumns and CommandScalar, which the upgrade chain calls,
            // lock on it.
            syncRoot = new object();
            // Shared Read is tried first. Only native errors 25035 and 25039 fall back to a
            // read-only open in the temp path; every other open failure propagates.
            connection = new SqlCeConnection(connString + "Mode=Shared Read;");

            // The mode keyword is appended directly to connString, so the caller's string must end
            // with ';' for the mode to be read as a separate keyword. The 1.23 step parses the
            // same string again to find the Data Source.
            try
            {
                connection.Open();
                IsReadOnly = false;
            }
            catch (SqlCeException ex)
            {
                if (ex.NativeError is 25035 or 25039)
                {
                    // The fallback connection appends the read-only mode and points the provider's
                    // temp path at the current user's temporary folder.
                    connection = new SqlCeConnection(connString + @"Mode=Read Only;temp path=" + Path.GetTempPath());
                    // If the read-only open fails as well, that exception leaves the constructor
                    // and no database object is created.
                    connection.Open();
                    // In read-only mode none of the schema upgrades below run. A file at an older
                    // version then fails the compatibility check further down with the read-only
                    // message.
                    IsReadOnly = true;
                }
                else
                    throw;
            }

            // One command object serves every version read. CommandScalar runs it under the lock
            // and turns DBNull into null, so an empty Version field makes Version.Parse throw and
            // the open is aborted.
            SqlCeCommand versionCmd = new SqlCeCommand("SELECT [Version] FROM [InfoTable]", connection);
            // The whole upgrade chain keys on this value. Each step re-reads it from InfoTable
            // after writing, so Version always reflects what is stored in the file.
            Version = Version.Parse((string)CommandScalar(versionCmd));

            // Upgrade steps must stay in ascending order and each must test the version left by
            // the previous one. A file at 0.14 therefore runs through every step in one open.
            if (!IsReadOnly)
            {
                // Steps only rename the version or alter the schema. None of them is wrapped in a
                // transaction, so a failure part way leaves the file at the last version written.
                if (Version == new Version(0, 14))
                {
                    // Each rename filters on the old string, so the update changes nothing unless
                    // InfoTable holds exactly that value. Version.Parse("0.90") gives a major of 0
                    // and a minor of 90, which equals new Version(0, 90). The string written at
                    // each step must therefore parse to the version that the next test expects.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='0.90' WHERE Version='0.14'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(0, 90))
                {
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.0' WHERE Version='0.90'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                // Min and max per Raw log column are taken before MidsTable gets the new columns.
                // The same column list drives both queries and the update, so each dictionary
                // holds every column name.
                if (Version == new Version(1, 0))
                {
                    Dictionary<string, float?> maxDic = new();
                    Dictionary<string, float?> minDic = new();
                    // Every column of the Raw log table except DateTime. Each name is later
                    // matched against MidsTable.Name, so a log column whose mid row has the same
                    // name gets its range copied to that row.
                    List<string> columns = GetColumns(Hm1.Xjz.Mmi(Resolution.Raw), new[]{"DateTime"});
                    // For columns A and B this builds "SELECT Min([A]) as [A], Min([B]) as [B]
                    // FROM [raw table]". TrimEnd drops the comma after the last aggregate. The
                    // aliases let the reader look up each value by its column name.
                    string sql = "SELECT";
                    foreach (string colName in columns)
                        sql += $" Min([{colName}]) as [{colName}],";
                    sql = sql.TrimEnd(',') + $" FROM [{Hm1.Xjz.Mmi(Resolution.Raw)}]";
                    SqlCeCommand cmd = new SqlCeCommand(sql, connection);
                    // An aggregate query without GROUP BY returns exactly one row, so the loop
                    // body runs once. On an empty table every aggregate is DBNull and is stored as
                    // null. The unboxing cast expects each value as float, which is how REAL
                    // columns are read.
                    using (SqlCeDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            foreach (string colName in columns)
                                minDic[colName] = reader[colName] is not DBNull ? (float?)reader[colName] : null;

                    // The same query shape, with Max, fills maxDic.
                    sql = "SELECT";
                    foreach (string colName in columns)
                        sql += $" Max([{colName}]) as [{colName}],";
                    sql = sql.TrimEnd(',') + $" FROM [{Hm1.Xjz.Mmi(Resolution.Raw)}]";
                    cmd = new SqlCeCommand(sql, connection);
                    using (SqlCeDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            foreach (string colName in columns)
                                maxDic[colName] = reader[colName] is not DBNull ? (float?)reader[colName] : null;

                    // SQL Server Compact accepts several column definitions in one ADD COLUMN
                    // clause. Rows in MidsTable with no matching log column keep NULL.
                    new SqlCeCommand("ALTER TABLE MidsTable ADD COLUMN [MinValue] REAL NULL, [MaxValue] REAL NULL", connection).ExecuteNonQuery();
                    // Both dictionaries hold every name in columns, so the lookups below always
                    // find a key.
                    foreach (string colName in columns)
                    {
                        // A new command per column. Names that match no MidsTable row update
                        // nothing.
                        cmd = new SqlCeCommand("UPDATE [MidsTable] SET [MinValue]=@p2, [MaxValue]=@p3 WHERE [Name]=@p1", connection);
                        // A null minimum or maximum is sent as DBNull, so that column of the mid
                        // row stays NULL rather than becoming 0.
                        cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = colName;
                        cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Real)).Value = minDic[colName] ?? (object)DBNull.Value;
                        cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Real)).Value = maxDic[colName] ?? (object)DBNull.Value;
                        cmd.ExecuteNonQuery();
                    }

                    // The version moves to 1.1 only after the new columns are added and filled. A
                    // failure before this point leaves InfoTable at 1.0.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.1' WHERE Version='1.0'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 1))
                {
                    // The stats module is built on the connection, and ckJ is called with a new
                    // StatsRow. The version moves to 1.2 only after that call returns.
                    lkl.tkC statsTable = new lkl.tkC(connection);
                    statsTable.ckJ(new StatsRow());

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.2' WHERE Version='1.1'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 2))
                {
                    // The order is add, copy, drop: SpectralLayout must exist before it is filled,
                    // and ShowSpectral must still exist while it is read. ReadHeader later casts
                    // the copied value to the SpectralLayout enum.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [SpectralLayout] INT NULL", connection).ExecuteNonQuery();
                    // The old ShowSpectral value is copied into SpectralLayout before the column
                    // is dropped, so the setting survives the rename.
                    new SqlCeCommand(@"UPDATE HeaderTable SET SpectralLayout=ShowSpectral", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [ShowSpectral]", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.3' WHERE Version='1.2'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 3))
                {
                    pBS.QBs periodTable = new pBS.QBs(connection);
                    // The defaults come from Settings.Default.PeriodDefinitions, that is, from the
                    // installation that runs the upgrade. Two installations with different
                    // settings can therefore store different period definitions in this step.
                    periodTable.TBX(new PeriodSettings(Settings.Default.PeriodDefinitions));

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.4' WHERE Version='1.3'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 4))
                {
                    // The three columns are added in one ALTER. Existing header rows then get
                    // automatic Y range switched on, with manual limits of 0 and 130, so
                    // ReadHeader's direct casts of these columns find values rather than NULL.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [YAuto] BIT NULL, [YManualMin] FLOAT NULL, [YManualMax] FLOAT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE HeaderTable SET YAuto=1, YManualMin=0, YManualMax=130", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.5' WHERE Version='1.4'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 5))
                {
                    OBi.CBO table = new OBi.CBO(connection);
                    // JBv is called with false on a new results-audits module before the version
                    // moves to 1.6.
                    table.JBv(false);

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.6' WHERE Version='1.5'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                // i0 marks where new rows start. Only rows appended after it are written back with
                // Ykv; existing rows are untouched.
                if (Version == new Version(1, 6))
                {
                    bk1.cBz table = new bk1.cBz(connection);
                    List<MidRow> rows = table.Qks().ToList();
                    int i0 = rows.Count;
                    // Difference rows are added only when LAeq_dt exists, always as a pair of a
                    // '_dt' row and a plain row. The constructor arguments run name, father,
                    // visible, colour, result, order, as the re-add in the 1.16 step shows. Every
                    // row therefore starts hidden and out of results, with colours paired 3/9,
                    // 4/10 and 5/11. Each father holds two mid names joined by '-', the form vZxm
                    // splits for math mids.
                    if (rows.Any(x => x.Name == "LAeq_dt"))
                    {
                        if (rows.Any(x => x.Name == "LAFT5eq_dt"))
                        {
                            // rows.Count is read at each Add, so the order value grows by one per
                            // added row. For example, with 20 rows the two entries get 20 and 21.
                            rows.Add(new MidRow("#LAFT5eq_dt-LAeq_dt", "LAFT5eq_dt-LAeq_dt", false, 3, false, rows.Count, false, false, false));
                            rows.Add(new MidRow("#LAFT5eq-LAeq", "LAFT5eq-LAeq", false, 9, false, rows.Count, false, false, false));
                        }

                        if (rows.Any(x => x.Name == "LAIeq_dt"))
                        {
                            rows.Add(new MidRow("#LAIeq_dt-LAeq_dt", "LAIeq_dt-LAeq_dt", false, 4, false, rows.Count, false, false, false));
                            rows.Add(new MidRow("#LAIeq-LAeq", "LAIeq-LAeq", false, 10, false, rows.Count, false, false, false));
                        }

                        if (rows.Any(x => x.Name == "LCeq_dt"))
                        {
                            rows.Add(new MidRow("#LCeq_dt-LAeq_dt", "LCeq_dt-LAeq_dt", false, 5, false, rows.Count, false, false, false));
                            rows.Add(new MidRow("#LCeq-LAeq", "LCeq-LAeq", false, 11, false, rows.Count, false, false, false));
                        }

                        // #LAE is added whenever LAeq_dt exists, regardless of which other
                        // difference columns were found.
                        rows.Add(new MidRow("#LAE", "LAeq", false, 41, false, rows.Count, false, false, false));
                    }

                    // The RTA block does not depend on the LAeq_dt test. The prefix comes from the
                    // first RTA row only, so all three sums use that row's NamePrefix even when
                    // RTA rows carry several prefixes.
                    if (rows.Any(x => x.Type == MidType.RTA))
                    {
                        // add LAtail_max and LAtailΣn
                        string fmtString = rows.First(x => x.Type == MidType.RTA).NamePrefix + "@";
                        // The band count selects the band edges. Exactly 36 RTA rows selects the
                        // first set of edges; any other count uses the second.
                        bool bands36 = rows.Count(x => x.Type == MidType.RTA) == 36;

                        // Each sum gets a '_dt' row and a plain row named '#' + prefix + '@' +
                        // 'Σn', with '_dt' appended to the first. Their colours pair 6/12, 7/13
                        // and 8/14.
                        string formString = "#" + fmtString + "Σ1";
                        // When the count is not 36, the first sum spans 16 to 63, which formats as
                        // "16.0..63.0" and "16.0_dt..63.0_dt".
                        double band1 = bands36 ? 12.5 : 16;
                        double band2 = bands36 ? 80 : 63;
                        // Legend shows both edges with one decimal in invariant culture: 12.5 and
                        // 80 give "12.5..80.0". The name is the same with "_dt" added after each
                        // edge: "12.5_dt..80.0_dt".
                        string legend = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", band1, band2, "..");
                        string name = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", band1, band2, "..", "_dt");
                        rows.Add(new MidRow(formString + "_dt", name, false, 6, false, rows.Count, false, false, false));
                        rows.Add(new MidRow(formString, legend, false, 12, false, rows.Count, false, false, false));

                        formString = "#" + fmtString + "Σ2";
                        // For the second sum, 36 bands give edges 50 and 250, formatted
                        // "50.0..250.0". Any other count gives 63 and 250, formatted
                        // "63.0..250.0". The upper edge is the same either way.
                        band1 = bands36 ? 50 : 63;
                        band2 = 250;
                        legend = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", band1, band2, "..");
                        name = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", band1, band2, "..", "_dt");
                        rows.Add(new MidRow(formString + "_dt", name, false, 7, false, rows.Count, false, false, false));
                        rows.Add(new MidRow(formString, legend, false, 13, false, rows.Count, false, false, false));

                        formString = "#" + fmtString + "Σ3";
                        // For the third sum, 36 bands give "6.3..20000.0" and any other count
                        // gives "8.0..16000.0". The "0.0" format always shows one decimal, so
                        // 20000 prints as 20000.0.
                        band1 = bands36 ? 6.3 : 8;
                        band2 = bands36 ? 20000 : 16000;
                        legend = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", band1, band2, "..");
                        name = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", band1, band2, "..", "_dt");
                        rows.Add(new MidRow(formString + "_dt", name, false, 8, false, rows.Count, false, false, false));
                        rows.Add(new MidRow(formString, legend, false, 14, false, rows.Count, false, false, false));
                    }

                    // Only rows appended in this step are written, through Ykv. When neither
                    // LAeq_dt nor RTA rows exist, i0 equals rows.Count and nothing is written.
                    for (int i = i0; i < rows.Count; i++)
                        table.Ykv(rows[i]);

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.7' WHERE Version='1.6'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 7))
                {
                    // This follows the Y range pattern of the 1.4 step: the RTA range is
                    // automatic, with manual limits of 0 and 130.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [RtaAuto] BIT NULL, [RtaManualMin] FLOAT NULL, [RtaManualMax] FLOAT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE HeaderTable SET RtaAuto=1, RtaManualMin=0, RtaManualMax=130", connection).ExecuteNonQuery();

                    bQq.FQf ratingOptions = new bQq.FQf(connection);
                    // Rating options are stored with Audit.None. The rating markers module is then
                    // built with the marker value columns, and XQT is called once on it.
                    ratingOptions.SQ2(Audit.None);
                    // The rating markers table is created with the marker value columns only. ID,
                    // dates and type are left out because the rating module adds its own.
                    List<string> columns = GetColumns("MarkersTable", new[]{"ID", "StartDate", "EndDate", "Type"});
                    mQW.rQb ratingMarkers = new mQW.rQb(connection, columns);
                    ratingMarkers.XQT();

                    // A null exclusion list returns every HeaderTable column, so the k3 test sees
                    // the whole table.
                    columns = GetColumns("HeaderTable", null);
                    // The k columns are dropped only when k3 exists. The other five are assumed to
                    // exist together with it; one missing makes the DROP fail.
                    if (columns.Contains("k3"))
                    {
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k3]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k4]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k1Name]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k2Name]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k3Name]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE HeaderTable DROP COLUMN [k4Name]", connection).ExecuteNonQuery();

                        // MidsTable's k3 and k4 are dropped under the same test on HeaderTable.
                        // MidsTable's own columns are not checked.
                        new SqlCeCommand(@"ALTER TABLE MidsTable DROP COLUMN [k3]", connection).ExecuteNonQuery();
                        new SqlCeCommand(@"ALTER TABLE MidsTable DROP COLUMN [k4]", connection).ExecuteNonQuery();
                    }

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.8' WHERE Version='1.7'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 8))
                {
                    // Existing stats rows get automatic range, manual X limits of 0 and 130, and a
                    // Y maximum of 100. MarkerTypeTotalID is dropped after the new columns exist.
                    new SqlCeCommand(@"ALTER TABLE StatsTable ADD COLUMN [Auto] BIT NULL, [XManualMin] FLOAT NULL, [XManualMax] FLOAT NULL, [YManualMax] FLOAT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE StatsTable SET Auto=1, XManualMin=0, XManualMax=130, YManualMax=100", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"ALTER TABLE StatsTable DROP COLUMN [MarkerTypeTotalID]", connection).ExecuteNonQuery();

                    // ResultsStatsTable and AuditStatsTable, together with FileMarkersStatsTable
                    // from the 1.34 step, are the sources that the 1.45 step copies into
                    // StatisticalDistributionsTable before it drops all three. Only the results
                    // table keys its rows by marker type; the other two key them by start date.
                    new SqlCeCommand(@"CREATE TABLE [ResultsStatsTable] ([MarkerTypeID] INT NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"CREATE TABLE [AuditStatsTable] ([StartDate] datetime NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"CREATE TABLE [CalculatedStatsTable] ([MidOrder] INT NOT NULL, [AuditInterval] bigint NOT NULL)", connection).ExecuteNonQuery();
                    // A single seed row with MidOrder -1. The 1.45 step reads -1 as meaning there
                    // is no statistics data to migrate.
                    new SqlCeCommand(@"INSERT INTO [CalculatedStatsTable] ([MidOrder], [AuditInterval]) VALUES (-1, 0)", connection).ExecuteNonQuery();

                    bk1.cBz table = new bk1.cBz(connection);
                    List<MidRow> rows = table.Qks().ToList();
                    int i0 = rows.Count;
                    StatsRow stats = new StatsRow();
                    // Seven %Stat mids are added. Percentile values exist only for the first
                    // Ln.Count() of them; the rest get a null Father.
                    for (int i = 0; i < 7; i++)
                    {
                        // ToString("0.0") uses the current culture, so the decimal separator may
                        // be a comma. The 1.9 step replaces commas with dots.
                        string formatted = i < stats.Ln.Count() ? stats.Ln[i].ToString("0.0") : null;
                        // Rows %Stat1 to %Stat7 get colours 12 to 18 and orders that continue from
                        // the existing row count. A percentile of 90 formats as "90.0", or as
                        // "90,0" under a culture that uses a decimal comma.
                        rows.Add(new MidRow("%Stat" + (i + 1), formatted, false, 12 + i, false, rows.Count, false, false, false));
                    }

                    // New rows are written through Mki here, as in the 1.16 step, not through Ykv
                    // as in the 1.6 step.
                    for (int i = i0; i < rows.Count; i++)
                        table.Mki(rows[i]);
                    
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.9' WHERE Version='1.8'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 9))
                {
                    // The ESCAPE '!' makes the % after it literal. Only names starting with
                    // "%Stat" match, not every name containing "Stat".
                    new SqlCeCommand("UPDATE MidsTable SET Father=REPLACE([Father], ',', '.') where Name like '!%Stat%' ESCAPE '!'", connection).ExecuteNonQuery();

                    // "1.10" parses to major 1, minor 10, which differs from 1.1, so the chain
                    // never confuses this step with the 1.1 step.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.10' WHERE Version='1.9'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 10))
                {
                    // Only ID and Exclude are read, which is all that MarkersNeedConversion uses
                    // from a type. Dictionary.Add throws ArgumentException on a repeated ID.
                    SqlCeCommand cmd = new SqlCeCommand(@"SELECT [ID], [Exclude] FROM [MarkerTypesTable]", connection);
                    Dictionary<int, MarkerTypeRow> markerTypes = new Dictionary<int, MarkerTypeRow>();
                    using (SqlCeDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            markerTypes.Add((int)reader["ID"], new MarkerTypeRow((int)reader["ID"], string.Empty, (bool)reader["Exclude"], -1));

                    // Markers must be sorted by StartDate. MarkersNeedConversion walks adjacent
                    // pairs and merges two lists, both of which assume this order.
                    cmd = new SqlCeCommand(@"SELECT [StartDate], [EndDate], [Type] FROM [MarkersTable] ORDER BY [StartDate]", connection);
                    List<MarkerRow> markers = new List<MarkerRow>();
                    using (SqlCeDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                        {
                            // The row gets ID -1, zero duration and an empty value list.
                            // MarkersNeedConversion reads only its dates, TypeId and Type.
                            MarkerRow mr = new MarkerRow(-1, (DateTime)reader["StartDate"], (DateTime)reader["EndDate"], TimeSpan.Zero, (int)reader["Type"], null, new List<float?>());
                            // Throws KeyNotFoundException if a marker references a type not in
                            // MarkerTypesTable.
                            mr.Type = markerTypes[(int)reader["Type"]];
                            markers.Add(mr);
                        }
                    // The overlap check runs before the schema changes, so a failure here leaves
                    // the file unchanged at 1.10.
                    bool conversion = MarkersNeedConversion(markers, markerTypes);

                    // Notes is NTEXT and stays NULL for existing markers. The millisecond
                    // difference is converted to bigint before multiplying. A three-day marker is
                    // 259,200,000 ms, and times 10,000 that exceeds the int range.
                    new SqlCeCommand(@"ALTER TABLE MarkersTable ADD COLUMN [Duration] bigint NULL, [Notes] NTEXT NULL", connection).ExecuteNonQuery();
                    // Duration is stored as ticks, 10,000 per millisecond. A one-second marker
                    // becomes 1000*10000 = 10,000,000, so sub-millisecond precision is lost.
                    new SqlCeCommand(@"UPDATE MarkersTable SET Duration=CONVERT(bigint, DATEDIFF(ms, [StartDate], [EndDate])) * 10000", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ConversionRequired] BIT NULL", connection).ExecuteNonQuery();
                    // The flag is 1 when MarkersNeedConversion found touching or overlapping
                    // markers, and 0 otherwise. ReadHeader reads it back as conversion, and
                    // DoCleanUpUnnecessaryConversion clears it.
                    new SqlCeCommand("UPDATE HeaderTable SET ConversionRequired=" + (conversion ? "1" : "0"), connection).ExecuteNonQuery();

                    // This step goes straight from 1.10 to 1.12, so no file ever passes through
                    // 1.11.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.12' WHERE Version='1.10'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 12))
                {
                    bk1.cBz table = new bk1.cBz(connection);
                    MidsList mids = new MidsList(table.Qks());
                    wQy.BQr amTable = new wQy.BQr(connection);
                    // AutomaticMarkersOptions is built from the file's current mids, so the stored
                    // defaults depend on which mids this file has. YQm writes them.
                    amTable.YQm(new AutomaticMarkersOptions(mids));

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.13' WHERE Version='1.12'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 13))
                {
                    // Notes start hidden, with a width of 200.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ShowNotes] BIT NULL, [NotesWidth] FLOAT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE HeaderTable SET ShowNotes=0, NotesWidth=200", connection).ExecuteNonQuery();

                    kk2.Ikq tableRP = new kk2.Ikq(connection);
                    // A single rating penalty row is stored: marker type 2 with penalty 5.
                    tableRP.pkI(new List<RatingPenalty>{
                        new RatingPenalty{
                            MarkerType = 2,
                            Penalty = 5
                        }
                    });
                    // Two default rating periods follow. Day runs every day from 07:00 to 16:00
                    // with sixty-minute audits. Night runs from 23:00 to 08:00 with fifteen-minute
                    // audits, so its end time is earlier than its start.
                    fkj.dky tableRPe = new fkj.dky(connection);
                    tableRPe.kkm(new List<RatingPeriod>{
                                        new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Sunday,
                                            new TimeSpan(7, 0, 0), new TimeSpan(16, 0, 0), Audit.SixtyMins),
                                        new RatingPeriod("Night", DayOfWeek.Monday, DayOfWeek.Sunday,
                                            new TimeSpan(23, 0, 0), new TimeSpan(8, 0, 0), Audit.FifteenMins)
                                    });
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.14' WHERE Version='1.13'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 14))
                {
                    new SqlCeCommand(@"ALTER TABLE AutomaticMarkersTable ADD COLUMN [TimeFromDay] INT NULL, [TimeToDay] INT NULL, [TimeFromTime] BIGINT NULL, [TimeDuration] BIGINT NULL", connection).ExecuteNonQuery();
                    // Existing automatic-marker rows get fixed values for the four new time-window
                    // columns, so none of them stays NULL.
                    new SqlCeCommand(@"UPDATE AutomaticMarkersTable SET TimeFromDay=1, TimeToDay=0, TimeFromTime=252000000000, TimeDuration=576000000000", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.15' WHERE Version='1.14'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 15))
                {
                    new SqlCeCommand(@"ALTER TABLE AutomaticMarkersTable ADD COLUMN [PureToneSubMethod] INT NULL, [PureToneDifferenceTo] FLOAT NULL", connection).ExecuteNonQuery();
                    // The same pattern fills the two new pure-tone columns for existing rows.
                    new SqlCeCommand(@"UPDATE AutomaticMarkersTable SET PureToneSubMethod=0, PureToneDifferenceTo=10", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.16' WHERE Version='1.15'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 16))
                {
                    rka.zkM tableIP = new rka.zkM(connection);
                    // SkF on a new impulse-penalty module stores ImpulsePenalty.None with -1
                    // before the mid rows are reworked.
                    tableIP.SkF(ImpulsePenalty.None, -1);

                    bk1.cBz midsTable = new bk1.cBz(connection);
                    List<MidRow> mids = midsTable.Qks().ToList();
                    // Legacy _sin mids are removed and then re-added at the end with new order
                    // values. This moves them after every newly added row.
                    List<MidRow> impulses = mids.Where(x => x.Name.Contains("_sin")).ToList();    // legacy columns, they used to be visible
                    foreach (MidRow mid in impulses)
                        midsTable.Delete(mid.Name);
                    // The list is re-read after deletion, so i0 counts only the remaining rows and
                    // new orders continue from there.
                    mids = midsTable.Qks().ToList();   // refresh and locate back new mids row
                    int i0 = mids.Count;
                    if (mids.Any(x => x.Name == "LAeq_dt"))
                    {
                        // The LAFmax difference rows need LAeq_dt as well as LAFmax. The LAImax
                        // rows below need only LAImax and the mid they are compared with.
                        if (mids.Any(x => x.Name == "LAFmax"))
                        {
                            mids.Add(new MidRow("#LAFmax_dt-LAeq_dt", "LAFmax_dt-LAeq_dt", false, 6, false, mids.Count, false, false, false));
                            mids.Add(new MidRow("#LAFmax-LAeq", "LAFmax-LAeq", false, 12, false, mids.Count, false, false, false));
                        }
                    }

                    if (mids.Any(x => x.Name == "LAImax"))
                    {
                        if (mids.Any(x=> x.Name == "LAFmax"))
                        {
                            mids.Add(new MidRow("#LAImax_dt-LAFmax_dt", "LAImax_dt-LAFmax_dt", false, 7, false, mids.Count, false, false, false));
                            mids.Add(new MidRow("#LAImax-LAFmax", "LAImax-LAFmax", false, 13, false, mids.Count, false, false, false));
                        }

                        if (mids.Any(x => x.Name == "LASmax"))
                        {
                            mids.Add(new MidRow("#LAImax_dt-LASmax_dt", "LAImax_dt-LASmax_dt", false, 8, false, mids.Count, false, false, false));
                            mids.Add(new MidRow("#LAImax-LASmax", "LAImax-LASmax", false, 14, false, mids.Count, false, false, false));
                        }
                    }

                    if (mids.Any(x => x.Name == "ImpPen_max"))
                    {
                        MidRow firstMax = mids.First(x => x.Name == "ImpPen_max");
                        // The ImpPen rows copy colours from existing mids: '#ImpPen_max_dt' takes
                        // the colour of ImpPen_max, and '#ImpPen_max' takes that of ImpPen. First
                        // returns the first match, so only the first mid with that name counts.
                        mids.Add(new MidRow("#ImpPen_max_dt", "ImpPen_max_dt", false, firstMax.Color, false, mids.Count, false, false, false));

                        // Assumes ImpPen exists whenever ImpPen_max does. First() throws
                        // otherwise.
                        MidRow firstPen = mids.First(x => x.Name == "ImpPen");
                        mids.Add(new MidRow("#ImpPen_max", "ImpPen_max", false, firstPen.Color, false, mids.Count, false, false, false));
                    }

                    // The re-added rows keep name, father, visibility, colour and result, but take
                    // the next free order values.
                    foreach (MidRow mid in impulses)
                        mids.Add(new MidRow(mid.Name, mid.Father, mid.Visible, mid.Color, mid.Result, mids.Count, false, false, false));

                    // Both the new difference rows and the re-added _sin rows sit at index i0 or
                    // later, so this one loop writes them all through Mki.
                    for (int i = i0; i < mids.Count; i++)
                        midsTable.Mki(mids[i]);

                    // Jumps from 1.16 to 1.19.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.19' WHERE Version='1.16'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 19))
                {
                    // ShowTones gets no default and stays NULL. ReadHeader reads a NULL ShowTones
                    // as a null PureToneMethod, the only header value it allows to be null, and
                    // SetShowTones writes null back as DBNull.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ShowTones] INT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.20' WHERE Version='1.19'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 20))
                {
                    // Both new columns are filled below in either branch, so ReadHeader's int
                    // casts always find a value after this step.
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [RtaPrefix] INT NULL, [RtaWeighting] INT NULL", connection).ExecuteNonQuery();

                    bk1.cBz table = new bk1.cBz(connection);  //  Mids
                    // RtaNotMath selects the first row that holds recorded RTA data rather than a
                    // computed one. Its NamePrefix supplies the weighting below.
                    MidRow firstRow = table.Qks().ToList().FirstOrDefault(x => x.RtaNotMath);
                    if (firstRow == null)   // in LDBs without RTA data the Front selector should show Total (-1) and A
                        new SqlCeCommand(@"UPDATE HeaderTable SET RtaPrefix=-1, RtaWeighting=2", connection).ExecuteNonQuery();
                    else    // in LDBs with RTA data the Front selector should show Third octaves (0) and A
                    {
                        // Takes the second character of the RTA prefix. The existing comment gives
                        // its meaning.
                        int i = Const.buK(firstRow.NamePrefix[1]);   // g for 1/3, 1 for 1/1
                        new SqlCeCommand("UPDATE HeaderTable SET RtaPrefix=0, RtaWeighting=" + i, connection).ExecuteNonQuery();
                    }

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.21' WHERE Version='1.20'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 21))
                {
                    bk1.cBz table = new bk1.cBz(connection);  //  Mids
                    List<MidRow> rows = table.Qks().ToList();
                    // Distinct RTA prefixes joined with ", ". An empty result means no RTA data,
                    // and Properties is left alone.
                    string notesValue = string.Join(", ", rows.Where(x => x.RtaNotMath).Select(x => x.NamePrefix).Distinct().ToList());
                    if (!string.IsNullOrEmpty(notesValue))
                    {
                        string notesField = string.Empty;
                        // Only the first header row is read. With no row, notesField stays empty,
                        // the Contains test fails, and the step only moves the version.
                        SqlCeCommand cmd = new SqlCeCommand(@"SELECT [Properties] FROM [HeaderTable]", connection);
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                            if (reader.Read())
                                notesField = (string)reader["Properties"];
                        // Inserted only once and only after the first closing Resolution element.
                        // Running this step again would not duplicate the tag.
                        if (notesField.Contains(@"</Resolution>") && !notesField.Contains(@"<Recorded_RTA>"))
                        {
                            // string.Replace inserts the tag after every "</Resolution>" in the
                            // text. With prefixes P and Q, each closing tag becomes
                            // "</Resolution><Recorded_RTA>P, Q</Recorded_RTA>". The new text is
                            // bound as a parameter rather than spliced into the SQL.
                            string s = notesField.Replace(@"</Resolution>", @"</Resolution><Recorded_RTA>" + notesValue + "</Recorded_RTA>");
                            SqlCeCommand cmdUpdate = new SqlCeCommand(@"Update [HeaderTable] SET [Properties]=@Properties", connection);
                            cmdUpdate.Parameters.Add(new SqlCeParameter("@Properties", SqlDbType.NVarChar)).Value = s;
                            cmdUpdate.ExecuteNonQuery();
                        }
                    }

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.22' WHERE Version='1.21'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 22))
                {
                    new SqlCeCommand(@"ALTER TABLE PropertiesTable ADD COLUMN [ReportStartEndDateVisible] BIT NULL", connection).ExecuteNonQuery();
                    // Report start and end dates start visible.
                    new SqlCeCommand(@"UPDATE PropertiesTable SET ReportStartEndDateVisible=1", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.23' WHERE Version='1.22'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 23))
                {
                    // One UPDATE with two typed parameters is prepared before the loop and reused
                    // for every audio row. Only its values change per file, and skipped rows issue
                    // no update.
                    SqlCeCommand cmd = new SqlCeCommand(@"UPDATE AudioTable SET [EndDate]=@p1 WHERE [ID]=@p2", connection);
                    cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.DateTime));
                    cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));

                    CQK.IQx table = new CQK.IQx(connection);
                    // Audio rows come from the audio module's hQA, the same call that GetAudios
                    // makes.
                    IList<AudioRow> audios = table.hQA();

                    // Data Source is taken from the connection string up to the next ';'. It
                    // throws if the key is absent or not followed by ';'.
                    string dataSource = connString.Substring(connString.IndexOf("Data Source=") + "Data Source=".Length);
                    dataSource = dataSource.Substring(0, dataSource.IndexOf(';'));
                    // FileInfo gives both the folder that holds the project and the project's base
                    // name, and the two together locate the WAV folder. For a project file
                    // site.ldb, the files sit in a sibling folder named site.
                    FileInfo fi = new FileInfo(dataSource);
                    // WAV files are expected in a folder named after the project file without its
                    // extension, next to the project file, as "<ID>.wav".
                    string wavFolder = Path.GetFileNameWithoutExtension(fi.Name);

                    foreach (AudioRow audio in audios)
                    {
                        string filename = Path.Combine(fi.Directory.FullName, wavFolder, audio.ID + ".wav");
                        if (!File.Exists(filename))
                            continue;

                        // Each file is opened for reading only. Disposing the BinaryReader at the
                        // end of the using block closes the stream before the next file is opened.
                        using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
                        {
                            TordeZo.Media.WaveFile wf = new TordeZo.Media.WaveFile();
                            wf.Parse(reader);

                            // Audio rows whose file is missing or whose originator date does not
                            // parse keep their EndDate.
                            if (!DateTime.TryParse(wf.OriginatorDate, out var startDt))
                                continue;

                            // Time reference is a sample count. Dividing by the sample rate gives
                            // seconds: 48000 samples at 48 kHz adds 1000 ms to the start.
                            startDt = startDt.Add(TimeSpan.FromMilliseconds((double)wf.TimeReference / wf.SampleRate * 1000));
                            // DataLengthInSeconds gives the audio length. With an originator date
                            // of 10:00:00, a TimeReference of 48000 at 48000 Hz and 60 s of data,
                            // the start is 10:00:01 and EndDate becomes 10:01:01.
                            DateTime endDt = startDt + TimeSpan.FromSeconds(wf.DataLengthInSeconds());

                            // Update EndDate in LDB
                            cmd.Parameters[0].Value = endDt;
                            cmd.Parameters[1].Value = audio.ID;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // The version moves even when no audio row was updated.
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.24' WHERE Version='1.23'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 24))
                {
                    // Steps 1.24 and 1.25 each add one report visibility flag and switch it on for
                    // existing rows.
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE PropertiesTable ADD COLUMN [ReportResultsVisible] BIT NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE PropertiesTable SET ReportResultsVisible=1", connection);
                    cmd.ExecuteNonQuery();
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.25' WHERE Version='1.24'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 25))
                {
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE PropertiesTable ADD COLUMN [ReportTitleVisible] BIT NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE PropertiesTable SET ReportTitleVisible=1", connection);
                    cmd.ExecuteNonQuery();
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.26' WHERE Version='1.25'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 26))
                {
                    // Tone post weighting and tone standard start at 0. ReadHeader casts them to
                    // FftPostWeighting and ToneAnalysisStandard.
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [TonePostWeighting] INT NULL, [ToneStandard] INT NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE HeaderTable SET TonePostWeighting=0,ToneStandard=0", connection);
                    cmd.ExecuteNonQuery();
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.27' WHERE Version='1.26'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                if (Version == new Version(1, 27))
                {
                    // The tone seek criterion starts at 1.
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ToneSeekCriterion] float NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE HeaderTable SET ToneSeekCriterion=1", connection);
                    cmd.ExecuteNonQuery();
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.28' WHERE Version='1.27'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                if (Version == new Version(1, 28))
                {
                    // Three mids are hidden by exact name. A name with no row matches nothing and
                    // changes nothing.
                    SqlCeCommand cmd = new SqlCeCommand(@"UPDATE [MidsTable] SET Visible=0 WHERE ((Name='#LAE') OR (Name='#ImpOnset') OR (Name='#ImpLvlDif'))", connection);
                    cmd.ExecuteNonQuery();

                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.29' WHERE Version='1.28'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                if (Version == new Version(1, 29))
                {
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE AutomaticMarkersTable ADD COLUMN [WeatherFileName] nvarchar(260) NULL, [WeatherDataIndex] INT NULL, [WeatherFrom] FLOAT NULL, [WeatherTo] FLOAT NULL", connection);
                    cmd.ExecuteNonQuery();
                    // Weather filter defaults: an empty file name, data index 0, and a range of 0
                    // to 100.
                    cmd = new SqlCeCommand(@"UPDATE AutomaticMarkersTable SET WeatherFileName='', WeatherDataIndex=0, WeatherFrom=0, WeatherTo=100", connection);
                    cmd.ExecuteNonQuery();

                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.30' WHERE Version='1.29'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                if (Version == new Version(1, 30))
                {
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE PropertiesTable ADD COLUMN [ConfigurationVisible] BIT NULL, [ReportBodyCommentVisible] BIT NULL, [ReportBodyComment] NTEXT NULL, [SignatureVisible] BIT NULL, [Signature] IMAGE NULL", connection);
                    cmd.ExecuteNonQuery();
                    // The report comment becomes an empty string and all three visibility flags
                    // start off. Signature and ReportImage receive no value and stay NULL.
                    cmd = new SqlCeCommand(@"UPDATE PropertiesTable SET ReportBodyComment='', ConfigurationVisible=0, ReportBodyCommentVisible=0, SignatureVisible=0", connection);
                    cmd.ExecuteNonQuery();

                    cmd = new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ShowLegend] BIT NULL, [ShowLegendSpectrum] BIT NULL, [Agc] BIT NULL, [ResultDateTimeFormat] INT NULL, [ChartsRatio] FLOAT NULL", connection);
                    cmd.ExecuteNonQuery();
                    // Existing header rows get legends off, Agc on, date format 0 and a charts
                    // ratio of 2. ReadHeader casts each of these without a NULL check.
                    cmd = new SqlCeCommand(@"UPDATE HeaderTable SET ShowLegend=0, ShowLegendSpectrum=0, Agc=1, ResultDateTimeFormat=0, ChartsRatio=2", connection);
                    cmd.ExecuteNonQuery();

                    // Jumps from 1.30 to 1.33.
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.33' WHERE Version='1.30'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 33))
                {
                    // GainLog starts at 0 for existing header rows.
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [GainLog] FLOAT NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE HeaderTable SET GainLog=0", connection);
                    cmd.ExecuteNonQuery();
                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.34' WHERE Version='1.33'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 34))
                {
                    // The noise level markers module gets MarkersTable's value columns, leaving
                    // out ID, both dates, Duration, Type and Notes. Its aBA is called once here.
                    List<string> fileMarkersColumns = GetColumns("MarkersTable",
                                                          new[]{ "ID", "StartDate", "EndDate", "Duration", "Type", "Notes" });

                    dBP.QBg fileMarkersTable = new dBP.QBg(connection, fileMarkersColumns);
                    fileMarkersTable.aBA();

                    // FileMarkersStatsTable has the same three columns as AuditStatsTable. The
                    // 1.45 step copies its rows and drops it.
                    SqlCeCommand updateCmd = new SqlCeCommand("CREATE TABLE [FileMarkersStatsTable] ([StartDate] datetime NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", connection);
                    updateCmd.ExecuteNonQuery();

                    SqlCeCommand uCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.35' WHERE Version='1.34'", connection);
                    uCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 35))
                {
                    // ReportImage stays NULL; only its visibility flag gets a value.
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE PropertiesTable ADD COLUMN [ReportImageVisible] BIT NULL, [ReportImage] IMAGE NULL", connection);
                    cmd.ExecuteNonQuery();
                    cmd = new SqlCeCommand(@"UPDATE PropertiesTable SET ReportImageVisible=0", connection);
                    cmd.ExecuteNonQuery();

                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.36' WHERE Version='1.35'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 36))
                {
                    SqlCeCommand cmd = new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [ShowHearingThreshold] BIT NULL", connection);
                    cmd.ExecuteNonQuery();
                    // The hearing threshold starts hidden.
                    cmd = new SqlCeCommand(@"UPDATE HeaderTable SET ShowHearingThreshold=0", connection);
                    cmd.ExecuteNonQuery();

                    SqlCeCommand updateCmd = new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.37' WHERE Version='1.36'", connection);
                    updateCmd.ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 37))
                {
                    // MidsValuesOnDb
                    qk8.QkX mVDTable = new qk8.QkX(connection);
                    // Pkx runs on the mids-values module whether or not the file has RTA data.
                    mVDTable.Pkx();

                    // Any column holding "min@" marks a file with RTA data. Without one, no sum
                    // columns are added anywhere.
                    string minColumn = GetColumns("MarkersTable", new[] { "DateTime" }).FirstOrDefault(x => x.Contains("min@"));
                    // The prefix is taken from MarkersTable's columns, and the first name
                    // containing "min@" decides it.
                    if (minColumn != null)
                    {
                        bk1.cBz table = new bk1.cBz(connection);
                        // Every RTA math mid stored in the file whose Dt flag is false gets a
                        // MidsValuesOnDbRow with -1, 8 and 16000.
                        foreach (MidRow mid in table.Qks().Where(x => !x.Dt && x.RtaMathOnDb))
                            mVDTable.akK(new MidsValuesOnDbRow(mid.Name, -1, 8, 16000));

                        // The prefix runs up to and including '@'. The max prefix swaps "min" for
                        // "max", so both families get Σ1..Σ3 columns.
                        string sumPrefix = minColumn.Substring(0, minColumn.IndexOf('@') + 1);
                        // A first column "Pmin@50" gives sumPrefix "Pmin@" and maxPrefix "Pmax@",
                        // so the new columns are [#Pmin@Σ1] to [#Pmin@Σ3] and [#Pmax@Σ1] to
                        // [#Pmax@Σ3]. Replace swaps every "min" in the prefix, not only the first.
                        string maxPrefix = sumPrefix.Replace("min", "max");
                        string sumColumns = $"[#{sumPrefix}Σ1] real NULL, [#{sumPrefix}Σ2] real NULL, [#{sumPrefix}Σ3] real NULL, [#{maxPrefix}Σ1] real NULL, [#{maxPrefix}Σ2] real NULL, [#{maxPrefix}Σ3] real NULL ";

                        // The four tables get the six REAL columns with one ALTER each. A failure
                        // on one table leaves the tables before it already altered.
                        List<string> sumTables = new List<string> { "AuditIntervalsTable", "FileMarkersTable", "MarkersTable", "MarkerTypeTotalsTable" };
                        foreach (string sumTable in sumTables)
                            new SqlCeCommand("ALTER TABLE " + sumTable + " ADD COLUMN " + sumColumns, connection).ExecuteNonQuery();

                        // The cache stores these columns as float while the other tables use real.
                        new SqlCeCommand("ALTER TABLE CacheTable ADD COLUMN " + sumColumns.Replace("real", "float"), connection).ExecuteNonQuery();

                        List<string> logTableNames = new List<string>();
                        // In LIKE the underscore matches any single character, so the pattern
                        // matches every table name that starts with "Log" and has at least one
                        // more character.
                        SqlCeCommand cmdGetLogTables = new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE' AND TABLE_NAME LIKE 'Log_%'", connection);
                        using (SqlCeDataReader reader = cmdGetLogTables.ExecuteReader())
                            while (reader.Read())
                                logTableNames.Add(reader[0].ToString());

                        // Log tables get the same columns with a "_dt" suffix inside each bracket,
                        // for example [#...Σ1_dt].
                        sumColumns = sumColumns.Replace("]", "_dt]");
                        foreach (string logTable in logTableNames)
                            new SqlCeCommand("ALTER TABLE " + logTable + " ADD COLUMN " + sumColumns, connection).ExecuteNonQuery();
                    }

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.38' WHERE Version='1.37'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                
                if (Version == new Version(1, 38))
                {
                    // With no RatingOptionsTable row, per stays None. Otherwise a stored
                    // RatingMarkerId of -1 becomes MarkersFeature.None and any other id becomes
                    // AllTypes. Only whether a marker type was chosen is kept, not which one.
                    var per = MarkersFeature.None;
                    SqlCeCommand select = new SqlCeCommand(@"SELECT [RatingMarkerId] FROM [RatingOptionsTable]", connection);
                    using (SqlCeDataReader reader = select.ExecuteReader())
                        if (reader.Read())
                            per = (int) reader["RatingMarkerId"] == -1 ? MarkersFeature.None : MarkersFeature.AllTypes;

                    // The new column is filled before RatingMarkerId is dropped; the value read
                    // above is already held in per.
                    new SqlCeCommand(@"ALTER TABLE RatingOptionsTable ADD COLUMN [MarkersFeature] INT NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE RatingOptionsTable SET MarkersFeature=" + (int)per, connection).ExecuteNonQuery();
                    new SqlCeCommand(@"ALTER TABLE RatingOptionsTable DROP COLUMN [RatingMarkerId]", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.39' WHERE Version='1.38'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 39))
                {
                    new SqlCeCommand(@"ALTER TABLE HeaderTable ADD COLUMN [RtaResolution] INT NULL", connection).ExecuteNonQuery();

                    bk1.cBz table = new bk1.cBz(connection);
                    MidsList mids = new MidsList(table.Qks());
                    // RTA parents come from MidsList.Parents in its order, and the first one
                    // decides: a frequency equal to 6.3 gives DataWith36Bands, anything else gives
                    // DataWith12Bands, and no RTA parent gives None.
                    List<MidRow> rtaParents = mids.Parents.Where(x => x.Type == MidType.RTA).ToList();
                    RtaResolution resolution = rtaParents.Count > 0 ? 
                        (rtaParents[0].Frequency == 6.3 ? RtaResolution.DataWith36Bands : RtaResolution.DataWith12Bands) :
                        RtaResolution.None;
                    new SqlCeCommand("UPDATE HeaderTable SET RtaResolution=" + (int)resolution, connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.40' WHERE Version='1.39'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 40))
                {
                    WQ6.KQn table = new WQ6.KQn(connection);
                    // The constant lines saved in the application's settings become the file's.
                    // With none saved, an empty array is written.
                    table.pQh(Settings.Default.ConstantLines ?? new ConstantLineRow[0]);
                    
                    // Jumps from 1.40 to 1.45.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.45' WHERE Version='1.40'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }

                if (Version == new Version(1, 45))
                {
                    // Only the first CalculatedStatsTable row is read. The 1.8 step seeded -1
                    // there. With no row at all, midOrder stays 0, which is not -1, so the copies
                    // below run with MidOrder 0.
                    int midOrder = 0;
                    SqlCeCommand cmd = new SqlCeCommand(@"SELECT [MidOrder], [AuditInterval] FROM [CalculatedStatsTable]", connection);
                    using (SqlCeDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                            midOrder = (int)reader["MidOrder"];
                    // MidOrder is read before this DROP. The new SingleMarker flag then starts at
                    // 0.
                    new SqlCeCommand(@"ALTER TABLE [CalculatedStatsTable] DROP COLUMN [MidOrder]", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"ALTER TABLE [CalculatedStatsTable] ADD COLUMN [SingleMarker] BIT NULL", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [CalculatedStatsTable] SET [SingleMarker]=0", connection).ExecuteNonQuery();

                    tkk.bkB table = new tkk.bkB(connection);
                    // ok7 is called on the distributions module before the INSERT into
                    // StatisticalDistributionsTable is prepared.
                    table.ok7();
                    // One INSERT with five typed parameters is reused for every copied row. Each
                    // loop sets all five values, so nothing carries over from the previous row,
                    // including the DBNull start date of results rows.
                    SqlCeCommand distGlobalCmd = new SqlCeCommand("INSERT INTO [StatisticalDistributionsTable] ([MidOrder], [MarkerTypeID], [StartDate], [Value], [Counter]) VALUES (@p1, @p2, @p3, @p4, @p5)", connection);
                    distGlobalCmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
                    distGlobalCmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
                    distGlobalCmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.DateTime));
                    distGlobalCmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Real));
                    distGlobalCmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Int));
                    // A MidOrder of -1 is the value seeded in the 1.8 step, and no distribution
                    // rows are written for it. The three old statistics tables are dropped either
                    // way.
                    if (midOrder != -1)
                    {
                        SqlCeCommand cmdMinuteInfo = new SqlCeCommand(@"SELECT [StartDate], [Value], [Counter] FROM [FileMarkersStatsTable]", connection);
                        using (SqlCeDataReader readerMinuteInfo = cmdMinuteInfo.ExecuteReader())
                            while (readerMinuteInfo.Read())
                            {
                                distGlobalCmd.Parameters["@p1"].Value = midOrder;
                                // The fixed marker type ids 1002 and 1001 tag distribution rows
                                // that came from the file-marker and audit statistics tables.
                                // Results statistics keep their own marker type id with no start
                                // date.
                                distGlobalCmd.Parameters["@p2"].Value = 1002;
                                distGlobalCmd.Parameters["@p3"].Value = (DateTime)readerMinuteInfo["StartDate"];
                                distGlobalCmd.Parameters["@p4"].Value = (float)readerMinuteInfo["Value"];
                                distGlobalCmd.Parameters["@p5"].Value = (int)readerMinuteInfo["Counter"];
                                distGlobalCmd.ExecuteNonQuery();
                            }
                        cmdMinuteInfo = new SqlCeCommand(@"SELECT [MarkerTypeID], [Value], [Counter] FROM [ResultsStatsTable]", connection);
                        using (SqlCeDataReader readerMinuteInfo = cmdMinuteInfo.ExecuteReader())
                            while (readerMinuteInfo.Read())
                            {
                                distGlobalCmd.Parameters["@p1"].Value = midOrder;
                                distGlobalCmd.Parameters["@p2"].Value = (int)readerMinuteInfo["MarkerTypeID"];
                                distGlobalCmd.Parameters["@p3"].Value = DBNull.Value;
                                distGlobalCmd.Parameters["@p4"].Value = (float)readerMinuteInfo["Value"];
                                distGlobalCmd.Parameters["@p5"].Value = (int)readerMinuteInfo["Counter"];
                                distGlobalCmd.ExecuteNonQuery();
                            }
                        cmdMinuteInfo = new SqlCeCommand(@"SELECT [StartDate], [Value], [Counter] FROM [AuditStatsTable]", connection);
                        using (SqlCeDataReader readerMinuteInfo = cmdMinuteInfo.ExecuteReader())
                            while (readerMinuteInfo.Read())
                            {
                                distGlobalCmd.Parameters["@p1"].Value = midOrder;
                                distGlobalCmd.Parameters["@p2"].Value = 1001;
                                distGlobalCmd.Parameters["@p3"].Value = (DateTime)readerMinuteInfo["StartDate"];
                                distGlobalCmd.Parameters["@p4"].Value = (float)readerMinuteInfo["Value"];
                                distGlobalCmd.Parameters["@p5"].Value = (int)readerMinuteInfo["Counter"];
                                distGlobalCmd.ExecuteNonQuery();
                            }
                    }
                    // The three source tables are dropped whether or not their rows were copied.
                    new SqlCeCommand(@"DROP TABLE [FileMarkersStatsTable]", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"DROP TABLE [ResultsStatsTable]", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"DROP TABLE [AuditStatsTable]", connection).ExecuteNonQuery();

                    bk1.cBz MT = new bk1.cBz(connection);
                    IList<MidRow> midList = MT.Qks();
                    // sumMids are the statistics mids that have a Father. The two flags record
                    // whether any of them is visible and whether any is a result. For example, if
                    // all are hidden but one is a result, sumVisible is false and sumStat is true,
                    // so every Stat mid is made visible and the result flags are left alone.
                    List<MidRow> sumMids = midList.Where(x => x.Stat && x.Father != null).ToList();
                    bool sumVisible = sumMids.Any(x => x.Visible);
                    bool sumStat = sumMids.Any(x => x.Result);
                    // If no statistics mid with a Father is visible, or none is a result, every
                    // statistics mid is switched on. The flags captured here also become the
                    // StatsTable defaults below.
                    if (!sumVisible || !sumStat)
                    {
                        // The loop covers every Stat mid, including those without a Father. vk4
                        // writes each one back, even when only one flag changed.
                        foreach (MidRow sumMid in midList.Where(x => x.Stat))
                        {
                            if (!sumVisible)
                                sumMid.Visible = true;
                            if (!sumStat)
                                sumMid.Result = true;
                            MT.vk4(sumMid);
                        }
                    }

                    new SqlCeCommand(@"ALTER TABLE StatsTable ADD COLUMN [SingleMarker] BIT NULL, [ShowStatsInChart] BIT NULL, [ShowStatsInResult] BIT NULL, [ShowRtaStatsInResult] BIT NULL, [FromFrequency] FLOAT NULL, [ToFrequency] FLOAT NULL", connection).ExecuteNonQuery();
                    // RTA statistics start off in results, and the frequency range starts at 6.3
                    // to 20000.
                    new SqlCeCommand(@"UPDATE [StatsTable] SET [SingleMarker]=0, [ShowStatsInChart]=" + (sumVisible ? "1" : "0") + ", [ShowStatsInResult]=" + (sumStat ? "1" : "0") + ", [ShowRtaStatsInResult]=0, [FromFrequency]=6.3, [ToFrequency]=20000.0", connection).ExecuteNonQuery();

                    // The version jumps from 1.45 to 1.48.
                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.48' WHERE Version='1.45'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                
                if (Version == new Version(1, 48))
                {
                    bk1.cBz MT = new bk1.cBz(connection);
                    IList<MidRow> mids = MT.Qks().ToList();
                    // Advances to 1.51 only for files without noise-level mids or with _sin
                    // columns. Other 1.48 files stay there and fail the compatibility check below.
                    if (mids.All(m => !m.IsNL) || mids.Any(m => m.Name.Contains("_sin")))
                    {
                        new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.51' WHERE Version='1.48'", connection).ExecuteNonQuery();
                        Version = Version.Parse((string)CommandScalar(versionCmd));
                    }
                }

                if (Version == new Version(1, 51))
                {
                    new SqlCeCommand(@"ALTER TABLE AutomaticMarkersTable ADD COLUMN [FromAzimuth] INT NULL, [ToAzimuth] INT NULL, [FromElevation] INT NULL, [ToElevation] INT NULL, [MaxDpi] FLOAT NULL", connection).ExecuteNonQuery();
                    // Existing rows get the full direction range, azimuth 0 to 359 and elevation
                    // -90 to 90, with MaxDpi 5.
                    new SqlCeCommand(@"UPDATE AutomaticMarkersTable SET FromAzimuth=0, ToAzimuth=359, FromElevation=-90, ToElevation=90, MaxDpi=5", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.52' WHERE Version='1.51'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                if (Version == new Version(1, 52))
                {
                    new SqlCeCommand(@"ALTER TABLE AutomaticMarkersTable ADD COLUMN [NlLevelMidOrder] INT NULL", connection).ExecuteNonQuery();
                    // NlLevelMidOrder starts at 0.
                    new SqlCeCommand(@"UPDATE AutomaticMarkersTable SET NlLevelMidOrder=0", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.53' WHERE Version='1.52'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
                
                if (Version == new Version(1, 53))
                {
                    // k3 is added back here as a fresh column with value 0, after the 1.7 step
                    // dropped the old one.
                    new SqlCeCommand(@"ALTER TABLE [HeaderTable] ADD COLUMN [k3] REAL NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE [HeaderTable] SET k3=0", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"ALTER TABLE [MidsTable] ADD COLUMN [k3] bit NULL", connection).ExecuteNonQuery();
                    new SqlCeCommand(@"UPDATE [MidsTable] SET k3=0", connection).ExecuteNonQuery();

                    new SqlCeCommand(@"UPDATE [InfoTable] SET Version='1.54' WHERE Version='1.53'", connection).ExecuteNonQuery();
                    Version = Version.Parse((string)CommandScalar(versionCmd));
                }
            }

            // Only major and minor are compared. A file newer than the application, or older but
            // opened read-only, gets a specific message; the connection is closed before throwing.
            if (Version != new Version(Const.iuA.Major, Const.iuA.Minor))
            {
                // Suppose the application is at 1.54. A file that reached 1.54 passes. A file at
                // 1.55 gets the upgrade-application text. A read-only file at 1.40 gets the
                // read-only text. A writable file held at 1.48 gets only the base message. The
                // connection is closed before the throw.
                connection.Close();
                string exceptionMsg = Resources.Text_ProjectNotCompatible;
                if (Version > new Version(Const.iuA.Major, Const.iuA.Minor))
                    exceptionMsg += Resources.Text_PleaseUpgradeApplication;
                else if (IsReadOnly)
                    exceptionMsg += Resources.Text_AutomaticUpgradeNotAvailableWhenReadOnly;
                throw new InvalidOperationException(exceptionMsg);
            }

            // Header must be read before DtConv, which takes its interval, and DtConv before
            // CreateLogTables.
            Header = ReadHeader();

            // infoModule must exist before ReadProperties, which calls it. In the same way,
            // midsModule must exist before ReadMids.
            infoModule = new rkb.SkG(connection);
            Properties = ReadProperties();
            DtConv = new Emb.UmG(Header.Interval);

            midsModule = new bk1.cBz(connection);
            MidsList = new MidsList(ReadMids());

            // Uses MidsList and DtConv, both assigned just above.
            CreateLogTables();

            // The table modules get the child mid names as their value columns. The column lists
            // passed to the marker-related modules must match this order.
            List<string> columnNames = MidsList.Children.Select(mid => mid.Name).ToList();
            markerTypesModule = new MBE.yBD(connection);                     // MarkerTypes
            // The markerTypeTotals, markers, cache, rating markers and noise-level marker modules
            // all get the same columnNames list. The remaining modules take only the connection.
            markerTypeTotalsModule = new GB9.wBV(connection, columnNames);
            markersModule = new XBU.zBF(connection, columnNames);
            cacheModule = new rQk.uQB(connection, columnNames);              // Cache
            audioModule = new CQK.IQx(connection);                           // Audio
            statsModule = new lkl.tkC(connection);                           // Stats
            distributionsModule = new tkk.bkB(connection);                   // StatisticalDistributions
            calculatedStatsModule = new HQJ.mQl(connection);                 // CalculatedStats
            periodSettingsModule = new pBS.QBs(connection);                  // PeriodSettings
            resultsAuditsModule = new OBi.CBO(connection);                   // ResultsAudits
            ratingPenaltyModule = new kk2.Ikq(connection);                   // RatingPenalty
            ratingImpulseModule = new rka.zkM(connection);                   // RatingImpulsePenaltyAndMarkerSelection
            ratingPeriodsModule = new fkj.dky(connection);                   // RatingPeriodsTable
            ratingMarkersModule = new mQW.rQb(connection, columnNames);      // RatingMarkers
            ratingOptionsModule = new bQq.FQf(connection);                   // RatingOptions
            automaticMarkersModule = new wQy.BQr(connection);                // AutomaticMarkers
            noiseLevelMarkersModule = new dBP.QBg(connection, columnNames);  // Automatic Noise Level Markers
            midsValuesModule = new qk8.QkX(connection);                      // MidsValuesOnDb
            constantLinesModule = new WQ6.KQn(connection);                   // ConstantLines
        }
        #endregion

        #region Markers conversion

        /// <summary>
        /// Checks whether the markers need a recalculation.
        /// </summary>
        /// <param name="markerRows"></param>
        /// <param name="markerTypes"></param>
        /// <returns>bool indicating the need of a recalculation:
        /// Conversion flag was set if markers overlap or if markers that overlapped will be on different excluded state</returns>
        private static bool MarkersNeedConversion(List<MarkerRow> markerRows, Dictionary<int, MarkerTypeRow> markerTypes)
        {
            // First check: two markers of the same type touch or overlap when, in StartDate order,
            // the end of one is on or after the start of the next.
            foreach (var type in markerTypes.Values)
            {
                // Markers of one type keep the StartDate order of the input list. Markers of type
                // 1 at 10:00–10:05 and 10:05–10:10 return true, because the first end equals the
                // next start. A type with no markers or one marker skips the loop.
                var markers = markerRows.Where(m => m.TypeId == type.ID).ToList();
                for (int k = 0; k < markers.Count - 1; k++)
                {
                    if (markers[k].EndDate >= markers[k + 1].StartDate)
                        return true;
                }
            }

            // check for markers overlapping with different exclude state
            int j = 0, i = 0;
            // The split reads each marker's Type, so every marker must have Type set. The 1.10
            // step sets it right after building each row.
            var included = markerRows.Where(m => !m.Type.Exclude).ToList();
            var excluded = markerRows.Where(m => m.Type.Exclude).ToList();
            // Two-pointer walk over the included and excluded markers, both in StartDate order.
            // Equal endpoints count as overlap. Two empty lists give false.
            while (j < included.Count && i < excluded.Count)
            {
                // Whichever interval ends first is passed over. With included 10:00–10:05 and
                // excluded 10:06–10:07, j moves past the only included marker and the loop ends
                // with false. With excluded 10:04–10:07 instead, the else branch is reached and
                // the method returns true.
                if (included[j].EndDate < excluded[i].StartDate)
                    j++;
                else if (included[j].StartDate > excluded[i].EndDate)
                    i++;
                else
                    return true;
            }

            // Reached when no pair of the same type touches and no included marker meets an
            // excluded one.
            return false;
        }
        #endregion

        #region Info
        /// <summary>
        /// Clears the flag set by the 1.10 step once the markers have been converted.
        /// </summary>
        internal void DoCleanUpUnnecessaryConversion()
        {
            // Clears the flag on every header row. The Header property keeps the value it was read
            // with, and the change shows there only on the next open.
            new SqlCeCommand(@"UPDATE HeaderTable SET ConversionRequired=0", connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Gets the column names of a DB table, leaving out the specified columns.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="optionsLikeNot"></param>
        /// <returns>Collection of column names. If there are no columns an empty collection is returned.</returns>
        private List<string> GetColumns(string tableName, IEnumerable<string> optionsLikeNot = null)
        {
            lock (syncRoot)
            {
                SqlCeCommand cmd = new SqlCeCommand { Connection = connection };
                // For MarkersTable with exclusions ID and Type, the query becomes "... WHERE
                // (TABLE_NAME = @table) AND (COLUMN_NAME <> @c0) AND (COLUMN_NAME <> @c1)". A null
                // entry in the exclusions is compared with an empty string and so excludes
                // nothing.
                string selectedColumns = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.Columns WHERE (TABLE_NAME = @table) ";
                // Table name and excluded column names are bound as parameters. A null name
                // matches no table and so gives an empty list.
                cmd.Parameters.Add(new SqlCeParameter("@table", SqlDbType.NVarChar)).Value = tableName ?? string.Empty;

                if (optionsLikeNot != null)
                {
                    int index = 0;
                    foreach (string option in optionsLikeNot)
                    {
                        selectedColumns += "AND (COLUMN_NAME <> @c" + index + ") ";
                        cmd.Parameters.Add(new SqlCeParameter("@c" + index, SqlDbType.NVarChar)).Value = option ?? string.Empty;
                        index++;
                    }
                }

                cmd.CommandText = selectedColumns;
                var selectedCols = new List<string>();
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        selectedCols.Add(reader[0].ToString());
                    
                // An unknown table gives an empty list.
                return selectedCols;
            }
        }

        private object CommandScalar(SqlCeCommand cmd)
        {
            lock (syncRoot)
            {
                // ExecuteScalar returns the first column of the first row, and null when there is
                // no row, so an empty InfoTable also reaches Version.Parse as null.
                object ret = cmd.ExecuteScalar();
                // DBNull is mapped to null. A missing version then makes Version.Parse throw.
                return ret is DBNull ? null : ret;
            }
        }
        #endregion
        
        #region Header
        internal void Close()
        {
            // The connection is assigned in the constructor, so it is null only if construction
            // never got that far.
            if (connection is null)
                return;

            // Taking the lock makes Close wait for any locked read in progress. Readers handed out
            // by vZxr, qZxy and DZxj are consumed outside that lock.
            lock (syncRoot)
                connection.Close();
        }
        
        private PropertiesRow ReadProperties()
        {
            lock (syncRoot)
                return infoModule.IkL();
        }

        internal void PutReportProperties(PropertiesRow properties)
        {
            // Writes go straight to the module without the lock, as in all setters here.
            infoModule.PkT(properties);
        }

        private HeaderRow ReadHeader()
        {
            // Every column named here is added or kept by the upgrade chain, so the query matches
            // the schema only at the current version, which the constructor has already checked.
            // Values are read by name, so the order of the list does not matter.
            SqlCeCommand cmd = new SqlCeCommand("SELECT [DeviceType], [DeviceSN], [DeviceFirmware], [Interval], [HasSpectral], [SpectralLayout], [ShowAudio], [k1], [k2], [k3], [Properties], [Data], [YAuto], [YManualMin], [YManualMax], [RtaAuto], [RtaManualMin], [RtaManualMax], [ConversionRequired], [ShowNotes], [NotesWidth], [ShowTones], [ShowHearingThreshold], [RtaPrefix], [RtaWeighting], [RtaResolution], [TonePostWeighting], [ToneStandard], [ToneSeekCriterion], [ShowLegend], [ShowLegendSpectrum], [Agc], [GainLog], [ResultDateTimeFormat], [ChartsRatio] FROM [HeaderTable]", connection);
            lock (syncRoot)
            {
                using (SqlCeDataReader readerHeader = cmd.ExecuteReader())
                    if (readerHeader.Read())
                    {
                        // Each value is cast directly from the reader, so a NULL in any column
                        // except ShowTones throws InvalidCastException. These casts rely on the
                        // upgrade steps having filled the added columns for existing rows.
                        string       deviceType     = (string)readerHeader["DeviceType"];
                        string       deviceSn       = (string)readerHeader["DeviceSN"];
                        Version      deviceFw       = Version.Parse((string)readerHeader["DeviceFirmware"]);
                        // Interval is stored as a tick count; 10,000,000 ticks make one second.
                        TimeSpan     interval       = new TimeSpan((long)readerHeader["Interval"]);
                        bool         hasSpectral    = (bool)readerHeader["HasSpectral"];
                        SpectralLayout spectralLayout = (SpectralLayout)readerHeader["SpectralLayout"];
                        bool         showAudio      = (bool)readerHeader["ShowAudio"];
                        float        k1             = (float)readerHeader["k1"];
                        float        k2             = (float)readerHeader["k2"];
                        float        k3             = (float)readerHeader["k3"];
                        string       properties     = (string)readerHeader["Properties"];
                        bool         yAuto          = (bool)readerHeader["YAuto"];
                        double       yManualMin     = (double)readerHeader["YManualMin"];
                        double       yManualMax     = (double)readerHeader["YManualMax"];
                        bool         rtaAuto        = (bool)readerHeader["RtaAuto"];
                        double       rtaManualMin   = (double)readerHeader["RtaManualMin"];
                        double       rtaManualMax   = (double)readerHeader["RtaManualMax"];
                        bool         conversion     = (bool)readerHeader["ConversionRequired"];
                        bool         showNotes      = (bool)readerHeader["ShowNotes"];
                        double       notesWidth     = (double)readerHeader["NotesWidth"];
                        PureToneMethod? showPureTone  = readerHeader["ShowTones"] is not DBNull ? (PureToneMethod?)(int)readerHeader["ShowTones"] : null;
                        bool         showHearing    = (bool)readerHeader["ShowHearingThreshold"];
                        int          prefix         = (int)readerHeader["RtaPrefix"];
                        int          weighting      = (int)readerHeader["RtaWeighting"];
                        RtaResolution resolution    = (RtaResolution)readerHeader["RtaResolution"];
                        FftPostWeighting postWeighting = (FftPostWeighting)readerHeader["TonePostWeighting"];
                        ToneAnalysisStandard standard = (ToneAnalysisStandard)readerHeader["ToneStandard"];
                        double toneSeekCriterion   = (double)readerHeader["ToneSeekCriterion"];
                        bool showLegend         = (bool)readerHeader["ShowLegend"];
                        bool showLegendSpectrum = (bool)readerHeader["ShowLegendSpectrum"];
                        bool agc                = (bool)readerHeader["Agc"];
                        double GainLog             = (double)readerHeader["GainLog"];
                        ResultDateTimeFormat resultDateTimeFormat  = (ResultDateTimeFormat)readerHeader["ResultDateTimeFormat"];
                        double chartsRatio          = (double)readerHeader["ChartsRatio"];
                        
                        try
                        {
                            byte[] encodeLookupData = (byte[])readerHeader["Data"];
                            using var br            = new BinaryReader(new MemoryStream(encodeLookupData));
                            // Reads the Data blob. Any failure in reading or checking it,
                            // including an old-style check, closes the connection and reports that
                            // no valid license was found.
                            var license             = pE3.FE9.VEC(br, encodeLookupData.Length); // Parse and check project expiration
                            if (license is null)
                                throw new Exception(Resources.Error_NoValidLicenseFound);

                            // Licenses whose IEV contains "DX" return without the day range check.
                            if (license.IEV is not null &&
                                license.IEV.Contains("DX")) //this is to keep old style licenses working with existing ldb+wav files
                                return new HeaderRow(deviceType, deviceSn, deviceFw, interval, hasSpectral, spectralLayout, showAudio, k1, k2, k3, properties, yAuto, yManualMin, yManualMax, rtaAuto, rtaManualMin, rtaManualMax, conversion, showNotes, notesWidth, showPureTone, showHearing, prefix, weighting, resolution, postWeighting, standard, toneSeekCriterion, showLegend, showLegendSpectrum, agc, GainLog, resultDateTimeFormat, chartsRatio);

                            // Accepted values are 1 through 370 inclusive.
                            if (license.DEk <= 0 || license.DEk > 370)
                                throw new Exception(Resources.Error_NoValidLicenseFound);
                        }
                        catch (Exception)
                        {
                            connection.Close();
                            throw new Exception(Resources.Error_NoValidLicenseFound);
                        }

                        // Reached after the Data check passes. The header is built from the values
                        // read before the check.
                        return new HeaderRow(deviceType, deviceSn, deviceFw, interval, hasSpectral, spectralLayout, showAudio, k1, k2, k3, properties, yAuto, yManualMin, yManualMax, rtaAuto, rtaManualMin, rtaManualMax, conversion, showNotes, notesWidth, showPureTone, showHearing, prefix, weighting, resolution, postWeighting, standard, toneSeekCriterion, showLegend, showLegendSpectrum, agc, GainLog, resultDateTimeFormat, chartsRatio);
                    }
                // Returns null when HeaderTable has no row, and then the DtConv construction after
                // it fails.
                return null;
            }
        }

        /// <summary>
        /// Just the data field.
        /// </summary>
        /// <returns></returns>
        internal byte[] GetHeaderData()
        {
            lock (syncRoot)
            {
                // Only the first row's Data is returned, with no check, and null when the table
                // has no row.
                SqlCeCommand cmd = new SqlCeCommand("SELECT [Data] FROM [HeaderTable]", connection);

                using SqlCeDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                    return (byte[])reader["Data"];

                return null;
            }
        }
        #endregion

        #region Logs
        /// <summary>
        /// Needs MidsList and DtConv to be set first, because the SQL is built from the parent mids
        /// at construction time. Mids added later are not in these commands.
        /// </summary>
        private void CreateLogTables()
        {
            logTables = new Dictionary<Resolution, LogTable>();
            // One pair of prepared commands is built per resolution DtConv offers. GetLogTable, vZxr and
            // DZxj throw KeyNotFoundException for any other resolution.
            foreach (var resolution in DtConv.umW())
            {
                // Hm1.Xjz.Mmi gives the name of the table for this resolution. The counters lookup
                // and both commands use that name.
                string tableName = Hm1.Xjz.Mmi(resolution);

                // CountersTable is looked up by that table name. Only the first matching row is
                // read.
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT [MinDate], [MaxDate], [Count] FROM [CountersTable] WHERE TableName=@TableName", connection);
                cmd.Parameters.Add(new SqlCeParameter("@TableName", SqlDbType.NVarChar)).Value = tableName;

                // With no CountersTable row the table is reported as spanning MinValue..MaxValue
                // with a count of zero.
                DateTime minDate = DateTime.MinValue;
                DateTime maxDate = DateTime.MaxValue;
                int count = 0;
                lock (syncRoot)
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            minDate = (DateTime)reader["MinDate"];
                            maxDate = (DateTime)reader["MaxDate"];
                            count = (int)reader["Count"];
                        }

                // Column order is DateTime followed by the parents in MidsList.Parents order. QueryTimeHistory
                // reads value i from column i+1, so this order must stay in step with that loop.
                string sql = "SELECT DateTime";
                // Parents LAeq and LAFmax give "SELECT DateTime, [LAeq], [LAFmax] FROM [table]
                // WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate ORDER BY [DateTime]". Both
                // ends of the range are inclusive.
                foreach (MidRow mid in MidsList.Parents)
                    sql += ", [" + mid.Name + "]";
                sql += " FROM [" + tableName + "] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate ORDER BY [DateTime]";
                SqlCeCommand logCmd = new SqlCeCommand(sql, connection);
                // The parameters are declared without values; vZxr fills them on each call.
                logCmd.Parameters.Add(new SqlCeParameter("@startDate", SqlDbType.DateTime));
                logCmd.Parameters.Add(new SqlCeParameter("@endDate", SqlDbType.DateTime));

                // Get and cache the group log command
                sql = "SELECT ";
                foreach (MidRow mid in MidsList.Parents)
                {
                    string colName = mid.Name;
                    // Each parent column gets one aggregate expression, in MidsList.Parents order.
                    // Readers of the grouped command rely on that column order.
                    switch (mid.Roc())
                    {
                        // Max, Gliding and Inst parents take the maximum over the range, converted
                        // to float like every expression here.
                        case IFN.pFU.Max:
                        case IFN.pFU.Gliding:
                        case IFN.pFU.Inst:
                            sql += "CONVERT(float, MAX([" + colName + "])), ";
                            break;
                        case IFN.pFU.Min:
                            // Min parents take the minimum over the range.
                            sql += "CONVERT(float, MIN([" + colName + "])), ";
                            break;
                        // With a value of 60 at @startDate, 70 at @endDate and both end weights at
                        // 1, the sum is 10^6 + 10^7 = 11,000,000. COUNT(*) is 2, so the divisor is
                        // 0 times @middleWeight plus 2, which is 2. The result is
                        // 10·log10(5,500,000), about 67.4.
                        case IFN.pFU.Eq:
                        case IFN.pFU.Tmp:
                            // Energy average weighted per row. Rows at exactly @startDate or
                            // @endDate get their own weight and every other row gets
                            // @middleWeight. The divisor assumes both boundary rows exist: with 5
                            // rows and weights 0.5/1/0.5 it is 3*1+0.5+0.5=4. If a boundary row is
                            // missing, the divisor no longer matches the weights summed.
                            sql += "1e1*LOG10(SUM(CASE DateTime WHEN @startDate THEN POWER(1e1, CONVERT(float, [" + colName + "])/1e1) * @startWeight WHEN @endDate THEN POWER(1e1, CONVERT(float, [" + colName + "])/1e1) * @endWeight ELSE POWER(1e1, CONVERT(float, [" + colName + "])/1e1) * @middleWeight END )/((COUNT(*)-2)*@middleWeight + @startWeight + @endWeight)), ";
                            break;
                        // The same two rows averaged give (60 + 70) / 2 = 65.
                        case IFN.pFU.Avg:
                            // Arithmetic mean with the same boundary weighting and the same
                            // divisor as the energy case, but on raw values instead of 10^(L/10).
                            sql += "SUM(CASE DateTime WHEN @startDate THEN CONVERT(float, [" + colName + "]) * @startWeight WHEN @endDate THEN CONVERT(float, [" + colName + "]) * @endWeight ELSE CONVERT(float, [" + colName + "]) * @middleWeight END )/((COUNT(*)-2)*@middleWeight + @startWeight + @endWeight), ";
                            break;
                        case IFN.pFU.CircAvg:
                            // CircAvg parents, like any kind not listed, fall back to the maximum.
                            sql += "CONVERT(float, MAX([" + colName + "])), ";
                            break;
                        default:
                            sql += "CONVERT(float, MAX([" + colName + "])), ";
                            break;
                    }
                }
                // TrimEnd() comes before TrimEnd(',') because each expression ends with ", ".
                // Trimming only the comma would leave the trailing space before it in place.
                sql = sql.TrimEnd().TrimEnd(',') + " FROM [" + tableName + "] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate";
                SqlCeCommand grpLogCmd = new SqlCeCommand(sql, connection);
                // DZxj gives all five parameters their values on every call; the three weights are
                // bound as floats.
                grpLogCmd.Parameters.Add(new SqlCeParameter("@startDate", SqlDbType.DateTime));
                grpLogCmd.Parameters.Add(new SqlCeParameter("@endDate", SqlDbType.DateTime));
                grpLogCmd.Parameters.Add(new SqlCeParameter("@startWeight", SqlDbType.Float));
                grpLogCmd.Parameters.Add(new SqlCeParameter("@middleWeight", SqlDbType.Float));
                grpLogCmd.Parameters.Add(new SqlCeParameter("@endWeight", SqlDbType.Float));

                // If DtConv lists a resolution twice, Dictionary.Add throws ArgumentException.
                logTables.Add(resolution, new LogTable(minDate, maxDate, count, logCmd, grpLogCmd));
            }
        }

        internal LogTable GetLogTable(Resolution resolution)
        {
            return logTables[resolution];
        }

        internal List<LogDataRow> QueryTimeHistory(DateTime startDate, DateTime endDate, Resolution resolution)
        {
            // The reader is not disposed if a cast throws. Closing it at the end releases the
            // connection for the next reader.
            IDataReader reader = vZxr(startDate, endDate, resolution);
            var retVal = new List<LogDataRow>();
            // Value i comes from reader column i+1, after DateTime. With parents LAeq and LAFmax,
            // a row (t, 61.2, NULL) becomes a LogDataRow for t with the values 61.2 and null.
            int parentCount = MidsList.Parents.Count;

            while (reader.Read())
            {
                List<float?> newValues = new List<float?>();
                for (int i = 0; i < parentCount; i++)
                    newValues.Add(reader[i + 1] is DBNull ? null : (float?)reader[i + 1]);

                // DateTime is read by name and the values by position.
                retVal.Add(new LogDataRow((DateTime)reader["DateTime"], newValues));
            }

            reader.Close();
            return retVal;
        }

        /// <summary>
        /// The lock covers only execution. The returned reader is consumed outside it, and the
        /// cached command's parameters can be overwritten by another caller.
        /// </summary>
        public IDataReader vZxr(DateTime startDate, DateTime endDate, Resolution resolution)
        {
            lock (syncRoot)
            {
                // The cached command is fetched from logTables on each call, and its two date
                // parameters are overwritten before it runs.
                SqlCeCommand cmd = logTables[resolution].cIl();
                cmd.Parameters["@startDate"].Value = startDate;
                cmd.Parameters["@endDate"].Value = endDate;
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Always reads the Raw table and builds a new command on each call, so the cached commands
        /// are never touched. Both dates are inclusive, and rows come back in DateTime order.
        /// </summary>
        public IDataReader qZxy(string middle, DateTime startDate, DateTime endDate)
        {
            lock (syncRoot)
            {
                // The middle argument is inserted into the SQL as-is, so it must already be
                // bracketed column expressions, such as the output of vZxm.
                SqlCeCommand cmd = new SqlCeCommand($"SELECT [DateTime], {middle} FROM [{Hm1.Xjz.Mmi(Resolution.Raw)}] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate ORDER BY [DateTime]", connection)
                {
                    Parameters =
                    {
                        new SqlCeParameter("@startDate", SqlDbType.DateTime),
                        new SqlCeParameter("@endDate", SqlDbType.DateTime)
                    }
                };
                cmd.Parameters["@startDate"].Value = startDate;
                cmd.Parameters["@endDate"].Value = endDate;

                return cmd.ExecuteReader();
            }
        }

        public IDataReader DZxj(DateTime startDate, DateTime endDate, double startWeight, double middleWeight, double endWeight, Resolution resolution)
        {
            lock (syncRoot)
            {
                // The cached grouped command for the resolution gets both dates and all three
                // weights. Its reader returns one row with one aggregate per parent, in
                // MidsList.Parents order.
                SqlCeCommand cmd = logTables[resolution].bId();
                cmd.Parameters["@startDate"].Value = startDate;
                cmd.Parameters["@endDate"].Value = endDate;
                cmd.Parameters["@startWeight"].Value = startWeight;
                cmd.Parameters["@middleWeight"].Value = middleWeight;
                cmd.Parameters["@endWeight"].Value = endWeight;
                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Returns a SQL expression for one mid's value, suitable as the middle part of qZxy's
        /// SELECT. A mid that is not math, or an RTA math mid already stored in the file, is read
        /// from its own column. Other RTA math mids become an energy sum, impulse mids read their
        /// Father column, and the rest become a rounded difference.
        /// </summary>
        public string vZxm(MidRow mid, int startDate, int endDate)
        {
            // Check whether this is a (non-standard) math column or not
            if (!mid.Math || mid.RtaMathOnDb)
                return "[" + mid.Name + "]";

            // Since this is a math column, calculate it from its formula items
            if (mid.Type == MidType.RTA)
            {
                // Two bands X and Y with factors 1.5 and -2 give
                // "CONVERT(real,ROUND(1e1*LOG10(POWER(1e1,CONVERT(float,([X]+1.5)/1e1))+POWER(1e1,CONVERT(float,([Y]-2)/1e1))),1))".
                // The integer start and end arguments reach only Const.EuP.
                string retVal = "CONVERT(real,ROUND(1e1*LOG10(";
                foreach (MidRow fItem in mid.FormulaItems)
                {
                    // Each band gets a correction for the date range and its frequency. The sign
                    // is written explicitly so that "[band]+1.5" or "[band]-2" forms valid SQL.
                    float factorA = Const.EuP(startDate, endDate, fItem.Frequency);
                    // A factor of 0 prints as "+0". InvariantCulture keeps the decimal separator a
                    // dot inside the SQL.
                    string factor = (factorA >= 0 ? "+" : string.Empty) + factorA.ToString(CultureInfo.InvariantCulture);
                    retVal += "POWER(1e1,CONVERT(float,([" + fItem.Name + "]" + factor + ")/1e1))+";
                }

                retVal = retVal.TrimEnd('+');
                // The sum is rounded to one decimal and converted to real to match the stored
                // columns.
                retVal += "),1))";
                return retVal;
            }

            if (mid.Impulse)
                return "[" + mid.Father + "]";   // e.g. ImpOnset is from ImpOnset_dt ; ImpLvlDif is from ImpLvlDif_dt

            // A Father of "A-B" becomes [A]-[B]. Names that contain '-' themselves would be split
            // the same way.
            return "CONVERT(real, ROUND([" + mid.Father.Replace("-", "]-[") + "],1))";
        }

        public Tuple<float, float> QZxE(DateTime startDate, DateTime endDate, float maxPenalty, Resolution resolution)
        {
            // The column names are fixed: the query reads ImpOnset_dt and ImpLvlDif_dt from rows
            // whose ImpPen_max_dt equals maxPenalty, comparing REAL values for exact equality.
            SqlCeCommand cmd =
                new SqlCeCommand(string.Format(
                                     @"SELECT [{0}_dt], [{1}_dt] FROM [{2}] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate AND [{3}_dt]=@maxPen",
                                     "ImpOnset", "ImpLvlDif", Hm1.Xjz.Mmi(resolution), "ImpPen_max"), connection);
            cmd.Parameters.Add(new SqlCeParameter("@startDate", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlCeParameter("@endDate", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlCeParameter("@maxPen", SqlDbType.Real));
            cmd.Parameters["@startDate"].Value = startDate;
            cmd.Parameters["@endDate"].Value = endDate;
            cmd.Parameters["@maxPen"].Value = maxPenalty;

            // The first row the reader returns ends the method, and the using block disposes the
            // reader on that return. With no matching row, the result is (0, 0).
            lock (syncRoot)
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        return new Tuple<float,float>((float)reader[0], (float)reader[1]);

            return new Tuple<float,float>(0, 0);
        }
        #endregion

        #region Audio
        internal IList<AudioRow> GetAudios()
        {
            lock (syncRoot)
                return audioModule.hQA();
        }

        internal void SetIsShowAudio(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowAudio]=@p1", connection);
            // The bool is sent as a Real parameter into the ShowAudio column.
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Real)).Value = value;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Mids
        private IEnumerable<MidRow> ReadMids()
        {
            // Reads mids through the module's yk0, whereas the upgrade chain reads rows through
            // Qks.
            lock (syncRoot) return midsModule.yk0();
        }

        internal void SaveMid(MidRow midRow)
        {
            // Written without the lock. MidsList and the cached log commands keep the mids as they
            // were read at open.
            midsModule.kkp(midRow);
        }
        #endregion

        #region Stats (no multi-thread protect)
        internal void SetK(float k1, float k2, float k3)
        {
            // There is no WHERE clause, so every HeaderTable row is updated. ReadHeader reads k1
            // to k3 back as floats, which matches the Real parameters.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [k1]=@p1, [k2]=@p2, [k3]=@p3", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Real)).Value = k1;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Real)).Value = k2;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Real)).Value = k3;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Chart range
        /// <summary>
        /// Like every header setter here, this updates all HeaderTable rows and leaves the Header
        /// property as it was read when the file was opened.
        /// </summary>
        internal void SetGraphSettings(bool autoRange, double manualYMin, double manualYMax, bool rtaAutoRange, double rtaManualYMin, double rtaManualYMax)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [YAuto]=@p1, [YManualMin]=@p2, [YManualMax]=@p3, [RtaAuto]=@p4, [RtaManualMin]=@p5, [RtaManualMax]=@p6", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = autoRange;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Float)).Value = manualYMin;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value = manualYMax;
            cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value = rtaAutoRange;
            cmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float)).Value = rtaManualYMin;
            cmd.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Float)).Value = rtaManualYMax;
            cmd.ExecuteNonQuery();
        }

        internal void SetSpectralLayout(SpectralLayout value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [SpectralLayout]=@p1", connection);
            // The enum is passed as the value of an Int parameter, and ReadHeader casts the stored
            // int back to SpectralLayout.
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = value;
            cmd.ExecuteNonQuery();
        }

        internal void SetShowNotes(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowNotes]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = value;
            cmd.ExecuteNonQuery();
        }

        internal void SetNotesWidth(double value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [NotesWidth]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Float)).Value = value;
            cmd.ExecuteNonQuery();
        }

        internal void SetShowTones(PureToneMethod? value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowTones]=@p1", connection);
            // A null method is stored as DBNull, which ReadHeader reads back as null.
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = value ?? (object)DBNull.Value;
            cmd.ExecuteNonQuery();
        }

        internal void SetShowHearingThreshold(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowHearingThreshold]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = value;
            cmd.ExecuteNonQuery();
        }

        public void g7T(int prefix, int weighting)
        {
            // Writes the two values that ReadHeader passes to HeaderRow as prefix and weighting.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [RtaPrefix]=@p1, [RtaWeighting]=@p2", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = prefix;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value = weighting;
            cmd.ExecuteNonQuery();
        }

        public void p7L(RtaResolution resolution)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [RtaResolution]=@p1", connection);
            // Writes the same column that the 1.39 step filled from the RTA parents' frequency.
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = resolution;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region MidsValuesOnDb

        internal IList<MidsValuesOnDbRow> GetMidsValuesOnDb()
        {
            // Reads run under the lock; UpdateMidsValuesOnDb writes through the module without it.
            lock (syncRoot)
                return midsValuesModule.nkg();
        }

        internal void UpdateMidsValuesOnDb(IList<MidsValuesOnDbRow> midsMinMaxValues)
        {
            midsValuesModule.ekP(midsMinMaxValues);
        }
        #endregion

        #region Generic update
        internal void ExecuteNonQuery(string optionsClause, DateTime date, List<float?> values)
        {
            // Values 1.5 and null with a clause such as "UPDATE [T] SET [A]=@p0, [B]=@p1 WHERE
            // [DateTime]=@dt" bind @p0 to 1.5, @p1 to DBNull and @dt to the date.
            SqlCeCommand cmd = new SqlCeCommand(optionsClause, connection);
            for (int i = 0; i < values.Count; i++)
            {
                // Parameters are numbered @p0..@pN-1 in list order, with @dt for the date. The SQL
                // passed in must use exactly these names.
                cmd.Parameters.Add(new SqlCeParameter("@p" + i, SqlDbType.Real)).Value = values[i] ?? (object)DBNull.Value;
            }
            cmd.Parameters.Add(new SqlCeParameter("@dt", SqlDbType.DateTime)).Value = date;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Markers
        internal IList<MarkerRow> GetMarkers()
        {
            // Marker reads run under the lock. The add, edit, delete and update calls below pass
            // straight to the module without it.
            lock (syncRoot) return markersModule.zBI();
        }

        internal void AddMarker(DateTime startDate, DateTime endDate, TimeSpan duration, int markerType, string name, List<float?> values)
        {
            markersModule.SBu(startDate, endDate, duration, markerType, name, values);
        }
        
        internal void EditMarker(int id, DateTime startDate, DateTime endDate, TimeSpan duration, int markerType, string name, List<float?> values)
        {
            markersModule.SBf(id, startDate, endDate, duration, markerType, name, values);
        }

        internal void DeleteMarker(int id)
        {
            markersModule.aBq(id);
        }

        internal void UpdateMarkers(List<MarkerRow> rows)
        {
            markersModule.wB2(rows);
        }
        #endregion

        #region MarkerTypes
        internal IList<MarkerTypeRow> GetMarkerTypes()
        {
            lock (syncRoot)
                return markerTypesModule.nB7();
        }

        internal void UpdateMarkerTypes(int id, string name, bool exclude, int order)
        {
            markerTypesModule.wBk(id, name, exclude, order);
        }
        #endregion

        #region Marker Type Totals
        internal IList<MarkerTypeTotalRow> GetMarkerTypeTotals()
        {
            lock (syncRoot)
                return markerTypeTotalsModule.FBJ();
        }

        internal void AddMarkerTypeTotal(int markerTypeId, TimeSpan totalDuration, bool excluded, List<float?> values)
        {
            markerTypeTotalsModule.jB5(markerTypeId, totalDuration, excluded, values);
        }

        internal void EditMarkerTypeTotal(int markerTypeId, TimeSpan totalDuration, bool excluded, List<float?> values)
        {
            markerTypeTotalsModule.SBY(markerTypeId, totalDuration, excluded, values);
        }

        internal void SetMarkerTypeTotalsShowDuration(int markerTypeId, bool excluded)
        {
            markerTypeTotalsModule.NBC(markerTypeId, excluded);
        }

        internal void DeleteMarkerTypeTotal(int id)
        {
            markerTypeTotalsModule.TBl(id);
        }
        #endregion

        #region Interface for XLDB Merge Calculation

        public List<Tuple<float, int>> UZxD(string colName, DateTime startDate, DateTime endDate)
        {
            // The start is exclusive and the end inclusive, unlike the log reads. Grouping by
            // value gives each distinct value with its count; NULLs are left out.
            SqlCeCommand cmd = new SqlCeCommand(string.Format("SELECT Min({0}), Count({0}) FROM [{1}] WHERE [DateTime]>@startDate AND [DateTime]<=@endDate AND {0} IS NOT NULL GROUP BY {0}", colName, Hm1.Xjz.Mmi(Resolution.Raw)), connection);
            cmd.Parameters.Add(new SqlCeParameter("@startDate", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlCeParameter("@endDate", SqlDbType.DateTime));
            cmd.Parameters["@startDate"].Value = startDate;
            cmd.Parameters["@endDate"].Value = endDate;
            var retVal = new List<Tuple<float, int>>();
            
            lock (syncRoot)
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        retVal.Add(new Tuple<float, int>((float)reader[0], (int)reader[1]));
            return retVal;
        }
        #endregion

        #region Stats
        internal StatsRow GetStats()
        {
            lock (syncRoot)
                return statsModule.ckt();
        }

        internal void UpdateStats(StatsRow stats)
        {
            statsModule.ykd(stats);
        }
        #endregion
        #region StatisticalDistributions
        
        internal IDataReader GetStatisticalDistributions()
        {
            // Returns a reader created under the lock, which the caller consumes after the lock is
            // released, as with vZxr.
            lock (syncRoot)
                return distributionsModule.UkV();
        }

        internal void SaveStatisticalDistributions(IEnumerable<StatisticalDistribution> stats)
        {
            distributionsModule.mkR(stats);
        }

        internal void ClearStatisticalDistributions()
        {
            distributionsModule.Rk9();
        }

        internal void RemoveStatisticalDistributions(List<MidRow> mids)
        {
            distributionsModule.Yk3(mids);
        }
        #endregion
        #region CalculatedStats

        internal CalculatedStatsRow GetCalculatedStats()
        {
            lock (syncRoot)
                return calculatedStatsModule.NQt();
        }

        internal void UpdateCalculatedStats(CalculatedStatsRow stats)
        {
            calculatedStatsModule.HQd(stats);
        }
        #endregion
        
        #region PeriodSettings
        internal IEnumerable<PeriodDefinition> GetPeriodDefinitions()
        {
            lock (syncRoot)
                return periodSettingsModule.BBx();
        }

        internal void PutPeriodDefinitions(IEnumerable<PeriodDefinition> rows)
        {
            periodSettingsModule.MB8(rows);
        }
        #endregion

        #region ResultsAudits
        internal bool O79()
        {
            lock (syncRoot)
                return resultsAuditsModule.bB4();
        }

        internal void J73(bool results)
        {
            resultsAuditsModule.iBp(results);
        }
        #endregion

        #region Rating parameters
        internal List<RatingPenalty> GetRatingPenalties()
        {
            lock (syncRoot)
                return ratingPenaltyModule.wko();
        }
        
        internal Tuple<ImpulsePenalty, MarkersFeature> GetRatingOptions()
        {
            // The impulse penalty and the markers feature come back together from the module that
            // UpdateRatingOptions writes through tkN.
            lock (syncRoot)
                return ratingImpulseModule.xku();
        }

        internal List<RatingPeriod> GetRatingPeriods()
        {
            lock (syncRoot)
                return ratingPeriodsModule.ekE();
        }
        
        internal void UpdateRatingOptions(List<RatingPenalty> ratingParameters, ImpulsePenalty ratingImp, MarkersFeature ratingMarkers, List<RatingPeriod> ratingPeriods)
        {
            // These are three separate writes with no transaction. If the second or third fails,
            // the earlier ones stay stored.
            ratingPenaltyModule.Qkc(ratingParameters);
            ratingImpulseModule.tkN(ratingImp, ratingMarkers);
            ratingPeriodsModule.IkD(ratingPeriods);
        }
        #endregion

        #region XldbInfo
        /// <summary>
        /// Opens a separate read-only connection. Any failure, or a header with no rows, returns
        /// null instead of throwing.
        /// </summary>
        internal static XldbInfo GetXldbInfo(string connString)
        {
            using SqlCeConnection sqlCeConnection = new SqlCeConnection(connString + @"Mode=Read Only;temp path=" + Path.GetTempPath());
            try
            {
                // The connection string gets the same read-only suffix as the constructor's
                // fallback. DeviceSN is read with "as", so a NULL becomes null, while a NULL
                // Properties throws and the catch turns that into a null result.
                sqlCeConnection.Open();
                using SqlCeCommand command = new SqlCeCommand(@"SELECT [DeviceSN],[Properties] FROM [HeaderTable]", sqlCeConnection);
                using SqlCeDataReader rdr = command.ExecuteReader();
                if (rdr.Read())
                    return new XldbInfo(rdr["DeviceSN"] as string, (string)rdr["Properties"]);
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // The connection is closed here before the using disposes it, and both also run
                // after a caught failure.
                if (sqlCeConnection.State == ConnectionState.Open)
                    sqlCeConnection.Close();
            }
            
            return null;
        }
        #endregion
        
        #region New Rating

        #region RatingMarkers
        internal IList<MarkerRow> GetMarkersForManualMarkers()
        {
            lock (syncRoot)
                return ratingMarkersModule.VQM();
        }

        public void X7d(List<MarkerRow> markers)
        {
            ratingMarkersModule.nQe(markers);
        }
        #endregion

        #region RatingOptions
        internal Audit GetAuditType()
        {
            lock (syncRoot)
                return ratingOptionsModule.AQc();
        }

        internal void SetAuditType(Audit sampleSize)
        {
            // Stores the audit type through the rating options module, the same module the 1.7
            // step used to store Audit.None.
            ratingOptionsModule.QQI(sampleSize);
        }
        #endregion

        #region AutomaticMarkers
        internal AutomaticMarkersOptions GetAutomaticMarkersOptions()
        {
            lock (syncRoot)
                return automaticMarkersModule.dQE();
        }

        internal void SetAutomaticMarkersOptions(AutomaticMarkersOptions parameters)
        {
            automaticMarkersModule.FQD(parameters);
        }
        #endregion

        #endregion

        #region AutomaticNoiseLevelMarkers

        internal IList<MarkerRow> GetMarkersForAutoMarkers()
        {
            lock (syncRoot)
                return noiseLevelMarkersModule.XBW();
        }

        internal void UpdateAutoMarkers(DateTime minDate, TimeSpan duration, List<float?> values)
        {
            noiseLevelMarkersModule.tBb(minDate, duration, values);
        }

        #endregion

        #region Frequency Analysis parameters
        internal void SetSetting(FftPostWeighting postWeighting, ToneAnalysisStandard standard, double seekCriterion)
        {
            // Updates the three tone columns together. ReadHeader reads them back as
            // FftPostWeighting, ToneAnalysisStandard and a double.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [TonePostWeighting]=@p1, [ToneStandard]=@p2, [ToneSeekCriterion]=@p3", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = postWeighting;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value = standard;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value = seekCriterion;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Legend options
        internal void SetLegend(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowLegend]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = value;
            cmd.ExecuteNonQuery();
        }

        internal void SetLegendSpectrum(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ShowLegendSpectrum]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = value;
            cmd.ExecuteNonQuery();
        }

        public void ERi(double value)
        {
            // Writes ChartsRatio, which the 1.30 step set to 2 for existing files.
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ChartsRatio]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Float)).Value = value;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Acquisition Gain Automatic Control
        public void BRv(bool value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [Agc]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit)).Value = value;
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Gain Log Applied in the Sensor
        public void rRp(double value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [GainLog]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Float)).Value = value;
            cmd.ExecuteNonQuery();
        }

        public void lR4(ResultDateTimeFormat value)
        {
            SqlCeCommand cmd = new SqlCeCommand("UPDATE [HeaderTable] SET [ResultDateTimeFormat]=@p1", connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = value;
            cmd.ExecuteNonQuery();
        }
        #endregion
        
        #region ConstantLines 
        
        internal ConstantLineRow[] GetConstantLines()
        {
            lock (syncRoot)
                return constantLinesModule.OQz();
        }
        
        internal void UpdateConstantLines(ConstantLineRow value)
        {
            constantLinesModule.hB1(value);
        }

        #endregion
        
        #region Cache

        public IList<CacheRow> UZxQ()
        {
            lock (syncRoot)
                return cacheModule.wQV();
        }

        public void RZxB()
        {
            // Clearing runs under the lock like the read, while vZxk saves through the module
            // without it.
            lock (syncRoot)
                cacheModule.IQR();
        }

        public void vZxk(IList<CacheRow> cache)
        {
            cacheModule.Save(cache);
        }

        #endregion
    }
}
