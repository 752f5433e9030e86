/*
 * Adds members to partial service contract types, plus one service operation. Properties marked
 * DataMember are the ones flagged for the data contract; the others on Metadata, such as the local
 * path, the selection and upload flags and the child list, carry no such mark. EmailEncryptionKey
 * is declared on IDocumentService as an operation and DocumentServiceClient forwards it unchanged
 * through its Channel, so both must keep the same parameters in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELRILIX.Document.UI.DocumentCentral.Interface;

namespace MELRILIX.Pfx.Document.Services.AdminService
{
    public partial class User
    {
        [DataMember] public string EmailAddress { get; set; }
    }

    public partial class Entity
    {
        /// <summary>
        /// Children makes an entity a tree, and the nested list is part of the data contract along
        /// with its parent.
        /// </summary>
        [DataMember] public List<Entity> Children { get; set; }
        [DataMember] public char Mode { get; set; }
        [DataMember] public EntityType? ParentEntityType { get; set; }
        [DataMember] public long? ParentIntID { get; set; }
    }
}

namespace MELRILIX.Pfx.Document.Services.FileService
{
    /// <summary>Where a file being added came from.</summary>
    public enum SourceType
    {
        /// <summary>
        /// Without explicit values these are 0, 1 and 2, so FileSystem is what a new Metadata holds
        /// until SourceType is set.
        /// </summary>
        FileSystem,
        Outlook,
        Office
    }

    /// <summary>The upload state and filing of a file being added (Add Files), and its child files.</summary>
    public partial class Metadata
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public long FileSize { get; set; }
        [DataMember] public long TotFileSize { get; set; }
        [DataMember] public long UploadedFileSize { get; set; }
        [DataMember] public char Source { get; set; }
        [DataMember] public SourceType SourceType { get; set; }
        [DataMember] public long FirmIntID { get; set; }
        [DataMember] public long CreatedBy { get; set; }
        [DataMember] public int Version { get; set; }
        [DataMember] public Guid EntityGuid { get; set; }
        [DataMember] public long EntityIntID { get; set; }
        [DataMember] public char EntityType { get; set; }
        [DataMember] public string EntityID { get; set; }
        [DataMember] public string EntityName { get; set; }
        [DataMember] public string VirtualFolder { get; set; }
        [DataMember] public Guid FolderGUID { get; set; }
        [DataMember] public long? FolderYearIntID { get; set; }
        [DataMember] public Guid FolderTemplateDetailGUID { get; set; }
        [DataMember] public long FolderIntID { get; set; }
        /// <summary>
        /// RootEntity is an AdminService entity, which can carry its own Children in turn.
        /// </summary>
        [DataMember] public AdminService.Entity RootEntity { get; set; }

        /// <summary>The local copy that is uploaded.</summary>
        public string LocalSourceFilePath { get; set; }
        public bool IsNewFile { get; set; }
        public bool IsSelected { get; set; }
        public bool UploadStatus { get; set; }
        public bool DeleteSourceAfterUpload { get; set; }

        /// <summary>The files inside this one (a mail's attachments), as its file-type processor lists them.</summary>
        public BindingList<ChildFile> ChildItems { get; set; }

        /// <summary>True for a file detached from the file <see cref="FileTypeProcessorParent"/>.</summary>
        public bool FileTypeProcessorIsDetached { get; set; }
        /// <summary>
        /// A reference to another Metadata without DataMember, so the link is not part of the data
        /// contract.
        /// </summary>
        public Metadata FileTypeProcessorParent { get; set; }

        /// <summary>The local file that is uploaded: the local source copy, else the source file name.</summary>
        public string GetSourceFilePath()
        {
            // ?? falls back only when LocalSourceFilePath is null; any other value, whatever its
            // content, is returned as it is.
            return LocalSourceFilePath ?? SourceFileName;
        }
    }

    public partial class EncryptedFileDetail
    {
        [DataMember] public bool EncryptedFlg { get; set; }
        [DataMember] public Guid EntityGuid { get; set; }
        [DataMember] public AdminService.EntityType EntityType { get; set; }
    }

    public partial interface IDocumentService
    {
        [OperationContract] void EmailEncryptionKey(string fromAddress, string toAddress, string ccAddress, string bccAddress, EncryptedFileDetailList encryptedFiles);
    }

    public partial class DocumentServiceClient
    {
        public void EmailEncryptionKey(string fromAddress, string toAddress, string ccAddress, string bccAddress, EncryptedFileDetailList encryptedFiles)
        {
            // Returns nothing and catches nothing, so any exception raised by the channel reaches
            // the caller.
            Channel.EmailEncryptionKey(fromAddress, toAddress, ccAddress, bccAddress, encryptedFiles);
        }
    }
}
