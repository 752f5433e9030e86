namespace MELRILIX.Pfx.MDS.Service.Staff {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/QueryCriteria")]
    public class QueryCriteria : Criteria {
        
        private System.Guid FirmGuidField;
        
        private long TimestampField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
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
    [System.Runtime.Serialization.DataContractAttribute(Name="StateProvinceForReferenceDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/25/StateProvinceForReferenceD" +
        "etails")]
    public class StateProvinceForReferenceDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string StateProvinceCodeField;
        
        private string CountryCodeField;
        
        private string LongNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StateProvinceCode {
            get {
                return this.StateProvinceCodeField;
            }
            set {
                this.StateProvinceCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                this.CountryCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string LongName {
            get {
                return this.LongNameField;
            }
            set {
                this.LongNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffProfileGRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/06/StaffProfileGRDetails")]
    public class StaffProfileGRDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private LookUpEntityList FirmDepartmentListField;
        
        private LookUpEntityList FirmOfficeListField;
        
        private LookUpEntityList TeamListField;
        
        private LookUpEntityList FirmPositionListField;
        
        private LuEntityForReferenceDetailsList LanguageListField;
        
        private LuEntityForReferenceDetailsList StaffStatusListField;
        
        private LuEntityForReferenceDetailsList HonorificListField;
        
        private LuEntityForReferenceDetailsList SuffixListField;
        
        private LookUpEntityList ClientAssociateListField;
        
        private LookUpEntityList ClientListField;
        
        private FirmDefaultSetup FirmDefaultSetupDetailField;
        
        private LuEntityForReferenceDetailsList StaffCustomFieldUICategoryListField;
        
        private System.Guid PrimaryOfficeGuidField;
        
        private SystemEmailTypeDetails SystemEmailTypeDetailsField;
        
        private LookUpEntityList FirmBusinessUnitListField;
        
        private SimpleStaffBaseList SimpleStaffBaseListField;
        
        private System.Guid DefaultBusinessUnitGuidField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LookUpEntityList FirmDepartmentList {
            get {
                return this.FirmDepartmentListField;
            }
            set {
                this.FirmDepartmentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LookUpEntityList FirmOfficeList {
            get {
                return this.FirmOfficeListField;
            }
            set {
                this.FirmOfficeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LookUpEntityList TeamList {
            get {
                return this.TeamListField;
            }
            set {
                this.TeamListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public LookUpEntityList FirmPositionList {
            get {
                return this.FirmPositionListField;
            }
            set {
                this.FirmPositionListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public LuEntityForReferenceDetailsList LanguageList {
            get {
                return this.LanguageListField;
            }
            set {
                this.LanguageListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public LuEntityForReferenceDetailsList StaffStatusList {
            get {
                return this.StaffStatusListField;
            }
            set {
                this.StaffStatusListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public LuEntityForReferenceDetailsList HonorificList {
            get {
                return this.HonorificListField;
            }
            set {
                this.HonorificListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public LuEntityForReferenceDetailsList SuffixList {
            get {
                return this.SuffixListField;
            }
            set {
                this.SuffixListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public LookUpEntityList ClientAssociateList {
            get {
                return this.ClientAssociateListField;
            }
            set {
                this.ClientAssociateListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public LookUpEntityList ClientList {
            get {
                return this.ClientListField;
            }
            set {
                this.ClientListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public FirmDefaultSetup FirmDefaultSetupDetail {
            get {
                return this.FirmDefaultSetupDetailField;
            }
            set {
                this.FirmDefaultSetupDetailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public LuEntityForReferenceDetailsList StaffCustomFieldUICategoryList {
            get {
                return this.StaffCustomFieldUICategoryListField;
            }
            set {
                this.StaffCustomFieldUICategoryListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Guid PrimaryOfficeGuid {
            get {
                return this.PrimaryOfficeGuidField;
            }
            set {
                this.PrimaryOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public SystemEmailTypeDetails SystemEmailTypeDetails {
            get {
                return this.SystemEmailTypeDetailsField;
            }
            set {
                this.SystemEmailTypeDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public LookUpEntityList FirmBusinessUnitList {
            get {
                return this.FirmBusinessUnitListField;
            }
            set {
                this.FirmBusinessUnitListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public SimpleStaffBaseList SimpleStaffBaseList {
            get {
                return this.SimpleStaffBaseListField;
            }
            set {
                this.SimpleStaffBaseListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public System.Guid DefaultBusinessUnitGuid {
            get {
                return this.DefaultBusinessUnitGuidField;
            }
            set {
                this.DefaultBusinessUnitGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SystemEmailTypeDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/07/28/SystemEmailTypeDetails")]
    public class SystemEmailTypeDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DescriptionField;
        
        private System.Guid FirmEmailTypeGuidField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public System.Guid FirmEmailTypeGuid {
            get {
                return this.FirmEmailTypeGuidField;
            }
            set {
                this.FirmEmailTypeGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LookUpEntityList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="LookUpEntity")]
    public class LookUpEntityList : System.Collections.Generic.List<LookUpEntity> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LuEntityForReferenceDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="LuEntityForReferenceDetails")]
    public class LuEntityForReferenceDetailsList : System.Collections.Generic.List<LuEntityForReferenceDetails> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserStaffForNotification", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/04/24/UserStaffForNotification")]
    public class UserStaffForNotification : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid StaffGuidField;
        
        private string StaffIdField;
        
        private System.Guid UserGuidField;
        
        private string UserIDField;
        
        private string ReportNameField;
        
        private string LastNameField;
        
        private string FirstNameField;
        
        private string StaffEmailAddressField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffId {
            get {
                return this.StaffIdField;
            }
            set {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                this.UserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                this.ReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string StaffEmailAddress {
            get {
                return this.StaffEmailAddressField;
            }
            set {
                this.StaffEmailAddressField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StaffProfileAddressPhoneReferenceDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/03/06/StaffProfileAddressPhoneReferenceD" +
        "etails")]
    public class StaffProfileAddressPhoneReferenceDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private LookUpEntityList FirmAddressTypeListField;
        
        private LookUpEntityList FirmPhoneTypeListField;
        
        private LookUpEntityList FirmEmailTypeListField;
        
        private LookUpEntityList FirmInstantMessengerTypeListField;
        
        private LookUpEntityList FirmInstantMessengerProviderListField;
        
        private LuEntityForReferenceDetailsList CountryListField;
        
        private StateProvinceForReferenceDetailsList StateProvinceListField;
        
        private LuEntityForReferenceDetailsList StaffCustomFieldUICategoryListField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LookUpEntityList FirmAddressTypeList {
            get {
                return this.FirmAddressTypeListField;
            }
            set {
                this.FirmAddressTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LookUpEntityList FirmPhoneTypeList {
            get {
                return this.FirmPhoneTypeListField;
            }
            set {
                this.FirmPhoneTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public LookUpEntityList FirmEmailTypeList {
            get {
                return this.FirmEmailTypeListField;
            }
            set {
                this.FirmEmailTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public LookUpEntityList FirmInstantMessengerTypeList {
            get {
                return this.FirmInstantMessengerTypeListField;
            }
            set {
                this.FirmInstantMessengerTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public LookUpEntityList FirmInstantMessengerProviderList {
            get {
                return this.FirmInstantMessengerProviderListField;
            }
            set {
                this.FirmInstantMessengerProviderListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public LuEntityForReferenceDetailsList CountryList {
            get {
                return this.CountryListField;
            }
            set {
                this.CountryListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public StateProvinceForReferenceDetailsList StateProvinceList {
            get {
                return this.StateProvinceListField;
            }
            set {
                this.StateProvinceListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public LuEntityForReferenceDetailsList StaffCustomFieldUICategoryList {
            get {
                return this.StaffCustomFieldUICategoryListField;
            }
            set {
                this.StaffCustomFieldUICategoryListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StateProvinceForReferenceDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StateProvinceForReferenceDetails")]
    public class StateProvinceForReferenceDetailsList : System.Collections.Generic.List<StateProvinceForReferenceDetails> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffTeamAssignmentCriteriaDetailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffTeamAssignmentCriteriaDetail")]
    public class StaffTeamAssignmentCriteriaDetailList : System.Collections.Generic.List<StaffTeamAssignmentCriteriaDetail> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffAssignedTeamList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffAssignedTeam")]
    public class StaffAssignedTeamList : System.Collections.Generic.List<StaffAssignedTeam> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Team")]
    public class TeamList : System.Collections.Generic.List<Team> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffNoteList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffNote")]
    public class StaffNoteList : System.Collections.Generic.List<StaffNote> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BasicBusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BasicBusinessUnit")]
    public class BasicBusinessUnitList : System.Collections.Generic.List<BasicBusinessUnit> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EntityStatusList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="EntityStatus")]
    public class EntityStatusList : System.Collections.Generic.List<EntityStatus> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="UserStaffForNotificationList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="UserStaffForNotification")]
    public class UserStaffForNotificationList : System.Collections.Generic.List<UserStaffForNotification> {
    }
}
