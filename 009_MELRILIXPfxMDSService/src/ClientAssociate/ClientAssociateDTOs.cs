#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaginationIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClAscPaginationIdentity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CAContactPaginationIdentity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmContactCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InstantMessenger))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClientAssociateInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AvailableClAsc))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AvailableCAContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContactInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientAssociateTypeList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContactNoteList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(stringList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddressList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PhoneList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InstantMessengerList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClientAssociateInfoList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AvailableCAContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClientAssociateContactList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(guidList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AvailableClAscList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateNoteList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CAContactSortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClAscAndClAscContacts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateRole))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClientAssociate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientClientAssociateContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnAssignClientCAandCAContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AssignedClientAssociatesCAContacts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateNote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationDetail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AvailableClAscCAContacts))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Phone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientAssociateType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateSortColumn))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFault))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EntityObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CAContactNoteDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ContactBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Suffix))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContactNote))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Note))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmNoteCategory))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseAddress))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Address))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidationFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SystemFaultContract))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseEmail))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Email))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmEmailType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BasePhone))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ClientAssociateContact))]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClAscPaginationIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/06/28/ClAscPaginationIdentity")]
    public class ClAscPaginationIdentity : PaginationIdentity {
        
        private System.Guid ClientGuidField;
        
        private string ClAscNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ClAscName {
            get {
                return this.ClAscNameField;
            }
            set {
                this.ClAscNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAContactPaginationIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2011/06/28/CAContactPaginationIdentity")]
    public class CAContactPaginationIdentity : PaginationIdentity {
        
        private System.Guid ClientAssociateGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientAssociateGuid {
            get {
                return this.ClientAssociateGuidField;
            }
            set {
                this.ClientAssociateGuidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClientAssociateInfo", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientClientAssociateInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private System.Guid ClientAssociateGuidField;
        
        private bool BusinessAffiliateField;
        
        private bool ReferrerField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public System.Guid ClientAssociateGuid {
            get {
                return this.ClientAssociateGuidField;
            }
            set {
                this.ClientAssociateGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool BusinessAffiliate {
            get {
                return this.BusinessAffiliateField;
            }
            set {
                this.BusinessAffiliateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientClientAssociateInfoList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientClientAssociateInfo")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientClientAssociateInfoList : System.Collections.Generic.List<ClientClientAssociateInfo> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="guidList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="guid")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class guidList : System.Collections.Generic.List<System.Guid> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AvailableClAscList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AvailableClAsc")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AvailableClAscList : System.Collections.Generic.List<AvailableClAsc> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientAssociateNoteList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientAssociateNote")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientAssociateNoteList : System.Collections.Generic.List<ClientAssociateNote> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnAssignClientCAandCAContact", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/10/UnAssignClientCAandCAContact")]
    public class UnAssignClientCAandCAContact : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private guidList ClientAssociateGuidListField;
        
        private guidList ClAscContactGuidListField;
        
        private string ClAscRoleCdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public guidList ClientAssociateGuidList {
            get {
                return this.ClientAssociateGuidListField;
            }
            set {
                this.ClientAssociateGuidListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public guidList ClAscContactGuidList {
            get {
                return this.ClAscContactGuidListField;
            }
            set {
                this.ClAscContactGuidListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClAscRoleCd {
            get {
                return this.ClAscRoleCdField;
            }
            set {
                this.ClAscRoleCdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AssignedClientAssociatesCAContacts", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/11/AssignedClientAssociatesCAContac" +
        "ts")]
    public class AssignedClientAssociatesCAContacts : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AvailableCAContactList CAContactsField;
        
        private AvailableClAscList ClientAssociatesField;
        
        private System.Guid ClientGuidField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AvailableCAContactList CAContacts {
            get {
                return this.CAContactsField;
            }
            set {
                this.CAContactsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AvailableClAscList ClientAssociates {
            get {
                return this.ClientAssociatesField;
            }
            set {
                this.ClientAssociatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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

#pragma warning restore 1591
