namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.FileStreamingServiceProxy {
    using System.Diagnostics;
    using System.Collections.Generic;
    using MELRILIX.Infrastructure.Services;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FileStreamingServiceClient : System.ServiceModel.ClientBase<IFileStreamingService>, IFileStreamingService {
        
        /// <remarks/>
        public FileStreamingServiceClient() {
        }
        
        /// <remarks/>
        public FileStreamingServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public FileStreamingServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public FileStreamingServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public FileStreamingServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth() {
            return base.Channel.GetServiceHealth();
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListFiles(string relativeFolderPath, bool recursive) {
            return base.Channel.FileStreaming_ListFiles(relativeFolderPath, recursive);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.FileStreamingObjectInfo> FileStreaming_ListSpecificFiles(System.Collections.Generic.List<string> fileRelativePathAndNameList) {
            return base.Channel.FileStreaming_ListSpecificFiles(fileRelativePathAndNameList);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<string> FileStreaming_ComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize) {
            return base.Channel.FileStreaming_ComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<string> FileStreamingComputeFilePageHashList(out long fileSize, string relativeFilePath, int pageSize) {
            return base.Channel.FileStreamingComputeFilePageHashList(out fileSize, relativeFilePath, pageSize);
        }
        
        /// <remarks/>
        public byte[] FileStreaming_DownloadFilePage(string relativeFilePath, int pageIndex, int pageSize) {
            return base.Channel.FileStreaming_DownloadFilePage(relativeFilePath, pageIndex, pageSize);
        }
        
        /// <remarks/>
        public void FileStreaming_CreateFile(string relativeFilePath, long fileSize, bool overwrite) {
            base.Channel.FileStreaming_CreateFile(relativeFilePath, fileSize, overwrite);
        }
        
        /// <remarks/>
        public void FileStreaming_UploadFilePage(string relativeFilePath, int pageIndex, int pageSize, byte[] pageData, string pageHash) {
            base.Channel.FileStreaming_UploadFilePage(relativeFilePath, pageIndex, pageSize, pageData, pageHash);
        }
    }
}
