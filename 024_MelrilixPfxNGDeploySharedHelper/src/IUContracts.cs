/*
 * Declares the data-contract types that deployment clients and services exchange through
 * DataContractSerializer. They cover a machine's environment report, product, component and
 * release catalogs, patch and install records, office maintenance and repository sync state, and a
 * fault payload. The classes carry data only; beyond constructors that copy arguments and getters
 * that return fields, there is no logic. Some types nest others: SyncInfo and SyncProductInfo
 * carry lists of ProductInfo, IUManagerInfo, IUComponentInfo and ReleaseName, and
 * MissingReleasesSyncStatus carries ReleaseSyncInfo entries. On the DataContract types, public
 * members without a DataMember attribute are not serialized, so they hold values only inside one
 * process.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Reports one machine's hardware, software and account details; every property is a data
    /// member, so the whole set is serialized. RAM is a long here, while SegmentNodeData holds RAM
    /// as a double and IUVersion as a string, so copying values between the two types needs
    /// conversions.
    /// </summary>
    [DataContract()]
    public class EnvironmentContext
    {

        [DataMember()]
        public string MachineId { get; set; }
        [DataMember()]
        public IUManagerType IUManagerType { get; set; }
        [DataMember()]
        public System.Version IUVersion { get; set; }
        [DataMember()]
        public string MachineName { get; set; }
        [DataMember()]
        public string MachineDomain { get; set; }
        [DataMember()]
        public string  OSVersionString { get; set; }
        [DataMember()]
        public string AccessUrl { get; set; }
        [DataMember()]
        public string IPAddress { get; set; }

        [DataMember()]
        public string SegmentCode { get; set; }
        [DataMember()]
        public Guid OfficeGuid { get; set; }
        [DataMember()]
        public string ProcessorArchitecture { get; set; }
        [DataMember()]
        public string ProcessorIdentifier { get; set; }
        [DataMember()]
        public long RAM { get; set; }

        [DataMember()]
        public string InstalledOfficeVersion { get; set; }
        [DataMember()]
        public bool IsAutoUpdateOn { get; set; }
        [DataMember]
        public string InstalledDotNetVersions { get; set; }

        [DataMember]
        public int AccountNumber { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string ProcessName { get; set; }
    }

    /// <summary>
    /// Describes one edition of the manager as listed in SyncInfo.IUManagerEditions; its version
    /// travels as a plain string rather than a Version object.
    /// </summary>
    [DataContract()]
    public class IUManagerInfo
    {
        [DataMember()]
        public string ReleaseVersion { get; set; }
        [DataMember()]
        public string DownloadPath { get; set; }
        [DataMember()]
        public bool IsServerEdition { get; set; }
        [DataMember()]
        public string ReleaseName { get; set; }
    }

    /// <summary>
    /// A component entry whose ReleaseVersion is a string, so no version parsing happens when it is
    /// read.
    /// </summary>
    [DataContract()]
    public class IUComponentInfo
    {
        [DataMember()]
        public IUComponentType IUComponentType { get; set; }
        [DataMember()]
        public string ReleaseVersion { get; set; }
        [DataMember()]
        public string ReleaseName { get; set; }
        [DataMember()]
        public string DownloadPath { get; set; }
    }

    /// <summary>
    /// A release entry listed in SyncProductInfo.ReleaseNameList; nothing here sorts by SequenceNo,
    /// so any order comes from whoever fills the list.
    /// </summary>
    [DataContract()]
    public class ReleaseName
    {
        [DataMember()]
        public int SequenceNo { get; set; }
        [DataMember()]
        public string Name { get; set; }
        [DataMember()]
        public DateTime PublishedOn { get; set; }
    }

    /// <summary>
    /// Nothing initializes either list, so each stays null unless the sender sets it; readers must
    /// check before iterating.
    /// </summary>
    [DataContract()]
    public class SyncInfo
    {
        [DataMember()]
        public List<ProductInfo> ProductList { get; set; }

        [DataMember()]
        public List<IUManagerInfo> IUManagerEditions { get; set; }
    }

    /// <summary>
    /// Bundles products, components and release names in one payload; as in SyncInfo, the lists are
    /// null until assigned.
    /// </summary>
    [DataContract()]
    public class SyncProductInfo
    {
        [DataMember()]
        public List<ProductInfo> ProductInfoList { get; set; }
        [DataMember()]
        public List<IUComponentInfo> IUComponentInfoList { get; set; }
        [DataMember()]
        public List<ReleaseName> ReleaseNameList { get; set; }
    }

    /// <summary>
    /// Records one product's install state on a node, with a typed Version and an enum status code
    /// rather than strings.
    /// </summary>
    [DataContract()]
    public class NodeReleaseInfo
    {
        [DataMember()]
        public IUProductKeyEnum IUProductKey { get; set; }
        [DataMember()]
        public Version ProductVersion { get; set; }
        [DataMember()]
        public DateTime InstallDate { get; set; }
        [DataMember()]
        public string InstallSourceLocation { get; set; }
        [DataMember()]
        public InstallStatusCodeEnum InstallStatusCode { get; set; }
    }

    /// <summary>
    /// Describes the database server behind a node; the database version is a string, not a
    /// Version, so comparing versions means parsing it first.
    /// </summary>
    [DataContract()]
    public class NodeServerInfo
    {
        [DataMember()]
        public string SQLServerHostName { get; set; }
        [DataMember()]
        public string SQLServerInstanceName { get; set; }
        [DataMember()]
        public string SQLServerVersion { get; set; }
        [DataMember()]
        public string DBReleaseName { get; set; }
        [DataMember()]
        public string DBVersion { get; set; }
        [DataMember()]
        public DateTime DBUpdatedOn { get; set; }
        [DataMember()]
        public string PlatformCode { get; set; }
    }

    /// <summary>
    /// Describes one patch that moves a product from TargetVersion to UpdatedVersion, with its
    /// location given as folder URI plus file name.
    /// </summary>
    [DataContract()]
    public class ProductPatchInfo
    {
        /// <summary>
        /// Has no DataMember attribute, so it is never serialized; on the receiving side it stays 0
        /// unless set locally.
        /// </summary>
        public int ReleaseId { get; set; }
        [DataMember()]
        public int PatchSequence { get; set; }
        [DataMember()]
        public Guid PatchGuid { get; set; }
        [DataMember()]
        public Guid TargetProductCode { get; set; }
        [DataMember()]
        public Version TargetVersion { get; set; }
        [DataMember()]
        public Version UpdatedVersion { get; set; }
        [DataMember()]
        public string ReleaseGroup { get; set; }
        [DataMember()]
        public string PatchFolderUri { get; set; }
        [DataMember()]
        public string PatchFileName { get; set; }
        /// <summary>
        /// Size is held in kilobytes as a long; callers working in bytes must scale it.
        /// </summary>
        [DataMember()]
        public long SizeKB { get; set; }
        [DataMember()]
        public bool RequiredPatch { get; set; }

        [DataMember()]
        public Version LatestVersion { get; set; }
    }

    [DataContract()]
    public class Office
    {
        [DataMember()]
        public Guid OfficeGuid { get; set; }
        [DataMember()]
        public string OfficeName { get; set; }
        [DataMember()]
        public bool IsCentralOffice { get; set; }
        [DataMember()]
        public string HostName { get; set; }
    }

    /// <summary>
    /// Carries the outcome of one office's maintenance run; OfficeMaintenanceInfo extends it with
    /// timing and a notification text.
    /// </summary>
    [DataContract()]
    public class OfficeMaintenanceInfoBase
    {
        /// <summary>
        /// A public field with an initializer and no DataMember attribute, so it is never
        /// serialized. An instance built by DataContractSerializer leaves it null, because that
        /// serializer runs neither constructors nor field initializers.
        /// </summary>
        public StringBuilder LogMessage = new StringBuilder();

        [DataMember()]
        public MaintenanceStatusEnum MaintenanceStatus { get; set; }
        [DataMember()]
        public Guid OfficeGuid { get; set; }
        [DataMember()]
        public string OfficeName { get; set; }
        [DataMember()]
        public bool IsCentralOffice { get; set; }
        [DataMember()]
        public string ExceptionMessage { get; set; }
        /// <summary>
        /// Unlike Office.HostName this property has no DataMember attribute, so it is not sent
        /// across the wire.
        /// </summary>
        public string HostName { get; set; }
    }

    /// <summary>
    /// Derives from a data contract, so its serialized form includes the base members that carry
    /// DataMember plus these three.
    /// </summary>
    [DataContract()]
    public class OfficeMaintenanceInfo : OfficeMaintenanceInfoBase
    {
        [DataMember()]
        public DateTime BeginTime { get; set; }
        [DataMember()]
        public DateTime EndTime { get; set; }
        [DataMember()]
        public string NotificationMessage { get; set; }
    }

    /// <summary>
    /// Reports one install or update failure; the product version and the release name are plain
    /// strings here.
    /// </summary>
    [DataContract()]
    public class InstallUpdateErrorInfo
    {
        [DataMember]
        public string MachineId { get; set; }
        [DataMember]
        public string ModuleName { get; set; }
        [DataMember]
        public string ProcessType { get; set; }
        [DataMember]
        public string ProductToken { get; set; }
        [DataMember]
        public string ProductVersion { get; set; }
        [DataMember]
        public string ErrorDescription { get; set; }
        [DataMember]
        public string ReleaseNameText { get; set; }
        [DataMember]
        public DateTime ErrorOccuredAt { get; set; }
    }


    [DataContract()]
    public class OfficeLocalRepositoryInfo
    {
        /// <summary>
        /// These two integer identifiers are not data members; only OfficeGuid identifies the
        /// office in serialized data.
        /// </summary>
        public int OfficeRepositoryInfoID { get; set; }
        public int OfficeId { get; set; }
        [DataMember()]
        public Guid OfficeGuid { get; set; }
        [DataMember()]
        public string LocalRepositoryRootPath { get; set; }
        [DataMember()]
        public bool IsSyncPending { get; set; }
        [DataMember()]
        public bool IsLocalRepositoryConfigured { get; set; }
    }


    /// <summary>
    /// Reports progress of a missing-release sync; Progress is an unconstrained double, and
    /// FailedReleases is null unless assigned.
    /// </summary>
    [DataContract()]
    public class MissingReleasesSyncStatus
    {
        [DataMember()]
        public string Message { get; set; }

        [DataMember()]
        public bool IsCompleted { get; set; }
        [DataMember()]
        public double Progress { get; set; }
        [DataMember()]
        public bool IsSuccessful { get; set; }
        [DataMember()]
        public ReleaseSyncStatus ReleaseSyncStatus { get; set; }
        [DataMember()]
        public List<ReleaseSyncInfo> FailedReleases { get; set; }
    }

    /// <summary>
    /// Tracks one release during a sync, with both current and total sizes in bytes held as
    /// doubles.
    /// </summary>
    [DataContract()]
    public class ReleaseSyncInfo
    {
        [DataMember()]
        public Version ProductVersion { get; set; }
        [DataMember()]
        public string RelativeStoragePath { get; set; }
        [DataMember()]
        public string ReleaseNameText { get; set; }
        /// <summary>
        /// These two flags are not data members, so they exist only inside the process that runs
        /// the sync.
        /// </summary>
        public bool IsSyncSuccessful { get; set; }
        public bool IsComputeSizeSuccessful { get; set; }

        [DataMember()]
        public int ReleaseId { get; set; }
        [DataMember()]
        public int ReleaseNameId { get; set; }
        [DataMember()]
        public int OfficeId { get; set; }
        /// <summary>
        /// IsIUComponent, IUComponentType and IsAlreadySynced are not serialized either; a
        /// deserialized copy has false and the enum's default value.
        /// </summary>
        public bool IsIUComponent { get; set; }        
        public IUComponentType IUComponentType { get; set; }

        public bool IsAlreadySynced { get; set; }

        [DataMember()]
        public double CurrentReleaseSizeInBytes { get; set; }
        [DataMember()]
        public double TotalSizeToBeSyncedInBytes { get; set; }

        [DataMember()]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// A release component of the repository service's data (no member is read here).
    /// </summary>
    [DataContract()]
    public class ReleaseComponentInfo
    {
    }

    /// <summary>
    /// A pending maintenance task for an office; only the name, download flag, storage path and
    /// office GUID are serialized.
    /// </summary>
    [DataContract()]
    public class OfficePendingMaintenanceTaskInfo
    {
        /// <summary>
        /// The database-style integer keys have no DataMember attribute and are left out of
        /// serialized data.
        /// </summary>
        public int OfficePendingMaintenanceTaskId { get; set; }
        public int OfficeId { get; set; }
        [DataMember()]
        public string MaintenanceTaskName { get; set; }

        [DataMember()]
        public bool IsDownloadRequired { get; set; }

        [DataMember()]
        public string StoragePath { get; set; }
        [DataMember()]
        public Guid OfficeGuid { get; set; }
    }

    /// <summary>
    /// Describes media prepared for download; IsEmailSent records whether a notification went out
    /// for it.
    /// </summary>
    [DataContract()]
    public class IUMediaDownloadInfo
    {
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string ReleaseName { get; set; }
        [DataMember]
        public string DownloadPath { get; set; }
        [DataMember]
        public bool IsEmailSent { get; set; }
        [DataMember]
        public string ProductToken { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Has no parameterless constructor and all setters are private. Code can set values only
    /// through a constructor, while DataContractSerializer, which needs neither, still fills the
    /// data members.
    /// </summary>
    [DataContract()]
    public class IUProductInfo
    {
        /// <summary>
        /// Copies each argument into its property; ReleaseName stays null when this overload is
        /// used.
        /// </summary>
        public IUProductInfo(IUProductKeyEnum iuProductKey,
                            Guid productCode,
                            Version productVersion,
                            IUProductInstallStateEnum installState,
                            string installFolder,
                            bool isLicensedForAccount,
                            string title)
        {
            this.IUProductKey = iuProductKey;
            this.ProductCode = productCode;
            this.ProductVersion = productVersion;
            this.InstallState = installState;
            this.InstallFolder = installFolder;
            this.IsLicensedForAccount = isLicensedForAccount;
            this.Title = title;
        }
        /// <summary>
        /// Runs the seven-argument constructor first through the this(...) chain, then adds
        /// ReleaseName.
        /// </summary>
        public IUProductInfo(IUProductKeyEnum iuProductKey,
                            Guid productCode,
                            Version productVersion,
                            IUProductInstallStateEnum installState,
                            string installFolder,
                            bool isLicensedForAccount,
                            string title, string ReleaseName)
                            : this(iuProductKey, productCode, productVersion, installState, installFolder, isLicensedForAccount, title)
        {
            this.ReleaseName = ReleaseName;
        }
        [DataMember()]
        public IUProductKeyEnum IUProductKey { get; private set; }
        [DataMember()]
        public Guid ProductCode { get; private set; }
        [DataMember()]
        public Version ProductVersion { get; private set; }
        [DataMember()]
        public IUProductInstallStateEnum InstallState { get; private set; }
        [DataMember()]
        public String InstallFolder { get; private set; }
        [DataMember()]
        public Boolean IsLicensedForAccount { get; private set; }
        [DataMember()]
        public String Title { get; private set; }
        [DataMember()]
        public String ReleaseName { get; private set; }
    }

    /// <summary>
    /// One product offered through a proxy, with licence requirements and codes; LicenseCodes is
    /// null unless set.
    /// </summary>
    [DataContract()]
    public class IUProxyProduct
    {
        [DataMember()]
        public string ProductToken { get; set; }
        [DataMember()]
        public string Title { get; set; }
        [DataMember()]
        public string ReleaseName { get; set; }
        [DataMember()]
        public ProductTier ProductTier { get; set; }
        [DataMember()]
        public Guid ProductCode { get; set; }
        [DataMember()]
        public Version ProductVersion { get; set; }
        [DataMember()]
        public bool LicenseRequired { get; set; }
        [DataMember()]
        public List<string> LicenseCodes { get; set; }
        /// <summary>
        /// The only member without a DataMember attribute, so it is not serialized and a
        /// deserialized copy has false.
        /// </summary>
        public bool SendInstallStatus { get; set; }
    }

    /// <summary>
    /// A flattened node record in which versions, address and account number are strings and RAM is
    /// a double, unlike EnvironmentContext.
    /// </summary>
    [DataContract()]
    public class SegmentNodeData
    {
        [DataMember()]
        public string AccountNo { get; set; }
        [DataMember()]
        public string MachineId { get; set; }
        [DataMember()]
        public string UserName { get; set; }
        [DataMember()]
        public string IUVersion { get; set; }
        [DataMember()]
        public string MachineName { get; set; }
        [DataMember()]
        public string MachineDomain { get; set; }
        [DataMember()]
        public string MachineIPAddress { get; set; }
        [DataMember()]
        public string AccessUrl { get; set; }
        [DataMember()]
        public string OSVersion { get; set; }
        [DataMember()]
        public string ProcessorArchitecture { get; set; }
        [DataMember()]
        public string ProcessorIdentifier { get; set; }
        [DataMember()]
        public double RAM { get; set; }
        [DataMember()]
        public string InstalledOfficeVersion { get; set; }
        [DataMember()]
        public string InstalledDotNetVersions { get; set; }
        [DataMember()]
        public bool IsAutoUpdateOn { get; set; }
        [DataMember()]
        public DateTime LastUsed { get; set; }
    }


    /// <summary>
    /// Unlike the other types in this file it carries no DataContract attribute, though its
    /// properties are marked DataMember.
    /// </summary>
    public class IUProxyProductInfo
    {
        [DataMember()]
        public List<IUProxyProduct> IUProxyProductList { get; set; }
        [DataMember()]
        public IUComponentInfo IUComponentInfo { get; set; }
        [DataMember()]
        public List<string> InstalledProductTokenList { get; set; }
    }

    /// <summary>
    /// Marked Serializable instead of DataContract, so serializers that honour that attribute write
    /// the two private fields.
    /// </summary>
    [Serializable]
    public class IUServiceFaultContract
    {
        /// <summary>
        /// Both fields start as empty strings, so a fault built with only an error code reports an
        /// empty ErrorDetail rather than null.
        /// </summary>
        string _errorCode = "";
        string _errorDetail = "";

        public IUServiceFaultContract(string errorCode)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Sets the error code through the one-argument constructor, then stores the detail.
        /// </summary>
        public IUServiceFaultContract(string errorCode, string errorDetail) : this(errorCode)
        {
            _errorDetail = errorDetail;
        }

        /// <summary>
        /// Read-only; the value can only be set through a constructor.
        /// </summary>
        public string ErrorCode
        {
            get { return this._errorCode; }
        }

        public string ErrorDetail
        {
            get { return this._errorDetail; }
        }
    }
}
