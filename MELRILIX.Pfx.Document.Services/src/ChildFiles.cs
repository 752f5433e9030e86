using System;
using System.Runtime.Serialization;
using MELRILIX.Document.UI.DocumentCentral.Interface;

namespace MELRILIX.Document.UI.DocumentCentral.Interface
{
    /// <summary>
    /// A file held inside another (an attachment of a mail), which a file-type processor lists, detaches or
    /// deletes. It stands beside Metadata, which carries the child it was made from.
    /// </summary>
    [DataContract]
    public abstract class ChildFile
    {
        [DataMember] public Guid ChildGuid { get; set; }
        [DataMember] public string DisplayName { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public long Size { get; set; }
        [DataMember] public bool IsDetached { get; set; }
        [DataMember] public bool IsDeleted { get; set; }
        [DataMember] public bool IsUploaded { get; set; }

        /// <summary>The key of the grid layout that shows children of this kind.</summary>
        public abstract string GetLayoutKey();
    }
}

namespace MELRILIX.Pfx.Document.Services.FileService
{
    public partial class Metadata
    {
        /// <summary>The child file this file was detached from, where it was.</summary>
        public ChildFile FileTypeProcessorChild { get; set; }

        /// <summary>What the file-type processor keeps to find the file's source again (a mail's ids).</summary>
        public object FileTypeProcessorTag { get; set; }
    }

    /// <summary>A recipient of a share-safe send: e-mail, the phone number for the second factor, the opt-out.</summary>
    [DataContract]
    public class SFERecipient
    {
        [DataMember] public string EmailId { get; set; }
        [DataMember] public string PhoneNumber { get; set; }
        [DataMember] public bool IsOptout { get; set; }
        [DataMember] public bool IsSelected { get; set; }
    }
}
