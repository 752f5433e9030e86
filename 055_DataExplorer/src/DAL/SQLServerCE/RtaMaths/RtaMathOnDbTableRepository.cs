/*
 * Keeps one MidsValuesOnDbRow per Name in the RtaMathOnDbTable table of a SQL Server Compact
 * database. It works through a connection that the caller supplies, opens and owns. CreateTable
 * builds the table, Insert adds one row, GetAll reads every row back, and UpdateAll rewrites the
 * stored values row by row, matching on Name.
 */
using DataExplorer.DAL;

using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL.SqlServerCe.RtaMaths
{
    internal class RtaMathOnDbTableRepository
    {
        private readonly SqlCeConnection connection;

        internal RtaMathOnDbTableRepository(SqlCeConnection b)
        {
            connection = b;
        }

        internal void CreateTable()
        {
            // SQL float is double precision, which is why GetAll casts these columns to double.
            string cd = "CREATE TABLE [RtaMathOnDbTable] ( [Name] nvarchar(100) NOT NULL PRIMARY KEY, [RtaWeighting] INT NULL, [FromFrequency] float NULL, [ToFrequency] float NULL);";
            new SqlCeCommand(cd, connection).ExecuteNonQuery();
        }

        internal void Insert(MidsValuesOnDbRow b)
        {
            string cd   = "INSERT INTO [RtaMathOnDbTable] ([Name], [RtaWeighting], [FromFrequency], [ToFrequency]) VALUES (@p1, @p2, @p3, @p4)";
            SqlCeCommand cmd = new SqlCeCommand(cd, connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value  = b.Name;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value        = b.RtaWeightingOrInvalid;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value      = b.FromFrequencyOrGlidingInterval;
            cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float)).Value      = b.ToFrequencyOrZero;
            cmd.ExecuteNonQuery();
        }

        internal IList<MidsValuesOnDbRow> GetAll()
        {
            // There is no ORDER BY, so the rows come back in no guaranteed order.
            string cd                    = "SELECT [Name], [RtaWeighting], [FromFrequency], [ToFrequency] FROM [RtaMathOnDbTable]";
            SqlCeCommand sqlCeCommand    = new SqlCeCommand(cd, connection);
            var          list            = new List<MidsValuesOnDbRow>();
            using SqlCeDataReader sqlCeReader   = sqlCeCommand.ExecuteReader();
            while (sqlCeReader.Read())
            {
                string name = (string)sqlCeReader["Name"];
                // These casts assume no NULLs, although the schema allows them in these three
                // columns; a NULL would arrive as DBNull and the cast would throw.
                int rtaWeightingOrInvalid     = (int)sqlCeReader["RtaWeighting"];
                double fromFrequencyOrGlidingInterval = (double)sqlCeReader["FromFrequency"];
                double toFrequencyOrZero      = (double)sqlCeReader["ToFrequency"];
                list.Add(new MidsValuesOnDbRow(name, rtaWeightingOrInvalid, fromFrequencyOrGlidingInterval, toFrequencyOrZero));
            }
            return list;
        }

        internal void UpdateAll(IList<MidsValuesOnDbRow> b)
        {
            // Each item runs its own UPDATE, and an empty list does nothing. An item whose Name
            // has no row changes nothing. No transaction is opened here, so if one update throws,
            // the items before it stay written.
            foreach (MidsValuesOnDbRow item in b)
            {
                string cd                     = "UPDATE [RtaMathOnDbTable] SET [RtaWeighting]=@p2, [FromFrequency]=@p3, [ToFrequency]=@p4 WHERE [Name]=@p1";
                SqlCeCommand sqlCeCommand     = new SqlCeCommand(cd, connection);
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value    = item.Name;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value          = item.RtaWeightingOrInvalid;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value        = item.FromFrequencyOrGlidingInterval;
                sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float)).Value        = item.ToFrequencyOrZero;
                sqlCeCommand.ExecuteNonQuery();
            }
        }
    }
}
