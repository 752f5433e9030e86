using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Provides functionality for file paging task
    /// </summary>
    //***************************************************************
    abstract class BasePageTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs a new instance of BasePageTask
        /// </summary>
        //***************************************************************
        public BasePageTask(PageTaskTypeEnum taskType,
                            BaseFileTask fileTask,
                            int pageIndex)
        {
            // The page's byte offset is PageIndex times the page size the file task uses. The page
            // size is not stored here.
            this.TaskType = taskType;
            this.FileTask = fileTask;
            this.PageIndex = pageIndex;
        }

        //***************************************************************
        /// <summary>
        /// Gets Task Type (PageDownload or PageUpload)
        /// </summary>
        //***************************************************************
        public PageTaskTypeEnum TaskType { get; private set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets FileTask of this BasePageTask
        /// </summary>
        //***************************************************************
        protected BaseFileTask FileTask { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets page index
        /// </summary>
        //***************************************************************
        public int PageIndex { get; private set; }
    }
}
