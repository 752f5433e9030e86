using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;

namespace MELRILIX.Document.UI.DocumentCentral.Interface
{
    /// <summary>The file formats that have a file-type processor.</summary>
    public enum FileTypeProcessorFormat
    {
        None,
        MSG
    }
}

namespace MELRILIX.Document.UI.DocumentCentral.Interface.FileTypeProcessor
{
    /// <summary>Lists, detaches and deletes the files held inside a file, and follows its upload.</summary>
    public interface IFileTypeProcessor
    {
        BindingList<Interface.ChildFile> GetChildItems(Metadata metadata, object tag);

        Metadata DetachChild(Metadata metadata, Interface.ChildFile child, string folderPathToSaveDetachedFile);

        void DeleteChild(Metadata metadata, Interface.ChildFile child);

        void Uploading(Metadata parentMetadata);

        void Uploaded(Metadata parentMetadata);

        void ChildUploading(Metadata childMetadata);

        void ChildUploaded(Metadata childMetadata);
    }
}

namespace MELRILIX.Document.UI.DocumentCentral.Interface.DragDrop
{
    /// <summary>Takes the drag and drop on the Add Files window; true when it handled the event.</summary>
    public interface IAddFilesDragDropProcessor
    {
        bool OnDragEnter(object sender, DragEventArgs e);

        bool OnDragLeave(object sender, DragEventArgs e);

        bool OnDragOver(object sender, DragEventArgs e);

        bool OnDragDrop(object sender, DragEventArgs e);
    }
}

namespace MELRILIX.Document.UI.DocumentCentral.Module.UIClasses
{
    /// <summary>What every file added in one go gets: the firm and the user who adds it.</summary>
    public class DefaultMetadata
    {
        public long FirmIntID { get; set; }
        public Guid CurrentUserGUID { get; set; }
        public long CurrentUserIntID { get; set; }
    }
}

namespace MELRILIX.Document.UI.DocumentCentral.Module.Views
{
    /// <summary>
    /// The Add Files window: the files waiting to be saved to Document, with the clients each is linked to.
    /// </summary>
    public class AddFiles : Window
    {
        public readonly MetadataList _files = new MetadataList();

        private readonly Dictionary<Metadata, EntityList> _linkedClients = new Dictionary<Metadata, EntityList>();

        public void AddFilesToGrid(List<Metadata> files)
        {
            foreach (var file in files)
            {
                if (file != null && !_files.Contains(file))
                {
                    _files.Add(file);
                }
            }
        }

        /// <summary>Makes the file one linked file filed under each of the clients.</summary>
        public void TransformToLinkedFile(Metadata metadata, EntityList clients)
        {
            _linkedClients[metadata] = clients;
        }

        public EntityList GetLinkedClients(Metadata metadata)
        {
            EntityList clients;
            return _linkedClients.TryGetValue(metadata, out clients) ? clients : null;
        }
    }

    /// <summary>Creates the Add Files window of the e-mail modules.</summary>
    public static class AddFilesManager
    {
        public static AddFiles GetInstanceForEmailManagement()
        {
            return new AddFiles();
        }
    }
}

namespace MELRILIX.Document.UI.Common.UIClasses
{
    /// <summary>State of a grid's select-all header check box.</summary>
    public class HeaderCheckBoxInfo
    {
        public int SelectedRecordsCount { get; set; }
        public bool IsSelectAll { get; set; }
    }

    public static partial class EntityHelper
    {
        /// <summary>Encrypts the Outlook module's cache content for the current Windows user.</summary>
        public static byte[] EncryptAndSerializeForOutlook(byte[] content)
        {
            return ProtectedData.Protect(content, null, DataProtectionScope.CurrentUser);
        }

        public static byte[] DeserializeAndDecryptForOutlook(byte[] content)
        {
            return ProtectedData.Unprotect(content, null, DataProtectionScope.CurrentUser);
        }
    }
}
