/*
 * Enums that are exchanged over WCF with a client service: product install or uninstall
 * operations, their progress and result states, patch install states and the update service's own
 * status. Each type is a DataContract and each member an EnumMember, so the DataContractSerializer
 * writes members by name rather than by number.
 */
using System.ServiceModel;
using System.Runtime.Serialization;


namespace Melrilix.Pfx.NGDeploy.Client.Common.ClientService
{
    [DataContract]
    public enum ProductUpdateOperationTypeEnum
    {
        [EnumMember]
        Install,
        [EnumMember]
        Uninstall
    }

    /// <summary>
    /// Because members go on the wire by name, renaming one breaks callers on the other side, while
    /// reordering changes only the implicit numbers 0 to 12, which the serializer does not send.
    /// </summary>
    [DataContract]
    public enum ProductUpdateOperationResultEnum
    {
        [EnumMember]
        Running,
        [EnumMember]
        Pending,
        [EnumMember]
        Downloading,
        [EnumMember]
        Installing,
        [EnumMember]
        Success,
        [EnumMember]
        Error,
        [EnumMember]
        Warning,
        [EnumMember]
        ClaimNotStarted,
        [EnumMember]
        ClaimError,
        [EnumMember]
        DownloadInProgress,
        [EnumMember]
        MsiInstallationInProgress,
        [EnumMember]
        MsiInstalled,
        [EnumMember]
        MsiInstallError
    }

    [DataContract]
    public enum PatchInstallStatusEnum
    {
        [EnumMember]
        None,
        [EnumMember]
        PatchInstallSuccess,
        [EnumMember]
        PatchInstallError,
        [EnumMember]
        Completed,
        [EnumMember]
        Error
    }

    [DataContract]
    public enum UpdateWcfServiceStatusEnum
    {
        [EnumMember]
        Ready,
        [EnumMember]
        Downloading,
        [EnumMember]
        Installing,
        [EnumMember]
        Error,
        [EnumMember]
        Success,
        [EnumMember]
        InProgress
    }
}
