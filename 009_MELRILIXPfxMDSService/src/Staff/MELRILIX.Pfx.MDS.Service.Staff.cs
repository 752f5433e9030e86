namespace MELRILIX.Pfx.MDS.Service.Staff
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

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
    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeBusinessUnit", Namespace="http://schemas.example/ProSystemfx/MDS/2007/08/09/OfficeBusinessUnit")]
    public class OfficeBusinessUnit : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private System.Guid OfficeGuidField;

        private long OfficeBusinessUnitIntIDField;

        private string OfficeNameField;

        private bool IsSelectedForAssociationField;

        private System.Guid BusinessUnitGuidField;

        private string BusinessUnitNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long OfficeBusinessUnitIntID {
            get {
                return this.OfficeBusinessUnitIntIDField;
            }
            set {
                this.OfficeBusinessUnitIntIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string OfficeName {
            get {
                return this.OfficeNameField;
            }
            set {
                this.OfficeNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseAddress", Namespace="http://schemas.example/ProSystemfx/MDS/2007/07/19/BaseAddress")]
    public class BaseAddress : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private System.Guid MailingAddrTypeGuidField;

        private System.Guid PrimaryAddrTypeGuidField;

        private MELRILIX.Pfx.MDS.Service.Staff.AddressList AddressesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid MailingAddrTypeGuid {
            get {
                return this.MailingAddrTypeGuidField;
            }
            set {
                this.MailingAddrTypeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryAddrTypeGuid {
            get {
                return this.PrimaryAddrTypeGuidField;
            }
            set {
                this.PrimaryAddrTypeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public MELRILIX.Pfx.MDS.Service.Staff.AddressList Addresses {
            get {
                return this.AddressesField;
            }
            set {
                this.AddressesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnitSetUp", Namespace="http://schemas.example/ProSystemfx/MDS/2007/08/09/BusinessUnitSetUp")]
    public class BusinessUnitSetUp : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private System.Guid FirmGuidField;

        private MELRILIX.Pfx.MDS.Service.Staff.BusinessUnitList BusinessUnitListField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public MELRILIX.Pfx.MDS.Service.Staff.BusinessUnitList BusinessUnitList {
            get {
                return this.BusinessUnitListField;
            }
            set {
                this.BusinessUnitListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnit", Namespace="http://schemas.example/ProSystemfx/MDS/2007/08/09/BusinessUnit")]
    public class BusinessUnit : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private System.Guid BusinessUnitGUIDField;

        private string NameField;

        private string DescriptionField;

        private MELRILIX.Pfx.MDS.Service.Staff.OfficeBusinessUnitList OfficeBusinessUnitListField;

        private bool DefaultFlgField;

        private byte DisplaySeqNoField;

        private string EmailDisclosureNoteField;

        private bool UseFirmNoteFlagField;

        private string FirmEmailDisclosureNoteField;

        private bool IsSelectedForAssociationField;

        private string EmailDisclosureNoteFormatField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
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
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Staff.OfficeBusinessUnitList OfficeBusinessUnitList {
            get {
                return this.OfficeBusinessUnitListField;
            }
            set {
                this.OfficeBusinessUnitListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg {
            get {
                return this.DefaultFlgField;
            }
            set {
                this.DefaultFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string EmailDisclosureNote {
            get {
                return this.EmailDisclosureNoteField;
            }
            set {
                this.EmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool UseFirmNoteFlag {
            get {
                return this.UseFirmNoteFlagField;
            }
            set {
                this.UseFirmNoteFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string FirmEmailDisclosureNote {
            get {
                return this.FirmEmailDisclosureNoteField;
            }
            set {
                this.FirmEmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string EmailDisclosureNoteFormat {
            get {
                return this.EmailDisclosureNoteFormatField;
            }
            set {
                this.EmailDisclosureNoteFormatField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAreaOfExpertise", Namespace="http://schemas.example/ProSystemfx/MDS/2007/06/15/FirmAreaOfExpertise")]
    public class FirmAreaOfExpertise : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmConfiguration", Namespace="http://schemas.example/ProSystemfx/MDS/2008/06/05/FirmConfiguration")]
    public class FirmConfiguration : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private string BusinessNameField;

        private System.Guid FirmGuidField;

        private System.Guid BusinessUnitGuidField;

        private System.Guid OfficeGuidField;

        private System.Guid UserGuidField;

        private bool IsFirmConfiguredFlgField;

        private bool IsOfficeConfiguredFlgField;

        private bool IsDefaultAdminStaffConfiguredFlgField;

        private bool IsBusinessUnitConfiguredFlgField;

        private string IsSetUpWizardConfiguredFlgField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string BusinessName {
            get {
                return this.BusinessNameField;
            }
            set {
                this.BusinessNameField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool IsFirmConfiguredFlg {
            get {
                return this.IsFirmConfiguredFlgField;
            }
            set {
                this.IsFirmConfiguredFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool IsOfficeConfiguredFlg {
            get {
                return this.IsOfficeConfiguredFlgField;
            }
            set {
                this.IsOfficeConfiguredFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool IsDefaultAdminStaffConfiguredFlg {
            get {
                return this.IsDefaultAdminStaffConfiguredFlgField;
            }
            set {
                this.IsDefaultAdminStaffConfiguredFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool IsBusinessUnitConfiguredFlg {
            get {
                return this.IsBusinessUnitConfiguredFlgField;
            }
            set {
                this.IsBusinessUnitConfiguredFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string IsSetUpWizardConfiguredFlg {
            get {
                return this.IsSetUpWizardConfiguredFlgField;
            }
            set {
                this.IsSetUpWizardConfiguredFlgField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDepartment", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/20/FirmDepartment")]
    public class FirmDepartment : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private string DescriptionField;

        private string NameField;

        private System.Guid FirmGuidField;

        private long DisplaySeqNoField;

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
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.example/ProSystemfx/MDS/2007/07/19/BasePhone")]
    public class BasePhone : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private System.Guid PrimaryPhoneTypeGuidField;

        private MELRILIX.Pfx.MDS.Service.Staff.PhoneList PhoneListField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryPhoneTypeGuid {
            get {
                return this.PrimaryPhoneTypeGuidField;
            }
            set {
                this.PrimaryPhoneTypeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public MELRILIX.Pfx.MDS.Service.Staff.PhoneList PhoneList {
            get {
                return this.PhoneListField;
            }
            set {
                this.PhoneListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Team", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/20/Team")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeam))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeam))]
    public class Team : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffTeam", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/20/StaffTeam")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeam))]
    public class StaffTeam : MELRILIX.Pfx.MDS.Service.Staff.Team {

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
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffTeamAssignmentCriteriaDetail", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/14/StaffTeamAssignmentCriteri" +
        "aDetail")]
    public class StaffTeamAssignmentCriteriaDetail : MELRILIX.Pfx.MDS.Service.Staff.StaffTeam {

        private string StaffTeamLastUpdatedByField;

        private System.DateTime StaffTeamLastUpdatedDateTimeField;

        private string TeamCriteriaLastUpdatedByField;

        private System.DateTime TeamCriteriaLastUpdatedDateTimeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StaffTeamLastUpdatedBy {
            get {
                return this.StaffTeamLastUpdatedByField;
            }
            set {
                this.StaffTeamLastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StaffTeamLastUpdatedDateTime {
            get {
                return this.StaffTeamLastUpdatedDateTimeField;
            }
            set {
                this.StaffTeamLastUpdatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TeamCriteriaLastUpdatedBy {
            get {
                return this.TeamCriteriaLastUpdatedByField;
            }
            set {
                this.TeamCriteriaLastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TeamCriteriaLastUpdatedDateTime {
            get {
                return this.TeamCriteriaLastUpdatedDateTimeField;
            }
            set {
                this.TeamCriteriaLastUpdatedDateTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffAssignedTeam", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/17/StaffAssignedTeam")]
    public class StaffAssignedTeam : MELRILIX.Pfx.MDS.Service.Staff.StaffTeam {

        private System.Guid RoleGuidField;

        private string RoleNameField;

        private string BasisOfAssignmentField;

        private string StaffTeamLastUpdatedByField;

        private System.DateTime StaffTeamLastUpdatedDateTimeField;

        private string TeamCriteriaLastUpdatedByField;

        private System.DateTime TeamCriteriaLastUpdatedDateTimeField;

        private string StaffTeamRoleLastUpdatedByField;

        private System.DateTime StaffTeamRoleLastUpdatedDateTimeField;

        private System.Guid TeamGuidField;

        private string TeamNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid RoleGuid {
            get {
                return this.RoleGuidField;
            }
            set {
                this.RoleGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RoleName {
            get {
                return this.RoleNameField;
            }
            set {
                this.RoleNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string BasisOfAssignment {
            get {
                return this.BasisOfAssignmentField;
            }
            set {
                this.BasisOfAssignmentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string StaffTeamLastUpdatedBy {
            get {
                return this.StaffTeamLastUpdatedByField;
            }
            set {
                this.StaffTeamLastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime StaffTeamLastUpdatedDateTime {
            get {
                return this.StaffTeamLastUpdatedDateTimeField;
            }
            set {
                this.StaffTeamLastUpdatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string TeamCriteriaLastUpdatedBy {
            get {
                return this.TeamCriteriaLastUpdatedByField;
            }
            set {
                this.TeamCriteriaLastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime TeamCriteriaLastUpdatedDateTime {
            get {
                return this.TeamCriteriaLastUpdatedDateTimeField;
            }
            set {
                this.TeamCriteriaLastUpdatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string StaffTeamRoleLastUpdatedBy {
            get {
                return this.StaffTeamRoleLastUpdatedByField;
            }
            set {
                this.StaffTeamRoleLastUpdatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.DateTime StaffTeamRoleLastUpdatedDateTime {
            get {
                return this.StaffTeamRoleLastUpdatedDateTimeField;
            }
            set {
                this.StaffTeamRoleLastUpdatedDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid TeamGuid {
            get {
                return this.TeamGuidField;
            }
            set {
                this.TeamGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string TeamName {
            get {
                return this.TeamNameField;
            }
            set {
                this.TeamNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.example/ProSystemfx/MDS/2007/06/05/User")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin))]
    public class User : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {

        private string UserIDField;

        private bool UserLoginEnabledFlgField;

        private string UserTypeCdField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                this.UserIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool UserLoginEnabledFlg {
            get {
                return this.UserLoginEnabledFlgField;
            }
            set {
                this.UserLoginEnabledFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserTypeCd {
            get {
                return this.UserTypeCdField;
            }
            set {
                this.UserTypeCdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DefaultAdmin", Namespace="http://schemas.example/ProSystemfx/MDS/2008/06/05/DefaultAdmin")]
    public class DefaultAdmin : MELRILIX.Pfx.MDS.Service.Staff.User {

        private System.Guid FirmGuidField;

        private System.Guid StaffGuidField;

        private System.Guid StaffEmailGuidField;

        private System.Guid UserGuidField;

        private string SystemEmailField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffEmailGuid {
            get {
                return this.StaffEmailGuidField;
            }
            set {
                this.StaffEmailGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string SystemEmail {
            get {
                return this.SystemEmailField;
            }
            set {
                this.SystemEmailField = value;
            }
        }
    }
}
