#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    /// <summary>
    /// There are no comments for MultipleStaffBase complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleStaffBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/03/MultipleStaffBase")]
    public class MultipleStaffBase : EntityObject {
        
        private StaffIdentityList StaffIdentitiesField;
        
        private System.Guid FirmGuidField;
        
        private string LanguageField;
        
        private System.Nullable<System.Guid> ReportingManagerStaffGuidField;
        
        private System.Nullable<System.Guid> FirmDepartmentGuidField;
        
        private System.Guid HomeOfficeGuidField;
        
        private string HireTypeField;
        
        private string SalaryTypeField;
        
        private System.Nullable<System.Guid> FirmPositionGuidField;
        
        private System.Guid BusinessUnitGUIDField;
        
        private System.Nullable<System.Guid> TeamGUIDField;
        
        private System.Nullable<System.DateTime> HireDateField;
        
        private System.Nullable<System.DateTime> ReviewDateField;
        
        private System.Nullable<decimal> HireSalaryField;
        
        private System.Nullable<decimal> CurrentSalaryField;
        
        private bool DeleteExistingSkillsFlagField;
        
        private StaffSkillList StaffSkillListField;
        
        /// <summary>
        /// There are no comments for StaffIdentities.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public StaffIdentityList StaffIdentities {
            get {
                return this.StaffIdentitiesField;
            }
            set {
                this.StaffIdentitiesField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Language.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ReportingManagerStaffGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Nullable<System.Guid> ReportingManagerStaffGuid {
            get {
                return this.ReportingManagerStaffGuidField;
            }
            set {
                this.ReportingManagerStaffGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmDepartmentGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Nullable<System.Guid> FirmDepartmentGuid {
            get {
                return this.FirmDepartmentGuidField;
            }
            set {
                this.FirmDepartmentGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for HomeOfficeGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid HomeOfficeGuid {
            get {
                return this.HomeOfficeGuidField;
            }
            set {
                this.HomeOfficeGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for HireType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string HireType {
            get {
                return this.HireTypeField;
            }
            set {
                this.HireTypeField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for SalaryType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string SalaryType {
            get {
                return this.SalaryTypeField;
            }
            set {
                this.SalaryTypeField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmPositionGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Nullable<System.Guid> FirmPositionGuid {
            get {
                return this.FirmPositionGuidField;
            }
            set {
                this.FirmPositionGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for BusinessUnitGUID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for TeamGUID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Nullable<System.Guid> TeamGUID {
            get {
                return this.TeamGUIDField;
            }
            set {
                this.TeamGUIDField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for HireDate.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Nullable<System.DateTime> HireDate {
            get {
                return this.HireDateField;
            }
            set {
                this.HireDateField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ReviewDate.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Nullable<System.DateTime> ReviewDate {
            get {
                return this.ReviewDateField;
            }
            set {
                this.ReviewDateField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for HireSalary.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public System.Nullable<decimal> HireSalary {
            get {
                return this.HireSalaryField;
            }
            set {
                this.HireSalaryField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for CurrentSalary.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.Nullable<decimal> CurrentSalary {
            get {
                return this.CurrentSalaryField;
            }
            set {
                this.CurrentSalaryField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DeleteExistingSkillsFlag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public bool DeleteExistingSkillsFlag {
            get {
                return this.DeleteExistingSkillsFlagField;
            }
            set {
                this.DeleteExistingSkillsFlagField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffSkillList.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public StaffSkillList StaffSkillList {
            get {
                return this.StaffSkillListField;
            }
            set {
                this.StaffSkillListField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for StaffTeamRoles complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffTeamRoles", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/18/StaffTeamRoles")]
    public class StaffTeamRoles : EntityObject {
        
        private System.Guid StaffGuidField;
        
        private TeamRoleList TeamRolesListField;
        
        private System.Guid RoleGuidField;
        
        private System.Guid TeamGUIDField;
        
        private System.Guid FirmGuidField;
        
        /// <summary>
        /// There are no comments for StaffGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for TeamRolesList.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public TeamRoleList TeamRolesList {
            get {
                return this.TeamRolesListField;
            }
            set {
                this.TeamRolesListField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for RoleGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid RoleGuid {
            get {
                return this.RoleGuidField;
            }
            set {
                this.RoleGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for TeamGUID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid TeamGUID {
            get {
                return this.TeamGUIDField;
            }
            set {
                this.TeamGUIDField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for BasicBusinessUnit complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicBusinessUnit", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/08/05/BasicBusinessUnit")]
    public class BasicBusinessUnit : EntityObject {
        
        private System.Guid BusinessUnitGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private System.Guid OfficeGuidField;
        
        private bool DefaultFlgField;
        
        private long OfficeBusinessUnitIntIdField;
        
        /// <summary>
        /// There are no comments for BusinessUnitGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Description.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficeGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DefaultFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg {
            get {
                return this.DefaultFlgField;
            }
            set {
                this.DefaultFlgField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficeBusinessUnitIntId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public long OfficeBusinessUnitIntId {
            get {
                return this.OfficeBusinessUnitIntIdField;
            }
            set {
                this.OfficeBusinessUnitIntIdField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for AddressList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AddressList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Address")]
    public class AddressList : System.Collections.Generic.List<Address> {
    }
    
    /// <summary>
    /// There are no comments for PhoneList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PhoneList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Phone")]
    public class PhoneList : System.Collections.Generic.List<Phone> {
    }
    
    /// <summary>
    /// There are no comments for InstantMessengerList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="InstantMessengerList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="InstantMessenger")]
    public class InstantMessengerList : System.Collections.Generic.List<InstantMessenger> {
    }
    
    /// <summary>
    /// There are no comments for FirmPosition complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPosition", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPosition")]
    public class FirmPosition : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private System.Guid FirmGuidField;
        
        private long DisplaySeqNoField;
        
        /// <summary>
        /// There are no comments for Description.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DisplaySeqNo.
        /// </summary>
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
    
    /// <summary>
    /// There are no comments for FirmRegion complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmRegion", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/07/FirmRegion")]
    public class FirmRegion : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private System.Guid FirmGuidField;
        
        private bool DefaultFlgField;
        
        private long DisplaySeqNoField;
        
        /// <summary>
        /// There are no comments for Description.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DefaultFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool DefaultFlg {
            get {
                return this.DefaultFlgField;
            }
            set {
                this.DefaultFlgField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DisplaySeqNo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for StaffUserDetails complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffUserDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/05/StaffUserDetails")]
    public class StaffUserDetails : EntityObject {
        
        private System.Guid StaffGuidField;
        
        private bool IsUserFlgField;
        
        private bool EmailSentFlgField;
        
        private System.Guid HomeOfficeGuidField;
        
        private System.Guid BusinessUnitGuidField;
        
        private string StaffStatusCdField;
        
        private string StaffReportNameField;
        
        private string UserTypeCdField;
        
        /// <summary>
        /// There are no comments for StaffGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for IsUserFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool IsUserFlg {
            get {
                return this.IsUserFlgField;
            }
            set {
                this.IsUserFlgField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for EmailSentFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool EmailSentFlg {
            get {
                return this.EmailSentFlgField;
            }
            set {
                this.EmailSentFlgField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for HomeOfficeGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid HomeOfficeGuid {
            get {
                return this.HomeOfficeGuidField;
            }
            set {
                this.HomeOfficeGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for BusinessUnitGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffStatusCd.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string StaffStatusCd {
            get {
                return this.StaffStatusCdField;
            }
            set {
                this.StaffStatusCdField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffReportName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UserTypeCd.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string UserTypeCd {
            get {
                return this.UserTypeCdField;
            }
            set {
                this.UserTypeCdField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for BusinessUnitList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessUnit")]
    public class BusinessUnitList : System.Collections.Generic.List<BusinessUnit> {
    }
    
    /// <summary>
    /// There are no comments for OfficeBusinessUnitList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeBusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeBusinessUnit")]
    public class OfficeBusinessUnitList : System.Collections.Generic.List<OfficeBusinessUnit> {
    }
    
    /// <summary>
    /// There are no comments for FirmEntityObject complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmEntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/17/FirmEntityObject")]
    public class FirmEntityObject : EntityObject {
        
        private System.Guid FirmGuidField;
        
        /// <summary>
        /// There are no comments for FirmGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for ADIDetails complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ADIDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/ADIDetails")]
    public class ADIDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ADUserSidField;
        
        private System.DateTime ADLastUpdateDtTmField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ADUserSid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ADUserSid {
            get {
                return this.ADUserSidField;
            }
            set {
                this.ADUserSidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ADLastUpdateDtTm.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.DateTime ADLastUpdateDtTm {
            get {
                return this.ADLastUpdateDtTmField;
            }
            set {
                this.ADLastUpdateDtTmField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ADDeleteFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
        public bool ADDeleteFlg {
            get;
            set;
        }
    }
}

#pragma warning restore 1591
