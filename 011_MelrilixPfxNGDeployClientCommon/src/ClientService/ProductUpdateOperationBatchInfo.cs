using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    /// <summary>
    /// Describes a product update operation batch
    /// </summary>
    [DataContract]
    public class ProductUpdateOperationBatchInfo : ProductInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is a mismatched (rollback is pending) product.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is a mismatch product; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsMismatch { get; set; }

        /// <summary>
        /// Gets or sets the individual update operations that belong to the product (these could be installs, uninstalls or updates).
        /// </summary>
        /// <value>
        /// The update operations.
        /// </value>
        [DataMember] 
        public List<ProductUpdateOperationInfo> UpdateOperations { get; set; }
    }
}
