using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Security;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace MELRILIX.Pfx.MDS.Service.FirmCatalog {
    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAddressTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAddressType")]
    [DebuggerStepThrough()]
    public class FirmAddressTypeList : System.Collections.Generic.List<FirmAddressType> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
    public class FirmAddressType : EntityObject {
        private string DescriptionField;
        private string NameField;
        private bool IsDefaultForNotificationsField;
        private byte DefaultSequenceNumberField;

        [DataMember]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmEmailTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmEmailType")]
    [DebuggerStepThrough()]
    public class FirmEmailTypeList : System.Collections.Generic.List<FirmEmailType> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmEmailType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmLanguage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmInstantMessengerProvider))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
    public class EntityObject : IExtensibleDataObject {
        private ExtensionDataObject extensionDataField;
        private Guid GuidField;
        private System.Guid ParentGuidField;
        private string LastUpdatedByField;
        private System.DateTime LastUpdatedDateTimeField;
        private string CreatedByField;
        private System.DateTime CreatedDateTimeField;
        private bool HasChangedField;
        private bool IsDeletedField;
        private bool IsNewField;
        private byte[] TimeStampField;

        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [DataMember]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }

        [DataMember]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 9)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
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

        [DataMember]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [DataMember]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPhoneTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPhoneType")]
    [DebuggerStepThrough()]
    public class FirmPhoneTypeList : System.Collections.Generic.List<FirmPhoneType> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public class FirmPhoneType : EntityObject {
        private string DescriptionField;
        private string NameField;
        private bool IsDefaultForNotificationsField;
        private byte DefaultSequenceNumberField;

        [DataMember]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [DataMember]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = false, Order = 2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmLanguageList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmLanguage")]
    [DebuggerStepThrough()]
    public class FirmLanguageList : System.Collections.Generic.List<FirmLanguage> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmLanguage", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmLanguage")]
    public class FirmLanguage : EntityObject {
        private bool IsPrimaryField;
        private string CodeField;
        private string NameField;
        private string DescriptionField;

        [DataMember(IsRequired = true)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 1)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmInstantMessengerTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmInstantMessengerType")]
    [DebuggerStepThrough()]
    public class FirmInstantMessengerTypeList : System.Collections.Generic.List<FirmInstantMessengerType> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmInstantMessengerType")]
    public class FirmInstantMessengerType : EntityObject {
        private string DescriptionField;
        private string NameField;
        private bool IsDefaultForNotificationsField;
        private byte DefaultSequenceNumberField;

        [DataMember]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    [GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmInstantMessengerProviderList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmInstantMessengerProvider")]
    [DebuggerStepThrough()]
    public class FirmInstantMessengerProviderList : System.Collections.Generic.List<FirmInstantMessengerProvider> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmInstantMessengerProvider", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/FirmInstantMessengerProvider")]
    public class FirmInstantMessengerProvider : EntityObject {
        private string DescriptionField;
        private byte DisplaySeqNoField;
        private string NameField;
        private bool IsDefaultField;

        [DataMember(IsRequired = true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                this.IsDefaultField = value;
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough()]
    public class FirmCatalogServiceClient : ClientBase<FirmCatalogService>, FirmCatalogService {

        public FirmCatalogServiceClient() {
        }

        public FirmCatalogServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// When initialized this way the remote address should specify the host name and port in any environment the application is deployed to.
        /// </summary>
        public FirmCatalogServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmCatalogServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmCatalogServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public FirmAddressTypeList GetAllFirmAddressTypes() {
            return base.Channel.GetAllFirmAddressTypes();
        }

        public FirmEmailTypeList GetAllFirmEmailTypes() {
            return base.Channel.GetAllFirmEmailTypes();
        }

        public FirmPhoneTypeList GetAllFirmPhoneTypes() {
            return base.Channel.GetAllFirmPhoneTypes();
        }

        public FirmLanguageList GetAllFirmLanuages() {
            return MELRILIX.Pfx.MDS.Service.Proxy.FirmLocalizationHelper.LocalizeFirmCatalogLanguage();
        }

        public FirmInstantMessengerTypeList GetAllFirmInstantMessengerTypes() {
            return base.Channel.GetAllFirmInstantMessengerTypes();
        }

        public FirmInstantMessengerProviderList GetAllFromFirmInstantMessengerProvider() {
            return base.Channel.GetAllFromFirmInstantMessengerProvider();
        }
        
        public FirmInstantMessengerProviderList GetAllFirmInstantMessengerProviders() {
            return base.Channel.GetAllFirmInstantMessengerProviders();
        }
    }
}
