/*
 * Describes the download of one page of a file: it ties a page index and the hash the server
 * reported for that page to the FileDownloadTask being fetched, and exposes that parent with its
 * download-specific type.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Encapsulates a page download task
    /// </summary>
    //***************************************************************
    class PageDownloadTask : BasePageTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of PageDownloadTask
        /// </summary>
        //***************************************************************
        public PageDownloadTask(FileDownloadTask fileDownloadTask,
                                int pageIndex,
                                string remotePageHash)
            : base(PageTaskTypeEnum.PageDownload, fileDownloadTask, pageIndex)
        {
            // Stored as given, with no check, so it may be null or empty.
            this.RemotePageHash = remotePageHash;
        }

        //***************************************************************
        /// <summary>
        /// Gets the FileDownloadTask
        /// </summary>
        //***************************************************************
        public FileDownloadTask FileTask
        {
            get
            {
                // The constructor only accepts a FileDownloadTask, so this cast succeeds unless
                // the protected base setter is later given another task type; this property hides
                // the base one with the narrower type.
                return (FileDownloadTask)base.FileTask;
            }
        }


        //***************************************************************
        /// <summary>
        /// Gets page hash that defined in remote server
        /// </summary>
        //***************************************************************
        public string RemotePageHash { get; private set; }
    }
}
