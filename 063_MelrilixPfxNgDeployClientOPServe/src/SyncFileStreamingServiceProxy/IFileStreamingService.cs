namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncFileStreamingServiceProxy {
    using System.ServiceModel;
    
    
    /// <summary>
    /// The IFileStreamingService interface.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="SyncFileStreamingServiceProxy.IFileStreamingService")]
    public interface IFileStreamingService {

        /// <summary>
        /// The IFileStreamingService.GetServiceHealth operation implementation. This method is called by Client applications 
        /// interested in polling the Service Health status. See the <see cref="MELRILIX.Infrastructure.Services.ServiceHealth"/> 
        /// definition for the resulting values. 
        /// </summary>    
        [OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth();
        
        /// <summary>
        /// Get the list of files in the folder.
        /// </summary>
        /// <param name="relativeFolderPath">Relative path based on virtual root.</param>
        /// <param name="recursive">If true then it will 
        /// traverse all sub directories underneath the relativeFolderPath</param>
        /// <returns>List of file info objects, each containing relative path to file and length.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ListFiles", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ListFilesResponse")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive);

        /// <summary>
        /// Gets list of FileStreamingObjectInfo objects from the server for giving list of relative file paths and names.
        /// </summary>
        /// <param name="fileRelativePathAndNameList">List of relative file path and name. </param>
        /// <returns>List of FileStreamingObjectInfo objects.</returns>        
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ListSpecificFiles", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ListSpecificFilesResponse")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(System.Collections.Generic.List<string> fileRelativePathAndNameList);
        
        /// <summary>
        /// Compute page hash list.
        /// </summary>
        /// <param name="fileSize">Size of the file.</param>
        /// <param name="relativeFilePath">Relative file path.</param>
        /// <param name="pageSize">Page size.</param>
        /// <returns>List of page hashes.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_ComputeFilePageHashList", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_ComputeFilePageHashListResponse")]
        System.Collections.Generic.List<string> FileStreaming_ComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize);

        /// <summary>
        ///  Compute file page-hash-list.
        /// </summary>
        /// <param name="fileSize">Size of the file.</param>
        /// <param name="relativeFilePath">Relative path to the virtual root.</param>
        /// <param name="pageSize">Size of the read chunk.</param>
        /// <returns>List of hashes specifying each page.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreamingComputeFilePageHashList", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreamingComputeFilePageHashListResponse")]
        System.Collections.Generic.List<string> FileStreamingComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize);

        /// <summary>
        /// Download a file page.
        /// </summary>
        /// <param name="relativeFilePath">Relative path to the virtual root.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>Data of the page.</returns>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_DownloadFilePage", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_DownloadFilePageResponse")]
        byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize);

        /// <summary>
        /// Create a file.
        /// </summary>
        /// <param name="relativeFilePath">Relative path to the file.</param>
        /// <param name="fileSize">Size of the file, when created.</param>
        /// <param name="overwrite">Whether an existing file may be overwritten.</param>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_CreateFile", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_CreateFileResponse")]
        void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool overwrite);

        /// <summary>
        /// Upload a file page.
        /// </summary>
        /// <param name="relativeFilePath">Relative path to the virtual root.</param>
        /// <param name="pageIndex">Page index.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="pageData">Data to write.</param>
        /// <param name="pageHash">Hash of the page data.</param>
        [OperationContractAttribute(Action="http://tempuri.org/IFileStreamingService/FileStreaming_UploadFilePage", ReplyAction="http://tempuri.org/IFileStreamingService/FileStreaming_UploadFilePageResponse")]
        void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash);
    }
}
