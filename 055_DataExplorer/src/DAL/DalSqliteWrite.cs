using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Data.Sqlite;
using TordeZo.Media;

namespace DataExplorer.DAL
{
	/// <summary>The target project database of an export and the write mode used while it is filled.</summary>
	public class SqlInfo
	{
		/// <summary>The connection string of the export under way.</summary>
		internal static string CurrentConnectionString { get; private set; }

		internal static void SetConnectionString(string connectionString)
		{
			CurrentConnectionString = connectionString;
		}

		internal SqlInfo(string connectionString)
		{
			ConnectionString = connectionString;
		}

		internal string ConnectionString { get; }

		internal SqliteConnection Connection { get; private set; }

		/// <summary>Opens the target for bulk writing: no journal file, no waiting for the disk.</summary>
		internal void ApplyIndexMode()
		{
			Connection = new SqliteConnection(ConnectionString);
			Connection.Open();
			Run("PRAGMA journal_mode=MEMORY; PRAGMA synchronous=OFF;");
		}

		/// <summary>Back to safe writing, and closes the target.</summary>
		internal void RestoreIndexMode()
		{
			if (Connection == null)
				return;
			Run("PRAGMA synchronous=FULL; PRAGMA journal_mode=DELETE;");
			Connection.Close();
			Connection = null;
		}

		internal int Run(string sql, params object[] values)
		{
			using (SqliteCommand command = Connection.CreateCommand())
			{
				command.CommandText = sql;
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + (i + 1), values[i] ?? DBNull.Value);
				return command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Writes a time range of a project as a new project: its tables and settings, the data rows,
	/// markers and audio rows of the range (markers cut to it), all moved by a time shift.
	/// </summary>
	public class DalSqliteWrite
	{
		private static readonly string[] Unchanged =
		{
			"HeaderTable", "MidsTable", "MarkerTypesTable", "ConstantLinesTable", "DenTable", "DenOptionsTable", "RatingPeriodsTable", "RatingPenaltiesTable",
			"RatingOptionsTable", "AuditOptionsTable", "RtaMathOnDbTable", "StatsTable", "StatsLnTable", "PropertiesTable", "AutomaticMarkersTable"
		};

		private readonly SqlInfo _info;
		private readonly IProgress<int> _progress;
		private readonly CancellationToken _token;

		public DalSqliteWrite(SqlInfo info, IProgress<int> progress, CancellationToken token)
		{
			_info = info;
			_progress = progress;
			_token = token;
		}

		/// <summary>Copies the project in <paramref name="sourceFile"/> from <paramref name="start"/> to <paramref name="end"/>.</summary>
		internal void Write(string sourceFile, DateTime start, DateTime end, long msShift)
		{
			long shift = TimeSpan.FromMilliseconds(msShift).Ticks;
			_info.Run("ATTACH DATABASE @p1 AS [src]", sourceFile);
			try
			{
				List<string> tables = new List<string>();
				using (SqliteCommand command = _info.Connection.CreateCommand())
				{
					command.CommandText = "SELECT [name], [sql] FROM [src].[sqlite_master] WHERE [type]='table' AND [name] NOT LIKE 'sqlite_%'";
					var schema = new List<Tuple<string, string>>();
					using (SqliteDataReader reader = command.ExecuteReader())
						while (reader.Read())
							schema.Add(Tuple.Create(reader.GetString(0), reader.GetString(1)));
					foreach (Tuple<string, string> table in schema)
					{
						_info.Run(table.Item2);
						tables.Add(table.Item1);
					}
				}
				int step = 0;
				foreach (string table in tables)
				{
					if (_token.IsCancellationRequested)
						return;
					if (Unchanged.Contains(table))
						_info.Run("INSERT INTO [main].[" + table + "] SELECT * FROM [src].[" + table + "]");
					else if (table.StartsWith("Log_"))
					{
						_info.Run("INSERT INTO [main].[" + table + "] SELECT * FROM [src].[" + table + "] WHERE [DateTime] > @p1 AND [DateTime] <= @p2", start.Ticks, end.Ticks);
						// Moved through negative keys, so that no moved row meets a row not yet moved.
						_info.Run("UPDATE [main].[" + table + "] SET [DateTime] = -([DateTime] + @p1)", shift);
						_info.Run("UPDATE [main].[" + table + "] SET [DateTime] = -[DateTime]");
					}
					else if (table == "MarkersTable" || table == "AudioTable")
					{
						_info.Run("INSERT INTO [main].[" + table + "] SELECT * FROM [src].[" + table + "] WHERE [EndDate] > @p1 AND [StartDate] < @p2", start.Ticks, end.Ticks);
						if (table == "MarkersTable")
							_info.Run("UPDATE [main].[MarkersTable] SET [StartDate] = MAX([StartDate], @p1), [EndDate] = MIN([EndDate], @p2)", start.Ticks, end.Ticks);
						_info.Run("UPDATE [main].[" + table + "] SET [StartDate] = [StartDate] + @p1, [EndDate] = [EndDate] + @p1", shift);
					}
					_progress?.Report(++step * 1000 / tables.Count);
				}
			}
			finally
			{
				_info.Run("DETACH DATABASE [src]");
			}
		}

		/// <summary>Cuts each audio file (&lt;ID&gt;.wav) of the exported range into the target folder, its times moved by the shift.</summary>
		public void CopyStreams(IList<AudioRow> audio, string sourceFolder, string targetFolder, long msShift)
		{
			foreach (AudioRow row in audio)
			{
				if (_token.IsCancellationRequested)
					return;
				var exporter = new WaveExporter();
				exporter.Export(Path.Combine(sourceFolder, row.ID + ".wav"), row.StartDate, row.EndDate, msShift, Path.Combine(targetFolder, row.ID + ".wav"), 1.0);
			}
		}
	}
}
