/*
 * Decides whether a deployment may go ahead against SQL Server databases, and reports which
 * release branch a database is on. IsBackupValid and DBHotFixExecuted each return true at once
 * when their app setting is exactly "true"; otherwise they query the server through CheckBackup or
 * IsAlterScriptsRun. Every query path builds its connection through GetConnectionString, which
 * gives an empty string unless the loaded preferences mark a primary server. An empty string makes
 * both checks return false and makes GetDBReleaseName return an empty name. Errors raised while
 * querying are caught and logged rather than thrown, so callers see false or a fallback release
 * name.
 */
namespace Melrilix.Pfx.NGDeploy.Client.DBExecution
{
    using Common;
    using Shared.Helper;
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.Text;
    public class DbBackupUtility
    {
        /// <summary>
        /// BackupRequired, BackUpValidHours and DBHotFixRequired must all exist in the app
        /// settings. A missing key makes ToString run on null, so the type initializer throws and
        /// the class cannot be used at all. The values are read once and kept for the life of the
        /// process.
        /// </summary>
        private static string _backupRequired = ConfigurationManager.AppSettings["BackupRequired"].ToString();
        private static string _backuphours = ConfigurationManager.AppSettings["BackUpValidHours"].ToString();
        private static string _dbHotFixRequired = ConfigurationManager.AppSettings["DBHotFixRequired"].ToString();
        /// <summary>
        /// Created together with the type. The getter below replaces it only when it is null, and
        /// nothing in this class assigns null, so all callers share this instance.
        /// </summary>
        private static DbBackupUtility _dbBackupUtility = new DbBackupUtility();
        public static DbBackupUtility DbBackupUtilityInstance
        {
            get 
            {
                if (_dbBackupUtility == null)
                {
                    _dbBackupUtility = new DbBackupUtility();
                }
                return _dbBackupUtility;
            }
        }

        /// <summary>
        /// Private, so instances come only through DbBackupUtilityInstance.
        /// </summary>
        private DbBackupUtility() 
        {
        }

        /// <summary>
        /// Returns true without contacting the server when BackupRequired is exactly "true". The
        /// comparison is ordinal, so "True" does not match. Otherwise CheckBackup decides, and it
        /// returns false on any query failure or when no full backup is recent enough.
        /// </summary>
        public bool IsBackupValid(string databaseName)
        {
            bool isValid = false;
            if (_backupRequired == "true")
            {
                isValid = true;
                return isValid;
            }

            if (CheckBackup(databaseName))
            {
                isValid = true;
                return isValid;
            }
            return isValid;
        }



        /// <summary>
        /// Same shape as IsBackupValid. DBHotFixRequired equal to "true" gives true at once;
        /// otherwise IsAlterScriptsRun decides by looking for the configured DBVersionLabel in
        /// MDSCommonDB.
        /// </summary>
        public bool DBHotFixExecuted()
        {
            bool isValid = false;
            if (_dbHotFixRequired == "true")
            {
                isValid = true;
                return isValid;
            }
         

            if (IsAlterScriptsRun())
            {
                isValid = true;
                return isValid;
            }
            return isValid;
        }



