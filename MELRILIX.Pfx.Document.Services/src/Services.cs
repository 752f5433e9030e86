/*
 * Declares the WCF contracts of the document and search services, their thin clients, and the data
 * contracts they carry. Each client method passes its arguments straight to ClientBase's Channel
 * and returns the answer unchanged, so faults and timeouts reach the caller just as the channel
 * raises them. The file, admin and search namespaces each declare their own EntityType. GetFolders
 * and the search queries take the admin one, while RecentResult carries the file-service one.
 * DocumentSearchResult.ToMetadata turns a search hit into the file service's Metadata.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace MELRILIX.Pfx.Document.Services.FileService
{
    /// <summary>
    /// The admin EntityType has the same names in another order, and no member after Staff keeps
    /// its number. Example: admin Firm is 2, and cast by number here it becomes Nonclient, while
    /// Firm here is 5.
    /// </summary>
    public enum EntityType
    {
        Client, Staff, Nonclient, Shareholder, Project, Firm, Library, Personal, BusinessUnit, Office, Distribution, Incoming, Collaboration
    }

    /// <summary>
    /// Says whether a RecentResult stands for an entity or for a file.
    /// </summary>
    public enum ResultType
    {
        Entity,
        File
    }

    /// <summary>
    /// The permission that GetPermission checks for each file it is given.
    /// </summary>
    public enum FilePermission
    {
        Read,
        Edit
    }

    /// <summary>
    /// Source is the only member, and DownloadDocument takes it as downloadType.
    /// </summary>
    public enum FileDownloadType
    {
        Source
    }

    /// <summary>Whether the user holds a permission on one file.</summary>
    [DataContract]
    public class SecurityPermissionResponse
    {
        [DataMember] public Guid FileGuid { get; set; }
        [DataMember] public bool HasPermission { get; set; }
    }

    /// <summary>A recently used entity or file.</summary>
    [DataContract]
    public class RecentResult
    {
        [DataMember] public ResultType ResultType { get; set; }
        [DataMember] public Guid BusinessUnitGuid { get; set; }
        [DataMember] public string EntityName { get; set; }
        [DataMember] public Guid EntityGuid { get; set; }
        [DataMember] public string EntityID { get; set; }
        [DataMember] public long EntityIntID { get; set; }
        /// <summary>
        /// This is the file-service EntityType, not the admin one, so each member after Staff has a
        /// different number from the one GetFolders takes.
        /// </summary>
        [DataMember] public EntityType EntityType { get; set; }
        [DataMember] public long FirmIntID { get; set; }
        [DataMember] public Guid OfficeGuid { get; set; }
    }

    /// <summary>The files the server packed into one zip for download: where the zip is and what each entry is.</summary>
    [DataContract]
    public class CompressionData
    {
        [DataMember] public string CompressedFilePath { get; set; }
        /// <summary>
        /// One entry for each packed file: its file name, display name, path and encryption key.
        /// </summary>
        [DataMember] public BindingList<EncryptedFileDetail> FileDetails { get; set; }
    }

    /// <summary>A folder of an entity, from its folder template.</summary>
    [DataContract]
    public class EntityFolder
    {
        [DataMember] public Guid FolderTemplateDetailGUID { get; set; }
        [DataMember] public Guid ParentFolderTemplateDetailGUID { get; set; }
        [DataMember] public string FolderName { get; set; }
    }

    /// <summary>
    /// Serialized as a plain collection of EntityFolder, with no extra members of its own.
    /// </summary>
    [CollectionDataContract]
    public class EntityFolderList : List<EntityFolder>
    {
    }

    /// <summary>The document service: files, their state and their content.</summary>
    [ServiceContract(Namespace = "http://melrilix.com/Document/DocumentService")]
    public partial interface IDocumentService
    {
        [OperationContract] List<RecentResult> GetRecentFiles();
        [OperationContract] CompressionData CompressFiles(BindingList<Guid> fileGuids);
        [OperationContract] byte[] DownloadFile(string path);
        [OperationContract] void DeleteCompressedDocument(string fileName);
        [OperationContract] MetadataList GetMetadataByFileGuids(BindingList<Guid> fileGuids);
        /// <summary>
        /// Each SecurityPermissionResponse carries its FileGuid, so each answer can be matched to
        /// its file whatever the order of the returned list.
        /// </summary>
        [OperationContract] List<SecurityPermissionResponse> GetPermission(List<Guid> fileGuids, FilePermission permission);
        /// <summary>
        /// Takes the admin EntityType, unlike RecentResult, which holds the file-service one.
        /// </summary>
        [OperationContract] EntityFolderList GetFolders(AdminService.EntityType entityType, long entityIntID);
        /// <summary>
        /// StateInfo carries the files to check out in MetadataList, which add-in code may also set
        /// through Documents.
        /// </summary>
        [OperationContract] string CheckOutFiles(StateInfo stateInfo, DateTime expectedCheckinDate, string comment, long userIntID, bool download, bool isEditing);
        [OperationContract] byte[] DownloadDocument(Guid fileGuid, int? version, FileDownloadType downloadType);
        [OperationContract] bool CheckInFiles(StateInfo stateInfo, string comment, long userIntID, bool keepCheckedOut, bool deleteLocal);
        [OperationContract] void CheckInExtendedFileAfterDirectEditing(StateInfo stateInfo, bool keepCheckedOut);
        [OperationContract] void CancelCheckOutDocuments(StateInfo stateInfo);
        /// <summary>
        /// Takes the same five arguments that WriteSuccessAuditsParameter holds as fields, in the
        /// same order.
        /// </summary>
        [OperationContract] void WriteSuccessAudits(string transaction, MetadataList metadataList, string generalMessage, string detailMessage, long userIntId);
        [OperationContract] AdminService.User GetUser();
    }

    /// <summary>The WCF client of the document service (endpoint names "DocumentServiceEndpoint" and "DocumentFileTransferServiceEndpoint").</summary>
    public partial class DocumentServiceClient : ClientBase<IDocumentService>, IDocumentService
    {
        /// <summary>
        /// The name picks a named endpoint from the application's WCF configuration. ClientBase
        /// reads it when the client is built and throws if no endpoint has that name.
        /// </summary>
        public DocumentServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public List<RecentResult> GetRecentFiles() { return Channel.GetRecentFiles(); }
        public CompressionData CompressFiles(BindingList<Guid> fileGuids) { return Channel.CompressFiles(fileGuids); }
        public byte[] DownloadFile(string path) { return Channel.DownloadFile(path); }
        /// <summary>
        /// Not part of IDocumentService: it calls the same DownloadFile operation and wraps the
        /// returned bytes in a MemoryStream. The whole file is therefore held in memory before the
        /// stream is handed back.
        /// </summary>
        public Stream DownloadFileStream(string path) { return new MemoryStream(Channel.DownloadFile(path)); }
        public void DeleteCompressedDocument(string fileName) { Channel.DeleteCompressedDocument(fileName); }
        public MetadataList GetMetadataByFileGuids(BindingList<Guid> fileGuids) { return Channel.GetMetadataByFileGuids(fileGuids); }
        public List<SecurityPermissionResponse> GetPermission(List<Guid> fileGuids, FilePermission permission) { return Channel.GetPermission(fileGuids, permission); }
        public EntityFolderList GetFolders(AdminService.EntityType entityType, long entityIntID) { return Channel.GetFolders(entityType, entityIntID); }
        public string CheckOutFiles(StateInfo stateInfo, DateTime expectedCheckinDate, string comment, long userIntID, bool download, bool isEditing) { return Channel.CheckOutFiles(stateInfo, expectedCheckinDate, comment, userIntID, download, isEditing); }
        public byte[] DownloadDocument(Guid fileGuid, int? version, FileDownloadType downloadType) { return Channel.DownloadDocument(fileGuid, version, downloadType); }
        public bool CheckInFiles(StateInfo stateInfo, string comment, long userIntID, bool keepCheckedOut, bool deleteLocal) { return Channel.CheckInFiles(stateInfo, comment, userIntID, keepCheckedOut, deleteLocal); }
        public void CheckInExtendedFileAfterDirectEditing(StateInfo stateInfo, bool keepCheckedOut) { Channel.CheckInExtendedFileAfterDirectEditing(stateInfo, keepCheckedOut); }
        public void CancelCheckOutDocuments(StateInfo stateInfo) { Channel.CancelCheckOutDocuments(stateInfo); }
        public void WriteSuccessAudits(string transaction, MetadataList metadataList, string generalMessage, string detailMessage, long userIntId) { Channel.WriteSuccessAudits(transaction, metadataList, generalMessage, detailMessage, userIntId); }
        public AdminService.User GetUser() { return Channel.GetUser(); }
    }
}

namespace MELRILIX.Pfx.Document.Services.ClientService
{
    /// <summary>The client service's answer for a client of the firm.</summary>
    [DataContract]
    public class ClientDetail
    {
        [DataMember] public long ClientIntID { get; set; }
        [DataMember] public string ClientName { get; set; }
    }
}

namespace MELRILIX.Pfx.Document.Services.SearchService
{
    /// <summary>
    /// Same order as the file-service EntityType, not the admin one. Even so, the queries of
    /// ISearchService take the admin type.
    /// </summary>
    public enum EntityType
    {
        Client, Staff, Nonclient, Shareholder, Project, Firm, Library, Personal, BusinessUnit, Office, Distribution, Incoming, Collaboration
    }

    /// <summary>A file found by a search, as the open dialog lists it.</summary>
    [DataContract]
    public class DocumentSearchResult
    {
        [DataMember] public long FileIntID { get; set; }
        [DataMember] public Guid FileGuid { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public long Version { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public string StorageCategory { get; set; }
        [DataMember] public string CheckedOutUserName { get; set; }

        /// <summary>The file as the file service describes it.</summary>
        public FileService.Metadata ToMetadata()
        {
            // A null or empty Status or StorageCategory becomes '\0'; otherwise only its first
            // character is kept. Example: Status "O" gives FileStatus 'O'. FileName fills both
            // Name and SourceFileName. FileIntID, Version and CheckedOutUserName are not carried
            // over.
            return new FileService.Metadata { FileGuid = FileGuid, Name = FileName, SourceFileName = FileName, FileStatus = string.IsNullOrEmpty(Status) ? '\0' : Status[0], StrgCategory = string.IsNullOrEmpty(StorageCategory) ? '\0' : StorageCategory[0] };
        }
    }

    /// <summary>
    /// Serialized as a plain collection of DocumentSearchResult.
    /// </summary>
    [CollectionDataContract]
    public class DocumentSearchResultList : List<DocumentSearchResult>
    {
    }

    [ServiceContract(Namespace = "http://melrilix.com/Document/SearchService")]
    public interface ISearchService
    {
        /// <summary>
        /// Also takes a folderTemplateDetailGuid, which the next query does not.
        /// </summary>
        [OperationContract] DocumentSearchResultList GetDocumentSearchResultListByEntity(AdminService.EntityType entityType, long entityIntID, Guid folderTemplateDetailGuid);
        [OperationContract] DocumentSearchResultList GetAllDocumentSearchResultListByEntity(AdminService.EntityType entityType, long entityIntID);
    }

    /// <summary>The WCF client of the search service (endpoint "SearchServiceEndpoint").</summary>
    public class SearchServiceClient : ClientBase<ISearchService>, ISearchService
    {
        /// <summary>
        /// As with DocumentServiceClient, the named endpoint must exist in the configuration, or
        /// ClientBase throws when the client is built.
        /// </summary>
        public SearchServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public DocumentSearchResultList GetDocumentSearchResultListByEntity(AdminService.EntityType entityType, long entityIntID, Guid folderTemplateDetailGuid) { return Channel.GetDocumentSearchResultListByEntity(entityType, entityIntID, folderTemplateDetailGuid); }
        public DocumentSearchResultList GetAllDocumentSearchResultListByEntity(AdminService.EntityType entityType, long entityIntID) { return Channel.GetAllDocumentSearchResultListByEntity(entityType, entityIntID); }
    }
}
