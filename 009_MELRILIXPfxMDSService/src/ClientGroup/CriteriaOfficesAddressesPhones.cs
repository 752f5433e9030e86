namespace MELRILIX.Pfx.MDS.Service.ClientGroup
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/17/ClientGroupClient")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientGroupAssignmentCriteria))]
    public class ClientGroupClient : ClientBase
    {
        private System.Guid ClientGuidField;
        private bool ExcludeField;
        private bool IncludeField;
        private bool MeetCriteriaField;
        private string NAICField;
        private bool FinancialReportingGroupField;
        private string BasisOfAssignmentField;
        private System.Guid FinancialReportingGroupGuidField;
        private bool IsModifiedFlgField;
        private string NAICNameField;
        private string BusinessUnitNameField;
        private string ClientTypeNameField;
        private string ClientClassNameField;
        private string FirmLineOfBusinessNameField;
        private string FirmPrimaryServiceTypeNameField;
        private string ClientStatusNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid
        {
            get
            {
                return this.ClientGuidField;
            }
            set
            {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Exclude
        {
            get
            {
                return this.ExcludeField;
            }
            set
            {
                this.ExcludeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Include
        {
            get
            {
                return this.IncludeField;
            }
            set
            {
                this.IncludeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MeetCriteria
        {
            get
            {
                return this.MeetCriteriaField;
            }
            set
            {
                this.MeetCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NAIC
        {
            get
            {
                return this.NAICField;
            }
            set
            {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public bool FinancialReportingGroup
        {
            get
            {
                return this.FinancialReportingGroupField;
            }
            set
            {
                this.FinancialReportingGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string BasisOfAssignment
        {
            get
            {
                return this.BasisOfAssignmentField;
            }
            set
            {
                this.BasisOfAssignmentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public System.Guid FinancialReportingGroupGuid
        {
            get
            {
                return this.FinancialReportingGroupGuidField;
            }
            set
            {
                this.FinancialReportingGroupGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, IsRequired=true)]
        public bool IsModifiedFlg
        {
            get
            {
                return this.IsModifiedFlgField;
            }
            set
            {
                this.IsModifiedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9, IsRequired=true)]
        public string NAICName
        {
            get
            {
                return this.NAICNameField;
            }
            set
            {
                this.NAICNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10, IsRequired=true)]
        public string BusinessUnitName
        {
            get
            {
                return this.BusinessUnitNameField;
            }
            set
            {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11, IsRequired=true)]
        public string ClientTypeName
        {
            get
            {
                return this.ClientTypeNameField;
            }
            set
            {
                this.ClientTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=true)]
        public string ClientClassName
        {
            get
            {
                return this.ClientClassNameField;
            }
            set
            {
                this.ClientClassNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13, IsRequired=true)]
        public string FirmLineOfBusinessName
        {
            get
            {
                return this.FirmLineOfBusinessNameField;
            }
            set
            {
                this.FirmLineOfBusinessNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14, IsRequired=true)]
        public string FirmPrimaryServiceTypeName
        {
            get
            {
                return this.FirmPrimaryServiceTypeNameField;
            }
            set
            {
                this.FirmPrimaryServiceTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15, IsRequired=true)]
        public string ClientStatusName
        {
            get
            {
                return this.ClientStatusNameField;
            }
            set
            {
                this.ClientStatusNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupAssignmentCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/12/29/ClientGroupAssignmentCriter" +
        "ia")]
    public class ClientGroupAssignmentCriteria : ClientGroupClient
    {
        
        private string GroupNameField;
        
        private string GroupDescriptionField;
        
        private string ClientGroupCreatedByField;
        
        private System.DateTime ClientGroupCreatedDateTimeField;
        
        private string ClientGroupLastUpdatedByField;
        
        private System.DateTime ClientGroupLastUpdatedDateTimeField;
        
        private string ClientGroupCriteriaLastUpdatedByField;
        
        private System.DateTime ClientGroupCriteriaLastUpdatedDtTmField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GroupName
        {
            get
            {
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string GroupDescription
        {
            get
            {
                return this.GroupDescriptionField;
            }
            set
            {
                this.GroupDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public string ClientGroupCreatedBy
        {
            get
            {
                return this.ClientGroupCreatedByField;
            }
            set
            {
                this.ClientGroupCreatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public System.DateTime ClientGroupCreatedDateTime
        {
            get
            {
                return this.ClientGroupCreatedDateTimeField;
            }
            set
            {
                this.ClientGroupCreatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string ClientGroupLastUpdatedBy
        {
            get
            {
                return this.ClientGroupLastUpdatedByField;
            }
            set
            {
                this.ClientGroupLastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public System.DateTime ClientGroupLastUpdatedDateTime
        {
            get
            {
                return this.ClientGroupLastUpdatedDateTimeField;
            }
            set
            {
                this.ClientGroupLastUpdatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string ClientGroupCriteriaLastUpdatedBy
        {
            get
            {
                return this.ClientGroupCriteriaLastUpdatedByField;
            }
            set
            {
                this.ClientGroupCriteriaLastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public System.DateTime ClientGroupCriteriaLastUpdatedDtTm
        {
            get
            {
                return this.ClientGroupCriteriaLastUpdatedDtTmField;
            }
            set
            {
                this.ClientGroupCriteriaLastUpdatedDtTmField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupMembershipCriteriaResults", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/17/ClientGroupMembershipCrit" +
        "eriaResults")]
    public class ClientGroupMembershipCriteriaResults : EntityObject
    {
        private System.Guid ClientGroupGuidField;
        
        private System.Guid FirmGuidField;
        
        private long ClientGroupMemberShipCriteriaIntIdField;
        
        private ClientGroupClientList ClientGroupClientsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGroupGuid
        {
            get
            {
                return this.ClientGroupGuidField;
            }
            set
            {
                this.ClientGroupGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public long ClientGroupMemberShipCriteriaIntId
        {
            get
            {
                return this.ClientGroupMemberShipCriteriaIntIdField;
            }
            set
            {
                this.ClientGroupMemberShipCriteriaIntIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public ClientGroupClientList ClientGroupClients
        {
            get
            {
                return this.ClientGroupClientsField;
            }
            set
            {
                this.ClientGroupClientsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupMembershipCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/17/ClientGroupMembershipCriteria")]
    public class ClientGroupMembershipCriteria : EntityObject
    {
        
        private bool RunCriteriaField;
        
        private TeamMembershipCriteriaDetailList ClientGroupMembershipCriteriaDetailsField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid ClientGroupGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RunCriteria
        {
            get
            {
                return this.RunCriteriaField;
            }
            set
            {
                this.RunCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public TeamMembershipCriteriaDetailList ClientGroupMembershipCriteriaDetails
        {
            get
            {
                return this.ClientGroupMembershipCriteriaDetailsField;
            }
            set
            {
                this.ClientGroupMembershipCriteriaDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public System.Guid ClientGroupGuid
        {
            get
            {
                return this.ClientGroupGuidField;
            }
            set
            {
                this.ClientGroupGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMembershipCriteriaDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamMembershipCriteriaDetail" +
        "")]
    public class TeamMembershipCriteriaDetail : EntityObject
    {
        
        private string ComparisonOperatorTypeCodeField;
        
        private string ComparisonValueField;
        
        private byte CriteriaDetailSequenceNumberField;
        
        private bool HasLeftParenthesisField;
        
        private string LogicalOperatorTypeCodeField;
        
        private bool HasRightParenthesisField;
        
        private string OperandTypeCodeField;
        
        private System.Guid FirmClientStaffAssignmentGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ComparisonOperatorTypeCode
        {
            get
            {
                return this.ComparisonOperatorTypeCodeField;
            }
            set
            {
                this.ComparisonOperatorTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ComparisonValue
        {
            get
            {
                return this.ComparisonValueField;
            }
            set
            {
                this.ComparisonValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte CriteriaDetailSequenceNumber
        {
            get
            {
                return this.CriteriaDetailSequenceNumberField;
            }
            set
            {
                this.CriteriaDetailSequenceNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HasLeftParenthesis
        {
            get
            {
                return this.HasLeftParenthesisField;
            }
            set
            {
                this.HasLeftParenthesisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LogicalOperatorTypeCode
        {
            get
            {
                return this.LogicalOperatorTypeCodeField;
            }
            set
            {
                this.LogicalOperatorTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public bool HasRightParenthesis
        {
            get
            {
                return this.HasRightParenthesisField;
            }
            set
            {
                this.HasRightParenthesisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string OperandTypeCode
        {
            get
            {
                return this.OperandTypeCodeField;
            }
            set
            {
                this.OperandTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid FirmClientStaffAssignmentGuid
        {
            get
            {
                return this.FirmClientStaffAssignmentGuidField;
            }
            set
            {
                this.FirmClientStaffAssignmentGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmOffice", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/20/FirmOffice")]
    public class FirmOffice : EntityObject
    {
        private System.Guid FirmGuidField;

        private string EmailIDField;

        private string BillingNameField;

        private string NameField;

        private string StatusField;

        private string WebPageURLField;

        private BaseAddress OfficeAddressField;

        private BasePhone OfficePhoneField;

        private bool IsPrimaryField;

        private System.Guid FirmRegionGuidField;

        private string FirmRegionNameField;

        private BusinessUnitList BusinessUnitListField;

        private string UILabelSettingsField;

        private int DisplaySeqNoField;

        private string EmailDisclosureNoteField;

        private bool UseFirmNoteFlagField;

        private string FirmEmailDisclosureNoteField;

        private bool SuccessFlagField;

        private stringList ExceptionMessagesField;

        private bool IsSelectedForAssociationField;

        private string EmailDisclosureNoteFormatField;

        private bool IsRegionModifiedField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string EmailID {
            get {
                return this.EmailIDField;
            }
            set {
                this.EmailIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public string BillingName {
            get {
                return this.BillingNameField;
            }
            set {
                this.BillingNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public BaseAddress OfficeAddress {
            get {
                return this.OfficeAddressField;
            }
            set {
                this.OfficeAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public BasePhone OfficePhone {
            get {
                return this.OfficePhoneField;
            }
            set {
                this.OfficePhoneField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8, IsRequired=true)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9, IsRequired=true)]
        public System.Guid FirmRegionGuid {
            get {
                return this.FirmRegionGuidField;
            }
            set {
                this.FirmRegionGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10, IsRequired=true)]
        public string FirmRegionName {
            get {
                return this.FirmRegionNameField;
            }
            set {
                this.FirmRegionNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11, IsRequired=true)]
        public BusinessUnitList BusinessUnitList {
            get {
                return this.BusinessUnitListField;
            }
            set {
                this.BusinessUnitListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=true)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13, IsRequired=true)]
        public int DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string EmailDisclosureNote {
            get {
                return this.EmailDisclosureNoteField;
            }
            set {
                this.EmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool UseFirmNoteFlag {
            get {
                return this.UseFirmNoteFlagField;
            }
            set {
                this.UseFirmNoteFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string FirmEmailDisclosureNote {
            get {
                return this.FirmEmailDisclosureNoteField;
            }
            set {
                this.FirmEmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17, IsRequired=true)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18, IsRequired=true)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19, IsRequired=true)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string EmailDisclosureNoteFormat {
            get {
                return this.EmailDisclosureNoteFormatField;
            }
            set {
                this.EmailDisclosureNoteFormatField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public bool IsRegionModified {
            get {
                return this.IsRegionModifiedField;
            }
            set {
                this.IsRegionModifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseAddress", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BaseAddress")]
    public class BaseAddress : EntityObject
    {
        
        private System.Guid MailingAddrTypeGuidField;
        
        private System.Guid PrimaryAddrTypeGuidField;
        
        private AddressList AddressesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MailingAddrTypeGuid
        {
            get
            {
                return this.MailingAddrTypeGuidField;
            }
            set
            {
                this.MailingAddrTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryAddrTypeGuid
        {
            get
            {
                return this.PrimaryAddrTypeGuidField;
            }
            set
            {
                this.PrimaryAddrTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AddressList Addresses
        {
            get
            {
                return this.AddressesField;
            }
            set
            {
                this.AddressesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Address")]
    public class Address : EntityObject
    {
        private string AddressLine1Field;
        
        private string AddressLine2Field;
        
        private string AddressLine3Field;
        
        private string CityField;
        
        private string CountryField;
        
        private string PostalCodeField;
        
        private string StateOrRegionField;
        
        private FirmAddressType AddressTypeField;
        
        private bool IsMailingAddressField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        private string StateCodeField;
        
        private string AptOrSuiteNoField;
        
        private string CountryNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AddressLine1
        {
            get
            {
                return this.AddressLine1Field;
            }
            set
            {
                this.AddressLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine2
        {
            get
            {
                return this.AddressLine2Field;
            }
            set
            {
                this.AddressLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine3
        {
            get
            {
                return this.AddressLine3Field;
            }
            set
            {
                this.AddressLine3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string City
        {
            get
            {
                return this.CityField;
            }
            set
            {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Country
        {
            get
            {
                return this.CountryField;
            }
            set
            {
                this.CountryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PostalCode
        {
            get
            {
                return this.PostalCodeField;
            }
            set
            {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StateOrRegion
        {
            get
            {
                return this.StateOrRegionField;
            }
            set
            {
                this.StateOrRegionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public FirmAddressType AddressType
        {
            get
            {
                return this.AddressTypeField;
            }
            set
            {
                this.AddressTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsMailingAddress
        {
            get
            {
                return this.IsMailingAddressField;
            }
            set
            {
                this.IsMailingAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsPrimary
        {
            get
            {
                return this.IsPrimaryField;
            }
            set
            {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10, IsRequired=true)]
        public string EmployeePlanSubEntityTypeCd
        {
            get
            {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set
            {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11, IsRequired=true)]
        public string StateCode
        {
            get
            {
                return this.StateCodeField;
            }
            set
            {
                this.StateCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=true)]
        public string AptOrSuiteNo
        {
            get
            {
                return this.AptOrSuiteNoField;
            }
            set
            {
                this.AptOrSuiteNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13, IsRequired=true)]
        public string CountryName
        {
            get
            {
                return this.CountryNameField;
            }
            set
            {
                this.CountryNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : EntityObject
    {
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public bool IsDefaultForNotifications
        {
            get
            {
                return this.IsDefaultForNotificationsField;
            }
            set
            {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public byte DefaultSequenceNumber
        {
            get
            {
                return this.DefaultSequenceNumberField;
            }
            set
            {
                this.DefaultSequenceNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BasePhone")]
    public class BasePhone : EntityObject
    {
        
        private System.Guid PrimaryPhoneTypeGuidField;
        
        private PhoneList PhoneListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryPhoneTypeGuid
        {
            get
            {
                return this.PrimaryPhoneTypeGuidField;
            }
            set
            {
                this.PrimaryPhoneTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PhoneList PhoneList
        {
            get
            {
                return this.PhoneListField;
            }
            set
            {
                this.PhoneListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Phone")]
    public class Phone : EntityObject
    {
        private string NumberField;
        
        private string ExtensionField;
        
        private FirmPhoneType PhoneTypeField;
        
        private string CountryCodeField;
        
        private bool IsSIPNumberField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number
        {
            get
            {
                return this.NumberField;
            }
            set
            {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string Extension
        {
            get
            {
                return this.ExtensionField;
            }
            set
            {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public FirmPhoneType PhoneType
        {
            get
            {
                return this.PhoneTypeField;
            }
            set
            {
                this.PhoneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string CountryCode
        {
            get
            {
                return this.CountryCodeField;
            }
            set
            {
                this.CountryCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public bool IsSIPNumber
        {
            get
            {
                return this.IsSIPNumberField;
            }
            set
            {
                this.IsSIPNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsPrimary
        {
            get
            {
                return this.IsPrimaryField;
            }
            set
            {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string EmployeePlanSubEntityTypeCd
        {
            get
            {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set
            {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public class FirmPhoneType : EntityObject
    {
        
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications
        {
            get
            {
                return this.IsDefaultForNotificationsField;
            }
            set
            {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public byte DefaultSequenceNumber
        {
            get
            {
                return this.DefaultSequenceNumberField;
            }
            set
            {
                this.DefaultSequenceNumberField = value;
            }
        }
    }
}
