/*
 * Holds the per-file state common to upload and download tasks. The path pair and byte size are
 * fixed when the task is built, while the two settable members track rounds and repeated failures
 * for whatever loop drives the transfer. A page task holds a reference to one of these, so a
 * change to the settable members is seen through every page task built on the same instance.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
    //***************************************************************
    /// <summary>
    /// Base type for file related task functionalities
    /// </summary>
    //***************************************************************
    abstract class BaseFileTask
    {
        //***************************************************************
        /// <summary>
        /// Constructs new instance of FileTask
        /// </summary>
        //***************************************************************
        public BaseFileTask(FileTaskTypeEnum taskType,
                            string localAbsoluteFilePath,
                            string remoteRelativeFilePath,
                            long transferSize)
        {
            // Each subclass shown passes its own enum value, FileUpload or FileDownload, so
            // TaskType matches the concrete type.
            this.TaskType = taskType;
            this.LocalAbsoluteFilePath = localAbsoluteFilePath;
            this.RemoteRelativeFilePath = remoteRelativeFilePath;
            // Size in bytes as given; it is not checked against the local or remote file here.
            this.TransferSize = transferSize;

            // Every task starts with its first round not done and no page errors counted;
            // FileStreamingUtility.MaxSequentialPageErrorCount, set to 2, is the limit its comment
            // gives for consecutive page errors.
            this.FirstRoundComplete = false;
            this.SequentialPageErrorCount = 0;
        }

        //***************************************************************
        /// <summary>
        /// Gets type of task (FileUpload, FileDownload)
        /// </summary>
        //***************************************************************
        public FileTaskTypeEnum TaskType { get; private set; }

        //***************************************************************
        /// <summary>
        /// Gets LocalAbsoluteFilePath
        /// </summary>
        //***************************************************************
        public string LocalAbsoluteFilePath { get; private set; }

        //***************************************************************
        /// <summary>
        /// Gets RemoteRelativeFilePath
        /// </summary>
        //***************************************************************
        public string RemoteRelativeFilePath { get; private set; }

        //***************************************************************
        /// <summary>
        /// Gets transfer size in bytes
        /// </summary>
        //***************************************************************
        public long TransferSize { get; private set; }

        //***************************************************************
        /// <summary>
        /// Proptery : FirstRoundComplete
        /// </summary>
        //***************************************************************
        public bool FirstRoundComplete { get; set; }

        //***************************************************************
        /// <summary>
        /// Property : Sequential Error Count
        /// </summary>
        //***************************************************************
        public int SequentialPageErrorCount { get; set; }
    }
}
