/*
 * Describes the upload of one page of a file, pairing a page index with its FileUploadTask; unlike
 * the download page it carries no expected hash.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Encapsulates a page upload task
    /// </summary>
    //***************************************************************
    class PageUploadTask : BasePageTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of PageUploadTask
        /// </summary>
        //***************************************************************
        public PageUploadTask(FileUploadTask fileUploadTask,
                              int pageIndex)
            : base(PageTaskTypeEnum.PageUpload, fileUploadTask, pageIndex)
        {
        }

        //***************************************************************
        /// <summary>
        /// Gets the FileUploadTask
        /// </summary>
        //***************************************************************
        public FileUploadTask FileTask
        {
            get
            {
                // The cast holds because the constructor takes only a FileUploadTask; the property
                // hides the base member to give callers the upload type and its Overwrite flag.
                return (FileUploadTask)base.FileTask;
            }
        }
    }
}
