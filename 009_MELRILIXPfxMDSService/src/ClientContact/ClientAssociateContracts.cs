// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for ClientAssociate.
namespace MELRILIX.Pfx.MDS.Service.ClientContact {
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;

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

    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.InstantMessenger"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="InstantMessenger", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/InstantMessenger")]
    public class InstantMessenger : global::MELRILIX.Pfx.MDS.Service.ClientContact.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Status"/> property.
        /// </summary>
        private bool StatusField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="ScreenName"/> property.
        /// </summary>
        private string ScreenNameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="InstantMessengerType"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerType InstantMessengerTypeField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="InstantMessengerProvider"/> property.
        /// </summary>
        private global::MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerProvider InstantMessengerProviderField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="EmployeePlanSubEntityTypeCd"/> property.
        /// </summary>
        private string EmployeePlanSubEntityTypeCdField;
        
        /// <summary>
        /// Gets or sets a status.
        /// </summary>
        [DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the screen name.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=1)]
        public string ScreenName {
            get {
                return this.ScreenNameField;
            }
            set {
                this.ScreenNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the instant messenger.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public global::MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerType InstantMessengerType {
            get {
                return this.InstantMessengerTypeField;
            }
            set {
                this.InstantMessengerTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the instant messenger provider.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public global::MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerProvider InstantMessengerProvider {
            get {
                return this.InstantMessengerProviderField;
            }
            set {
                this.InstantMessengerProviderField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the code identifying entity type.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=4)]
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

    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerType"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmInstantMessengerType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmInstantMessengerType")]
    public class FirmInstantMessengerType : global::MELRILIX.Pfx.MDS.Service.ClientContact.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="IsDefaultForNotifications"/> property.
        /// </summary>
        private bool IsDefaultForNotificationsField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DefaultSequenceNumber"/> property.
        /// </summary>
        private byte DefaultSequenceNumberField;
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the flag indicating whether the instant messenger type is default for notifications.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the default sequence number.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.FirmInstantMessengerProvider"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="FirmInstantMessengerProvider", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/FirmInstantMessengerProvider")]
    public class FirmInstantMessengerProvider : global::MELRILIX.Pfx.MDS.Service.ClientContact.EntityObject {
        /// <summary>
        /// Represents the backing field for the <see cref="Description"/> property.
        /// </summary>
        private string DescriptionField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="DisplaySeqNo"/> property.
        /// </summary>
        private byte DisplaySeqNoField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="Name"/> property.
        /// </summary>
        private string NameField;
        
        /// <summary>
        /// Represents the backing field for the <see cref="IsDefault"/> property.
        /// </summary>
        private bool IsDefaultField;
        
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the display sequence number.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the flag indicating whether it is a default.
        /// </summary>
        [DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                this.IsDefaultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Note", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/03/Note")]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignClientContacts", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientContact")]
    public partial class AssignClientContacts {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GetAssignedClientContacts", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientContact")]
    public partial class GetAssignedClientContacts {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Address PrimaryClientAddress { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Address PrimaryCCAddress { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Suffix Suffix { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="RequiredClientContact", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientContact")]
    public partial class RequiredClientContact {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Address PrimaryClientAddress { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Address PrimaryCCAddress { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Suffix Suffix { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientContact")]
    public partial class ClientContactInfo {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AssignedClientContactList AssignedClientContactList { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientContactNoteList ClientContactNoteList { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ClientContact")]
    public partial class ClientContactNote {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdatedDateTime { get; set; }
    }
}
