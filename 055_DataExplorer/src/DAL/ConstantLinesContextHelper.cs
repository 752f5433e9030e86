/*
 * Saves and reloads constant lines, each with an enabled flag, a value, a description and a color,
 * in a table named ConstantLinesTable. Save creates the table and inserts the rows. Load returns
 * them with the IDs the database assigned, and Update rewrites one row found by that ID.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL
{
	class ConstantLinesContextHelper
	{
		private readonly SqlCeConnection connection;

		internal ConstantLinesContextHelper(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		internal void Save(ConstantLineRow[] rows)
		{
			// ID is an identity column starting at 1 and stepping by 1, so the IDs on the rows
			// passed in are not stored, and Update needs IDs obtained from Load.
			var command = new SqlCeCommand("CREATE TABLE [ConstantLinesTable] ( [ID] int NOT NULL PRIMARY KEY IDENTITY (1,1), [Enabled] bit NOT NULL, [Value] float NOT NULL, [Description] nvarchar(255) NOT NULL, [Color] int NOT NULL);", this.connection);
			command.ExecuteNonQuery();
			foreach (var row in rows)
			{
				command = new SqlCeCommand("INSERT INTO [ConstantLinesTable] ([Enabled], [Value], [Description], [Color]) VALUES (@p1, @p2, @p3, @p4)", this.connection);
				command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Bit)).Value = row.Enabled;
				command.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Float)).Value = row.Value;
				// Description is limited to 255 characters by both the column and the parameter.
				command.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.NVarChar, 255)).Value = row.Description;
				command.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.Int)).Value = row.Color;
				command.ExecuteNonQuery();
			}
		}

		internal ConstantLineRow[] Load()
		{
			var command = new SqlCeCommand("SELECT [ID], [Enabled], [Value] ,[Description], [Color] FROM [ConstantLinesTable]", this.connection);
			var result = new List<ConstantLineRow>();
			using (var reader = command.ExecuteReader())
			{
				// Columns are read by name, and each cast follows the schema: int, bit, float,
				// nvarchar and int.
				while (reader.Read())
				{
					var id = (int)reader["ID"];
					var enabled = (bool)reader["Enabled"];
					var value = (double)reader["Value"];
					var description = (string)reader["Description"];
					var color = (int)reader["Color"];
					result.Add(new ConstantLineRow(id, enabled, value, description, color));
				}
			}
			return result.ToArray();
		}

		internal void Update(ConstantLineRow row)
		{
			// Only the row with a matching ID changes; an ID not in the table updates nothing.
			var command = new SqlCeCommand("UPDATE [ConstantLinesTable] SET [Enabled]=@p2, [Value]=@p3, [Description]=@p4, [Color]=@p5 WHERE [ID]=@p1", this.connection);
			command.Parameters.Add(new SqlCeParameter("@p1", System.Data.SqlDbType.Int)).Value = row.ID;
			command.Parameters.Add(new SqlCeParameter("@p2", System.Data.SqlDbType.Bit)).Value = row.Enabled;
			command.Parameters.Add(new SqlCeParameter("@p3", System.Data.SqlDbType.Float)).Value = row.Value;
			command.Parameters.Add(new SqlCeParameter("@p4", System.Data.SqlDbType.NVarChar, 255)).Value = row.Description;
			command.Parameters.Add(new SqlCeParameter("@p5", System.Data.SqlDbType.Int)).Value = row.Color;
			command.ExecuteNonQuery();
		}
	}
}
