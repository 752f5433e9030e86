#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    /// <summary>
    /// There are no comments for UserBasicDetails complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserBasicDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/15/UserBasicDetails")]
    public class UserBasicDetails : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string FirmBusinessNameField;
        
        private System.Guid StaffGuidField;
        
        private string StaffReportNameField;
        
        private System.Guid UserGuidField;
        
        private Email SystemEmailAddressField;
        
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
        
        /// <summary>
        /// There are no comments for FirmBusinessName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FirmBusinessName {
            get {
                return this.FirmBusinessNameField;
            }
            set {
                this.FirmBusinessNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffReportName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UserGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for SystemEmailAddress.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public Email SystemEmailAddress {
            get {
                return this.SystemEmailAddressField;
            }
            set {
                this.SystemEmailAddressField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for SearchUsers complex type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchUsers", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2012/06/22/SearchUsers")]
    public class SearchUsers : object {
        
        private string CurrentAccountUserNameField;
        
        private UserDetailsList UserDetailsListField;
        
        private string CurrentAccountUserIdField;
        
        /// <summary>
        /// There are no comments for CurrentAccountUserName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CurrentAccountUserName {
            get {
                return this.CurrentAccountUserNameField;
            }
            set {
                this.CurrentAccountUserNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UserDetailsList.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public UserDetailsList UserDetailsList {
            get {
                return this.UserDetailsListField;
            }
            set {
                this.UserDetailsListField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for CurrentAccountUserId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=3)]
        public string CurrentAccountUserId {
            get {
                return this.CurrentAccountUserIdField;
            }
            set {
                this.CurrentAccountUserIdField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for UserDetailsList element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="UserDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="UserDetails")]
    public class UserDetailsList : System.Collections.Generic.List<UserDetails> {
    }
    
    /// <summary>
    /// There are no comments for UserDetails complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2012/06/22/UserDetails")]
    public class UserDetails : object {
        
        private System.Guid UserGuidField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string StaffReportNameField;
        
        private string UserIdField;
        
        private string StaffIdField;
        
        /// <summary>
        /// There are no comments for UserGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirstName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for LastName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffReportName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UserId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                this.UserIdField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for StaffId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string StaffId {
            get {
                return this.StaffIdField;
            }
            set {
                this.StaffIdField = value;
            }
        }
    }
    
    /// <summary>
    /// There are no comments for FirmOffice complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmOffice", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/20/FirmOffice")]
    public class FirmOffice : EntityObject {
        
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
        
        /// <summary>
        /// There are no comments for EmailID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string EmailID {
            get {
                return this.EmailIDField;
            }
            set {
                this.EmailIDField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for BillingName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string BillingName {
            get {
                return this.BillingNameField;
            }
            set {
                this.BillingNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Status.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for WebPageURL.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficeAddress.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public BaseAddress OfficeAddress {
            get {
                return this.OfficeAddressField;
            }
            set {
                this.OfficeAddressField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficePhone.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public BasePhone OfficePhone {
            get {
                return this.OfficePhoneField;
            }
            set {
                this.OfficePhoneField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for IsPrimary.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmRegionGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid FirmRegionGuid {
            get {
                return this.FirmRegionGuidField;
            }
            set {
                this.FirmRegionGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmRegionName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string FirmRegionName {
            get {
                return this.FirmRegionNameField;
            }
            set {
                this.FirmRegionNameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for BusinessUnitList.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public BusinessUnitList BusinessUnitList {
            get {
                return this.BusinessUnitListField;
            }
            set {
                this.BusinessUnitListField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UILabelSettings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DisplaySeqNo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for EmailDisclosureNote.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string EmailDisclosureNote {
            get {
                return this.EmailDisclosureNoteField;
            }
            set {
                this.EmailDisclosureNoteField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for UseFirmNoteFlag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool UseFirmNoteFlag {
            get {
                return this.UseFirmNoteFlagField;
            }
            set {
                this.UseFirmNoteFlagField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for FirmEmailDisclosureNote.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string FirmEmailDisclosureNote {
            get {
                return this.FirmEmailDisclosureNoteField;
            }
            set {
                this.FirmEmailDisclosureNoteField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for SuccessFlag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for ExceptionMessages.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for IsSelectedForAssociation.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for EmailDisclosureNoteFormat.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string EmailDisclosureNoteFormat {
            get {
                return this.EmailDisclosureNoteFormatField;
            }
            set {
                this.EmailDisclosureNoteFormatField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for IsRegionModified.
        /// </summary>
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
}

#pragma warning restore 1591
