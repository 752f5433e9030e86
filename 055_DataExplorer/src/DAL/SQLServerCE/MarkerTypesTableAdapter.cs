/*
 * Keeps marker types, each a description, an exclude flag and a colour number, in a SQL Server
 * Compact table whose IDs come from an identity column. CreateTable creates the table and fills it
 * through the private Insert. Update rewrites one row by ID, and GetAll reads every row. Each call
 * here builds a new command rather than caching one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using DataExplorer.DAL;

namespace DataExplorer.DAL.SQLServerCE
{
  class MarkerTypesTableAdapter
  {
    private readonly SqlCeConnection connection;

    internal MarkerTypesTableAdapter(SqlCeConnection connection)
    {
      this.connection = connection;
    }
    
    internal void CreateTable(IEnumerable<MarkerTypeRow> MarkerTypeRows)
    {
      // The ID column is IDENTITY(1,1), so the database assigns IDs itself and the IDs carried by
      // MarkerTypeRows are never written.
      new SqlCeCommand("CREATE TABLE [MarkerTypesTable] ( [ID] int NOT NULL PRIMARY KEY IDENTITY (1,1), [Description] nvarchar(100) NULL, [Exclude] bit NOT NULL DEFAULT 0, [Color] int NOT NULL);", this.connection).ExecuteNonQuery();
      // Rows are inserted in ascending ID order, so in the freshly created table they receive 1,
      // 2, 3 and so on in that order. For example, source IDs 4 and 9 become 1 and 2.
      foreach (MarkerTypeRow markerTypeRow in MarkerTypeRows.OrderBy<MarkerTypeRow, int>((Func<MarkerTypeRow, int>) (x => x.ID)))
        this.Insert(markerTypeRow.Description, markerTypeRow.Exclude, markerTypeRow.Color);
    }

    private void Insert(string description, bool exclude, int color)
    {
      // Description is declared as NVarChar with size 100 to match its column; Exclude and Color
      // map to the NOT NULL bit and int columns.
      SqlCeCommand sqlCeCommand = new SqlCeCommand("INSERT INTO [MarkerTypesTable] ([Description],[Exclude],[Color]) VALUES (@d, @e, @c)", this.connection)
      {
        Parameters = {
          new SqlCeParameter("@d", SqlDbType.NVarChar, 100),
          new SqlCeParameter("@e", SqlDbType.Bit),
          new SqlCeParameter("@c", SqlDbType.Int)
        }
      };
      sqlCeCommand.Parameters["@d"].Value = (object) description;
      sqlCeCommand.Parameters["@e"].Value = (object) exclude;
      sqlCeCommand.Parameters["@c"].Value = (object) color;
      sqlCeCommand.ExecuteNonQuery();
    }

    internal void Update(int ID, string name, bool exclude, int color)
    {
      SqlCeCommand sqlCeCommand = new SqlCeCommand("UPDATE [MarkerTypesTable] SET [Description]=@d,[Exclude]=@e,[Color]=@c WHERE ID=@id", this.connection)
      {
        Parameters = {
          new SqlCeParameter("@d", SqlDbType.NVarChar, 100),
          new SqlCeParameter("@e", SqlDbType.Bit),
          new SqlCeParameter("@c", SqlDbType.Int),
          new SqlCeParameter("@id", SqlDbType.Int)
        }
      };
      sqlCeCommand.Parameters["@d"].Value = (object) name;
      sqlCeCommand.Parameters["@e"].Value = (object) exclude;
      sqlCeCommand.Parameters["@c"].Value = (object) color;
      sqlCeCommand.Parameters["@id"].Value = (object) ID;
      sqlCeCommand.ExecuteNonQuery();
    }

    internal IList<MarkerTypeRow> GetAll()
    {
      // There is no ORDER BY, so the rows come back in whatever order the engine returns them.
      SqlCeCommand command = new SqlCeCommand("SELECT [ID], [Description], [Exclude], [Color] FROM [MarkerTypesTable]", this.connection);
      List<MarkerTypeRow> markerTypeRowList = new List<MarkerTypeRow>();
      using (SqlCeDataReader sqlCeDataReader = command.ExecuteReader())
      {
        while (sqlCeDataReader.Read())
          markerTypeRowList.Add(new MarkerTypeRow((int) sqlCeDataReader["ID"], sqlCeDataReader["Description"] as string, (bool) sqlCeDataReader["Exclude"], (int) sqlCeDataReader["Color"]));
        return (IList<MarkerTypeRow>) markerTypeRowList;
      }
    }
  }
}
