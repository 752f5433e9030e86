/*
 * Property-only data shapes for pod and account metadata calls, with no logic of their own.
 * MetadataBase supplies the MetaId and MetaValue pair, and AccountMetadata and PodMetadata extend
 * it with an account number or a pod id. The request types then wrap these in arrays, nested
 * objects or lists.
 */
using System.Collections.Generic;

namespace MELRILIX.Synelio.AccountRouting.DirectoryServiceClient.Entities
{
    public class PodBasicResponse
    {
        public string PodId { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Adds no members of its own; it only gives AccountMetadata a request-side type name.
    /// </summary>
    public class AccountMetadataRequest : AccountMetadata
    {
    }

    public class AddAccountsByMetaRequest
    {
        public AccountMetadataRequest[] MetadataCollection { get; set; }
    }

    public class AddPodMetaRequest : MetadataBase
    {
        public string PodId { get; set; }
        public string Remarks { get; set; }
        public bool IgnorePodActiveCheck { get; set; }
    }

    public class PodMetadata : MetadataBase
    {
        public string PodId { get; set; }
    }

    public class UpdateAccountMetaRequest : AccountMetadataRequest
    {
        public string NewMetaValue { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null rather than defaulting to false.
        /// </summary>
        public bool? CompareExistingValue { get; set; }
    }

    public class UpdateAccountMetaRequestObject
    {
        public UpdateAccountMetaRequest UpdateAccountMetaRequest { get; set; }
    }

    public class AccountNumbersObject
    {
        public List<string> Accounts { get; set; }
    }

    public class AccountMetadata : MetadataBase
    {
        public string AccountNumber { get; set; }
    }

    public class MetadataBase
    {
        public string MetaId { get; set; }
        public string MetaValue { get; set; }
    }

}
