using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    /// <summary>
    /// Describes a single product update operation
    /// </summary>
    [DataContract]
    public class ProductUpdateOperationInfo : ProductPatchInfo
    {
        /// <summary>
        /// Gets or sets the type of the update operation.
        /// </summary>
        /// <value>
        /// The type of the update operation.
        /// </value>
        [DataMember]
        public ProductUpdateOperationTypeEnum UpdateOperationType { get; set; }

        /// <summary>
        /// Gets or sets the operation result.
        /// </summary>
        /// <value>
        /// The operation result.
        /// </value>
        [DataMember]
        public ProductUpdateOperationResultEnum OperationResult { get; set; }

        /// <summary>
        /// Gets or sets the operation error message.
        /// </summary>
        /// <value>
        /// The operation error message.
        /// </value>
        [DataMember]
        public string OperationErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the latest product version after the operation completes.
        /// </summary>
        /// <value>
        /// The latest product version after the operation completes.
        /// </value>
        [DataMember]
        public Version LatestProductVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is the last operation (at the end of an update).
        /// </summary>
        /// <value>
        /// True if last operation; otherwise false.
        /// </value>
        [DataMember]
        public Boolean IsLastPatch { get; set; }
    }
}
