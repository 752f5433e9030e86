namespace MELRILIX.Pfx.MDS.Service.ClientGroup {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssignedClientGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CustomDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientStaffAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupAssignmentCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupMembershipCriteriaResults))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupMembershipCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmOffice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseAddress))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Address))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BasePhone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Phone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OfficeBusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessUnitSetUp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmRegion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientStaffAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmLineOfBusiness))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPrimaryServiceType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroup))]
    public partial class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        private System.Guid GuidField;
        private System.Guid ParentGuidField;
        private string LastUpdatedByField;
        private System.DateTime LastUpdatedDateTimeField;
        private string CreatedByField;
        private System.DateTime CreatedDateTimeField;
        private bool HasChangedField;
        private bool IsDeletedField;
        private bool IsNewField;
        private byte[] TimeStampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssignedClientGroup", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/01/14/ClientAssignedClientGroup")]
    public partial class ClientAssignedClientGroup : EntityObject {
        private string GroupNameField;
        private string GroupDescriptionField;
        private string BasisOfAssignmentField;
        private string ClientGroupClientLastUpdatedByField;
        private System.DateTime ClientGroupClientLastUpdatedDtTmField;
        private string ClientGroupCriteriaLastUpdatedByField;
        private System.DateTime ClientGroupCriteriaLastUpdatedDtTmField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string GroupDescription {
            get {
                return this.GroupDescriptionField;
            }
            set {
                this.GroupDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string BasisOfAssignment {
            get {
                return this.BasisOfAssignmentField;
            }
            set {
                this.BasisOfAssignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClientGroupClientLastUpdatedBy {
            get {
                return this.ClientGroupClientLastUpdatedByField;
            }
            set {
                this.ClientGroupClientLastUpdatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime ClientGroupClientLastUpdatedDtTm {
            get {
                return this.ClientGroupClientLastUpdatedDtTmField;
            }
            set {
                this.ClientGroupClientLastUpdatedDtTmField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ClientGroupCriteriaLastUpdatedBy {
            get {
                return this.ClientGroupCriteriaLastUpdatedByField;
            }
            set {
                this.ClientGroupCriteriaLastUpdatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime ClientGroupCriteriaLastUpdatedDtTm {
            get {
                return this.ClientGroupCriteriaLastUpdatedDtTmField;
            }
            set {
                this.ClientGroupCriteriaLastUpdatedDtTmField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/30/05/ClientBase")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupClient))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupAssignmentCriteria))]
    public partial class ClientBase : EntityObject {
        private long AccountIdField;
        
        private string ClientIdField;
        
        private string ClientStatusCodeField;
        
        private string ClientTypeCodeField;
        
        private long CreatedByStaffIdField;
        
        private bool DelinquentFlagField;
        
        private CustomDetailsList CustomIDNumbersField;
        
        private string FiscalPeriodField;
        
        private System.Guid OfficeGuidField;
        
        private System.DateTime AcquiredDateTimeField;
        
        private System.DateTime TermDateTimeField;
        
        private string WebPageURLField;
        
        private string ClientSubordinateIDField;
        
        private string SubordinateDescriptionField;
        
        private string ClientSortNameField;
        
        private string BusinessUnitField;
        
        private bool ShareableFlagField;
        
        private bool PrimaryClientFlagField;
        
        private System.DateTime LastActiveDateTimeField;
        
        private System.DateTime LastInActiveDateTimeField;
        
        private System.DateTime LastOnHoldDateTimeField;
        
        private System.DateTime LastLitigationHoldDateTimeField;
        
        private string ClientClassCdField;
        
        private string ReturnGroupCodeField;
        
        private string AttentionTextField;
        
        private string SalutationTextField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid BusinessUnitGUIDField;
        
        private System.Guid FirmPrimaryServiceTypeGuidField;
        
        private System.Guid FirmLineOfBusinessGuidField;
        
        private ClientStaffAssignmentList ClientStaffAssignmentsField;
        
        private string UILabelSettingsField;
        
        private string OfficeNameField;
        
        private string ClientNameField;
        
        private string CorrespondenceNameField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                this.AccountIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                this.ClientIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientStatusCode {
            get {
                return this.ClientStatusCodeField;
            }
            set {
                this.ClientStatusCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeCode {
            get {
                return this.ClientTypeCodeField;
            }
            set {
                this.ClientTypeCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreatedByStaffId {
            get {
                return this.CreatedByStaffIdField;
            }
            set {
                this.CreatedByStaffIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DelinquentFlag {
            get {
                return this.DelinquentFlagField;
            }
            set {
                this.DelinquentFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public CustomDetailsList CustomIDNumbers {
            get {
                return this.CustomIDNumbersField;
            }
            set {
                this.CustomIDNumbersField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string FiscalPeriod {
            get {
                return this.FiscalPeriodField;
            }
            set {
                this.FiscalPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.DateTime AcquiredDateTime {
            get {
                return this.AcquiredDateTimeField;
            }
            set {
                this.AcquiredDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime TermDateTime {
            get {
                return this.TermDateTimeField;
            }
            set {
                this.TermDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string ClientSubordinateID {
            get {
                return this.ClientSubordinateIDField;
            }
            set {
                this.ClientSubordinateIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string SubordinateDescription {
            get {
                return this.SubordinateDescriptionField;
            }
            set {
                this.SubordinateDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string ClientSortName {
            get {
                return this.ClientSortNameField;
            }
            set {
                this.ClientSortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string BusinessUnit {
            get {
                return this.BusinessUnitField;
            }
            set {
                this.BusinessUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool ShareableFlag {
            get {
                return this.ShareableFlagField;
            }
            set {
                this.ShareableFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool PrimaryClientFlag {
            get {
                return this.PrimaryClientFlagField;
            }
            set {
                this.PrimaryClientFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.DateTime LastActiveDateTime {
            get {
                return this.LastActiveDateTimeField;
            }
            set {
                this.LastActiveDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.DateTime LastInActiveDateTime {
            get {
                return this.LastInActiveDateTimeField;
            }
            set {
                this.LastInActiveDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.DateTime LastOnHoldDateTime {
            get {
                return this.LastOnHoldDateTimeField;
            }
            set {
                this.LastOnHoldDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.DateTime LastLitigationHoldDateTime {
            get {
                return this.LastLitigationHoldDateTimeField;
            }
            set {
                this.LastLitigationHoldDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string ClientClassCd {
            get {
                return this.ClientClassCdField;
            }
            set {
                this.ClientClassCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string ReturnGroupCode {
            get {
                return this.ReturnGroupCodeField;
            }
            set {
                this.ReturnGroupCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string AttentionText {
            get {
                return this.AttentionTextField;
            }
            set {
                this.AttentionTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string SalutationText {
            get {
                return this.SalutationTextField;
            }
            set {
                this.SalutationTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public System.Guid FirmPrimaryServiceTypeGuid {
            get {
                return this.FirmPrimaryServiceTypeGuidField;
            }
            set {
                this.FirmPrimaryServiceTypeGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public System.Guid FirmLineOfBusinessGuid {
            get {
                return this.FirmLineOfBusinessGuidField;
            }
            set {
                this.FirmLineOfBusinessGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public ClientStaffAssignmentList ClientStaffAssignments {
            get {
                return this.ClientStaffAssignmentsField;
            }
            set {
                this.ClientStaffAssignmentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string OfficeName {
            get {
                return this.OfficeNameField;
            }
            set {
                this.OfficeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string ClientName {
            get {
                return this.ClientNameField;
            }
            set {
                this.ClientNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string CorrespondenceName {
            get {
                return this.CorrespondenceNameField;
            }
            set {
                this.CorrespondenceNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/15/CustomDetails")]
    public partial class CustomDetails : EntityObject {
        private string CustomCdField;
        
        private string CustomValueField;
        
        private System.DateTime CustomDateField;
        
        private System.Nullable<short> DisplaySeqNoField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomCd {
            get {
                return this.CustomCdField;
            }
            set {
                this.CustomCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomValue {
            get {
                return this.CustomValueField;
            }
            set {
                this.CustomValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime CustomDate {
            get {
                return this.CustomDateField;
            }
            set {
                this.CustomDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<short> DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientStaffAssignment", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/23/ClientStaffAssignment")]
    public partial class ClientStaffAssignment : EntityObject {
        private System.Guid StaffGuidField;
        
        private System.Guid FirmClientStaffAssignmentGuidField;
        
        private string ResponsibleStaffLabelNameField;
        
        private string ResponsibleStaffReportNameField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid FirmClientStaffAssignmentGuid {
            get {
                return this.FirmClientStaffAssignmentGuidField;
            }
            set {
                this.FirmClientStaffAssignmentGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ResponsibleStaffLabelName {
            get {
                return this.ResponsibleStaffLabelNameField;
            }
            set {
                this.ResponsibleStaffLabelNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ResponsibleStaffReportName {
            get {
                return this.ResponsibleStaffReportNameField;
            }
            set {
                this.ResponsibleStaffReportNameField = value;
            }
        }
    }
}
