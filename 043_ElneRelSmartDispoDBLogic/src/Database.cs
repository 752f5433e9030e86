/*
 * Wraps one open ADO.NET connection, to SQL Server or SQLite, chosen either from the web
 * configuration settings (which the static overrides replace) or, when IsCacheDB is set, from a
 * local cache database file. The static settings must be set before an instance is constructed,
 * because the constructor opens the connection at once. CreateCommand attaches the current
 * transaction to each new command and, outside cache mode, keeps the command so Dispose can
 * release it. BeginTransaction takes the instance mutex and CommitTransaction or
 * RollbackTransaction releases it; the cache set-up methods take the same mutex, and Dispose rolls
 * back any transaction still open.
 */
using System;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Windows;
using System.Web.Configuration;
using System.Web;
using System.Globalization;

namespace ElneRel.SmartDispo.DBLogic
{
    public class Database : IDisposable
    {
        /// <summary>
        /// CheckCacheDBVersion compares this numerically with the DBVERSION row of the cache
        /// database, parsed with the invariant culture, so "0.720" would also match.
        /// </summary>
        public const string DBVersion = "0.72";

        /// <summary>
        /// Process-wide switch: when true every new instance opens the SQLite file in CacheDBFile
        /// instead of the configured server database.
        /// </summary>
        public static bool IsCacheDB = false;
        public static string CacheDBType = "SQLite";
        public static string CacheDBFile = "";
        public static int SessionLiveTime = 3600;

        #region ServiceOverrides
        /// <summary>
        /// A non-null override replaces the matching app setting; an empty-string override still
        /// replaces it and then fails the empty check below.
        /// </summary>
        public static string OverrideServerDBType = null;
        public static string OverrideServerConnectionString = null;
        #endregion ServiceOverrides

        /// <summary>
        /// Set only when an MSSQL connection is opened, from the Initial Catalog; being static, it
        /// holds the catalog of the most recent such connection.
        /// </summary>
        public static string DBName = "";

        #region SQL

        /// <summary>
        /// A Mutex belongs to the thread that acquired it and can only be released by that thread,
        /// so Lock/Unlock and BeginTransaction/Commit or Rollback must run on the same thread; the
        /// owning thread may acquire it again without blocking.
        /// </summary>
        private Mutex _dbMutex;

