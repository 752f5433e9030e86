namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.FileStreamingServiceProxy {
    
    
    /// <summary>
    /// Contract for paged file transfer; the client and the service must agree on pageSize for page
    /// indexes to address the same bytes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FileStreamingServiceProxy.IFileStreamingService")]
    public interface IFileStreamingService {
        
        /// <summary>
        /// This operation uses the shared IPfxServiceHealth action, so the same health call is
        /// answered by several services.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ListFiles", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ListFilesResponse")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ListSpecificFiles", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ListSpecificFilesResponse")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(System.Collections.Generic.List<string> fileRelativePathAndNameList);
        
        /// <summary>
        /// fileSize is returned as an out value next to the hash list, so a caller can find the
        /// page count without a second request, e.g. 10,000 bytes with pageSize 4,096 gives 3
        /// pages.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ComputeFilePageHashList", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ComputeFilePageHashListResponse")]
        System.Collections.Generic.List<string> FileStreaming_ComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize);
        
        /// <summary>
        /// Separate operation with its own Action; it is not an alias of the underscored method
        /// above.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreamingComputeFilePageHashList", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreamingComputeFilePageHashListResponse")]
        System.Collections.Generic.List<string> FileStreamingComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_DownloadFilePage", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_DownloadFilePageResponse")]
        byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize);
        
        /// <summary>
        /// Creating the file with its final size comes before uploading pages, so pages can be
        /// written by index.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_CreateFile", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_CreateFileResponse")]
        void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool overwrite);
        
        /// <summary>
        /// Each page carries its hash so the service can check the page it receives.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_UploadFilePage", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_UploadFilePageResponse")]
        void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash);
    }
}
