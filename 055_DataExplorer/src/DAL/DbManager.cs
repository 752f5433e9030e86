/*
 * Opens one project file on a single SQLite connection, read-write where possible and read-only
 * otherwise. It serves the file's header, mids, markers, marker types and rating and period
 * settings. Every statement goes through Command, which binds values to @p1, @p2, … in order, and
 * then through Execute, Scalar or Query, each of which holds _lock while it runs, so threads take
 * turns on the connection. The header and mids list are read once in the constructor, and the mids
 * list decides which value columns marker reads and writes use. CreateSchema is static and builds
 * the tables of a new file on a connection the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace DataExplorer.DAL
{
	/// <summary>
	/// A project's data (.xldb, an SQLite file): header, channels (mids), markers, marker types,
	/// constant lines, rating and Lden settings. The tables and columns are those of the older
	/// project database (DataBase, SqlCe); the markers table holds one value column per mid.
	/// </summary>
	public partial class DbManager
	{
		/// <summary>
		/// The one connection used by every method of both DbManager parts.
		/// </summary>
		private readonly SqliteConnection _connection;
		/// <summary>
		/// Every command on the connection runs while this lock is held. Query keeps it until all
		/// rows are read, so readers and writers on different threads don't interleave.
		/// </summary>
		private readonly object _lock = new object();
		/// <summary>
		/// True when the file could only be opened read-only; the write-ahead log is then not
		/// turned on.
		/// </summary>
		private bool _readOnly;

		/// <param name="connectionString">Const.SQLITE_STRING with the project file.</param>
		public DbManager(string connectionString)
		{
			// Read-write mode opens an existing file for writing without creating it.
			try
			{
				// The caller's string is kept, apart from the open mode, which is forced to
				// ReadWrite.
				_connection = new SqliteConnection(new SqliteConnectionStringBuilder(connectionString) { Mode = SqliteOpenMode.ReadWrite }.ToString());
				// Throws SqliteException when the file can't be opened for writing; that case
				// falls through to the read-only open.
				_connection.Open();
			}
			catch (SqliteException)
			{
				// A file that cannot be written is viewed read-only.
				_connection = new SqliteConnection(new SqliteConnectionStringBuilder(connectionString) { Mode = SqliteOpenMode.ReadOnly }.ToString());
				// If this open fails too, the exception leaves the constructor.
				_connection.Open();
				// Recorded so callers can see through IsReadOnly that writes will fail.
				_readOnly = true;
			}
			if (!_readOnly)
				// Many single-row updates (mids recalculation): the write-ahead log spares a disk sync per update.
				Execute("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL;");
			// Read once here. GetHeader yields null when HeaderTable is empty.
			Header = GetHeader();
			// Loaded after the header. The column lists of markers, totals and data tables are
			// derived from this list.
			MidsList = new MidsList(GetMids());
		}

		/// <summary>
		/// Cached at opening. The Update… header methods write only the file, except
		/// ClearConversionRequired, which also changes this object.
		/// </summary>
		public HeaderRow Header { get; private set; }

		/// <summary>The project file.</summary>
		internal string FileName => new SqliteConnectionStringBuilder(_connection.ConnectionString).DataSource;

		/// <summary>
		/// Read once at opening; UpdateMid writes the file but does not rebuild this list.
		/// </summary>
		public MidsList MidsList { get; private set; }

		/// <summary>
		/// True when the file was opened read-only.
		/// </summary>
		public bool IsReadOnly()
		{
			// Set only in the constructor, so it doesn't change while the instance lives.
			return _readOnly;
		}

		/// <summary>
		/// Closes the shared connection.
		/// </summary>
		public void Close()
		{
			// Taken so a command already running on another thread finishes before the connection
			// closes.
			lock (_lock)
				_connection.Close();
		}

		#region Commands

		private SqliteCommand Command(string sql, params object[] values)
		{
			// The caller disposes the command and must already hold _lock.
			SqliteCommand command = _connection.CreateCommand();
			// The SQL text must refer to exactly these parameter names.
			command.CommandText = sql;
			// Parameter numbers start at 1, so values[0] is @p1. A null value is bound as DBNull
			// and stored as NULL.
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("@p" + (i + 1), values[i] ?? DBNull.Value);
			// Returned unexecuted; Execute, Scalar and Query run it.
			return command;
		}

		/// <summary>
		/// Runs a statement and returns the number of changed rows.
		/// </summary>
		private int Execute(string sql, params object[] values)
		{
			// The upsert methods use a result of 0 to know that no row existed and an INSERT is
			// needed.
			lock (_lock)
				using (SqliteCommand command = Command(sql, values))
					return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs a statement and returns the first column of its first row.
		/// </summary>
		private object Scalar(string sql, params object[] values)
		{
			// ExecuteScalar returns null when the query yields no row, which the settings getters
			// replace with a default through ??.
			lock (_lock)
				using (SqliteCommand command = Command(sql, values))
					return command.ExecuteScalar();
		}

		/// <summary>
		/// Runs a query and maps each row through the callback into a list.
		/// </summary>
		private List<T> Query<T>(string sql, Func<SqliteDataReader, T> read, params object[] values)
		{
			// All rows are collected before returning, so callers get a complete list and no open
			// reader.
			var rows = new List<T>();
			// The lock is held for the whole read, and the callback runs inside it once per row.
			lock (_lock)
				using (SqliteCommand command = Command(sql, values))
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
						rows.Add(read(reader));
			// Empty when the query found no row; never null.
			return rows;
		}

		/// <summary>
		/// SQLite stores booleans as integers, and Convert.ToBoolean turns any nonzero number into
		/// true.
		/// </summary>
		private static bool Bool(SqliteDataReader r, string column) => Convert.ToBoolean(r[column], CultureInfo.InvariantCulture);

		/// <summary>
		/// Throws for NULL, so nullable columns are checked for DBNull before this is called.
		/// </summary>
		private static int Int(SqliteDataReader r, string column) => Convert.ToInt32(r[column], CultureInfo.InvariantCulture);

		/// <summary>
		/// Used for ticks and stored enum values.
		/// </summary>
		private static long Long(SqliteDataReader r, string column) => Convert.ToInt64(r[column], CultureInfo.InvariantCulture);

		/// <summary>
		/// Invariant culture keeps a value stored as text independent of the user's decimal sign.
		/// </summary>
		private static double Double(SqliteDataReader r, string column) => Convert.ToDouble(r[column], CultureInfo.InvariantCulture);

		/// <summary>
		/// NULL becomes null; other values become their invariant text.
		/// </summary>
		private static string Text(SqliteDataReader r, string column) => r[column] is DBNull ? null : Convert.ToString(r[column], CultureInfo.InvariantCulture);

		/// <summary>
		/// NULL becomes null; REAL values are narrowed to float.
		/// </summary>
		private static float? NullableFloat(object value) => value is DBNull || value == null ? (float?)null : Convert.ToSingle(value, CultureInfo.InvariantCulture);

		/// <summary>
		/// Dates are tick counts; the DateTime built from them has no time zone kind.
		/// </summary>
		private static DateTime Date(SqliteDataReader r, string column) => new DateTime(Long(r, column));

		#endregion

		#region Header

		/// <summary>
		/// Reads the first header row; returns null when HeaderTable is empty.
		/// </summary>
		private HeaderRow GetHeader()
		{
			// The firmware text is parsed as a Version, and NULL ShowTones becomes null.
			// ShowWakeSleepIntervals is set after construction through an initializer.
			return Query("SELECT * FROM [HeaderTable]", r => new HeaderRow(
				Text(r, "DeviceType"), Text(r, "DeviceSN"), Version.Parse(Text(r, "DeviceFirmware")), new TimeSpan(Long(r, "Interval")),
				Bool(r, "HasSpectral"), (SpectralLayout)Int(r, "SpectralLayout"), Bool(r, "ShowAudio"),
				(float)Double(r, "k1"), (float)Double(r, "k2"), (float)Double(r, "k3"), Text(r, "Properties"),
				Bool(r, "YAuto"), Double(r, "YManualMin"), Double(r, "YManualMax"), Bool(r, "RtaAuto"), Double(r, "RtaManualMin"), Double(r, "RtaManualMax"),
				Bool(r, "ConversionRequired"), Bool(r, "ShowNotes"), Double(r, "NotesWidth"),
				r["ShowTones"] is DBNull ? (PureToneMethod?)null : (PureToneMethod)Int(r, "ShowTones"),
				Bool(r, "ShowHearingThreshold"), Int(r, "RtaPrefix"), Int(r, "RtaWeighting"), (RtaResolution)Int(r, "RtaResolution"),
				(FftPostWeighting)Int(r, "TonePostWeighting"), (ToneAnalysisStandard)Int(r, "ToneStandard"), Double(r, "ToneSeekCriterion"),
				Bool(r, "ShowLegend"), Bool(r, "ShowLegendSpectrum"), Bool(r, "Agc"), Double(r, "GainLog"),
				(ResultDateTimeFormat)Int(r, "ResultDateTimeFormat"), Double(r, "ChartsRatio")) { ShowWakeSleepIntervals = Bool(r, "ShowWakeSleepIntervals") }).FirstOrDefault();
		}

		private void SetHeader(string assignments, params object[] values)
		{
			// The UPDATE has no WHERE clause, so it changes every header row; the file is expected
			// to hold one.
			Execute("UPDATE [HeaderTable] SET " + assignments, values);
		}

		/// <summary>
		/// Clears the flag both in the file and in the cached Header.
		/// </summary>
		public void ClearConversionRequired()
		{
			// A literal 0, so no parameter is bound.
			SetHeader("[ConversionRequired]=0");
			// The only header setter that also updates the cached object, keeping Header in step
			// with the file for this flag.
			Header.ConversionRequired = false;
		}

		/// <summary>
		/// The header setters below write only the file; Header keeps the values read at opening.
		/// </summary>
		public void UpdateShowAudio(bool value) => SetHeader("[ShowAudio]=@p1", value);

		/// <summary>
		/// The three k constants are written together in one statement.
		/// </summary>
		public void UpdateK(float k1, float k2, float k3) => SetHeader("[k1]=@p1, [k2]=@p2, [k3]=@p3", k1, k2, k3);

		/// <summary>
		/// Both the level axis and the spectrum axis ranges are written in one UPDATE.
		/// </summary>
		public void UpdateYRange(bool yAuto, double yMin, double yMax, bool rtaAuto, double rtaMin, double rtaMax) =>
			SetHeader("[YAuto]=@p1, [YManualMin]=@p2, [YManualMax]=@p3, [RtaAuto]=@p4, [RtaManualMin]=@p5, [RtaManualMax]=@p6", yAuto, yMin, yMax, rtaAuto, rtaMin, rtaMax);

		/// <summary>
		/// Enums are stored as their int values.
		/// </summary>
		public void UpdateSpectralLayout(SpectralLayout value) => SetHeader("[SpectralLayout]=@p1", (int)value);

		/// <summary>
		/// Writes the show-notes flag.
		/// </summary>
		public void UpdateShowNotes(bool value) => SetHeader("[ShowNotes]=@p1", value);

		/// <summary>
		/// Writes the notes pane width.
		/// </summary>
		public void UpdateNotesWidth(double value) => SetHeader("[NotesWidth]=@p1", value);

		/// <summary>
		/// A null method is stored as NULL, which GetHeader reads back as null.
		/// </summary>
		public void UpdateShowTones(PureToneMethod? value) => SetHeader("[ShowTones]=@p1", value.HasValue ? (object)(int)value.Value : null);

		/// <summary>
		/// Writes the hearing-threshold flag.
		/// </summary>
		public void UpdateShowHearingThreshold(bool value) => SetHeader("[ShowHearingThreshold]=@p1", value);

		/// <summary>
		/// The prefix and weighting are written together.
		/// </summary>
		public void UpdateRtaPrefix(int prefix, int weighting) => SetHeader("[RtaPrefix]=@p1, [RtaWeighting]=@p2", prefix, weighting);

		/// <summary>
		/// Stored as the enum's int value.
		/// </summary>
		public void UpdateRtaResolution(RtaResolution value) => SetHeader("[RtaResolution]=@p1", (int)value);

		/// <summary>
		/// All three tone analysis settings are written in one statement.
		/// </summary>
		public void UpdateToneAnalysis(FftPostWeighting weighting, ToneAnalysisStandard standard, double seekCriterion) =>
			SetHeader("[TonePostWeighting]=@p1, [ToneStandard]=@p2, [ToneSeekCriterion]=@p3", (int)weighting, (int)standard, seekCriterion);

		/// <summary>
		/// Writes the legend flag of the level chart.
		/// </summary>
		public void UpdateShowLegend(bool value) => SetHeader("[ShowLegend]=@p1", value);

		/// <summary>
		/// Writes the legend flag of the spectrum chart.
		/// </summary>
		public void UpdateShowLegendSpectrum(bool value) => SetHeader("[ShowLegendSpectrum]=@p1", value);

		/// <summary>
		/// Writes the charts ratio; the schema default is 0.5.
		/// </summary>
		public void UpdateChartsRatio(double value) => SetHeader("[ChartsRatio]=@p1", value);

		/// <summary>
		/// Writes the wake and sleep intervals flag.
		/// </summary>
		public void UpdateShowWakeSleepIntervals(bool value) => SetHeader("[ShowWakeSleepIntervals]=@p1", value);

		/// <summary>
		/// Writes the AGC flag.
		/// </summary>
		public void UpdateAgc(bool value) => SetHeader("[Agc]=@p1", value);

		/// <summary>
		/// Writes the gain value.
		/// </summary>
		public void UpdateGainLog(double value) => SetHeader("[GainLog]=@p1", value);

		/// <summary>
		/// Stored as the enum's int value.
		/// </summary>
		public void UpdateResultDateTimeFormat(ResultDateTimeFormat value) => SetHeader("[ResultDateTimeFormat]=@p1", (int)value);

		#endregion

		#region Mids

		/// <summary>
		/// Reads the mids in their Order, which is the order MidsList receives them.
		/// </summary>
		private IEnumerable<MidRow> GetMids()
		{
			// The callback builds one MidRow per table row.
			return Query("SELECT * FROM [MidsTable] ORDER BY [Order]", r =>
			{
				// The k flags are read as booleans from integer columns.
				var mid = new MidRow(Text(r, "Name"), Text(r, "Father"), Bool(r, "Visible"), Int(r, "Color"), Bool(r, "Result"), Int(r, "Order"),
					Bool(r, "k1"), Bool(r, "k2"), Bool(r, "k3"));
				// NULL limits stay null.
				mid.MinValue = NullableFloat(r["MinValue"]);
				// The upper limit, also null when not set.
				mid.MaxValue = NullableFloat(r["MaxValue"]);
				// Each mid is returned with both limits filled in.
				return mid;
			});
		}

		/// <summary>
		/// Writes a mid's settings; the mid is matched by Name.
		/// </summary>
		public void UpdateMid(MidRow mid)
		{
			// Name is only used to find the row, so a mid cannot be renamed this way. The cached
			// MidsList is not changed.
			Execute("UPDATE [MidsTable] SET [Visible]=@p1, [Color]=@p2, [Result]=@p3, [Order]=@p4, [Father]=@p5, [MinValue]=@p6, [MaxValue]=@p7 WHERE [Name]=@p8",
				mid.Visible, mid.Color, mid.Result, mid.Order, mid.Father, mid.MinValue, mid.MaxValue, mid.Name);
		}

		/// <summary>
		/// The value columns of markers and totals: one per child mid (the result mids less the math
		/// and percentile mids, which MainViewDataContext.AddCalculatedValues adds), in their order.
		/// </summary>
		private IList<string> ResultColumns => MidsList.Children.Select(m => m.Name).ToList();

		#endregion

		#region Markers

		/// <summary>
		/// Shared by MarkersTable and FileMarkersTable, which have the same columns.
		/// </summary>
		private List<MarkerRow> GetMarkerRows(string table)
		{
			// Read once so every row's values follow the same column order.
			IList<string> columns = ResultColumns;
			// Rows are ordered by start; NULL values become null entries, one per result column.
			return Query("SELECT * FROM [" + table + "] ORDER BY [StartDate]", r => new MarkerRow(Int(r, "ID"), Date(r, "StartDate"), Date(r, "EndDate"),
				new TimeSpan(Long(r, "Duration")), Int(r, "Type"), Text(r, "Notes"), columns.Select(c => NullableFloat(r[c]))));
		}

		/// <summary>
		/// Reads the markers of the project.
		/// </summary>
		public IList<MarkerRow> GetMarkers() => GetMarkerRows("MarkersTable");

		/// <summary>
		/// Inserts a marker; SQLite gives it the next ID because the ID is an autoincrement key.
		/// </summary>
		public void InsertMarker(DateTime start, DateTime end, TimeSpan duration, int typeId, string notes, IList<float?> values)
		{
			// Read once so the column names and the values use the same order.
			IList<string> columns = ResultColumns;
			// Five fixed columns, then one per result column.
			var names = new[] { "StartDate", "EndDate", "Duration", "Type", "Notes" }.Concat(columns).ToList();
			// Values are matched to result columns by position, and missing ones are stored as
			// NULL.
			var parameters = new object[] { start.Ticks, end.Ticks, duration.Ticks, typeId, notes }.Concat(columns.Select((c, i) => values != null && i < values.Count ? (object)values[i] : null)).ToArray();
			// The column list and @p1..@pN follow the same order. With two result columns this
			// binds seven parameters.
			Execute("INSERT INTO [MarkersTable] (" + string.Join(", ", names.Select(n => "[" + n + "]")) + ") VALUES (" +
				string.Join(", ", names.Select((n, i) => "@p" + (i + 1))) + ")", parameters);
		}

		/// <summary>
		/// Rewrites every column of the marker with this ID.
		/// </summary>
		public void UpdateMarker(int id, DateTime start, DateTime end, TimeSpan duration, int typeId, string notes, IList<float?> values)
		{
			// Read once so the SET list and the values line up.
			IList<string> columns = ResultColumns;
			// The same column order as InsertMarker.
			var names = new[] { "StartDate", "EndDate", "Duration", "Type", "Notes" }.Concat(columns).ToList();
			// The ID is appended last, after the values.
			var parameters = new object[] { start.Ticks, end.Ticks, duration.Ticks, typeId, notes }.Concat(columns.Select((c, i) => values != null && i < values.Count ? (object)values[i] : null)).Concat(new object[] { id }).ToArray();
			// The ID is matched to the last parameter: with two result columns the SET list uses
			// @p1..@p7 and the WHERE clause uses @p8.
			Execute("UPDATE [MarkersTable] SET " + string.Join(", ", names.Select((n, i) => "[" + n + "]=@p" + (i + 1))) + " WHERE [ID]=@p" + parameters.Length, parameters);
		}

		/// <summary>
		/// Has no effect when no marker has this ID.
		/// </summary>
		public void DeleteMarker(int id) => Execute("DELETE FROM [MarkersTable] WHERE [ID]=@p1", id);

		/// <summary>
		/// Deletes the given markers by their IDs.
		/// </summary>
		public void DeleteMarkers(IEnumerable<MarkerRow> markers)
		{
			// One DELETE per marker, each taking the lock on its own.
			foreach (MarkerRow marker in markers)
				DeleteMarker(marker.ID);
		}

		/// <summary>
		/// Reads the marker types in ID order.
		/// </summary>
		public IList<MarkerTypeRow> GetMarkerTypes()
		{
			// One MarkerTypeRow per stored type.
			return Query("SELECT * FROM [MarkerTypesTable] ORDER BY [ID]", r => new MarkerTypeRow(Int(r, "ID"), Text(r, "Description"), Bool(r, "Exclude"), Int(r, "Color")));
		}

		/// <summary>
		/// Updates the type with this ID, or inserts it when none exists.
		/// </summary>
		public void UpdateMarkerType(int id, string description, bool exclude, int color)
		{
			// When the UPDATE changes no row, the INSERT runs with the same value array. Its
			// placeholders are reordered, so @p4 (the ID) goes into the ID column and the given ID
			// is kept.
			if (Execute("UPDATE [MarkerTypesTable] SET [Description]=@p1, [Exclude]=@p2, [Color]=@p3 WHERE [ID]=@p4", description, exclude, color, id) == 0)
				Execute("INSERT INTO [MarkerTypesTable] ([ID], [Description], [Exclude], [Color]) VALUES (@p4, @p1, @p2, @p3)", description, exclude, color, id);
		}

		#endregion

		#region Settings

		/// <summary>
		/// Reads the constant lines in ID order.
		/// </summary>
		public ConstantLineRow[] GetConstantLines()
		{
			// Returned as an array.
			return Query("SELECT * FROM [ConstantLinesTable] ORDER BY [ID]", r => new ConstantLineRow(Int(r, "ID"), Bool(r, "Enabled"), Double(r, "Value"), Text(r, "Description"), Int(r, "Color"))).ToArray();
		}

		/// <summary>
		/// Updates the line with row.ID, or adds a new line when that ID is not stored.
		/// </summary>
		public void UpdateConstantLine(ConstantLineRow row)
		{
			// A null description is stored as an empty string because the column is NOT NULL. The
			// INSERT gives no ID, so SQLite assigns a new one, which need not equal row.ID.
			if (Execute("UPDATE [ConstantLinesTable] SET [Enabled]=@p1, [Value]=@p2, [Description]=@p3, [Color]=@p4 WHERE [ID]=@p5", row.Enabled, row.Value, row.Description ?? string.Empty, row.Color, row.ID) == 0)
				Execute("INSERT INTO [ConstantLinesTable] ([Enabled], [Value], [Description], [Color]) VALUES (@p1, @p2, @p3, @p4)", row.Enabled, row.Value, row.Description ?? string.Empty, row.Color);
		}

		/// <summary>
		/// Reads the period definitions; From is a time of day stored as ticks.
		/// </summary>
		public IEnumerable<PeriodDefinition> GetPeriodDefinitions()
		{
			// Ordered by the Period enum's stored number.
			return Query("SELECT * FROM [DenTable] ORDER BY [Period]", r => new PeriodDefinition((Period)Int(r, "Period"), Bool(r, "Enabled"), new TimeSpan(Long(r, "From")), Double(r, "Penalty")));
		}

		/// <summary>
		/// Replaces all period definitions.
		/// </summary>
		public void UpdatePeriodSettings(IEnumerable<PeriodDefinition> periods)
		{
			// Emptied first; Period is the primary key, so two definitions for the same period
			// make the second insert throw.
			Execute("DELETE FROM [DenTable]");
			// Stored as the enum number, with From as ticks.
			foreach (PeriodDefinition period in periods)
				Execute("INSERT INTO [DenTable] ([Period], [Enabled], [From], [Penalty]) VALUES (@p1, @p2, @p3, @p4)", (int)period.Period, period.Enabled, period.From.Ticks, period.Penalty);
		}

		/// <summary>
		/// With no row stored, Scalar returns null and the value is false.
		/// </summary>
		public bool GetSplitNight() => Convert.ToBoolean(Scalar("SELECT [SplitNight] FROM [DenOptionsTable]") ?? false);

		/// <summary>
		/// Writes the split-night flag, adding the row when none is stored.
		/// </summary>
		public void UpdateSplitNight(bool value)
		{
			// The UPDATE has no WHERE clause, so it sets every row; only an empty table gets an
			// INSERT.
			if (Execute("UPDATE [DenOptionsTable] SET [SplitNight]=@p1", value) == 0)
				Execute("INSERT INTO [DenOptionsTable] ([SplitNight]) VALUES (@p1)", value);
		}

		/// <summary>
		/// Reads the penalty of each marker type in the table's own order.
		/// </summary>
		public List<RatingPenalty> GetRatingPenalties()
		{
			// MarkerTypeId refers to a marker type's ID.
			return Query("SELECT * FROM [RatingPenaltiesTable]", r => new RatingPenalty { MarkerType = Int(r, "MarkerTypeId"), Penalty = Double(r, "Penalty") });
		}

		/// <summary>
		/// Reads the rating periods.
		/// </summary>
		public List<RatingPeriod> GetRatingPeriods()
		{
			// Days are stored as DayOfWeek numbers, and the start time and length as ticks. The
			// sub-period is a long cast to Audit.
			return Query("SELECT * FROM [RatingPeriodsTable]", r => new RatingPeriod(Text(r, "Name"), (DayOfWeek)Int(r, "FromDay"), (DayOfWeek)Int(r, "ToDay"),
				new TimeSpan(Long(r, "FromTime")), new TimeSpan(Long(r, "Duration")), (Audit)Long(r, "Subperiod")));
		}

		/// <summary>
		/// Reads the impulse penalty and the markers feature from the first options row.
		/// </summary>
		public Tuple<ImpulsePenalty, MarkersFeature> GetImpulsePenaltyAndMarkersFeature()
		{
			// A NULL MarkersFeature is read as None.
			return Query("SELECT * FROM [RatingOptionsTable]", r => Tuple.Create((ImpulsePenalty)Int(r, "ImpulsePenalty"),
				r["MarkersFeature"] is DBNull ? MarkersFeature.None : (MarkersFeature)Int(r, "MarkersFeature"))).FirstOrDefault()
				?? Tuple.Create(default(ImpulsePenalty), MarkersFeature.None);
		}

		/// <summary>
		/// Replaces the penalties, the options row and the periods, in that order.
		/// </summary>
		public void UpdateRating(List<RatingPenalty> penalties, ImpulsePenalty impulsePenalty, MarkersFeature markersFeature, List<RatingPeriod> periods)
		{
			// The penalties table is emptied before refilling.
			Execute("DELETE FROM [RatingPenaltiesTable]");
			// One INSERT per penalty.
			foreach (RatingPenalty penalty in penalties)
				Execute("INSERT INTO [RatingPenaltiesTable] ([MarkerTypeId], [Penalty]) VALUES (@p1, @p2)", penalty.MarkerType, penalty.Penalty);
			// Kept to one options row.
			Execute("DELETE FROM [RatingOptionsTable]");
			// Both enums are stored as their int values.
			Execute("INSERT INTO [RatingOptionsTable] ([ImpulsePenalty], [MarkersFeature]) VALUES (@p1, @p2)", (int)impulsePenalty, (int)markersFeature);
			// The periods table is emptied before refilling.
			Execute("DELETE FROM [RatingPeriodsTable]");
			// Days as ints, times as ticks, and the sub-period as its long value.
			foreach (RatingPeriod period in periods)
				Execute("INSERT INTO [RatingPeriodsTable] ([Name], [FromDay], [ToDay], [FromTime], [Duration], [Subperiod]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)",
					period.Name, (int)period.FromDay, (int)period.ToDay, period.FromTime.Ticks, period.Duration.Ticks, (long)period.Subperiod);
		}

		/// <summary>
		/// With no row stored, Scalar returns null, and 0 is cast to Audit.
		/// </summary>
		public Audit GetAuditInterval() => (Audit)Convert.ToInt64(Scalar("SELECT [AuditInterval] FROM [AuditOptionsTable]") ?? 0L);

		/// <summary>
		/// Writes the audit interval, adding the row when none is stored.
		/// </summary>
		public void UpdateAuditInterval(Audit value)
		{
			// The UPDATE sets every row; the INSERT runs only when the table is empty.
			if (Execute("UPDATE [AuditOptionsTable] SET [AuditInterval]=@p1", (long)value) == 0)
				Execute("INSERT INTO [AuditOptionsTable] ([AuditInterval]) VALUES (@p1)", (long)value);
		}

		#endregion

		/// <summary>
		/// Creates the tables of an empty project: a data table per resolution with a column per
		/// parent (logged) mid, and markers and totals with a column per result mid.
		/// </summary>
		internal static void CreateSchema(SqliteConnection connection, MidsList mids, IEnumerable<Resolution> resolutions)
		{
			// Result value columns, one REAL NULL per result-enabled mid. A "]" in a name is
			// doubled so the bracket quoting stays intact; a name a]b becomes [a]]b].
			string values = string.Concat(mids.ResultEnabledMids.Select(m => ", [" + m.Name.Replace("]", "]]") + "] REAL NULL"));
			// Data columns, one per parent mid, quoted the same way.
			string data = string.Concat(mids.Parents.Select(m => ", [" + m.Name.Replace("]", "]]") + "] REAL NULL"));
			// All tables are created in one script. Defaults fill the header settings that a new
			// header row may leave out.
			string sql = @"
CREATE TABLE [HeaderTable] ([DeviceType] TEXT NOT NULL, [DeviceSN] TEXT NOT NULL, [DeviceFirmware] TEXT NOT NULL, [Interval] INTEGER NOT NULL, [HasSpectral] INTEGER NOT NULL,
 [SpectralLayout] INTEGER NOT NULL DEFAULT 0, [ShowAudio] INTEGER NOT NULL DEFAULT 0, [k1] REAL NOT NULL DEFAULT 0, [k2] REAL NOT NULL DEFAULT 0, [k3] REAL NOT NULL DEFAULT 0,
 [Properties] TEXT NULL, [Data] BLOB NULL, [YAuto] INTEGER NOT NULL DEFAULT 1, [YManualMin] REAL NOT NULL DEFAULT 0, [YManualMax] REAL NOT NULL DEFAULT 140,
 [RtaAuto] INTEGER NOT NULL DEFAULT 1, [RtaManualMin] REAL NOT NULL DEFAULT 0, [RtaManualMax] REAL NOT NULL DEFAULT 140, [ConversionRequired] INTEGER NOT NULL DEFAULT 0,
 [ShowNotes] INTEGER NOT NULL DEFAULT 0, [NotesWidth] REAL NOT NULL DEFAULT 0, [ShowTones] INTEGER NULL, [ShowHearingThreshold] INTEGER NOT NULL DEFAULT 0,
 [RtaPrefix] INTEGER NOT NULL DEFAULT 0, [RtaWeighting] INTEGER NOT NULL DEFAULT 0, [RtaResolution] INTEGER NOT NULL DEFAULT 0, [TonePostWeighting] INTEGER NOT NULL DEFAULT 0,
 [ToneStandard] INTEGER NOT NULL DEFAULT 0, [ToneSeekCriterion] REAL NOT NULL DEFAULT 0, [ShowLegend] INTEGER NOT NULL DEFAULT 1, [ShowLegendSpectrum] INTEGER NOT NULL DEFAULT 1,
 [Agc] INTEGER NOT NULL DEFAULT 0, [GainLog] REAL NOT NULL DEFAULT 0, [ResultDateTimeFormat] INTEGER NOT NULL DEFAULT 0, [ChartsRatio] REAL NOT NULL DEFAULT 0.5,
 [ShowWakeSleepIntervals] INTEGER NOT NULL DEFAULT 0);
CREATE TABLE [MidsTable] ([Name] TEXT NOT NULL PRIMARY KEY, [k1] INTEGER NOT NULL DEFAULT 0, [k2] INTEGER NOT NULL DEFAULT 0, [k3] INTEGER NOT NULL DEFAULT 0,
 [Visible] INTEGER NOT NULL, [Color] INTEGER NOT NULL, [Result] INTEGER NOT NULL, [Order] INTEGER NOT NULL, [Father] TEXT NULL, [MinValue] REAL NULL, [MaxValue] REAL NULL);
CREATE TABLE [MarkersTable] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [StartDate] INTEGER NOT NULL, [EndDate] INTEGER NOT NULL, [Duration] INTEGER NOT NULL,
 [Type] INTEGER NOT NULL, [Notes] TEXT NULL" + values + @");
CREATE TABLE [MarkerTypesTable] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Description] TEXT NULL, [Exclude] INTEGER NOT NULL DEFAULT 0, [Color] INTEGER NOT NULL);
CREATE TABLE [ConstantLinesTable] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [Enabled] INTEGER NOT NULL, [Value] REAL NOT NULL, [Description] TEXT NOT NULL, [Color] INTEGER NOT NULL);
CREATE TABLE [DenTable] ([Period] INTEGER NOT NULL PRIMARY KEY, [Enabled] INTEGER NOT NULL, [From] INTEGER NOT NULL, [Penalty] REAL NOT NULL);
CREATE TABLE [DenOptionsTable] ([SplitNight] INTEGER NOT NULL);
CREATE TABLE [RatingPeriodsTable] ([Name] TEXT NOT NULL, [FromDay] INTEGER NOT NULL, [ToDay] INTEGER NOT NULL, [FromTime] INTEGER NOT NULL, [Duration] INTEGER NOT NULL, [Subperiod] INTEGER NOT NULL);
CREATE TABLE [RatingPenaltiesTable] ([MarkerTypeId] INTEGER NOT NULL, [Penalty] REAL NOT NULL);
CREATE TABLE [RatingOptionsTable] ([ImpulsePenalty] INTEGER NOT NULL, [MarkersFeature] INTEGER NULL);
CREATE TABLE [AuditOptionsTable] ([AuditInterval] INTEGER NOT NULL);
CREATE TABLE [FileMarkersTable] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [StartDate] INTEGER NOT NULL, [EndDate] INTEGER NOT NULL, [Duration] INTEGER NOT NULL,
 [Type] INTEGER NOT NULL, [Notes] TEXT NULL" + values + @");
CREATE TABLE [AuditIntervalsTable] ([StartDate] INTEGER NOT NULL PRIMARY KEY, [IntervalDuration] INTEGER NOT NULL, [Duration] INTEGER NOT NULL" + values + @");
CREATE TABLE [MarkerTypeTotalsTable] ([ID] INTEGER NOT NULL PRIMARY KEY, [Duration] INTEGER NOT NULL, [IsExpanded] INTEGER NOT NULL" + values + @");
CREATE TABLE [RtaMathOnDbTable] ([Name] TEXT NOT NULL PRIMARY KEY, [RtaWeighting] INTEGER NULL, [FromFrequency] REAL NULL, [ToFrequency] REAL NULL);
CREATE TABLE [StatsTable] ([MidOrder] INTEGER NOT NULL, [Auto] INTEGER NULL, [XManualMin] REAL NULL, [XManualMax] REAL NULL, [YManualMax] REAL NULL, [SingleMarker] INTEGER NULL,
 [ShowStatsInChart] INTEGER NULL, [ShowStatsInResult] INTEGER NULL, [ShowRtaStatsInResult] INTEGER NULL, [FromFrequency] REAL NULL, [ToFrequency] REAL NULL);
CREATE TABLE [StatsLnTable] ([Value] REAL NOT NULL PRIMARY KEY);
CREATE TABLE [CalculatedStatsTable] ([AuditInterval] INTEGER NOT NULL, [SingleMarker] INTEGER NULL);
CREATE TABLE [StatisticalDistributionsTable] ([MidOrder] INTEGER NOT NULL, [MarkerTypeID] INTEGER NOT NULL, [StartDate] INTEGER NULL, [Value] REAL NOT NULL, [Counter] INTEGER NOT NULL);
CREATE TABLE [AudioTable] ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, [StartDate] INTEGER NOT NULL, [EndDate] INTEGER NOT NULL, [Channels] INTEGER NOT NULL, [SampleRate] INTEGER NOT NULL,
 [BitRate] INTEGER NOT NULL, [BlockAlign] INTEGER NOT NULL, [AverageBytesPerSecond] INTEGER NOT NULL, [WaveFormat] INTEGER NOT NULL, [FullScalePeakLevel] TEXT NULL,
 [Originator] TEXT NULL, [Version] INTEGER NOT NULL, [CodingHistory] TEXT NULL, [DataPosition] INTEGER NOT NULL);
CREATE TABLE [PropertiesTable] ([ReportTitleVisible] INTEGER NOT NULL, [ReportTitle] TEXT NOT NULL, [StartEndDateVisible] INTEGER NOT NULL, [ReportFirstPageCommentVisible] INTEGER NOT NULL,
 [ReportFirstPageComment] TEXT NULL, [ConfigurationVisible] INTEGER NOT NULL, [ReportBodyCommentVisible] INTEGER NOT NULL, [ReportBodyComment] TEXT NULL, [ReportResultsVisible] INTEGER NOT NULL,
 [ReportLastPageCommentVisible] INTEGER NOT NULL, [ReportLastPageComment] TEXT NULL, [LogoVisible] INTEGER NOT NULL, [Logo] BLOB NULL, [SignatureVisible] INTEGER NOT NULL,
 [Signature] BLOB NULL, [ReportImageVisible] INTEGER NOT NULL, [ReportImage] BLOB NULL);
CREATE TABLE [AutomaticMarkersTable] ([Name] TEXT NOT NULL PRIMARY KEY, [Value] TEXT NULL);" +
				string.Concat(resolutions.Select(r => "\nCREATE TABLE [" + TimeHelper.TableName(r) + "] ([DateTime] INTEGER NOT NULL PRIMARY KEY" + data + ");"));
			// The command runs on the caller's connection, not on a DbManager instance's
			// connection.
			using (SqliteCommand command = connection.CreateCommand())
			{
				// The whole script is one command text; the data tables come last, one per
				// resolution, with DateTime as the primary key, so each stamp appears once per
				// table.
				command.CommandText = sql;
				// Creates empty tables only; no rows are inserted.
				command.ExecuteNonQuery();
			}
		}
	}
}
