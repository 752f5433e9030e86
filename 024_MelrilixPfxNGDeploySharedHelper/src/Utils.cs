/*
 * Holds static helpers used across deployment. They convert codes and flags to and from strings,
 * delete, clean, copy and search directory trees, and hash file contents. They also work out which
 * IU manager product is installed and read product details from MSI. Several product-detection
 * methods check the client, server and installer-client product GUIDs through MsiHelper in a fixed
 * order. They fall back to a default and log the error instead of throwing. The file-system walks
 * use an explicit stack rather than recursion. The only exception is CopyAll, which calls itself
 * once per subdirectory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Shared.Helper.UpdateWcfService;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// This class contains utility methdos
    /// </summary>
    /// <createDate>06/05/2008</createDate>
    public class Utils
    {
        #region Constants

        /// <summary>
        /// Constant for logon type
        /// </summary>
        private const int LOGON32_LOGON_INTERACTIVE = 2;

        /// <summary>
        /// Constant for logon type
        /// </summary>
        private const int LOGON32_LOGON_NETWORK = 3;

        /// <summary>
        /// Constant for logon provider
        /// </summary>
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Constant for logon provider
        /// </summary>
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        /// <summary>
        /// Constant for logon provider
        /// </summary>
        private const int LOGON32_PROVIDER_WINNT40 = 2;

        /// <summary>
        /// Constant for logon provider
        /// </summary>
        private const int LOGON32_PROVIDER_WINNT35 = 1;
        #endregion

        /// <summary>
        /// Gets the product state from code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static ProductServerStateEnum GetProductStateFromCode(string code)
        {
            // Compares case-insensitively, so "a" maps to Active and "i" to Inactive. A null code
            // throws here.
            if (code.Equals("A", StringComparison.OrdinalIgnoreCase))
            {
                return ProductServerStateEnum.Active;
            }

            if (code.Equals("I", StringComparison.OrdinalIgnoreCase))
            {
                return ProductServerStateEnum.Inactive;
            }

            // Every other code maps to Deprecated, including an empty string.
            return ProductServerStateEnum.Deprecated;
        }

        /// <summary>
        /// Checks the given user credentials
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="domainName"></param>
        /// <param name="passsWord"></param>
        /// <returns></returns>
        /// <createDate>002/22/2013</createDate>
        private static bool isValidUser(string userName, string domainName, string passsWord)
        {
            // The result comes straight from ManagedLogonUser. It is called with the network logon
            // type and the default provider constants declared above.
            bool bReturnValue = ManagedWrapper.ManagedWrapperInstance.ManagedLogonUser(
                userName,
                domainName,
                passsWord,
                LOGON32_LOGON_NETWORK,
                LOGON32_PROVIDER_DEFAULT);
            return bReturnValue;
        }

        /// <summary>
        /// Forces the delete directory files.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static void ForceDeleteDirectoryFiles(string path)
        {
            // Walks the tree depth-first with a stack. Each popped directory pushes its
            // subdirectories and deletes its own files.
            Stack<System.IO.DirectoryInfo> stack = new Stack<DirectoryInfo>();
            DirectoryInfo dir = new DirectoryInfo(path);
            stack.Push(dir);

            while (stack.Count > 0)
            {
                DirectoryInfo dir1 = stack.Pop();

                // ReadOnly, Hidden and Archive are cleared on directories as well as files, so
                // that the recursive delete below can remove them.
                dir1.Attributes = dir1.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);

                foreach (DirectoryInfo d in dir1.GetDirectories())
                {
                    stack.Push(d);
                }

                foreach (FileInfo file in dir1.GetFiles())
                {
                    file.Attributes = file.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                    file.Delete();
                }

                dir1 = null;
            }

            // After the loop only empty directories remain, and the recursive delete removes them
            // together with the root. A missing root throws at the first GetDirectories call.
            dir.Delete(true);
            dir = null;
        }


        /// <summary>
        /// Forces the clean of directory files, creating the directory when it does not exist.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static void ForceCleanDirectoryFiles(string path)
        {
            Stack<System.IO.DirectoryInfo> stack = new Stack<DirectoryInfo>();
            DirectoryInfo dir = new DirectoryInfo(path);

            // Same walk as ForceDeleteDirectoryFiles, but no directory is deleted. The tree keeps
            // its now-empty subdirectories.
            if (dir.Exists)
            {
                stack.Push(dir);

                while (stack.Count > 0)
                {
                    DirectoryInfo dir1 = stack.Pop();

                    dir1.Attributes = dir1.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);

                    foreach (DirectoryInfo d in dir1.GetDirectories())
                    {
                        stack.Push(d);
                    }

                    foreach (FileInfo file in dir1.GetFiles())
                    {
                        file.Attributes = file.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                        file.Delete();
                    }

                    dir1 = null;
                }
            }
            else
            {
                // A missing directory is simply created, so after this call the path always exists
                // as a directory.
                dir.Create();
            }

            dir = null;
        }

        /// <summary>
        /// Copies the specified source directory.
        /// </summary>
        /// <param name="sourceDirectory">The source directory.</param>
        /// <param name="destinationDirectory">The destination directory.</param>
        public static void Copy(string sourceDirectory, string destinationDirectory)
        {
            DirectoryInfo srcDirectory = new DirectoryInfo(sourceDirectory);
            DirectoryInfo destDirectory = new DirectoryInfo(destinationDirectory);
            Trace.WriteLine(string.Format("Time Before starting the Copy of {0}: {1}", srcDirectory.FullName, System.DateTime.Now.ToString("o")));
            CopyAll(srcDirectory, destDirectory);
            Trace.WriteLine(string.Format("Time After finishing the Copy of {0}: {1}", srcDirectory.FullName, System.DateTime.Now.ToString("o")));
        }

        /// <summary>
        /// Copies all.
        /// </summary>
        /// <param name="diSource">The source directory.</param>
        /// <param name="diDestination">The destination directory.</param>
        private static void CopyAll(DirectoryInfo diSource, DirectoryInfo diDestination)
        {
            // The destination is created on demand, so each level of the recursion can assume its
            // target exists.
            if (!Directory.Exists(diDestination.FullName))
            {
                Directory.CreateDirectory(diDestination.FullName);
            }

            foreach (FileInfo file in diSource.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", diDestination.FullName, file.Name);
                Trace.WriteLine(string.Format(@"Copying {0}\{1}", diDestination.FullName, file.Name));
                // Existing files of the same name are overwritten because overwrite is true. Files
                // at the destination that are absent from the source are left in place.
                file.CopyTo(System.IO.Path.Combine(diDestination.ToString(), file.Name), true);
            }

            // Subdirectories are handled after the files at each level. CreateSubdirectory returns
            // the existing directory if it is already there.
            foreach (DirectoryInfo diSourceSubDir in diSource.GetDirectories())
            {
                DirectoryInfo nextSubDir = diDestination.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextSubDir);
            }
        }

        /// <summary>
        /// Determines whether [is version empty] [the specified version].
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static bool IsVersionEmpty(Version version)
        {
            // Only Major and Minor are checked. So 0.0.5 counts as empty, 0.1 does not, and new
            // Version() (0.0) does. A null version throws.
            if (version.Major == 0 && version.Minor == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Booleans to char.
        /// </summary>
        /// <param name="flag">if set to <c>true</c> [flag].</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static char BooleanToChar(bool flag)
        {
            if (flag)
            {
                return 'T';
            }
            else
            {
                return 'F';
            }
        }

        /// <summary>
        /// Chars to boolean.
        /// </summary>
        /// <param name="character">The character.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static bool CharToBool(string character)
        {
            bool value = false;
            // "T" must be uppercase, while "True" is compared ignoring case. So "t" falls through
            // and gives false. A null argument throws on the Equals call.
            if (character == "T" || character.Equals("True", StringComparison.OrdinalIgnoreCase))
            {
                value = true;
            }
            else if (character == "F" || character.Equals("False", StringComparison.OrdinalIgnoreCase))
            {
                value = false;
            }

            // Any text that is not recognized, "F" and "False" all produce the same false.
            return value;
        }

        /// <summary>
        /// Gets the check sum.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static string GetCheckSum(string file)
        {
            // Reads the whole file into memory first, then hands the bytes to
            // Crypto.ComputeHashString.
            return Crypto.ComputeHashString(ReadFile(file));

        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        private static byte[] ReadFile(string filePath)
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            byte[] buffer;
            try
            {
                // The whole file length becomes one buffer, cast to int.
                int length = (int)fileStream.Length;
                buffer = new byte[length];

                int count;
                int sum = 0;

                // Read may return fewer bytes than requested, so the offset advances by each
                // count. Reads of 4096 and then 1000 bytes leave sum at 5096. The loop stops when
                // Read returns 0, which also happens once sum reaches length and zero bytes are
                // asked for.
                while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                {
                    sum += count;
                }
            }
            finally
            {
                fileStream.Close();
            }

            return buffer;
        }

        #region IU Manager Specific
        /// <summary>
        /// Gets the type of the iu manager.
        /// </summary>
        /// <returns></returns>
        /// <createDate>07/01/2009</createDate>
        public static IUManagerType GetIUManagerType()
        {
            try
            {
                // The order decides the result when several products are installed: client first,
                // then server, then installer client.
                if (MsiHelper.IsProductInstalled(new Guid(IUManagerProductConstants.iuClientProductGuid)))
                {
                    return IUManagerType.Client;
                }
                if (MsiHelper.IsProductInstalled(new Guid(IUManagerProductConstants.iuServerProductGuid)))
                {
                    return IUManagerType.Server;
                }
                if (MsiHelper.IsProductInstalled(new Guid(IUManagerProductConstants.iuInstallerClientProductGuid)))
                {
                    return IUManagerType.Client;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUManagerType", exception);
            }
            // Client is returned both when none of the products is installed and after a logged
            // exception.
            return IUManagerType.Client;
        }

        /// <summary>
        /// Gets the type of the iu Component.
        /// </summary>
        /// <returns></returns>
        /// <createDate>07/01/2009</createDate>
        public static IUComponentType GetIUComponentType(Guid productGuid)
        {
            try
            {
                // Guid.ToString produces the hyphenated lowercase form, so it is upper-cased
                // before it is compared with the constant strings.
                switch (productGuid.ToString().ToUpperInvariant())
                {
                    case IUManagerProductConstants.iuInstallerClientProductGuid:
                    case IUManagerProductConstants.iuClientProductGuid:
                        return IUComponentType.IUClient;
                    case IUManagerProductConstants.iuServerProductGuid:
                        return IUComponentType.IUServer;
                    default:
                        // Every GUID other than the server product, including Guid.Empty, is
                        // treated as a client.
                        return IUComponentType.IUClient;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUComponentType", exception);
            }

            return IUComponentType.IUClient;
        }

        /// <summary>
        /// Gets the IU manager GUID.
        /// </summary>
        /// <returns></returns>
        /// <createDate>07/01/2009</createDate>
        public static Guid GetIUManagerGuid()
        {
            try
            {
                // Checks products in the same order as GetIUManagerType and returns the GUID of
                // the first one installed.
                Guid productGuid = new Guid(IUManagerProductConstants.iuClientProductGuid);
                if (MsiHelper.IsProductInstalled(productGuid))
                {
                    return productGuid;
                }
                productGuid = new Guid(IUManagerProductConstants.iuServerProductGuid);
                if (MsiHelper.IsProductInstalled(productGuid))
                {
                    return productGuid;
                }
                productGuid = new Guid(IUManagerProductConstants.iuInstallerClientProductGuid);
                if (MsiHelper.IsProductInstalled(productGuid))
                {
                    return productGuid;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUManagerType", exception);
            }
            // Guid.Empty means that no known product was found or that an exception was logged.
            return Guid.Empty;
        }

        /// <summary>
        /// Gets the IU manager GUID.
        /// </summary>
        /// <returns></returns>
        /// <createDate>07/01/2009</createDate>
        public static Guid GetIUManagerGuid(DeploymentPlatform deploymentPlatform)
        {
            try
            {
                Guid productGuid = Guid.Empty;
                // Online returns the installer-client GUID without checking whether it is
                // installed.
                if (deploymentPlatform == DeploymentPlatform.Online)
                {
                    productGuid = new Guid(IUManagerProductConstants.iuInstallerClientProductGuid);
                    return productGuid;
                }
                else if (deploymentPlatform == DeploymentPlatform.OnPremise)
                {
                    // OnPremise prefers the server product if it is installed. Otherwise it
                    // returns the client GUID without checking that either.
                    productGuid = new Guid(IUManagerProductConstants.iuServerProductGuid);
                    if (MsiHelper.IsProductInstalled(productGuid))
                    {
                        return productGuid;
                    }
                    productGuid = new Guid(IUManagerProductConstants.iuClientProductGuid);
                    return productGuid;
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUManagerGuid-" + deploymentPlatform.ToString(), exception);
            }
            // Reached by any other platform value or after an exception.
            return Guid.Empty;
        }

        /// <summary>
        /// Sets the IUManagerGuid and IUComponentType values based on the availability of deployment type
        /// </summary>
        /// <param name="deploymentPlatform">Provided deployment type</param>
        /// <param name="iuManagerGuid">IUManagerGuid to set the value</param>
        /// <param name="iuComponentType">IUComponentType to set the value</param>
        public static void SetIUManagerGuidVersionAndIUComponentType(DeploymentPlatform deploymentPlatform, out Guid iuManagerGuid, out IUComponentType iuComponentType)
        {
            // Both outputs are assigned before the try so that they are always set, even if an
            // exception is caught below.
            iuManagerGuid = Guid.Empty;
            iuComponentType = IUComponentType.IUClient;
            try
            {
                if (deploymentPlatform == DeploymentPlatform.Online)
                {
                    iuManagerGuid = new Guid(IUManagerProductConstants.iuInstallerClientProductGuid);
                }
                else if (deploymentPlatform == DeploymentPlatform.OnPremise)
                {
                    // The server GUID is stored before the install check. If IsProductInstalled
                    // throws, the caller gets this GUID together with IUClient.
                    iuManagerGuid = new Guid(IUManagerProductConstants.iuServerProductGuid);
                    if (MsiHelper.IsProductInstalled(iuManagerGuid))
                    {
                        iuComponentType = IUComponentType.IUServer;
                    }
                    else
                    {
                        // When the server is not installed, the component type keeps its initial
                        // IUClient value.
                        iuManagerGuid = new Guid(IUManagerProductConstants.iuClientProductGuid);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUManagerGuid-" + deploymentPlatform.ToString(), exception);
            }
        }

        /// <summary>
        /// Gets the IU manager version.
        /// </summary>
        /// <returns></returns>
        /// <createDate>07/01/2009</createDate>
        public static Version GetIUManagerVersion()
        {
            try
            {
                // Depends on the parameterless GetIUManagerGuid, so with no product installed the
                // lookup uses Guid.Empty.
                return new Version(MsiHelper.GetStringFromProductInfo(Utils.GetIUManagerGuid(), MsiProperty.VersionString));
            }
            catch (Exception exception)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("Utils.GetIUManagerVersion", exception);
            }
            // Any failure returns 0.0, which IsVersionEmpty treats as empty.
            return new Version();
        }
        #endregion

        #region Node Specific
        /// <summary>
        /// Gets the node release info.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <returns></returns>
        /// <createDate>06/05/2008</createDate>
        public static NodeReleaseInfo GetNodeReleaseInfo(Guid productCode)
        {
            NodeReleaseInfo nodeReleaseInfo = new NodeReleaseInfo();
            nodeReleaseInfo.InstallSourceLocation = MsiHelper.GetStringFromProductInfo(productCode, MsiProperty.InstallSource);
            // The install date must be exactly eight digits in year, month, day order. Anything
            // else throws, and this method has no catch, so the exception reaches the caller.
            nodeReleaseInfo.InstallDate = DateTime.ParseExact(MsiHelper.GetStringFromProductInfo(productCode, MsiProperty.InstallDate), "yyyyMMdd", CultureInfo.InvariantCulture);
            nodeReleaseInfo.ProductVersion = new Version(MsiHelper.GetStringFromProductInfo(productCode, MsiProperty.VersionString));
            return nodeReleaseInfo;
        }

        #endregion

        #region IU Specific
        /// <summary>
        /// Get the InterNetwork IP address
        /// </summary>
        /// <returns></returns>
        public static string GetInterNetworkIPAddress()
        {
            string ipAddress = string.Empty;

            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            if (hostEntry != null)
            {
                foreach (IPAddress ip in hostEntry.AddressList)
                {
                    // InterNetwork is the IPv4 family, so the first IPv4 address in the host
                    // entry's list is returned.
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        ipAddress = ip.ToString();
                        break;
                    }
                }
            }
            // An empty string means the host has no IPv4 address.
            return ipAddress;
        }

        /// <summary>
        /// Replaces specific special characters with respective implementations
        /// </summary>
        /// <param name="value">Value of the string which contains specific character</param>
        /// <returns></returns>
        public static string ReplaceSpecialCharacters(string value)
        {
            // The three replacements run in sequence, each on the result of the one before. A null
            // value throws.
            return value.Replace("â€¢", "•").Replace("Â®", "®").Replace("â€™", "’");
        }

        /// <summary>
        /// Gets the files from the provided path
        /// </summary>
        /// <param name="sDirPath">Directory Path from where files needs to be collected</param>
        /// <param name="searchPatternString">Represents the Search Pattern string</param>
        /// <param name="anyDirNameToSkipSearch">Represents the directory name which should be skipped for searching</param>
        /// <returns>List of Strings which contains all the files paths</returns>
        public static List<string> GetFilesRecursive(string sDirPath, string searchPatternString, string anyDirNameToSkipSearch)
        {
            List<string> files = new List<string>();
            Stack<string> dirs = new Stack<string>();

            dirs.Push(sDirPath);

            while (dirs.Count > 0)
            {
                string currentDir = dirs.Pop();
                try
                {
                    // A null or empty pattern returns every file in each directory.
                    if (string.IsNullOrEmpty(searchPatternString))
                    {
                        files.AddRange(Directory.GetFiles(currentDir));
                    }
                    else
                    {
                        files.AddRange(Directory.GetFiles(currentDir, searchPatternString));
                    }
                    
                    foreach (string dir in Directory.GetDirectories(currentDir))
                    {
                        if (!string.IsNullOrWhiteSpace(anyDirNameToSkipSearch))
                        {
                            // This is a substring test on the full path, not on the folder name.
                            // If sDirPath itself contains the text, every subdirectory is skipped.
                            if (!dir.Contains(anyDirNameToSkipSearch))
                            {
                                dirs.Push(dir);
                            }
                        }
                        else
                        {
                            dirs.Push(dir);
                        }
                    }
                }
                catch (UnauthorizedAccessException unauthorizedAccessException)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("UnauthorizedAccessException Error in searching for " + searchPatternString + " in " + sDirPath, unauthorizedAccessException);
                }
                catch (DirectoryNotFoundException directoryNotFoundException)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("DirectoryNotFoundException Error in searching for " + searchPatternString + " in " + sDirPath, directoryNotFoundException);
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("Error in searching for " + searchPatternString + " in " + sDirPath, ex);
                }
            }
            return files;
        }

        /// <summary>
        /// Deserializes the specified filename from isolated storage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filename"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string filename, string filepath)
        {
            try
            {
                // Any failure is re-thrown wrapped, with the file name in the message and the
                // original exception kept as the inner exception.
                return Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.Deserialize<T>(filename, filepath);
            }
            catch (Exception exception)
            {
                throw new Exception("Error in reading " + filename + " from isolated storage", exception);
            }
        }

        /// <summary>
        /// Serializes the specified filename
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filename"></param>
        /// <param name="serializableObject"></param>
        public static void Serialize<T>(string filename, T serializableObject)
        {
            try
            {
                Melrilix.Pfx.NGDeploy.Shared.HotfixInterface.Utility.Serialize<T>(filename, serializableObject);
            }
            catch (Exception exception)
            {
                throw new Exception("Error in Serializing " + filename + " from isolated storage", exception);
            }
        }

        /// <summary>
        /// Centrilized method to call the UpdateWcfService FileDeleteWithPrivilege method to delete the unwanted folders/files
        /// </summary>
        /// <param name="fileLocationType"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool FileDeleteWithPrivilege(string fileLocationType, string filePath)
        {
            bool isFileDeleted = false;
            try
            {
                // Empty or null input is logged and returns false without contacting the service.
                if (!string.IsNullOrEmpty(fileLocationType) && !string.IsNullOrEmpty(filePath))
                {
                    EnvironmentContext iuEnvironmentContext = EnvironmentData.GetEnvironmentData();
                    Process currentProcess = Process.GetCurrentProcess();
                    // The context sent to the service is tagged with the current process name
                    // before the call.
                    iuEnvironmentContext.ProcessName = currentProcess.ProcessName;
                    UpdateWcfService.UpdateWcfServiceClient iuUpdateWcfServiceClient = new UpdateWcfService.UpdateWcfServiceClient();
                    iuUpdateWcfServiceClient.DeleteFileWithPrivilege(fileLocationType, filePath, iuEnvironmentContext);
                    // Set only once DeleteFileWithPrivilege returns without throwing.
                    isFileDeleted = true;
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("FileDeleteWithPrivilege()", string.Format("Invalid Input: Either fileLocationType Or filePath is null or empty"));
                }
            }
            catch (Exception exception)
            {
                // Every failure, including failures to build the client or context, is re-thrown
                // wrapped with the path and location type. So callers get either true, false for
                // bad input, or an exception.
                throw new Exception(string.Format("Error in FileDeleteWithPrivilege during the deletion of {0} from {1}", filePath, fileLocationType), exception);
            }
            return isFileDeleted;
        }
        #endregion
    }
}
