using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.FileStreaming;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Encapsulates the Service Integration project's FileStreamingType channel.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileStreamingSIChannel : ProxyBase<FileStreamingType>, FileStreamingType
    {
        /// <summary>
        /// The endpoint configuration name must match an endpoint entry in the client configuration
        /// for file streaming.
        /// </summary>
        public FileStreamingSIChannel() : base("FileStreamingEndpointConfigurationName") { }
        public FileStreamingSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FileStreamingEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) { }

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="accountId">The account identifier.</param>
        public byte[] DownloadFile(int pageIndex, int pageSize, string accountId)
        {
            // Like the other wrappers, these calls clear the channel on failure, so a faulted
            // channel is not used for later calls.
            try
            {
                return Channel.DownloadFile(pageIndex, pageSize, accountId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets the size of the file.
        /// </summary>        
        /// <param name="accountId">The account identifier.</param>
        public ExportFileInfo GetFileSize(string accountId)
        {
            // The size info lets the caller work out how many pages to request through
            // DownloadFile.
            try
            {
                return Channel.GetFileSize(accountId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Deletes the decrypted (temporary file on the disk) file associated with an account ID.
        /// Used to delete the export file after all pages are downloaded.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        public void DeleteDecryptedExportFile(string accountId)
        {
            // Call this only after every page has been downloaded, because it removes the file
            // that later page requests would read.
            try
            {
                Channel.DeleteDecryptedExportFile(accountId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
