using System;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    //***************************************************************
    /// <summary>
    /// To carry runtime stats info when file streaming server is running
    /// </summary>
    /// <remarks>
    /// <para>Keep this class same at client and server side as it transfers through WCF</para>
    /// </remarks>
    //***************************************************************
    public class FileStreamingClientRuntimeInfo
    {
        ////***************************************************************
        /// <summary>
        /// Creates new instance of Status
        /// </summary>
        //***************************************************************
        public FileStreamingClientRuntimeInfo(FileStreamingClientStatusEnum status,
                                              string errorMessage,
                                              int remainingFileCount,
                                              bool isBusy,
                                              string localAbsoluteFilePath,
                                              string remoteRelativeFilePath,
                                              double progress,
                                              TimeSpan? timeRemaining)
        {
            // Every field is set once here and has only a private setter, so a snapshot never
            // changes after it is built and can be handed to another thread as is.
            this.Status = status;
            this.ErrorMessage = errorMessage;
            // Counts the files still waiting in the queue, not the pages left in the current file.
            this.RemainingFileCount = remainingFileCount;
            this.IsBusy = isBusy;
            this.LocalAbsoluteFilePath = localAbsoluteFilePath;
            this.RemoteRelativeFilePath = remoteRelativeFilePath;
            // Progress is passed through as given; this class neither checks nor clamps its range.
            this.Progress = progress;
            // Null means no estimate is available yet, for example before any page has been timed.
            this.TimeRemaining = timeRemaining;
        }

        ////***************************************************************
        /// <summary>
        /// Gets status of file streaming client 
        /// </summary>
        //***************************************************************
        public FileStreamingClientStatusEnum Status { get; private set; }

        ////***************************************************************
        /// <summary>
        /// Gets error message of file streaming client 
        /// </summary>
        //***************************************************************
        public string ErrorMessage { get; private set; }

        ////***************************************************************
        /// <summary>
        /// Gets tatal remaining file count of file streaming client 
        /// </summary>
        //***************************************************************
        public int RemainingFileCount { get; private set; }

        ////***************************************************************
        /// <summary>
        /// Gets busy status of file streaming client 
        /// </summary>
        //***************************************************************
        public bool IsBusy { get; private set; }

        ////***************************************************************
        /// <summary>
        /// File on client that currently being processed
        /// </summary>
        //***************************************************************
        public string LocalAbsoluteFilePath { get; private set; }

        ////***************************************************************
        /// <summary>
        /// File on server that currently being processed
        /// </summary>
        //***************************************************************
        public string RemoteRelativeFilePath { get; private set; }

        ////***************************************************************
        /// <summary>
        /// Gets progress of task
        /// </summary>
        //***************************************************************
        public double Progress { get; private set; }

        ////***************************************************************
        /// <summary>
        /// Get estimated time remaining
        /// </summary>
        //***************************************************************
        public TimeSpan? TimeRemaining { get; private set; }
    }
}
