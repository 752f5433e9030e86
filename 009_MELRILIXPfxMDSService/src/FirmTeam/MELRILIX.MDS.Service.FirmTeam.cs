namespace MELRILIX.Pfx.MDS.Service.FirmTeam {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffTeam", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/20/StaffTeam")]
    public class StaffTeam : Team {
        
        private bool ExcludeField;
        
        private bool IncludeField;
        
        private bool MeetCriteriaField;
        
        private bool IsOrganizationalField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsOrganizational {
            get {
                return this.IsOrganizationalField;
            }
            set {
                this.IsOrganizationalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamMembershipCriteriaDetailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamMembershipCriteriaDetail")]
    public class TeamMembershipCriteriaDetailList : System.Collections.Generic.List<TeamMembershipCriteriaDetail> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamStaffList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamStaff")]
    public class TeamStaffList : System.Collections.Generic.List<TeamStaff> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffTeamList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffTeam")]
    public class StaffTeamList : System.Collections.Generic.List<StaffTeam> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffRoleList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffRole")]
    public class StaffRoleList : System.Collections.Generic.List<StaffRole> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamMemberRoleDetailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamMemberRoleDetail")]
    public class TeamMemberRoleDetailList : System.Collections.Generic.List<TeamMemberRoleDetail> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UniqueCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/UniqueCriteria")]
    public class UniqueCriteria : Criteria {
        
        private System.Guid GuidField;
        
        private long TimestampField;
        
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
        public long Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EntityObjectList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="EntityObject")]
    public class EntityObjectList : System.Collections.Generic.List<EntityObject> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaginationIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffSortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObjectList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaDetailList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedTeamStaffList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaffList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffTeamList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffRoleList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetailList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(guidList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaffAssignmentDetailsList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Team))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffTeam))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UniqueCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Criteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LoadStrategies))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedTeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaffAssignmentDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMembershipCriteriaResults))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SimpleStaffBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamStaffRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StaffRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoles))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamMemberRoleDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TeamProfileGRDetails))]
    public class PaginationIdentity : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long PageIndexField;
        
        private object SortColumnField;
        
        private bool SortOrderField;
        
        private long PageSizeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public object SortColumn {
            get {
                return this.SortColumnField;
            }
            set {
                this.SortColumnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                this.PageSizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AssignedTeamStaffList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AssignedTeamStaff")]
    public class AssignedTeamStaffList : System.Collections.Generic.List<AssignedTeamStaff> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="guidList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="guid")]
    public class guidList : System.Collections.Generic.List<System.Guid> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamStaffAssignmentDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamStaffAssignmentDetails")]
    public class TeamStaffAssignmentDetailsList : System.Collections.Generic.List<TeamStaffAssignmentDetails> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignedTeamStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/AssignedTeamStaff")]
    public class AssignedTeamStaff : TeamStaffAssignmentDetails {
        
        private bool MeetCriteriaField;
        
        private bool StatusField;
        
        private string FirstNameField;
        
        private string HireTypeField;
        
        private string LastNameField;
        
        private string MiddleNameField;
        
        private string StaffIdField;
        
        private string ReportNameField;
        
        private string HomeOfficeNameField;
        
        private string FirmDepartmentNameField;
        
        private string FirmPositionNameField;
        
        private string BusinessUnitNameField;
        
        private string HireTypeNameField;
        
        private byte[] TimestampField;
        
        private string StaffRoleNameField;
        
        private bool AssignedFlagField;
        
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
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string HireType {
            get {
                return this.HireTypeField;
            }
            set {
                this.HireTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string StaffId {
            get {
                return this.StaffIdField;
            }
            set {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                this.ReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string HomeOfficeName {
            get {
                return this.HomeOfficeNameField;
            }
            set {
                this.HomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string FirmDepartmentName {
            get {
                return this.FirmDepartmentNameField;
            }
            set {
                this.FirmDepartmentNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string FirmPositionName {
            get {
                return this.FirmPositionNameField;
            }
            set {
                this.FirmPositionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string HireTypeName {
            get {
                return this.HireTypeNameField;
            }
            set {
                this.HireTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public byte[] Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string StaffRoleName {
            get {
                return this.StaffRoleNameField;
            }
            set {
                this.StaffRoleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public bool AssignedFlag {
            get {
                return this.AssignedFlagField;
            }
            set {
                this.AssignedFlagField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamStaffAssignmentDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/08/30/TeamStaffAssignmentDetai" +
        "ls")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedTeamStaff))]
    public class TeamStaffAssignmentDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool ExcludeField;
        
        private bool IncludeField;
        
        private System.Guid StaffGuidField;
        
        private bool IsOrganizationalField;
        
        private System.Guid StaffRoleGuidField;
        
        private System.Guid TeamGuidField;
        
        private bool IsDeletedField;
        
        private bool IsNewField;
        
        private bool HasChangedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsOrganizational {
            get {
                return this.IsOrganizationalField;
            }
            set {
                this.IsOrganizationalField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamProfileGRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/10/06/TeamProfileGRDetails")]
    public class TeamProfileGRDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private TeamMembershipCriteria TeamMembershipCriteriaField;
        
        private AssignedTeamStaffList AssignedTeamStaffListField;
        
        private long RecordCountField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TeamMembershipCriteria TeamMembershipCriteria {
            get {
                return this.TeamMembershipCriteriaField;
            }
            set {
                this.TeamMembershipCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public AssignedTeamStaffList AssignedTeamStaffList {
            get {
                return this.AssignedTeamStaffListField;
            }
            set {
                this.AssignedTeamStaffListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long RecordCount {
            get {
                return this.RecordCountField;
            }
            set {
                this.RecordCountField = value;
            }
        }
    }
}
