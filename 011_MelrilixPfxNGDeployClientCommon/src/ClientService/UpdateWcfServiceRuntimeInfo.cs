using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    /// <summary>
    /// Describes the client application update runtime information
    /// </summary>
    [DataContract]
    public class UpdateWcfServiceRuntimeInfo
    {
        /// <summary>
        /// The wcf service status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [DataMember]
        public UpdateWcfServiceStatusEnum Status { get; set; }

        /// <summary>
        /// Gets or sets the current batch info.
        /// </summary>
        /// <value>
        /// The current batch info.
        /// </value>
        [DataMember]
        public ProductUpdateOperationBatchInfo CurrentBatchInfo { get; set; }

        /// <summary>
        /// Gets or sets the current batch progress.
        /// </summary>
        /// <value>
        /// The current batch progress.
        /// </value>
        [DataMember]
        public double CurrentBatchProgress { get; set; }

        /// <summary>
        /// Gets or sets the pending batch info list.
        /// </summary>
        /// <value>
        /// The pending batch info list.
        /// </value>
        [DataMember]
        public List<ProductUpdateOperationBatchInfo> PendingBatchInfoList { get; set; }

        /// <summary>
        /// Gets or sets the completed batch info list.
        /// </summary>
        /// <value>
        /// The completed batch info list.
        /// </value>
        [DataMember]
        public List<ProductUpdateOperationBatchInfo> CompletedBatchInfoList { get; set; }
    }
}
