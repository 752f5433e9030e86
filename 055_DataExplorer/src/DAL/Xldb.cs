/*
 * Reads a project database's device serial number and properties from its header table over a
 * read-only SQLite connection, giving null when the file cannot be opened or queried.
 */
using System;
using Microsoft.Data.Sqlite;

namespace DataExplorer.DAL
{
	internal static class Xldb
	{
		/// <summary>A project's serial number and properties, read without opening it for work; null on any failure.</summary>
		internal static XldbInfo GetXldbInfo(string connectionString)
		{
			try
			{
				// Read-only mode opens the existing file without creating or changing it.
				using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder(connectionString) { Mode = SqliteOpenMode.ReadOnly }.ToString()))
				{
					connection.Open();
					using (SqliteCommand command = connection.CreateCommand())
					{
						command.CommandText = "SELECT [DeviceSN], [Properties] FROM [HeaderTable]";
						// Only the first header row is read; an empty table yields null, and
						// non-text column values become null through the as casts.
						using (SqliteDataReader reader = command.ExecuteReader())
							return reader.Read() ? new XldbInfo(reader["DeviceSN"] as string, reader["Properties"] as string) : null;
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
