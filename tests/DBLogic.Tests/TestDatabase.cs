using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using ElneRel.SmartDispo.DBLogic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBLogic.Tests
{
	/// <summary>
	/// A SQLite database in a temporary file with the shipped schema: the server's
	/// (SQL/CreateServerDB.sql) or the desktop client's cache (SQL/CreateCacheDB.sql, the WPF
	/// resource that Database.CreateCacheDB reads), opened the way the data layer opens it.
	/// </summary>
	internal sealed class TestDatabase : IDisposable
	{
		private readonly string _file = Path.Combine(Path.GetTempPath(), "smartdispo-" + Guid.NewGuid().ToString("N") + ".db");

		public Database DB { get; }
		public BOReader Reader { get; }

		public TestDatabase(bool cache = false)
		{
			Database.IsCacheDB = cache;
			Database.CacheDBFile = _file;
			Database.OverrideServerDBType = "SQLite";
			Database.OverrideServerConnectionString = "Data Source=" + _file;
			DB = new Database();
			Run(cache ? CacheSchema() : File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "CreateServerDB.sql")));
			Reader = new BOReader(DB) { CurrentUserID = 7 };
		}

		private static string CacheSchema()
		{
			var rm = new ResourceManager("DBLogic.g", typeof(Database).Assembly);
			using (var reader = new StreamReader(rm.GetStream("sql/createcachedb.sql")))
				return reader.ReadToEnd();
		}

		public void Run(string script)
		{
			var cmd = DB.CreateCommand();
			foreach (string sql in script.Split(';').Where(s => s.Trim().Length > 0)) {
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>Runs one statement; the values go in as the parameters @p0, @p1, ...</summary>
		public object Scalar(string sql, params object[] values)
		{
			var cmd = DB.CreateCommand(sql);
			for (int i = 0; i < values.Length; i++) {
				var parameter = cmd.CreateParameter();
				parameter.ParameterName = "@p" + i;
				parameter.Value = values[i];
				cmd.Parameters.Add(parameter);
			}
			return cmd.ExecuteScalar();
		}

		public void Dispose()
		{
			Reader.Dispose();
			DB.Dispose();
			Database.IsCacheDB = false;
			File.Delete(_file);
		}
	}
}