        private static DbConnection GetConnection()
        {
            string connectionString = "";
            string connectionType = "";

            if (!IsCacheDB)
            {
                connectionString = WebConfigurationManager.AppSettings["DBConnectionString"];
                if (OverrideServerConnectionString != null) connectionString = OverrideServerConnectionString;
                // These checks sit outside the try block, so they throw their own
                // DatabaseException rather than the wrapped connection failure below.
                if (String.IsNullOrEmpty(connectionString)) throw new DatabaseException("DBConnectionString is empty");

                connectionType = WebConfigurationManager.AppSettings["DBConnectionType"];
                if (OverrideServerDBType != null) connectionType = OverrideServerDBType;
                if (String.IsNullOrEmpty(connectionType)) throw new DatabaseException("DBConnectionType is empty");
            }
            else
            {
                connectionType = CacheDBType;
                // In cache mode the connection string is built from the file path alone.
                connectionString = "data source=" + CacheDBFile;
            }

            try
            {
                if (connectionType == "MSSQL")
                {
                    SqlConnectionStringBuilder scb = new SqlConnectionStringBuilder(connectionString);
                    DBName = scb.InitialCatalog;
                    SqlConnection con = new SqlConnection(scb.ConnectionString);
                    con.Open();
                    return con;
                }
                else if (connectionType == "SQLite")
                {
                    UtcTimestampFunction.Register();
                    SQLiteConnectionStringBuilder scb = new SQLiteConnectionStringBuilder(connectionString);
                    DbConnection con = new SQLiteConnection(scb.ConnectionString);
                    con.Open();
                    return con;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or opening the connection is rethrown as a
                // DatabaseException whose text carries the original message and stack trace.
                throw new DatabaseException("Database connection failed\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
            return null;
        }

        private static void FreeConnection(DbConnection sqlCon)
        {
            sqlCon.Dispose();
        }

        private DbConnection _dbCon;
        private DbTransaction _tx;
        /// <summary>
        /// Commands created through CreateCommand outside cache mode, kept so Dispose can release
        /// them with the connection.
        /// </summary>
        private System.Collections.Generic.List<DbCommand> commands = new System.Collections.Generic.List<DbCommand>();

        #endregion SQL

        #region Construction / Destruction

        /// <summary>
        /// Opens the connection immediately, so an exception here leaves no instance that needs
        /// disposing.
        /// </summary>
        public Database()
        {
            _dbMutex = new Mutex(false);
            _tx = null;
            _dbCon = GetConnection();
        }

        /// <summary>
        /// An open transaction is rolled back first, then tracked commands and the connection are
        /// disposed, so uncommitted work is never kept on Dispose.
        /// </summary>
        public void Dispose()
        {
            if (this._dbCon != null)
            {
                if (this._tx != null)
                {
                    this._tx.Rollback();
                    this._tx.Dispose();
                    this._tx = null;
                }
                foreach (DbCommand c in commands)
                {
                    c.Dispose();
                }
                commands.Clear();
                FreeConnection(this._dbCon);
            }
            this._dbCon = null;
            this._dbMutex.Dispose();
            this._dbMutex = null;
        }

        public void Lock()
        {
            _dbMutex.WaitOne();
        }

        public void Unlock()
        {
            _dbMutex.ReleaseMutex();
        }

        /// <summary>
        /// Runs only in cache mode on SQLite. Reads the SQL script embedded as a WPF resource,
        /// splits it on ';' and executes each piece on one command, so no statement in the script
        /// may itself contain a semicolon. Any error is written to Trace and gives false.
        /// </summary>
        public bool CreateCacheDB()
        {
            if (!IsCacheDB || !IsSQLite) return false;

            try
            {
                this.Lock();
                Stream stream = Application.GetResourceStream(new Uri("/DBLogic;component/SQL/CreateCacheDB.sql", UriKind.Relative)).Stream;
                byte[] buf = null;
                Stream s = stream;
                buf = new byte[s.Length];
                s.Read(buf, 0, (int)s.Length);
                s.Close();
                String strSql = System.Text.Encoding.UTF8.GetString(buf);

                // Created directly on the connection rather than through CreateCommand, so it is
                // neither tracked for Dispose nor joined to a transaction.
                DbCommand cmd = this.Connection.CreateCommand();

                foreach (string sql in strSql.Split(';'))
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            finally
            {
                this.Unlock();
            }
            return false;
        }

        /// <summary>
        /// True only when the State table has a DBVERSION row whose value equals DBVersion as a
        /// number; a missing row, a different or non-numeric value, or a missing table all give
        /// false.
        /// </summary>
        public bool CheckCacheDBVersion()
        {
            DbDataReader sqlDR = null;
            try
            {
                this.Lock();
                sqlDR = CreateCommand("SELECT StringValue FROM State WHERE Name = 'DBVERSION'").ExecuteReader();

                if (sqlDR.Read())
                {
                    if (Convert.ToDouble(sqlDR.GetString(0), CultureInfo.InvariantCulture) == Convert.ToDouble(Database.DBVersion, CultureInfo.InvariantCulture))
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
            finally
            {
                if (sqlDR != null) sqlDR.Close();
                this.Unlock();
            }
            return false;
        }

        #endregion Construction / Destruction

        #region /* Public Methods */

        internal DbConnection Connection
        { get { return this._dbCon; } }

        /// <summary>
        /// The database kind is taken from the runtime type of the open connection, not from the
        /// configuration strings.
        /// </summary>
        public bool IsMSSQL
        { get { return this._dbCon as SqlConnection != null; } }

        internal SqlConnection MSSQLConnection
        {
            get
            {
                if (!this.IsMSSQL) return null;
                return this._dbCon as SqlConnection;
            }
        }

        public bool IsSQLite
        { get { return this._dbCon as SQLiteConnection != null; } }

        internal SQLiteConnection SQLiteConnection
        {
            get
            {
                if (!this.IsSQLite) return null;
                return this._dbCon as SQLiteConnection;
            }
        }

        public DbCommand CreateCommand()
        {
            return CreateCommand("");
        }

        /// <summary>
        /// Outside cache mode the command is kept and disposed with this instance; in cache mode
        /// the caller owns it. Only commands created after BeginTransaction get the transaction.
        /// </summary>
        public DbCommand CreateCommand(string query)
        {
            DbCommand cmd = this._dbCon.CreateCommand();
            if (!IsCacheDB)
            {
                this.commands.Add(cmd);
            }

            cmd.CommandText = query;

            if (this._tx != null)
                cmd.Transaction = this._tx;

            return cmd;
        }

        public bool HasTransaction
        { get { return this._tx != null; } }

        /// <summary>
        /// Calling it again while a transaction is open returns the same transaction without
        /// locking again; the lock is held until Commit or Rollback.
        /// </summary>
        public DbTransaction BeginTransaction()
        {
            if (this._tx == null)
            {
                this.Lock();
                this._tx = this._dbCon.BeginTransaction();
            }
            return this._tx;
        }

        /// <summary>
        /// Does nothing but clear the field when no transaction is open, so it is harmless to call
        /// on failure paths.
        /// </summary>
        public void RollbackTransaction()
        {
            if (this._tx != null)
            {
                this._tx.Rollback();
                this._tx.Dispose();
                this.Unlock();
            }
            this._tx = null;
        }

        public void CommitTransaction()
        {
            if (this._tx != null)
            {
                this._tx.Commit();
                this._tx.Dispose();
                this.Unlock();
            }
            this._tx = null;
        }

        public long getIdentity(DbCommand cmd, string pkColumn, string table)
        {
            long newID = -1;

            if (this.IsMSSQL)
            {
                DbDataReader reader = this.CreateCommand("SELECT @@IDENTITY").ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        newID = Convert.ToInt64(reader.GetValue(0));
                    else
                        newID = -1;
                }
                reader.Close();
            }
            else if (this.IsSQLite)
            {
                DbDataReader reader = this.CreateCommand("SELECT MAX(" + pkColumn + ") FROM " + table).ExecuteReader();
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        newID = Convert.ToInt64(reader.GetValue(0));
                    else
                        newID = -1;
                }
                reader.Close();
            }
            return newID;
        }

        /// <summary>
        /// DateTime values are converted to UTC before binding (an Unspecified kind is treated as
        /// local by ToUniversalTime); other values are bound unchanged, and on any other connection
        /// type nothing is added.
        /// </summary>
        public void AddParameter(System.Data.Common.DbCommand cmd, String name, Object value)
        {
            if (value is DateTime)
            {
                value = ((DateTime)value).ToUniversalTime();
            }
            if (this.IsMSSQL)
            {
                (cmd as SqlCommand).Parameters.AddWithValue(name, value);
            }
            else if (this.IsSQLite)
            {
                (cmd as SQLiteCommand).Parameters.AddWithValue(name, value);
            }
        }
        #endregion /* Public Methods */
    }
}
