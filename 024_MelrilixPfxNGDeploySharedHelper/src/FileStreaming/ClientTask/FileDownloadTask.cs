namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Encapsulate download file task at client side
    /// </summary>
    //***************************************************************
    class FileDownloadTask : BaseFileTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of FileDownloadTask
        /// </summary>
        //***************************************************************
        public FileDownloadTask(string localAbsoluteFilePath,
                                string remoteRelativeFilePath,
                                string httpDownloadUrl,
                                long transferSize)
            : base(FileTaskTypeEnum.FileDownload, localAbsoluteFilePath, remoteRelativeFilePath, transferSize)
        {
            // Null means the server gave no http url, so the download goes through WCF.
            this.HttpDownloadUrl = httpDownloadUrl;
        }

        //***************************************************************
        /// <summary>
        /// Http url to download file. If not null then Http may be used instead of WCF
        /// </summary>
        //***************************************************************
        public string HttpDownloadUrl
        {
            get;
            private set;
        }
    }
}
