/*
 * WCF contract for fetching an account's export file: query its size, download it in byte-array
 * pages by index and size, then delete the decrypted copy.
 */
namespace MELRILIX.Pfx.MDS.Service.FileStreaming {
    // The file-streaming service contract (suite export download), written from FileStreamingSIChannel.
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MELRILIX.Pfx.MDS.Service.FileStreaming.FileStreamingType")]
    public interface FileStreamingType {

        /// <summary>
        /// Returns one byte-array chunk per call, selected by pageIndex and pageSize.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        byte[] DownloadFile(int pageIndex, int pageSize, string accountId);

        [System.ServiceModel.OperationContractAttribute()]
        ExportFileInfo GetFileSize(string accountId);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteDecryptedExportFile(string accountId);
    }
}
