/*
 * Probes the local machine and a configured database host for SQL Server tools and services.
 * GetSQLCMDPath finds sqlcmd.exe first through PATH entries and then by a recursive search of SQL
 * Server folders, and GetReportServerUrl asks the report server's WMI provider for its web service
 * URL. IsSQL2008Installed builds a connection string from the OP preference data and stores it in
 * a static field, and ExecuteSQL2008DBVersionCheck reads that field to query the server version,
 * so they must run in that order. CheckSSRSServiceRunning and the connection-string builder both
 * load preference data into a shared static field. Most public methods log failures and return an
 * empty string or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text;
using System.Windows;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.IO;
using System.Security.Principal;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Every member is static, so the preference data and the connection string exist once per
    /// process and are shared by all callers and threads.
    /// </summary>
    public class DatabaseAccessHelper
    {
        /// <summary>
        /// Get program Files path.
        /// </summary>
        static string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        /// <summary>
        /// Get program files(x86) path.
        /// </summary>
        static string programFilesX86Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

        /// <summary>
        /// C drive
        /// </summary>
        private const string CDRIVE = @"C:\";

        /// <summary>
        /// Microsoft Sql Server
        /// </summary>
        private const string MICROSOFTSQLSERVER = "Microsoft SQL Server";

        /// <summary>
        /// SQL Server Reporting Services display name
        /// </summary>
        private const string SSRS_DisplayName = "SQL Server Reporting Services";

        /// <summary>
        /// SQLCMD Path
        /// </summary>
        private static string SQLCMDFILENAME = "sqlcmd.exe";
        
        /// <summary>
        /// Fixed 64-bit root that is searched in place of the ProgramFiles-based root when that
        /// root matches the x86 one.
        /// </summary>
        private const string SQL_PROG_FILES_RT_PATH = @"C:\Program Files\Microsoft SQL Server";
        
        /// <summary>
        /// Returns the full path of sqlcmd.exe, or an empty string when neither the PATH scan nor
        /// the recursive search finds it.
        /// </summary>
        public static string GetSQLCMDPath()
        {
            #region Locals
            bool sqlCmdFound = false; 
            // Expanding %path% gives the raw semicolon-separated PATH value that the loop below
            // splits.
            string envPath = Environment.ExpandEnvironmentVariables("%path%");
            // These locals hide the static fields of the same names, so the folder lookup is
            // repeated on each call.
            string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string programFilesX86Path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            string SQLDMOProgFilesRootPath = programFilesPath + @"\Microsoft SQL Server";
            string SQLDMOProgFilesX86RootPath = programFilesX86Path + @"\Microsoft SQL Server";
            string sqlCmdFilePath = string.Empty; 
            #endregion
            
            #region Using Environment Variables
            // Only entries whose text contains "microsoft sql server" in any letter case are
            // checked. Empty entries produced by ";;" never match and are skipped.
            foreach (string pth in envPath.Split(';'))
            {
                if (pth.ToLower().Contains(MICROSOFTSQLSERVER.ToLower()))
                {
                    // Path.Combine or File.Exists can throw on an entry with invalid characters.
                    // The catch swallows that error and the loop moves on to the next entry.
                    try
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(pth, SQLCMDFILENAME)))
                        {
                            sqlCmdFilePath = System.IO.Path.Combine(pth, SQLCMDFILENAME);
                            sqlCmdFound = true;
                            LogHelper.LogHelperInstance.WriteTraceLog("GetSQLCMDPath", string.Format("SQL CMD Path: {0}", pth));
                            break;
                        }
                    }
                    catch
                    {
                        sqlCmdFound = false;
                    }
                }
            }
            #endregion 

            // The recursive search runs only when no PATH entry held sqlcmd.exe.
            if (!sqlCmdFound)
            {
                #region Search Recursively
                
                //get System Drive.
                var systemDrive = Path.GetPathRoot(Environment.SystemDirectory);
                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("System Drive: {0}", systemDrive));
                List<string> labelsToSearchRecursively = new List<string>();

                // The two roots come out equal when ProgramFiles resolves to the x86 folder, for
                // example in a 32-bit process. In that case the native root is replaced by the
                // fixed C:\Program Files path, so both trees are still searched.
                if (SQLDMOProgFilesRootPath == SQLDMOProgFilesX86RootPath)
                {
                    SQLDMOProgFilesRootPath = SQL_PROG_FILES_RT_PATH;
                }

                // When Windows is on C:, the two roots are already on C:. On any other system
                // drive, C:-rooted copies are added as well. For example, with D:\Program
                // Files\Microsoft SQL Server, GetPathRoot gives "D:\", and Replace turns it into
                // C:\Program Files\Microsoft SQL Server, giving four roots.
                if (systemDrive.ToLower().Contains(CDRIVE.ToLower()))
                {
                    labelsToSearchRecursively.Add(SQLDMOProgFilesRootPath);
                    labelsToSearchRecursively.Add(SQLDMOProgFilesX86RootPath);
                }
                else
                {
                    labelsToSearchRecursively.Add(SQLDMOProgFilesRootPath);
                    labelsToSearchRecursively.Add(SQLDMOProgFilesX86RootPath);
                    labelsToSearchRecursively.Add(SQLDMOProgFilesRootPath.Replace(Path.GetPathRoot(SQLDMOProgFilesRootPath), CDRIVE));
                    labelsToSearchRecursively.Add(SQLDMOProgFilesX86RootPath.Replace(Path.GetPathRoot(SQLDMOProgFilesX86RootPath), CDRIVE));
                }

                LogHelper.LogHelperInstance.WriteTraceLog(string.Format("Directories to Search COUNT: {0}", labelsToSearchRecursively.Count.ToString()));
                List<string> searchedPath = null;

                // Roots are tried in list order and the search stops at the first root that yields
                // any match. Of that root's results, only the first entry is used.
                foreach (string loc in labelsToSearchRecursively)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog(string.Format("Directory Currently Searching Recursively: {0}", loc));
                    searchedPath = Utils.GetFilesRecursive(loc, SQLCMDFILENAME, string.Empty);
                    if ((searchedPath != null) && (searchedPath.Count > 0))
                    {
                        sqlCmdFilePath = searchedPath[0];
                        sqlCmdFound = true;
                        break;
                    }
                }
                #endregion
            }
            LogHelper.LogHelperInstance.WriteTraceLog(string.Format("SQLCMDFILENAME: {0}", sqlCmdFilePath)); 
            // Return Complete Sqlcmd.exe file path
            return sqlCmdFilePath;
        }

        /// <summary>
        /// Create log directory and return the file path.
        /// </summary>
        /// <returns></returns>
        public static string SetLogPath()
        {
            // Builds the folder Temp\IUManager under the system drive, creating it when missing.
            // For example, %SystemDrive% of "C:" gives "C:\Temp\IUManager\".
            string logPath = string.Empty;

            try
            {
                logPath = Environment.ExpandEnvironmentVariables("%SystemDrive%") + @"\Temp\IUManager\";

                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                LogHelper.LogHelperInstance.WriteTraceLog("SQLCMD Log Path - " + logPath);
            }
            catch (ArgumentNullException exp)
            {
                // Only ArgumentNullException is handled here; any other exception from directory
                // creation reaches the caller. A path assigned before the failure is still
                // returned.
                LogHelper.LogHelperInstance.WriteErrorLog("SetLogPath() :ArgumentNullException. Could not retrieve log path", exp);
            }
            return logPath;
        }

        /// <summary>
        /// The {0} placeholder takes "RS_" plus the instance name, and the machine name is put in
        /// front as a UNC prefix. For example, machine SRV1 and instance MSSQLSERVER give
        /// \\SRV1\root\Microsoft\SqlServer\ReportServer\RS_MSSQLSERVER\v10.
        /// </summary>
        private const string wmiNamespace = @"\root\Microsoft\SqlServer\ReportServer\{0}\v10";

        private const string rsAsmx = "/ReportService2005.asmx";

        /// <summary>
        /// Returns the URL that the report server's WMI provider lists for the
        /// ReportServerWebService application. Connection failures, query failures and a missing
        /// URL all give an empty string.
        /// </summary>
        public static string GetReportServerUrl(string machineName, string instanceName)
        {            
            string url = string.Empty;
            var p1 = @"\\" + machineName + string.Format(wmiNamespace, "RS_" + instanceName + "");
            ConnectionOptions opts = new ConnectionOptions();
            opts.Authentication = AuthenticationLevel.Default;
            try
            {
                ManagementScope managementScope = new ManagementScope(p1, opts);
                managementScope.Connect();
                ManagementPath managementpath = new ManagementPath("MSReportServer_Instance");
                ObjectGetOptions objectGetOptions = new ObjectGetOptions();
                ManagementClass applicationClass = new ManagementClass(managementScope, managementpath, objectGetOptions);
                // Get loads the class definition from the remote scope before its instances are
                // listed. If the namespace or class does not exist, this throws and the catch
                // below returns an empty string.
                applicationClass.Get();

                ManagementObjectCollection applicationObjectPaths = applicationClass.GetInstances();
                foreach (ManagementObject applicationObject in applicationObjectPaths)
                {
                    applicationObject.Get();
                    ManagementBaseObject inParams = null;
                    InvokeMethodOptions invokeMethodOptions = null;
                    // GetReportServerUrls takes no inputs and returns two parallel arrays. The
                    // entry at index i in ApplicationName names the application whose URL is at
                    // index i in URLs.
                    ManagementBaseObject outParams = applicationObject.InvokeMethod("GetReportServerUrls", inParams, invokeMethodOptions);
                    string[] applicationName = (string[])outParams["ApplicationName"];
                    string[] URLS = (string[])outParams["URLs"];

                    // When several entries match, the last one wins. url is not reset between
                    // instances, so a URL found on an earlier instance carries over.
                    for (int i = 0; i < applicationName.Length; i++)
                        if (applicationName[i] == "ReportServerWebService")
                            url = URLS[i];
                    
                    // An instance that yields no URL while url is still empty ends the method at
                    // once with an empty string. If there are no instances at all, the loop is
                    // skipped and an empty url is returned.
                    if ( url == string.Empty)
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("GetReportServerUrl(): MissingUrlReservationError"
                                                                , "ReportServer Virtual Directory is empty");
                        return string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                #region Log Errors
                LogHelper.LogHelperInstance.WriteErrorLog("GetReportServerUrl(): RSUrlError"
                    , "Verify whether Web Service URL is configured or not in SSRS Configuration manager. Details : " + ex.ToString()); 
                #endregion
                return string.Empty;
            }

            return url;
        }
        
        /// <summary>
        /// Shared by CheckSSRSServiceRunning and GetConnectionStrFrmOPPreference. Each reloads it
        /// from OPServerPreferenceManger before use, and the connection-string builder may rewrite
        /// its DBHostName and credentials.
        /// </summary>
        private static OPPreferencesData preferenceData = null;

        /// <summary>
        /// Resolves the local host name through DNS and returns the first InterNetwork (IPv4)
        /// address in the order DNS lists them. It returns an empty string when the list holds only
        /// IPv6 addresses. DNS exceptions are not caught here.
        /// </summary>
        public static string GetIPV4Address()
        {
            string IP4Address = String.Empty;
            IPAddress[] adrList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            for (int count = 0; count < adrList.Length; count++)
            {
                if (adrList[count].AddressFamily == AddressFamily.InterNetwork)
                {
                    IP4Address = adrList[count].ToString();
                    break;
                }
            }
            return IP4Address;
        }

        /// <summary>
        /// Check whether SQL is installed or not.
        /// </summary>
        /// <returns></returns>
        public static bool IsSQL2008Installed()
        {
            #region Local Variables
            bool result = false; 
            #endregion

            #region Code block
            try
            {
                // The result is stored in the static connectionString field because
                // ExecuteSQL2008DBVersionCheck takes no parameter and reads that field.
                connectionString = GetConnectionStrFrmOPPreference();

                if (!string.IsNullOrWhiteSpace(connectionString))
                {
                    // No connection is attempted when the preference data yields no connection
                    // string, so the result stays false.
                    result = ExecuteSQL2008DBVersionCheck();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: IsSQL2008Installed() Error:", ex);
                result = false;
            } 
            #endregion

            return result;
        }
          
        /// <summary>
        /// Returns whether SQL Server Reporting Services service is running or not.
        /// </summary>
        /// <returns></returns>
        public static bool CheckSSRSServiceRunning()
        {
            #region Local variables
            bool isServiceRunning = false; 
            #endregion

            #region Code block
            try
            {
                preferenceData = OPServerPreferenceManger.GetPreferencesData();

                // A non-empty AccountNumber is the gate for treating the preference data as
                // loaded. The connection-string builder uses the same test.
                if ((preferenceData != null) && (!string.IsNullOrEmpty(preferenceData.AccountNumber)))
                {
                    var sc = ServiceController.GetServices(preferenceData.DBHostName);

                    foreach (var service in sc)
                    {
                        // The display-name match is case-sensitive and stops at the first matching
                        // service. The result is true only when that service's status is Running.
                        if (service.DisplayName.Contains(SSRS_DisplayName))
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: CheckSSRSServiceRunning()"
                                , "SQL Server Reporting Services is found in (" + preferenceData.DBHostName + ") box in " + service.Status.ToString() + " Status.");

                            if (service.Status == ServiceControllerStatus.Running)
                            {
                                isServiceRunning = true;
                            }
                            break;
                        }
                    }

                    // Reached both when no matching service exists and when the matching service
                    // is in any state other than Running.
                    if (!isServiceRunning)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: CheckSSRSServiceRunning()"
                            , "SQL Server Reporting Services is not found in " + preferenceData.DBHostName);
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: CheckSSRSServiceRunning()", "Could not load OP preferenceData");
                    LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: CheckSSRSServiceRunning()", "Could not load OP preferenceData");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: CheckSSRSServiceRunning() Error:", ex);
                isServiceRunning = false;
            } 
            #endregion

            return isServiceRunning;
        }

        /// <summary>
        /// Check Document Server Installed or not.
        /// </summary>
        /// <returns></returns>
        public static bool IsDocumentServerInstalled(Guid documentServerProductCode)
        {
            #region Local Variables
            bool result = false; 
            #endregion

            #region Code block
            try
            {
                result = MsiHelper.IsProductInstalled(documentServerProductCode);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: IsDocumentServerInstalled() Error:", ex);
                result = false;
            } 
            #endregion

            return result;
        }
        
        /// <summary>
        /// Opens a connection with the stored connectionString, reads
        /// SERVERPROPERTY('productversion') and returns true when the major part is 10 or higher.
        /// For example, "10.50.1600.1" gives Major 10 and returns true, while "9.00.5000.00" gives
        /// 9 and returns false.
        /// </summary>
        private static bool ExecuteSQL2008DBVersionCheck()
        {
            #region Variable Declaration
            bool result = false; 
            #endregion

            #region Code Block
            try
            {
                if (!string.IsNullOrEmpty(connectionString))
                {
                    // Building the SqlConnection throws on a malformed connection string. That
                    // error is handled by the outer catch, while open and query failures are
                    // handled by the inner one.
                    using (SqlConnection sqlConnection = new SqlConnection(connectionString))
                    {
                        try
                        {
                            sqlConnection.Open();

                            string queryString = "Select SERVERPROPERTY('productversion') As [Version]";

                            SqlCommand cmd = new SqlCommand(queryString, sqlConnection);

                            // SERVERPROPERTY returns its value as a sql_variant holding text,
                            // which comes back as a string here. The Version constructor throws on
                            // text it cannot parse, and that ends in the inner catch with false.
                            string sqlVersion = (string)cmd.ExecuteScalar();

                            Version version = new Version(sqlVersion);

                            LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() - Database Version in the system is " + sqlVersion);

                            if (version.Major >= 10)
                            {
                                result = true;
                            }

                            sqlConnection.Close();

                            LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() ended");

                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() Error:", ex);

                            sqlConnection.Close();

                            result = false;
                        }
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() Error:", "Connection string is empty. TestConnection failed.");
                    LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() Error: Connection string is empty.");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: ExecuteSQL2008DBVersionCheck() Error:", ex);
                result = false;
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Get the connection string from the OP preferences.
        /// </summary>
        /// <returns></returns>
        private static string GetConnectionStrFrmOPPreference()
        {
            string resolvedConnectionString = string.Empty;

            try
            {
                preferenceData = OPServerPreferenceManger.GetPreferencesData();

                if ((preferenceData != null) && (!string.IsNullOrEmpty(preferenceData.AccountNumber)))
                {
                    StringBuilder sbConnectionStr = new StringBuilder(string.Empty);

                    #region If StringBuilder is not able to retrieve sequal database values, then building it directly.
                    //Hack to get the username and pwd
                    if (string.IsNullOrWhiteSpace(preferenceData.DBHostName) || string.IsNullOrWhiteSpace(preferenceData.DBUserName) || string.IsNullOrWhiteSpace(preferenceData.DBPassWord))
                    {
                        IsolatedStorageHelper.GetDBUsernamePasswordFromFiles(ref preferenceData);
                    }

                    if (string.IsNullOrWhiteSpace(preferenceData.DBHostName) || string.IsNullOrWhiteSpace(preferenceData.DBUserName) || string.IsNullOrWhiteSpace(preferenceData.DBPassWord))
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: GetConnectionStrFrmOPPreference() Error:",
                                             "Failed to Resolve DBHostName or DBUsername or DBPassword. ConnectionString value = " + sbConnectionStr);

                        return string.Empty;
                    }

                    if (!string.IsNullOrEmpty(preferenceData.DBHostName))
                    {
                        // "." and "localhost" are replaced by this machine's first IPv4 address.
                        // The replacement is written back into the preference object, so later
                        // readers of that object see the address.
                        if (preferenceData.DBHostName.Equals(".", StringComparison.InvariantCultureIgnoreCase)
                         || preferenceData.DBHostName.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
                        {
                            preferenceData.DBHostName = DatabaseAccessHelper.GetIPV4Address();
                        }

                        // Segments are appended in a fixed order. For example, host ".", instance
                        // SQLEXPRESS, port 1433, no DBName and user u give "Data
                        // Source=<IPv4>\SQLEXPRESS,1433;Initial Catalog=master;User
                        // ID=u;Password=...;Transaction Binding=Explicit Unbind;".
                        sbConnectionStr.Append("Data Source=" + preferenceData.DBHostName);
                    }

                    if (!string.IsNullOrEmpty(preferenceData.DBInstanceName))
                    {
                        sbConnectionStr.Append("\\" + preferenceData.DBInstanceName);
                    }

                    // The port follows the instance after a comma. The semicolon that closes the
                    // Data Source segment is written in both branches, so the later segments
                    // always start cleanly.
                    if (!string.IsNullOrEmpty(preferenceData.DBPort))
                    {
                        sbConnectionStr.Append("," + preferenceData.DBPort + ";");
                    }
                    else
                    {
                        sbConnectionStr.Append(";");
                    }

                    if (!string.IsNullOrEmpty(preferenceData.DBName))
                    {
                        sbConnectionStr.Append("Initial Catalog=" + preferenceData.DBName + ";");
                    }
                    else
                    {
                        // When no database name is configured, the connection falls back to
                        // master.
                        sbConnectionStr.Append("Initial Catalog=master;");
                    }

                    if (!string.IsNullOrEmpty(preferenceData.DBUserName))
                    {
                        sbConnectionStr.Append("User ID=" + preferenceData.DBUserName + ";");
                    }

                    if (!string.IsNullOrEmpty(preferenceData.DBPassWord))
                    {
                        sbConnectionStr.Append("Password=" + preferenceData.DBPassWord + ";");
                    }

                    sbConnectionStr.Append("Transaction Binding=Explicit Unbind;");

                    if (!string.IsNullOrEmpty(sbConnectionStr.ToString()))
                    {
                        resolvedConnectionString = sbConnectionStr.ToString();
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: GetConnectionStrFrmOPPreference() Error:",
                                            "Failed to Resolve ConnectionString. ConnectionString value = " + sbConnectionStr);
                    }

                    // Before the string is logged, its password segment is swapped for asterisks
                    // by matching the exact "Password=...;" text that was appended above.
                    LogHelper.LogHelperInstance.WriteTraceLog("DatabaseAccessHelper.cs: GetConnectionStrFrmOPPreference()",
                                              "Resolved ConnectionString = " + sbConnectionStr.ToString().Replace("Password=" + preferenceData.DBPassWord + ";", "Password=*****;"));
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("DatabaseAccessHelper.cs: GetConnectionStrFrmOPPreference() Error:", ex);
            }

            return resolvedConnectionString;
        }

        private static bool IsRptSrvDatabaseInstalled()
        {
            return false;
        }

        /// <summary>
        /// Connection string
        /// </summary>
        private static string connectionString = string.Empty;
    }
}
