/*
 * Every public operation goes through Call, which gets a client from GetClient, runs one operation
 * on it, logs any exception under "ServiceProxy." plus the operation name and rethrows it, and
 * then closes the client. Operations that return nothing are wrapped so that they return true,
 * which lets the one generic Call serve them too. Operations with an out size copy it through a
 * local variable.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELRILIX.Infrastructure.Services;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.FileStreamingServiceProxy;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// The file-streaming service as the FileStreamingClient sees it: each call goes through a new
    /// generated client (endpoint from the configuration; a SaaS client calls its pod's file-streaming
    /// address), which is closed after the call. Errors are logged and rethrown.
    /// </summary>
    public class ServiceProxy : Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.IFileStreamingService
    {
        /// <summary>
        /// The endpoint comes from the configuration unless the "IUInsatllType" app setting is
        /// exactly "SAASClient"; in that case the address is replaced with the pod's file-streaming
        /// endpoint. The comparison is case-sensitive, and a missing key yields null, so the
        /// configured endpoint is kept.
        /// </summary>
        private static FileStreamingServiceClient GetClient()
        {
            var client = new FileStreamingServiceClient();
            if (System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"] == "SAASClient")
            {
                client.Endpoint.Address = new EndpointAddress(PodHelper.PodHelperInstance.GetFileStreamingEndPoint);
            }
            return client;
        }

        private static T Call<T>(string operation, Func<FileStreamingServiceClient, T> call)
        {
            // The client is declared outside the try so that the finally block can see it; it
            // stays null when GetClient throws.
            FileStreamingServiceClient client = null;
            try
            {
                client = GetClient();
                return call(client);
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the stack trace in the log, and the bare throw keeps the
                // original stack for the caller.
                LogHelper.LogHelperInstance.WriteErrorLog("ServiceProxy." + operation, ex.ToString());
                throw;
            }
            finally
            {
                // Only an opened client is closed; a faulted one is skipped, because Close on a
                // faulted WCF channel throws and would replace the exception being rethrown.
                if (client != null && client.State == CommunicationState.Opened)
                {
                    client.Close();
                }
            }
        }

        public ServiceHealth GetServiceHealth()
        {
            return Call("GetServiceHealth", c => c.GetServiceHealth());
        }

        public List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive)
        {
            return Call("FileStreaming_ListFiles", c => c.FileStreaming_ListFiles(relativeFolderPath, recursive));
        }

        public List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> fileRelativePathAndNameList)
        {
            return Call("FileStreaming_ListSpecificFiles", c => c.FileStreaming_ListSpecificFiles(fileRelativePathAndNameList));
        }

        public List<string> FileStreaming_ComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize)
        {
            // A lambda cannot assign an out parameter, so the generated client's out value lands
            // in the local size and is copied to fileSize after Call returns.
            long size = 0;
            var hashes = Call("FileStreaming_ComputeFilePageHashList", c => c.FileStreaming_ComputeFilePageHashList(out size, relativeFilePath, pageSize));
            fileSize = size;
            return hashes;
        }

        /// <summary>
        /// This is the same shape as FileStreaming_ComputeFilePageHashList, but it calls the
        /// service operation whose name has no underscore.
        /// </summary>
        public List<string> FileStreamingComputeFilePageHashList(string relativeFilePath, int pageSize, out long fileSize)
        {
            long size = 0;
            var hashes = Call("FileStreamingComputeFilePageHashList", c => c.FileStreamingComputeFilePageHashList(out size, relativeFilePath, pageSize));
            fileSize = size;
            return hashes;
        }

        public byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize)
        {
            return Call("FileStreaming_DownloadFilePage", c => c.FileStreaming_DownloadFilePage(relativeFilePath, pageIndex, pageSize));
        }

        public void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool forceTruncate)
        {
            // The true exists only to fit Func for Call<T> and is discarded.
            Call("FileStreaming_CreateFile", c => { c.FileStreaming_CreateFile(relativeFilePath, fileSize, forceTruncate); return true; });
        }

        public void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash)
        {
            Call("FileStreaming_UploadFilePage", c => { c.FileStreaming_UploadFilePage(relativeFilePath, pageIndex, pageSize, pageData, pageHash); return true; });
        }

        /// <summary>The client's calls all go to one file-streaming endpoint: choosing an office is not supported.</summary>
        public void SetOfficeGuid(Guid officeGuid)
        {
            throw new NotSupportedException();
        }
    }
}
