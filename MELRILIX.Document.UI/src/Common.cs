using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MELRILIX.CommonUIFramework.Controls;
using MELRILIX.CommonUIFramework.Infrastructure.Interface.Services;
using MELRILIX.CommonUIFramework.Infrastructure.Module.Services.HelpServices;
using MELRILIX.Document.UI.Common.Services;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;
using EntityType = MELRILIX.Pfx.Document.Services.AdminService.EntityType;

namespace MELRILIX.Document.UI.Common
{
    /// <summary>The services the document UI reads, set by its host (the add-in library's Main.Intialize).</summary>
    public static class Main
    {
        public static Validations ValidationServices { get; set; }
        public static HelpService HelpService { get; set; }
        public static DocumentExceptionService PfxExceptionService { get; set; }
        public static IAuthenticationService AuthenticationService { get; set; }
    }
}

namespace MELRILIX.Document.UI.Common.Services
{
    /// <summary>Checks of the texts the user types into the document dialogs.</summary>
    public class Validations
    {
        private static readonly char[] InvalidFileNameChars = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).Distinct().ToArray();

        public bool IsValidFileName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(InvalidFileNameChars) < 0;
        }
    }

    /// <summary>Shows a document exception to the user.</summary>
    public class DocumentExceptionService
    {
        public void Handle(Exception ex)
        {
            PFXMessageBox.Show(UIClasses.DocumentExceptionHandler.GetLocalizedException(ex).Message, PFXMessageBoxType.Error);
        }
    }
}

namespace MELRILIX.Document.UI.Common.UIClasses
{
    /// <summary>Turns a service fault into the exception whose message the user is shown.</summary>
    public static class DocumentExceptionHandler
    {
        public static Exception GetLocalizedException(Exception ex)
        {
            var fault = ex as System.ServiceModel.FaultException;
            return fault != null ? new Exception(fault.Message, ex) : ex;
        }
    }

    public static partial class LocalCacheManager
    {
        private static Guid userGuid;

        /// <summary>Sets the signed-in user whose folders the cache holds.</summary>
        public static void Initialize(Guid user)
        {
            userGuid = user;
            Directory.CreateDirectory(UserTempFolderPath);
            Directory.CreateDirectory(DraftsFolderpath);
        }

        public static string UserFolderPath { get { return Path.Combine(CacheFolderPath, userGuid.ToString()); } }

        public static string UserTempFolderPath { get { return Path.Combine(UserFolderPath, "Temp"); } }

        /// <summary>Where files being drafted (not yet in Document) are kept.</summary>
        public static string DraftsFolderpath { get { return Path.Combine(UserFolderPath, "Drafts"); } }
    }

    /// <summary>The signed-in user and account, as the document service knows them.</summary>
    public static class DocumentHelper
    {
        private static User user;

        public static User GetUser()
        {
            if (user == null)
            {
                using (var client = new DocumentServiceClient("DocumentServiceEndpoint"))
                {
                    user = client.GetUser();
                }
            }

            return user;
        }

        public static long GetFirmIntID()
        {
            return GetUser().FirmIntID;
        }

        public static string GetAccountNumber()
        {
            return GetUser().AccountNumber;
        }
    }

    public static partial class CommonHelper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetShortPathNameW(string longPath, System.Text.StringBuilder shortPath, uint size);

        /// <summary>The 8.3 form of a path on Windows; elsewhere (no short names) the full path.</summary>
        public static string GetShortPathName(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var buffer = new System.Text.StringBuilder(1024);
                if (GetShortPathNameW(path, buffer, (uint)buffer.Capacity) > 0) return buffer.ToString();
            }

