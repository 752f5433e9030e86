using System;
using System.IO;
using System.Linq;
using DataExplorer;
using DataExplorer.DAL;
using Microsoft.Data.Sqlite;

/// <summary>
/// A project file (.xldb) in a temp folder: one hour of one-second LAeq and LAFmax rows from
/// 2024-03-04 10:00, at 60 dB but 70 dB (LAFmax 75) from 10:20 to 10:30; one marker type.
/// </summary>
sealed class Project : IDisposable
{
	public static readonly DateTime Start = new DateTime(2024, 3, 4, 10, 0, 0);
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "dex-" + Guid.NewGuid().ToString("N"));
	public readonly string File;
	public readonly MainViewDataContext Context = new MainViewDataContext();

	/// <param name="gliding">Adds the logged mid LAeq_g_dt, a one-minute gliding LAeq, whose stored values are the imported ones, and its result mid LAeq_g.</param>
	/// <param name="extra">More mids after these: a logged one with the level of the second that ends s seconds after the start (each table row holds their energy average), one without (such as %Stat1) with null.</param>
	public Project(bool gliding = false, params (string Name, Func<int, double> Level)[] extra)
	{
		Directory.CreateDirectory(Folder);
		File = Path.Combine(Folder, "site.xldb");
		var names = new[] { "LAeq_dt", "LAFmax_dt", "LAeq", "LAFmax" }.Concat(gliding ? new[] { "LAeq_g_dt", "LAeq_g" } : new string[0]).Concat(extra.Select(e => e.Name));
		var logged = extra.Where(e => e.Level != null).ToList();
		var mids = new MidsList(names.Select((n, i) => new MidRow(n, n.Contains("_g") ? "1'" : null, true, 0, true, i)));
		var interval = TimeSpan.FromSeconds(1);
		using (var connection = new SqliteConnection(string.Format(Const.SQLITE_STRING, File)))
		{
			connection.Open();
			DbManager.CreateSchema(connection, mids, new ResolutionTable(interval).GetAvailable());
			Run(connection, "INSERT INTO [HeaderTable] ([DeviceType], [DeviceSN], [DeviceFirmware], [Interval], [HasSpectral], [Properties]) VALUES ('XL2', 'A2A-00000-E0', '4.21', @p1, 0, '<Properties/>')", interval.Ticks);
			foreach (MidRow mid in mids.All)
				Run(connection, "INSERT INTO [MidsTable] ([Name], [Visible], [Color], [Result], [Order], [Father]) VALUES (@p1, 1, 0, 1, @p2, @p3)", mid.Name, mid.Order, (object)mid.Father ?? DBNull.Value);
			if (gliding)
				Run(connection, "INSERT INTO [RtaMathOnDbTable] ([Name], [RtaWeighting], [FromFrequency], [ToFrequency]) VALUES ('LAeq_g_dt', -1, 60, 0)");
			Run(connection, "INSERT INTO [MarkerTypesTable] ([ID], [Description], [Exclude], [Color]) VALUES (1, 'Traffic', 0, 255)");
			// Lden periods: day from 7:00, evening from 19:00 (+5 dB), night from 23:00 (+10 dB).
			Run(connection, "INSERT INTO [DenTable] ([Period], [Enabled], [From], [Penalty]) VALUES (0, 1, @p1, 0), (1, 1, @p2, 5), (2, 1, @p3, 10)",
				TimeSpan.FromHours(7).Ticks, TimeSpan.FromHours(19).Ticks, TimeSpan.FromHours(23).Ticks);
			using (SqliteTransaction transaction = connection.BeginTransaction())
			{
				foreach (Resolution resolution in new ResolutionTable(interval).GetAvailable())
				{
					// Each table row holds the energy average of LAeq and the maximum of LAFmax over its interval.
					long step = resolution == Resolution.Raw ? TimeSpan.TicksPerSecond : (long)resolution;
					foreach (var row in Enumerable.Range(1, 3600).GroupBy(s => (Start.AddSeconds(s).Ticks + step - 1) / step * step))
					{
						double energy = row.Average(s => Math.Pow(10, Level(s) / 10));
						Run(connection, "INSERT INTO [" + TimeHelper.TableName(resolution) + "] ([DateTime], [LAeq_dt], [LAFmax_dt]" + string.Concat(logged.Select(e => ", [" + e.Name + "]")) +
							") VALUES (@p1, @p2, @p3" + string.Concat(logged.Select((e, i) => ", @p" + (i + 4))) + ")",
							new object[] { row.Key, 10 * Math.Log10(energy), row.Max(s => Level(s) + 5) }.Concat(logged.Select(e => (object)(10 * Math.Log10(row.Average(s => Math.Pow(10, e.Level(s) / 10)))))).ToArray());
					}
				}
				transaction.Commit();
			}
		}
		Context.LoadStaticData(string.Format(Const.SQLITE_STRING, File), new FileInfo(File));
		Context.LoadData(1000);
	}

	/// <summary>LAeq of the second that ends s seconds after the start.</summary>
	public static double Level(int s) => s > 1200 && s <= 1800 ? 70 : 60;

	public static void Run(SqliteConnection connection, string sql, params object[] values)
	{
		using (SqliteCommand command = connection.CreateCommand())
		{
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("@p" + (i + 1), values[i]);
			command.ExecuteNonQuery();
		}
	}

	public MidRow Mid(string name) => Context.MidsList.All.First(m => m.Name == name);

	public float? Value(System.Collections.Generic.IList<float?> resultValues, string name) => resultValues[Context.MidsList.GetResultEnabledIndex(Mid(name))];

	public void Dispose()
	{
		try
		{
			Context.Close();
		}
		catch (Exception)
		{
		}
		try
		{
			Directory.Delete(Folder, true);
		}
		catch (IOException)
		{
		}
	}
}
