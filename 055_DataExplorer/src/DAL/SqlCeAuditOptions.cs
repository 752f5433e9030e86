using System.Data;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    /// <summary>
    /// SQL Compact Edition data access methods for the audit options table.
    /// </summary>
    class SqlCeAuditOptions
    {
        /// <summary>The SQL Compact Edition connection used by this object.</summary>
        readonly SqlCeConnection sqlCeConnection_;

        /// <summary>Create a SqlCeAuditOptions that uses a specified SQL Compact Edition connection.</summary>
        /// <param name="sqlCeConnection">The SQL Compact Edition connection to use.</param>
        internal SqlCeAuditOptions(SqlCeConnection sqlCeConnection)
        {
            this.sqlCeConnection_ = sqlCeConnection;
        }

        #region Create Table Methods

        /// <summary>Creates the AuditOptionsTable.</summary>
        /// <param name="audit">Default audit value.</param>
        internal void CreateAuditOptionsTable(Audit audit)
        {
            // The table is meant to hold a single row; UpdateAudit has no WHERE clause and changes
            // every row.
            var createOptionsCommand = new SqlCeCommand("CREATE TABLE [AuditOptionsTable] ([AuditInterval] bigint NOT NULL)",
                this.sqlCeConnection_);
            createOptionsCommand.ExecuteNonQuery();

            var insertOptionsCommand = new SqlCeCommand("INSERT INTO [AuditOptionsTable] ([AuditInterval]) VALUES (@p1)",
                this.sqlCeConnection_);
            // The Audit enum value is stored as a bigint.
            insertOptionsCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.BigInt)).Value = (long)audit;
            insertOptionsCommand.ExecuteNonQuery();
        }
        #endregion/

        #region Update Data Methods

        /// <summary>Updates the audit interval.</summary>
        /// <param name="audit">The audit interval to write to the database.</param>
        internal void UpdateAudit(Audit audit)
        {
            var updateOptionsCommand = new SqlCeCommand("UPDATE [AuditOptionsTable] SET [AuditInterval]=@p1",
                this.sqlCeConnection_);
            updateOptionsCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.BigInt)).Value = (long)audit;
            updateOptionsCommand.ExecuteNonQuery();
        }
        #endregion

        #region Read Data Methods

        /// <summary>Gets the audit interval from the AuditOptionsTable data.</summary>
        /// <returns>The audit interval in the AuditOptionsTable.</returns>
        internal Audit GetAudit()
        {
            // If the table has no row, None is returned.
            var result = Audit.None;

            var optionsSelectCommand = new SqlCeCommand("SELECT [AuditInterval] FROM [AuditOptionsTable]",
                this.sqlCeConnection_);
            using (var r = optionsSelectCommand.ExecuteReader())
            {
                if (r.Read())
                {
                    // The boxed bigint must be unboxed as long before casting it to Audit.
                    result = (Audit)(long)r["AuditInterval"];
                }

                return result;
            }
        }
        #endregion
    }
}
