using System;
using System.Runtime.Serialization;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    //***************************************************************
    /// <summary>
    /// Represents contents of a ContentsList item (File, Folder etc).
    /// </summary>
    //***************************************************************
    [DataContract]
    public class FileStreamingObjectInfo
    {
        //***************************************************************
        /// <summary>
        /// Creates new instance of FileStreamingObjectInfo
        /// </summary>
        //***************************************************************
        public FileStreamingObjectInfo()
        { }

        //***************************************************************
        /// <summary>
        /// Creates new instance of FileStreamingObjectInfo
        /// </summary>
        //***************************************************************
        public FileStreamingObjectInfo(FileStreamingObjectTypeEnum objectType,
                                       string objectName,
                                       string relativePath,
                                       string httpDownloadUrl,
                                       long? size,
                                       DateTime dateModifiedUtc)
        {
            // LocalAbsolutePath and RemoteRelativeFolderPath are not set here; they stay null
            // until a caller assigns them.
            this.ObjectType = objectType;
            this.ObjectName = objectName;
            this.RelativePath = relativePath;
            // Null when the server has no http root, because GetHttpDownloadUrl returns null for a
            // null root.
            this.HttpDownloadUrl = httpDownloadUrl;
            // Size is null for folders; ToString reads Size.Value for files, so a File object must
            // carry a size.
            this.Size = size;
            this.DateModifiedUtc = dateModifiedUtc;
        }

        //***************************************************************
        /// <summary>
        /// Gets or sets type of Object (File, Folder)
        /// </summary>
        //***************************************************************
        [DataMember]
        public FileStreamingObjectTypeEnum ObjectType { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets display name of object
        /// </summary>
        //***************************************************************
        [DataMember]
        public string ObjectName { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets relative path from given folder
        /// </summary>
        //***************************************************************
        [DataMember]
        public string RelativePath { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets full LocalAbsolutePath of File object
        /// </summary>
        //***************************************************************
        [DataMember]
        public string LocalAbsolutePath { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets full RemoteRelativeFilePath of file to be downloaded from server
        /// </summary>
        //***************************************************************
        [DataMember]
        public string RemoteRelativeFolderPath { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets http download url for this object, null if no support
        /// </summary>
        //***************************************************************
        [DataMember]
        public string HttpDownloadUrl { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets file size in bytes, null if not a file
        /// </summary>
        //***************************************************************
        [DataMember]
        public long? Size { get; set; }

        //***************************************************************
        /// <summary>
        /// Gets or sets modified date of object in UTC format
        /// </summary>
        //***************************************************************
        [DataMember]
        public DateTime DateModifiedUtc { get; set; }


        //***************************************************************
        /// <summary>
        /// Return a human readable input for UI listing (name and size, modify date)
        /// </summary>
        //***************************************************************
        public override string ToString()
        {
            string dispStr;

            // A file shows its size in megabytes to two decimals, for example 5242880 bytes gives
            // 5MB. A folder shows its name in angle brackets and no size.
            if (this.ObjectType == FileStreamingObjectTypeEnum.File)
            {
                // Size.Value throws when Size is null, so a File built with the parameterless
                // constructor and no size set fails here.
                dispStr = this.ObjectName + "\t" +
                    Math.Round(((double)this.Size.Value) / 1024 / 1024, 2) + "MB\t" +
                    this.DateModifiedUtc.ToLocalTime().ToString("s");
            }
            else
            {
                // The file branch uses the sortable "s" format, but this branch uses the default
                // culture format.
                dispStr = "<" + this.ObjectName + ">\t" + this.DateModifiedUtc.ToLocalTime().ToString();
            }

            return dispStr;
        }
    }
}
