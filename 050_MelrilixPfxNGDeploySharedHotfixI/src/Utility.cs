using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Management;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Melrilix.Pfx.NGDeploy.Shared.HotfixInterface
{
    /// <summary>
    /// All the necessary Utility Functions, required in the client side
    /// are encapsulated in this class.
    /// The members of this class are all 'static'
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// This is a Common member object used to perform 
        /// the serialization and Deserialization operations on Isolated storage.
        /// </summary>
        private static object _lockObj = new object();
        /// <summary>
        /// Passed to shutdown as "-r -t 00", which restarts the machine with a zero-second delay.
        /// </summary>
        public const string SHUTDOWN_COMMAND = "shutdown";
        public const string SHUTDOWN_PARAMETER = "-r -t 00";
        /// <summary>
        /// Values match those returned by the native MsiQueryProductState, so they must not be
        /// renumbered.
        /// </summary>
        public enum INSTALLSTATE
        {
            INSTALLSTATE_INVALIDARG = -2,   // An invalid parameter was passed to the function.
            INSTALLSTATE_UNKNOWN = -1,      // The product is neither advertised or installed.
            INSTALLSTATE_ADVERTISED = 1,    // The product is advertised but not installed.
            INSTALLSTATE_ABSENT = 2,        // The product is installed for a different user.
            INSTALLSTATE_DEFAULT = 5,       // The product is installed for the current user.
        }
        /// <summary>
        /// Semicolon-separated process names, without ".exe", that may use the native wrappers
        /// below; the match is exact and case-sensitive.
        /// </summary>
        private static string CCHUIApplications = "MELRILIX.CommonUIFramework.Shell;setup;Melrilix.Pfx.DataMigration.UI;Melrilix.Pfx.NGDeploy.Client.ClientAgent;Melrilix.Pfx.NGDeploy.OPSetupWizard;Melrilix.Pfx.NGDeploy.Repository.RepositoryManager;Melrilix.Pfx.NGDeploy.Client.Shell;Melrilix.Pfx.NGDeploy.Client.DBAlterUtility;Melrilix.Pfx.NGDeploy.Client.DBExecution;Melrilix.Pfx.NGDeploy.Build.BuildUtility;Melrilix.Pfx.NGDeploy.OPDiagnosticUtility;Melrilix.Pfx.NGDeploy.Client.Service.Update;Melrilix.Pfx.NGDeploy.Client.LauncherUtility";
        /// <summary>
        /// Tells FormatMessage to look up the message text in the system message table.
        /// </summary>
        public const int FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

        [DllImport("Kernel32.dll")]
        private static extern int FormatMessage(Int32 flags, IntPtr source, int messageId,
           int languageId, System.Text.StringBuilder buffer, Int32 size, IntPtr arguments);

        /// <summary>
        /// Declared with the native return values cast straight to INSTALLSTATE; a value not listed
        /// in the enum still comes back as its raw number.
        /// </summary>
        [DllImport("msi.dll", SetLastError = true)]
        private static extern INSTALLSTATE MsiQueryProductState(string product);

        /// <summary>
        /// This class constains all the resources used in this context
        /// </summary>
        private class Resources
        {
            public const string SERIALIZERUNKNOWNNODE = "Unknown Node: {0}='{1}'";
            public const string SERIALIZERUNKNOWNNODETITLE = "serializer_UnknownNode";
            public const string SERIALIZERUNKNOWNATTRIBUTE = "Unknown attribute: {0}='{1}'";
            public const string SERIALIZERUNKNOWNATTRIBUTETITLE = "serializer_UnknownAttribute";
        }

        /// <summary>
        /// This method is used to write the specified object (T) to the "Isolated storage".
        /// dump into XML file stored in the isolated storage.
        /// <param name="filename">
        /// Name of the file to be saved in the isolated storage.
        /// Note: Combine the required path without the name you need to store in iso storage.
        /// </param>
        /// <param name="serializableObject">
        /// An object ,which is to be serialzed.(T)
        /// </param>
        /// <exception cref="System.Exception">
        /// Exception would be raised if there is a problem in writing to Isolated storage.        
        /// </exception>
        /// </summary>
        public static void Serialize<T>(string filename, T serializableObject)
        {
            try
            {
                // The lock guards only this process; other processes using the same machine store
                // are not serialized with it.
                lock (_lockObj)
                {
                    // The machine-scoped store is shared by every user of this assembly on the
                    // machine, so one user's write replaces what all users read.
                    IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();
                    //Create an isolatedstoragefilestream object
                    using (IsolatedStorageFileStream iostream = new IsolatedStorageFileStream(filename,
                                   FileMode.Create, FileAccess.Write, isf))
                    {
                        //store it into the isolated storage
                        using (StreamWriter writer = new StreamWriter(iostream))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(T));
                            serializer.Serialize(writer, serializableObject);
                        }
                    }
                    // Dispose already closes the store; the Close call after it has no further
                    // effect.
                    isf.Dispose();
                    isf.Close();
                }

            }
            catch (Exception e)
            {
                // Every failure is wrapped in a plain Exception; callers must read InnerException
                // for the real cause.
                throw new Exception("Error in serializing data to isolated storage", e);
            }
        }

        /// <summary>
        /// This method is used to resurrect on object of type T from the specified file path. 
        /// The file is read from the isolated storage,.
        /// <param name="filename">
        /// Name of the file in the isolated storage.
        /// Note: Combine the required path without the name you need to store in iso storage 
        /// </param>
        /// <param name="filepath">
        /// Full path of the file in the regular file storage.
        /// </param>
        /// <returns> 
        /// The deresurrected Object(of Type T)
        /// </returns>
        /// <exception cref="System.Exception">
        /// Exception would be raised if there is a problem in reading from Isolated storage.        
        /// </exception>
        /// </summary>
        public static T Deserialize<T>(string filename, string filepath)
        {
            T serializableObject = default(T);
            try
            {
                lock (_lockObj)
                {
                    //create machine scope storage
                    IsolatedStorageFile isf = IsolatedStorageFile.GetMachineStoreForAssembly();
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    // Both handlers throw, so any element or attribute the type does not know
                    // aborts the read instead of being skipped.
                    serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                    serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
                    //First Execution: Isolated Storage is empty and Get the Data From the local .xml file
                    if (isf.GetFileNames(filename).Length == 0)
                    {
                        using (XmlReader reader = XmlReader.Create(filepath))
                        {
                            serializableObject = (T)serializer.Deserialize(reader);
                        }
                        //Now Store the Freshly Obtained to isolated storage file
                        Serialize<T>(filename, serializableObject);
                    }
                    else//It is Not First Execution, The Isolated Storage Data would be used directly.
                    {
                        using (IsolatedStorageFileStream iostream
                                        = new IsolatedStorageFileStream(filename, FileMode.Open,
                                        FileAccess.Read, isf))
                        {
                            using (StreamReader reader = new StreamReader(iostream))
                            {
                                serializableObject = (T)serializer.Deserialize(reader);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The message mentions hotfix info even though T is generic; the original
                // exception is kept as InnerException.
                throw new Exception("Error in Deserialize hotfix info from isolated storage", e);
            }
            return serializableObject;
        }

        /// <summary>
        /// Event handler which would be invoked in the event of an un recognized element is encountered in the source XML written into IS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            // Throwing here makes XmlSerializer fail the whole Deserialize, which Deserialize then
            // wraps as its own exception.
            throw new Exception(string.Format(
                "Unknown Node: {0}='{1}'",
                e.Name,
                e.Text));
        }

        /// <summary>
        /// Event handler which would be invoked in the event of an un recognized attribute is encountered in the source XML written into IS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            // Same strict rule as for nodes: one unknown attribute rejects the file.
            System.Xml.XmlAttribute attr = e.Attr;
            throw new Exception(string.Format(
                "Unknown attribute: {0}='{1}'",
                attr.Name,
                attr.Value));
        }

        /// <summary>
        /// This method is used to get the Current OS of the machine.
        /// </summary>
        /// <returns></returns>
        public static OSType GetOSType()
        {
            // Any WMI failure, or a null property value, ends in the catch and returns Other, so
            // Other does not distinguish an unknown OS from a failed query.
            try
            {
                //*******Get OS Architecture*******//

                ManagementObjectSearcher processor = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                string addressWidth = string.Empty;
                // On machines with several processors only the last one's AddressWidth is kept.
                foreach (ManagementObject processorInfo in processor.Get())
                {
                    // AddressWidth is the width the running OS uses, for example "32" on a 32-bit
                    // Windows even on a 64-bit CPU; anything without "32" is treated as 64-bit
                    // below.
                    addressWidth = processorInfo.Properties["AddressWidth"].Value.ToString();
                }
                //******Get OS***********//

                ManagementObjectSearcher OS = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

                // Returns on the first operating-system object, so the loop never runs more than
                // once for a match.
                foreach (ManagementObject win32OS in OS.Get())
                {
                    string winOSArchitecture = win32OS.Properties["Caption"].Value.ToString().Trim();
                    string winOSServicePack = win32OS.Properties["ServicePackMajorVersion"].Value.ToString().Trim();
                    string winOSServicePackMinor = win32OS.Properties["ServicePackMinorVersion"].Value.ToString().Trim();

                    // Branch order matters: checks are substring tests on the caption, so an
                    // earlier test that also matches a later product's caption wins.
                    if (winOSArchitecture.ToUpper().Contains("XP"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WinXP32bitSP1;

                                case "2":
                                    return OSType.WinXP32bitSP2;
                                case "3":
                                    return OSType.WinXP32bitSP3;
                                default:
                                    return OSType.WinXP32bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WinXP64bitSP1;
                                case "2":
                                    return OSType.WinXP64bitSP2;
                                case "3":
                                    return OSType.WinXP64bitSP3;
                                default:
                                    return OSType.WinXP64bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.ToUpper().Contains("VISTA"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.Vista32bitSP1;
                                case "2":
                                    return OSType.Vista32bitSP2;
                                default:
                                    return OSType.Vista32bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.Vista64bitSP1;
                                case "2":
                                    return OSType.Vista64bitSP2;
                                default:
                                    return OSType.Vista64bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.ToUpper().Contains("7"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.Win732bitSP1;
                                default:
                                    return OSType.Win732bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.Win764bitSP1;
                                default:
                                    return OSType.Win764bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.Contains("Server 2008 R2"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer2008R232bitSP1;
                                default:
                                    return OSType.WindowServer2008R232bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200864R2bitSP1;
                                default:
                                    return OSType.WindowServer2008R264bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.Contains("Server 2008"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200832bitSP1;

                                case "2":
                                    return OSType.WindowServer200832bitSP2;
                                default:
                                    // A missing or zero service pack is reported as SP1 in this
                                    // branch, not as the plain 2008 value.
                                    return OSType.WindowServer200832bitSP1;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200864bitSP1;
                                case "2":
                                    return OSType.WindowServer200864bitSP2;
                                default:
                                    return OSType.WindowServer200864bitSP1;
                            }
                        }
                    }
                    else if (winOSArchitecture.ToUpper().Contains("SERVER® 2008"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200832bitSP1;

                                case "2":
                                    return OSType.WindowServer200832bitSP2;
                                default:
                                    return OSType.WindowServer200832bitSP1;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200864bitSP1;
                                case "2":
                                    return OSType.WindowServer200864bitSP2;
                                default:
                                    return OSType.WindowServer200864bitSP1;
                            }
                        }
                    }
                    else if (winOSArchitecture.Contains("Server 2003"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200332bitSP1;
                                case "2":
                                    return OSType.WindowServer200332bitSP2;
                                default:
                                    return OSType.WindowServer200332bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "1":
                                    return OSType.WindowServer200364bitSP1;
                                case "2":
                                    return OSType.WindowServer200364bitSP2;
                                default:
                                    return OSType.WindowServer200364bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.ToUpper().Contains("WINDOWS 8"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                // Windows 8 and 2012 captions report service pack "0", mapped to
                                // the base value like the default.
                                case "0":
                                    return OSType.Win832Bit;
                                case "1":
                                    return OSType.Win832BitSP1;
                                default:
                                    return OSType.Win832Bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "0":
                                    return OSType.Win864Bit;
                                case "1":
                                    return OSType.Win864BitSP1;
                                default:
                                    return OSType.Win864Bit;
                            }
                        }
                    }
                    else if (winOSArchitecture.ToUpper().Contains("SERVER 2012") || winOSArchitecture.ToUpper().Contains("SERVER® 2012"))
                    {
                        if (addressWidth.Contains("32"))
                        {
                            switch (winOSServicePack)
                            {
                                case "0":
                                    return OSType.WindowServer201232bit;
                                case "1":
                                    return OSType.WindowServer201232bitSP1;
                                default:
                                    return OSType.WindowServer201232bit;
                            }
                        }
                        else
                        {
                            switch (winOSServicePack)
                            {
                                case "0":
                                    return OSType.WindowServer201264bit;
                                case "1":
                                    return OSType.WindowServer201264bitSP1;
                                default:
                                    return OSType.WindowServer201264bit;
                            }
                        }
                    }
                    else
                    {
                        return OSType.Other;

                    }
                }
                // Reached only when the query returns no operating-system objects.
                return OSType.Other;
            }
            catch
            {
                return OSType.Other;
            }
        }

        /// <summary>
        /// This method is used to get the Current OS Architecture of the machine.
        /// </summary>
        /// <returns></returns>
        public static string GetProcessorArchitecture()
        {
            // Uses the same AddressWidth rule as GetOSType, so it describes the OS width, not the
            // CPU.
            try
            {
                ManagementObjectSearcher processor = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                string addressWidth = string.Empty;
                foreach (ManagementObject processorInfo in processor.Get())
                {
                    addressWidth = processorInfo.Properties["AddressWidth"].Value.ToString();
                }
                if (addressWidth.Contains("32"))
                {
                    return "32";
                }
                else
                {
                    return "64";
                }
            }
            catch
            {
                // Any failure yields "64", unlike GetOSType, which yields Other.
                return "64";
            }
        }

        /// <summary>
        /// This method will return the instance of installed Office versions in string.
        /// </summary>
        /// <returns></returns>
        public static string GetInstalledMsOfficeString()
        {
            string msOffice = string.Empty;
            try
            {
                // GetInstalledMsOffice never returns null, so the null check is defensive only.
                Dictionary<OfficeType, bool> officeTypeDictionary = GetInstalledMsOffice();
                if (officeTypeDictionary != null)
                {
                    foreach (KeyValuePair<OfficeType, bool> kvPair in officeTypeDictionary)
                    {
                        // Builds "Office2007;Office2013" style text in dictionary enumeration
                        // order; trailing separator is trimmed below. With no Outlook the result
                        // is "NoOffice".
                        msOffice = msOffice + kvPair.Key.ToString() + ";";
                    }

                    msOffice = msOffice.TrimEnd(';');
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error in GetInstalledMsOfficeString()", exc);
            }
            return msOffice;
        }
        /// <summary>
        /// Returns one entry per detected Office type; the bool value is always true, only the keys
        /// carry meaning.
        /// </summary>
        public static Dictionary<OfficeType, bool> GetInstalledMsOffice()
        {
            Dictionary<OfficeType, bool> dicOfficeTypes = new Dictionary<OfficeType, bool>();

            // NoOffice is added only here, so it never appears together with real versions.
            if (!IsOutlookInstalled())
            {
                dicOfficeTypes.Add(OfficeType.NoOffice, true);
            }
            else
            {
                // Only versions 11, 12, 14, 15 and 16 produce entries; other versions from the
                // registry are silently ignored.
                foreach (int officeVersion in GetOfficeVersion())
                {
                    // 2003 and 2007 additionally need a Word InstallRoot Path value, so an Office
                    // without Word is not reported for those versions.
                    if (officeVersion.Equals(11) && CheckInstallPathRegistryEntry(officeVersion.ToString() + ".0"))
                    {
                        dicOfficeTypes.Add(OfficeType.Office2003, true);
                    }
                    if (officeVersion.Equals(12) && CheckInstallPathRegistryEntry(officeVersion.ToString() + ".0"))
                    {
                        dicOfficeTypes.Add(OfficeType.Office2007, true);
                    }
                    if (officeVersion.Equals(14))
                    {
                        RegistryKey officeVersion2010OutlookRegkey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\14.0\Outlook", false);

                        // The hotfix plug-ins test Office2010 whatever the bitness. A missing
                        // Outlook key counts, while a key present without a Bitness value adds
                        // nothing.
                        if (officeVersion2010OutlookRegkey == null || officeVersion2010OutlookRegkey.GetValue("Bitness") != null)
                        {
                            dicOfficeTypes.Add(OfficeType.Office2010, true);
                        }
                    }

                    if (officeVersion.Equals(15))
                    {
                        RegistryKey officeVersion2013OutlookRegkey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\15.0\Outlook", false);

                        // The hotfix plug-ins test Office2013 whatever the bitness. A missing
                        // Outlook key counts, while a key present without a Bitness value adds
                        // nothing.
                        if (officeVersion2013OutlookRegkey == null || officeVersion2013OutlookRegkey.GetValue("Bitness") != null)
                        {
                            dicOfficeTypes.Add(OfficeType.Office2013, true);
                        }
                    }

                    // The hotfix plug-ins look for Word (DocPIA) and Excel (VSTO) of 2007, 2010 and 2013,
                    // each known by its InstallRoot Path value.
                    int application = Array.IndexOf(new[] { 12, 14, 15 }, officeVersion);
                    if (application >= 0 && CheckInstallPathRegistryEntry(officeVersion + ".0"))
                    {
                        dicOfficeTypes.Add(new[] { OfficeType.Word2007, OfficeType.Word2010, OfficeType.Word2013 }[application], true);
                    }
                    if (application >= 0 && CheckInstallPathRegistryEntry(officeVersion + ".0", "Excel"))
                    {
                        dicOfficeTypes.Add(new[] { OfficeType.EXCEL2007, OfficeType.EXCEL2010, OfficeType.EXCEL2013 }[application], true);
                    }

                    if (officeVersion.Equals(16))
                    {
                        RegistryKey officeVersion2016OutlookRegkey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook", false);

                        if (officeVersion2016OutlookRegkey != null)
                        {
                            if (officeVersion2016OutlookRegkey.GetValue("Bitness") != null)
                            {
                                if (officeVersion2016OutlookRegkey.GetValue("Bitness").ToString() == "x86")
                                {
                                    dicOfficeTypes.Add(OfficeType.Office201632bit, true);
                                }
                                else
                                {
                                    dicOfficeTypes.Add(OfficeType.Office201664bit, true);
                                }
                            }
                        }
                        else
                        {
                            dicOfficeTypes.Add(OfficeType.Office201632bit, true);
                        }
                    }
                    
                }
            }
            // Dictionary.Add throws on a duplicate key; GetOfficeVersion yields each version once,
            // so this holds only while that stays true.
            return dicOfficeTypes;
        }

        /// <summary>
        /// Reads the current process's architecture, so a 32-bit process on 64-bit Windows reports
        /// 32; missing variable also means 32.
        /// </summary>
        private static int getOSArchitecture()
        {
            string architecture = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Compares only the first three characters ignoring case: "x86" and "X86" give 32,
            // "AMD64" gives 64.
            return ((string.IsNullOrEmpty(architecture) || String.Compare(architecture, 0, "x86", 0, 3, true) == 0) ? 32 : 64);
        }

        private static bool CheckInstallPathRegistryEntry(string version, string application = "Word")
        {
            RegistryKey root = Registry.LocalMachine;

            bool isExists = false;
            string subKeyPath = String.Empty;
            // On a 64-bit process the 32-bit Office view under Wow6432Node is checked, so a 64-bit
            // Word or Excel install is not seen.
            if (getOSArchitecture() == 32)
            {
                subKeyPath = @"SOFTWARE\Microsoft\Office\" + version + @"\" + application + @"\InstallRoot";
            }
            else if (getOSArchitecture() == 64)
            {
                subKeyPath = @"SOFTWARE\Wow6432Node\Microsoft\Office\" + version + @"\" + application + @"\InstallRoot";
            }
            // OpenSubKey returns null for a missing key, handled just below; the key is never
            // closed here.
            var folderPath = root.OpenSubKey(subKeyPath);

            if (folderPath == null)
            {
                isExists= false;
            }
            else
            {
                try
                {
                    if (folderPath.GetValue("Path") != null)
                    {
                        isExists = true;
                    }
                }
                catch (Exception)
                {
                    isExists = false;
                }
            }

            return isExists;
        }

        /// <summary>
        /// Restarts the machine immediately with no prompt; callers must have saved all state
        /// first. The process object is not waited on or disposed.
        /// </summary>
        public static void Reboot()
        {
            var systemRestartProcess = new Process();
            systemRestartProcess.StartInfo.CreateNoWindow = true;
            systemRestartProcess.StartInfo.FileName = Utility.SHUTDOWN_COMMAND;
            systemRestartProcess.StartInfo.Arguments = Utility.SHUTDOWN_PARAMETER;
            systemRestartProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            systemRestartProcess.Start();

        }

        /// <summary>
        /// This method is used to log a given text to the log file named after fileName
        /// </summary>
        /// <param name="msg"></param>
        public static void LogMessageToFile(string msg, string fileName)
        {
            // Throws DirectoryNotFoundException if the log folder does not exist, because
            // AppendText does not create folders.
            System.IO.StreamWriter sw = System.IO.File.AppendText(GetLogPath(fileName));
            try
            {
                // "G" formatting uses the current culture, so timestamps differ by locale; a
                // period is always appended after the message.
                string logLine = System.String.Format("{0:G}: {1}.", System.DateTime.Now, msg);
                sw.WriteLine(logLine);
            }
            finally
            {
                sw.Close();
            }
        }

        /// <summary>
        /// This method will check if Outlook is installed on the machine. 
        /// If Outlook is not installed, returns false other wise true;
        /// </summary>
        public static bool IsOutlookInstalled()
        {
            // The ProgID lookup is only a first check; with no COM registration, any numeric
            // Office key for the current user still counts as installed.
            Type type = null;
            // Mono has no COM activation and throws here; the registry check then decides.
            try { type = System.Type.GetTypeFromProgID("Outlook.Application", false); } catch (NotImplementedException) { }
            if (type == null && GetOfficeVersion().Count > 0)
            {
                return true;
            }
            return (type != null);
        }

        /// <summary>
        /// This method is used to get the Office versions.
        /// </summary>
        /// <returns></returns>
        private static List<int> GetOfficeVersion()
        {
            List<int> VersionList = new List<int>();
            int officeVersion = 0;
            RegistryKey regkey = null;
            try
            {
                // Reads HKEY_CURRENT_USER, so the result depends on which user runs the process
                // and can be empty for a service account.
                regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);

                if (regkey != null)
                {
                    double maxVersion = 0;
                    double version = 0;
                    foreach (string subkeyname in regkey.GetSubKeyNames())
                    {
                        version = 0;
                        // Parses with en-US rules so "16.0" reads as 16 on any machine culture;
                        // names that fail to parse leave version at 0 and are skipped.
                        double.TryParse(subkeyname, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CreateSpecificCulture("en-US").NumberFormat, out version);
                        // Only names larger than every earlier one are added, so the list depends
                        // on enumeration order: for names "16.0", "15.0" only 16 is kept, while
                        // "14.0", "15.0", "16.0" yields all three.
                        if (version > maxVersion)
                        {
                            maxVersion = version;
                            // Convert.ToInt32 rounds, so "12.5" would become 12 and "14.5" would
                            // become 14.
                            officeVersion = Convert.ToInt32(maxVersion);
                            VersionList.Add(officeVersion);
                        }
                    }

                    regkey.Close();
                }
            }
            catch
            {
                if (regkey != null)
                {
                    regkey.Close();
                }
            }

            return VersionList;
        }

        /// <summary>
        /// This method is used to get the Log file path.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetLogPath(string fileName)
        {
            // Example: fileName "Setup" gives "C:\temp\IUManager\SetupLog.log" when the system
            // drive is C:.
            return Environment.ExpandEnvironmentVariables("%SYSTEMDRIVE%") + "\\temp\\IUManager\\" + fileName + "Log.log";
        }

        /// <summary>
        /// Calls the native function only from processes named in the allowed list; otherwise
        /// returns 0, the same value FormatMessage gives on failure.
        /// </summary>
        public static int ManagedFormatMessage(IntPtr source, int messageId, int languageId, System.Text.StringBuilder buffer, int size, IntPtr arguments)
        {
            int retValue = 0;
            if (IsProcessValid())
            {
                retValue = FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, source, messageId,
                   languageId, buffer, size, arguments);
            }
            return retValue;

        }

        /// <summary>
        /// Outside the allowed processes the query is skipped and INSTALLSTATE_UNKNOWN is returned,
        /// indistinguishable from a real unknown state.
        /// </summary>
        public static INSTALLSTATE MSIProductState(string product)
        {
            if (IsProcessValid())
            {
                return MsiQueryProductState(product);
            }
            return INSTALLSTATE.INSTALLSTATE_UNKNOWN;
        }

        private static bool IsProcessValid()
        {
            bool isProcessValid = false;
            Process currentProcess = Process.GetCurrentProcess();
            // Split on ';' with exact comparison; an empty name from a doubled separator would
            // never match a real process.
            foreach (string allowedexeName in CCHUIApplications.Split(';'))
            {
                if (allowedexeName == currentProcess.ProcessName)
                {
                    isProcessValid = true;
                    break;
                }

            }
            return isProcessValid;
        }
    }
}
