namespace MELRILIX.Pfx.MDS.Service.ClientContact {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmNoteCategory", Namespace="http://schemas.example/ProSystemfx/MDS/2007/12/13/FirmNoteCategory")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContact", Namespace="http://schemas.example/ProSystemfx/MDS/2007/12/17/ClientContact")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedClientContact))]
    public class ClientContact : EntityObject {
        
        private System.Guid ClientGuidField;
        
        private string ClientSortNameField;
        
        private System.Guid FirmGuidField;
        
        private FirmContactCategory FirmContactCategoryField;
        
        private string FirstNameField;
        
        private string MiddleNameField;
        
        private string LastNameField;
        
        private string SalutationTextField;
        
        private string HonorificCdField;
        
        private string SuffixCdField;
        
        private bool CCAddrSameAsClntFlgField;
        
        private bool CCPhoneSameAsClntFlgField;
        
        private BaseAddress ClientContactAddressField;
        
        private BaseEmail ClientContactEmailField;
        
        private BasePhone ClientContactPhoneField;
        
        private InstantMessengerList ClientContactInstantMessengersField;
        
        private string SuffixNameField;
        
        private BaseAddress ClientAddressField;
        
        private BasePhone ClientPhoneField;
        
        private string UILabelSettingsField;
        
        private string JobTitleField;
        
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
        public string ClientSortName {
            get {
                return this.ClientSortNameField;
            }
            set {
                this.ClientSortNameField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public FirmContactCategory FirmContactCategory {
            get {
                return this.FirmContactCategoryField;
            }
            set {
                this.FirmContactCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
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
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string SalutationText {
            get {
                return this.SalutationTextField;
            }
            set {
                this.SalutationTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string HonorificCd {
            get {
                return this.HonorificCdField;
            }
            set {
                this.HonorificCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string SuffixCd {
            get {
                return this.SuffixCdField;
            }
            set {
                this.SuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public bool CCAddrSameAsClntFlg {
            get {
                return this.CCAddrSameAsClntFlgField;
            }
            set {
                this.CCAddrSameAsClntFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public bool CCPhoneSameAsClntFlg {
            get {
                return this.CCPhoneSameAsClntFlgField;
            }
            set {
                this.CCPhoneSameAsClntFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public BaseAddress ClientContactAddress {
            get {
                return this.ClientContactAddressField;
            }
            set {
                this.ClientContactAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public BaseEmail ClientContactEmail {
            get {
                return this.ClientContactEmailField;
            }
            set {
                this.ClientContactEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public BasePhone ClientContactPhone {
            get {
                return this.ClientContactPhoneField;
            }
            set {
                this.ClientContactPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public InstantMessengerList ClientContactInstantMessengers {
            get {
                return this.ClientContactInstantMessengersField;
            }
            set {
                this.ClientContactInstantMessengersField = value;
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
        public BaseAddress ClientAddress {
            get {
                return this.ClientAddressField;
            }
            set {
                this.ClientAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public BasePhone ClientPhone {
            get {
                return this.ClientPhoneField;
            }
            set {
                this.ClientPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string UILabelSettings {
            get {
                return this.UILabelSettingsField;
            }
            set {
                this.UILabelSettingsField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignedClientContact", Namespace="http://schemas.example/ProSystemfx/MDS/2007/12/31/AssignedClientContact")]
    public class AssignedClientContact : ClientContact {
        
        private long AssignedClientCountField;
        
        private bool IsOriginatingClientFlgField;
        
        private bool IsAssignedFlagField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long AssignedClientCount {
            get {
                return this.AssignedClientCountField;
            }
            set {
                this.AssignedClientCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsOriginatingClientFlg {
            get {
                return this.IsOriginatingClientFlgField;
            }
            set {
                this.IsOriginatingClientFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsAssignedFlag {
            get {
                return this.IsAssignedFlagField;
            }
            set {
                this.IsAssignedFlagField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="InstantMessengerList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="InstantMessenger")]
    public class InstantMessengerList : System.Collections.Generic.List<InstantMessenger> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AddressList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Address")]
    public class AddressList : System.Collections.Generic.List<Address> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="EmailList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Email")]
    public class EmailList : System.Collections.Generic.List<Email> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PhoneList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Phone")]
    public class PhoneList : System.Collections.Generic.List<Phone> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Suffix", Namespace="http://schemas.example/ProSystemfx/MDS/2007/03/15/Suffix")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientContactList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientContact")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AssignedClientContact))]
    public class ClientContactList : System.Collections.Generic.List<ClientContact> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientContactNoteList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientContactNote")]
    public class ClientContactNoteList : System.Collections.Generic.List<ClientContactNote> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AssignedClientContactList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AssignedClientContact")]
    public class AssignedClientContactList : System.Collections.Generic.List<AssignedClientContact> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="stringList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="string")]
    public class stringList : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AssignClientContactsList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AssignClientContacts")]
    public class AssignClientContactsList : System.Collections.Generic.List<AssignClientContacts> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="GetAssignedClientContactsList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="GetAssignedClientContacts")]
    public class GetAssignedClientContactsList : System.Collections.Generic.List<GetAssignedClientContacts> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="RequiredClientContactList", Namespace="http://schemas.example/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="RequiredClientContact")]
    public class RequiredClientContactList : System.Collections.Generic.List<RequiredClientContact> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaginationIdentity", Namespace="http://schemas.example/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactPaginationIdentity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactSortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmContactCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseAddress))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddressList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PhoneList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InstantMessengerList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignClientContactsList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAssignedClientContactsList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RequiredClientContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedClientContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactNoteList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(stringList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Address))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseEmail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Email))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmEmailType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BasePhone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Phone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InstantMessenger))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedClientContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignClientContacts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetAssignedClientContacts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RequiredClientContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Suffix))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientContactNote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Note))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmNoteCategory))]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactPaginationIdentity", Namespace="http://schemas.example/ProSystemfx/MDS/2011/06/28/ClientContactPaginationIdentity")]
    public class ClientContactPaginationIdentity : PaginationIdentity {
        
        private string OriginatingClientSortNameField;
        
        private string ClientContactNameField;
        
        private System.Guid ClientGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OriginatingClientSortName {
            get {
                return this.OriginatingClientSortNameField;
            }
            set {
                this.OriginatingClientSortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ClientContactName {
            get {
                return this.ClientContactNameField;
            }
            set {
                this.ClientContactNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
    }
}
