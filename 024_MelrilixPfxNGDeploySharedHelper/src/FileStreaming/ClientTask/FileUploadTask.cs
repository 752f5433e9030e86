namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Encapsulate upload file task at client side
    /// </summary>
    //***************************************************************
    class FileUploadTask : BaseFileTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of FileUploadTask
        /// </summary>
        //***************************************************************
        public FileUploadTask(string localAbsoluteFilePath,
                              string remoteRelativeFilePath,
                              long transferSize,
                              bool overwrite)
            : base(FileTaskTypeEnum.FileUpload, localAbsoluteFilePath, remoteRelativeFilePath, transferSize)
        {
            // This is passed to CreateFile on the server: Create when true, CreateNew when false.
            this.Overwrite = overwrite;
        }

        //***************************************************************
        /// <summary>
        /// Flag indicating whether to overwrite existing file on server
        /// </summary>
        //***************************************************************
        public bool Overwrite { get; private set; }
    }
}
