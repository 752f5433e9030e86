namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleStaffBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/SimpleStaffBase")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Staff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    public class SimpleStaffBase : EntityObject {
        
        private System.Guid FirmDepartmentGuidField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid FirmPositionGuidField;
        
        private string FirstNameField;
        
        private string HireTypeField;
        
        private System.Guid HomeOfficeGuidField;
        
        private string LastNameField;
        
        private string MiddleNameField;
        
        private System.Nullable<System.Guid> ReportingManagerStaffGuidField;
        
        private string StaffIdField;
        
        private System.Guid BusinessUnitGUIDField;
        
        private System.Guid TeamGUIDField;
        
        private string ReportNameField;
        
        private string StaffStatusCdField;
        
        private bool DeleteFlgField;
        
        private string HomeOfficeNameField;
        
        private string FirmDepartmentNameField;
        
        private string FirmPositionNameField;
        
        private string BusinessUnitNameField;
        
        private string ReportingManagerNameField;
        
        private System.Guid UserGuidField;
        
        private string UserTypeCodeField;
        
        private string HireTypeNameField;
        
        private int ReportViewSecurityLevelField;
        
        private System.Guid FirmRegionGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmDepartmentGuid {
            get {
                return this.FirmDepartmentGuidField;
            }
            set {
                this.FirmDepartmentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmPositionGuid {
            get {
                return this.FirmPositionGuidField;
            }
            set {
                this.FirmPositionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HireType {
            get {
                return this.HireTypeField;
            }
            set {
                this.HireTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid HomeOfficeGuid {
            get {
                return this.HomeOfficeGuidField;
            }
            set {
                this.HomeOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ReportingManagerStaffGuid {
            get {
                return this.ReportingManagerStaffGuidField;
            }
            set {
                this.ReportingManagerStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffId {
            get {
                return this.StaffIdField;
            }
            set {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid TeamGUID {
            get {
                return this.TeamGUIDField;
            }
            set {
                this.TeamGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                this.ReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string StaffStatusCd {
            get {
                return this.StaffStatusCdField;
            }
            set {
                this.StaffStatusCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public bool DeleteFlg {
            get {
                return this.DeleteFlgField;
            }
            set {
                this.DeleteFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string HomeOfficeName {
            get {
                return this.HomeOfficeNameField;
            }
            set {
                this.HomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string FirmDepartmentName {
            get {
                return this.FirmDepartmentNameField;
            }
            set {
                this.FirmDepartmentNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string FirmPositionName {
            get {
                return this.FirmPositionNameField;
            }
            set {
                this.FirmPositionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string ReportingManagerName {
            get {
                return this.ReportingManagerNameField;
            }
            set {
                this.ReportingManagerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string UserTypeCode {
            get {
                return this.UserTypeCodeField;
            }
            set {
                this.UserTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string HireTypeName {
            get {
                return this.HireTypeNameField;
            }
            set {
                this.HireTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public int ReportViewSecurityLevel {
            get {
                return this.ReportViewSecurityLevelField;
            }
            set {
                this.ReportViewSecurityLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=36)]
        public System.Guid FirmRegionGuid {
            get {
                return this.FirmRegionGuidField;
            }
            set {
                this.FirmRegionGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Staff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/06/Staff")]
    public class Staff : SimpleStaffBase {
        private decimal CurrentSalaryField;
        
        private string EmergencyContactNameField;
        
        private string EmergencyContactPhoneField;
        
        private string EmergencyContactRelationshipField;
        
        private string EmployeeNumberField;
        
        private System.DateTime HireDateField;
        
        private decimal HireSalaryField;
        
        private string HonorificField;
        
        private System.DateTime ReviewDateField;
        
        private string SalaryTypeField;
        
        private string SuffixField;
        
        private string TaxIdField;
        
        private System.DateTime TerminationDateField;
        
        private string LanguageField;
        
        private BaseAddress BaseAddressField;
        
        private BasePhone BasePhoneField;
        
        private InstantMessengerList InstantMessengerListField;
        
        private EmailList EmailAddressListField;
        
        private string UserTypeCdField;
        
        private string UserIDField;
        
        private System.DateTime LastActiveDtTmField;
        
        private System.DateTime LastInactiveDtTmField;
        
        private StaffSkillList StaffSkillListField;
        
        private bool UnAssignLicenseFlgField;
        
        private string UILabelSettingsField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        private bool IsUserIDModifiedFlgField;

        private bool SendEmailFlgField;

        private ADIDetails ADIDetailsField;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal CurrentSalary {
            get {
                return this.CurrentSalaryField;
            }
            set {
                this.CurrentSalaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmergencyContactName {
            get {
                return this.EmergencyContactNameField;
            }
            set {
                this.EmergencyContactNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmergencyContactPhone {
            get {
                return this.EmergencyContactPhoneField;
            }
            set {
                this.EmergencyContactPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmergencyContactRelationship {
            get {
                return this.EmergencyContactRelationshipField;
            }
            set {
                this.EmergencyContactRelationshipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeNumber {
            get {
                return this.EmployeeNumberField;
            }
            set {
                this.EmployeeNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime HireDate {
            get {
                return this.HireDateField;
            }
            set {
                this.HireDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal HireSalary {
            get {
                return this.HireSalaryField;
            }
            set {
                this.HireSalaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Honorific {
            get {
                return this.HonorificField;
            }
            set {
                this.HonorificField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ReviewDate {
            get {
                return this.ReviewDateField;
            }
            set {
                this.ReviewDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SalaryType {
            get {
                return this.SalaryTypeField;
            }
            set {
                this.SalaryTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Suffix {
            get {
                return this.SuffixField;
            }
            set {
                this.SuffixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxId {
            get {
                return this.TaxIdField;
            }
            set {
                this.TaxIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TerminationDate {
            get {
                return this.TerminationDateField;
            }
            set {
                this.TerminationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public BaseAddress BaseAddress {
            get {
                return this.BaseAddressField;
            }
            set {
                this.BaseAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public BasePhone BasePhone {
            get {
                return this.BasePhoneField;
            }
            set {
                this.BasePhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public InstantMessengerList InstantMessengerList {
            get {
                return this.InstantMessengerListField;
            }
            set {
                this.InstantMessengerListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public EmailList EmailAddressList {
            get {
                return this.EmailAddressListField;
            }
            set {
                this.EmailAddressListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string UserTypeCd {
            get {
                return this.UserTypeCdField;
            }
            set {
                this.UserTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                this.UserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public System.DateTime LastActiveDtTm {
            get {
                return this.LastActiveDtTmField;
            }
            set {
                this.LastActiveDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public System.DateTime LastInactiveDtTm {
            get {
                return this.LastInactiveDtTmField;
            }
            set {
                this.LastInactiveDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public StaffSkillList StaffSkillList {
            get {
                return this.StaffSkillListField;
            }
            set {
                this.StaffSkillListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public bool UnAssignLicenseFlg {
            get {
                return this.UnAssignLicenseFlgField;
            }
            set {
                this.UnAssignLicenseFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public bool IsUserIDModifiedFlg {
            get {
                return this.IsUserIDModifiedFlgField;
            }
            set {
                this.IsUserIDModifiedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public bool SendEmailFlg {
            get {
                return this.SendEmailFlgField;
            }
            set {
                this.SendEmailFlgField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public ADIDetails ADIDetails
        {
            get
            {
                return this.ADIDetailsField;
            }
            set
            {
                this.ADIDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstantMessenger", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/InstantMessenger")]
    public class InstantMessenger : EntityObject {
        private bool StatusField;
        
        private string ScreenNameField;
        
        private FirmInstantMessengerType InstantMessengerTypeField;
        
        private FirmInstantMessengerProvider InstantMessengerProviderField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ScreenName {
            get {
                return this.ScreenNameField;
            }
            set {
                this.ScreenNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmInstantMessengerType InstantMessengerType {
            get {
                return this.InstantMessengerTypeField;
            }
            set {
                this.InstantMessengerTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public FirmInstantMessengerProvider InstantMessengerProvider {
            get {
                return this.InstantMessengerProviderField;
            }
            set {
                this.InstantMessengerProviderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmInstantMessengerType")]
    public class FirmInstantMessengerType : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Email", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/06/Email")]
    public class Email : EntityObject {
        
        private string EmailAddressField;
        
        private FirmEmailType EmailTypeField;
        
        private bool StatusField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FirmEmailType EmailType {
            get {
                return this.EmailTypeField;
            }
            set {
                this.EmailTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmEmailType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmEmailType")]
    public class FirmEmailType : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffSkill", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/17/StaffSkill")]
    public class StaffSkill : EntityObject {
        
        private byte DisplaySeqNoField;
        
        private System.Guid AreaOfExpertiseGuidField;
        
        private System.Guid AreaOfExpertiseLevelGuidField;
        
        private string areaOfExpertise;
        
        private string areaOfExpertiseLevel;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid AreaOfExpertiseGuid {
            get {
                return this.AreaOfExpertiseGuidField;
            }
            set {
                this.AreaOfExpertiseGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid AreaOfExpertiseLevelGuid {
            get {
                return this.AreaOfExpertiseLevelGuidField;
            }
            set {
                this.AreaOfExpertiseLevelGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
        public string AreaOfExpertise {
            get {
                return this.areaOfExpertise;
            }
            set {
                this.areaOfExpertise = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=4)]
        public string AreaOfExpertiseLevel {
            get {
                return this.areaOfExpertiseLevel;
            }
            set {
                this.areaOfExpertiseLevel = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamStaff")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    public class TeamStaff : SimpleStaffBase {
        private bool ExcludeField;
        
        private bool IncludeField;
        
        private bool MeetCriteriaField;
        
        private System.Guid StaffGuidField;
        
        private bool StatusField;
        
        private bool IsOrganizationalField;
        
        private StaffTeamList StaffTeamListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Exclude {
            get {
                return this.ExcludeField;
            }
            set {
                this.ExcludeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Include {
            get {
                return this.IncludeField;
            }
            set {
                this.IncludeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MeetCriteria {
            get {
                return this.MeetCriteriaField;
            }
            set {
                this.MeetCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsOrganizational {
            get {
                return this.IsOrganizationalField;
            }
            set {
                this.IsOrganizationalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public StaffTeamList StaffTeamList {
            get {
                return this.StaffTeamListField;
            }
            set {
                this.StaffTeamListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMemberRoleDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/20/TeamMemberRoleDetail")]
    public class TeamMemberRoleDetail : TeamStaff {
        private string StaffTeamRoleLastUpdatedByField;
        
        private System.DateTime StaffTeamRoleLastUpdatedDtTmField;
        
        private string StaffTeamLastUpdatedByField;
        
        private System.DateTime StaffTeamLastUpdatedDtTmField;
        
        private System.Guid StaffRoleGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StaffTeamRoleLastUpdatedBy {
            get {
                return this.StaffTeamRoleLastUpdatedByField;
            }
            set {
                this.StaffTeamRoleLastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StaffTeamRoleLastUpdatedDtTm {
            get {
                return this.StaffTeamRoleLastUpdatedDtTmField;
            }
            set {
                this.StaffTeamRoleLastUpdatedDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string StaffTeamLastUpdatedBy {
            get {
                return this.StaffTeamLastUpdatedByField;
            }
            set {
                this.StaffTeamLastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime StaffTeamLastUpdatedDtTm {
            get {
                return this.StaffTeamLastUpdatedDtTmField;
            }
            set {
                this.StaffTeamLastUpdatedDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid StaffRoleGuid {
            get {
                return this.StaffRoleGuidField;
            }
            set {
                this.StaffRoleGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAreaOfExpertiseLevel", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/18/FirmAreaOfExpertiseLevel")]
    public class FirmAreaOfExpertiseLevel : EntityObject {
        
        private string DescriptionField;
        
        private long DisplaySeqNoField;
        
        private string NameField;
        
        private System.Guid FirmGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }
}
