namespace MELRILIX.Pfx.MDS.Service.FirmTeam {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Team")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamList : System.Collections.Generic.List<Team> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Team", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/20/Team")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffTeam))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Team : EntityObject {
        
        private string NameField;
        
        private string DescriptionField;
        
        private bool IsActiveField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid FirmDepartmentGuidField;
        
        private System.DateTime ActiveDtField;
        
        private System.DateTime InactiveDtField;
        
        private string ActiveStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                this.IsActiveField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid FirmDepartmentGuid {
            get {
                return this.FirmDepartmentGuidField;
            }
            set {
                this.FirmDepartmentGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime ActiveDt {
            get {
                return this.ActiveDtField;
            }
            set {
                this.ActiveDtField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime InactiveDt {
            get {
                return this.InactiveDtField;
            }
            set {
                this.InactiveDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ActiveStatus {
            get {
                return this.ActiveStatusField;
            }
            set {
                this.ActiveStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaResults))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleStaffBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaffRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoles))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Team))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMembershipCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamMembershipCriteria")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamMembershipCriteria : EntityObject {
        
        private bool RunCriteriaField;
        
        private TeamMembershipCriteriaDetailList TeamMembershipCriteriaDetailsField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid TeamGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool RunCriteria {
            get {
                return this.RunCriteriaField;
            }
            set {
                this.RunCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TeamMembershipCriteriaDetailList TeamMembershipCriteriaDetails {
            get {
                return this.TeamMembershipCriteriaDetailsField;
            }
            set {
                this.TeamMembershipCriteriaDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMembershipCriteriaDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamMembershipCriteriaDetail")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamMembershipCriteriaDetail : EntityObject {
        
        private string ComparisonOperatorTypeCodeField;
        
        private string ComparisonValueField;
        
        private byte CriteriaDetailSequenceNumberField;
        
        private bool HasLeftParenthesisField;
        
        private string LogicalOperatorTypeCodeField;
        
        private bool HasRightParenthesisField;
        
        private string OperandTypeCodeField;
        
        private System.Guid FirmClientStaffAssignmentGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ComparisonOperatorTypeCode {
            get {
                return this.ComparisonOperatorTypeCodeField;
            }
            set {
                this.ComparisonOperatorTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ComparisonValue {
            get {
                return this.ComparisonValueField;
            }
            set {
                this.ComparisonValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public byte CriteriaDetailSequenceNumber {
            get {
                return this.CriteriaDetailSequenceNumberField;
            }
            set {
                this.CriteriaDetailSequenceNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool HasLeftParenthesis {
            get {
                return this.HasLeftParenthesisField;
            }
            set {
                this.HasLeftParenthesisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LogicalOperatorTypeCode {
            get {
                return this.LogicalOperatorTypeCodeField;
            }
            set {
                this.LogicalOperatorTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool HasRightParenthesis {
            get {
                return this.HasRightParenthesisField;
            }
            set {
                this.HasRightParenthesisField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string OperandTypeCode {
            get {
                return this.OperandTypeCodeField;
            }
            set {
                this.OperandTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid FirmClientStaffAssignmentGuid {
            get {
                return this.FirmClientStaffAssignmentGuidField;
            }
            set {
                this.FirmClientStaffAssignmentGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMembershipCriteriaResults", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamMembershipCriteriaResults")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamMembershipCriteriaResults : EntityObject {
        
        private long TeamIntIdField;
        
        private System.Guid TeamGuidField;
        
        private long TeamMembershipCriteriaIntIdField;
        
        private TeamStaffList TeamStaffField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TeamIntId {
            get {
                return this.TeamIntIdField;
            }
            set {
                this.TeamIntIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long TeamMembershipCriteriaIntId {
            get {
                return this.TeamMembershipCriteriaIntIdField;
            }
            set {
                this.TeamMembershipCriteriaIntIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public TeamStaffList TeamStaff {
            get {
                return this.TeamStaffField;
            }
            set {
                this.TeamStaffField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleStaffBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/SimpleStaffBase")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/TeamStaff")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMemberRoleDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/20/TeamMemberRoleDetail")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamStaffRole", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/TeamStaffRole")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamStaffRole : EntityObject {
        
        private System.Guid TeamGuidField;
        
        private StaffRoleList StaffRoleListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public StaffRoleList StaffRoleList {
            get {
                return this.StaffRoleListField;
            }
            set {
                this.StaffRoleListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffRole", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/StaffRole")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class StaffRole : EntityObject {
        
        private System.Guid StaffGuidField;
        
        private System.Guid RoleGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid RoleGuid {
            get {
                return this.RoleGuidField;
            }
            set {
                this.RoleGuidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMemberRoles", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/20/TeamMemberRoles")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TeamMemberRoles : EntityObject {
        
        private System.Guid TeamGuidField;
        
        private System.Guid FirmGuidField;
        
        private TeamMemberRoleDetailList TeamMemberRoleDetailsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public TeamMemberRoleDetailList TeamMemberRoleDetails {
            get {
                return this.TeamMemberRoleDetailsField;
            }
            set {
                this.TeamMemberRoleDetailsField = value;
            }
        }
    }
}
