/*
 * Stores and reads MidRow records in the MidsTable table of a SQL Server Compact database, through
 * a connection passed to the constructor. The class never opens, closes or disposes that
 * connection, so the caller owns it and must open it before any call. CreateTable builds the
 * schema. The insert and update methods each write one row per call, keyed by Name. Delete removes
 * a row by Name, and the two read methods return every row sorted by Order. Most operations have
 * variants that leave out the k3 column or add a K4 column, so the same row type can be used with
 * tables whose flag columns differ.
 */
using DataExplorer.DAL;

using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL.SqlServerCe
{
    internal class MidsTableRepository
    {
        /// <summary>
        /// Every command built here uses this connection; the constructor stores it as given and
        /// does not check it for null.
        /// </summary>
        private readonly SqlCeConnection connection;

        internal MidsTableRepository(SqlCeConnection b)
        {
            connection = b;
        }

        /// <summary>
        /// Name is the primary key, so inserting a Name that already exists fails. Father, MinValue
        /// and MaxValue are the only nullable columns. Running this a second time on the same
        /// database fails because the table already exists.
        /// </summary>
        internal void CreateTable()
        {
            string cd = "CREATE TABLE [MidsTable] ( [Name] nvarchar(100) NOT NULL PRIMARY KEY, [k1] bit NOT NULL, [k2] bit NOT NULL, [k3] bit NOT NULL, [Visible] bit NOT NULL, [Color] int NOT NULL, [Result] bit NOT NULL, [Order] int NOT NULL, [Father] nvarchar(100) NULL, [MinValue] real NULL, [MaxValue] real NULL);" ;
            new SqlCeCommand(cd, connection).ExecuteNonQuery();
        }

        internal void Insert(MidRow b)
        {
            // Parameters are bound in the same order as the placeholders @p1 to @p11, so adding or
            // moving a column means changing both the column list and the matching Add calls.
            string cd = "INSERT INTO [MidsTable] ([Name], [k1], [k2], [k3], [Visible], [Color], [Result], [Order], [Father], [MinValue], [MaxValue]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(cd, connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = b.Name;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit)).Value = b.K1;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit)).Value = b.K2;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value = b.K3;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Bit)).Value = b.Visible;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Int)).Value = b.Color;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit)).Value = b.Result;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Int)).Value = b.Order;
            // A null Father is swapped for DBNull.Value, because a parameter set to a C# null is
            // not sent as SQL NULL; the cast to object lets ?? combine a string with DBNull.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.NVarChar)).Value = b.Father ?? ((object)System.DBNull.Value);
            SqlCeParameter parameter = sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Real));
            float? minValue = b.MinValue;
            // A nullable float with no value becomes DBNull, so the column stores NULL; otherwise
            // the boxed value is sent. For example, MinValue 2.5 is written as real 2.5, and null
            // is written as NULL.
            parameter.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            SqlCeParameter parameter2 = sqlCeCommand.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Real));
            minValue = b.MaxValue;
            // The minValue local is reused here, but it was just reassigned from b.MaxValue, so
            // this parameter carries MaxValue.
            parameter2.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            sqlCeCommand.ExecuteNonQuery();
        }

        internal void InsertWithoutK3(MidRow b)
        {
            string cd   = "INSERT INTO [MidsTable] ([Name], [k1], [k2], [Visible], [Color], [Result], [Order], [Father], [MinValue], [MaxValue]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)";
            SqlCeCommand sqlCeCommand  = new SqlCeCommand(cd, connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value  = b.Name;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit)).Value       = b.K1;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit)).Value       = b.K2;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value       = b.Visible;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Int)).Value       = b.Color;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit)).Value       = b.Result;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Int)).Value       = b.Order;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.NVarChar)).Value  = b.Father ?? ((object)System.DBNull.Value);
            SqlCeParameter parameter  = sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Real));
            float? minValue = b.MinValue;
            parameter.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            SqlCeParameter parameter2 = sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Real));
            minValue = b.MaxValue;
            parameter2.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            sqlCeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes a twelve-column row that includes a K4 column. K3 and K4 are always stored as
        /// false whatever the row holds; every other value comes from b, as in Insert.
        /// </summary>
        internal void InsertWithK4(MidRow b)
        {
            string cd = "INSERT INTO [MidsTable] ([Name], [K1], [K2], [K3], [K4], [Visible], [Color], [Result], [Order], [Father], [MinValue], [MaxValue]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)";
            SqlCeCommand cmd = new SqlCeCommand(cd, connection);
            cmd.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = b.Name;
            cmd.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit)).Value = b.K1;
            cmd.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit)).Value = b.K2;
            cmd.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value = false;
            cmd.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Bit)).Value = false;
            cmd.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit)).Value = b.Visible;
            cmd.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Int)).Value = b.Color;
            cmd.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Bit)).Value = b.Result;
            cmd.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Int)).Value = b.Order;
            cmd.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.NVarChar)).Value = b.Father ?? ((object)System.DBNull.Value);
            SqlCeParameter p11 = cmd.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Real));
            float? minValue = b.MinValue;
            p11.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            SqlCeParameter p12 = cmd.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Real));
            minValue = b.MaxValue;
            p12.Value = ((!minValue.HasValue) ? System.DBNull.Value : ((object)minValue));
            cmd.ExecuteNonQuery();
        }

        internal void Update(MidRow b)
        {
            // Matches the row on Name and rewrites the flags, Visible, Color, Result, Order and
            // Father. MinValue and MaxValue are not in the SET list, so their stored values stay
            // as they were. A Name with no matching row updates nothing and raises no error, since
            // the affected-row count is ignored.
            string cd = "UPDATE [MidsTable] SET [k1]=@p2, [k2]=@p3, [k3]=@p4, [Visible]=@p5, [Color]=@p6, [Result]=@p7, [Order]=@p8, [Father]=@p9 WHERE [Name]=@p1";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(cd, connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = b.Name;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit)).Value = b.K1;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit)).Value = b.K2;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value = b.K3;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Bit)).Value = b.Visible;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Int)).Value = b.Color;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit)).Value = b.Result;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Int)).Value = b.Order;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.NVarChar)).Value = b.Father ?? ((object)System.DBNull.Value);
            sqlCeCommand.ExecuteNonQuery();
        }

        internal void UpdateWithoutK3(MidRow b)
        {
            // Same as Update without k3, so the placeholders after @p3 shift down by one and any
            // stored k3 value stays unchanged.
            string cd = "UPDATE [MidsTable] SET [k1]=@p2, [k2]=@p3, [Visible]=@p4, [Color]=@p5, [Result]=@p6, [Order]=@p7, [Father]=@p8 WHERE [Name]=@p1";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(cd, connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.NVarChar)).Value = b.Name;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Bit)).Value = b.K1;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit)).Value = b.K2;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit)).Value = b.Visible;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Int)).Value = b.Color;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit)).Value = b.Result;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Int)).Value = b.Order;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.NVarChar)).Value = b.Father ?? ((object)System.DBNull.Value);
            sqlCeCommand.ExecuteNonQuery();
        }

        internal void Delete(string name)
        {
            // Removes at most one row because Name is the primary key; an unknown name simply
            // deletes nothing.
            SqlCeCommand sqlCeCommand  = new SqlCeCommand("DELETE FROM [MidsTable] WHERE Name=@name", connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@name", SqlDbType.NVarChar)).Value = name;
            sqlCeCommand.ExecuteNonQuery();
        }

        internal IList<MidRow> GetAll()
        {
            // Rows come back sorted by Order ascending. Rows that share an Order value have no
            // defined order among themselves.
            string cd                    = "SELECT [Name], [K1], [K2], [K3], [Visible], [Color], [Result], [Order], [Father], [MinValue], [MaxValue] FROM [MidsTable] ORDER BY [Order]";
            SqlCeCommand sqlCeCommand    = new SqlCeCommand(cd, connection);
            var          list            = new List<MidRow>();
            using SqlCeDataReader sqlCeReader   = sqlCeCommand.ExecuteReader();
            while (sqlCeReader.Read())
            {
                // These direct casts rely on the NOT NULL columns in the CreateTable schema; only
                // Father, MinValue and MaxValue are checked for DBNull first.
                string   name   = (string)sqlCeReader["Name"];
                bool     k1     = (bool)sqlCeReader["K1"];
                bool     k2     = (bool)sqlCeReader["K2"];
                bool     k3     = (bool)sqlCeReader["K3"];
                bool     visible = (bool)sqlCeReader["Visible"];
                int      color  = (int)sqlCeReader["Color"];
                bool     result = (bool)sqlCeReader["Result"];
                int      order  = (int)sqlCeReader["Order"];
                string   father = sqlCeReader["Father"] == System.DBNull.Value ? null : (string)sqlCeReader["Father"];
                // A real column comes back as a boxed float, which the cast unboxes into float?,
                // so a stored 1.5 gives 1.5 and NULL gives null.
                var      _      = sqlCeReader["MinValue"] == System.DBNull.Value ? null : (float?)sqlCeReader["MinValue"];
                var      max    = sqlCeReader["MaxValue"] == System.DBNull.Value ? null : (float?)sqlCeReader["MaxValue"];
                // The constructor takes Father before the flags, with K1 to K3 last; MinValue and
                // MaxValue are set afterwards through the object initializer.
                var      item   = new MidRow(name, father, visible, color, result, order, k1, k2, k3)
                {
                    MinValue = _,
                    MaxValue = max
                };
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Reads a table that has no k3 column; every returned row gets K3 false, matching what
        /// InsertWithoutK3 leaves out.
        /// </summary>
        internal IList<MidRow> GetAllWithoutK3()
        {
            string cd                    = "SELECT [Name], [K1], [K2], [Visible], [Color], [Result], [Order], [Father], [MinValue], [MaxValue] FROM [MidsTable] ORDER BY [Order]";
            SqlCeCommand sqlCeCommand    = new SqlCeCommand(cd, connection);
            var          list            = new List<MidRow>();
            using SqlCeDataReader sqlCeReader   = sqlCeCommand.ExecuteReader();
            while (sqlCeReader.Read())
            {
                string   name   = (string)sqlCeReader["Name"];
                bool     k1     = (bool)sqlCeReader["K1"];
                bool     k2     = (bool)sqlCeReader["K2"];
                bool     k3     = false;
                bool     visible = (bool)sqlCeReader["Visible"];
                int      color  = (int)sqlCeReader["Color"];
                bool     result = (bool)sqlCeReader["Result"];
                int      order  = (int)sqlCeReader["Order"];
                string   father = sqlCeReader["Father"] == System.DBNull.Value ? null : (string)sqlCeReader["Father"];
                var      _      = sqlCeReader["MinValue"] == System.DBNull.Value ? null : (float?)sqlCeReader["MinValue"];
                var      max    = sqlCeReader["MaxValue"] == System.DBNull.Value ? null : (float?)sqlCeReader["MaxValue"];
                var      item   = new MidRow(name, father, visible, color, result, order, k1, k2, k3)
                {
                    MinValue = _,
                    MaxValue = max
                };
                list.Add(item);
            }
            return list;
        }
    }
}