            return Path.GetFullPath(path);
        }

        public static EntityType ConvertCharToAdminEntityType(char type)
        {
            switch (char.ToUpperInvariant(type))
            {
                case 'C': return EntityType.Client;
                case 'S': return EntityType.Staff;
                case 'N': return EntityType.Nonclient;
                case 'H': return EntityType.Shareholder;
                case 'P': return EntityType.Project;
                case 'B': return EntityType.BusinessUnit;
                case 'O': return EntityType.Office;
                case 'D': return EntityType.Distribution;
                case 'I': return EntityType.Incoming;
                case 'L': return EntityType.Library;
                case 'A': return EntityType.Collaboration;
                case 'E': return EntityType.Personal;
                default: return EntityType.Firm;
            }
        }

        /// <summary>Unpacks a zip beside itself into a folder of its name; returns that folder.</summary>
        public static string UnZipFiles(string zipPath)
        {
            string folder = Path.Combine(Path.GetDirectoryName(zipPath), Path.GetFileNameWithoutExtension(zipPath));
            Directory.CreateDirectory(folder);
            using (var zip = System.IO.Compression.ZipFile.OpenRead(zipPath))
            {
                foreach (var entry in zip.Entries.Where(e => e.Name.Length > 0))
                {
                    System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, Path.Combine(folder, entry.Name), true);
                }
            }

            return folder;
        }

        public static void ShowPfxHelp(string subsystemId, string contextId)
        {
            Main.HelpService.ShowHelp(subsystemId, contextId);
        }
    }

    public static partial class EntityHelper
    {
        public static long FirmIntIDForSyncTimer { get; set; }

        public static EntityList GetAllEntities(long firmIntId)
        {
            return GetAllEntitiesFromCache(firmIntId) ?? new EntityList();
        }

        public static EntityList GetFirms(long firmIntId) { return OfType(firmIntId, EntityType.Firm); }
        public static EntityList GetOffices(long firmIntId) { return OfType(firmIntId, EntityType.Office); }
        public static EntityList GetBusinessUnits(long firmIntId) { return OfType(firmIntId, EntityType.BusinessUnit); }
        public static EntityList GetClients(long firmIntId) { return OfType(firmIntId, EntityType.Client); }
        public static EntityList GetStaffs(long firmIntId) { return OfType(firmIntId, EntityType.Staff); }
        public static EntityList GetNonclients(long firmIntId) { return OfType(firmIntId, EntityType.Nonclient); }

        private static EntityList OfType(long firmIntId, EntityType type)
        {
            var list = new EntityList();
            list.AddRange(GetAllEntities(firmIntId).Where(e => e.EntityType == type));
            return list;
        }

        /// <summary>Reads the firm's entities again from the cache that the document server's sync keeps.</summary>
        public static void DoIncrementalSync(long firmIntId)
        {
            GetAllEntitiesFromCache(firmIntId);
        }

        /// <summary>The entity types the open dialog offers: one item per type the firm's entities hold, named by the type.</summary>
        public static EntityList GetEntityComboItems(Entity sourceEntity)
        {
            var list = new EntityList();
            list.AddRange(GetAllEntities(sourceEntity.FirmIntID).Select(e => e.EntityType).Distinct()
                .Select(t => new Entity { EntityType = t, Name = t.ToString(), DisplayName = t.ToString(), FirmIntID = sourceEntity.FirmIntID }));
            return list;
        }
    }

    /// <summary>The files' sensitivity levels: a prompt level asks before a file is attached, a deny level refuses it.</summary>
    public static class FileAttachmentHelper
    {
        public const int PromptLevel = 1;
        public const int DenyLevel = 2;

        public static bool HasDenySensitivityLevel(MetadataList files) { return files.Any(f => f.SensitivityLevel == DenyLevel); }
        public static bool HasPromptSensitivityLevel(MetadataList files) { return files.Any(f => f.SensitivityLevel == PromptLevel); }
        public static List<Guid> GetDeniedFileGuids(MetadataList files) { return files.Where(f => f.SensitivityLevel == DenyLevel).Select(f => f.FileGuid).ToList(); }
        public static List<Guid> GetPromptFileGuids(MetadataList files) { return files.Where(f => f.SensitivityLevel == PromptLevel).Select(f => f.FileGuid).ToList(); }

        public static void ShowDeny(MetadataList files)
        {
            PFXMessageBox.Show(PFXMessageBoxType.Warning, string.Empty, Names(files, DenyLevel), string.Empty);
        }

        /// <summary>Yes opens every file, No goes back to the list, Cancel opens the files without those at the prompt level.</summary>
        public static PFXMessageBoxResult ShowConfirmation(MetadataList files)
        {
            return PFXMessageBox.Show(PFXMessageBoxType.YesNo, string.Empty, Names(files, PromptLevel), string.Empty, true, PFXMessageBoxImage.Question);
        }

        private static string Names(MetadataList files, int level)
        {
            return string.Join(Environment.NewLine, files.Where(f => f.SensitivityLevel == level).Select(f => f.SourceFileName ?? f.Name));
        }
    }

    /// <summary>One file being edited in place: its local path (short form) and its Document Guid.</summary>
    public class DirectEditCacheItem
    {
        public string FilePath { get; set; }
        public Guid FileGuid { get; set; }
    }

    /// <summary>The files being edited in place, as the Document client writes them to DirectEditCache.json in the local cache.</summary>
    public class DirectEditCache
    {
        private readonly List<DirectEditCacheItem> items;

        public static string FilePath { get { return Path.Combine(LocalCacheManager.CacheFolderPath, "DirectEditCache.json"); } }

        public static bool Exists()
        {
            return File.Exists(FilePath);
        }

        public DirectEditCache()
        {
            items = CommonHelper.Deserialize<List<DirectEditCacheItem>>(File.ReadAllText(FilePath)) ?? new List<DirectEditCacheItem>();
        }

        public DirectEditCacheItem GetItem(string shortPathName)
        {
            return items.FirstOrDefault(i => string.Equals(i.FilePath, shortPathName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The firm's and the signed-in staff member's contact details, from the admin service (endpoint "AdminServiceEndpoint").</summary>
    [System.Runtime.Serialization.DataContract]
    public class FirmContact
    {
        [System.Runtime.Serialization.DataMember] public string FirmName { get; set; }
        [System.Runtime.Serialization.DataMember] public string Email { get; set; }
        [System.Runtime.Serialization.DataMember] public string Phone { get; set; }
        [System.Runtime.Serialization.DataMember] public string StaffPhone { get; set; }
        [System.Runtime.Serialization.DataMember] public string StaffEmail { get; set; }
        [System.Runtime.Serialization.DataMember] public string StaffID { get; set; }

        public static FirmContact GetFirmContact()
        {
            var factory = new System.ServiceModel.ChannelFactory<IAdminService>("AdminServiceEndpoint");
            try
            {
                return factory.CreateChannel().GetFirmContact();
            }
            finally
            {
                factory.Abort();
            }
        }
    }

    [System.ServiceModel.ServiceContract(Namespace = "http://melrilix.com/Document/AdminService")]
    public interface IAdminService
    {
        [System.ServiceModel.OperationContract] FirmContact GetFirmContact();
    }

    /// <summary>A tree node's entity and, below the entity's own node, its folder.</summary>
    public class EntityAndFolderInfo
    {
        public Entity Entity { get; set; }
        public EntityFolder EntityFolderDetail { get; set; }
    }

    /// <summary>The document service's file calls, each through a fresh client of "DocumentServiceEndpoint".</summary>
    public static class FileServiceManager
    {
        private static T Call<T>(Func<DocumentServiceClient, T> call)
        {
            using (var client = new DocumentServiceClient("DocumentServiceEndpoint"))
            {
                return call(client);
            }
        }

        public static MetadataList GetMetadataByFileGuids(BindingList<Guid> fileGuids) { return Call(c => c.GetMetadataByFileGuids(fileGuids)); }
        public static List<SecurityPermissionResponse> GetPermission(List<Guid> fileGuids, FilePermission permission) { return Call(c => c.GetPermission(fileGuids, permission)); }
        public static EntityFolderList GetFolders(EntityType entityType, long entityIntID) { return Call(c => c.GetFolders(entityType, entityIntID)); }

        /// <summary>A week from today.</summary>
        public static DateTime GetExpectedCheckinDate() { return DateTime.Today.AddDays(7); }

        /// <summary>Checks the files out; returns the local path of the downloaded file, or empty when it was not checked out.</summary>
        public static string CheckOutFiles(StateInfo stateInfo, DateTime expectedCheckinDate, string comment, object owner, long userIntID, bool download, bool isEditing)
        {
            return Call(c => c.CheckOutFiles(stateInfo, expectedCheckinDate, comment, userIntID, download, isEditing));
        }

        public static Stream DownloadDocument(Guid fileGuid, int? version, FileDownloadType downloadType)
        {
            return new MemoryStream(Call(c => c.DownloadDocument(fileGuid, version, downloadType)));
        }

        /// <summary>Checks the files in from their local copies; true when the server took them.</summary>
        public static bool CheckInFiles(StateInfo stateInfo, string comment, object owner, long userIntID, bool keepCheckedOut, bool deleteLocal) { return Call(c => c.CheckInFiles(stateInfo, comment, userIntID, keepCheckedOut, deleteLocal)); }
        public static void CheckInExtendedFileAfterDirectEditing(StateInfo stateInfo, bool keepCheckedOut) { Call(c => { c.CheckInExtendedFileAfterDirectEditing(stateInfo, keepCheckedOut); return 0; }); }
        public static void CancelCheckOutDocuments(StateInfo stateInfo) { Call(c => { c.CancelCheckOutDocuments(stateInfo); return 0; }); }
        public static void WriteSuccessAudits(string transaction, MetadataList metadataList, string generalMessage, string detailMessage, long userIntId) { Call(c => { c.WriteSuccessAudits(transaction, metadataList, generalMessage, detailMessage, userIntId); return 0; }); }

        /// <summary>Adds the entity's folders under its tree node, nested as their parents give.</summary>
        public static void PopulateFoldersForTreeViewItem(PFXTreeViewItem item, Entity entity, string name, EntityType entityType, EntityFolderList folders, Guid parent)
        {
            foreach (var folder in (folders ?? new EntityFolderList()).Where(f => f.ParentFolderTemplateDetailGUID == parent))
            {
                var child = new PFXTreeViewItem { Header = folder.FolderName, Tag = new EntityAndFolderInfo { Entity = entity, EntityFolderDetail = folder } };
                item.Items.Add(child);
                PopulateFoldersForTreeViewItem(child, entity, folder.FolderName, entityType, folders, folder.FolderTemplateDetailGUID);
            }
        }
    }

    public static class DocumentExtensions
    {
        public static char ToChar(this Pfx.Document.Services.FileService.EntityType type)
        {
            return type == Pfx.Document.Services.FileService.EntityType.Shareholder ? 'H' : type == Pfx.Document.Services.FileService.EntityType.Collaboration ? 'A' : type == Pfx.Document.Services.FileService.EntityType.Personal ? 'E' : type.ToString()[0];
        }

        /// <summary>The pack URI of the entity type's tree icon.</summary>
        public static string ToEntityTypeImage(this EntityType type)
        {
            return "pack://application:,,,/MELRILIX.Document.UI;component/Images/Entity.png";
        }

        public static TList ToCustomList<T, TList>(this IEnumerable<T> items) where TList : List<T>, new()
        {
            var list = new TList();
            list.AddRange(items);
            return list;
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList()) action(item);
        }

        public static BindingList<T> ToBindingList<T>(this IEnumerable<T> items)
        {
            return new BindingList<T>(items.ToList());
        }

        public static void WriteToFile(this Stream stream, string path)
        {
            using (var file = File.Create(path))
            {
                stream.CopyTo(file);
            }
        }

        /// <summary>Whether the text holds the search text, ignoring case.</summary>
        public static bool ContainsAIText(this string text, string search)
        {
            return text != null && text.IndexOf(search ?? string.Empty, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}

namespace MELRILIX.Document.UI.Common.UIClasses
{
    /// <summary>Licence checks of the signed-in user.</summary>
    public static class SecurityHelper
    {
        /// <summary>Whether the signed-in user holds a Document licence; false when no one is signed in.</summary>
        public static bool IsDocumentLicensed()
        {
            var principal = System.Threading.Thread.CurrentPrincipal as Melrilix.ProSystemFx.Security.PfxPrincipal;
            return principal != null && principal.IsUserLicensed(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct.Document);
        }
    }
}
