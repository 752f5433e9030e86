/*
 * Wraps one SQL Server Compact connection to a project database and exposes it to the rest of the
 * program. The constructor opens the connection, falling back to read-only for two specific native
 * errors. It then moves the stored schema version forward one step at a time through a chain of
 * in-place migrations, and rejects any database whose final version differs from Const.DbVersion.
 * After that it loads the header, report properties and measurement list, and creates one helper
 * object per table. From then on the class is a facade: most methods either run a short
 * parameterized UPDATE on HeaderTable or delegate to one of those table helpers. Time-history
 * reads use prebuilt commands held per resolution in _logTables and built from MidsList.Parents,
 * so reader column order follows the parent order. Many reads take _lock around command execution,
 * while most writes do not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using DataExplorer.DAL;

using TordeZo.Media;

namespace DataExplorer
{
    /// <summary>
    /// One instance owns one connection for its whole life. Close releases it, and the constructor
    /// and GetHeader also close it before throwing on a version or licence failure.
    /// </summary>
    internal class DataBase : BaseObject
    {
        /// <summary>
        /// Assigned twice in the constructor when the shared-mode open fails. readonly still allows
        /// this because both assignments happen inside the constructor.
        /// </summary>
        readonly SqlCeConnection _dbConnection;

        /// <summary>
        /// Serializes command execution on the shared connection. Methods that return an open
        /// reader release the lock as soon as ExecuteReader returns, so the caller consumes the
        /// reader outside it.
        /// </summary>
        readonly object _lock;

        /// <summary>
        /// Schema version from InfoTable. The migration chain reassigns it after each step by
        /// re-reading the table rather than computing it, so the value reflects what was actually
        /// stored.
        /// </summary>
        internal Version Version { get; private set; }

        /// <summary>
        /// Loaded once by GetHeader at the end of the constructor. The SetXxx methods below write
        /// HeaderTable directly and do not update this object, so it keeps the values read at open
        /// time.
        /// </summary>
        internal HeaderRow Header { get; private set; }

        /// <summary>
        /// Loaded once through _propertiesTable. PutReportProperties saves a row but does not
        /// reassign this property.
        /// </summary>
        internal PropertiesRow Properties { get; private set; }

        /// <summary>
        /// Built from Header.Interval. InitFastViewCommand iterates its GetValues() to decide which
        /// resolutions get a LogTable, so the fast-view queries accept only resolutions produced
        /// here.
        /// </summary>
        internal Intervall Intervall { get; private set; }

        /// <summary>
        /// Built after all migrations. Its Parents order fixes the column order of the fast-view
        /// commands, and its Children names are handed to the marker, cache, manual-marker and
        /// audit-interval tables.
        /// </summary>
        internal MidsList MidsList { get; private set; }

        /// <summary>
        /// True when the connection had to be reopened in read-only mode. While it is true the
        /// constructor skips every migration block, so only a database already at the current
        /// version can be opened that way.
        /// </summary>
        internal bool ReadOnly { get; set; }

        /// <summary>
        /// Filled once by InitFastViewCommand and read by GetLogTable and the fast-view
        /// ExecuteQueryReader overloads. Those throw KeyNotFoundException for a resolution that has
        /// no entry.
        /// </summary>
        private Dictionary<Resolution, LogTable> _logTables;

        /// <summary>
        /// The table helpers below are created at the end of the constructor, after the migrations
        /// and the version check, all on the same connection. The migration blocks create their own
        /// short-lived instances instead, because these readonly fields are not yet set at that
        /// point.
        /// </summary>
        readonly PropertiesTable _propertiesTable;
        readonly AudioTable _audioTable;
        readonly MarkersTable _markersTable;
        readonly MarkerTypesTable _markerTypesTable;
        readonly MarkerTypeTotalsTable _markerTypeTotalsTable;
        readonly CacheTable _cacheTable;
        /// <summary>
        /// The one helper field that migration blocks also assign, since GetMids and SaveMid read
        /// through it. The assignment at the end of the constructor replaces any instance left by a
        /// migration.
        /// </summary>
        readonly MidsTable _midsTable;
        readonly StatsTable _statsTable;
        readonly StatisticalDistributionsTable _statisticalDistributionsTable;
        readonly CalculatedStatsTable _calculatedStatsTable;
        readonly PeriodTable _periodTable;
        readonly HearingLossTable _hearingLossTable;
        readonly RatingPenaltiesTable _ratingPenaltiesTable;
        readonly RatingOptionsTable _ratingOptionsTable;
        readonly RatingPeriodsTable _ratingPeriodsTable;
        readonly ManualMarkersTable _manualMarkersTable;
        readonly AuditTypeTable _auditTypeTable;
        readonly AutomaticMarkersTable _automaticMarkersTable;
        readonly AuditIntervalsTable _auditIntervalsTable;
        readonly MidsValuesOnDbTable _midsValuesOnDbTable;
        readonly ConstantLinesTable _constantLinesTable;

        /// <summary>
        /// The caller's connection string is concatenated directly with further keywords, so it
        /// must end with a ';' separator. The v1.23 step also relies on it containing 'Data
        /// Source=' followed later by ';'.
        /// </summary>
        internal DataBase(string connectionString)
        {
            _lock = new object();

            // Shared Read mode is tried first; it is the only mode in which the migration chain
            // below runs.
            _dbConnection = new SqlCeConnection(connectionString + "Mode=Shared Read;");

            try
            {
                _dbConnection.Open();
                // ReadOnly is set explicitly in both branches, so later code sees the mode that
                // was actually used.
                ReadOnly = false;
            }
            catch (SqlCeException e)
            {
                // Try to open in read only if it fails the first time
                if (e.NativeError == 25035 || e.NativeError == 25039)
                {
                    // Only these two native error codes trigger the fallback. The read-only
                    // connection gets a temp path from Path.GetTempPath, and a failure of this
                    // second Open propagates out of the constructor.
                    _dbConnection = new SqlCeConnection(connectionString + "Mode=Read Only;temp path=" + Path.GetTempPath());
                    _dbConnection.Open();
                    ReadOnly = true;
                }
                else
                {
                    // Any other open failure is rethrown unchanged, keeping its original stack
                    // trace.
                    throw;
                }
            }
            {
                // This command is reused by every migration step to re-read InfoTable.
                // ExecuteScalar turns DBNull into null, and Version.Parse then throws
                // ArgumentNullException, so a NULL version stops construction.
                var commandVersion = new SqlCeCommand("SELECT [Version] FROM [InfoTable]", _dbConnection);
                // Version compares the minor part as a number: '0.90' is minor 90 and '1.10' is
                // minor 10, which sorts after '1.9' (minor 9). The blocks below match exact
                // values, not ranges.
                Version = Version.Parse((string)ExecuteScalar(commandVersion));
                // Each block is a separate if, not an else-if. A database at 1.3 runs the 1.3
                // block, re-reads 1.4, runs the 1.4 block, and so on up to the newest version
                // within this one call. A stored version that no block matches, such as 1.11,
                // falls through untouched to the compatibility check.
                if (!ReadOnly)
                {
                    // As a Version, 0.14 compares above 0.9 (minor 14 against 9). It is therefore
                    // rewritten to '0.90' explicitly, and the next block then takes 0.90 to 1.0.
                    if (Version == new Version(0, 14))
                    {
                        // Upgrade Version tag format (from v0.14 to v0.9)
                        new SqlCeCommand("UPDATE [InfoTable] SET Version='0.90' WHERE Version='0.14'", _dbConnection).ExecuteNonQuery();
                        // Each step ends by updating InfoTable with a WHERE on the old value and
                        // re-reading it, so the next block's comparison sees the stored result.
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(0, 90))
                    {
                        // Upgrade Version tag format (from v0.9 to v1.0)
                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.0' WHERE Version='0.90'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // For every measurement, the minimum and maximum over the raw log table become
                    // the new MinValue and MaxValue of the MidsTable row with the same name.
                    if (Version == new Version(1, 0))
                    {
                        // Upgrade Version tag format (from v1.0 to v1.1)
                        var minValues = new Dictionary<string, float?>();
                        var maxValues = new Dictionary<string, float?>();

                        // Every column of the raw log table except DateTime is treated as a
                        // measurement. The same list drives both SELECTs and the UPDATE loop, so
                        // minValues and maxValues have exactly the same keys.
                        var fields = GetDbTableFields(MidsValues.GetTableName(Resolution.Raw), new[] { "DateTime" });

                        // Select min for each measures
                        var sqlCommand = "SELECT";
                        foreach (var field in fields)
                            sqlCommand += " Min([" + field + "])" + " as [" + field + "],";
                        // The loop leaves a trailing comma after the last aggregate, which TrimEnd
                        // removes. For fields A and B the text becomes 'SELECT Min([A]) as [A],
                        // Min([B]) as [B] FROM [raw table]'.
                        sqlCommand = sqlCommand.TrimEnd(',');
                        sqlCommand += " FROM [" + MidsValues.GetTableName(Resolution.Raw) + "]";
                        var cmd = new SqlCeCommand(sqlCommand, _dbConnection);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // An aggregate without GROUP BY yields one row. On an empty table
                            // every MIN and MAX is NULL, which is kept as null and written back as
                            // DBNull below.
                            while (reader.Read())
                            {
                                foreach (var field in fields)
                                    minValues[field] = reader[field] is DBNull ? null : (float?)reader[field];
                            }
                        }
                        // Select max for each measures
                        sqlCommand = "SELECT";
                        foreach (var field in fields)
                            sqlCommand += " Max([" + field + "])" + " as [" + field + "],";
                        sqlCommand = sqlCommand.TrimEnd(',');
                        sqlCommand += " FROM [" + MidsValues.GetTableName(Resolution.Raw) + "]";
                        cmd = new SqlCeCommand(sqlCommand, _dbConnection);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                foreach (var field in fields)
                                    maxValues[field] = reader[field] is DBNull ? null : (float?)reader[field];
                            }
                        }

                        // The columns are added only after both aggregate passes and filled by the
                        // loop that follows. A field with no MidsTable row of the same name
                        // updates nothing.
                        new SqlCeCommand("ALTER TABLE MidsTable ADD COLUMN [MinValue] REAL NULL, [MaxValue] REAL NULL", _dbConnection).ExecuteNonQuery();

                        foreach (var field in fields)
                        {
                            // A fresh command is built for each field, with @p1 as the name
                            // filter. A null minimum or maximum becomes DBNull.Value through the
                            // ?? fallback.
                            var cmd2 = new SqlCeCommand("UPDATE [MidsTable] SET [MinValue]=@p2, [MaxValue]=@p3 WHERE [Name]=@p1", _dbConnection);
                            cmd2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = field;
                            cmd2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Real)).Value = minValues[field] ?? (object)DBNull.Value;
                            cmd2.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Real)).Value = maxValues[field] ?? (object)DBNull.Value;
                            cmd2.ExecuteNonQuery();
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.1' WHERE Version='1.0'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 1))
                    {
                        // Upgrade StatsTable to v1.2
                        var statsTable = new StatsTable(_dbConnection);
                        // Inserts a default-constructed StatsRow through StatsTable.CreateRow.
                        // Which columns it fills is decided by StatsTable.
                        statsTable.CreateRow(new StatsRow());

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.2' WHERE Version='1.1'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 2))
                    {
                        // Upgrade HeaderTable to v1.3
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [SpectralLayout] INT NULL", _dbConnection).ExecuteNonQuery();
                        // The value is copied from ShowSpectral into the new SpectralLayout column
                        // before ShowSpectral is dropped. Swapping the two statements would lose
                        // the stored setting.
                        new SqlCeCommand("UPDATE HeaderTable SET SpectralLayout=ShowSpectral", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [ShowSpectral]", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.3' WHERE Version='1.2'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 3))
                    {
                        // Upgrade PeriodTable to v1.4
                        var periodTable = new PeriodTable(_dbConnection);
                        // Period definitions for the new table come from the application's saved
                        // settings, not from the database. The result therefore depends on the
                        // settings of whichever installation runs this step.
                        periodTable.Save(new PeriodSettings(DataExplorer.Properties.Settings.Default.PeriodDefinitions));

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.4' WHERE Version='1.3'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 4))
                    {
                        // Upgrade HeaderTable to v1.5
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [YAuto] BIT NULL, [YManualMin] FLOAT NULL, [YManualMax] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        // Existing header rows get automatic Y scaling, with 0 and 130 as the
                        // manual range.
                        new SqlCeCommand("UPDATE HeaderTable SET YAuto=1, YManualMin=0, YManualMax=130", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.5' WHERE Version='1.4'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 5))
                    {
                        // Upgrade HearingLossTable to v1.6
                        var hearingLossTable = new HearingLossTable(_dbConnection);
                        hearingLossTable.CreateRow(false);

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.6' WHERE Version='1.5'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // New math measurement rows are first appended to midRows in memory. Only the
                    // rows past midRowsCount are then written, so existing rows are not touched.
                    if (Version == new Version(1, 6))
                    {
                        // Upgrade MidsTable to v1.7
                        _midsTable = new MidsTable(_dbConnection);

                        // Records the length before any additions; the insert loop at the end of
                        // the block starts from this index.
                        var midRows = GetMids().ToList();
                        var midRowsCount = midRows.Count;

                        // Difference rows are generated only when LAeq_dt exists, and each pair
                        // only when its partner measurement is present. The sixth argument is
                        // midRows.Count evaluated at each Add, so consecutive additions get
                        // consecutive values: with 40 existing rows, the first two added get 40
                        // and 41.
                        if (midRows.Any(x => x.Name == "LAeq_dt"))
                        {
                            // Regenerate math from measured data
                            if (midRows.Any(x => x.Name == "LAFT5eq_dt"))
                            {
                                midRows.Add(new MidRow("#LAFT5eq_dt-LAeq_dt", "LAFT5eq_dt-LAeq_dt", false, 3, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LAFT5eq-LAeq", "LAFT5eq-LAeq", false, 9, false, midRows.Count, false, false));
                            }
                            if (midRows.Any(x => x.Name == "LAIeq_dt"))
                            {
                                midRows.Add(new MidRow("#LAIeq_dt-LAeq_dt", "LAIeq_dt-LAeq_dt", false, 4, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LAIeq-LAeq", "LAIeq-LAeq", false, 10, false, midRows.Count, false, false));
                            }
                            if (midRows.Any(x => x.Name == "LCeq_dt"))
                            {
                                midRows.Add(new MidRow("#LCeq_dt-LAeq_dt", "LCeq_dt-LAeq_dt", false, 5, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LCeq-LAeq", "LCeq-LAeq", false, 11, false, midRows.Count, false, false));
                            }
                            midRows.Add(new MidRow("#LAE", "LAeq", false, 41, false, midRows.Count, false, false));
                        }
                        // For RTA data, three band-sum rows are added, each in a _dt and a plain
                        // variant. rtaHalf is true when exactly 36 non-math RTA _dt rows exist,
                        // and it selects the alternate band limits used below.
                        if (midRows.Any(x => x.Type == MidType.RTA))
                        {
                            // The prefix comes from the first RTA row and is followed by '@',
                            // giving names of the form '#' + prefix + '@Σ1', with '_dt' appended
                            // for the _dt variant.
                            var namePrefix = midRows.First(x => x.Type == MidType.RTA).NamePrefix + "@";
                            var rtaHalf = midRows.Count(x => x.RtaNotMath && x.Dt) == 36;
                            var name = "#" + namePrefix + "Σ1";

                            var frequency1 = rtaHalf ? 12.5 : 16;
                            var frequency2 = rtaHalf ? 80.0 : 63;
                            // Both limits are formatted with one decimal in the invariant culture
                            // and joined with '..'. With rtaHalf true this gives '12.5..80.0' and,
                            // for the _dt variant, '12.5_dt..80.0_dt'; otherwise it gives
                            // '16.0..63.0' and '16.0_dt..63.0_dt'.
                            var frequency = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", frequency1, frequency2, "..");
                            var frequencyDt = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", frequency1, frequency2, "..", "_dt");

                            midRows.Add(new MidRow(name + "_dt", frequencyDt, false, 6, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(name, frequency, false, 12, false, midRows.Count, false, false));

                            name = "#" + namePrefix + "Σ2";
                            // For the second sum only the lower limit depends on rtaHalf, giving
                            // '50.0..250.0' or '63.0..250.0'.
                            frequency1 = rtaHalf ? 50.0 : 63;
                            frequency2 = 250.0;
                            frequency = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", frequency1, frequency2, "..");
                            frequencyDt = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", frequency1, frequency2, "..", "_dt");

                            midRows.Add(new MidRow(name + "_dt", frequencyDt, false, 7, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(name, frequency, false, 13, false, midRows.Count, false, false));

                            name = "#" + namePrefix + "Σ3";
                            // For the third sum both limits depend on rtaHalf: '6.3..20000.0' when
                            // true, otherwise '8.0..16000.0'.
                            frequency1 = rtaHalf ? 6.3 : 8;
                            frequency2 = rtaHalf ? 20000.0 : 16000.0;
                            frequency = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{2}{1:0.0}", frequency1, frequency2, "..");
                            frequencyDt = string.Format(CultureInfo.InvariantCulture, "{0:0.0}{3}{2}{1:0.0}{3}", frequency1, frequency2, "..", "_dt");

                            midRows.Add(new MidRow(name + "_dt", frequencyDt, false, 8, false, midRows.Count, false, false));
                            midRows.Add(new MidRow(name, frequency, false, 14, false, midRows.Count, false, false));
                        }

                        // Inserting new mids values on base
                        for (var i = midRowsCount; i < midRows.Count; i++)
                            _midsTable.Add(midRows[i]);

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.7' WHERE Version='1.6'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 7))
                    {
                        // Upgrade HeaderTable to v1.8
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [RtaAuto] BIT NULL, [RtaManualMin] FLOAT NULL, [RtaManualMax] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET RtaAuto=1, RtaManualMin=0, RtaManualMax=130", _dbConnection).ExecuteNonQuery();

                        // Upgrade audit type and manual markers
                        var auditTypeTable = new AuditTypeTable(_dbConnection);
                        auditTypeTable.MigrationV1p8(Audit.None);
                        var columns = GetDbTableFields("MarkersTable", new[] { "ID", "StartDate", "EndDate", "Type" });
                        var manualMarkersTable = new ManualMarkersTable(_dbConnection, columns);
                        manualMarkersTable.MigrationV1p8();

                        // Remove K filter in HeaderTable
                        columns = GetDbTableFields("HeaderTable", null);
                        // Only the presence of k3 is tested. The block then drops k3, k4 and the
                        // four name columns from HeaderTable, and k3 and k4 from MidsTable; each
                        // DROP expects its column to exist.
                        if (columns.Contains("k3"))
                        {
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k3]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k4]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k1Name]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k2Name]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k3Name]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable DROP COLUMN [k4Name]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE MidsTable DROP COLUMN [k3]", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE MidsTable DROP COLUMN [k4]", _dbConnection).ExecuteNonQuery();
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.8' WHERE Version='1.7'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 8))
                    {
                        // Upgrade StatsTable
                        new SqlCeCommand("ALTER TABLE StatsTable ADD COLUMN [Auto] BIT NULL, [XManualMin] FLOAT NULL, [XManualMax] FLOAT NULL, [YManualMax] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE StatsTable SET Auto=1, XManualMin=0, XManualMax=130, YManualMax=100", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("ALTER TABLE StatsTable DROP COLUMN [MarkerTypeTotalID]", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("CREATE TABLE [ResultsStatsTable] ([MarkerTypeID] INT NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("CREATE TABLE [AuditStatsTable] ([StartDate] datetime NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("CREATE TABLE [CalculatedStatsTable] ([MidOrder] INT NOT NULL, [AuditInterval] bigint NOT NULL)", _dbConnection).ExecuteNonQuery();
                        // CalculatedStatsTable starts with a single row whose MidOrder is -1. The
                        // v1.45 step reads this value and copies the old statistics only when it
                        // is not -1.
                        new SqlCeCommand("INSERT INTO [CalculatedStatsTable] ([MidOrder], [AuditInterval]) VALUES (-1, 0)", _dbConnection).ExecuteNonQuery();

                        _midsTable = new MidsTable(_dbConnection);
                        var midRows = GetMids().ToList();
                        var midRowsCount = midRows.Count;
                        // Seven rows %Stat1 to %Stat7 are added. The Father of row i is the i-th
                        // Ln value of a default StatsRow formatted with '0.0', or null when that
                        // row has fewer values. ToString without a culture uses the current one,
                        // so the text may contain a comma, which the v1.9 step rewrites.
                        var row = new StatsRow();
                        for (var i = 0; i < 7; i++)
                        {
                            var value = i < row.Ln.Count() ? row.Ln[i].ToString("0.0") : null;
                            midRows.Add(new MidRow("%Stat" + (i + 1), value, false, 12 + i, false, midRows.Count, false, false));
                        }

                        // Inserting new mids values on base
                        for (var i = midRowsCount; i < midRows.Count; i++)
                            _midsTable.Insert(midRows[i]);

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.9' WHERE Version='1.8'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 9))
                    {
                        // Ensure that the columns Name and Father in MidsTable that contain localised chars like ',' are converted to '.'
                        new SqlCeCommand(@"UPDATE MidsTable SET Father=REPLACE([Father], ',', '.') where Name like '!%Stat%' ESCAPE '!'", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.10' WHERE Version='1.9'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // This block moves 1.10 directly to 1.12. It first rebuilds the markers in
                    // memory, ordered by StartDate and each linked to its type's Exclude flag, and
                    // checks for overlaps before any schema change.
                    if (Version == new Version(1, 10))
                    {
                        {
                            var commandMarkerTypes = new SqlCeCommand("SELECT [ID], [Exclude] FROM [MarkerTypesTable]", _dbConnection);
                            var markersTypes = new Dictionary<int, MarkerTypeRow>();
                            using (var reader = commandMarkerTypes.ExecuteReader())
                            {
                                while (reader.Read())
                                    markersTypes.Add((int)reader["ID"], new MarkerTypeRow((int)reader["ID"], string.Empty, (bool)reader["Exclude"], -1));
                            }
                            var commandMarkers = new SqlCeCommand("SELECT [StartDate], [EndDate], [Type] FROM [MarkersTable] ORDER BY [StartDate]", _dbConnection);
                            var inMarkers = new List<MarkerRow>();
                            using (var reader = commandMarkers.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    var m = new MarkerRow(-1, (DateTime)reader["StartDate"], (DateTime)reader["EndDate"], TimeSpan.Zero, (int)reader["Type"], (string)null, new List<float?>());
                                    // A marker whose Type has no MarkerTypesTable row makes the
                                    // dictionary indexer throw KeyNotFoundException. That stops
                                    // the migration before any ALTER runs.
                                    m.Type = markersTypes[(int)reader["Type"]];
                                    inMarkers.Add(m);
                                }
                            }

                            // Records whether same-type markers overlap or excluding and measuring
                            // markers intersect. The result is stored as
                            // HeaderTable.ConversionRequired, which DoCleanUpUnnecessaryConversion
                            // later resets.
                            var v = HasOverlappingMarkersWithDifferentType(inMarkers, markersTypes);

                            new SqlCeCommand("ALTER TABLE MarkersTable ADD COLUMN [Duration] bigint NULL, [Notes] NTEXT NULL", _dbConnection).ExecuteNonQuery();
                            // DATEDIFF in milliseconds times 10000 gives 100-nanosecond ticks, the
                            // unit of TimeSpan, so a 1.5 s marker gets Duration 15000000. The
                            // CONVERT to bigint is applied before the multiplication.
                            new SqlCeCommand(@"UPDATE MarkersTable SET Duration=CONVERT(bigint, DATEDIFF(ms, [StartDate], [EndDate])) * 10000", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ConversionRequired] BIT NULL", _dbConnection).ExecuteNonQuery();
                            new SqlCeCommand("UPDATE HeaderTable SET ConversionRequired=" + (v ? "1" : "0"), _dbConnection).ExecuteNonQuery();

                            new SqlCeCommand("UPDATE [InfoTable] SET Version='1.12' WHERE Version='1.10'", _dbConnection).ExecuteNonQuery();
                            Version = Version.Parse((string)ExecuteScalar(commandVersion));
                        }
                    }

                    if (Version == new Version(1, 12))
                    {
                        // Migration v1.12 -> v1.13: Add automatic markers options
                        var midsTable = new MidsTable(_dbConnection);
                        // The automatic-marker defaults are built from the current MidsTable
                        // content, so this step depends on the MidsTable migrations above having
                        // run first.
                        var mids = new MidsList(midsTable.GetAll());

                        var tableAutomaticMarkers = new AutomaticMarkersTable(_dbConnection);
                        tableAutomaticMarkers.CreateRow(new AutomaticMarkersOptions(mids));

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.13' WHERE Version='1.12'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 13))
                    {
                        // Upgrade HeaderTable to 1.14 (rating penalties and periods additions)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ShowNotes] BIT NULL, [NotesWidth] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET ShowNotes=0, NotesWidth=200", _dbConnection).ExecuteNonQuery();

                        // Default rating data: one penalty of 5 for marker type 2, and two periods
                        // named Day and Night covering Monday to Sunday. Day is built from the
                        // time values 7 h and 16 h, Night from 23 h and 8 h, each with its own
                        // audit setting.
                        var ratingPenaltiesTable = new RatingPenaltiesTable(_dbConnection);
                        ratingPenaltiesTable.CreateRow(new List<RatingPenalty>
                        {
                            new RatingPenalty
                            {
                                MarkerType = 2,
                                Penalty = 5
                            }
                        });

                        var ratingPeriodsTable = new RatingPeriodsTable(_dbConnection);
                        ratingPeriodsTable.CreateRow(new List<RatingPeriod>
                        {
                            new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Sunday, new TimeSpan(7, 0, 0), new TimeSpan(16, 0, 0), Audit.SixtyMins),
                            new RatingPeriod("Night", DayOfWeek.Monday, DayOfWeek.Sunday, new TimeSpan(23, 0, 0), new TimeSpan(8, 0, 0), Audit.FifteenMins)
                        });

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.14' WHERE Version='1.13'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 14))
                    {
                        // Upgrade AutomaticMarkers to v1.15 (Time from / to column additions)
                        new SqlCeCommand("ALTER TABLE AutomaticMarkersTable ADD COLUMN [TimeFromDay] INT NULL, [TimeToDay] INT NULL, [TimeFromTime] BIGINT NULL, [TimeDuration] BIGINT NULL", _dbConnection).ExecuteNonQuery();
                        // Every existing AutomaticMarkersTable row gets fixed values for the four
                        // new columns in this one statement.
                        new SqlCeCommand("UPDATE AutomaticMarkersTable SET TimeFromDay=1, TimeToDay=0, TimeFromTime=252000000000, TimeDuration=576000000000", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.15' WHERE Version='1.14'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 15))
                    {
                        // Upgrade AutomaticMarkers to v1.16 (Pure tone difference method column additions)
                        new SqlCeCommand("ALTER TABLE AutomaticMarkersTable ADD COLUMN [PureToneSubMethod] INT NULL, [PureToneDifferenceTo] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE AutomaticMarkersTable SET PureToneSubMethod=0, PureToneDifferenceTo=10", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.16' WHERE Version='1.15'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // Stat rows are deleted and added again after the new math rows, so they end
                    // up after them. They are re-created with their Name, Father, Visible, Color
                    // and Result, while the sixth argument is recomputed from midRows.Count and
                    // the last two arguments are false.
                    if (Version == new Version(1, 16))
                    {
                        // Upgrade to v1.19 (rating options and MidsTable additions)
                        var ratingOptionsTable = new RatingOptionsTable(_dbConnection);
                        ratingOptionsTable.CreateRow(ImpulsePenalty.None, -1);

                        _midsTable = new MidsTable(_dbConnection);

                        var midRows = GetMids().ToList();
                        var midRowsStat = midRows.Where(x => x.Stat).ToList();

                        // Remove all of them
                        foreach (var mid in midRowsStat)
                            _midsTable.Delete(mid.Name);

                        // Re-read the list
                        midRows = GetMids().ToList();
                        var midRowsCount = midRows.Count;

                        // Then we reinserted the ones that we need
                        if (midRows.Any(x => x.Name == "LAeq_dt"))
                        {
                            if (midRows.Any(x => x.Name == "LAFmax_dt"))
                            {
                                midRows.Add(new MidRow("#LAFmax_dt-LAeq_dt", "LAFmax_dt-LAeq_dt", false, 6, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LAFmax-LAeq", "LAFmax-LAeq", false, 12, false, midRows.Count, false, false));
                            }
                        }

                        if (midRows.Any(x => x.Name == "LAImax_dt"))
                        {
                            if (midRows.Any(x => x.Name == "LAFmax_dt"))
                            {
                                midRows.Add(new MidRow("#LAImax_dt-LAFmax_dt", "LAImax_dt-LAFmax_dt", false, 7, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LAImax-LAFmax", "LAImax-LAFmax", false, 13, false, midRows.Count, false, false));
                            }
                            if (midRows.Any(x => x.Name == "LASmax_dt"))
                            {
                                midRows.Add(new MidRow("#LAImax_dt-LASmax_dt", "LAImax_dt-LASmax_dt", false, 8, false, midRows.Count, false, false));
                                midRows.Add(new MidRow("#LAImax-LASmax", "LAImax-LASmax", false, 14, false, midRows.Count, false, false));
                            }
                        }

                        // When ImpPen_max exists, ImpPen_max_dt must exist too, otherwise First
                        // throws InvalidOperationException. Both new rows copy the Color of their
                        // source row.
                        if (midRows.Any(x => x.Name == "ImpPen_max"))
                        {
                            var ld = midRows.First(x => x.Name == "ImpPen_max_dt");

                            midRows.Add(new MidRow("#ImpPen_max_dt", "ImpPen_max_dt", false, ld.Color, false, midRows.Count, false, false));

                            var main = midRows.First(x => x.Name == "ImpPen_max");

                            midRows.Add(new MidRow("#ImpPen_max", "ImpPen_max", false, main.Color, false, midRows.Count, false, false));
                        }

                        // Those are always get added
                        foreach (var s in midRowsStat)
                            midRows.Add(new MidRow(s.Name, s.Father, s.Visible, s.Color, s.Result, midRows.Count, false, false));

                        // Inserting new mids values on base
                        for (var i = midRowsCount; i < midRows.Count; i++)
                            _midsTable.Insert(midRows[i]);

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.19' WHERE Version='1.16'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // No UPDATE follows the new ShowTones column, so existing rows keep NULL,
                    // which GetHeader reads as a null PureToneMethod.
                    if (Version == new Version(1, 19))
                    {
                        // Upgrade HeaderTable to v1.20+ (ShowTones added)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ShowTones] INT NULL", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.20' WHERE Version='1.19'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 20))
                    {
                        // Upgrade HeaderTable to v1.21+ (RtaPrefix and RtaWeighting added)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [RtaPrefix] INT NULL, [RtaWeighting] INT NULL", _dbConnection).ExecuteNonQuery();

                        _midsTable = new MidsTable(_dbConnection);
                        var firstRta = GetMids().ToList().FirstOrDefault(x => x.RtaNotMath);
                        if (firstRta == null)
                        {
                            new SqlCeCommand("UPDATE HeaderTable SET RtaPrefix=-1, RtaWeighting=2", _dbConnection).ExecuteNonQuery();
                        }
                        else
                        {
                            // The weighting is chosen from the second character of the first
                            // non-math RTA row's NamePrefix: 'A' gives 0, 'C' gives 1, anything
                            // else 2. A prefix 'LCeq', for example, yields 1. Without such a row,
                            // RtaPrefix is -1 and RtaWeighting is 2.
                            var rtaWeighting = firstRta.NamePrefix[1] == 'A' ? 0 : firstRta.NamePrefix[1] == 'C' ? 1 : 2;
                            new SqlCeCommand("UPDATE HeaderTable SET RtaPrefix=0, RtaWeighting=" + rtaWeighting, _dbConnection).ExecuteNonQuery();
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.21' WHERE Version='1.20'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 21))
                    {
                        // Migrate from v1.21 to v1.22 (RTA results flag addition)
                        _midsTable = new MidsTable(_dbConnection);
                        var midRows = GetMids().ToList();
                        // Distinct non-math RTA prefixes are joined with ', ', for example 'P1,
                        // P2' for two prefixes. An empty result skips the Properties edit.
                        var midRowsRta = string.Join(", ", midRows.Where(x => x.RtaNotMath).Select(x => x.NamePrefix).Distinct().ToList());
                        if (!string.IsNullOrEmpty(midRowsRta))
                        {
                            string sValue = string.Empty;
                            // Only the first HeaderTable row is read, while the UPDATE below has
                            // no WHERE and writes every row.
                            SqlCeCommand commandRead = new SqlCeCommand(@"SELECT [Properties] FROM [HeaderTable]", _dbConnection);
                            using (SqlCeDataReader reader = commandRead.ExecuteReader())
                            {
                                if (reader.Read())
                                    sValue = (string)reader["Properties"];
                            }

                            // The Properties text is edited as a plain string. The RTA list is
                            // inserted after every '</Resolution>' (String.Replace replaces all
                            // occurrences), and only when no <Recorded_RTA> element is present, so
                            // running the step twice would not duplicate it.
                            if (sValue.Contains(@"</Resolution>") && !sValue.Contains(@"<Recorded_RTA>"))
                            {
                                var newSValue = sValue.Replace(@"</Resolution>", @"</Resolution><Recorded_RTA>" + midRowsRta + @"</Recorded_RTA>");

                                SqlCeCommand commandUpdate = new SqlCeCommand(@"Update [HeaderTable] SET [Properties]=@Properties", _dbConnection);
                                commandUpdate.Parameters.Add(new SqlCeParameter("@Properties", SqlDbType.NVarChar)).Value = newSValue;
                                commandUpdate.ExecuteNonQuery();
                            }
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.22' WHERE Version='1.21'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 22))
                    {
                        // Migrate from v1.22 to v1.23 (Adding ReportStartEndDateVisible)
                        new SqlCeCommand("ALTER TABLE PropertiesTable ADD COLUMN [ReportStartEndDateVisible] BIT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE PropertiesTable SET ReportStartEndDateVisible=1", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.23' WHERE Version='1.22'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 23))
                    {
                        // Migrate from v1.23 to v1.24 (Calculate Audio record end date for records made before its implementation)
                        SqlCeCommand cmdUpdateEndDate = new SqlCeCommand("UPDATE AudioTable SET [EndDate]=@p1 WHERE [ID]=@p2", _dbConnection);
                        cmdUpdateEndDate.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.DateTime));
                        cmdUpdateEndDate.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
                        var audioTable = new AudioTable(_dbConnection);
                        var audios = audioTable.GetAllRows();
                        // The database file path is cut out of the connection string between 'Data
                        // Source=' and the next ';'. Recordings are looked up in a folder beside
                        // the file, named after it without extension, as <ID>.wav; for proj.sdf,
                        // audio ID 12 is read from proj\12.wav.
                        string directory = connectionString.Substring(connectionString.IndexOf("Data Source=") + "Data Source=".Length);
                        directory = directory.Substring(0, directory.IndexOf(";"));
                        var f = new FileInfo(directory);
                        var directoryWav = Path.GetFileNameWithoutExtension(f.Name);
                        foreach (var audio in audios)
                        {
                            string filename = Path.Combine(f.Directory.FullName, Path.Combine(directoryWav, audio.ID + ".wav"));
                            // Missing WAV files are skipped, and their rows keep their current
                            // EndDate.
                            if (File.Exists(filename))
                            {
                                using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
                                {
                                    var wave = new WaveFile();
                                    wave.Parse(reader);

                                    DateTime start;
                                    // DateTime.TryParse uses the current culture. A date it cannot
                                    // parse is logged with Debug.Print and the file is skipped.
                                    if (!DateTime.TryParse(wave.OriginatorDate, out start))
                                    {
                                        Debug.Print(string.Format("Error parsing wave file: {0}", filename));
                                        continue;
                                    }

                                    // The start is shifted by TimeReference samples converted to
                                    // milliseconds: TimeReference 96000 at SampleRate 48000 adds
                                    // 2000 ms. The end then adds the data length in seconds to
                                    // that shifted start.
                                    start = start.Add(TimeSpan.FromMilliseconds(((double)wave.TimeReference / wave.SampleRate) * 1000));
                                    var end = start + TimeSpan.FromSeconds(wave.DataLengthInSeconds());

                                    // One command and one set of parameter objects serve every
                                    // file; only their values change between executions.
                                    cmdUpdateEndDate.Parameters[0].Value = end;
                                    cmdUpdateEndDate.Parameters[1].Value = audio.ID;
                                    cmdUpdateEndDate.ExecuteNonQuery();
                                }
                            }
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.24' WHERE Version='1.23'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 24))
                    {
                        // Migrate from v1.24 to v1.25 (Adding ReportResultsVisible)
                        new SqlCeCommand("ALTER TABLE PropertiesTable ADD COLUMN [ReportResultsVisible] BIT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE PropertiesTable SET ReportResultsVisible=1", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.25' WHERE Version='1.24'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 25))
                    {
                        // Migrate from v1.25 to v1.26 (Adding ReportTitleVisible)
                        new SqlCeCommand("ALTER TABLE PropertiesTable ADD COLUMN [ReportTitleVisible] BIT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE PropertiesTable SET ReportTitleVisible=1", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.26' WHERE Version='1.25'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 26))
                    {
                        // Migrate from v1.26 to v1.27 (Adding TonePostWeighting and ToneStandard)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [TonePostWeighting] INT NULL, [ToneStandard] INT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET TonePostWeighting=0,ToneStandard=0", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.27' WHERE Version='1.26'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 27))
                    {
                        // Migrate from v1.27 to v1.28 (ToneAnalysisSeekCriterion)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ToneSeekCriterion] float NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET ToneSeekCriterion=1", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.28' WHERE Version='1.27'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 28))
                    {
                        // Migrate from v1.28 to v1.29 (Default shown measures)
                        new SqlCeCommand("UPDATE [MidsTable] SET Visible=0 WHERE ((Name='#LAE') OR (Name='#ImpOnset') OR (Name='#ImpLvlDif'))", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.29' WHERE Version='1.28'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 29))
                    {
                        // Migrate from v1.29 to v1.30 (Adding weather data options to automatic markers)
                        new SqlCeCommand("ALTER TABLE AutomaticMarkersTable ADD COLUMN [WeatherFileName] nvarchar(260) NULL, [WeatherDataIndex] INT NULL, [WeatherFrom] FLOAT NULL, [WeatherTo] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        // WeatherFileName starts as an empty string rather than NULL, with data
                        // index 0 and the range 0 to 100.
                        new SqlCeCommand("UPDATE AutomaticMarkersTable SET WeatherFileName='', WeatherDataIndex=0, WeatherFrom=0, WeatherTo=100", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.30' WHERE Version='1.29'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    // Jumps straight from 1.30 to 1.33. Every new column gets a value except the
                    // IMAGE column Signature, which stays NULL.
                    if (Version == new Version(1, 30))
                    {
                        // Migrate from v1.30 to v1.33 (Adding report visibility options and image)
                        new SqlCeCommand("ALTER TABLE PropertiesTable ADD COLUMN [ConfigurationVisible] BIT NULL, [ReportBodyCommentVisible] BIT NULL, [ReportBodyComment] NTEXT NULL, [SignatureVisible] BIT NULL, [Signature] IMAGE NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE PropertiesTable SET ReportBodyComment='', ConfigurationVisible=0, ReportBodyCommentVisible=0, SignatureVisible=0", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ShowLegend] BIT NULL, [ShowLegendSpectrum] BIT NULL, [Agc] BIT NULL, [ResultDateTimeFormat] INT NULL, [ChartsRatio] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET ShowLegend=0, ShowLegendSpectrum=0, Agc=1, ResultDateTimeFormat=0, ChartsRatio=2", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.33' WHERE Version='1.30'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 33))
                    {
                        // Migrate from v1.33 to v1.34 (Adding auto gain log option)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [GainLog] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET GainLog=0", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.34' WHERE Version='1.33'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 34))
                    {
                        // Migrate from v1.34 to v1.35 (Adding markers statistics)
                        var markersColumns = GetDbTableFields("MarkersTable", new[] { "ID", "StartDate", "EndDate", "Duration", "Type", "Notes" });
                        AuditIntervalsTable auditIntervalsTable = new AuditIntervalsTable(_dbConnection, markersColumns);
                        auditIntervalsTable.MigrationV1p35();
                        new SqlCeCommand("CREATE TABLE [FileMarkersStatsTable] ([StartDate] datetime NOT NULL, [Value] real NOT NULL, [Counter] int NOT NULL)", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.35' WHERE Version='1.34'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 35))
                    {
                        // Migrate from v1.35 to v1.36 (ReportImage added)
                        new SqlCeCommand("ALTER TABLE PropertiesTable ADD COLUMN [ReportImageVisible] BIT NULL, [ReportImage] IMAGE NULL", _dbConnection).ExecuteNonQuery();
                        // ReportImage stays NULL; only its visibility flag is set.
                        new SqlCeCommand("UPDATE PropertiesTable SET ReportImageVisible=0", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.36' WHERE Version='1.35'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 36))
                    {
                        // Migrate from v1.36 to v1.37 (ShowHearingThreshold added)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [ShowHearingThreshold] BIT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE HeaderTable SET ShowHearingThreshold=0", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.37' WHERE Version='1.36'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 37))
                    {
                        // Migrate from v1.37 to v1.38
                        var midsValuesOnDbTable = new MidsValuesOnDbTable(_dbConnection);
                        midsValuesOnDbTable.MigrationV1p38();

                        // Whether any MarkersTable column name contains 'min@' decides whether RTA
                        // min/max sum columns are added. Without one, only the MidsValuesOnDbTable
                        // migration runs.
                        var rtaMinColumn = GetDbTableFields("MarkersTable", new[] { "DateTime" }).FirstOrDefault(x => x.Contains("min@"));
                        if (rtaMinColumn != null)
                        {
                            _midsTable = new MidsTable(_dbConnection);
                            // Each non-_dt row that is computed on the database gets a
                            // MidsValuesOnDbRow with -1 and the limits 8.0 and 16000.0.
                            foreach (var mid in _midsTable.GetAll().Where(x => !x.Dt && x.RtaMathOnDb))
                                midsValuesOnDbTable.Add(new MidsValuesOnDbRow(mid.Name, -1, 8.0, 16000.0));

                            // minPrefix is the column name up to and including '@', and maxPrefix
                            // swaps every 'min' in it for 'max'. For a column 'Xmin@12' this gives
                            // 'Xmin@' and 'Xmax@'. newColumns then lists [#Xmin@Σ1] to [#Xmin@Σ3]
                            // and [#Xmax@Σ1] to [#Xmax@Σ3], each as 'real NULL'.
                            var minPrefix = rtaMinColumn.Substring(0, rtaMinColumn.IndexOf('@') + 1);
                            var maxPrefix = minPrefix.Replace("min", "max");
                            var newColumns = string.Format("[{0}{1}{2}1] {3} NULL, [{0}{1}{2}2] {3} NULL, [{0}{1}{2}3] {3} NULL, [{0}{4}{2}1] {3} NULL, [{0}{4}{2}2] {3} NULL, [{0}{4}{2}3] {3} NULL ", "#", minPrefix, "Σ", "real", maxPrefix);

                            var tables = new List<string> { "AuditIntervalsTable", "FileMarkersTable", "MarkersTable", "MarkerTypeTotalsTable" };
                            foreach (var table in tables)
                                new SqlCeCommand("ALTER TABLE " + table + " ADD COLUMN " + newColumns, _dbConnection).ExecuteNonQuery();
                            // CacheTable gets the same six columns, typed float instead of real.
                            new SqlCeCommand("ALTER TABLE CacheTable ADD COLUMN " + newColumns.Replace("real", "float"), _dbConnection).ExecuteNonQuery();

                            // Time history tables
                            tables = new List<string>();
                            // Every table returned by this INFORMATION_SCHEMA query is treated as
                            // a time-history table and altered below.
                            using (var reader = new SqlCeCommand("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'TABLE' AND TABLE_NAME LIKE 'Log_%'", _dbConnection).ExecuteReader())
                            {
                                while (reader.Read())
                                    tables.Add(reader[0].ToString());
                            }
                            // Replacing each ']' with '_dt]' gives the time-history names, for
                            // example [#Xmin@Σ1_dt].
                            newColumns = newColumns.Replace("]", "_dt]");
                            foreach (var table in tables)
                                new SqlCeCommand("ALTER TABLE " + table + " ADD COLUMN " + newColumns, _dbConnection).ExecuteNonQuery();
                        }

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.38' WHERE Version='1.37'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 38))
                    {
                        // Migrate from v1.38 to v1.39 (RatingMarkerId replaced with MarkersFeature)
                        MarkersFeature markerFeature = MarkersFeature.None;

                        // We need to determine which marker to activate
                        var commandReadRatingOptionsTable = new SqlCeCommand("SELECT [RatingMarkerId] FROM [RatingOptionsTable]", _dbConnection);
                        // The old RatingMarkerId is read before its column is dropped: -1 maps to
                        // MarkersFeature.None and any other value to Manual. An empty table leaves
                        // None.
                        using (var reader = commandReadRatingOptionsTable.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                markerFeature = (int)reader["RatingMarkerId"] == -1 ? MarkersFeature.None : MarkersFeature.Manual;
                            }
                        }

                        // The new column is added and filled before the old one is dropped, so the
                        // value read above has a place to go.
                        new SqlCeCommand("ALTER TABLE RatingOptionsTable ADD COLUMN [MarkersFeature] INT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE RatingOptionsTable SET MarkersFeature=" + (int)markerFeature, _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("ALTER TABLE RatingOptionsTable DROP COLUMN [RatingMarkerId]", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.39' WHERE Version='1.38'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 39))
                    {
                        // Migrate from v1.39 to v1.40 (RtaResolution added)
                        new SqlCeCommand("ALTER TABLE HeaderTable ADD COLUMN [RtaResolution] INT NULL", _dbConnection).ExecuteNonQuery();

                        var midsTable = new MidsTable(_dbConnection);
                        var mids = new MidsList(midsTable.GetAll());
                        var parents = mids.Parents.Where(x => x.Type == MidType.RTA).ToList();
                        // The mode is taken from the first RTA parent: a Frequency exactly equal
                        // to 6.3 gives ThirdOctavePlusHalf, any other value ThirdOctave, and no
                        // RTA parent gives None.
                        var mode = parents.Count > 0 ? (parents[0].Frequency == 6.3 ? RtaResolution.ThirdOctavePlusHalf : RtaResolution.ThirdOctave) : RtaResolution.None;

                        new SqlCeCommand("UPDATE HeaderTable SET RtaResolution=" + (int)mode, _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.40' WHERE Version='1.39'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 40))
                    {
                        // Migrate from v1.40 to v1.45 (constant lines moved into the project)
                        var constantLineTable = new ConstantLinesTable(_dbConnection);
                        // Constant lines come from the application settings, and a null setting is
                        // treated as an empty array.
                        constantLineTable.MigrationV1p42(DataExplorer.Properties.Settings.Default.ConstantLines ?? new ConstantLineRow[] {});

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.45' WHERE Version='1.40'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }

                    if (Version == new Version(1, 45))
                    {
                        // Migrate from v1.45 to v1.48 (statistical distributions)
                        int midOrder = 0;
                        // midOrder defaults to 0 and is overwritten from the first
                        // CalculatedStatsTable row. The -1 row inserted by the v1.8 step makes the
                        // copy below be skipped.
                        var cmdCalculatedStatsTable = new SqlCeCommand("SELECT [MidOrder], [AuditInterval] FROM [CalculatedStatsTable]", _dbConnection);
                        using (var reader = cmdCalculatedStatsTable.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                midOrder = (int)reader["MidOrder"];
                            }
                        }

                        new SqlCeCommand("ALTER TABLE [CalculatedStatsTable] DROP COLUMN [MidOrder]", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("ALTER TABLE [CalculatedStatsTable] ADD COLUMN [SingleMarker] BIT NULL", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("UPDATE [CalculatedStatsTable] SET [SingleMarker]=0", _dbConnection).ExecuteNonQuery();

                        var statisticalDistributionsTable = new StatisticalDistributionsTable(_dbConnection);
                        // Rebuild runs before any rows are inserted. One INSERT command with five
                        // typed parameters is then reused for all three source tables.
                        statisticalDistributionsTable.Rebuild();
                        var cmd = new SqlCeCommand("INSERT INTO [StatisticalDistributionsTable] ([MidOrder], [MarkerTypeID], [StartDate], [Value], [Counter]) VALUES (@p1, @p2, @p3, @p4, @p5)", _dbConnection);
                        cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int));
                        cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.DateTime));
                        cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Real));
                        cmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Int));
                        // Rows from the three old tables go into one table, told apart by
                        // MarkerTypeID. File-marker rows get MarkerMeasure.AllMarkers, results
                        // rows keep their own type ID with a NULL StartDate, and audit rows get
                        // MarkerMeasure.Distribution; all of them take the saved midOrder.
                        if (midOrder != -1)
                        {
                            // File Markers
                            var cmdReadFileMarkersStatsCmd = new SqlCeCommand("SELECT [StartDate], [Value], [Counter] FROM [FileMarkersStatsTable]", _dbConnection);
                            using (var reader = cmdReadFileMarkersStatsCmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    cmd.Parameters["@p1"].Value = midOrder;
                                    cmd.Parameters["@p2"].Value = (int)MarkerMeasure.AllMarkers;
                                    cmd.Parameters["@p3"].Value = (DateTime)reader["StartDate"];
                                    cmd.Parameters["@p4"].Value = (float)reader["Value"];
                                    cmd.Parameters["@p5"].Value = (int)reader["Counter"];
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            // Markers
                            var cmdReadResultsStatsCmd = new SqlCeCommand("SELECT [MarkerTypeID], [Value], [Counter] FROM [ResultsStatsTable]", _dbConnection);
                            using (var reader = cmdReadResultsStatsCmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    cmd.Parameters["@p1"].Value = midOrder;
                                    cmd.Parameters["@p2"].Value = (int)reader["MarkerTypeID"];
                                    cmd.Parameters["@p3"].Value = DBNull.Value;
                                    cmd.Parameters["@p4"].Value = (float)reader["Value"];
                                    cmd.Parameters["@p5"].Value = (int)reader["Counter"];
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            // Distributions
                            var cmdReadAuditStatsCmd = new SqlCeCommand("SELECT [StartDate], [Value], [Counter] FROM [AuditStatsTable]", _dbConnection);
                            using (var reader = cmdReadAuditStatsCmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    cmd.Parameters["@p1"].Value = midOrder;
                                    cmd.Parameters["@p2"].Value = (int)MarkerMeasure.Distribution;
                                    cmd.Parameters["@p3"].Value = (DateTime)reader["StartDate"];
                                    cmd.Parameters["@p4"].Value = (float)reader["Value"];
                                    cmd.Parameters["@p5"].Value = (int)reader["Counter"];
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        // The three old tables are dropped whether or not their rows were copied.
                        new SqlCeCommand("DROP TABLE [FileMarkersStatsTable]", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("DROP TABLE [ResultsStatsTable]", _dbConnection).ExecuteNonQuery();
                        new SqlCeCommand("DROP TABLE [AuditStatsTable]", _dbConnection).ExecuteNonQuery();

                        _midsTable = new MidsTable(_dbConnection);
                        var midsParents = _midsTable.GetAll();

                        // Only Stat rows that have a Father decide the two flags. If none of them
                        // is visible, every Stat row is made visible, and likewise for Result.
                        var midsStats = midsParents.Where(x => x.Stat && x.Father != null).ToList();
                        var midsShowStat = midsStats.Any(x => x.Visible);
                        var midsShowStatsInResult = midsStats.Any(x => x.Result);

                        // If not, we need to ensure that the statistics are enabled
                        if (!midsShowStat || !midsShowStatsInResult)
                        {
                            // Each changed row is saved through SaveMid, which uses the _midsTable
                            // assigned just above.
                            foreach (var midRow in midsParents.Where(x => x.Stat))
                            {
                                if (!midsShowStat)
                                {
                                    midRow.Visible = true;
                                }

                                if (!midsShowStatsInResult)
                                {
                                    midRow.Result = true;
                                }

                                SaveMid(midRow);
                            }
                        }

                        new SqlCeCommand("ALTER TABLE StatsTable ADD COLUMN [SingleMarker] BIT NULL, [ShowStatsInChart] BIT NULL, [ShowStatsInResult] BIT NULL, [ShowRtaStatsInResult] BIT NULL, [FromFrequency] FLOAT NULL, [ToFrequency] FLOAT NULL", _dbConnection).ExecuteNonQuery();
                        // The flags record the state found before the loop, so a project with no
                        // visible stat rows gets ShowStatsInChart=0 even though its rows were just
                        // made visible.
                        new SqlCeCommand(@"UPDATE [StatsTable] SET [SingleMarker]=0, [ShowStatsInChart]=" + (midsShowStat ? "1" : "0") + ", [ShowStatsInResult]=" + (midsShowStatsInResult ? "1" : "0") + ", [ShowRtaStatsInResult]=0, [FromFrequency]=6.3, [ToFrequency]=20000.0", _dbConnection).ExecuteNonQuery();

                        new SqlCeCommand("UPDATE [InfoTable] SET Version='1.48' WHERE Version='1.45'", _dbConnection).ExecuteNonQuery();
                        Version = Version.Parse((string)ExecuteScalar(commandVersion));
                    }
                }
            }

            // Only the major and minor parts of Const.DbVersion are compared. A newer database
            // gets the upgrade-application text and an older read-only one the read-only text; any
            // other mismatch gets only the base message.
            if (Version != new Version(Const.DbVersion.Major, Const.DbVersion.Minor))
            {
                _dbConnection.Close();
                var message = DataExplorer.Properties.Resources.Text_ProjectNotCompatible;
                if (Version > new Version(Const.DbVersion.Major, Const.DbVersion.Minor))
                    message += DataExplorer.Properties.Resources.Text_PleaseUpgradeApplication;
                else if(ReadOnly)
                    message += DataExplorer.Properties.Resources.Text_AutomaticUpgradeNotAvailableWhenReadOnly;
                throw new InvalidOperationException(message);
            }

            {
                // The header must be read first: Intervall depends on Header.Interval, and
                // GetHeader runs the licence check that can close the connection and throw. If
                // HeaderTable has no row, GetHeader returns null and the Header.Interval access
                // below throws NullReferenceException.
                Header = GetHeader();

                _propertiesTable = new PropertiesTable(_dbConnection);
                Properties = GetReportProperties();

                Intervall = new Intervall(Header.Interval);

                // MidsTable is recreated and MidsList built before InitFastViewCommand, which
                // reads both MidsList.Parents and Intervall.
                _midsTable = new MidsTable(_dbConnection);
                MidsList = new MidsList(GetMids());

                InitFastViewCommand();

                // Only child measurement names are passed to the marker, cache, manual-marker and
                // audit-interval tables; the fast-view commands use the parents instead.
                var names = MidsList.Children.Select(mid => mid.Name).ToList();

                _markerTypesTable = new MarkerTypesTable(_dbConnection);
                _markerTypeTotalsTable = new MarkerTypeTotalsTable(_dbConnection, names);
                _markersTable = new MarkersTable(_dbConnection, names);
                _cacheTable = new CacheTable(_dbConnection, names);
                _audioTable = new AudioTable(_dbConnection);

                _statsTable = new StatsTable(_dbConnection);
                _statisticalDistributionsTable = new StatisticalDistributionsTable(_dbConnection);
                _calculatedStatsTable = new CalculatedStatsTable(_dbConnection);

                _periodTable = new PeriodTable(_dbConnection);
                _hearingLossTable = new HearingLossTable(_dbConnection);
                _ratingPenaltiesTable = new RatingPenaltiesTable(_dbConnection);
                _ratingOptionsTable = new RatingOptionsTable(_dbConnection);
                _ratingPeriodsTable = new RatingPeriodsTable(_dbConnection);
                _manualMarkersTable = new ManualMarkersTable(_dbConnection, names);
                _auditTypeTable = new AuditTypeTable(_dbConnection);
                _automaticMarkersTable = new AutomaticMarkersTable(_dbConnection);
                _auditIntervalsTable = new AuditIntervalsTable(_dbConnection, names);
                _midsValuesOnDbTable = new MidsValuesOnDbTable(_dbConnection);

                _constantLinesTable = new ConstantLinesTable(_dbConnection);
            }
        }

        /// <summary>
        ///     Detect whether markers of the same type overlap each other,
        ///     or whether excluding markers intersect measuring markers.
        /// </summary>
        /// <param name="mList"></param>
        /// <param name="typeList"></param>
        /// <returns></returns>
        private static bool HasOverlappingMarkersWithDifferentType(List<MarkerRow> mList, Dictionary<int, MarkerTypeRow> typeList)
        {
            // Iterate all different type combinations
            foreach (var markerType in typeList.Values)
            {
                // Take same-typed markers only
                var markers = mList.Where(m => m.TypeId == markerType.ID).ToList();

                // Confirm that this set of marker has no overlap
                for (var i = 0; i < markers.Count - 1; i++)
                {
                    // The only caller passes markers ordered by StartDate, and filtering keeps
                    // that order, so only neighbours need comparing. Touching counts as overlap:
                    // same-type markers 10:00–10:05 and 10:05–10:10 return true because EndDate >=
                    // next StartDate.
                    if (markers[i].EndDate >= markers[i + 1].StartDate)
                    {
                        return true;
                    }
                }
            }

            // Confirm that markersets don't intersect between types
            var markersMaskIndex = 0;
            var markersMeasureIndex = 0;
            // Both lists keep the StartDate order, which the two-index sweep below relies on.
            var markersMask = mList.Where(m => m.Type.Exclude).ToList();
            var markersMeasure = mList.Where(m => !m.Type.Exclude).ToList();

            // The index whose marker ends before the other's start is advanced. When neither ends
            // before the other starts, the intervals share a point and true is returned. For
            // example, exclude 10:00–10:10 and measure 10:10–10:20 meet at 10:10, while exclude
            // 09:00–09:30 against measure 10:00–10:20 just advances the exclude index.
            while (markersMaskIndex < markersMask.Count && markersMeasureIndex < markersMeasure.Count)
            {
                if (markersMask[markersMaskIndex].EndDate < markersMeasure[markersMeasureIndex].StartDate)
                {
                    markersMaskIndex++;
                    continue;
                }
                if (markersMask[markersMaskIndex].StartDate > markersMeasure[markersMeasureIndex].EndDate)
                {
                    markersMeasureIndex++;
                    continue;
                }

                return true;
            }

            // Reached when either list runs out without an intersection, including when one of
            // them is empty.
            return false;
        }

        internal void DoCleanUpUnnecessaryConversion()
        {
            // Clears the flag set by the v1.10 migration in every HeaderTable row; the cached
            // Header object is not updated.
            var command = new SqlCeCommand(@"UPDATE HeaderTable SET ConversionRequired=0", _dbConnection);
            command.ExecuteNonQuery();
        }

        private List<string> GetDbTableFields(string tableName, IEnumerable<string> exceptFields)
        {
            lock (_lock)
            {
                // One inequality is appended per excluded name, and with exceptFields null every
                // column is returned. The names are placed inside quoted literals, so they must
                // not contain a quote character.
                var sqlComm = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.Columns WHERE (TABLE_NAME = '" + tableName + "') ";
                if (exceptFields != null)
                {
                    foreach (var field in exceptFields)
                        sqlComm += "AND (COLUMN_NAME <> '" + field + "') ";
                }
                var cmd = new SqlCeCommand(sqlComm, _dbConnection);
                var list = new List<string>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(reader[0].ToString());
                }
                return list;
            }
        }

        private object ExecuteScalar(SqlCeCommand command)
        {
            lock (_lock)
            {
                var res = command.ExecuteScalar();
                // DBNull becomes null so that callers can test against null. ExecuteScalar also
                // returns null when the query yields no rows.
                return res is DBNull ? null : res;
            }
        }

        internal void Close()
        {
            if (_dbConnection == null)
                return;
            // Closing an already closed SqlCeConnection has no effect, so this may follow a close
            // done by the constructor or by GetHeader.
            lock (_lock)
                _dbConnection.Close();
        }

        private PropertiesRow GetReportProperties()
        {
            lock (_lock)
                return _propertiesTable.GetRow();
        }

        internal void PutReportProperties(PropertiesRow properties)
        {
            // Writes without taking _lock and does not refresh the Properties property.
            _propertiesTable.SaveRow(properties);
        }

        /// <summary>
        /// Получить заголовок проекта
        /// </summary>
        private HeaderRow GetHeader()
        {
            // Every column is read with a direct cast, so a NULL in any of them except ShowTones
            // makes the cast throw. The migration steps that add header columns also set values,
            // apart from ShowTones, which is the one read as nullable.
            var commandHeader = new SqlCeCommand(@"SELECT [DeviceType], [DeviceSN], [DeviceFirmware], [Interval], [HasSpectral], [SpectralLayout], [ShowAudio], [k1], [k2], [Properties], [Data], [YAuto], [YManualMin], [YManualMax], [RtaAuto], [RtaManualMin], [RtaManualMax], [ConversionRequired], [ShowNotes], [NotesWidth], [ShowTones], [ShowHearingThreshold], [RtaPrefix], [RtaWeighting], [RtaResolution], [TonePostWeighting], [ToneStandard], [ToneSeekCriterion], [ShowLegend], [ShowLegendSpectrum], [Agc], [GainLog], [ResultDateTimeFormat], [ChartsRatio] FROM [HeaderTable]", _dbConnection);
            lock (_lock)
            {
                using (var reader = commandHeader.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        var deviceType = (string)reader["DeviceType"];
                        var deviceSn = (string)reader["DeviceSN"];
                        // DeviceFirmware must parse as a Version; this happens outside the licence
                        // try block, so a bad value throws FormatException directly.
                        var deviceFirmware = Version.Parse((string)reader["DeviceFirmware"]);
                        // Interval is stored as a bigint; new TimeSpan(long) reads it as
                        // 100-nanosecond ticks.
                        var interval = new TimeSpan((long)reader["Interval"]);
                        var hasSpectral = (bool)reader["HasSpectral"];
                        var spectralLayout = (SpectralLayout)reader["SpectralLayout"];
                        var showAudio = (bool)reader["ShowAudio"];
                        var k1 = (float)reader["k1"];
                        var k2 = (float)reader["k2"];
                        var properties = (string)reader["Properties"];
                        var yAuto = (bool)reader["YAuto"];
                        var yManualMin = (double)reader["YManualMin"];
                        var yManualMax = (double)reader["YManualMax"];
                        var rtaAuto = (bool)reader["RtaAuto"];
                        var rtaManualMin = (double)reader["RtaManualMin"];
                        var rtaManualMax = (double)reader["RtaManualMax"];
                        var conversionRequired = (bool)reader["ConversionRequired"];
                        var showNotes = (bool)reader["ShowNotes"];
                        var notesWidth = (double)reader["NotesWidth"];
                        var showTones = (reader["ShowTones"] is DBNull) ? (PureToneMethod?)null : (PureToneMethod)(int)reader["ShowTones"];
                        var showHearingThreshold = (bool)reader["ShowHearingThreshold"];
                        var rtaPrefix = (int)reader["RtaPrefix"];
                        var rtaWeighting = (int)reader["RtaWeighting"];
                        var rtaResolution = (RtaResolution)reader["RtaResolution"];
                        var tonePostWeighting = (FftPostWeighting)reader["TonePostWeighting"];
                        var toneStandard = (ToneAnalysisStandard)reader["ToneStandard"];
                        var toneSeekCriterion = (double)reader["ToneSeekCriterion"];
                        var showLegend = (bool)reader["ShowLegend"];
                        var showLegendSpectrum = (bool)reader["ShowLegendSpectrum"];
                        var isAgcActive = (bool)reader["Agc"];
                        var gainLog = (double)reader["GainLog"];
                        var resultDateTimeFormat = (ResultDateTimeFormat)reader["ResultDateTimeFormat"];
                        var chartsRatio = (double)reader["ChartsRatio"];

                        #region License verification
                        // License verification
                        try
                        {
                            // The Data blob is parsed into a device description by
                            // Device.GetDevice. A null result fails the check.
                            var buff = (byte[])reader["Data"];

                            using (var br = new BinaryReader(new MemoryStream(buff)))
                            {
                                var device = Device.GetDevice(br, buff.Length);

                                if (device == null)
                                    throw new Exception(DataExplorer.Properties.Resources.Error_NoValidLicenseFound);

                                // The check passes when the device's Options contain 'DX'. Without
                                // that option, License must lie between 1 and 370 inclusive.
                                if (device.Options == null || !device.Options.Contains("DX"))
                                {
                                    if ((device.License == 0) || (device.License > 370))
                                        throw new Exception(DataExplorer.Properties.Resources.Error_NoValidLicenseFound);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure inside the check, including a NULL Data column (the
                            // byte[] cast throws) or a parse error, closes the connection and is
                            // replaced by the same no-licence message. The original exception is
                            // not passed on.
                            _dbConnection.Close();
                            throw new Exception(DataExplorer.Properties.Resources.Error_NoValidLicenseFound);
                        }
                        #endregion

                        return new HeaderRow(deviceType, deviceSn, deviceFirmware, interval, hasSpectral, spectralLayout, showAudio, k1, k2, 
                            properties, yAuto, yManualMin, yManualMax, rtaAuto, rtaManualMin, rtaManualMax, conversionRequired, showNotes, 
                            notesWidth, showTones, showHearingThreshold, rtaPrefix, rtaWeighting, rtaResolution, tonePostWeighting, toneStandard, 
                            toneSeekCriterion, showLegend, showLegendSpectrum, isAgcActive, gainLog, resultDateTimeFormat, chartsRatio);
                    }
                    // An empty HeaderTable gives null, and in that case the licence check never
                    // runs.
                    return null;
                }
            }
        }

        internal byte[] GetHeaderData()
        {
            lock (_lock)
            {
                // Returns the raw Data blob of the first header row, or null when the table is
                // empty; it is read directly, without the parsing done in GetHeader.
                var command = new SqlCeCommand(@"SELECT [Data] FROM [HeaderTable]", _dbConnection);
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        return (byte[])reader[@"Data"];
                    return null;
                }
            }
        }

        private void InitFastViewCommand()
        {
            // Starts from a new dictionary, so a second call would replace every LogTable.
            _logTables = new Dictionary<Resolution, LogTable>();

            // Build commands for each interval
            foreach (var val in Intervall.GetValues())
            {
                // Counters are looked up in CountersTable by table name. Without a matching row
                // the range stays DateTime.MinValue to DateTime.MaxValue, with a count of 0.
                var tableName = MidsValues.GetTableName(val);

                // Try to get counters for the actual resolution
                var command = new SqlCeCommand(@"SELECT [MinDate], [MaxDate], [Count] FROM [CountersTable] WHERE TableName=@TableName", _dbConnection);
                command.Parameters.Add(new SqlCeParameter(@"@TableName", SqlDbType.NVarChar)).Value = tableName;

                var minDate = DateTime.MinValue;
                var maxDate = DateTime.MaxValue;
                var count = 0;
                lock (_lock)
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            minDate = (DateTime)reader["MinDate"];
                            maxDate = (DateTime)reader["MaxDate"];
                            count = (int)reader["Count"];
                        }
                    }
                }

                // Fast view command
                var sqlCommand = "SELECT DateTime";
                // Columns follow MidsList.Parents order after DateTime, and QueryTimeHistory reads
                // them by position on that basis.
                foreach (var min in MidsList.Parents)
                {
                    sqlCommand += ", [" + min.Name + "]";
                }
                sqlCommand += @" FROM [" + tableName + "] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate ORDER BY [DateTime]";
                var commandFastView = new SqlCeCommand(sqlCommand, _dbConnection);
                commandFastView.Parameters.Add(new SqlCeParameter(@"@startDate", SqlDbType.DateTime));
                commandFastView.Parameters.Add(new SqlCeParameter(@"@endDate", SqlDbType.DateTime));
                
                // Exact time fast view command
                sqlCommand = "SELECT ";
                foreach (var min in MidsList.Parents)
                {
                    var name = min.Name;

                    // Each parent gets one aggregate column: Minimum types use MIN, Energetic and
                    // Equivalent types use a weighted energy average, and every other type uses
                    // MAX.
                    switch (min.GetAverageType())
                    {
                        case AverageType.Minimum:
                            sqlCommand += "CONVERT(float, MIN([" + name + "])), ";
                            break;
                        case AverageType.Energetic:
                        case AverageType.Equivalent:
                            // Levels become energies through 10^(L/10). Rows at exactly @startDate
                            // and @endDate get their own weights and all others @middleWeight. The
                            // weighted sum is divided by (COUNT-2)*middle + start + end before
                            // taking 10*log10. Three rows of 60 with weights 0.5, 1 and 0.5 give
                            // 2e6/2 = 1e6, which is 60. The denominator subtracts two rows from
                            // COUNT in every case.
                            sqlCommand += "1e1*LOG10(SUM(CASE DateTime WHEN @startDate THEN POWER(1e1, CONVERT(float, [" + name + "])/1e1) * @startWeight WHEN @endDate THEN POWER(1e1, CONVERT(float, [" + name + "])/1e1) * @endWeight ELSE POWER(1e1, CONVERT(float, [" + name + "])/1e1) * @middleWeight END )/((COUNT(*)-2)*@middleWeight + @startWeight + @endWeight)), ";
                            break;
                        default:
                            sqlCommand += "CONVERT(float, MAX([" + name + "])), ";
                            break;
                    }
                }
                // TrimEnd and then TrimEnd(',') remove the trailing ', ' left by the loop.
                sqlCommand = sqlCommand.TrimEnd().TrimEnd(',');
                sqlCommand += @" FROM [" + tableName + "] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate";
                var commandExactTimeFastView = new SqlCeCommand(sqlCommand, _dbConnection);
                commandExactTimeFastView.Parameters.Add(new SqlCeParameter(@"@startDate", SqlDbType.DateTime));
                commandExactTimeFastView.Parameters.Add(new SqlCeParameter(@"@endDate", SqlDbType.DateTime));
                commandExactTimeFastView.Parameters.Add(new SqlCeParameter(@"@startWeight", SqlDbType.Float));
                commandExactTimeFastView.Parameters.Add(new SqlCeParameter(@"@middleWeight", SqlDbType.Float));
                commandExactTimeFastView.Parameters.Add(new SqlCeParameter(@"@endWeight", SqlDbType.Float));

                // Both commands are kept in the LogTable and reused by every query at this
                // resolution, which only replaces their parameter values.
                _logTables.Add(val, new LogTable(minDate, maxDate, count, commandFastView, commandExactTimeFastView));
            }
        }

        internal LogTable GetLogTable(Resolution res)
        {
            // Throws KeyNotFoundException for a resolution not produced by Intervall.GetValues().
            return _logTables[res];
        }

        internal List<LogDataRow> QueryTimeHistory(DateTime startTime, DateTime endTime, Resolution res)
        {
            var data = ExecuteQueryReader(startTime, endTime, res);
            var list = new List<LogDataRow>();
            // Column 0 of the reader is DateTime, so parent i is read at index i+1. MidsList is
            // only assigned in the constructor, so this count matches the columns
            // InitFastViewCommand built.
            var len = MidsList.Parents.Count;
            while (data.Read())
            {
                var values = new List<float?>(); // Values
                for (var i = 0; i < len; i++)
                    values.Add(data[i + 1] is DBNull ? null : (float?)data[i + 1]);
                list.Add(new LogDataRow((DateTime)data["DateTime"], values));
            }
            data.Close();

            return list;
        }


        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="startTime">Дата и время начала</param>
        /// <param name="endTime">Дата и время окончания</param>
        /// <param name="res">Интервал детализации</param>
        /// <returns>Папаметры</returns>
        public IDataReader ExecuteQueryReader(DateTime startTime, DateTime endTime, Resolution res)
        {
            lock (_lock)
            {
                // The lock covers setting parameters and starting the reader only. The caller
                // reads and must close the returned reader, and because the command object is
                // shared, the next call overwrites these parameter values.
                var command = _logTables[res].GetFastViewCommand();
                command.Parameters[@"@startDate"].Value = startTime;
                command.Parameters[@"@endDate"].Value = endTime;
                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="param">Требуемый параметр</param>
        /// <param name="startTime">Дата и время начала</param>
        /// <param name="endTime">Дата и время окончания</param>
        /// <returns>Параметры</returns>
        public IDataReader ExecuteQueryReader(string param, DateTime startTime, DateTime endTime)
        {
            lock (_lock)
            {
                // param is inserted verbatim between 'SELECT [DateTime], ' and FROM, so it must be
                // a valid column list such as '[A], [B]'. This overload always reads the
                // raw-resolution table and builds a new command on each call.
                var command = new SqlCeCommand((
                    "SELECT [DateTime], " +
                    param +
                    " FROM [" + MidsValues.GetTableName(Resolution.Raw) + "] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate ORDER BY [DateTime]"),
                    _dbConnection);
                command.Parameters.Add(new SqlCeParameter(@"@startDate", SqlDbType.DateTime));
                command.Parameters.Add(new SqlCeParameter(@"@endDate", SqlDbType.DateTime));
                command.Parameters[@"@startDate"].Value = startTime;
                command.Parameters[@"@endDate"].Value = endTime;
                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="startTime">Дата и время начала</param>
        /// <param name="endTime">Дата и время окончания</param>
        /// <param name="startWeight">Вес первого интервала</param>
        /// <param name="middleWeight">Вес средних интервалов</param>
        /// <param name="endWeight">Вес последнего интервала</param>
        /// <param name="res">Интервал детализации</param>
        /// <returns></returns>
        public IDataReader ExecuteQueryReader(DateTime startTime, DateTime endTime, double startWeight, double middleWeight, double endWeight, Resolution res)
        {
            lock (_lock)
            {
                // The weights go straight into the energy-average expression built by
                // InitFastViewCommand. The reader yields one aggregate row whose columns follow
                // MidsList.Parents.
                var command = _logTables[res].GetExactTimeFastViewCommand();
                command.Parameters["@startDate"].Value = startTime;
                command.Parameters["@endDate"].Value = endTime;
                command.Parameters["@startWeight"].Value = startWeight;
                command.Parameters["@middleWeight"].Value = middleWeight;
                command.Parameters["@endWeight"].Value = endWeight;
                return command.ExecuteReader();
            }
        }

        /// <summary>
        /// UpdateNamePrefix
        /// </summary>
        /// <param name="mid">MidRow</param>
        /// <param name="k1">K фильтр: k1</param>
        /// <param name="k2">K фильтр: k2</param>
        /// <returns></returns>
        public string UpdateNamePrefix(MidRow mid, int k1, int k2)
        {
            // Returns a SQL expression for one measurement. Non-math rows and rows computed on the
            // database become their bracketed column name.
            if (!mid.Math || mid.RtaMathOnDb)
                return "[" + mid.Name + "]";

            if (mid.Type == MidType.RTA)
            {
                var nameBuilder = @"CONVERT(real,ROUND(1e1*LOG10(";
                foreach (var rtaMid in mid.FormulaItems)
                {
                    // Each band adds its correction from Const.GetFilter(k1, k2, frequency). A
                    // non-negative value gets an explicit '+' and a negative one carries its own
                    // '-', so corrections 2 and -1.5 give '([B1]+2)' and '([B2]-1.5)' inside
                    // POWER(1e1, .../1e1).
                    var negative = Const.GetFilter(k1, k2, rtaMid.Frequency);
                    var strNegative = (negative >= 0 ? "+" : string.Empty) + negative.ToString(CultureInfo.InvariantCulture);
                    nameBuilder += @"POWER(1e1,CONVERT(float,([" + rtaMid.Name + @"]" + strNegative + @")/1e1))+";
                }

                // After the last '+' is trimmed, the energy sum is wrapped as CONVERT(real,
                // ROUND(1e1*LOG10(sum), 1)). Two bands at 60 each give 10*log10(2e6), about 63.0.
                nameBuilder = nameBuilder.TrimEnd('+');
                nameBuilder += @"),1))";
                return nameBuilder;
            }
            if (mid.Impulse)
            {
                // Impulse rows map directly to their Father column.
                return "[" + mid.Father + "]";
            }
            // Other math rows are differences: every '-' in Father becomes ']-[', so 'LAFmax-LAeq'
            // becomes CONVERT(real, ROUND([LAFmax]-[LAeq],1)).
            return @"CONVERT(real, ROUND([" + mid.Father.Replace(@"-", @"]-[") + @"],1))";
        }

        public Tuple<float, float> GetImpulseCeiling(DateTime from, DateTime to, float maxPen, Resolution res)
        {
            // Looks for a row in the range whose ImpPen_max_dt equals maxPen exactly and returns
            // its ImpOnset_dt and ImpLvlDif_dt. Because the comparison is an exact float equality,
            // maxPen must match a stored value bit for bit. No match gives (0, 0).
            var commandFastView = new SqlCeCommand($@"SELECT [ImpOnset_dt], [ImpLvlDif_dt] FROM [{MidsValues.GetTableName(res)}] WHERE [DateTime]>=@startDate AND [DateTime]<=@endDate AND [ImpPen_max_dt]=@maxPen", _dbConnection);
            commandFastView.Parameters.Add(new SqlCeParameter(@"@startDate", SqlDbType.DateTime));
            commandFastView.Parameters.Add(new SqlCeParameter(@"@endDate", SqlDbType.DateTime));
            commandFastView.Parameters.Add(new SqlCeParameter(@"@maxPen", SqlDbType.Real));
            commandFastView.Parameters["@startDate"].Value = from;
            commandFastView.Parameters["@endDate"].Value = to;
            commandFastView.Parameters["@maxPen"].Value = maxPen;
                
            lock (_lock)
            {
                using (var reader = commandFastView.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var height = (float)reader[0];
                        var level = (float)reader[1];
                        // Returns inside the loop, so only the first matching row is used; with no
                        // ORDER BY, which row comes first is up to the database.
                        return new Tuple<float, float>(height, level);
                    }
                }
            }

            return new Tuple<float, float>(0, 0);
        }

        #region Audio

        /// <summary>
        /// Вернуть записи
        /// </summary>
        /// <returns>Перечень записей</returns>
        internal IList<AudioRow> GetAudios()
        {
            lock (_lock)
                return _audioTable.GetAllRows();
        }

        #endregion

        /// <summary>
        /// Set whether show audio
        /// </summary>
        /// <param name="isShow">True if show</param>
        internal void SetIsShowAudio(bool isShow)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowAudio]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Real)).Value = isShow;
            command.ExecuteNonQuery();
        }

        #region Values

        /// <summary>
        /// Вернуть список измерений
        /// </summary>
        /// <returns>Перечень измерений</returns>
        private IEnumerable<MidRow> GetMids()
        {
            // Reads through _midsTable, which is why each migration that calls this assigns
            // _midsTable on the current connection first.
            lock (_lock)
                return _midsTable.GetAll();
        }

        internal void SaveMid(MidRow midRow)
        {
            // Writes through _midsTable without _lock; the v1.45 migration uses it as well as the
            // running program.
            _midsTable.Save(midRow);
        }

        internal void SetK(float k1, float k2)
        {
            // The cached Header keeps its old k1 and k2 until the database is opened again.
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [k1]=@p1, [k2]=@p2", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Real)).Value = k1;
            command.Parameters.Add(new SqlCeParameter(@"@p2", SqlDbType.Real)).Value = k2;
            command.ExecuteNonQuery();
        }

        internal void SetGraphSettings(bool yAuto, double yMin, double yMax, bool rtaAuto, double rtaMin, double rtaMax)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [YAuto]=@p1, [YManualMin]=@p2, [YManualMax]=@p3, [RtaAuto]=@p4, [RtaManualMin]=@p5, [RtaManualMax]=@p6", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = yAuto;
            command.Parameters.Add(new SqlCeParameter(@"@p2", SqlDbType.Float)).Value = yMin;
            command.Parameters.Add(new SqlCeParameter(@"@p3", SqlDbType.Float)).Value = yMax;
            command.Parameters.Add(new SqlCeParameter(@"@p4", SqlDbType.Bit)).Value = rtaAuto;
            command.Parameters.Add(new SqlCeParameter(@"@p5", SqlDbType.Float)).Value = rtaMin;
            command.Parameters.Add(new SqlCeParameter(@"@p6", SqlDbType.Float)).Value = rtaMax;
            command.ExecuteNonQuery();
        }

        internal void SetSpectralLayout(SpectralLayout spectralLayout)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [SpectralLayout]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = spectralLayout;
            command.ExecuteNonQuery();
        }

        internal void SetShowNotes(bool value)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowNotes]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = value;
            command.ExecuteNonQuery();
        }

        internal void SetNotesWidth(double value)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [NotesWidth]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Float)).Value = value;
            command.ExecuteNonQuery();
        }

        internal void SetShowTones(PureToneMethod? tones)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowTones]=@p1", _dbConnection);
            // A null method is stored as DBNull, which GetHeader turns back into null.
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = tones.HasValue ? (object)tones.Value : DBNull.Value;
            command.ExecuteNonQuery();
        }

        internal void SetShowHearingThreshold(bool value)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowHearingThreshold]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = value;
            command.ExecuteNonQuery();
        }

        public void SetRtaWeighting(int prefix, int weighting)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [RtaPrefix]=@p1, [RtaWeighting]=@p2", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = prefix;
            command.Parameters.Add(new SqlCeParameter(@"@p2", SqlDbType.Int)).Value = weighting;
            command.ExecuteNonQuery();
        }

        public void SetRtaResolution(RtaResolution resolution)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [RtaResolution]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = resolution;
            command.ExecuteNonQuery();
        }
        #endregion

        #region Mids Values On Db

        internal IList<MidsValuesOnDbRow> GetMidsValuesOnDb()
        {
            lock (_lock)
                return _midsValuesOnDbTable.GetMidsValuesOnDb();
        }

        internal void UpdateMidsValuesOnDb(IList<MidsValuesOnDbRow> rows)
        {
            _midsValuesOnDbTable.Save(rows);
        }
        #endregion

        internal void ExecuteNonQuery(string sql, DateTime rdt, List<float?> values)
        {
            var command = new SqlCeCommand(sql, _dbConnection);
            for (var i = 0; i < values.Count; i++)
            {
                // Parameters are named @p0, @p1 and so on in list order, with null values sent as
                // DBNull, plus @dt for the timestamp. The sql text must use exactly these names;
                // two values give @p0, @p1 and @dt.
                command.Parameters.Add(new SqlCeParameter(@"@p" + i, SqlDbType.Real)).Value = values[i] ?? (object)DBNull.Value;
            }
            command.Parameters.Add(new SqlCeParameter(@"@dt", SqlDbType.DateTime));
            command.Parameters["@dt"].Value = rdt;
            command.ExecuteNonQuery();
        }

        internal IList<MarkerRow> GetMarkers()
        {
            lock (_lock)
                return _markersTable.GetAll();
        }

        internal void AddMarker(DateTime start, DateTime end, System.TimeSpan duration, int markerTypeId, string notes, List<float?> midValues)
        {
            // Delegates without taking _lock, like every marker write in this class.
            _markersTable.AddMarker(start, end, duration, markerTypeId, notes, midValues);
        }

        internal void EditMarker(int ID, DateTime start, DateTime end, System.TimeSpan duration, int markerTypeId, string notes, List<float?> midValues)
        {
            _markersTable.EditMarker(ID, start, end, duration, markerTypeId, notes, midValues);
        }

        internal void DeleteMarker(int id)
        {
            _markersTable.DeleteMarker(id);
        }

        internal void UpdateMarkers(List<MarkerRow> rows)
        {
            _markersTable.Update(rows);
        }

        internal IList<MarkerTypeRow> GetMarkerTypes()
        {
            lock (_lock)
                return _markerTypesTable.GetAll();
        }

        internal void UpdateMarkerTypes(int markerTypeId, string markerTypeName, bool excludeFromCeilings, int sortingOrder)
        {
            _markerTypesTable.SaveRow(markerTypeId, markerTypeName, excludeFromCeilings, sortingOrder);
        }

        internal IList<MarkerTypeTotalRow> GetMarkerTypeTotals()
        {
            lock (_lock)
                return _markerTypeTotalsTable.GetAll();
        }

        internal void AddMarkerTypeTotal(int markerTypeId, TimeSpan duration, bool totalDuration, List<float?> midValues)
        {
            _markerTypeTotalsTable.AddMarkerTypeTotal(markerTypeId, duration, totalDuration, midValues);
        }

        internal void EditMarkerTypeTotal(int id, TimeSpan duration, bool totalDuration, List<float?> midValues)
        {
            _markerTypeTotalsTable.EditMarkerTypeTotal(id, duration, totalDuration, midValues);
        }

        internal void SetMarkerTypeTotalsShowDuration(int markerTypeId, bool value)
        {
            _markerTypeTotalsTable.SetMarkerTypeTotalsShowDuration(markerTypeId, value);
        }

        internal void DeleteMarkerTypeTotal(int id)
        {
            _markerTypeTotalsTable.Delete(id);
        }

        public List<Tuple<float, int>> GetValueHistogram(string param, DateTime from, DateTime to)
        {
            // Grouping by the value makes Min of each group the value itself and Count its number
            // of occurrences. The range excludes from and includes to, and NULLs are dropped.
            // Values 50.1, 50.1 and 52.0 give (50.1, 2) and (52.0, 1). param is inserted verbatim.
            var command = new SqlCeCommand(string.Format(@"SELECT Min({0}), Count({0}) FROM [{1}] WHERE [DateTime]>@startDate AND [DateTime]<=@endDate AND {0} IS NOT NULL GROUP BY {0}", param, MidsValues.GetTableName(Resolution.Raw)), _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@startDate", SqlDbType.DateTime));
            command.Parameters.Add(new SqlCeParameter(@"@endDate", SqlDbType.DateTime));
            command.Parameters["@startDate"].Value = from;
            command.Parameters["@endDate"].Value = to;

            var list = new List<Tuple<float, int>>();

            lock (_lock)
            {
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Casting column 0 to float requires a real column; with no ORDER BY, the
                        // row order of the list is up to the database.
                        list.Add(new Tuple<float, int>((float)reader[0], (int)reader[1]));
                    }
                }
            }

            return list;
        }

        internal StatsRow GetStats()
        {
            lock (_lock)
                return _statsTable.GetRow();
        }

        internal void UpdateStats(StatsRow row)
        {
            _statsTable.SaveRow(row);
        }

        internal IDataReader GetStatisticalDistributions()
        {
            lock (_lock)
                return _statisticalDistributionsTable.GetData();
        }

        internal void SaveStatisticalDistributions(IEnumerable<StatisticalDistribution> row)
        {
            // Saves through StatisticalDistributionsTable without _lock;
            // ClearStatisticalDistributions and RemoveStatisticalDistributions below follow the
            // same pattern.
            _statisticalDistributionsTable.Save(row);
        }

        internal void ClearStatisticalDistributions()
        {
            _statisticalDistributionsTable.Clear();
        }

        internal void RemoveStatisticalDistributions(List<MidRow> deletedMids)
        {
            _statisticalDistributionsTable.Remove(deletedMids);
        }

        internal CalculatedStatsRow GetCalculatedStats()
        {
            lock (_lock)
                return _calculatedStatsTable.GetRow();
        }

        internal void UpdateCalculatedStats(CalculatedStatsRow row)
        {
            // Updates the single CalculatedStatsTable row through its helper; reads of that row go
            // through GetCalculatedStats under _lock.
            _calculatedStatsTable.UpdateRow(row);
        }

        internal IEnumerable<PeriodDefinition> GetPeriodDefinitions()
        {
            lock (_lock)
            {
                return _periodTable.GetPeriods();
            }
        }

        internal void PutPeriodDefinitions(IEnumerable<PeriodDefinition> settings)
        {
            // Replaces the period definitions through PeriodTable, which the v1.3 migration first
            // filled from application settings.
            _periodTable.Save(settings);
        }

        internal bool GetEnableHearingLossWarning()
        {
            lock (_lock)
            {
                return _hearingLossTable.GetEnableHearingLossWarning();
            }
        }

        internal void PutEnableHearingLossWarning(bool value)
        {
            _hearingLossTable.PutEnableHearingLossWarning(value);
        }

        internal List<RatingPenalty> GetRatingPenalties()
        {
            lock (_lock)
                return _ratingPenaltiesTable.GetRatingPenalties();
        }

        internal Tuple<ImpulsePenalty, MarkersFeature> GetRatingOptions()
        {
            lock (_lock)
                return _ratingOptionsTable.GetRatingOptions();
        }

        internal List<RatingPeriod> GetRatingPeriods()
        {
            lock (_lock)
                return _ratingPeriodsTable.GetRows();
        }

        internal void UpdateRatingOptions(List<RatingPenalty> penalties, ImpulsePenalty impulsePenalty, MarkersFeature markerId, List<RatingPeriod> periods)
        {
            // The three tables are saved one after another as separate calls, so if a later save
            // throws, the earlier ones have already been written.
            _ratingPenaltiesTable.SaveRow(penalties);
            _ratingOptionsTable.SaveRow(impulsePenalty, markerId);
            _ratingPeriodsTable.SaveRow(periods);
        }
        
        internal static XldbInfo GetXldbInfo(string connectionString)
        {
            // Uses a separate read-only connection with its own temp path, independent of any
            // DataBase instance. No migration, version check or licence check runs here.
            using (var connection = new SqlCeConnection(connectionString + "Mode=Read Only;temp path=" + Path.GetTempPath()))
            {
                try
                {
                    connection.Open();
                    using (var command = new SqlCeCommand(@"SELECT [DeviceSN],[Properties] FROM [HeaderTable]", connection))
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            // Only the first header row is read. DeviceSN uses 'as', so a NULL
                            // becomes null, while a NULL Properties makes the cast throw, which
                            // the catch turns into a null result. Open failures also return null.
                            if (reader.Read())
                                return new XldbInfo(reader[@"DeviceSN"] as string, (string)reader[@"Properties"]);
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {
                    // Closes only when open; the using block then disposes the connection as well.
                    if (connection.State == ConnectionState.Open) connection.Close();
                }
            }
        }

        internal IList<MarkerRow> GetMarkersForManualMarkers()
        {
            lock (_lock)
                return _manualMarkersTable.GetAll();
        }

        public void UpdateReferenceMarkers(List<MarkerRow> rows)
        {
            // Saves the given rows through ManualMarkersTable; GetMarkersForManualMarkers reads
            // them back under _lock.
            _manualMarkersTable.Save(rows);
        }

        internal Audit GetAuditType()
        {
            lock (_lock)
                return _auditTypeTable.GetRow();
        }

        internal void SetAuditType(Audit audit)
        {
            _auditTypeTable.SaveRow(audit);
        }

        internal AutomaticMarkersOptions GetAutomaticMarkersOptions()
        {
            lock (_lock)
                return _automaticMarkersTable.GetRow();
        }

        internal void SetAutomaticMarkersOptions(AutomaticMarkersOptions options)
        {
            _automaticMarkersTable.SaveRow(options);
        }

        internal IList<MarkerRow> GetMarkersForAutoMarkers()
        {
            lock (_lock)
                return _auditIntervalsTable.GetForAutoMarkers();
        }

        internal void UpdateAutoMarkers(DateTime dateTime, TimeSpan duration, List<float?> midValues)
        {
            _auditIntervalsTable.UpdateAutoMarkers(dateTime, duration, midValues);
        }

        
        internal void SetSetting(FftPostWeighting fftPostWeighting, ToneAnalysisStandard toneAnalysisStandard, double toneAnalysisSeekCriterion)
        {
            // Writes the three tone-analysis columns together in every HeaderTable row; the cached
            // Header keeps its old values.
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [TonePostWeighting]=@p1, [ToneStandard]=@p2, [ToneSeekCriterion]=@p3", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = fftPostWeighting;
            command.Parameters.Add(new SqlCeParameter(@"@p2", SqlDbType.Int)).Value = toneAnalysisStandard;
            command.Parameters.Add(new SqlCeParameter(@"@p3", SqlDbType.Float)).Value = toneAnalysisSeekCriterion;
            command.ExecuteNonQuery();
        }

        internal void SetLegend(bool showLegend)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowLegend]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = showLegend;
            command.ExecuteNonQuery();
        }

        internal void SetLegendSpectrum(bool showLegendSpectrum)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ShowLegendSpectrum]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = showLegendSpectrum;
            command.ExecuteNonQuery();
        }

        public void SetChartsRatio(double ratio)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ChartsRatio]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Float)).Value = ratio;
            command.ExecuteNonQuery();
        }

        public void SetIsAgcActive(bool isAgcActive)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [Agc]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Bit)).Value = isAgcActive;
            command.ExecuteNonQuery();
        }

        public void SetGainLog(double gainLog)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [GainLog]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Float)).Value = gainLog;
            command.ExecuteNonQuery();
        }

        public void SetResultDateTimeFormat(ResultDateTimeFormat resultDateTimeFormat)
        {
            var command = new SqlCeCommand(@"UPDATE [HeaderTable] SET [ResultDateTimeFormat]=@p1", _dbConnection);
            command.Parameters.Add(new SqlCeParameter(@"@p1", SqlDbType.Int)).Value = resultDateTimeFormat;
            command.ExecuteNonQuery();
        }
        
        internal ConstantLineRow[] GetConstantLines()
        {
            lock (_lock)
                return _constantLinesTable.GetAll();
        }

        internal void UpdateConstantLines(ConstantLineRow row)
        {
            // Saves one constant line row through ConstantLinesTable; GetConstantLines returns all
            // rows, under _lock.
            _constantLinesTable.SaveRow(row);
        }

        public IList<CacheRow> GetCache()
        {
            lock (_lock)
                return _cacheTable.GetAll();
        }

        public void DeleteCache()
        {
            lock (_lock)
            {
                // Unlike SaveCache, deletion takes _lock.
                _cacheTable.Delete();
            }
        }

        public void SaveCache(IList<CacheRow> rows)
        {
            // Saves the whole list through CacheTable without _lock.
            _cacheTable.Save(rows);
        }
    }
}
