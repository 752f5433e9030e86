using System;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel
{
    /// <summary>
    /// Class to hold the State informattion of ActiveWorkBooks
    /// State includes, FileGuid, IsFromDocument, IsMarkedForUpload, Physical FilePath, Physical FileName
    /// </summary>
    public class FileStateInfo
    {
        /// <summary>
        /// To include the Guid of the file
        /// </summary>
        public Guid FileGuid { get; set; }

        /// <summary>
        /// To indicate that the file is opened from DocumentCentral or not.
        /// </summary>
        public bool FromDocument { get; set; }

        /// <summary>
        /// To hold the metadata information, The metadata information 
        /// can be used to show the Title bar with "File ID" etc.
        /// </summary>
        public MELRILIX.Pfx.Document.Services.FileService.Metadata Metadata { get; set; }

        /// <summary>
        /// To indicate if the file is marked for upload.
        /// The Filevalidation can validate the file at Document Activated event.
        /// </summary>
        public bool MarkedForUpload { get; set; }

        /// <summary>
        /// To hold the FilePath (physical path) of the file
        /// </summary>
        public string SavedFilePath { get; set; }

        /// <summary>
        /// To hold the FileName (physical name) of the file
        /// </summary>
        public string SavedFileName { get; set; }
    }

}
