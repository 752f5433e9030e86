using System.Runtime.Serialization;
namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    /// <summary>
    /// Patch progress saved between runs through UpdateStateServer; changing the DataMember names
    /// breaks reading of files already saved.
    /// </summary>
    [DataContract]
    public class PatchInstallationRuntimeInfo
    {
        /// <summary>
        /// The Patch service status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [DataMember]
        public PatchInstallStatusEnum PatchInstallStatus { get; set; }

        /// <summary>
        /// Gets or sets the patch install Error message.
        /// </summary>
        /// <value>
        /// The Patch install Error message.
        /// </value>
        [DataMember]
        public string PatchInstallErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [install completed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [install completed]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool PatchCompleted { get; set; }
    }
}
