#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Address")]
    public class Address : EntityObject {
        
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
        public FirmAddressType AddressType {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : EntityObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Phone")]
    public class Phone : EntityObject {
        
        private string NumberField;
        
        private string ExtensionField;
        
        private FirmPhoneType PhoneTypeField;
        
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
        public FirmPhoneType PhoneType {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public class FirmPhoneType : EntityObject {
        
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableCAContact", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/AvailableCAContact")]
    public class AvailableCAContact : EntityObject {
        
        private System.Guid ClAscContactGuidField;
        
        private string ClAscCFirstNameField;
        
        private string ClAscCLastNameField;
        
        private string ClAscCMiddleNameField;
        
        private FirmContactCategory FirmContactCategoryField;
        
        private bool ClAscCAddrSameAsAffFlgField;
        
        private bool ClAscCPhoneSameAsAffFlgField;
        
        private Address PrimaryCAContactAddressField;
        
        private Email PrimaryCAContactEmailField;
        
        private Phone PrimaryCAContactPhoneField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClAscContactGuid {
            get {
                return this.ClAscContactGuidField;
            }
            set {
                this.ClAscContactGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ClAscCFirstName {
            get {
                return this.ClAscCFirstNameField;
            }
            set {
                this.ClAscCFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ClAscCLastName {
            get {
                return this.ClAscCLastNameField;
            }
            set {
                this.ClAscCLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClAscCMiddleName {
            get {
                return this.ClAscCMiddleNameField;
            }
            set {
                this.ClAscCMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public FirmContactCategory FirmContactCategory {
            get {
                return this.FirmContactCategoryField;
            }
            set {
                this.FirmContactCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool ClAscCAddrSameAsAffFlg {
            get {
                return this.ClAscCAddrSameAsAffFlgField;
            }
            set {
                this.ClAscCAddrSameAsAffFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool ClAscCPhoneSameAsAffFlg {
            get {
                return this.ClAscCPhoneSameAsAffFlgField;
            }
            set {
                this.ClAscCPhoneSameAsAffFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public Address PrimaryCAContactAddress {
            get {
                return this.PrimaryCAContactAddressField;
            }
            set {
                this.PrimaryCAContactAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public Email PrimaryCAContactEmail {
            get {
                return this.PrimaryCAContactEmailField;
            }
            set {
                this.PrimaryCAContactEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public Phone PrimaryCAContactPhone {
            get {
                return this.PrimaryCAContactPhoneField;
            }
            set {
                this.PrimaryCAContactPhoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateContactInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/02/09/ClientAssociateContactInfo")]
    public class ClientAssociateContactInfo : EntityObject {
        
        private ClientAssociateContactList ClientAssociateContactListField;
        
        private ClientAssociateContactNoteList ClientAssociateContactNoteListField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateContactList ClientAssociateContactList {
            get {
                return this.ClientAssociateContactListField;
            }
            set {
                this.ClientAssociateContactListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateContactNoteList ClientAssociateContactNoteList {
            get {
                return this.ClientAssociateContactNoteListField;
            }
            set {
                this.ClientAssociateContactNoteListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateContact", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/06/ClientAssociateContact")]
    public class ClientAssociateContact : EntityObject {
        
        private System.Guid ClientAssociateGuidField;
        
        private System.Guid FirmGuidField;
        
        private FirmContactCategory FirmContactCategoryField;
        
        private bool StatusField;
        
        private string ClAscCFirstNameField;
        
        private string ClAscCMiddleNameField;
        
        private string ClAscCLastNameField;
        
        private string ClAscCSuffixCdField;
        
        private string ClAscChonorificCdField;
        
        private string ClAscCSalutationTextField;
        
        private bool ClAscCAddrSameAsClAscFlgField;
        
        private bool ClAscCPhoneSameAsClAscFlgField;
        
        private BaseAddress ClAscContactAddressField;
        
        private BasePhone ClAscContactPhoneField;
        
        private BaseEmail ClAscContactEmailField;
        
        private InstantMessengerList ClAscContactInstantMessengersField;
        
        private string SuffixNameField;
        
        private bool ActiveFlagField;
        
        private string WebPageURLField;
        
        private System.Guid FirmClAscTypeGuidField;
        
        private string JobTitleField;
        
        private string ClientAssociateNameField;
        
        private string UILabelSettingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientAssociateGuid {
            get {
                return this.ClientAssociateGuidField;
            }
            set {
                this.ClientAssociateGuidField = value;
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
        public FirmContactCategory FirmContactCategory {
            get {
                return this.FirmContactCategoryField;
            }
            set {
                this.FirmContactCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ClAscCFirstName {
            get {
                return this.ClAscCFirstNameField;
            }
            set {
                this.ClAscCFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ClAscCMiddleName {
            get {
                return this.ClAscCMiddleNameField;
            }
            set {
                this.ClAscCMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ClAscCLastName {
            get {
                return this.ClAscCLastNameField;
            }
            set {
                this.ClAscCLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ClAscCSuffixCd {
            get {
                return this.ClAscCSuffixCdField;
            }
            set {
                this.ClAscCSuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ClAscChonorificCd {
            get {
                return this.ClAscChonorificCdField;
            }
            set {
                this.ClAscChonorificCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string ClAscCSalutationText {
            get {
                return this.ClAscCSalutationTextField;
            }
            set {
                this.ClAscCSalutationTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public bool ClAscCAddrSameAsClAscFlg {
            get {
                return this.ClAscCAddrSameAsClAscFlgField;
            }
            set {
                this.ClAscCAddrSameAsClAscFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool ClAscCPhoneSameAsClAscFlg {
            get {
                return this.ClAscCPhoneSameAsClAscFlgField;
            }
            set {
                this.ClAscCPhoneSameAsClAscFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public BaseAddress ClAscContactAddress {
            get {
                return this.ClAscContactAddressField;
            }
            set {
                this.ClAscContactAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public BasePhone ClAscContactPhone {
            get {
                return this.ClAscContactPhoneField;
            }
            set {
                this.ClAscContactPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public BaseEmail ClAscContactEmail {
            get {
                return this.ClAscContactEmailField;
            }
            set {
                this.ClAscContactEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public InstantMessengerList ClAscContactInstantMessengers {
            get {
                return this.ClAscContactInstantMessengersField;
            }
            set {
                this.ClAscContactInstantMessengersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string SuffixName {
            get {
                return this.SuffixNameField;
            }
            set {
                this.SuffixNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool ActiveFlag {
            get {
                return this.ActiveFlagField;
            }
            set {
                this.ActiveFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public System.Guid FirmClAscTypeGuid {
            get {
                return this.FirmClAscTypeGuidField;
            }
            set {
                this.FirmClAscTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string JobTitle {
            get {
                return this.JobTitleField;
            }
            set {
                this.JobTitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string ClientAssociateName {
            get {
                return this.ClientAssociateNameField;
            }
            set {
                this.ClientAssociateNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BasePhone")]
    public class BasePhone : EntityObject {
        
        private System.Guid PrimaryPhoneTypeGuidField;
        
        private PhoneList PhoneListField;
        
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
        public PhoneList PhoneList {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Note", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/03/Note")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateNote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContactNote))]
    public class Note : EntityObject {
        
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
}

#pragma warning restore 1591
