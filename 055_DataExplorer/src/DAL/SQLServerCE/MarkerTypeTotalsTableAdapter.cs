/*
 * Stores one totals row per ID in a SQL Server Compact table. Its fixed columns hold the ID, a
 * duration in ticks and an expanded flag, followed by one nullable real column for each name in
 * the column list given at construction. CreateTable builds the schema. Insert, Update,
 * UpdateExpanded, Delete and GetAll each build a parameterized command on their first call, keep
 * it in a field, and afterwards only refresh its parameter values. The SQL and the parameter
 * positions are worked out from the column list when a command is first built, so the list has to
 * keep the same names and order from then on. Every values list passed in must line up with it
 * position by position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using DataExplorer.DAL;
namespace DataExplorer.DAL.SQLServerCE
{
  
  class MarkerTypeTotalsTableAdapter
  {
    private readonly SqlCeConnection connection;
    /// <summary>
    /// The caller's list itself is kept, not a copy. Its order fixes both the extra table columns
    /// and which entry of a values list goes to which column.
    /// </summary>
    private readonly List<string> columns;
    /// <summary>
    /// Each command field stays null until its method first runs. It then holds the built SQL and
    /// its parameter collection for reuse on the same connection.
    /// </summary>
    private SqlCeCommand insertCommand;
    private SqlCeCommand updateCommand;
    private SqlCeCommand updateExpandedCommand;
    private SqlCeCommand deleteCommand;
    private SqlCeCommand selectCommand;

    internal MarkerTypeTotalsTableAdapter(SqlCeConnection connection, List<string> columns)
    {
      this.connection = connection;
      this.columns = columns;
    }

    internal void CreateTable()
    {
      // Example: with columns ["A","B"] the finished statement ends "[IsExpanded] bit NOT NULL,
      // [A] real NULL, [B] real NULL);". An empty list leaves only the three fixed columns.
      StringBuilder sb = new StringBuilder(string.Format("CREATE TABLE [{0}] ( [ID] int NOT NULL PRIMARY KEY, [Duration] bigint NOT NULL, [IsExpanded] bit NOT NULL", (object) "MarkerTypeTotalsTable"));
      foreach (string str in this.columns)
        sb.AppendFormat(", [{0}] {1} NULL", (object) str, (object) "real");
      sb.Append(");");
      new SqlCeCommand(sb.ToString(), this.connection).ExecuteNonQuery();
    }

    internal void Insert(int ID, TimeSpan totalDuration, bool expanded, List<float?> values)
    {
      if (this.insertCommand == null)
      {
        StringBuilder stringBuilder = new StringBuilder(string.Format("INSERT INTO [{0}] ([ID], [Duration], [IsExpanded]", (object) "MarkerTypeTotalsTable"));
        foreach (string str in this.columns)
          stringBuilder.AppendFormat(",[{0}]", (object) str);
        stringBuilder.Append(") VALUES (@p1, @p2, @p3");
        // Numbering continues after the three fixed parameters, so with two columns the values
        // part reads "(@p1, @p2, @p3,@p4,@p5)".
        for (int index = 0; index < this.columns.Count; ++index)
          stringBuilder.AppendFormat(",@p{0}", (object) (index + 4));
        stringBuilder.Append(")");
        this.insertCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.BigInt));
        this.insertCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit));
        // Column parameters are added in column order right after @p1 to @p3, so column i sits at
        // collection index i + 3, which the fill loop below relies on. DBNull is only their
        // starting value.
        for (int index = 0; index < this.columns.Count; ++index)
          this.insertCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", (object) (index + 4)), SqlDbType.Real)).Value = (object) DBNull.Value;
      }
      this.insertCommand.Parameters["@p1"].Value = (object) ID;
      // Stored as 100-nanosecond ticks, so 1.5 seconds becomes 15,000,000. GetAll turns the ticks
      // back into a TimeSpan.
      this.insertCommand.Parameters["@p2"].Value = (object) totalDuration.Ticks;
      this.insertCommand.Parameters["@p3"].Value = (object) expanded;
      // values must hold at least columns.Count entries, otherwise indexing throws; any extra
      // entries are ignored. A null entry writes DBNull, so that column stays NULL.
      for (int index = 0; index < this.columns.Count; ++index)
      {
        SqlCeParameter parameter = this.insertCommand.Parameters[index + 3];
        float? nullable = values[index];
        float num = nullable.GetValueOrDefault();
        parameter.Value = nullable.HasValue ? (object) num : (object) DBNull.Value;
      }
      this.insertCommand.ExecuteNonQuery();
    }

    internal void Update(int id, TimeSpan totalDuration, bool expanded, List<float?> values)
    {
      if (this.updateCommand == null)
      {
        StringBuilder stringBuilder = new StringBuilder(string.Format("UPDATE [{0}] SET [Duration]=@p1, [IsExpanded]=@p2", (object) "MarkerTypeTotalsTable"));
        // Only two fixed parameters come before the columns here, so column i is @p(i+3) at
        // collection index i + 2. @id is added last, after all column parameters.
        for (int index = 0; index < this.columns.Count; ++index)
          stringBuilder.AppendFormat(",[{0}]=@p{1}", (object) this.columns[index], (object) (index + 3));
        stringBuilder.Append(" WHERE id=@id");
        this.updateCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.BigInt));
        this.updateCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit));
        for (int index = 0; index < this.columns.Count; ++index)
          this.updateCommand.Parameters.Add(new SqlCeParameter(string.Format("@p{0}", (object) (index + 3)), SqlDbType.Real)).Value = (object) DBNull.Value;
        this.updateCommand.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
      }
      this.updateCommand.Parameters["@p1"].Value = (object) totalDuration.Ticks;
      this.updateCommand.Parameters["@p2"].Value = (object) expanded;
      for (int index = 0; index < this.columns.Count; ++index)
      {
        SqlCeParameter parameter = this.updateCommand.Parameters[index + 2];
        float? nullable = values[index];
        float num = nullable.GetValueOrDefault();
        parameter.Value = nullable.HasValue ? (object) num : (object) DBNull.Value;
      }
      this.updateCommand.Parameters["@id"].Value = (object) id;
      this.updateCommand.ExecuteNonQuery();
    }

    /// <summary>
    /// Changes only the flag of an existing row and leaves its duration and column values as they
    /// are. An ID with no matching row updates nothing.
    /// </summary>
    internal void UpdateExpanded(int id, bool expanded)
    {
      if (this.updateExpandedCommand == null)
      {
        this.updateExpandedCommand = new SqlCeCommand("UPDATE [MarkerTypeTotalsTable] SET [IsExpanded]=@p1 WHERE id=@id", this.connection);
        this.updateExpandedCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.BigInt));
        this.updateExpandedCommand.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
      }
      this.updateExpandedCommand.Parameters["@p1"].Value = (object) expanded;
      this.updateExpandedCommand.Parameters["@id"].Value = (object) id;
      this.updateExpandedCommand.ExecuteNonQuery();
    }

    internal void Delete(int id)
    {
      if (this.deleteCommand == null)
      {
        this.deleteCommand = new SqlCeCommand("DELETE FROM [MarkerTypeTotalsTable] WHERE ID=@id", this.connection);
        this.deleteCommand.Parameters.Add(new SqlCeParameter("@id", SqlDbType.Int));
      }
      this.deleteCommand.Parameters["@id"].Value = (object) id;
      this.deleteCommand.ExecuteNonQuery();
    }

    internal IList<MarkerTypeTotalRow> GetAll()
    {
      if (this.selectCommand == null)
      {
        StringBuilder stringBuilder = new StringBuilder("SELECT [ID], [Duration], [IsExpanded]");
        foreach (string str in this.columns)
          stringBuilder.AppendFormat(", [{0}]", (object) str);
        // Rows come back sorted by ID. The extra columns follow ID, Duration and IsExpanded in
        // this select, which is why the read loop starts at ordinal 3.
        stringBuilder.AppendFormat(" FROM [{0}] ORDER BY [ID]", (object) "MarkerTypeTotalsTable");
        this.selectCommand = new SqlCeCommand(stringBuilder.ToString(), this.connection);
      }
      List<MarkerTypeTotalRow> markerTypeTotalRowList = new List<MarkerTypeTotalRow>();
      using (SqlCeDataReader sqlCeDataReader = this.selectCommand.ExecuteReader())
      {
        while (sqlCeDataReader.Read())
        {
          List<float?> values = new List<float?>();
          for (int index = 0; index < this.columns.Count; ++index)
          {
            object obj = sqlCeDataReader[index + 3];
            // A SQL NULL becomes an empty float?, and any other value is unboxed as float, the CLR
            // type of a real column.
            values.Add(obj is DBNull ? new float?() : (float?) obj);
          }
          markerTypeTotalRowList.Add(new MarkerTypeTotalRow((int) sqlCeDataReader["ID"], new TimeSpan?(new TimeSpan((long) sqlCeDataReader["Duration"])), (bool) sqlCeDataReader["IsExpanded"], (IEnumerable<float?>) values));
        }
        return (IList<MarkerTypeTotalRow>) markerTypeTotalRowList;
      }
    }
  }
}
