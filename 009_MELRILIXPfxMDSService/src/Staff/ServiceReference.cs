namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoricalDataForOfficeAndBU", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/02/05/HistoricalDataForOfficeAndBU")]
    public partial class HistoricalDataForOfficeAndBU : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private System.Guid FirmGuidField;
        
        private System.Guid ClientGuidField;
        
        private System.Guid StaffGuidField;
        
        private System.Guid OldOfficeGuidField;
        
        private System.Guid NewOfficeGuidField;
        
        private System.Guid OldBusinessUnitGuidField;
        
        private System.Guid NewBusinessUnitGuidField;
        
        private System.Guid OldPositionGuidField;
        
        private System.Guid NewPositionGuidField;
        
        private string OldHomeOfficeNameField;
        
        private string OldPositionNameField;
        
        private string NewHomeOfficeNameField;
        
        private string NewPositionNameField;
        
        private string OldBusinessUnitNameField;
        
        private string NewBusinessUnitNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid OldOfficeGuid {
            get {
                return this.OldOfficeGuidField;
            }
            set {
                this.OldOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid NewOfficeGuid {
            get {
                return this.NewOfficeGuidField;
            }
            set {
                this.NewOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid OldBusinessUnitGuid {
            get {
                return this.OldBusinessUnitGuidField;
            }
            set {
                this.OldBusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.Guid NewBusinessUnitGuid {
            get {
                return this.NewBusinessUnitGuidField;
            }
            set {
                this.NewBusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid OldPositionGuid {
            get {
                return this.OldPositionGuidField;
            }
            set {
                this.OldPositionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid NewPositionGuid {
            get {
                return this.NewPositionGuidField;
            }
            set {
                this.NewPositionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string OldHomeOfficeName {
            get {
                return this.OldHomeOfficeNameField;
            }
            set {
                this.OldHomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string OldPositionName {
            get {
                return this.OldPositionNameField;
            }
            set {
                this.OldPositionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string NewHomeOfficeName {
            get {
                return this.NewHomeOfficeNameField;
            }
            set {
                this.NewHomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string NewPositionName {
            get {
                return this.NewPositionNameField;
            }
            set {
                this.NewPositionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string OldBusinessUnitName {
            get {
                return this.OldBusinessUnitNameField;
            }
            set {
                this.OldBusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string NewBusinessUnitName {
            get {
                return this.NewBusinessUnitNameField;
            }
            set {
                this.NewBusinessUnitNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmDefaultSetup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Note))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffNote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.ResetStaffPassword))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Phone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmInstantMessengerProvider))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Address))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmAddressType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.OfficeBusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.BaseAddress))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.BusinessUnitSetUp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.BusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmAreaOfExpertise))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmDepartment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.BasePhone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Team))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeam))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamAssignmentCriteriaDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffAssignedTeam))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.User))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.DefaultAdmin))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Staff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.InstantMessenger))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmInstantMessengerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.Email))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmEmailType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffSkill))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.TeamStaff))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.TeamMemberRoleDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmAreaOfExpertiseLevel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.MultipleStaffBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffTeamRoles))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.BasicBusinessUnit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmPosition))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmRegion))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffUserDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmEntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.UserBasicDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.FirmOffice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.HistoricalDataForOfficeAndBU))]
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
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDefaultSetup", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/10/FirmDefaultSetup")]
    public partial class FirmDefaultSetup : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private System.Guid FirmGuidField;
        
        private bool UseClientSubIDFlgField;
        
        private string DefaultClientSubIDField;
        
        private string PhoneMaskFormatCdField;
        
        private string PhoneMaskFormatNameField;
        
        private string PhoneExtMaskFormatCdField;
        
        private string PhoneExtMaskFormatNameField;
        
        private string ReportNameFormatCdField;
        
        private string ReportNameFormatNameField;
        
        private string SortNameFormatCdField;
        
        private string SortNameFormatNameField;
        
        private bool ScionAccessFlgField;
        
        private bool ArmAccessFlgField;
        
        private string PrimaryLanguageCdField;
        
        private System.Guid SystemEmailGuidField;
        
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
        public bool UseClientSubIDFlg {
            get {
                return this.UseClientSubIDFlgField;
            }
            set {
                this.UseClientSubIDFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string DefaultClientSubID {
            get {
                return this.DefaultClientSubIDField;
            }
            set {
                this.DefaultClientSubIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PhoneMaskFormatCd {
            get {
                return this.PhoneMaskFormatCdField;
            }
            set {
                this.PhoneMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string PhoneMaskFormatName {
            get {
                return this.PhoneMaskFormatNameField;
            }
            set {
                this.PhoneMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PhoneExtMaskFormatCd {
            get {
                return this.PhoneExtMaskFormatCdField;
            }
            set {
                this.PhoneExtMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string PhoneExtMaskFormatName {
            get {
                return this.PhoneExtMaskFormatNameField;
            }
            set {
                this.PhoneExtMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ReportNameFormatCd {
            get {
                return this.ReportNameFormatCdField;
            }
            set {
                this.ReportNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ReportNameFormatName {
            get {
                return this.ReportNameFormatNameField;
            }
            set {
                this.ReportNameFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string SortNameFormatCd {
            get {
                return this.SortNameFormatCdField;
            }
            set {
                this.SortNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string SortNameFormatName {
            get {
                return this.SortNameFormatNameField;
            }
            set {
                this.SortNameFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool ScionAccessFlg {
            get {
                return this.ScionAccessFlgField;
            }
            set {
                this.ScionAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool ArmAccessFlg {
            get {
                return this.ArmAccessFlgField;
            }
            set {
                this.ArmAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string PrimaryLanguageCd {
            get {
                return this.PrimaryLanguageCdField;
            }
            set {
                this.PrimaryLanguageCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.Guid SystemEmailGuid {
            get {
                return this.SystemEmailGuidField;
            }
            set {
                this.SystemEmailGuidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Note", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/03/Note")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Staff.StaffNote))]
    public partial class Note : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private string NoteTextField;
        
        private bool StatusField;
        
        private string NoteSubjectField;
        
        private System.DateTime NoteDateTimeField;
        
        private bool PrivateFlagField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NoteText {
            get {
                return this.NoteTextField;
            }
            set {
                this.NoteTextField = value;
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
        public string NoteSubject {
            get {
                return this.NoteSubjectField;
            }
            set {
                this.NoteSubjectField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime NoteDateTime {
            get {
                return this.NoteDateTimeField;
            }
            set {
                this.NoteDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool PrivateFlag {
            get {
                return this.PrivateFlagField;
            }
            set {
                this.PrivateFlagField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/03/StaffNote")]
    public partial class StaffNote : MELRILIX.Pfx.MDS.Service.Staff.Note {
        
        private System.Guid StaffGuidField;
        
        private string ReportNameField;
        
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
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                this.ReportNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResetStaffPassword", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/03/10/ResetStaffPassword")]
    public partial class ResetStaffPassword : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private System.Guid InitiatingUserGuidField;
        
        private System.Guid CaseStaffGuidField;
        
        private System.Guid InitiatingUserStaffGuidField;
        
        private string InitiatingUserIDField;
        
        private string InitiatingUserReportNameField;
        
        private System.Guid CaseStaffUserGuidField;
        
        private string CaseStaffUserIDField;
        
        private string AccountNoField;
        
        private string TempPasswordField;
        
        private string CaseStaffReportNameField;
        
        private string InitiatingUserNotificationTextField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid InitiatingUserGuid {
            get {
                return this.InitiatingUserGuidField;
            }
            set {
                this.InitiatingUserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid CaseStaffGuid {
            get {
                return this.CaseStaffGuidField;
            }
            set {
                this.CaseStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid InitiatingUserStaffGuid {
            get {
                return this.InitiatingUserStaffGuidField;
            }
            set {
                this.InitiatingUserStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string InitiatingUserID {
            get {
                return this.InitiatingUserIDField;
            }
            set {
                this.InitiatingUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string InitiatingUserReportName {
            get {
                return this.InitiatingUserReportNameField;
            }
            set {
                this.InitiatingUserReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Guid CaseStaffUserGuid {
            get {
                return this.CaseStaffUserGuidField;
            }
            set {
                this.CaseStaffUserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string CaseStaffUserID {
            get {
                return this.CaseStaffUserIDField;
            }
            set {
                this.CaseStaffUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string AccountNo {
            get {
                return this.AccountNoField;
            }
            set {
                this.AccountNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string TempPassword {
            get {
                return this.TempPasswordField;
            }
            set {
                this.TempPasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string CaseStaffReportName {
            get {
                return this.CaseStaffReportNameField;
            }
            set {
                this.CaseStaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string InitiatingUserNotificationText {
            get {
                return this.InitiatingUserNotificationTextField;
            }
            set {
                this.InitiatingUserNotificationTextField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Phone")]
    public partial class Phone : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private string NumberField;
        
        private string ExtensionField;
        
        private MELRILIX.Pfx.MDS.Service.Staff.FirmPhoneType PhoneTypeField;
        
        private string CountryCodeField;
        
        private bool IsSIPNumberField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Staff.FirmPhoneType PhoneType {
            get {
                return this.PhoneTypeField;
            }
            set {
                this.PhoneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                this.CountryCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool IsSIPNumber {
            get {
                return this.IsSIPNumberField;
            }
            set {
                this.IsSIPNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public partial class FirmPhoneType : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerProvider", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/FirmInstantMessengerProvider")]
    public partial class FirmInstantMessengerProvider : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private string DescriptionField;
        
        private byte DisplaySeqNoField;
        
        private string NameField;
        
        private bool IsDefaultField;
        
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
        public byte DisplaySeqNo {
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
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                this.IsDefaultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Address")]
    public partial class Address : MELRILIX.Pfx.MDS.Service.Staff.EntityObject {
        
        private string AddressLine1Field;
        
        private string AddressLine2Field;
        
        private string AddressLine3Field;
        
        private string CityField;
        
        private string CountryField;
        
        private string PostalCodeField;
        
        private string StateOrRegionField;
        
        private MELRILIX.Pfx.MDS.Service.Staff.FirmAddressType AddressTypeField;
        
        private bool IsMailingAddressField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        private string StateCodeField;
        
        private string AptOrSuiteNoField;
        
        private string CountryNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AddressLine1 {
            get {
                return this.AddressLine1Field;
            }
            set {
                this.AddressLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine2 {
            get {
                return this.AddressLine2Field;
            }
            set {
                this.AddressLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine3 {
            get {
                return this.AddressLine3Field;
            }
            set {
                this.AddressLine3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StateOrRegion {
            get {
                return this.StateOrRegionField;
            }
            set {
                this.StateOrRegionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public MELRILIX.Pfx.MDS.Service.Staff.FirmAddressType AddressType {
            get {
                return this.AddressTypeField;
            }
            set {
                this.AddressTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsMailingAddress {
            get {
                return this.IsMailingAddressField;
            }
            set {
                this.IsMailingAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string StateCode {
            get {
                return this.StateCodeField;
            }
            set {
                this.StateCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string AptOrSuiteNo {
            get {
                return this.AptOrSuiteNoField;
            }
            set {
                this.AptOrSuiteNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                this.CountryNameField = value;
            }
        }
    }
}
