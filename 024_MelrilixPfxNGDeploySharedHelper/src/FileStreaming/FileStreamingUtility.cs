/*
 * Static helpers behind both ends of paged file streaming: page size from configuration,
 * repository listings with HTTP download URLs, creating a target file at full size, reading and
 * writing single pages at pageIndex * pageSize, hashing pages, and caching a file's page hash list
 * on disk. The hash algorithm is picked per call from appSettings, so a client and server only
 * produce comparable hashes when their settings lead CheckISSaaSPlatform to the same answer. Page
 * reads go through one private FileStream reader, and both listing methods confine their input
 * paths to the root through CombineWithinRoot.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    /// <summary>
    /// Holds no state; settings are looked up in appSettings on every call rather than stored.
    /// </summary>
    public static class FileStreamingUtility
    {
        #region Const Members

        // Max retry count before report exception for continuous page error
        public const int MaxSequentialPageErrorCount = 2;

        /// <summary>
        /// Default page size
        /// </summary>
        const int DefaultPageSize = 5120000;


        /// <summary>
        /// Key name for PageSize app_setting_key
        /// </summary>
        const string PageSizeKeyName = "FileStreamingPageSize";

        /// <summary>
        /// Checked by CheckISSaaSPlatform, where a value of false selects SHA-256.
        /// </summary>
        public const string OPInstallKeyName = "OPInstall";

        #endregion

        #region Utility Functions

        /// <summary>
        /// Return a page size for file streaming from configuration
        /// </summary>
        public static int GetPageSize()
        {
            string pageSizeString = ConfigurationManager.AppSettings[PageSizeKeyName];
            if (string.IsNullOrEmpty(pageSizeString))
            {
                return DefaultPageSize;
            }

            int result;
            // The parse result is not checked because a failed parse leaves result at 0, which the
            // test below already sends to the default. Example: abc, 0 or -5 all give 5120000,
            // while 65536 is used as is.
            int.TryParse(pageSizeString, out result);

            if (result > 0)
            {
                return result;
            }
            else
            {
                return DefaultPageSize;
            }
        }

        /// <summary>
        /// Server side function : List all "Contents list" at given folder path
        /// </summary>
        public static List<FileStreamingObjectInfo> ListFiles(string rootFolderPath,
                                                              string relativeFolderPath,
                                                              bool recursive,
                                                              string httpFolderDownloadUrl = null,
                                                              Dictionary<string, List<string>> expectedHashes = null)
        {
            // Throws ApplicationException if relativeFolderPath resolves outside rootFolderPath; a
            // folder that does not exist gives an empty list, not an error.
            string localAbsoluteFilePath = CombineWithinRoot(rootFolderPath, relativeFolderPath);

            List<FileStreamingObjectInfo> objectInfoList = new List<FileStreamingObjectInfo>();

            if (!Directory.Exists(localAbsoluteFilePath))
            {
                return objectInfoList;
            }

            // Files are listed first, then folders, so a recursive listing has all files of the
            // tree before any folder entry.
            string[] filesPath = Directory.GetFiles(localAbsoluteFilePath, "*.*",
                                                  recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            foreach (string filePath in filesPath)
            {
                FileInfo fileInfo = new FileInfo(filePath);
                // File paths are made relative to the listed folder, not to the root. Listing sub
                // under D:\repo makes D:\repo\sub\a\b.dll come out as a\b.dll, and its download
                // URL is built from sub plus that path.
                string folderRelativePath = FileStreamingUtility.GetRelativePath(fileInfo.FullName, Path.Combine(rootFolderPath, relativeFolderPath));

                // A file whose page hashes are already the expected ones (keyed by relative path)
                // is left out of the list.
                List<string> expected;
                long size;
                // The skip needs an entry for the path and a full re-hash, using the configured
                // page size, whose list equals the expected one element by element in order; a
                // different page count or any differing hash keeps the file in the list.
                if (expectedHashes != null && expectedHashes.TryGetValue(folderRelativePath, out expected) && expected != null &&
                    expected.SequenceEqual(ComputeFilePageHashList(filePath, GetPageSize(), out size, true)))
                {
                    continue;
                }

                // Size is the length on disk and the date is the last-write time in UTC.
                objectInfoList.Add(new FileStreamingObjectInfo(FileStreamingObjectTypeEnum.File,
                                                               fileInfo.Name,
                                                               folderRelativePath,
                                                               GetHttpDownloadUrl(httpFolderDownloadUrl, Path.Combine(relativeFolderPath, folderRelativePath)),
                                                               fileInfo.Length,
                                                               fileInfo.LastWriteTimeUtc));
            }

            string[] foldersPath = Directory.GetDirectories(localAbsoluteFilePath, "*.*",
                                                          recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            foreach (string folderPath in foldersPath)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
                // Folders, unlike files, are made relative to rootFolderPath, so sub\a under
                // D:\repo is reported as sub\a and its URL is built from that alone.
                string folderRelativePath = FileStreamingUtility.GetRelativePath(dirInfo.FullName, rootFolderPath);

                objectInfoList.Add(new FileStreamingObjectInfo(FileStreamingObjectTypeEnum.Folder,
                                                              dirInfo.Name,
                                                              folderRelativePath,
                                                              GetHttpDownloadUrl(httpFolderDownloadUrl, folderRelativePath),
                                                              null,
                                                              dirInfo.LastWriteTimeUtc));
            }

            return objectInfoList;
        }

        /// <summary>
        /// Server side function : List all "Contents list" at given file path
        /// </summary>
        public static List<FileStreamingObjectInfo> ListSpecificFiles(string rootFolderPath,
                                                                      List<string> fileRelativePathAndNameList,
                                                                      string httpFolderDownloadUrl)
        {
            // Produces one File entry per input path in the input order, duplicates included.
            List<FileStreamingObjectInfo> objectInfoList = new List<FileStreamingObjectInfo>();
            foreach (string fileRelativePathAndName in fileRelativePathAndNameList)
            {
                // Each path is confined to the root; FileInfo.Length throws FileNotFoundException
                // for a path that does not exist, which ends the whole call.
                FileInfo fileInfo = new FileInfo(CombineWithinRoot(rootFolderPath, fileRelativePathAndName));

                objectInfoList.Add(new FileStreamingObjectInfo(FileStreamingObjectTypeEnum.File,
                                                               fileInfo.Name,
                                                               fileRelativePathAndName,
                                                               GetHttpDownloadUrl(httpFolderDownloadUrl, fileRelativePathAndName),
                                                               fileInfo.Length,
                                                               fileInfo.LastWriteTimeUtc));
            }

            return objectInfoList;
        }

        /// <summary>
        /// Combines a root folder with a relative path, requiring the result to stay inside the root folder
        /// </summary>
        private static string CombineWithinRoot(string rootFolderPath, string relativePath)
        {
            // Same containment rule as FileStreamingServer.GetFullPath, with the separator
            // appended so a sibling folder whose name starts with the root's name is rejected. A
            // rooted relativePath replaces the root in Path.Combine and is then rejected unless it
            // lies inside.
            string combinedPath = Path.Combine(rootFolderPath, relativePath);

            string separator = Path.DirectorySeparatorChar.ToString();
            string rootFullPath = Path.GetFullPath(string.IsNullOrEmpty(rootFolderPath) ? "." : rootFolderPath)
                                      .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(combinedPath) ? "." : combinedPath)
                                  .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (!fullPath.Equals(rootFullPath, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(rootFullPath + separator, StringComparison.OrdinalIgnoreCase))
            {
                throw new ApplicationException(string.Format("Path [{0}] is outside of the root folder", relativePath));
            }

            return combinedPath;
        }

        public static string GetHttpDownloadUrl(string httpFolderDownloadUrl, string relativePath)
        {
            // With no root URL every object gets a null URL, which FileStreamingObjectInfo
            // documents as no HTTP support.
            if (httpFolderDownloadUrl == null)
            {
                return null;
            }

            Path.Combine(httpFolderDownloadUrl, relativePath);

            Uri downloadRootIIS = new Uri(httpFolderDownloadUrl);
            Uri downloadUrl;
            // The relative path is appended to the root URL's path with Path.Combine and resolved
            // against the root; the whole result, path included, is lower-cased.
            if (Uri.TryCreate(downloadRootIIS, Path.Combine(downloadRootIIS.PathAndQuery, relativePath), out downloadUrl))
            {
                return downloadUrl.ToString().ToLower();
            }
            else
            {
                // A combination that Uri cannot parse is an error rather than a null URL.
                throw new ApplicationException("Not a valid download Uri: " + httpFolderDownloadUrl + "/" + relativePath);
            }
        }

        /// <summary>
        /// Server side function : Create a file with given size at server local folder
        /// </summary>
        public static void CreateFile(string filePath, long fileSize, bool forceTruncate)
        {
            // Missing parent folders are created first so File.Open can create the file.
            string localFolder = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(localFolder))
            {
                Directory.CreateDirectory(localFolder);
            }

            // With forceTruncate false, CreateNew fails if the file exists. That failure is logged
            // below and thrown on.
            FileMode fileMode = forceTruncate ? FileMode.Create : FileMode.CreateNew;

            FileStream fs = null;

            try
            {
                fs = File.Open(filePath, fileMode, FileAccess.Write);

                // SetLength gives the file its final size up front, so pages can later be written
                // at their offsets in any order with WritePage.
                fs.SetLength(fileSize);

                //
                // Create a new FileSecurity object.
                //
                System.Security.AccessControl.FileSecurity fileSecurity = new System.Security.AccessControl.FileSecurity(
                  filePath, 
                  System.Security.AccessControl.AccessControlSections.Access);

                //
                // Apply the access rules read from the file back to it.
                //
                fs.SetAccessControl(fileSecurity);
            }
            catch (Exception ex)
            {
                // Every failure is logged. One that leaves the file not created or not sized is
                // thrown on, so the caller stops instead of writing pages into it; a failure to
                // re-apply the access rules leaves a usable file and is only logged.
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.CreateFile", ex);
                if (fs == null || fs.Length != fileSize) throw;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Server side function: Read file and returns a list of Hash for each Page. With
        /// computeMd5ForDataIntegrity true the pages are hashed as ComputeHash does by default, so
        /// the list compares with the server's; false always gives MD5.
        /// </summary>
        public static List<string> ComputeFilePageHashList(string filePath, int pageSize, out long fileSize, bool computeMd5ForDataIntegrity)
        {
            List<string> pageHashList = new List<string>();
            // A missing file gives null with fileSize -1, while an empty file gives an empty list
            // with fileSize 0.
            if (!File.Exists(filePath))
            {
                fileSize = -1;
                return null;
            }

            fileSize = new FileInfo(filePath).Length;

            FileStream fs = null;

            try
            {
                fs = File.OpenRead(filePath);

                int pageIndex = 0;
                long totalPages = 0;

                // Example: fileSize 12000000 and pageSize 5120000 run the loop for offsets 0,
                // 5120000 and 10240000, giving three hashes, the last over 1760000 bytes; the long
                // counter keeps the product from overflowing int.
                while (totalPages * pageSize < fileSize)
                {
                    // All pages are read through one open stream, which the finally block closes
                    // even if hashing throws.
                    byte[] bytes = ReadFilePage(fs, pageIndex, pageSize);
                    pageHashList.Add(FileStreamingUtility.ComputeHash(bytes, computeMd5ForDataIntegrity));
                   
                    totalPages++;
                    pageIndex++;
                }
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            return pageHashList;
        }

        /// <summary>
        /// Server side function: Read part of given full file path
        /// </summary>
        public static byte[] ReadFilePage(string filePath, int pageIndex, int pageSize)
        {
            FileStream fs = null;
            try
            {
                // Opens the file for this one page and closes it afterward, so each call pays for
                // an open; a page past the end gives an empty array.
                fs = File.OpenRead(filePath);
                return FileStreamingUtility.ReadFilePage(fs, pageIndex, pageSize);
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Writes pageData at byte offset pageIndex * pageSize in an existing file. FileMode.Open
        /// means the file must already exist, normally from CreateFile. The data is written in
        /// full, so a last page shorter than pageSize only covers its own bytes.
        /// </summary>
        public static void WritePage(string filePath, int pageIndex, int pageSize, byte[] pageData)
        {
            bool isOK = false;
            string lastError = String.Empty;

            // 3 Retries to build up network out of sharing access
            for (int i = 0; i < 3; i++)
            {
                FileStream fs = null;
                try
                {
                    fs = File.Open(filePath, FileMode.Open, FileAccess.Write);

                    // The cast to long is needed: page 500 at 5120000 bytes is offset 2560000000,
                    // past int.MaxValue.
                    long offset = (long)pageIndex * pageSize;
                    fs.Seek(offset, SeekOrigin.Begin);

                    fs.Write(pageData, 0, pageData.Length);

                    isOK = true;

                    // Success
                    break;
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.WritePage", ex);

                    lastError = ex.Message;

                    // The pause comes after every failed attempt, the third included, so a write
                    // that never succeeds sleeps about 750 ms before the exception below.
                    System.Threading.Thread.Sleep(250);
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
            }

            if (!isOK)
            {
                // Only the last attempt's message is kept; each earlier one was logged in the
                // catch.
                throw new ApplicationException("Write page has failed: " + lastError);
            }
        }

        /// <summary>
        /// Compute a Hash of input byte array
        /// </summary>
        public static string ComputeHash(Byte[] inputBytes, bool isenable = true)
        {
            // Both conditions are needed for SHA-256; with isenable false, or no SaaS setting
            // found, the page is hashed with MD5. Either digest is returned as Base64, 44
            // characters for SHA-256 and 24 for MD5.
            if (CheckISSaaSPlatform() && isenable)
            {
               return ComputeHashSHA256(inputBytes);
            }
            else
            {
                System.Security.Cryptography.MD5 md5 = null;

                try
                {
                    md5 = System.Security.Cryptography.MD5.Create();
                    md5.Initialize();
                    return (Convert.ToBase64String(md5.ComputeHash(inputBytes)));
                }
                finally
                {
                    // Clear releases the hash object's resources once the digest is taken.
                    if (md5 != null) md5.Clear();
                }
            }
        }

        /// <summary>
        /// Decides from appSettings whether SHA-256 is used, and the first check that matches wins.
        /// ISDLM equal to True, in any case, returns at once. Otherwise Platform equal to SAAS,
        /// then IUInsatllType equal to SAASClient or DLMDownLoadClient, then OPInstall equal to
        /// false, each turn it on. Missing keys count as no match, so a host with none of them set
        /// hashes with MD5. A trace line is written on each matching path, on every call.
        /// </summary>
        private static bool CheckISSaaSPlatform()
        {
            bool isSAASEnabled = false;

            if (ConfigurationManager.AppSettings["ISDLM"] != null && ConfigurationManager.AppSettings["ISDLM"].Equals("True", System.StringComparison.OrdinalIgnoreCase))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingUtility.CheckISSaaSPlatform ISDLM set to true", " Server side");
                isSAASEnabled = true;
                return isSAASEnabled;
            }

            if (ConfigurationManager.AppSettings["Platform"] != null && ConfigurationManager.AppSettings["Platform"].Equals("SAAS", System.StringComparison.OrdinalIgnoreCase))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingUtility.CheckISSaaSPlatform", " Server side");
                isSAASEnabled = true;
            }

            if (!isSAASEnabled && ConfigurationManager.AppSettings["IUInsatllType"] != null)
            {
                if (ConfigurationManager.AppSettings["IUInsatllType"].Equals("SAASClient", System.StringComparison.OrdinalIgnoreCase) || ConfigurationManager.AppSettings["IUInsatllType"].Equals("DLMDownLoadClient", System.StringComparison.OrdinalIgnoreCase))
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingUtility.CheckISSaaSPlatform", " client side");
                    isSAASEnabled = true;
                }
            }

            if (!isSAASEnabled && ConfigurationManager.AppSettings[OPInstallKeyName] != null && ConfigurationManager.AppSettings[OPInstallKeyName].Equals("false", System.StringComparison.OrdinalIgnoreCase))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("FileStreamingUtility.CheckISSaaSPlatform", " Dashbord side");
                isSAASEnabled = true;
            }
            return isSAASEnabled;
        }

        /// <summary>
        /// Compute a Hash of input byte array use SHA256 
        /// </summary>
        public static string ComputeHashSHA256(Byte[] inputBytes)
        {
            // Same pattern as the MD5 branch of ComputeHash: a fresh provider per call, Base64 of
            // the 32-byte digest, cleared in finally.
            System.Security.Cryptography.SHA256CryptoServiceProvider sha256 = null;
            
            try
            {
                sha256 = new System.Security.Cryptography.SHA256CryptoServiceProvider();
                sha256.Initialize();
                return (Convert.ToBase64String(sha256.ComputeHash(inputBytes)));
            }
            finally
            {
                if (sha256 != null) sha256.Clear();
            }
        }

        /// <summary>
        /// Read Page Hash Collection from disk, verify the cache consistency
        /// </summary>
        public static List<string> HashCacheRead(string hashCacheFolder,
                                                 string relativeFilePath,
                                                 long fileLength,
                                                 DateTime modifiedDateTime,
                                                 int pageSize)
        {
            try
            {
                /* Format of the Hash cache file
                 * 
                 * <relativeFilePath>   // to be compared with parameter
                 * <fileLength>         // to be compared with parameter
                 * <modifiedDateTime>   // to be compared with parameter
                 * <pageSize>           // to be compared with parameter
                 * <totalPageCount>
                 * <pasgeHash[0]>
                 * <pasgeHash[1]>
                 * ...
                 */

                string cacheFilePath = FileStreamingUtility.GetCacheFilePath(hashCacheFolder, relativeFilePath);
                // The cache file name comes from the path alone, so the header lines below are
                // what tell a current entry from a stale one.
                if (File.Exists(cacheFilePath))
                {
                    string[] lines = File.ReadAllLines(cacheFilePath);

                    if (lines[0] != relativeFilePath)
                    {
                        return null;
                    }
                    if (lines[1] != fileLength.ToString())
                    {
                        return null;
                    }
                    // Compared in the sortable s format, to whole seconds, matching what
                    // HashCacheWrite stores.
                    if (lines[2] != modifiedDateTime.ToString("s"))
                    {
                        return null;
                    }
                    if (lines[3] != pageSize.ToString())
                    {
                        return null;
                    }

                    // A count larger than the stored hash lines makes Array.Copy throw, and the
                    // catch below turns that, like any read or parse error, into a logged null so
                    // the caller recomputes.
                    int pageCount = int.Parse(lines[4]);

                    string[] pageHashArray = new string[pageCount];
                    Array.Copy(lines, 5, pageHashArray, 0, pageCount); // from line 5 to (totalCount + 5)

                    return new List<string>(pageHashArray);
                }

                return null;
            }
            catch(Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.HashCacheRead", "Debug Info <hashCacheFolder>: "+ hashCacheFolder + " <relativeFilePath>: " + relativeFilePath + " <fileLength>: " + fileLength.ToString());
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.HashCacheRead", ex);
                return null;
            }
        }

        /// <summary>
        /// Write Page Hash Collection to disk together with the cache consistency data
        /// </summary>
        public static void HashCacheWrite(string hashCacheFolder,
                                          string relativeFilePath,
                                          long fileLength,
                                          DateTime modifiedDateTime,
                                          int pageSize,
                                          List<string> pageHashList)
        {
            try
            {
                string cacheFilePath = FileStreamingUtility.GetCacheFilePath(hashCacheFolder, relativeFilePath);
                // Any earlier entry for the same path is removed first, and the new one is written
                // with the five-line header plus one line per hash that HashCacheRead expects;
                // example: a 3-page file gives an 8-line cache file.
                if (File.Exists(cacheFilePath))
                {
                    File.Delete(cacheFilePath);
                }

                string[] lines = new string[pageHashList.Count + 5];
                lines[0] = relativeFilePath;
                lines[1] = fileLength.ToString();
                lines[2] = modifiedDateTime.ToString("s");
                lines[3] = pageSize.ToString();
                lines[4] = pageHashList.Count.ToString();
                pageHashList.CopyTo(lines, 5);

                File.WriteAllLines(cacheFilePath, lines);
            }
            catch (Exception ex)
            {
                // A failed write is only logged; the caller already has the hashes and loses
                // nothing but the cache.
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.HashCacheWrite", ex);
            }
        }

        /// <summary>
        /// Returns a cache file path by converting a file path to file name + extension
        /// </summary>
        private static string GetCacheFilePath(string hashCacheFolder, string relativeFilePath)
        {
            // Both separator kinds map to -_, so the whole relative path becomes one flat file
            // name: sub\a.dll and sub/a.dll both become sub-_a.dll.hc.
            relativeFilePath = relativeFilePath.Replace("\\", "-_");
            relativeFilePath = relativeFilePath.Replace("/", "-_");
            relativeFilePath += ".hc"; // Hash Cache

            return Path.Combine(hashCacheFolder, relativeFilePath);
        }

        /// <summary>
        /// Compute relative path from given full path and root path
        /// </summary>
        public static string GetRelativePath(string objectFullName, string folderPath)
        {
            // Assumes objectFullName starts with folderPath. Path.Combine with "" adds no
            // separator, so the leading separator (a backslash on Windows) is trimmed off afterward.
            return objectFullName.Substring(Path.Combine(folderPath, "").Length).TrimStart(new char[] { '\\', Path.DirectorySeparatorChar });
        }

        /// <summary>
        /// Read single file page by given page index and page size and returns the byte array
        /// </summary>
        private static byte[] ReadFilePage(FileStream fs, int pageIndex, int pageSize)
        {
            // Example: pageIndex 2 with pageSize 5120000 seeks to 10240000; at most pageSize bytes
            // are read in one call, and the result is trimmed to the count actually read.
            byte[] outputBytes = null;

            try
            {
                long offset = (long)pageIndex * pageSize;

                byte[] buffer = new byte[pageSize];
                fs.Seek(offset, SeekOrigin.Begin);
                int readSize = fs.Read(buffer, 0, pageSize); // Block read at specific page

                outputBytes = new byte[readSize];
                Array.Copy(buffer, outputBytes, readSize);
            }
            catch (Exception ex)
            {
                // On any error the failure is logged and null is returned instead of throwing.
                LogHelper.LogHelperInstance.WriteErrorLog("FileStreamingUtility.ReadFilePage", ex);
            }

            return outputBytes;
        }
        #endregion
    }
}
