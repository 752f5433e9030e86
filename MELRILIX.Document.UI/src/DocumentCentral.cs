using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using EntityType = MELRILIX.Pfx.Document.Services.AdminService.EntityType;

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

    /// <summary>Creates the Add Files window of the e-mail modules.</summary>
    public static class AddFilesManager
    {
        public static Views.AddFiles GetInstanceForEmailManagement()
        {
            return new Views.AddFiles();
        }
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

namespace MELRILIX.Document.UI.Common.UIClasses
{
    /// <summary>The char codes of the admin entity types, as the file metadata carries them.</summary>
    public static class AdminEntityTypeExtensions
    {
        public static char ToChar(this EntityType type)
        {
            return type == EntityType.Shareholder ? 'H' : type == EntityType.Collaboration ? 'A' : type == EntityType.Personal ? 'E' : type.ToString()[0];
        }

        public static EntityType ToEntityType(this char type)
        {
            return CommonHelper.ConvertCharToAdminEntityType(type);
        }
    }

    /// <summary>
    /// The file-type processors by file extension (".msg"): a module registers its own when it starts, and a
    /// file whose extension has none is handled as a plain file.
    /// </summary>
    public static class FileTypeProcessorRegistry
    {
        private static readonly Dictionary<string, DocumentCentral.Interface.FileTypeProcessor.IFileTypeProcessor> Processors =
            new Dictionary<string, DocumentCentral.Interface.FileTypeProcessor.IFileTypeProcessor>(StringComparer.OrdinalIgnoreCase);

        public static void Register(string extension, DocumentCentral.Interface.FileTypeProcessor.IFileTypeProcessor processor)
        {
            Processors[extension] = processor;
        }

        public static DocumentCentral.Interface.FileTypeProcessor.IFileTypeProcessor GetFileTypeProcessor(this Metadata metadata)
        {
            DocumentCentral.Interface.FileTypeProcessor.IFileTypeProcessor processor;
            var extension = System.IO.Path.GetExtension(metadata.FileName ?? metadata.Name ?? string.Empty);
            return Processors.TryGetValue(extension, out processor) ? processor : null;
        }
    }
}

namespace MELRILIX.Document.UI.Common.UIClasses
{
    public static partial class CommonHelper
    {
        /// <summary>Opens a help topic of the Document help ("DOCUMENT" subsystem).</summary>
        public static void ShowPfxHelp(string contextId)
        {
            ShowPfxHelp("DOCUMENT", contextId);
        }
    }
}

namespace MELRILIX.Document.UI.Common
{
    /// <summary>An error of the Document UI whose message is shown to the user as it is.</summary>
    [Serializable]
    public class DocumentApplicationException : ApplicationException
    {
        public DocumentApplicationException(string message) : base(message) { }
    }
}
