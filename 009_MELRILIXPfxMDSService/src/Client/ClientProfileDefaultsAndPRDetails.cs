namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileDefaultsAndPRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/11/13/ClientProfileDefaultsAndPRDetail" +
        "s")]
    public class ClientProfileDefaultsAndPRDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList FirmAddressTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList FirmPhoneTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList FirmEmailTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList FirmInstantMessengerTypeListField;
        
        private MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList FirmInstantMessengerProviderListField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList FirmAddressTypeList {
            get {
                return this.FirmAddressTypeListField;
            }
            set {
                this.FirmAddressTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList FirmPhoneTypeList {
            get {
                return this.FirmPhoneTypeListField;
            }
            set {
                this.FirmPhoneTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList FirmEmailTypeList {
            get {
                return this.FirmEmailTypeListField;
            }
            set {
                this.FirmEmailTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList FirmInstantMessengerTypeList {
            get {
                return this.FirmInstantMessengerTypeListField;
            }
            set {
                this.FirmInstantMessengerTypeListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList FirmInstantMessengerProviderList {
            get {
                return this.FirmInstantMessengerProviderListField;
            }
            set {
                this.FirmInstantMessengerProviderListField = value;
            }
        }
    }
}
