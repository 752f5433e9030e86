using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.Document.Services.FileService
{
    /// <summary>A file held by the document server: its name, where it is filed and its check-out state.</summary>
    [DataContract]
    public partial class Metadata
    {
        [DataMember] public Guid FileGuid { get; set; }
        /// <summary>The same Guid under the name the add-in modules read.</summary>
        public Guid FileGUID { get { return FileGuid; } set { FileGuid = value; } }
        [DataMember] public string Name { get; set; }
        [DataMember] public string SourceFileName { get; set; }
        /// <summary>0 none, 1 prompt, 2 deny.</summary>
        [DataMember] public int SensitivityLevel { get; set; }
        /// <summary>I checked in, O checked out, E being edited, L locked.</summary>
        [DataMember] public char FileStatus { get; set; }
        /// <summary>E for a file edited in place.</summary>
        [DataMember] public char StrgCategory { get; set; }
    }

    [CollectionDataContract]
    public class MetadataList : List<Metadata>
    {
    }

    /// <summary>The files of an Office document session whose state is to be checked in or cancelled.</summary>
    [DataContract]
    public class StateInfo
    {
        [DataMember] public MetadataList MetadataList { get; set; }
        [DataMember] public string LocalFilePath { get; set; }
        [DataMember] public AdminService.User CurrentUser { get; set; }
        /// <summary>The same list under the name the add-in modules set.</summary>
        public MetadataList Documents { get { return MetadataList; } set { MetadataList = value; } }
    }

    [DataContract]
    public class FileUploadResponse
    {
        [DataMember] public bool IsSuccess { get; set; }
        [DataMember] public string Message { get; set; }
    }

    [DataContract]
    public partial class EncryptedFileDetail
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public string EncryptionKey { get; set; }
        [DataMember] public string FilePath { get; set; }
        [DataMember] public string DisplayName { get; set; }
    }

    [CollectionDataContract]
    public class EncryptedFileDetailList : List<EncryptedFileDetail>
    {
    }
}
