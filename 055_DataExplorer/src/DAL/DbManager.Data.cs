/*
 * Reads and writes the logged interval rows, the marker-like result tables, statistics, audio rows
 * and the report and marker-generator settings of the project file. Everything goes through the
 * Query, Execute and Command helpers of the other DbManager part and its one locked connection.
 * Data-table columns follow the parent mids and result columns follow the child mids, both taken
 * from the MidsList read when the file was opened. Most settings tables are replaced whole: a
 * DELETE, then one INSERT per row, each its own command. Dates are stored as DateTime ticks in
 * INTEGER columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace DataExplorer.DAL
{
	/// <summary>First and last row and row count of one data table.</summary>
	public class TableInfo
	{
		/// <summary>
		/// DateTime.MinValue when the table has no rows, because MIN over an empty table is NULL.
		/// </summary>
		public DateTime MinDate { get; internal set; }
		/// <summary>
		/// Likewise DateTime.MinValue for an empty table; otherwise the stamp of the last row.
		/// </summary>
		public DateTime MaxDate { get; internal set; }
		/// <summary>
		/// Zero for an empty table.
		/// </summary>
		public int Count { get; internal set; }
	}

	/// <summary>
	/// The logged data (one table per resolution, Log_&lt;Resolution&gt;, a row per interval stamped
	/// at its end with one value per parent mid), totals, statistics, audio and report settings.
	/// Dates are stored as ticks.
	/// </summary>
	public partial class DbManager
	{
		#region Typed readers

		/// <summary>A reader whose columns hold the CLR types the callers cast to.</summary>
		private IDataReader Typed(string sql, IList<Tuple<string, Type>> columns, params object[] values)
		{
			// The rows are copied into an in-memory table, so the returned reader holds no lock
			// and no open command once Typed returns.
			var table = new DataTable();
			// Each name must also be a column of the query's result, because the row callback
			// looks values up by these names.
			foreach (Tuple<string, Type> column in columns)
				table.Columns.Add(column.Item1, column.Item2);
			// Values are converted per column by ToClr. A DateTime column stored as ticks
			// 637000000000000000 becomes that DateTime; a stored integer 5 in a float column
			// becomes 5f.
			foreach (object[] row in Query(sql, r => columns.Select(c => ToClr(r[c.Item1], c.Item2)).ToArray(), values))
				table.Rows.Add(row);
			// DataTable.CreateDataReader gives a forward-only reader over the copied rows, in the
			// order the SQL returned them.
			return table.CreateDataReader();
		}

		/// <summary>
		/// Turns one SQLite value into the CLR type the DataTable column expects.
		/// </summary>
		private static object ToClr(object value, Type type)
		{
			// NULL becomes DBNull.Value, which a DataTable row takes for a missing value in any
			// column type.
			if (value is DBNull || value == null)
				return DBNull.Value;
			// Dates are stored as tick counts, so they are rebuilt from the integer and not
			// converted from text.
			if (type == typeof(DateTime))
				return new DateTime(Convert.ToInt64(value, CultureInfo.InvariantCulture));
			// Invariant culture keeps the conversion independent of the user's number format.
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		#endregion

		#region Log data

		/// <summary>
		/// One name per parent mid, in MidsList order. These are the value columns of every Log_
		/// table, so GetData and GetDataReader read values in this order.
		/// </summary>
		private IList<string> DataColumns => MidsList.Parents.Select(m => m.Name).ToList();

		/// <summary>
		/// The resolutions offered depend only on the project's logging interval in the cached
		/// header.
		/// </summary>
		internal ResolutionTable GetResolutions() => new ResolutionTable(Header.Interval);

		/// <summary>
		/// One aggregate query over the resolution's table.
		/// </summary>
		public TableInfo GetTableInfo(Resolution resolution)
		{
			// An aggregate without GROUP BY always returns exactly one row, so First finds a row
			// even for an empty table.
			return Query("SELECT MIN([DateTime]) AS [Min], MAX([DateTime]) AS [Max], COUNT(*) AS [Count] FROM [" + TimeHelper.TableName(resolution) + "]", r => new TableInfo
			{
				MinDate = r["Min"] is DBNull ? DateTime.MinValue : Date(r, "Min"),
				MaxDate = r["Max"] is DBNull ? DateTime.MinValue : Date(r, "Max"),
				Count = Int(r, "Count")
			}).First();
		}

		/// <summary>The rows stamped from <paramref name="from"/> to <paramref name="to"/>.</summary>
		public IList<LogDataRow> GetData(DateTime from, DateTime to, Resolution resolution)
		{
			// Read once, before the query, so every row lists its values in the same column order.
			IList<string> columns = DataColumns;
			// Both ends are inclusive and rows come in time order. A NULL cell becomes a null
			// entry, so each row has one entry per parent mid.
			return Query("SELECT * FROM [" + TimeHelper.TableName(resolution) + "] WHERE [DateTime] >= @p1 AND [DateTime] <= @p2 ORDER BY [DateTime]",
				r => new LogDataRow(Date(r, "DateTime"), columns.Select(c => NullableFloat(r[c])).ToList()), from.Ticks, to.Ticks);
		}

		/// <summary>The same rows as GetData: DateTime, then one float column per parent mid.</summary>
		public IDataReader GetDataReader(DateTime from, DateTime to, Resolution resolution)
		{
			// The first column is the row's time stamp, rebuilt from ticks by ToClr.
			var columns = new List<Tuple<string, Type>> { Tuple.Create("DateTime", typeof(DateTime)) };
			// Then one float column per parent mid, named after the mid, in the same order as
			// GetData.
			columns.AddRange(DataColumns.Select(c => Tuple.Create(c, typeof(float))));
			// Same query as GetData, but the rows are copied into a DataTable before the reader is
			// returned.
			return Typed("SELECT * FROM [" + TimeHelper.TableName(resolution) + "] WHERE [DateTime] >= @p1 AND [DateTime] <= @p2 ORDER BY [DateTime]", columns, from.Ticks, to.Ticks);
		}

		/// <summary>Runs an UPDATE of one row whose values are @p0, @p1, … and whose time is @dt.</summary>
		public void UpdateValues(string sql, DateTime dateTime, IList<float?> values)
		{
			// Takes the lock itself because this method builds its own command and does not go
			// through Execute.
			lock (_lock)
				using (SqliteCommand command = _connection.CreateCommand())
				{
					// The caller's SQL must use @p0, @p1, … for the values and @dt for the row
					// time. These names start at zero, unlike the @p1-based names that Command
					// binds.
					command.CommandText = sql;
					// Null, NaN and infinite values are all stored as NULL. For example, {55.2,
					// NaN} binds @p0 = 55.2 and @p1 = NULL.
					for (int i = 0; i < values.Count; i++)
						command.Parameters.AddWithValue("@p" + i, values[i].HasValue && !float.IsNaN(values[i].Value) && !float.IsInfinity(values[i].Value) ? (object)values[i].Value : DBNull.Value);
					// The row is matched by its stamp in ticks, the same form the Log_ tables use
					// as their key.
					command.Parameters.AddWithValue("@dt", dateTime.Ticks);
					// The number of changed rows is not checked, so a time with no row changes
					// nothing.
					command.ExecuteNonQuery();
				}
		}

		/// <summary>
		/// A NULL RtaWeighting is read as -1. The two frequencies are read as doubles.
		/// </summary>
		public IList<MidsValuesOnDbRow> GetMidsValuesOnDb()
		{
			// Rows come in the table's own order, since the query has no ORDER BY.
			return Query("SELECT * FROM [RtaMathOnDbTable]", r => new MidsValuesOnDbRow(Text(r, "Name"), r["RtaWeighting"] is DBNull ? -1 : Int(r, "RtaWeighting"),
				Double(r, "FromFrequency"), Double(r, "ToFrequency")));
		}

		/// <summary>
		/// Replaces the whole table with the given rows.
		/// </summary>
		public void UpdateMidsValuesOnDb(IList<MidsValuesOnDbRow> rows)
		{
			// The delete and each insert are separate commands; each takes the lock on its own.
			Execute("DELETE FROM [RtaMathOnDbTable]");
			// Name is the primary key, so two rows with the same name make the second insert
			// throw, after the table was already emptied.
			foreach (MidsValuesOnDbRow row in rows)
				Execute("INSERT INTO [RtaMathOnDbTable] ([Name], [RtaWeighting], [FromFrequency], [ToFrequency]) VALUES (@p1, @p2, @p3, @p4)",
					row.Name, row.RtaWeightingOrInvalid, row.FromFrequencyOrGlidingInterval, row.ToFrequencyOrZero);
		}

		#endregion

		#region Marker rows of other tables

		/// <summary>
		/// Inserts one row of a table laid out as fixed fields followed by one value column per
		/// child mid.
		/// </summary>
		private void InsertMarkerRow(string table, IEnumerable<KeyValuePair<string, object>> fields, IList<float?> values)
		{
			// Result values are matched to columns by position. A null or short list leaves the
			// remaining columns NULL, because Command binds null as DBNull.
			var pairs = fields.Concat(ResultColumns.Select((c, i) => new KeyValuePair<string, object>(c, values != null && i < values.Count ? values[i] : null))).ToList();
			// Column names and @p1..@pN are built in the same pair order. With three fixed fields
			// and two result columns there are five columns, bound to @p1..@p5.
			Execute("INSERT INTO [" + table + "] (" + string.Join(", ", pairs.Select(p => "[" + p.Key + "]")) + ") VALUES (" +
				string.Join(", ", pairs.Select((p, i) => "@p" + (i + 1))) + ")", pairs.Select(p => p.Value).ToArray());
		}

		/// <summary>
		/// Builds one column-name and value pair for InsertMarkerRow.
		/// </summary>
		private static KeyValuePair<string, object> Field(string name, object value) => new KeyValuePair<string, object>(name, value);

		/// <summary>
		/// FileMarkersTable has the same layout as MarkersTable, so it is read by the shared
		/// GetMarkerRows.
		/// </summary>
		public IList<MarkerRow> GetFileMarkers() => GetMarkerRows("FileMarkersTable");

		/// <summary>
		/// Updates the duration and result values of the file marker that starts at the given time.
		/// </summary>
		public void UpdateFileMarker(DateTime startDate, TimeSpan duration, IList<float?> values)
		{
			// Read once so the SET list and the bound values use the same column order.
			IList<string> columns = ResultColumns;
			// The parameters are the duration ticks, then one value per result column (null where
			// missing), then the start ticks last.
			var parameters = new object[] { duration.Ticks }.Concat(columns.Select((c, i) => values != null && i < values.Count ? (object)values[i] : null)).Concat(new object[] { startDate.Ticks }).ToArray();
			// The start is bound to the last parameter. With two result columns this builds SET
			// [Duration]=@p1, …=@p2, …=@p3 WHERE [StartDate]=@p4, and every file marker with that
			// start is updated.
			Execute("UPDATE [FileMarkersTable] SET [Duration]=@p1" + string.Concat(columns.Select((c, i) => ", [" + c + "]=@p" + (i + 2))) + " WHERE [StartDate]=@p" + parameters.Length, parameters);
		}

		/// <summary>
		/// Audit intervals carry an interval length and a duration in place of an end date and
		/// type.
		/// </summary>
		public IList<MarkerRow> GetAuditIntervals()
		{
			// Fixes the value column order for every row of this read.
			IList<string> columns = ResultColumns;
			// Rows come ordered by start date.
			return Query("SELECT * FROM [AuditIntervalsTable] ORDER BY [StartDate]", r => new MarkerRow(Date(r, "StartDate"), new TimeSpan(Long(r, "IntervalDuration")),
				new TimeSpan(Long(r, "Duration")), columns.Select(c => NullableFloat(r[c]))));
		}

		/// <summary>
		/// Replaces all stored audit intervals.
		/// </summary>
		public void UpdateAuditIntervals(IList<MarkerRow> rows)
		{
			// Emptied first, because StartDate is the primary key and the new rows may reuse
			// existing starts.
			Execute("DELETE FROM [AuditIntervalsTable]");
			// A null list just leaves the table empty. Two rows with the same start make the
			// second insert throw, after the delete has already run.
			foreach (MarkerRow row in rows ?? new List<MarkerRow>())
				InsertMarkerRow("AuditIntervalsTable", new[] { Field("StartDate", row.StartDate.Ticks), Field("IntervalDuration", row.IntervalDuration.Ticks), Field("Duration", row.Duration.Ticks) }, row.Values);
		}

		/// <summary>
		/// Reads the stored duration totals per marker type.
		/// </summary>
		public IList<MarkerTypeTotalRow> GetMarkerTypeTotals()
		{
			// Fixes the value column order used while reading the rows.
			IList<string> columns = ResultColumns;
			// Rows come ordered by ID. IsExpanded holds the stored expand state of each total.
			return Query("SELECT * FROM [MarkerTypeTotalsTable] ORDER BY [ID]", r => new MarkerTypeTotalRow(Int(r, "ID"), new TimeSpan(Long(r, "Duration")), Bool(r, "IsExpanded"),
				columns.Select(c => NullableFloat(r[c]))));
		}

		/// <summary>
		/// ID is the table's primary key, so inserting an ID that is already stored throws.
		/// </summary>
		public void InsertMarkerTypeTotal(int id, TimeSpan duration, bool isExpanded, IList<float?> values)
		{
			// Only the fixed fields are given here; the result columns come from InsertMarkerRow.
			InsertMarkerRow("MarkerTypeTotalsTable", new[] { Field("ID", id), Field("Duration", duration.Ticks), Field("IsExpanded", isExpanded) }, values);
		}

		/// <summary>Replaces the total of a marker type (0 recorded, 1000 result, 1003 unmarked, else the type's id).</summary>
		public void SetMarkerTypeTotal(int id, TimeSpan duration, bool isExpanded, IList<float?> values)
		{
			// The delete must come first: ID is the primary key, so inserting an ID that is still
			// stored would fail.
			DeleteMarkerTypeTotal(id);
			// Writes the new total with the same ID.
			InsertMarkerTypeTotal(id, duration, isExpanded, values);
		}

		/// <summary>
		/// Has no effect when no total has this ID.
		/// </summary>
		public void DeleteMarkerTypeTotal(int id) => Execute("DELETE FROM [MarkerTypeTotalsTable] WHERE [ID]=@p1", id);

		/// <summary>
		/// Changes only the expand state and leaves the duration and values as stored.
		/// </summary>
		public void UpdateMarkerTypeTotalIsExpanded(int id, bool isExpanded) => Execute("UPDATE [MarkerTypeTotalsTable] SET [IsExpanded]=@p1 WHERE [ID]=@p2", isExpanded, id);

		#endregion

		#region Statistics

		/// <summary>
		/// Reads the statistics settings and the stored Ln percentile levels.
		/// </summary>
		public StatsRow GetStats()
		{
			// The Ln levels are read first, sorted ascending, and the same array goes into the
			// settings row.
			float[] ln = Query("SELECT [Value] FROM [StatsLnTable] ORDER BY [Value]", r => (float)Double(r, "Value")).ToArray();
			// Only the first settings row is used; with none stored, a default StatsRow is
			// returned and the Ln levels read above are not used.
			return Query("SELECT * FROM [StatsTable]", r => new StatsRow(Int(r, "MidOrder"), ln, Bool(r, "Auto"), Double(r, "XManualMin"), Double(r, "XManualMax"), Double(r, "YManualMax"),
				Bool(r, "SingleMarker"), Bool(r, "ShowStatsInChart"), Bool(r, "ShowStatsInResult"), Bool(r, "ShowRtaStatsInResult"), Double(r, "FromFrequency"), Double(r, "ToFrequency"))).FirstOrDefault()
				?? new StatsRow();
		}

		/// <summary>
		/// Replaces the statistics settings and the Ln level list.
		/// </summary>
		public void UpdateStats(StatsRow row)
		{
			// The settings table is kept to one row by deleting before the insert.
			Execute("DELETE FROM [StatsTable]");
			// Thirteen values in column order; the Ln levels are stored apart in StatsLnTable.
			Execute("INSERT INTO [StatsTable] ([MidOrder], [Auto], [XManualMin], [XManualMax], [YManualMax], [SingleMarker], [ShowStatsInChart], [ShowStatsInResult], [ShowRtaStatsInResult], [FromFrequency], [ToFrequency]) " +
				"VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)", row.MidOrder, row.Auto, row.XManualMin, row.XManualMax, row.YManualMax, row.SingleMarker,
				row.ShowStatsInChart, row.ShowStatsInResult, row.ShowRtaStatsInResult, row.FromFrequency, row.ToFrequency);
			// The Ln table is emptied and refilled after the settings row is written.
			Execute("DELETE FROM [StatsLnTable]");
			// Value is the primary key, so duplicates are removed first; {10, 90, 10} stores 10
			// and 90. A null Ln array stores nothing.
			foreach (float value in (row.Ln ?? new float[0]).Distinct())
				Execute("INSERT INTO [StatsLnTable] ([Value]) VALUES (@p1)", value);
		}

		/// <summary>
		/// Reads the settings the stored distributions were computed with.
		/// </summary>
		public CalculatedStatsRow GetCalculatedStats()
		{
			// AuditInterval is stored as a long and cast to Audit; a NULL SingleMarker reads as
			// false. With no row stored, a default row is returned.
			return Query("SELECT * FROM [CalculatedStatsTable]", r => new CalculatedStatsRow((Audit)Long(r, "AuditInterval"), !(r["SingleMarker"] is DBNull) && Bool(r, "SingleMarker"))).FirstOrDefault()
				?? new CalculatedStatsRow();
		}

		/// <summary>
		/// Replaces the single settings row.
		/// </summary>
		public void UpdateCalculatedStats(CalculatedStatsRow row)
		{
			// Deleted first so the table keeps one row.
			Execute("DELETE FROM [CalculatedStatsTable]");
			// The Audit value is stored as its long number.
			Execute("INSERT INTO [CalculatedStatsTable] ([AuditInterval], [SingleMarker]) VALUES (@p1, @p2)", (long)row.AuditInterval, row.SingleMarker);
		}

		/// <summary>Stores the level counts of each distribution under its mid's order, marker type and start.</summary>
		public void InsertStats(IEnumerable<StatisticalDistribution> distributions)
		{
			// Writes one row per level and count pair of each distribution. A missing marker type
			// is stored as ID 0 and a missing start as NULL.
			foreach (StatisticalDistribution distribution in distributions)
				foreach (KeyValuePair<float, int> count in distribution.Data)
					Execute("INSERT INTO [StatisticalDistributionsTable] ([MidOrder], [MarkerTypeID], [StartDate], [Value], [Counter]) VALUES (@p1, @p2, @p3, @p4, @p5)",
						distribution.Mid.Order, distribution.MarkerType?.ID ?? 0, distribution.StartDate?.Ticks, count.Key, count.Value);
		}

		/// <summary>
		/// The stored distributions as a typed, fully read reader.
		/// </summary>
		public IDataReader GetStatsReader()
		{
			// A NULL StartDate stays DBNull in the reader; stored starts come back as DateTime
			// from ticks.
			return Typed("SELECT * FROM [StatisticalDistributionsTable]", new[]
			{
				Tuple.Create("MidOrder", typeof(int)), Tuple.Create("MarkerTypeID", typeof(int)), Tuple.Create("StartDate", typeof(DateTime)),
				Tuple.Create("Value", typeof(float)), Tuple.Create("Counter", typeof(int))
			});
		}

		/// <summary>
		/// Empties the distribution table of every mid.
		/// </summary>
		public void DeleteAllStats() => Execute("DELETE FROM [StatisticalDistributionsTable]");

		/// <summary>
		/// Deletes the stored distributions of the given mids.
		/// </summary>
		public void DeleteStats(IEnumerable<MidRow> mids)
		{
			// Matched by the mid's Order, the key the distributions were stored under; one DELETE
			// per mid.
			foreach (MidRow mid in mids)
				Execute("DELETE FROM [StatisticalDistributionsTable] WHERE [MidOrder]=@p1", mid.Order);
		}

		#endregion

		#region Audio, report properties, automatic markers

		/// <summary>
		/// Reads the audio file rows in start-date order.
		/// </summary>
		public IList<AudioRow> GetAudio()
		{
			// A NULL FullScalePeakLevel becomes an empty string; the other text fields may come
			// back null.
			return Query("SELECT * FROM [AudioTable] ORDER BY [StartDate]", r => new AudioRow(Int(r, "ID"), Date(r, "StartDate"), Date(r, "EndDate"), Int(r, "Channels"), Int(r, "SampleRate"),
				Int(r, "BitRate"), Int(r, "BlockAlign"), Int(r, "AverageBytesPerSecond"), (TordeZo.Media.WaveFormat)Int(r, "WaveFormat"), Text(r, "FullScalePeakLevel") ?? string.Empty,
				Text(r, "Originator"), Int(r, "Version"), Text(r, "CodingHistory"), Long(r, "DataPosition")));
		}

		/// <summary>
		/// These names are both the PropertiesTable columns and the PropertiesRow properties
		/// UpdateProperties reads by reflection. A name without a matching public property makes
		/// GetProperty return null and the update throw.
		/// </summary>
		private static readonly string[] PropertyColumns =
		{
			"ReportTitleVisible", "ReportTitle", "StartEndDateVisible", "ReportFirstPageCommentVisible", "ReportFirstPageComment", "ConfigurationVisible", "ReportBodyCommentVisible",
			"ReportBodyComment", "ReportResultsVisible", "ReportLastPageCommentVisible", "ReportLastPageComment", "LogoVisible", "Logo", "SignatureVisible", "Signature", "ReportImageVisible", "ReportImage"
		};

		/// <summary>The report settings; the defaults of a new report where none are stored.</summary>
		public PropertiesRow Properties
		{
			// Reads the stored report settings row.
			get
			{
				// NULL comments are read as empty strings. The three images use "as byte[]", so a
				// NULL blob becomes null.
				return Query("SELECT * FROM [PropertiesTable]", r => new PropertiesRow(Bool(r, "ReportTitleVisible"), Text(r, "ReportTitle"), Bool(r, "StartEndDateVisible"),
					Bool(r, "ReportFirstPageCommentVisible"), Text(r, "ReportFirstPageComment") ?? string.Empty, Bool(r, "ConfigurationVisible"), Bool(r, "ReportBodyCommentVisible"),
					Text(r, "ReportBodyComment") ?? string.Empty, Bool(r, "ReportResultsVisible"), Bool(r, "ReportLastPageCommentVisible"), Text(r, "ReportLastPageComment") ?? string.Empty,
					Bool(r, "LogoVisible"), r["Logo"] as byte[], Bool(r, "SignatureVisible"), r["Signature"] as byte[], Bool(r, "ReportImageVisible"), r["ReportImage"] as byte[])).FirstOrDefault()
					?? new PropertiesRow();
			}
		}

		/// <summary>
		/// Replaces the stored report settings with one row.
		/// </summary>
		public void UpdateProperties(PropertiesRow properties)
		{
			// Deleted first so only one settings row is kept.
			Execute("DELETE FROM [PropertiesTable]");
			// Columns and @p1..@p17 follow PropertyColumns, and each value is read from the
			// PropertiesRow property of the same name in that same order.
			Execute("INSERT INTO [PropertiesTable] (" + string.Join(", ", PropertyColumns.Select(c => "[" + c + "]")) + ") VALUES (" +
				string.Join(", ", PropertyColumns.Select((c, i) => "@p" + (i + 1))) + ")", PropertyColumns.Select(c => typeof(PropertiesRow).GetProperty(c).GetValue(properties)).ToArray());
		}

		/// <summary>
		/// The public properties of the options class that have both a getter and a setter; each is
		/// stored as one name and value row.
		/// </summary>
		private static IEnumerable<PropertyInfo> OptionProperties => typeof(AutomaticMarkersOptions).GetProperties().Where(p => p.CanRead && p.CanWrite);

		/// <summary>The options of the automatic marker generator, one row per option.</summary>
		public AutomaticMarkersOptions GetAutomaticMarkersOptions()
		{
			// Starts from the class defaults, so any option not stored keeps its default.
			var options = new AutomaticMarkersOptions();
			// Name is the primary key, so the dictionary never meets a duplicate key.
			Dictionary<string, string> stored = Query("SELECT [Name], [Value] FROM [AutomaticMarkersTable]", r => Tuple.Create(Text(r, "Name"), Text(r, "Value"))).ToDictionary(t => t.Item1, t => t.Item2);
			// Stored names that match no property are ignored, and a NULL value keeps the default.
			foreach (PropertyInfo property in OptionProperties.Where(p => stored.ContainsKey(p.Name) && stored[p.Name] != null))
				property.SetValue(options, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(stored[property.Name]));
			// Each stored value was parsed with the property type's converter using invariant
			// culture, the same form UpdateAutomaticMarkersOptions writes.
			return options;
		}

		/// <summary>
		/// Writes every option as text.
		/// </summary>
		public void UpdateAutomaticMarkersOptions(AutomaticMarkersOptions options)
		{
			// The old rows are deleted so that options no longer on the class do not stay behind.
			Execute("DELETE FROM [AutomaticMarkersTable]");
			// Each value is written as invariant text by the property type's converter;
			// GetAutomaticMarkersOptions reads it back with the same converter.
			foreach (PropertyInfo property in OptionProperties)
				Execute("INSERT INTO [AutomaticMarkersTable] ([Name], [Value]) VALUES (@p1, @p2)", property.Name,
					TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(options)));
		}

		#endregion
	}
}
