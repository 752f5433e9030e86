#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/30/05/ClientBase")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientEmployeePlan))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCustom))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CommonClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientFiduciary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientSoleProprietorship))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientExemptOrganization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientPartnership))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientIndividual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCorp))]
    public class ClientBase : EntityObject {
        
        private long accountIdField;
        
        private string clientIdField;
        
        private string clientStatusCodeField;
        
        private string clientTypeCodeField;
        
        private long createdByStaffIdField;
        
        private bool delinquentFlagField;
        
        private CustomDetailsList customIDNumbersField;
        
        private string fiscalPeriodField;
        
        private System.Guid officeGuidField;
        
        private System.DateTime acquiredDateTimeField;
        
        private System.DateTime termDateTimeField;
        
        private string webPageURLField;
        
        private string clientSubordinateIDField;
        
        private string subordinateDescriptionField;
        
        private string clientSortNameField;
        
        private string businessUnitField;
        
        private bool shareableFlagField;
        
        private bool primaryClientFlagField;
        
        private System.DateTime lastActiveDateTimeField;
        
        private System.DateTime lastInActiveDateTimeField;
        
        private System.DateTime lastOnHoldDateTimeField;
        
        private System.DateTime lastLitigationHoldDateTimeField;
        
        private string clientClassCdField;
        
        private string returnGroupCodeField;
        
        private string attentionTextField;
        
        private string salutationTextField;
        
        private System.Guid firmGuidField;
        
        private System.Guid businessUnitGUIDField;
        
        private System.Guid firmPrimaryServiceTypeGuidField;
        
        private System.Guid firmLineOfBusinessGuidField;
        
        private System.Guid firmMarketingMethodGuidField;
        
        private ClientStaffAssignmentList clientStaffAssignmentsField;
        
        private string uILabelSettingsField;
        
        private string officeNameField;
        
        private string clientNameField;
        
        private string correspondenceNameField;
        
        private bool isFavoriteField;
        
        private System.Guid firmRegionGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long AccountId {
            get {
                return this.accountIdField;
            }
            set {
                this.accountIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ClientStatusCode {
            get {
                return this.clientStatusCodeField;
            }
            set {
                this.clientStatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ClientTypeCode {
            get {
                return this.clientTypeCodeField;
            }
            set {
                this.clientTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long CreatedByStaffId {
            get {
                return this.createdByStaffIdField;
            }
            set {
                this.createdByStaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool DelinquentFlag {
            get {
                return this.delinquentFlagField;
            }
            set {
                this.delinquentFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public CustomDetailsList CustomIDNumbers {
            get {
                return this.customIDNumbersField;
            }
            set {
                this.customIDNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string FiscalPeriod {
            get {
                return this.fiscalPeriodField;
            }
            set {
                this.fiscalPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Guid OfficeGuid {
            get {
                return this.officeGuidField;
            }
            set {
                this.officeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.DateTime AcquiredDateTime {
            get {
                return this.acquiredDateTimeField;
            }
            set {
                this.acquiredDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime TermDateTime {
            get {
                return this.termDateTimeField;
            }
            set {
                this.termDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string WebPageURL {
            get {
                return this.webPageURLField;
            }
            set {
                this.webPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string ClientSubordinateID {
            get {
                return this.clientSubordinateIDField;
            }
            set {
                this.clientSubordinateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string SubordinateDescription {
            get {
                return this.subordinateDescriptionField;
            }
            set {
                this.subordinateDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string ClientSortName {
            get {
                return this.clientSortNameField;
            }
            set {
                this.clientSortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string BusinessUnit {
            get {
                return this.businessUnitField;
            }
            set {
                this.businessUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool ShareableFlag {
            get {
                return this.shareableFlagField;
            }
            set {
                this.shareableFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool PrimaryClientFlag {
            get {
                return this.primaryClientFlagField;
            }
            set {
                this.primaryClientFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.DateTime LastActiveDateTime {
            get {
                return this.lastActiveDateTimeField;
            }
            set {
                this.lastActiveDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.DateTime LastInActiveDateTime {
            get {
                return this.lastInActiveDateTimeField;
            }
            set {
                this.lastInActiveDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.DateTime LastOnHoldDateTime {
            get {
                return this.lastOnHoldDateTimeField;
            }
            set {
                this.lastOnHoldDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.DateTime LastLitigationHoldDateTime {
            get {
                return this.lastLitigationHoldDateTimeField;
            }
            set {
                this.lastLitigationHoldDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string ClientClassCd {
            get {
                return this.clientClassCdField;
            }
            set {
                this.clientClassCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string ReturnGroupCode {
            get {
                return this.returnGroupCodeField;
            }
            set {
                this.returnGroupCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string AttentionText {
            get {
                return this.attentionTextField;
            }
            set {
                this.attentionTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string SalutationText {
            get {
                return this.salutationTextField;
            }
            set {
                this.salutationTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.businessUnitGUIDField;
            }
            set {
                this.businessUnitGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public System.Guid FirmPrimaryServiceTypeGuid {
            get {
                return this.firmPrimaryServiceTypeGuidField;
            }
            set {
                this.firmPrimaryServiceTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public System.Guid FirmLineOfBusinessGuid {
            get {
                return this.firmLineOfBusinessGuidField;
            }
            set {
                this.firmLineOfBusinessGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public ClientStaffAssignmentList ClientStaffAssignments {
            get {
                return this.clientStaffAssignmentsField;
            }
            set {
                this.clientStaffAssignmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string UILabelSettings {
            get {
                return this.uILabelSettingsField;
            }
            set {
                this.uILabelSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string OfficeName {
            get {
                return this.officeNameField;
            }
            set {
                this.officeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string CorrespondenceName {
            get {
                return this.correspondenceNameField;
            }
            set {
                this.correspondenceNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38, IsRequired=false)]
        public bool IsFavorite {
            get {
                return this.isFavoriteField;
            }
            set {
                this.isFavoriteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public System.Guid FirmMarketingMethodGuid {
            get {
                return this.firmMarketingMethodGuidField;
            }
            set {
                this.firmMarketingMethodGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40, IsRequired=false)]
        public System.Guid FirmRegionGuid {
            get {
                return this.firmRegionGuidField;
            }
            set {
                this.firmRegionGuidField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmDefaultSetup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InstantMessenger))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientMinimumDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResponsibleStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EditMultipleClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientStaffAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientIndividual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientPartnership))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientExemptOrganization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientFiduciary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientSoleProprietorship))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientCorp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientEmployeePlan))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleCustomClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IdentificationNumberType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClass))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BasePhone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Phone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Email))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmEmailType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OfficeBusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Address))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientStaffAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BasicBusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleStaffBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmCustomClientSubType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmCustomClientType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseEmail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseAddress))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmployeePlanSubEntityDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmLineOfBusiness))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPrimaryServiceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HistoricalDataForClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmOffice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientEmployeePlan))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCustom))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CommonClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientFiduciary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientSoleProprietorship))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientExemptOrganization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientPartnership))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientIndividual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientIndividualBaseInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientCorp))]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid guidField;
        
        private System.Guid parentGuidField;
        
        private string lastUpdatedByField;
        
        private System.DateTime lastUpdatedDateTimeField;
        
        private string createdByField;
        
        private System.DateTime createdDateTimeField;
        
        private bool hasChangedField;
        
        private bool isDeletedField;
        
        private bool isNewField;
        
        private byte[] timeStampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.parentGuidField;
            }
            set {
                this.parentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.lastUpdatedByField;
            }
            set {
                this.lastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.lastUpdatedDateTimeField;
            }
            set {
                this.lastUpdatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.createdDateTimeField;
            }
            set {
                this.createdDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.hasChangedField;
            }
            set {
                this.hasChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.isNewField;
            }
            set {
                this.isNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public byte[] TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : EntityObject {
        
        private string descriptionField;
        
        private string nameField;
        
        private bool isDefaultForNotificationsField;
        
        private byte defaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.isDefaultForNotificationsField;
            }
            set {
                this.isDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.defaultSequenceNumberField;
            }
            set {
                this.defaultSequenceNumberField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDefaultSetup", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/10/FirmDefaultSetup")]
    public class FirmDefaultSetup : EntityObject {
        
        private System.Guid firmGuidField;
        
        private bool useClientSubIDFlgField;
        
        private string defaultClientSubIDField;
        
        private string phoneMaskFormatCdField;
        
        private string phoneMaskFormatNameField;
        
        private string phoneExtMaskFormatCdField;
        
        private string phoneExtMaskFormatNameField;
        
        private string reportNameFormatCdField;
        
        private string reportNameFormatNameField;
        
        private string sortNameFormatCdField;
        
        private string sortNameFormatNameField;
        
        private bool scionAccessFlgField;
        
        private bool armAccessFlgField;
        
        private string primaryLanguageCdField;
        
        private System.Guid systemEmailGuidField;
        
        private bool autoUpdateClientSNField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.firmGuidField;
            }
            set {
                this.firmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UseClientSubIDFlg {
            get {
                return this.useClientSubIDFlgField;
            }
            set {
                this.useClientSubIDFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string DefaultClientSubID {
            get {
                return this.defaultClientSubIDField;
            }
            set {
                this.defaultClientSubIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PhoneMaskFormatCd {
            get {
                return this.phoneMaskFormatCdField;
            }
            set {
                this.phoneMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string PhoneMaskFormatName {
            get {
                return this.phoneMaskFormatNameField;
            }
            set {
                this.phoneMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PhoneExtMaskFormatCd {
            get {
                return this.phoneExtMaskFormatCdField;
            }
            set {
                this.phoneExtMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string PhoneExtMaskFormatName {
            get {
                return this.phoneExtMaskFormatNameField;
            }
            set {
                this.phoneExtMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ReportNameFormatCd {
            get {
                return this.reportNameFormatCdField;
            }
            set {
                this.reportNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ReportNameFormatName {
            get {
                return this.reportNameFormatNameField;
            }
            set {
                this.reportNameFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string SortNameFormatCd {
            get {
                return this.sortNameFormatCdField;
            }
            set {
                this.sortNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string SortNameFormatName {
            get {
                return this.sortNameFormatNameField;
            }
            set {
                this.sortNameFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool ScionAccessFlg {
            get {
                return this.scionAccessFlgField;
            }
            set {
                this.scionAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool ArmAccessFlg {
            get {
                return this.armAccessFlgField;
            }
            set {
                this.armAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string PrimaryLanguageCd {
            get {
                return this.primaryLanguageCdField;
            }
            set {
                this.primaryLanguageCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.Guid SystemEmailGuid {
            get {
                return this.systemEmailGuidField;
            }
            set {
                this.systemEmailGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=15)]
        public bool AutoUpdateClientSN {
            get {
                return this.autoUpdateClientSNField;
            }
            set {
                this.autoUpdateClientSNField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstantMessenger", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/InstantMessenger")]
    public class InstantMessenger : EntityObject {
        
        private bool statusField;
        
        private string screenNameField;
        
        private FirmInstantMessengerType instantMessengerTypeField;
        
        private FirmInstantMessengerProvider instantMessengerProviderField;
        
        private string employeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ScreenName {
            get {
                return this.screenNameField;
            }
            set {
                this.screenNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmInstantMessengerType InstantMessengerType {
            get {
                return this.instantMessengerTypeField;
            }
            set {
                this.instantMessengerTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public FirmInstantMessengerProvider InstantMessengerProvider {
            get {
                return this.instantMessengerProviderField;
            }
            set {
                this.instantMessengerProviderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.employeePlanSubEntityTypeCdField;
            }
            set {
                this.employeePlanSubEntityTypeCdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmInstantMessengerType")]
    public class FirmInstantMessengerType : EntityObject {
        
        private string descriptionField;
        
        private string nameField;
        
        private bool isDefaultForNotificationsField;
        
        private byte defaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.isDefaultForNotificationsField;
            }
            set {
                this.isDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.defaultSequenceNumberField;
            }
            set {
                this.defaultSequenceNumberField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerProvider", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/FirmInstantMessengerProvider")]
    public class FirmInstantMessengerProvider : EntityObject {
        
        private string descriptionField;
        
        private byte displaySeqNoField;
        
        private string nameField;
        
        private bool isDefaultField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte DisplaySeqNo {
            get {
                return this.displaySeqNoField;
            }
            set {
                this.displaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public class FirmPhoneType : EntityObject {
        
        private string descriptionField;
        
        private string nameField;
        
        private bool isDefaultForNotificationsField;
        
        private byte defaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.isDefaultForNotificationsField;
            }
            set {
                this.isDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.defaultSequenceNumberField;
            }
            set {
                this.defaultSequenceNumberField = value;
            }
        }
    }
}

#pragma warning restore 1591
