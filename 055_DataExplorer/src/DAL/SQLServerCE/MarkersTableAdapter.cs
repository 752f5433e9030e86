/*
 * Persists markers in a SQL Server Compact table with an identity ID. Each marker holds a start
 * and end date, a duration in ticks, a type number, optional notes, and one nullable real value
 * per named extra column. CreateTable makes the table plus an index on StartDate and EndDate.
 * Insert, Update, Delete and GetAll build their parameterized SQL once from the column list, then
 * only reset parameter values on each call. DeleteMarkers runs Delete once per row. The column
 * list must stay unchanged after the first command is built, and each values list must match it by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using DataExplorer.DAL;
namespace DataExplorer.DAL.SQLServerCE
{
  
  class MarkersTableAdapter
  {
    private readonly SqlCeConnection connection;
    /// <summary>
    /// Held by reference. Its order fixes the extra columns in the table and the position of each
    /// entry in a values list.
    /// </summary>
    private readonly List<string> columns;
    private SqlCeCommand insertCommand;
    private SqlCeCommand updateCommand;
    private SqlCeCommand deleteCommand;
    private SqlCeCommand selectCommand;

    internal MarkersTableAdapter(SqlCeConnection connection, List<string> columns)
    {
      this.connection = connection;
      this.columns = columns;
    }

    internal void CreateTable()
    {
      // ID is IDENTITY(1,1), so Insert leaves it out and the database numbers new markers. Type is
      // a plain int with no foreign key declared here.
      StringBuilder sb = new StringBuilder("CREATE TABLE [MarkersTable] ( [ID] int NOT NULL PRIMARY KEY IDENTITY (1,1), [StartDate] datetime NOT NULL, [EndDate] datetime NOT NULL, [Duration] bigint NOT NULL, [Type] int NOT NULL, [Notes] NTEXT NULL");
      foreach (string str in this.columns)
        sb.AppendFormat(", [{0}] {1} NULL", (object) str, (object) "real");
      sb.Append(");");
      new SqlCeCommand(sb.ToString(), this.connection).ExecuteNonQuery();
      // The index on StartDate, then EndDate, serves queries and sorting by interval start, such
      // as the ORDER BY [StartDate] in GetAll.
      new SqlCeCommand(string.Format("CREATE INDEX [idxIntervals] ON [{0}] ([StartDate] ASC, [EndDate] ASC);", (object) "MarkersTable"), this.connection).ExecuteNonQuery();
    }

    internal void Insert(DateTime startDate, DateTime endDate, TimeSpan duration, int type, string notes, List<float?> values)
    {
      if (this.insertCommand == null)
      {
        StringBuilder stringBuilder = new StringBuilder(string.Format("INSERT INTO [{0}] ([StartDate], [EndDate], [Duration], [Type], [Notes]", (object) "MarkersTable"));
        foreach (string str in this.columns)
          stringBuilder.AppendFormat(", [{0}]", (object) str);
        stringBuilder.Append(") VALUES (@p1, @p2, @p3, @p4, @p5");
        // Extra-column parameters are numbered after the five fixed ones, so with columns
        // ["A","B"] the list ends "@p5, @p6, @p7".
        for (int index = 0; index < this.columns.Count; ++index)
          stringBuilder.AppendFormat(", @p{0}", (object) (index + 6));
        stringBuilder.Append(")");
        this.insertCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.DateTime));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.DateTime));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.BigInt));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Int));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.NText));
        // They are added in column order after @p1 to @p5, so column i lands at collection index i
        // + 5, which the fill loop uses.
        for (int index = 0; index < this.columns.Count; ++index)
          this.insertCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", (object) (index + 6)), SqlDbType.Real)).Value = (object) DBNull.Value;
      }
      this.insertCommand.Parameters["@p1"].Value = (object) startDate;
      this.insertCommand.Parameters["@p2"].Value = (object) endDate;
      this.insertCommand.Parameters["@p3"].Value = (object) duration.Ticks;
      this.insertCommand.Parameters["@p4"].Value = (object) type;
      // A null note is sent as DBNull so the NText column stays NULL; GetAll turns it back into
      // null.
      this.insertCommand.Parameters["@p5"].Value = notes == null ? (object) DBNull.Value : (object) notes;
      // values must have at least columns.Count entries or indexing throws. Null entries are
      // written as NULL.
      for (int index = 0; index < this.columns.Count; ++index)
      {
        SqlCeParameter parameter = this.insertCommand.Parameters[index + 5];
        float? nullable = values[index];
        float num = nullable.GetValueOrDefault();
        parameter.Value = nullable.HasValue ? (object) num : (object) DBNull.Value;
      }
      this.insertCommand.ExecuteNonQuery();
    }

    internal void Update(int id, DateTime startDate, DateTime endDate, TimeSpan duration, int type, string notes, List<float?> values)
    {
      if (this.updateCommand == null)
      {
        // Same layout as Insert: column i is @p(i+6) at collection index i + 5, and @id is
        // appended after them. That is why setting @id by name before the loop does not shift any
        // positions.
        StringBuilder stringBuilder = new StringBuilder(string.Format("UPDATE [{0}] SET [StartDate]=@p1, [EndDate]=@p2, [Duration]=@p3, [Type]=@p4, [Notes]=@p5", (object) "MarkersTable"));
        for (int index = 0; index < this.columns.Count; ++index)
          stringBuilder.AppendFormat(",[{0}]=@p{1}", (object) this.columns[index], (object) (index + 6));
        stringBuilder.Append(" WHERE id=@id");
        this.updateCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.DateTime));
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.DateTime));
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.BigInt));
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Int));
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.NText));
        for (int index = 0; index < this.columns.Count; ++index)
          this.updateCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", (object) (index + 6)), SqlDbType.Real)).Value = (object) DBNull.Value;
        this.updateCommand.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
      }
      this.updateCommand.Parameters["@p1"].Value = (object) startDate;
      this.updateCommand.Parameters["@p2"].Value = (object) endDate;
      // Duration is stored as ticks; for example, two minutes becomes 1,200,000,000.
      this.updateCommand.Parameters["@p3"].Value = (object) duration.Ticks;
      this.updateCommand.Parameters["@p4"].Value = (object) type;
      this.updateCommand.Parameters["@p5"].Value = notes == null ? (object) DBNull.Value : (object) notes;
      this.updateCommand.Parameters["@id"].Value = (object) id;
      for (int index = 0; index < this.columns.Count; ++index)
      {
        SqlCeParameter parameter = this.updateCommand.Parameters[index + 5];
        float? nullable = values[index];
        float num = nullable.GetValueOrDefault();
        parameter.Value = nullable.HasValue ? (object) num : (object) DBNull.Value;
      }
      this.updateCommand.ExecuteNonQuery();
    }

    internal void Delete(int id)
    {
      if (this.deleteCommand == null)
      {
        this.deleteCommand = new SqlCeCommand(string.Format("DELETE FROM [{0}] WHERE ID=@id", (object) "MarkersTable"), this.connection);
        this.deleteCommand.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
      }
      this.deleteCommand.Parameters["@id"].Value = (object) id;
      this.deleteCommand.ExecuteNonQuery();
    }

    internal void DeleteMarkers(List<MarkerRow> markers)
    {
      // Each marker is removed with its own statement through the cached delete command. Only the
      // ID of each row is used, and an ID with no row deletes nothing.
      foreach (MarkerRow markerRow in markers)
        this.Delete(markerRow.ID);
    }

    internal IList<MarkerRow> GetAll()
    {
      if (this.selectCommand == null)
      {
        StringBuilder stringBuilder = new StringBuilder("SELECT [ID], [StartDate], [EndDate], [Duration], [Type], [Notes]");
        foreach (string str in this.columns)
          stringBuilder.AppendFormat(", [{0}]", (object) str);
        // Rows come back ordered by StartDate; markers with equal start dates have no guaranteed
        // order among themselves.
        stringBuilder.AppendFormat(" FROM [{0}] ORDER BY [StartDate]", (object) "MarkersTable");
        this.selectCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
      }
      List<MarkerRow> markerRowList = new List<MarkerRow>();
      using (SqlCeDataReader sqlCeDataReader = this.selectCommand.ExecuteReader())
      {
        while (sqlCeDataReader.Read())
        {
          List<float?> values = new List<float?>();
          for (int index = 0; index < this.columns.Count; ++index)
          {
            // Extra columns start at reader ordinal 6, after the six fixed columns selected above.
            object obj = sqlCeDataReader[index + 6];
            values.Add(obj is DBNull ? new float?() : (float?) obj);
          }
          // A NULL Notes value becomes a null string, and the stored ticks are rebuilt into a
          // TimeSpan.
          markerRowList.Add(new MarkerRow((int) sqlCeDataReader["ID"], (DateTime) sqlCeDataReader["StartDate"], (DateTime) sqlCeDataReader["EndDate"], new TimeSpan((long) sqlCeDataReader["Duration"]), (int) sqlCeDataReader["Type"], (string) (sqlCeDataReader["Notes"] is DBNull ? (string) null : sqlCeDataReader["Notes"]), (IEnumerable<float?>) values));
        }
        return (IList<MarkerRow>) markerRowList;
      }
    }
  }
}
