/*
 * Serves a repository folder to file streaming clients in fixed-size pages. Each public call takes
 * a client-side relative path, resolves it under RepositoryRootFolder with a check that it stays
 * inside that folder, and hands the work to FileStreamingUtility. Page hash lists are cached on
 * disk in HashCacheFolder, keyed by path, file length, last-write time and page size, so unchanged
 * files are not read again. An upload must first create the target at full size with CreateFile,
 * because UploadFilePage opens the file without creating it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    //***************************************************************
    /// <summary>
    /// Prodvides functionality for server side file streaming with paging and hash support
    /// </summary>
    //***************************************************************
    public class FileStreamingServer
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of FileStreamingServer
        /// </summary>
        //***************************************************************
        public FileStreamingServer(string repositoryRootFolder,
                                   string hashCacheFolder,
                                   string httpDownloadUrlRoot)
        {
            this.RepositoryRootFolder = repositoryRootFolder;
            this.HashCacheFolder = hashCacheFolder;
            this.HttpDownloadUrlRoot = httpDownloadUrlRoot;

            // The cache folder is created up front so HashCacheWrite can write files into it; the
            // repository folder is neither created nor checked.
            if (!Directory.Exists(hashCacheFolder))
            {
                Directory.CreateDirectory(hashCacheFolder);
            }
        }

        //***************************************************************
        /// <summary>
        /// Property : RepositoryRootFolder
        /// </summary>
        //***************************************************************
        public string RepositoryRootFolder
        {
            get;
            private set;
        }

        //***************************************************************
        /// <summary>
        /// Property : HashCacheFolder
        /// </summary>
        //***************************************************************
        public string HashCacheFolder
        {
            get;
            private set;
        }

        //***************************************************************
        /// <summary>
        /// Property : HttpDownloadUrlRoot
        /// </summary>
        //***************************************************************
        public string HttpDownloadUrlRoot
        {
            get;
            private set;
        }


        //***************************************************************
        /// <summary>
        /// Gets all files and folders in sub folderPath of ftp root folder
        /// </summary>
        //***************************************************************
        public List<FileStreamingObjectInfo> ListFiles(string relativeFolderPath, bool recursive)
        {
            // The listing gets its root check from FileStreamingUtility, so a folder path that
            // escapes the repository throws ApplicationException; a missing folder yields an empty
            // list.
            return FileStreamingUtility.ListFiles(this.RepositoryRootFolder, relativeFolderPath, recursive, this.HttpDownloadUrlRoot);
        }

        //***************************************************************
        /// <summary>
        /// Gets specific files by given file paths
        /// </summary>
        //***************************************************************
        public List<FileStreamingObjectInfo> ListSpecificFiles(List<string> fileRelativePathAndNameList)
        {
            // Entries come back in the order given, one per path, each as a File object.
            return FileStreamingUtility.ListSpecificFiles(this.RepositoryRootFolder, fileRelativePathAndNameList, this.HttpDownloadUrlRoot);
        }


        //***************************************************************
        /// <summary>
        /// Compute list of Hashes for pages in a file
        /// </summary>
        //***************************************************************
        public List<string> ComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize, bool isEnable = true )
        {
            // Resolving first means a path outside the repository throws before anything is read.
            string localAbsoluteFilePath = this.GetFullPath(relativeFilePath);

            FileInfo fileInfo = new FileInfo(localAbsoluteFilePath);
            // A missing file is reported as a null list with fileSize -1 rather than an exception,
            // so callers must check for null.
            if (!fileInfo.Exists)
            {
                fileSize = -1;
                return null;
            }

            // The cache entry only counts when length, last-write time to the second and page size
            // all match, so editing the file or asking for another page size falls through to a
            // full re-hash.
            List<string> pageHashList = FileStreamingUtility.HashCacheRead(this.HashCacheFolder,
                                                                           relativeFilePath,
                                                                           fileInfo.Length,
                                                                           fileInfo.LastWriteTimeUtc,
                                                                           pageSize);

            if (pageHashList == null)
            {
                LogHelper.LogHelperInstance.WriteVerboseLog(
                   "FileStreamingServer.ComputeFilePageHashList",
                    "<this.HashCacheFolder>:" + (this.HashCacheFolder ?? "null")
                    + " <relativeFilePath>:" + (relativeFilePath ?? "null")
                    + " <fileInfo.Length>:" + (fileInfo != null ? fileInfo.Length.ToString() : "null")
                    + " <pageSize>:" + pageSize.ToString()
                    + " <pageHashList.Count>:" + (pageHashList != null ? pageHashList.Count.ToString() : "null"));

                // Cache miss: the file is read page by page and the result written back, so the
                // next call with the same parameters is served from disk; a failed cache write is
                // only logged.
                pageHashList = FileStreamingUtility.ComputeFilePageHashList(localAbsoluteFilePath, pageSize, out fileSize, isEnable);

                FileStreamingUtility.HashCacheWrite(this.HashCacheFolder,
                                                    relativeFilePath,
                                                    fileInfo.Length,
                                                    fileInfo.LastWriteTimeUtc,
                                                    pageSize,
                                                    pageHashList);
            }
            else
            {
                // On a hit the size comes from the same FileInfo used for the cache key, the value
                // the full computation would have reported.
                fileSize = fileInfo.Length;
            }

            return pageHashList;
        }

        //***************************************************************
        /// <summary>
        /// Read file page with given Page Index and Size, returned Hash
        /// </summary>
        //***************************************************************
        public byte[] DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize)
        {
            // Returns at most pageSize bytes; the last page is shorter, and a page past the end
            // comes back as an empty array.
            return FileStreamingUtility.ReadFilePage(this.GetFullPath(relativeFilePath), pageIndex, pageSize);
        }


        //***************************************************************
        /// <summary>
        /// Create a empty file with given size at destination 
        /// </summary>
        //***************************************************************
        public void CreateFile(string relativeFilePath, long fileSize, bool forceTruncate)
        {
            // CreateFile logs failures and rethrows them, so the caller gets an error if the file
            // could not be created.
            FileStreamingUtility.CreateFile(this.GetFullPath(relativeFilePath), fileSize, forceTruncate);
        }

        //***************************************************************
        /// <summary>
        /// Writes file page with given input byte array and Hash verify
        /// </summary>
        //***************************************************************
        public void UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash)
        {
            string localAbsoluteFilePath = this.GetFullPath(relativeFilePath);

            // A client must hash the same way for this check to pass: SHA-256 when a SaaS setting
            // is found, MD5 otherwise, both as Base64. A client that picks the other algorithm
            // gets a mismatch on every page.
            string inputPageHash = FileStreamingUtility.ComputeHash(pageData, true);
            if (inputPageHash != pageHash)
            {
                // Nothing is written when the hashes differ, so a corrupted page leaves the
                // earlier file content in place.
                throw new ApplicationException(string.Format("Hash mismatch between expected Hash [{0}] and actual Hash [{1}] for file [{2}]", pageHash, inputPageHash, relativeFilePath));
            }

            // Example: page 3 with pageSize 5120000 lands at byte offset 15360000.
            FileStreamingUtility.WritePage(localAbsoluteFilePath, pageIndex, pageSize, pageData);
        }

        //***************************************************************
        /// <summary>
        /// Returns a full server side path from client side relative path
        /// </summary>
        //***************************************************************
        private string GetFullPath(string relativePath)
        {
            // If relativePath is rooted, Path.Combine returns it unchanged, so the check below is
            // what keeps absolute paths out.
            string combinedPath = Path.Combine(this.RepositoryRootFolder, relativePath);

            string separator = Path.DirectorySeparatorChar.ToString();
            string rootFullPath = Path.GetFullPath(string.IsNullOrEmpty(this.RepositoryRootFolder) ? "." : this.RepositoryRootFolder)
                                      .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(combinedPath) ? "." : combinedPath)
                                  .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // Both sides are normalised by GetFullPath and compared case-insensitively. The added
            // separator stops a sibling such as D:\repo2 passing as inside D:\repo. For ..\other\x
            // under D:\repo, the full path D:\other\x fails both tests and throws.
            if (!fullPath.Equals(rootFullPath, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(rootFullPath + separator, StringComparison.OrdinalIgnoreCase))
            {
                throw new ApplicationException(string.Format("Path [{0}] is outside of the repository root folder", relativePath));
            }

            // The combined path is returned, not the normalised one, so it may still contain ..
            // segments that resolve inside the root.
            return combinedPath;
        }
    }
}