        /// <summary>
        /// Resolves a release branch name with up to three lookups and falls back to a fixed
        /// default when nothing is found or a query throws. It returns string.Empty only when
        /// GetConnectionString gives no connection string.
        /// </summary>
        public  string GetDBReleaseName(string databaseName)
        {
            string ReleaseName = string.Empty;
            // Short configuration names are mapped to the catalog names used in the connection
            // string; any other name passes through unchanged. CheckBackup repeats the same
            // mapping, so a new name must be added in both places.
            if (databaseName == "NGQDB")
            {
                databaseName = "NGQ_DB";
            }
            else if (databaseName == "NGQArchiveDB")
            {
                databaseName = "NGQ_Archive_DB";
            }
            else if (databaseName == "FTSDocDB")
            {
                databaseName = "FTSDocumentDB";
            }
            string strConn = GetConnectionString(databaseName);
            if (!string.IsNullOrEmpty(strConn))
            {
                using (SqlConnection sqlConn = new SqlConnection(strConn))
                {
                    try
                    {
                        sqlConn.Open();
                        // The inner query finds the highest ReleaseID among rows flagged 'T', and
                        // the outer query returns that row's branch name.
                        SqlCommand cmdReleaseName = new SqlCommand("Select ReleaseBranchName From DBA.DBReleaseBranch Where ReleaseId = (Select MAX(ReleaseID) From DBA.DBReleaseBranch Where OPAltersUpdated = 'T')", sqlConn);
                        SqlDataReader reader = cmdReleaseName.ExecuteReader();
                        while (reader.Read())
                        {
                            // Only the first row with a value is used, because the loop breaks as
                            // soon as one is read.
                            if (reader["ReleaseBranchName"] != null)
                            {
                                ReleaseName = (string)reader["ReleaseBranchName"];
                                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("Current ReleaseBranchName of {0} is {1}", databaseName, ReleaseName));
                                break;
                            }
                        }
                        if (reader != null)
                            reader.Close();
                        // The connection is closed here and reopened before each later command, so
                        // every command starts on a fresh open.
                        sqlConn.Close();
                        if (string.IsNullOrEmpty(ReleaseName))
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("ReleaseBranch name of {0} with alter executed in NULL", databaseName));
                            sqlConn.Open();
                            // This is the second attempt. It takes the branch of the highest
                            // ReleaseID overall, but only if that row is flagged 'N'. For example,
                            // if the newest row is ID 9 flagged 'N', its name is returned; if ID 9
                            // carries any other flag, the result stays empty.
                            cmdReleaseName = new SqlCommand("Select ReleaseBranchName From DBA.DBReleaseBranch Where ReleaseId = (Select MAX(ReleaseID) From DBA.DBReleaseBranch) AND OPAltersUpdated = 'N'", sqlConn);
                            reader = cmdReleaseName.ExecuteReader();
                            while (reader.Read())
                            {
                                if (reader["ReleaseBranchName"] != null)
                                {
                                    ReleaseName = (string)reader["ReleaseBranchName"];
                                    LogHelper.LogHelperInstance.WriteTraceLog(string.Format("Current ReleaseBranchName of {0} is {1}", databaseName, ReleaseName));
                                    break;
                                }
                            }
                            if (reader != null)
                                reader.Close();
                            sqlConn.Close();
                            if (string.IsNullOrEmpty(ReleaseName))
                            {
                                // Neither query found a name, so the fixed default is used. The
                                // catch block below sets the same value.
                                ReleaseName = "R2011-4.11";
                                LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - DBReleaseName()", "dbVersion was returned empty. Hence setting it to " + ReleaseName);

                            }
                            else if (ReleaseName == "R2012-3.4.1")
                            {
                                // When the result is R2012-3.4.1 it is checked further against
                                // DBA.DbVersion. Only a table with exactly one row can change the
                                // name; with zero or several rows the name is kept.
                                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("ReleaseBranch name is currently set R2012-3.4.1 .Start verying the Release name is missed or not  ", databaseName));
                                sqlConn.Open();
                                using (SqlCommand countcmd = new SqlCommand("Select COUNT(*) from DBA.DbVersion", sqlConn))
                                {
                                    countcmd.CommandType = System.Data.CommandType.Text;
                                    // COUNT(*) comes back from ExecuteScalar as an int, so this
                                    // cast matches it.
                                    int count = (int)countcmd.ExecuteScalar();
                                    LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - no of records in db version tabel", count.ToString());
                                    if (count == 1)
                                    {
                                        SqlCommand cmdReleaseVesrsonLabel = new SqlCommand("Select VersionLabel from DBA.DbVersion", sqlConn);
                                        reader = cmdReleaseVesrsonLabel.ExecuteReader();
                                        while (reader.Read())
                                        {
                                            if (reader["VersionLabel"] != null)
                                            {
                                                string VesrsonLabel = (string)reader["VersionLabel"];
                                                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("Current Release VersonLabel of {0} is {1}", databaseName, VesrsonLabel));
                                                // Either of these two labels turns the name into
                                                // R2012-4.1.1, and any other label leaves it as it
                                                // was. The loop stops after the first non-null label
                                                // in every case.
                                                if (VesrsonLabel == "R4.1.1-OP-Dep_20130708.1")
                                                {
                                                    ReleaseName = "R2012-4.1.1";
                                                    break;
                                                }
                                                else if (VesrsonLabel == "20120801.2")
                                                {
                                                    ReleaseName = "R2012-4.1.1";
                                                    break;
                                                }
                                                break;
                                            }
                                        }
                                        if (reader != null)
                                            reader.Close();
                                        sqlConn.Close();
                                    }
                                }
                            }
                      

                        }
                        LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - DBReleaseName()", "Db Hot fix are executed.");
                    }
                    catch (Exception exc)
                    {
                        // Any failure, from opening the connection to reading labels, ends here
                        // and gives the default name. Callers therefore cannot tell a failure
                        // apart from a database with no release rows.
                        ReleaseName = "R2011-4.11";
                        LogHelper.LogHelperInstance.WriteErrorLog("Test connection unsuccessful.", exc);
                        LogHelper.LogHelperInstance.WriteAuditLog("Test connection unsuccessful.", ReleaseName);
                        sqlConn.Close();
                    }

                }
            }
            // The final value is logged on every path that had a connection string, and also when
            // the string was empty.
            LogHelper.LogHelperInstance.WriteErrorLog("DbBackupUtility.cs - Final -Dbversion", ReleaseName);
            return ReleaseName;
        }

        /// <summary>
        /// Builds a SqlClient connection string for the given catalog from the stored server
        /// preferences. It returns an empty string when no preferences are found or when they do
        /// not mark a primary server. Every caller in this class treats an empty string as unable
        /// to connect.
        /// </summary>
        public string GetConnectionString(string database)
        {
            StringBuilder sbConString = new StringBuilder(string.Empty);
            IsolatedStorageHelper.SetPreferencesFromFiles();
            OPPreferencesData preferences = OPServerPreferenceManger.GetPreferencesData();
            if (preferences != null && preferences.ISPrimaryServer)
            {

                bool isWindowsAdmin;
                // Windows authentication is chosen only when both the user name and the password
                // are empty. If just one of them is set, SQL authentication is used and only the
                // non-empty value is appended below.
                if (string.IsNullOrEmpty(preferences.DBUserName) &&
                    string.IsNullOrEmpty(preferences.DBPassWord))
                {
                    isWindowsAdmin = true;
                }
                else
                {
                    isWindowsAdmin = false;
                }

                // The resulting format is host[\instance][,port]; for example "db01\SQLX,1433;".
                sbConString.Append("Data Source=" + preferences.DBHostName);
                if (!string.IsNullOrEmpty(preferences.DBInstanceName))
                {
                    sbConString.Append("\\" + preferences.DBInstanceName);
                }

                // The port follows a comma and ends the Data Source entry with its own semicolon;
                // without a port, a bare semicolon ends it.
                if (!string.IsNullOrEmpty(preferences.DBPort))
                {
                    sbConString.Append("," + preferences.DBPort + ";");
                }
                else
                    sbConString.Append(";");

                // Example: host srv, no instance, no port, catalog NGQ_DB and empty credentials
                // give Data Source=srv;Initial Catalog=NGQ_DB;Integrated Security=SSPI;Transaction
                // Binding=Explicit Unbind;
                sbConString.Append("Initial Catalog=" + database + ";");

                if (isWindowsAdmin)
                {
                    sbConString.Append("Integrated Security=SSPI;");
                }
                else
                {
                    if (!string.IsNullOrEmpty(preferences.DBUserName))
                    {
                        sbConString.Append("User ID=" + preferences.DBUserName + ";");
                    }
                    if (!string.IsNullOrEmpty(preferences.DBPassWord))
                    {
                        sbConString.Append("Password=" + preferences.DBPassWord + ";");
                    }
                }

                // Appended in both authentication modes, always as the last entry.
                sbConString.Append("Transaction Binding=Explicit Unbind;");
            }

            return sbConString.ToString();
        }

        /// <summary>
        /// Asks msdb for the latest full backup (type 'D') of the named database and compares its
        /// age in hours with BackUpValidHours. The query groups by database name, so it returns at
        /// most one row. With no backup history there is no row, and the result stays false.
        /// </summary>
        private  bool CheckBackup(string database)
        {
             LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - CheckBackup()", "Name of the DB: - " + database);
            bool isValid = false;
            if (database == "NGQDB")
            {
                database = "NGQ_DB";
            }
            else if (database == "NGQArchiveDB")
            {
                database = "NGQ_Archive_DB";
            }
            else if (database == "FTSDocDB")
            {
                database = "FTSDocumentDB";
            }
            string strConn = GetConnectionString(database);
            if (!string.IsNullOrEmpty(strConn))
            {
                using (SqlConnection sqlConn = new SqlConnection(strConn))
                {
                    try
                    {
                        sqlConn.Open();
                        // msdb holds backup history for the whole server, so this query works from
                        // whichever catalog the connection opened. The database name is passed as
                        // a parameter after the mapping above.
                        SqlCommand backupCmd = new SqlCommand("SELECT CONVERT(CHAR(100), SERVERPROPERTY('Servername')) AS Server, msdb.dbo.backupset.database_name, MAX(msdb.dbo.backupset.backup_finish_date) AS last_db_backup_date, DATEDIFF(HH, MAX(msdb.dbo.backupset.backup_finish_date), GETDATE()) AS [Backup Age (Hours)] FROM msdb.dbo.backupmediafamily INNER JOIN msdb.dbo.backupset ON msdb.dbo.backupmediafamily.media_set_id = msdb.dbo.backupset.media_set_id WHERE msdb..backupset.type = 'D' AND msdb.dbo.backupset.database_name = @dbName GROUP BY msdb.dbo.backupset.database_name ORDER BY msdb.dbo.backupset.database_name", sqlConn);
                        backupCmd.Parameters.AddWithValue("@dbName", database);
                        SqlDataReader reader = backupCmd.ExecuteReader();
                        // Stays 0 until a row is read; with no rows, the comparison below never
                        // runs.
                        int backupage = 0;
                        while (reader.Read())
                        {
                            if (reader["Backup Age (Hours)"] != null)
                            {
                                backupage = (int)reader["Backup Age (Hours)"];
                            }
                            // The limit is inclusive. With BackUpValidHours set to "24", an age of
                            // 24 hours is valid and 25 is not. A setting that is not a whole
                            // number within Int16 range makes Convert throw, and the catch turns
                            // that into false.
                            if (backupage <= Convert.ToInt16(_backuphours))
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - CheckBackup()", "Backup is valid for :- " + database);

                                isValid = true;
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - CheckBackup()", "Backup is not valid for : - " + database);
                            }
                        }
                        if (reader != null)
                            reader.Close();
                        sqlConn.Close();
                        LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - CheckBackup()", "Backup is valid." + database);
                    }
                    catch (Exception exc)
                    {
                        // Connection and query errors are logged and the method returns false, so
                        // an unreachable server counts as having no valid backup.
                        LogHelper.LogHelperInstance.WriteErrorLog("Test connection unsuccessful.", exc);
                        sqlConn.Close();
                    }

                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DbBackupUtility.cs - CheckBackup()", "Connection string is empty. TestConnection failed.");
                LogHelper.LogHelperInstance.WriteTraceLog("DbBackupUtility.cs - CheckBackup(): Connection string is empty.");
            }
            return isValid;
        }

        /// <summary>
        /// Checks DBA.DBVersion in MDSCommonDB for any row whose VersionLabel equals the
        /// DBVersionLabel setting, ignoring case, and stops at the first match. Unlike the static
        /// fields, that setting is read again on each call.
        /// </summary>
        private bool IsAlterScriptsRun()
        {
            bool isValid = false;
            string strConn = GetConnectionString("MDSCommonDB");
            if (!string.IsNullOrEmpty(strConn))
            {
                using (SqlConnection sqlConn = new SqlConnection(strConn))
                {
                    try
                    {
                        sqlConn.Open();
                        SqlCommand cmdReleaseName = new SqlCommand("select VersionLabel from DBA.DBVersion", sqlConn);
                        SqlDataReader reader = cmdReleaseName.ExecuteReader();
                        string DBVersionLabel = ConfigurationManager.AppSettings["DBVersionLabel"];
                        while (reader.Read())
                        {
                            if (reader["VersionLabel"] != null)
                            {
                                // If DBVersionLabel is missing from the settings, Equals is given
                                // null and never matches, so the method returns false.
                                if (((string)reader["VersionLabel"]).Equals(DBVersionLabel, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    isValid = true;
                                    break;
                                }

                            }
                        }
                        if (reader != null)
                            reader.Close();
                        sqlConn.Close();
                        LogHelper.LogHelperInstance.WriteErrorLog("DbBackupUtility.cs - IsAlterScriptsRun()", "Db Hot fix are executed.");
                    }
                    catch (Exception exc)
                    {
                        // Any exception leaves isValid false, so a failed connection reads as the
                        // hot fix not being executed.
                        LogHelper.LogHelperInstance.WriteErrorLog("Test connection unsuccessful.", exc);
                        sqlConn.Close();
                    }

                }
            }
            return isValid;
        }
    }
}
