#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using MELRILIX.Infrastructure.Services;
using System.ServiceModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

#endregion

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    /// <summary>
    /// Service proxy to the FileStreaming objects running on
    /// OP server
    /// </summary>
    public class FileStreamingServiceProxy : PfxServiceBase, IFileStreamingService, MELRILIX.Infrastructure.Services.IPfxServiceHealth
    {
        /// <summary>
        /// Not read or written anywhere in this class; the pod name used for endpoints comes from
        /// OPPodHelper.PODName.
        /// </summary>
        private static string podName = string.Empty;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FileStreamingServiceProxy()
        {
        }

        /// <summary>
        /// Lists the files under a given folder
        /// </summary>
        /// <param name="relativeFolderPath">Path of the folder to list files from - relative to the root path configured</param>
        /// <returns>List of files found</returns>      
        public List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive)
        {
            // Kept null until GetClient succeeds so the finally block only closes a client that
            // was actually built.
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;

            try
            {
                // A fresh client is built per call, so each call reads the streaming endpoint as
                // it stands at that moment in OPPodHelper.
                client = GetClient();
                return client.FileStreaming_ListFiles(relativeFolderPath, recursive);
            }
            catch (Exception ex)
            {
                // Logged here and rethrown unchanged, so callers still see the original WCF or
                // fault exception.
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreaming_ListFiles", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    // Close runs on both success and failure paths; a Close on a faulted channel
                    // can itself throw and replace the original exception.
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Lists the specific files under a given folder
        /// </summary>
        /// <param name="fileRelativePathAndNameList">List of files whose relative path from "Root" folder should be a part of this string</param>
        /// <returns>List of files found</returns>
        public List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> fileRelativePathAndNameList)
        {
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;

            try
            {
                client = GetClient();
                return client.FileStreaming_ListSpecificFiles(fileRelativePathAndNameList);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreaming_ListSpecificFiles", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Downloads a page of a file requested from client (currently for auto machine setup)
        /// </summary>
        /// <param name="relativeFilePath">The relative (to "Files" folder) path of the file to be sent</param>
        /// <param name="pageIndex">Page number to read from , where index is 0</param>
        /// <param name="pageSize">Size of the buffer (page size) in bytes to read and download to the client</param>
        /// <returns>Array of bytes representing the page of the file</returns>
        public byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize)
        {
            // Same per-call client pattern as the listing methods: build, call, log on failure,
            // always close.
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;

            try
            {
                client = GetClient();
                // The return value is the page read at pageIndex with pageSize bytes; callers
                // compute the page count from the file size, e.g. 10 MB with 4 MB pages gives
                // pages 0, 1 and 2.
                return client.FileStreaming_DownloadFilePage(relativeFilePath, pageIndex, pageSize);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreaming_DownloadFilePage", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Creates a file having a given relative path and size - client needs to call "UploadFilePage" function to upload the file in pages
        /// </summary>
        /// <param name="relativeFilePath">Relative path of the file on the server "repositoryMachinePath" root path</param>
        /// <param name="fileSize">Total file size in bytes</param>
        /// <param name="overwrite">If "true" file will be overwritten - if exists or created if it does not exist, otherwise an exception is thrown</param>
        public void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool overwrite)
        {
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;

            // Unlike the other calls, failures here are not logged before they reach the caller.
            try
            {
                client = GetClient();
                // Must run before any UploadFilePage call for the same path, since pages are
                // written into the file created here with the given total size.
                client.FileStreaming_CreateFile(relativeFilePath, fileSize, overwrite);
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Uploads a page/chunk of a file which is sent from the caller - the total file size should have been sent to CreateFile API earlier
        /// </summary>
        /// <param name="relativeFilePath">Logical path of the file on the server "repositoryMachinePath" root path</param>
        /// <param name="pageIndex">Page number to write, where index is 0</param>
        /// <param name="pageSize">Size of the buffer (page size) in bytes to upload</param>   
        /// <param name="pageData">Complete page or chunk of data to upload</param>
        /// <param name="pageHash">The page (chunk) hash that is guaranteed to have happened is equal to the hash computed at the sender when the pageData was uploaded</param>
        public void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash)
        {
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;

            try
            {
                client = GetClient();
                // pageHash is passed through untouched; this proxy does no hashing or checking of
                // its own.
                client.FileStreaming_UploadFilePage(relativeFilePath, pageIndex, pageSize, pageData, pageHash);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreaming_UploadFilePage", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Computes page hash of each page of a file based on a give page size
        /// </summary>
        /// <param name="relativeFilePath">Relative path of the file</param>
        /// <param name="pageSize">Page Size</param>
        /// <param name="fileSize">Requested file size</param>
        /// <returns>List of page hashes in string</returns>
        public List<string> FileStreaming_ComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize)
        {
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;
            // Set to zero up front because an out parameter must be assigned even when the call
            // throws.
            fileSize = 0;

            try
            {
                client = GetClient();
                // The generated client takes the out parameter first, so the argument order
                // differs from this method's own signature.
                return client.FileStreaming_ComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreaming_ComputeFilePageHashList", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        private SyncFileStreamingServiceProxy.FileStreamingServiceClient GetClient()
        {
            // The binding comes from the "SyncFileStreaming" client endpoint in configuration;
            // only the address is swapped afterwards.
            var client = new SyncFileStreamingServiceProxy.FileStreamingServiceClient("SyncFileStreaming");
            // Depends on OPPodHelper.SetEndpoint having run first; before that the address string
            // is null and the EndpointAddress cannot be built.
            client.Endpoint.Address = new EndpointAddress(OPPodHelper.PodHelperInstance.GetOPFileStreamingEndPoint);
            return client;
        }

        /// <summary>
        /// Same shape as FileStreaming_ComputeFilePageHashList but calls a separately named service
        /// operation.
        /// </summary>
        public List<string> FileStreamingComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize)
        {
            SyncFileStreamingServiceProxy.FileStreamingServiceClient client = null;
            fileSize = 0;

            try
            {
                client = GetClient();
                return client.FileStreamingComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy.FileStreamingComputeFilePageHashList", ex.ToString());
                throw;
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }

        }

        /// <summary>
        /// Declared but not used by any method in this class.
        /// </summary>
        private delegate R ExecuteHandler<R, P>(P parameter);

        #region IFileStreamingService Members

        /// <summary>
        /// Set the office guid 
        /// </summary>
        /// <param name="officeGuid">Remote office guid to which this call should be dispatched</param>
        public void SetOfficeGuid(Guid officeGuid)
        {
            // Calls here always go to the single endpoint from OPPodHelper, so choosing an office
            // per call is rejected.
            throw new NotSupportedException();
        }

        #endregion
    }
}
