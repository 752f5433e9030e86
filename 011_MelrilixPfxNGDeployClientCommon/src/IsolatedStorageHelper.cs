/*
 * Reads and writes XML-serialized preference, product and download-metric files in the
 * machine-scoped isolated storage for this assembly. It also works out database host and instance
 * names by finding installed MSI products and reading config files under their install locations.
 * SetPreferencesFromFiles drives the lookup: SetOPIUManagerModes sets the three mode flags,
 * GetServerIPAddress stores the agent install path in a static field, and the repository and
 * common-database lookups then read that field. The order of these calls therefore matters.
 * Preference reads, writes and deletes share one lock object. When the preference file is missing,
 * it is migrated from a copy found anywhere under the CommonApplicationData IsolatedStorage
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Linq;
using System.Configuration;
using System.Xml;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;

namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// Holds only static members. The install-path and connection-string fields are process-wide
    /// state: the private lookup methods fill them and later calls read them.
    /// </summary>
    public class IsolatedStorageHelper
    {
        /// <summary>
        /// Created on first use by LoadOrCreateLock. The preference read, write, delete and
        /// migration paths all lock on this object, so within one process they don't interleave on
        /// the preference file.
        /// </summary>
        private static object _loadOrCreateLock = null;
        /// <summary>
        /// IU Installer agent installation path
        /// </summary>
        private static string iuManagerServerInstallPath = string.Empty;
        /// <summary>
        /// NGRepository Database connection string
        /// </summary>
        private static string NGDBConnectionString = string.Empty;
        /// <summary>
        /// Matched as a case-sensitive substring of each full path returned by the recursive
        /// search. A file is used whenever its path contains this text anywhere.
        /// </summary>
        private const string NGRepConStrConfigFile = "ConnectionStrings.config";
        /// <summary>
        /// Name of the attribute taken from the first element that carries attributes, in both the
        /// repository lookup and the credential lookup.
        /// </summary>
        private const string NGRepConStrConfigItem = "connectionString";
        /// <summary>
        /// MDS common Database connection string
        /// </summary>
        private static string MDSCommonDBConnectionString = string.Empty;
        private const string MDSCommonDBConStrConfigItem = "connectionString";
        /// <summary>
        /// Smart Client Installation Path
        /// </summary>
        static string smartClientInstallationPath = string.Empty;
        /// <summary>
        /// ASP Server Installation Path
        /// </summary>
        static string aspServerInstallationPath = string.Empty;
        /// <summary>
        /// Repository installation path
        /// </summary>
        static string iuServerInstallationPath = string.Empty;
        /// <summary>
        /// Set by SetOPIUManagerModes, which resets all three on each call and then recomputes
        /// them from the stored preferences.
        /// </summary>
        public static bool IsPrimaryServerMode;
        /// <summary>
        /// True when no preferences exist or their account number is empty. GetCommonDBIPAddress
        /// reads it to decide which install locations to probe, so SetOPIUManagerModes must run
        /// first.
        /// </summary>
        public static bool IsClientMode = false;
        /// <summary>
        /// True when an account number exists and the stored preferences are not for a primary
        /// server. SetPreferencesFromFiles calls GetPSIPAddress only in this mode.
        /// </summary>
        public static bool IsRemoteServerMode = false;

        /// <summary>
        /// Selects the branch taken in DeleteFileWithPrivilege. Because Updates has the same value
        /// as IsolatedStorage, a switch can hold only one of the two labels, and Updates takes the
        /// IsolatedStorage case.
        /// </summary>
        public enum FileTypeEnum
        {
            FileSystem = 0,
            IsolatedStorage = 1,
            Registry = 2,
            /// <summary>
            /// Has a value, but DeleteFileWithPrivilege throws NotSupportedException for it after
            /// logging.
            /// </summary>
            Other = 3,
            // The client's name for the update files (HotfixInfo.xml) kept in isolated storage.
            Updates = IsolatedStorage
        }

        /// <summary>
        /// Creates the lock object on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        private static object LoadOrCreateLock()
        {
            if (_loadOrCreateLock == null)
            {
                _loadOrCreateLock = new object();
            }
            return _loadOrCreateLock;
        }

        /// <summary>
        /// Finds the agent install path from the first of three MSI product codes that is
        /// installed, and stores it in iuManagerServerInstallPath. It then scans the agent config
        /// files for a service endpoint and returns the host part of that endpoint's address. When
        /// none of the products is installed, the field keeps whatever an earlier call stored.
        /// </summary>
        private static string GetServerIPAddress()
        {
            string serverIPAddress = string.Empty;

            try
            {
                // The checks run in sequence. The first installed product supplies the path and
                // the remaining codes are not checked.
                if (MsiHelper.IsProductInstalled(new Guid("940D9CB1-5EEC-4D0C-B472-98BEAD67AB34")))
                {
                    iuManagerServerInstallPath = MsiHelper.GetStringFromProductInfo(new Guid("940D9CB1-5EEC-4D0C-B472-98BEAD67AB34"), "InstallLocation");
                }
                else if (MsiHelper.IsProductInstalled(new Guid("E0BF9989-9060-48CB-815E-77729BE09F7F")))
                {
                    iuManagerServerInstallPath = MsiHelper.GetStringFromProductInfo(new Guid("E0BF9989-9060-48CB-815E-77729BE09F7F"), "InstallLocation");
                }
                else if (MsiHelper.IsProductInstalled(new Guid("BBF3650E-D3A8-4376-A6AF-BCCD73ADCA5E")))
                {
                    iuManagerServerInstallPath = MsiHelper.GetStringFromProductInfo(new Guid("BBF3650E-D3A8-4376-A6AF-BCCD73ADCA5E"), "InstallLocation");
                }

                LogHelper.LogHelperInstance.WriteTraceLog("GetServerIPAddress() : iuManagerInstallPath = " + iuManagerServerInstallPath);
                // With no install path there is nothing to scan, so the method returns an empty
                // string.
                if (!string.IsNullOrEmpty(iuManagerServerInstallPath))
                {
                    // Collects every agent config file under the install path. The backup folder
                    // name is passed as GetFilesRecursive's third argument.
                    var files = Utils.GetFilesRecursive(iuManagerServerInstallPath, "Melrilix.Pfx.NGDeploy.Client.ClientAgent.exe.config", "IPAddressConverterBackup");

                    //File loop                 
                    foreach (var file in files)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);

                        // GetElementsByTagName returns matching elements at any depth, so
                        // endpoints in any section of the config are considered.
                        XmlNodeList nodeList = doc.GetElementsByTagName("endpoint");

                        foreach (XmlNode xmlNode in nodeList)
                        {
                            if (xmlNode != null && xmlNode.Attributes != null && xmlNode.Attributes.Count > 0 && xmlNode.Attributes["address"] != null && !string.IsNullOrEmpty(xmlNode.Attributes["address"].OuterXml) && xmlNode.Attributes["address"].OuterXml.Contains("ClientCoreService"))
                            {
                                string[] ipaddresstype = xmlNode.Attributes["address"].OuterXml.Split(new string[] { "//" }, StringSplitOptions.None);
                                string[] ipaddress = null;

                                if (ipaddresstype != null && ipaddresstype.Length > 0)
                                {
                                    ipaddress = ipaddresstype[1].Split(new string[] { "/" }, StringSplitOptions.None);
                                }

                                if (ipaddress != null && ipaddress.Length > 0)
                                {
                                    serverIPAddress = ipaddress[0];
                                    // The break leaves only the endpoint loop. The file loop goes
                                    // on, so a later file with a matching endpoint overwrites the
                                    // value, and the last matching file wins.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetServerIPAddress() in IsolatedStorageHelper.cs", ex);
                // Logs the error and rethrows, so SetPreferencesFromFiles and
                // GetDBUsernamePasswordFromFiles see the failure.
                throw;
            }

            // Empty when no product is installed, no config files are found or no endpoint
            // matches. Callers treat a blank result as nothing to update.
            return serverIPAddress;
        }

        /// <summary>
        /// Reads the repository connection string from the first ConnectionStrings.config under
        /// iuManagerServerInstallPath and caches it in NGDBConnectionString. It then returns either
        /// the server part or the instance part of its Data Source. The path comes from
        /// GetServerIPAddress, which must have run earlier.
        /// </summary>
        private static string GetNGRepositoryDBIP(string serverIPAddress, bool returnInstance = false)
        {
            string ngRepDBIPAddress = string.Empty;            
            LogHelper.LogHelperInstance.WriteTraceLog("iuManagerInstallPath = " + iuManagerServerInstallPath);
            
            try
            {
                if (!string.IsNullOrEmpty(iuManagerServerInstallPath))
                {
                    // Takes every .config file under the agent install path. The loop below keeps
                    // only the one whose path contains the repository file name.
                    var files = Utils.GetFilesRecursive(iuManagerServerInstallPath, "*.config", "IPAddressConverterBackup");

                    //File loop, get NGRepository connection 
                    foreach (var file in files)
                    {
                        if(file.Contains(NGRepConStrConfigFile))
                        {
                            // Opens only the first file whose path contains the repository file
                            // name. The break after the reader closes ends the file loop, whether
                            // or not a string was found.
                            using (XmlTextReader ngRepositoryXmlReader = new XmlTextReader(file))
                            {
                                // MoveToContent skips whitespace and the declaration. The loop
                                // stops at the first element that has attributes and whose
                                // connectionString attribute is not the empty string.
                                while (ngRepositoryXmlReader.Read())
                                {
                                    // Disregard white space and XML declarations.
                                    ngRepositoryXmlReader.MoveToContent();
                                    // Now we're exactly at the root node.
                                    if(ngRepositoryXmlReader.HasAttributes && ngRepositoryXmlReader.GetAttribute(NGRepConStrConfigItem) != string.Empty)
                                    {
                                        // The field is static, so a value cached by an earlier
                                        // call stays in place when this call finds no file.
                                        NGDBConnectionString = ngRepositoryXmlReader.GetAttribute(NGRepConStrConfigItem); 
                                        break;
                                    }
                                }

                                ngRepositoryXmlReader.Close();
                                break;
                            }
                        }
                    }

                    LogHelper.LogHelperInstance.WriteTraceLog( "NGDBConnectionString found = " + !string.IsNullOrEmpty(NGDBConnectionString));
                    // A missing connection string is only logged, not thrown, and the method
                    // returns an empty string.
                    if (string.IsNullOrEmpty(NGDBConnectionString))
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("Error: GetNGRepositoryDBIP() in IsolatedStorageHelper.cs", "Could not find connection string for NGRepository database");
                    }
                    else
                    {
                        // Only the first ';' item is parsed, so Data Source must be the first key.
                        // For "Data Source=DBHOST\INST;Initial Catalog=X", that item is "Data
                        // Source=DBHOST\INST".
                        string[] connItems = NGDBConnectionString.Split(';');
                        string[] dbIPAddress = null;

                        if (connItems != null && connItems.Length > 0)
                        {
                            dbIPAddress = connItems[0].Split('=');
                        }

                        if (dbIPAddress != null && dbIPAddress.Length > 0)
                        {
                            string actualDBIPAddress = string.Empty;
                            // Keeps the last '=' piece that is not the literal "Data Source". For
                            // [Data Source, DBHOST\INST] that is "DBHOST\INST", and for "Server=H"
                            // the last piece, "H", is kept.
                            foreach (string str in dbIPAddress)
                            {
                                if (str.Trim() != "Data Source")
                                {
                                    actualDBIPAddress = str.Trim();
                                }
                            }

                            if (!string.IsNullOrEmpty(actualDBIPAddress))
                            {
                                if (returnInstance)
                                {
                                    // "DBHOST\INST" splits into [DBHOST, INST] and INST is
                                    // returned. A value with no backslash has one piece, so the
                                    // instance result stays empty.
                                    string[] dBInstance =actualDBIPAddress.Split(new string[] { @"\" }, StringSplitOptions.None);

                                    if (dBInstance != null && dBInstance.Length > 1 && dBInstance[1] != null)
                                    {
                                        ngRepDBIPAddress = dBInstance[1].Trim();
                                        LogHelper.LogHelperInstance.WriteTraceLog("GetNGRepositoryDBIP(): instance name =" + ngRepDBIPAddress);
                                    }
                                }
                                else
                                {
                                    // The text before the first backslash is returned, so
                                    // "DBHOST\INST" gives "DBHOST" and a plain "DBHOST" is
                                    // returned whole.
                                    string[] dBInstance = actualDBIPAddress.Split(new string[] { @"\" }, StringSplitOptions.None);
                                    if (dBInstance != null && dBInstance.Length > 0)
                                    {
                                        ngRepDBIPAddress = dBInstance[0].Trim();
                                        LogHelper.LogHelperInstance.WriteTraceLog("GetNGRepositoryDBIP() server name = " + ngRepDBIPAddress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetNGRepositoryDBIP() in IsolatedStorageHelper.cs", ex);
                // Logs the error and rethrows to the caller.
                throw;
            }

            return ngRepDBIPAddress;
        }

        /// <summary>
        /// Finds the common-database connection string in the ASP server install location and
        /// returns the server or instance part of its Data Source, parsed the same way as the
        /// repository string. In client mode, only the smart-client location is probed. The ASP
        /// path then stays empty, so the result is empty.
        /// </summary>
        private static string GetCommonDBIPAddress(string serverIPAddress, bool returnInstance = false)
        {
            string commonDBIPAddress = string.Empty;
            try
            {
                // Both paths are cleared on each call so that a location found by an earlier call
                // cannot carry over when the product is no longer installed.
                smartClientInstallationPath = string.Empty;
                aspServerInstallationPath = string.Empty;

                if (!IsClientMode)
                {
                    if (MsiHelper.IsProductInstalled(new Guid("5C898BD6-5AC9-4FF3-B7FD-8CE14779B03E")))
                    {
                        aspServerInstallationPath = MsiHelper.GetStringFromProductInfo(new Guid("5C898BD6-5AC9-4FF3-B7FD-8CE14779B03E"), "InstallLocation");
                    }

                    if (MsiHelper.IsProductInstalled(new Guid("E9833428-7C35-4C28-838F-1B6525AF5D69")))
                    {
                        smartClientInstallationPath = MsiHelper.GetStringFromProductInfo(new Guid("E9833428-7C35-4C28-838F-1B6525AF5D69"), "InstallLocation");
                    }
                }
                else
                {
                    if (MsiHelper.IsProductInstalled(new Guid("E9833428-7C35-4C28-838F-1B6525AF5D69")))
                    {
                        smartClientInstallationPath = MsiHelper.GetStringFromProductInfo(new Guid("E9833428-7C35-4C28-838F-1B6525AF5D69"), "InstallLocation");
                    }
                }

                LogHelper.LogHelperInstance.WriteTraceLog("GetCommonDBIPAddress() : smartClientInstallationPath = " + smartClientInstallationPath);
                LogHelper.LogHelperInstance.WriteTraceLog("GetCommonDBIPAddress() : aspServerInstallationPath = " + aspServerInstallationPath);

                // Only the ASP server location is searched for the connection-strings file.
                if (!string.IsNullOrEmpty(aspServerInstallationPath))
                {
                    List<string> files = Utils.GetFilesRecursive(aspServerInstallationPath, "connectionstrings.config", "IPAddressConverterBackup");
                    
                    if (files.Any())
                    {
                        // Only the first file in the search result is read, even when several
                        // match.
                        using (XmlTextReader xmlKeyReader = new XmlTextReader(files.First()))
                        {
                            while (xmlKeyReader.Read())
                            {
                                // Disregard white space and XML declarations.
                                xmlKeyReader.MoveToContent();
                                // Now we're exactly at the root node.
                                if (xmlKeyReader.HasAttributes && xmlKeyReader.GetAttribute("connectionString") != string.Empty)
                                {
                                    // The connection string is cached in a static field, so a
                                    // value from an earlier call survives when no file is found
                                    // now.
                                    MDSCommonDBConnectionString = xmlKeyReader.GetAttribute("connectionString");
                                    break;
                                }
                            }

                            xmlKeyReader.Close();
                        }
                    }

                    LogHelper.LogHelperInstance.WriteTraceLog("GetCommonDBIPAddress(): MDSCommonDBConnectionString found = " + !string.IsNullOrEmpty(MDSCommonDBConnectionString));
                    if (!string.IsNullOrEmpty(MDSCommonDBConnectionString))
                    {
                        // Same parsing as the repository string: the first ';' item, then the last
                        // '=' piece that is not "Data Source", then a split on the backslash.
                        string[] connItems = MDSCommonDBConnectionString.Split(';');
                        string[] dbIPAddress = null;

                        if (connItems != null && connItems.Length > 0)
                        {
                            dbIPAddress = connItems[0].Split('=');
                        }

                        if (dbIPAddress != null && dbIPAddress.Length > 0)
                        {
                            string actualDBIPAddress = string.Empty;
                            foreach (string str in dbIPAddress)
                            {
                                if (str.Trim() != "Data Source")
                                {
                                    actualDBIPAddress = str.Trim();
                                }
                            }

                            if (!string.IsNullOrEmpty(actualDBIPAddress))
                            {
                                if (returnInstance)
                                {
                                    // An instance is returned only when the Data Source contains a
                                    // backslash; for example, "SQLHOST\COMMON" gives "COMMON".
                                    string[] dBInstance = actualDBIPAddress.Split(new string[] { @"\" }, StringSplitOptions.None);
                                    if (dBInstance != null && dBInstance.Length > 1 && dBInstance[1] != null)
                                    {
                                        commonDBIPAddress = dBInstance[1].Trim();
                                        LogHelper.LogHelperInstance.WriteTraceLog("GetCommonDBIPAddress(): instance name =" + commonDBIPAddress);
                                    }
                                }
                                else
                                {
                                    // The part before any backslash is the host; for example,
                                    // "SQLHOST\COMMON" gives "SQLHOST".
                                    string[] dBInstance = actualDBIPAddress.Split(new string[] { @"\" }, StringSplitOptions.None);
                                    if (dBInstance != null && dBInstance.Length > 0)
                                    {
                                        commonDBIPAddress = dBInstance[0].Trim();
                                        LogHelper.LogHelperInstance.WriteTraceLog("GetCommonDBIPAddress(): server name =" + commonDBIPAddress);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetCommonDBIPAddress() in IsolatedStorageHelper.cs", ex);
                throw;
            }

            return commonDBIPAddress;
        }

        /// <summary>
        /// Locates the repository server install path from one MSI product code. It then searches
        /// its IUVariableList.xml files for the shared-folder variable and builds a Uri from that
        /// variable's value. When the install path is found but the value is empty or a string the
        /// Uri constructor rejects, the constructor throws, and the error is logged and rethrown.
        /// </summary>
        private static void GetRepositoryIPAddress()
        {
            try
            {
                // Cleared first so that the path from an earlier call is not reused when the
                // product is no longer installed.
                iuServerInstallationPath = string.Empty;
                if (MsiHelper.IsProductInstalled(new Guid("39A47ADD-160D-4AA0-8625-82B35635093E")))
                {
                    iuServerInstallationPath = MsiHelper.GetStringFromProductInfo(new Guid("39A47ADD-160D-4AA0-8625-82B35635093E"), "InstallLocation");
                }

                LogHelper.LogHelperInstance.WriteTraceLog("GetRepositoryIPAddress() :iuServerInstallationPath = " + iuServerInstallationPath);
                if (!string.IsNullOrEmpty(iuServerInstallationPath))
                {
                    List<string> files = Utils.GetFilesRecursive(iuServerInstallationPath, "IUVariableList.xml", "IPAddressConverterBackup");

                    string repNGSharedPath = string.Empty;

                    foreach (var file in files)
                    {
                        XmlDocument cmsXMLDoc = new XmlDocument();
                        cmsXMLDoc.Load(file);


                        // Each ConfigVariable is read by attribute position: the first attribute
                        // holds the variable name and the second holds its value. Attribute order
                        // in the file therefore matters, and attribute names are not checked.
                        foreach (XmlNode item in cmsXMLDoc.SelectNodes("ConfigVariables/ConfigVariable"))
                        {
                            if (item.Attributes[0].Value.Equals("{REPOSITORY_NGSHARE_FOLDER}"))
                            {
                                repNGSharedPath = item.Attributes[1].Value;
                                break;
                            }
                        }

                        // Stops at the first file that supplies a non-empty value. Otherwise the
                        // next file is tried.
                        if (!string.IsNullOrEmpty(repNGSharedPath))
                        {
                            break;
                        }
                    }

                    // With no variable found, repNGSharedPath is still empty at this point, and
                    // the Uri constructor throws for it.
                    Uri repositoryNGSharedUri = new Uri(repNGSharedPath);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetRepositoryIPAddress() in IsolatedStorageHelper.cs", ex);
                throw;
            }
        }

        /// <summary>
        /// Looks up the same install path and variable files as GetRepositoryIPAddress, but for the
        /// application-server-pool variable. It returns that variable's raw value, or an empty
        /// string when none is found.
        /// </summary>
        private static string GetPSIPAddress()
        {
            string psIPAddress = string.Empty;

            try
            {
                iuServerInstallationPath = string.Empty;
                if (MsiHelper.IsProductInstalled(new Guid("39A47ADD-160D-4AA0-8625-82B35635093E")))
                {
                    iuServerInstallationPath = MsiHelper.GetStringFromProductInfo(new Guid("39A47ADD-160D-4AA0-8625-82B35635093E"), "InstallLocation");
                }

                if (!string.IsNullOrEmpty(iuServerInstallationPath))
                {                  
                    List<string> files = Utils.GetFilesRecursive(iuServerInstallationPath, "IUVariableList.xml", "IPAddressConverterBackup");

                    foreach (var file in files)
                    {
                        XmlDocument cmsXMLDoc = new XmlDocument();
                        cmsXMLDoc.Load(file);


                        foreach (XmlNode item in cmsXMLDoc.SelectNodes("ConfigVariables/ConfigVariable"))
                        {
                            // Uses the same positional attribute rule: the first attribute is the
                            // name and the second is the value.
                            if (item.Attributes[0].Value.Equals("{FIRM_CENTRAL_APPSERVER_POOL}"))
                            {
                                psIPAddress = item.Attributes[1].Value;
                                break;
                            }
                        }

                        // The first file that yields a value ends the search.
                        if (!string.IsNullOrEmpty(psIPAddress))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetPSIPAddress() in IsolatedStorageHelper.cs", ex);
                throw;
            }

            return psIPAddress;
        }
              
        /// <summary>
        /// Saves the encoded data to the privileged user file in Isolated Storage
        /// </summary>
        /// <param name="fileName">Name of the file to be save.</param>
        /// <param name="encodedData">for encrypted data</param>
        public static bool SaveFile(string fileName, string encodedData)
        {
            // Any exception while opening or writing is logged, and the method returns false
            // instead of throwing.
            try
            {
                // The machine store is scoped to the calling assembly, so every user on the
                // machine sees the same files.
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                // Writes the given file. Create truncates, so a file that was longer before keeps
                // none of its old trailing bytes.
                StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, isoStore));
                // WriteLine adds a newline after the data, so the stored text ends with one.
                writer.WriteLine(encodedData);
                writer.Close();
                isoStore.Dispose();
                isoStore.Close();

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper-SaveFile", ex);
            }

            return false;
        }

        /// <summary>
        /// Under the shared lock, returns the deserialized preferences. When the file is missing,
        /// it returns a copy migrated from the legacy folder, or null if there is none. Every
        /// failure, including a missing IUInsatllType setting or an unreadable file, is logged and
        /// turned into null, so a null result does not tell missing data apart from corrupt data.
        /// </summary>
        public static PreferenceManager ReadPreferencesFromIsolatedStorage()
        {
            lock (LoadOrCreateLock())
            {
                try
                {
                    // The file name depends on the install type, so a download client and other
                    // installs keep separate preference files.
                    string filename = GetPrefFileName();
                    IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                    IsolatedStorageFileStream isoStream;

                    // Check if file exists in current storage
                    if (isoStore.GetFileNames(filename).Length == 0)
                    {
                        // The store is released before migration, because the migration path opens
                        // its own store through WritePreferencesToIsolatedStorage.
                        isoStore.Close();
                        isoStore.Dispose();
                        
                        // Attempt migration from legacy IsolatedStorage
                        LogHelper.LogHelperInstance.WriteTraceLog("ReadPreferencesFromIsolatedStorage()", 
                            "Preference file not found in current storage. Attempting migration from legacy IsolatedStorage...");
                        
                        // The migration path takes the same lock again. A C# lock can be
                        // re-entered by the thread that holds it, so this nested locking does not
                        // deadlock.
                        PreferenceManager migratedPref = MigrateFromLegacyIsolatedStorage(filename);
                        
                        if (migratedPref != null)
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("ReadPreferencesFromIsolatedStorage()", 
                                "Successfully migrated preferences from legacy storage");
                            return migratedPref;
                        }
                        
                        LogHelper.LogHelperInstance.WriteTraceLog("ReadPreferencesFromIsolatedStorage()", 
                            "No preferences found in legacy storage either");
                        return null;
                    }

                    // File exists, proceed with normal read
                    isoStream = new IsolatedStorageFileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, isoStore);

                    try
                    {
                        // Disposing the reader also closes the underlying isolated-storage stream.
                        using (StreamReader reader = new StreamReader(isoStream))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                            PreferenceManager result = (PreferenceManager)serializer.Deserialize(reader);
                            
                            LogHelper.LogHelperInstance.WriteTraceLog("ReadPreferencesFromIsolatedStorage()", 
                                "Successfully read preferences from current isolated storage");
                            return result;
                        }
                    }
                    catch (Exception dserEX)
                    {
                        // A deserialization failure returns null rather than rethrowing. The
                        // preference file is left in place and is not migrated again.
                        LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - ReadPreferencesFromIsolatedStorage", 
                            "Error in Reading Preferences From IsolatedStorage" + dserEX.Message);
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - ReadPreferencesFromIsolatedStorage from User settings", 
                        "Error in Reading Preferences From IsolatedStorage" + ex.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// writes the given preferences to the Isolated storage
        /// </summary>
        /// <param name="pref"></param>
        public static bool WritePreferencesToIsolatedStorage(PreferenceManager pref)
        {
            // Set to true only after serialization completes. No exception is caught here, so
            // failures propagate to the caller.
            bool isUpdated = false;

            lock (LoadOrCreateLock())
            {
                string filename = GetPrefFileName();
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                // FileMode.Create truncates any existing file, so the new XML fully replaces the
                // old content.
                using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(filename, FileMode.Create, FileAccess.Write, isoStore)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                    serializer.Serialize(writer, pref);
                }
                isUpdated = true;

                isoStore.Dispose();
                isoStore.Close();
            }
            return isUpdated;
        }

        /// <summary>
        /// Delete all isolated storage related files from the isolated storage path
        /// </summary>
        /// <returns></returns>
        public static bool DeleteIsolatedStorage()
        {
            // Any exception, including a missing IUInsatllType setting, is logged and turns into a
            // false result.
            try
            {
                string installType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();

                // Works on the physical folder behind machine isolated stores and deletes matching
                // files found anywhere beneath it, not only in this assembly's store.
                string isoStorageTmpPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\IsolatedStorage";
                
                // A null name pattern collects all files. "WK" is passed as GetFilesRecursive's
                // third argument.
                List<String> files = Utils.GetFilesRecursive(isoStorageTmpPath, null, "WK");

                if (files != null && files.Count > 0)
                {
                    foreach (var strFile in files)
                    {
                        FileInfo f = new FileInfo(strFile);

                        // A download-client install deletes only its own two files. Every other
                        // install type deletes everything except those two files, so neither kind
                        // removes the other's files.
                        if (installType == "DLMDownLoadClient")
                        {
                            if (f.Name == "DLMUserPreferenceSettings.xml" || f.Name == "DLMDownloadStatus.xml")
                            {
                                f.Delete();
                            }
                        }
                        else
                        {
                            if (f.Name != "DLMUserPreferenceSettings.xml" && f.Name != "DLMDownloadStatus.xml")
                            {
                                f.Delete();
                            }
                        }
                    }
                }

                // Returns true even when no files were found or none matched.
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - DeletePreferencesToIsolatedStorage", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the file from the isolated storage
        /// </summary>
        /// <param name="fileName"> name of the file to delete from isolated storage</param>
        /// <returns></returns>
        public static bool DeleteFileFromIsolatedStorage(string fileName)
        {
            // Under the shared lock, removes the named file from this assembly's machine store. A
            // file that is already absent still counts as success.
            lock (LoadOrCreateLock())
            {
                try
                {
                    //get the store
                    IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                    //delete the file from the store
                    if (isoStore.GetFileNames(fileName).Length > 0)
                    {
                        isoStore.DeleteFile(fileName);
                    }
                    //clean up
                    isoStore.Dispose();
                    isoStore.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - DeleteFileFromIsolatedStorage", ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Deletes the item from the place.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileNameorPath">Name of the file the complete path for the registry.</param>
        /// <returns></returns>
        public static bool DeleteFileWithPrivilege(FileTypeEnum fileType, string fileNameorPath)
        {
            // Chooses the deletion method from fileType. FileSystem deletes a single path,
            // IsolatedStorage and its alias Updates delete by name across the whole isolated
            // storage tree, and Registry deletes the key. Other and unknown values throw
            // NotSupportedException after logging.
            bool success = false;

            switch (fileType)
            {
                case FileTypeEnum.FileSystem:
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFileWithPrivilege", "The current fileType is FileSystem");

                    success = DeleteFile(fileNameorPath);
                    break;
                case FileTypeEnum.IsolatedStorage:
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFileWithPrivilege", "The current fileType is IsolatedStorage");

                    // fileNameorPath is used here as a bare file name to match, not as a full
                    // path.
                    success = DeleteFileFromIsolatedStorageRecursively(fileNameorPath);
                    break;
                case FileTypeEnum.Registry:
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFileWithPrivilege", "The current fileType is Registry");

                    RegistryHelper.DeleteFromRegistry(fileNameorPath);
                    // Success is reported as soon as the registry call returns without throwing.
                    success = true;
                    break;
                case FileTypeEnum.Other:
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFileWithPrivilege", "The current fileType is Other");

                    throw new NotSupportedException("The FileType Other is not supported");
                default:
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFileWithPrivilege", "The current fileType is default");

                    throw new NotSupportedException("There is no supported action for default fileType");
            }

            return success;
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="filePath">File Path.</param>
        private static bool DeleteFile(string filePath)
        {
            // A missing file counts as success. Only an exception during the attribute change or
            // the delete returns false.
            try
            {
                if (File.Exists(filePath))
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFile", string.Format("The file exists in the path {0}", filePath));
                    System.IO.FileInfo FI = new FileInfo(filePath);
                    // Clears the read-only, hidden and archive bits first, because FileInfo.Delete
                    // throws UnauthorizedAccessException on a read-only file.
                    FI.Attributes &= ~(FileAttributes.Archive | FileAttributes.Hidden | FileAttributes.ReadOnly);

                    FI.Delete();
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFile", string.Format("The file {0} deleted successfully", filePath));
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("IsolatedStorageHelper.DeleteFile", string.Format("The file does not exist in the path {0}", filePath));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - DeleteFile", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the file from Isolated Storage.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private static bool DeleteFileFromIsolatedStorageRecursively(string fileName)
        {
            // Deletes every file with the given name under the CommonApplicationData
            // IsolatedStorage tree, which covers all assemblies' stores.
            try
            {
                string isoStorageTmpPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\IsolatedStorage";
                
                List<String> files = Utils.GetFilesRecursive(isoStorageTmpPath, fileName, "WK");

                if (files != null && files.Count > 0)
                {
                    foreach (var strFile in files)
                    {
                        // The per-file result is ignored. DeleteFile logs its own failures, and
                        // this method still returns true.
                        DeleteFile(strFile);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("IsolatedStorageHelper - DeleteFileFromIsolatedStorageRecursively", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the preferences from the IU Files if they are not present in the Isolated storage
        /// </summary>
        public static bool SetPreferencesFromFiles()
        {
            // Rebuilds the database host and instance names from installed products' config files
            // and saves them into the local preferences. It returns false without changing
            // anything when no server address can be found. Exceptions from any lookup are logged
            // and rethrown.
            bool isSettingsFromFiles = false;
            string serverIPAddress = string.Empty;
            string ngRepDBIPAddress = string.Empty;
            string ngRepDBInstanceName = string.Empty; 
            string commonDBIPAddress = string.Empty;
            string commonDBInstanceName = string.Empty; 
            // Runs before the try, so an exception while reading the preferences for the mode
            // flags propagates without this method's error log.
            SetOPIUManagerModes();
            try
            {                
                // Must run first: besides returning the address, it stores the agent install path
                // that GetNGRepositoryDBIP reads.
                serverIPAddress = GetServerIPAddress();
                // A blank server address skips every later lookup, and the method returns false.
                if (!string.IsNullOrWhiteSpace(serverIPAddress))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("serverIPAddress = " + serverIPAddress);
                    // The host call and the instance call each rescan the config files. Passing
                    // true selects the part after the backslash in Data Source.
                    ngRepDBIPAddress = GetNGRepositoryDBIP(serverIPAddress, false);
                    LogHelper.LogHelperInstance.WriteTraceLog("ngRepDBIPAddress = " + ngRepDBIPAddress);
                    ngRepDBInstanceName = GetNGRepositoryDBIP(serverIPAddress, true);
                    LogHelper.LogHelperInstance.WriteTraceLog("ngRepDBInstanceName = " + ngRepDBInstanceName);
                    // Depends on IsClientMode, which was set above. In client mode both
                    // common-database values come back empty.
                    commonDBIPAddress = GetCommonDBIPAddress(serverIPAddress, false);
                    LogHelper.LogHelperInstance.WriteTraceLog("commonDBIPAddress = " + commonDBIPAddress);
                    commonDBInstanceName = GetCommonDBIPAddress(serverIPAddress, true);
                    LogHelper.LogHelperInstance.WriteTraceLog("commonDBInstanceName = " + commonDBInstanceName);
                    // Throws when the shared-folder value cannot be parsed as a Uri, which aborts
                    // the whole update before anything is saved.
                    GetRepositoryIPAddress();
                    if (IsRemoteServerMode)
                    {
                        GetPSIPAddress();
                    }
                    OPPreferencesData preferenceData = OPServerPreferenceManger.GetPreferencesData();

                    //only update ip addresses when there is an account number 
                    if (preferenceData != null && !string.IsNullOrEmpty(preferenceData.AccountNumber))
                    {
                        preferenceData.DBHostName = ngRepDBIPAddress;
                        preferenceData.DBInstanceName = ngRepDBInstanceName;
                        preferenceData.FoundationDBHostName = commonDBIPAddress;
                        preferenceData.FoundationDBInstanceName = commonDBInstanceName;
                    }

                    // Saving happens on every path that reaches this line, so preferences without
                    // an account number are written back unchanged.
                    OPServerPreferenceManger.SavePreferencesDataToLocal(preferenceData);

                    isSettingsFromFiles = true;
                }
               
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: SetPreferencesFromFiles() in IsolatedStorageHelper.cs", ex);
                throw;
            }

            return isSettingsFromFiles;
        }

        /// <summary>
        /// Get DB username and password from files.
        /// </summary>
        /// <returns>NGRepository DB Username and Password</returns>
        public static bool GetDBUsernamePasswordFromFiles(ref OPPreferencesData preferenceData)
        {
            // Fills DBUserName and DBPassWord in the caller's preferences from the repository
            // connection string. It also fills DBHostName when that field is blank. It returns
            // true only when both credentials end up non-blank, whether they came from the file or
            // were already present.
            bool isSettingsFromFiles = false;

            try
            {                
                string serverIPAddress = string.Empty;

                // Sets the mode flags and, through GetServerIPAddress, the agent install path that
                // the file search below depends on.
                SetOPIUManagerModes();
                serverIPAddress = GetServerIPAddress();
                // An existing host name is kept; the lookup runs only when the field is blank and
                // a server address was found.
                if ((string.IsNullOrWhiteSpace(preferenceData.DBHostName)) && (!string.IsNullOrWhiteSpace(serverIPAddress)))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("GetDBUsernamePasswordFromFiles() : serverIPAddress = " + serverIPAddress);
                    preferenceData.DBHostName = GetNGRepositoryDBIP(serverIPAddress, false);
                }
                if (!string.IsNullOrEmpty(iuManagerServerInstallPath))
                {
                    var files = Utils.GetFilesRecursive(iuManagerServerInstallPath, "*.config", "IPAddressConverterBackup");
                    
                    //File loop, get NGRepository connection 
                    foreach (var file in files)
                    {
                        if (file.Contains(NGRepConStrConfigFile))
                        {
                            // Same reading as GetNGRepositoryDBIP: the first file whose path
                            // contains the repository file name, and the first element with a
                            // non-empty connectionString attribute.
                            using (XmlTextReader ngRepositoryXmlReader = new XmlTextReader(file))
                            {
                                while (ngRepositoryXmlReader.Read())
                                {
                                    // Disregard white space and XML declarations.
                                    ngRepositoryXmlReader.MoveToContent();
                                    // Now we're exactly at the root node.
                                    if (ngRepositoryXmlReader.HasAttributes && ngRepositoryXmlReader.GetAttribute(NGRepConStrConfigItem) != string.Empty)
                                    {
                                        NGDBConnectionString = ngRepositoryXmlReader.GetAttribute(NGRepConStrConfigItem); 
                                        break;
                                    }
                                }

                                ngRepositoryXmlReader.Close();
                                break;
                            }
                        }
                    }

                    LogHelper.LogHelperInstance.WriteTraceLog ("NGDBConnectionString found = " + !string.IsNullOrEmpty(NGDBConnectionString));
                    if (string.IsNullOrEmpty(NGDBConnectionString))
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("Error: GetDBUsernamePasswordFromFiles() in IsolatedStorageHelper.cs", "Could not find connection string for NGRepository database");
                    }
                    else
                    {
                        // Every ';' item is examined, not only the first. For "Data Source=H;User
                        // ID=svc;Password=pw", the items "User ID=svc" and "Password=pw" give the
                        // user "svc" and the password "pw".
                        string[] connItems = NGDBConnectionString.Split(';');
                        string[] dbCredential = null;

                        if (connItems != null && connItems.Length > 0)
                        {
                            foreach (string connItem in connItems)
                            {
                                dbCredential = connItem.Split('=');
                                if (dbCredential != null && dbCredential.Length > 0)
                                {
                                    foreach (string str in dbCredential)
                                    {
                                        // Key names are trimmed and compared in lower case, so
                                        // "User Id" and " USER ID" also match. The value is taken
                                        // from the piece after the '=' without trimming.
                                        if (str.Trim().ToLowerInvariant() == "user id")
                                        {
                                            preferenceData.DBUserName = dbCredential[1];
                                            LogHelper.LogHelperInstance.WriteTraceLog("GetDBUsernamePasswordFromFiles(): DBUserName =" +  preferenceData.DBUserName);
                                        }

                                        if (str.Trim().ToLowerInvariant() == "password")
                                        {
                                            preferenceData.DBPassWord = dbCredential[1];
                                            LogHelper.LogHelperInstance.WriteTraceLog("GetDBUsernamePasswordFromFiles(): DBPassWord found");
                                        }
                                    }
                                }
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error: GetDBUsernamePasswordFromFiles() in IsolatedStorageHelper.cs", ex);
                throw;
            }
            finally
            {
                // Runs even when the exception above is rethrown, but the return value is used
                // only on the normal path.
                if (!string.IsNullOrWhiteSpace(preferenceData.DBUserName) && (!string.IsNullOrWhiteSpace(preferenceData.DBPassWord)))
                {
                    isSettingsFromFiles = true;
                }
            }

            return isSettingsFromFiles;
        }

        /// <summary>
        /// Set the mode of the client. It does so by checking the existing isolated storage and checks if the account number is populated or no.
        /// </summary>
        public static void SetOPIUManagerModes()
        {
            // Exactly one flag ends up true. With no data or no account number the mode is client;
            // otherwise ISPrimaryServer chooses primary when true or remote when false. For
            // example, an account number with ISPrimaryServer false gives remote server mode.
            OPPreferencesData pd = OPServerPreferenceManger.GetPreferencesData();
            IsPrimaryServerMode = false;
            IsClientMode = false;
            IsRemoteServerMode = false;
            if ((pd == null) || (string.IsNullOrEmpty(pd.AccountNumber)))
            {
                IsClientMode = true;
            }
            if ((pd != null) && (!string.IsNullOrEmpty(pd.AccountNumber)) && (pd.ISPrimaryServer))
            {
                IsPrimaryServerMode = true;
            }
            if ((pd != null) && (!string.IsNullOrEmpty(pd.AccountNumber)) && (!pd.ISPrimaryServer))
            {
                IsRemoteServerMode = true;
            }
        }

        /// <summary>
        /// Serializes the product list into the named file in the machine store, replacing any
        /// earlier content. Errors are logged and give false. Unlike the preference methods, this
        /// does not take the shared lock.
        /// </summary>
        public static bool SaveProductDataInfoIsolatedStorage(string fileName, ProductDataList productdataList)
        {
            bool IsisoStorage = false;
            try
            {
                //get the store
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                //open the stream
                using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, isoStore)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ProductDataList));
                    serializer.Serialize(writer, productdataList);
                }
                //finalize                         
                isoStore.Dispose();
                isoStore.Close();
                IsisoStorage = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Isolated storage Helper-SaveFileToisolatedStorage:" , ex.Message);
            }

            return IsisoStorage;
        }

        /// <summary>
        /// Opening with FileMode.Open throws for a missing file. That exception is logged like any
        /// other failure, and the method returns null.
        /// </summary>
        public static ProductDataList GetProductDataFromIsolatedStorage(string filename)
        {
            ProductDataList productDataList = null;
            try
            {
                //get the store
                //read from store
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(filename, FileMode.Open, isoStore)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ProductDataList));
                    productDataList = (ProductDataList)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Isolated storage Helper-GetObjectFromIsolatedStorage:", ex.Message);
            }
            return productDataList;
        }
        /// <summary>
        /// Checks for the file first, so a missing file returns null without an error log.
        /// Deserialization errors are logged and also give null.
        /// </summary>
        public static InstallUserMetricsDownloadCollection GetInstallUserMetricsDownloadCollection(string filename)
        {
            InstallUserMetricsDownloadCollection installUserMetricsDownloadPathList = null;
            try
            {
                //get the store
                //read from store
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                if (isoStore.GetFileNames(filename).Length == 0)
                {
                    return null;
                }
                using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(filename, FileMode.Open, isoStore)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(InstallUserMetricsDownloadCollection));
                    installUserMetricsDownloadPathList = (InstallUserMetricsDownloadCollection)serializer.Deserialize(reader);
                }
                isoStore.Dispose();
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Isolated storage Helper-GetinstallUserMetricsDownloadCollection:" , ex.Message);
            }
            return installUserMetricsDownloadPathList;
        }
        /// <summary>
        /// Writes the collection with FileMode.Create, replacing the whole file. A failure is
        /// logged and reported as false.
        /// </summary>
        public static bool SaveInstallUserMetricsDownloadCollection(string fileName, InstallUserMetricsDownloadCollection installUserMetricsDownloadPathList)
        {
            bool isisoStorage = false;
            try
            {
                //get the store
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                //open the stream
                using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, isoStore)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(InstallUserMetricsDownloadCollection));
                    serializer.Serialize(writer, installUserMetricsDownloadPathList);
                }
                //finalize                         
                isoStore.Dispose();
                isoStore.Close();
                isisoStorage = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Isolated storage Helper-SaveInstallUserMetricsDownloadCollection:", ex.Message);
            }
            return isisoStorage;
        }

        /// <summary>
        /// Chooses the preference file name from the IUInsatllType app setting. When the setting is
        /// missing, ToString on null throws NullReferenceException.
        /// </summary>
        private static string GetPrefFileName()
        {
            string fileName = string.Empty;
            if (ConfigurationManager.AppSettings["IUInsatllType"].ToString() == "DLMDownLoadClient")
            {
                fileName = "DLMUserPreferenceSettings.xml";
            }
            else
            {
                fileName = "UserPreferenceSettings.xml";
            }
            return fileName;
        }

        /// <summary>
        /// Migrates preferences from the legacy IsolatedStorage folder to the current location.
        /// </summary>
        /// <param name="filename">Name of the preference file to search for</param>
        /// <returns>PreferenceManager if found and migrated, null otherwise</returns>
        private static PreferenceManager MigrateFromLegacyIsolatedStorage(string filename)
        {
            // Every exception in the search, load or write is logged and gives null, so the caller
            // sees the same result as when no legacy file exists.
            try
            {
                LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                    "Searching for legacy preference file: " + filename);

                // The folder that holds machine isolated stores on disk, which
                // DeleteIsolatedStorage also scans.
                string legacyPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "IsolatedStorage");

                if (!Directory.Exists(legacyPath))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                        "IsolatedStorage directory does not exist: " + legacyPath);
                    return null;
                }

                // Search for the preference file across all subdirectories
                List<String> foundFiles = Utils.GetFilesRecursive(legacyPath, filename, string.Empty);

                if (foundFiles != null && foundFiles.Count > 0)
                {
                    PreferenceManager loadedPref = null;
                    string sourcePath = null;
                    
                    // Try to load from each found file, prioritizing those with AccountNumber
                    foreach (var strFile in foundFiles)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                            "Attempting to load from: " + strFile);

                        // Re-enters the lock that ReadPreferencesFromIsolatedStorage already holds
                        // on this thread, so the nesting does not block.
                        lock (LoadOrCreateLock())
                        {
                            try
                            {
                                using (StreamReader reader = new StreamReader(strFile))
                                {
                                    XmlSerializer serializer = new XmlSerializer(typeof(PreferenceManager));
                                    PreferenceManager tempPref = (PreferenceManager)serializer.Deserialize(reader);
                                    
                                    // Check if this preference has valid data (AccountNumber populated)
                                    if (tempPref != null && !string.IsNullOrEmpty(tempPref.AccountNumber))
                                    {
                                        LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                                            "Found valid preference with AccountNumber: " + tempPref.AccountNumber);
                                        
                                        loadedPref = tempPref;
                                        sourcePath = strFile;
                                        // The first file in search order that holds an account
                                        // number is used. Files without one are only logged.
                                        break; // Found valid data, stop searching
                                    }
                                    
                                    LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                                        "Preference loaded but AccountNumber is empty from " + strFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogHelperInstance.WriteErrorLog("MigrateFromLegacyIsolatedStorage()", 
                                    "Error deserializing from " + strFile + ": " + ex.ToString());
                                // A file that can't be deserialized is skipped, and the search
                                // goes on with the next one.
                                continue;
                            }
                        }
                    }
                    
                    if (loadedPref != null && !string.IsNullOrEmpty(loadedPref.AccountNumber))
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                            "Migrating preference to current isolated storage...");
                        
                        // Write to current isolated storage using normal method
                        if (WritePreferencesToIsolatedStorage(loadedPref))
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                                "Successfully migrated preference to current isolated storage");
                            
                            // Clean up legacy file after successful migration
                            try
                            {
                                if (!string.IsNullOrEmpty(sourcePath) && File.Exists(sourcePath))
                                {
                                    // The source file is deleted only after a successful write, so
                                    // a failed write leaves the legacy copy for the next attempt.
                                    File.Delete(sourcePath);
                                    LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                                        "Deleted legacy preference file: " + sourcePath);
                                }
                            }
                            catch (Exception deleteEx)
                            {
                                // A failed delete is logged and the migrated preferences are still
                                // returned.
                                LogHelper.LogHelperInstance.WriteErrorLog("MigrateFromLegacyIsolatedStorage()", 
                                    "Error deleting legacy file " + sourcePath + ": " + deleteEx.ToString());
                                // Not critical, continue
                            }
                            
                            return loadedPref;
                        }
                        else
                        {
                            LogHelper.LogHelperInstance.WriteErrorLog("MigrateFromLegacyIsolatedStorage()", 
                                "Failed to write migrated preference to current isolated storage");
                            return null;
                        }
                    }
                }
                
                // Reached when no legacy file exists or none of the files found has an account
                // number.
                LogHelper.LogHelperInstance.WriteTraceLog("MigrateFromLegacyIsolatedStorage()", 
                    "No valid legacy preference file found");
                return null;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Error in MigrateFromLegacyIsolatedStorage() in IsolatedStorageHelper.cs", ex);
                return null;
            }
        }
    }
}
