namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/04/ClientAssociateNote")]
    public class ClientAssociateNote : Note {
        
        private System.Guid ClientAssociateGuidField;
        
        private System.Guid ClAscContactGuidField;
        
        private System.Guid StaffGuidField;
        
        private string StaffReportNameField;
        
        private FirmNoteCategory FirmNoteCategoryField;
        
        private string ClAscCFirstNameField;
        
        private string ClAscCMiddleNameField;
        
        private string ClAscCLastNameField;
        
        private string ClAscCSuffixCdField;
        
        private string SuffixNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientAssociateGuid {
            get {
                return this.ClientAssociateGuidField;
            }
            set {
                this.ClientAssociateGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid ClAscContactGuid {
            get {
                return this.ClAscContactGuidField;
            }
            set {
                this.ClAscContactGuidField = value;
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
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public FirmNoteCategory FirmNoteCategory {
            get {
                return this.FirmNoteCategoryField;
            }
            set {
                this.FirmNoteCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ClAscCFirstName {
            get {
                return this.ClAscCFirstNameField;
            }
            set {
                this.ClAscCFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ClAscCMiddleName {
            get {
                return this.ClAscCMiddleNameField;
            }
            set {
                this.ClAscCMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ClAscCLastName {
            get {
                return this.ClAscCLastNameField;
            }
            set {
                this.ClAscCLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ClAscCSuffixCd {
            get {
                return this.ClAscCSuffixCdField;
            }
            set {
                this.ClAscCSuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string SuffixName {
            get {
                return this.SuffixNameField;
            }
            set {
                this.SuffixNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmNoteCategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/13/FirmNoteCategory")]
    public class FirmNoteCategory : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private long DisplaySeqNoField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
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
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContactBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/03/ContactBase")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CAContactNoteDetails))]
    public class ContactBase : EntityObject {
        
        private System.Guid ContactGuidField;
        
        private string FirstNameField;
        
        private string MiddleNameField;
        
        private string LastNameField;
        
        private Suffix SuffixField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ContactGuid {
            get {
                return this.ContactGuidField;
            }
            set {
                this.ContactGuidField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public Suffix Suffix {
            get {
                return this.SuffixField;
            }
            set {
                this.SuffixField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAContactNoteDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/03/CAContactNoteDetails")]
    public class CAContactNoteDetails : ContactBase {
        
        private ClientAssociateContactNoteList ClientAssociateContactNotesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateContactNoteList ClientAssociateContactNotes {
            get {
                return this.ClientAssociateContactNotesField;
            }
            set {
                this.ClientAssociateContactNotesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateContactNote", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/03/ClientAssociateContactNote")]
    public class ClientAssociateContactNote : Note {
        
        private System.Guid StaffGuidField;
        
        private string StaffReportNameField;
        
        private System.Guid ClAscContactGuidField;
        
        private FirmNoteCategory FirmNoteCategoryField;
        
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
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ClAscContactGuid {
            get {
                return this.ClAscContactGuidField;
            }
            set {
                this.ClAscContactGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public FirmNoteCategory FirmNoteCategory {
            get {
                return this.FirmNoteCategoryField;
            }
            set {
                this.FirmNoteCategoryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClAscAndClAscContacts", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/ClientClAscAndClAscContacts")]
    public class ClientClAscAndClAscContacts : EntityObject {
        
        private System.Guid ClientGuidField;
        
        private ClientAssociateRole ClientAssociateRoleField;
        
        private ClientClientAssociate ClientClientAssociateField;
        
        private ClientClientAssociateContactList ClientClientAssociateContactsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public ClientAssociateRole ClientAssociateRole {
            get {
                return this.ClientAssociateRoleField;
            }
            set {
                this.ClientAssociateRoleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public ClientClientAssociate ClientClientAssociate {
            get {
                return this.ClientClientAssociateField;
            }
            set {
                this.ClientClientAssociateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public ClientClientAssociateContactList ClientClientAssociateContacts {
            get {
                return this.ClientClientAssociateContactsField;
            }
            set {
                this.ClientClientAssociateContactsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClientAssociate", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/ClientClientAssociate")]
    public class ClientClientAssociate : EntityObject {
        
        private ClientAssociateRole ClientAssociateRoleField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateRole ClientAssociateRole {
            get {
                return this.ClientAssociateRoleField;
            }
            set {
                this.ClientAssociateRoleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClientAssociateContact", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/ClientClientAssociateContact")]
    public class ClientClientAssociateContact : EntityObject {
        
        private ClientAssociateRole ClientAssociateRoleField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientAssociateRole ClientAssociateRole {
            get {
                return this.ClientAssociateRoleField;
            }
            set {
                this.ClientAssociateRoleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableClAscCAContacts", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/AvailableClAscCAContacts")]
    public class AvailableClAscCAContacts : EntityObject {
        
        private System.Guid ClientGuidField;
        
        private string ClAscRoleCdField;
        
        private bool ClAscAvailableFlgField;
        
        private AvailableClAsc AvailableClAscField;
        
        private AvailableCAContactList AvailableCAContactsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ClAscRoleCd {
            get {
                return this.ClAscRoleCdField;
            }
            set {
                this.ClAscRoleCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool ClAscAvailableFlg {
            get {
                return this.ClAscAvailableFlgField;
            }
            set {
                this.ClAscAvailableFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public AvailableClAsc AvailableClAsc {
            get {
                return this.AvailableClAscField;
            }
            set {
                this.AvailableClAscField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public AvailableCAContactList AvailableCAContacts {
            get {
                return this.AvailableCAContactsField;
            }
            set {
                this.AvailableCAContactsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateContactList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociateContact")]
    public class ClientAssociateContactList : System.Collections.Generic.List<ClientAssociateContact> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateContactNoteList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociateContactNote")]
    public class ClientAssociateContactNoteList : System.Collections.Generic.List<ClientAssociateContactNote> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="InstantMessengerList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="InstantMessenger")]
    public class InstantMessengerList : System.Collections.Generic.List<InstantMessenger> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AddressList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Address")]
    public class AddressList : System.Collections.Generic.List<Address> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PhoneList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Phone")]
    public class PhoneList : System.Collections.Generic.List<Phone> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EmailList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Email")]
    public class EmailList : System.Collections.Generic.List<Email> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public class stringList : System.Collections.Generic.List<string> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociateRole", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/ClientAssociateRole")]
    public class ClientAssociateRole : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ClientAssociateRoleCdField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private byte DisplaySeqNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientAssociateRoleCd {
            get {
                return this.ClientAssociateRoleCdField;
            }
            set {
                this.ClientAssociateRoleCdField = value;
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
        public byte DisplaySeqNo {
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientClientAssociateContactList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientClientAssociateContact")]
    public class ClientClientAssociateContactList : System.Collections.Generic.List<ClientClientAssociateContact> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AvailableCAContactList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AvailableCAContact")]
    public class AvailableCAContactList : System.Collections.Generic.List<AvailableCAContact> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Suffix", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/15/Suffix")]
    public class Suffix : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private string CodeField;
        
        private byte DisplaySeqNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssociate", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/03/ClientAssociate")]
    public class ClientAssociate : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private FirmClientAssociateType FirmClientAssociateTypeField;
        
        private System.Nullable<System.Guid> StaffGuidField;
        
        private string ClAscNameField;
        
        private string AttentionTextField;
        
        private string SalutationTextField;
        
        private bool StatusField;
        
        private bool ActiveFlgField;
        
        private string WebPageURLField;
        
        private System.DateTime LastActiveDateTimeField;
        
        private System.DateTime LastInActiveDateTimeField;
        
        private BaseAddress ClAscAddressField;
        
        private BaseEmail ClAscEmailField;
        
        private BasePhone ClAscPhoneField;
        
        private InstantMessengerList ClAscInstantMessengersField;
        
        private string JobTitleField;
        
        private string StaffReportNameField;
        
        private string UILabelSettingsField;
        
        private bool BusinessAffiliateField;
        
        private bool ReferrerField;
        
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
        public FirmClientAssociateType FirmClientAssociateType {
            get {
                return this.FirmClientAssociateTypeField;
            }
            set {
                this.FirmClientAssociateTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Nullable<System.Guid> StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClAscName {
            get {
                return this.ClAscNameField;
            }
            set {
                this.ClAscNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string AttentionText {
            get {
                return this.AttentionTextField;
            }
            set {
                this.AttentionTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string SalutationText {
            get {
                return this.SalutationTextField;
            }
            set {
                this.SalutationTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool ActiveFlg {
            get {
                return this.ActiveFlgField;
            }
            set {
                this.ActiveFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string WebPageURL {
            get {
                return this.WebPageURLField;
            }
            set {
                this.WebPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.DateTime LastActiveDateTime {
            get {
                return this.LastActiveDateTimeField;
            }
            set {
                this.LastActiveDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.DateTime LastInActiveDateTime {
            get {
                return this.LastInActiveDateTimeField;
            }
            set {
                this.LastInActiveDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public BaseAddress ClAscAddress {
            get {
                return this.ClAscAddressField;
            }
            set {
                this.ClAscAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public BaseEmail ClAscEmail {
            get {
                return this.ClAscEmailField;
            }
            set {
                this.ClAscEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public BasePhone ClAscPhone {
            get {
                return this.ClAscPhoneField;
            }
            set {
                this.ClAscPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public InstantMessengerList ClAscInstantMessengers {
            get {
                return this.ClAscInstantMessengersField;
            }
            set {
                this.ClAscInstantMessengersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string JobTitle {
            get {
                return this.JobTitleField;
            }
            set {
                this.JobTitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string StaffReportName {
            get {
                return this.StaffReportNameField;
            }
            set {
                this.StaffReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public bool BusinessAffiliate {
            get {
                return this.BusinessAffiliateField;
            }
            set {
                this.BusinessAffiliateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public bool Referrer {
            get {
                return this.ReferrerField;
            }
            set {
                this.ReferrerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociate")]
    public class ClientAssociateList : System.Collections.Generic.List<ClientAssociate> {
    }
}
