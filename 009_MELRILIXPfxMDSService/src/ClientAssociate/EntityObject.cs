using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientAssociate {
    /// <summary>
    /// Represents an modifiable data structure <see cref="MELRILIX.Pfx.MDS.Service.ClientAssociate.EntityObject"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmContactCategory))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.InstantMessenger))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerType))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmInstantMessengerProvider))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableClAsc))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Address))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmAddressType))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Email))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmEmailType))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Phone))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmPhoneType))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableCAContact))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactInfo))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContact))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.BaseAddress))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.BasePhone))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.BaseEmail))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.Note))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateNote))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmNoteCategory))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociateContactNote))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClAscAndClAscContacts))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClientAssociate))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientClientAssociateContact))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.AvailableClAscCAContacts))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ContactBase))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.CAContactNoteDetails))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.ClientAssociate))]
    [KnownTypeAttribute(typeof(global::MELRILIX.Pfx.MDS.Service.ClientAssociate.FirmClientAssociateType))]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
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
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        [DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        [DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        [DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        [DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        [DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        [DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [DataMemberAttribute(Order=9)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
}
