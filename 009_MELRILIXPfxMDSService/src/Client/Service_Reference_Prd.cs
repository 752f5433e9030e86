namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomClientType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/07/23/FirmCustomClientType")]
    public class FirmCustomClientType : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private long DisplaySeqNoField;
        
        private bool DefaultFlagField;
        
        private FirmCustomClientSubTypeList FirmCustomClientSubTypesField;
        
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
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlag {
            get {
                return this.DefaultFlagField;
            }
            set {
                this.DefaultFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public FirmCustomClientSubTypeList FirmCustomClientSubTypes {
            get {
                return this.FirmCustomClientSubTypesField;
            }
            set {
                this.FirmCustomClientSubTypesField = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseEmail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/21/BaseEmail")]
    public class BaseEmail : EntityObject {
        
        private System.Guid PrimaryEmailTypeGuidField;
        
        private EmailList EmailListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryEmailTypeGuid {
            get {
                return this.PrimaryEmailTypeGuidField;
            }
            set {
                this.PrimaryEmailTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public EmailList EmailList {
            get {
                return this.EmailListField;
            }
            set {
                this.EmailListField = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BaseAddress", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BaseAddress")]
    public class BaseAddress : EntityObject {
        
        private System.Guid MailingAddrTypeGuidField;
        
        private System.Guid PrimaryAddrTypeGuidField;
        
        private AddressList AddressesField;
        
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
        public AddressList Addresses {
            get {
                return this.AddressesField;
            }
            set {
                this.AddressesField = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmployeePlanSubEntityDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/20/EmployeePlanSubEntityDetail")]
    public class EmployeePlanSubEntityDetail : EntityObject {
        
        private string EmployeePlanSubEntityTypeCdField;
        
        private string AttentionTextField;
        
        private string SalutationTextField;
        
        private string WebPageURLField;
        
        private BaseAddress ClientAddressField;
        
        private BasePhone ClientPhoneField;
        
        private BaseEmail ClientEmailField;
        
        private InstantMessengerList ClientInstantMessengersField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string AttentionText {
            get {
                return this.AttentionTextField;
            }
            set {
                this.AttentionTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string SalutationText {
            get {
                return this.SalutationTextField;
            }
            set {
                this.SalutationTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public BaseAddress ClientAddress {
            get {
                return this.ClientAddressField;
            }
            set {
                this.ClientAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public BasePhone ClientPhone {
            get {
                return this.ClientPhoneField;
            }
            set {
                this.ClientPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public BaseEmail ClientEmail {
            get {
                return this.ClientEmailField;
            }
            set {
                this.ClientEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public InstantMessengerList ClientInstantMessengers {
            get {
                return this.ClientInstantMessengersField;
            }
            set {
                this.ClientInstantMessengersField = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmLineOfBusiness", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmLineOfBusiness")]
    public class FirmLineOfBusiness : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private System.Guid FirmLineofBusinessGUIDField;
        
        private long DisplaySeqNoField;
        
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
        public System.Guid FirmLineofBusinessGUID {
            get {
                return this.FirmLineofBusinessGUIDField;
            }
            set {
                this.FirmLineofBusinessGUIDField = value;
            }
        }
        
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
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPrimaryServiceType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmPrimaryServiceType")]
    public class FirmPrimaryServiceType : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private long DisplaySeqNoField;
        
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
        public long DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoricalDataForClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2009/04/24/HistoricalDataForClient")]
    public class HistoricalDataForClient : EntityObject {
        
        private System.Guid ClientGuidField;
        
        private System.Guid FirmClientStaffAssignmentGuidField;
        
        private System.Guid OldStaffGuidField;
        
        private System.Guid NewStaffGuidField;
        
        private string OldStaffReportNameField;
        
        private string NewStaffReportNameField;
        
        private string ResponsibleStaffLabelField;
        
        private System.Guid OldHomeOfficeGuidField;
        
        private System.Guid NewHomeOfficeGuidField;
        
        private string OldHomeOfficeNameField;
        
        private string NewHomeOfficeNameField;
        
        private System.Guid OldBusinessUnitGuidField;
        
        private System.Guid NewBusinessUnitGuidField;
        
        private string OldBusinessUnitNameField;
        
        private string NewBusinessUnitNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmClientStaffAssignmentGuid {
            get {
                return this.FirmClientStaffAssignmentGuidField;
            }
            set {
                this.FirmClientStaffAssignmentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid OldStaffGuid {
            get {
                return this.OldStaffGuidField;
            }
            set {
                this.OldStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid NewStaffGuid {
            get {
                return this.NewStaffGuidField;
            }
            set {
                this.NewStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string OldStaffReportName {
            get {
                return this.OldStaffReportNameField;
            }
            set {
                this.OldStaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string NewStaffReportName {
            get {
                return this.NewStaffReportNameField;
            }
            set {
                this.NewStaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ResponsibleStaffLabel {
            get {
                return this.ResponsibleStaffLabelField;
            }
            set {
                this.ResponsibleStaffLabelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Guid OldHomeOfficeGuid {
            get {
                return this.OldHomeOfficeGuidField;
            }
            set {
                this.OldHomeOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Guid NewHomeOfficeGuid {
            get {
                return this.NewHomeOfficeGuidField;
            }
            set {
                this.NewHomeOfficeGuidField = value;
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
        public string NewHomeOfficeName {
            get {
                return this.NewHomeOfficeNameField;
            }
            set {
                this.NewHomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid OldBusinessUnitGuid {
            get {
                return this.OldBusinessUnitGuidField;
            }
            set {
                this.OldBusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public System.Guid NewBusinessUnitGuid {
            get {
                return this.NewBusinessUnitGuidField;
            }
            set {
                this.NewBusinessUnitGuidField = value;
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
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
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
        public string EmailID {
            get {
                return this.EmailIDField;
            }
            set {
                this.EmailIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string BillingName {
            get {
                return this.BillingNameField;
            }
            set {
                this.BillingNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public BaseAddress OfficeAddress {
            get {
                return this.OfficeAddressField;
            }
            set {
                this.OfficeAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public BasePhone OfficePhone {
            get {
                return this.OfficePhoneField;
            }
            set {
                this.OfficePhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid FirmRegionGuid {
            get {
                return this.FirmRegionGuidField;
            }
            set {
                this.FirmRegionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string FirmRegionName {
            get {
                return this.FirmRegionNameField;
            }
            set {
                this.FirmRegionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public BusinessUnitList BusinessUnitList {
            get {
                return this.BusinessUnitListField;
            }
            set {
                this.BusinessUnitListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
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
}

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientEmployeePlan", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/11/20/ClientEmployeePlan")]
    public class ClientEmployeePlan : ClientBase {
        
        private string SponsorEmployerNameLine1Field;
        
        private string SponsorEmployerNameLine2Field;
        
        private System.DateTime PlanEffectiveDtTmField;
        
        private string PlanNumberField;
        
        private string PlanAdministratorFederalTaxIDField;
        
        private string PlanSponsorFederalTaxIDField;
        
        private string PlanNameLine1Field;
        
        private string PlanNameLine2Field;
        
        private string PlanAdministratorNameField;
        
        private string PlanSponsorNAICField;
        
        private byte[] EmployeePlanTimestampField;
        
        private EmployeePlanSubEntityDetailList EmployeePlanSubEntityDetailsField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SponsorEmployerNameLine1 {
            get {
                return this.SponsorEmployerNameLine1Field;
            }
            set {
                this.SponsorEmployerNameLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SponsorEmployerNameLine2 {
            get {
                return this.SponsorEmployerNameLine2Field;
            }
            set {
                this.SponsorEmployerNameLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime PlanEffectiveDtTm {
            get {
                return this.PlanEffectiveDtTmField;
            }
            set {
                this.PlanEffectiveDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PlanNumber {
            get {
                return this.PlanNumberField;
            }
            set {
                this.PlanNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string PlanAdministratorFederalTaxID {
            get {
                return this.PlanAdministratorFederalTaxIDField;
            }
            set {
                this.PlanAdministratorFederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PlanSponsorFederalTaxID {
            get {
                return this.PlanSponsorFederalTaxIDField;
            }
            set {
                this.PlanSponsorFederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string PlanNameLine1 {
            get {
                return this.PlanNameLine1Field;
            }
            set {
                this.PlanNameLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string PlanNameLine2 {
            get {
                return this.PlanNameLine2Field;
            }
            set {
                this.PlanNameLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string PlanAdministratorName {
            get {
                return this.PlanAdministratorNameField;
            }
            set {
                this.PlanAdministratorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string PlanSponsorNAIC {
            get {
                return this.PlanSponsorNAICField;
            }
            set {
                this.PlanSponsorNAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public byte[] EmployeePlanTimestamp {
            get {
                return this.EmployeePlanTimestampField;
            }
            set {
                this.EmployeePlanTimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public EmployeePlanSubEntityDetailList EmployeePlanSubEntityDetails {
            get {
                return this.EmployeePlanSubEntityDetailsField;
            }
            set {
                this.EmployeePlanSubEntityDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
    }
}
