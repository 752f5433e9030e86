using System.Collections.Generic;
using MELRILIX.Pfx.Document.Services.AdminService;
using MELRILIX.Pfx.Document.Services.FileService;

namespace MELRILIX.Document.UI.DocumentCentral.Interface.Entities
{
    /// <summary>Entities of one firm, as the document server and the local cache hand them on.</summary>
    public class EntityList : List<Entity>
    {
    }

    // The arguments of the document server's generic calls; their field names are the JSON names the server reads.

    public class GetEntitiesParameter
    {
        public long firmIntId;
    }

    public class TransformToLinkedFileParameter
    {
        public Metadata metadata;
        public EntityList entityList;
    }

    public class WriteSuccessAuditsParameter
    {
        public string transaction;
        public MetadataList metadataList;
        public string generalMessage;
        public string detailMessage;
        public long userIntId;
    }

    public class EmailEncryptionKeyParameter
    {
        public string from;
        public string to;
        public string cc;
        public string bcc;
        public EncryptedFileDetailList encryptedFiles;
    }
}
