/*
 * A WCF client for IFileStreamingService. Each method passes its arguments unchanged to the
 * ClientBase channel and returns what the service returns, so service faults and communication
 * errors surface as the channel's exceptions. The constructors only decide where the endpoint's
 * binding and address come from. Files are named by relative paths and are listed, hashed,
 * downloaded and uploaded in pages whose size the caller chooses on each call.
 */
namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncFileStreamingServiceProxy {
    using System.Collections.Generic;
    using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;

    /// <summary>
    /// The client of the OP server's file-streaming service (the contract beside it): each call goes
    /// to the channel.
    /// </summary>
    public class FileStreamingServiceClient : System.ServiceModel.ClientBase<IFileStreamingService>, IFileStreamingService {

        /// <summary>
        /// Takes the endpoint for this contract from the application's configuration.
        /// </summary>
        public FileStreamingServiceClient() {
        }

        public FileStreamingServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// Builds the endpoint in code, so no configuration entry is needed.
        /// </summary>
        public FileStreamingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth() {
            return base.Channel.GetServiceHealth();
        }

        public List<FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive) {
            return base.Channel.FileStreaming_ListFiles(relativeFolderPath, recursive);
        }

        public List<FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(List<string> fileRelativePathAndNameList) {
            return base.Channel.FileStreaming_ListSpecificFiles(fileRelativePathAndNameList);
        }

        /// <summary>
        /// This and the next method have the same signature and nearly the same name, but each
        /// calls its own contract operation. fileSize is filled from the service's reply.
        /// </summary>
        public List<string> FileStreaming_ComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize) {
            return base.Channel.FileStreaming_ComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
        }

        public List<string> FileStreamingComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize) {
            return base.Channel.FileStreamingComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
        }

        public byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize) {
            return base.Channel.FileStreaming_DownloadFilePage(relativeFilePath, pageIndex, pageSize);
        }

        public void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool overwrite) {
            base.Channel.FileStreaming_CreateFile(relativeFilePath, fileSize, overwrite);
        }

        /// <summary>
        /// Sends one page together with the hash the caller gives for it.
        /// </summary>
        public void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash) {
            base.Channel.FileStreaming_UploadFilePage(relativeFilePath, pageIndex, pageSize, pageData, pageHash);
        }
    }
}
