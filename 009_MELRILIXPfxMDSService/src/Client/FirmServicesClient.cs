/*
 * Defines two data contracts that DataContractSerializer exchanges with the service. The first
 * carries the system list and the firm's custom list of client types. The second carries the
 * result of a client type conversion: a type code, a custom type identifier and lookup data. Both
 * implement IExtensibleDataObject, so elements from a newer contract survive when the same
 * instance is read and then sent again.
 */
namespace MELRILIX.Pfx.MDS.Service.Client
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AvailableClientTypes", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class AvailableClientTypes : object, global::System.Runtime.Serialization.IExtensibleDataObject {

        /// <summary>
        /// When incoming data has elements that match no member here, the serializer stores them in
        /// this field on read and writes them back on write. Resending the same instance therefore
        /// keeps them, and replacing this value drops them.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private MELRILIX.Pfx.MDS.Service.Client.ClientTypeList SystemClientTypesField;

        private MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList CustomClientTypeField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// This member is required, so deserialization throws a SerializationException when the
        /// element is missing. An explicit nil element still passes and yields null. It has no
        /// Order, so it is written before CustomClientType, which has Order 1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MELRILIX.Pfx.MDS.Service.Client.ClientTypeList SystemClientTypes {
            get {
                return this.SystemClientTypesField;
            }
            set {
                this.SystemClientTypesField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList CustomClientType {
            get {
                return this.CustomClientTypeField;
            }
            set {
                this.CustomClientTypeField = value;
            }
        }
    }
    
    /// <summary>
    /// None of these members is required or ordered, so they are written alphabetically:
    /// ClientLookupDataList, ClientTypeCode, CustomClientTypeGuid. If an element is missing, no
    /// error is raised and the field keeps its type's default, which is null for the list and the
    /// string.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientTypeConversion", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientTypeConversion : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList ClientLookupDataListField;
        
        private string ClientTypeCodeField;
        
        private System.Guid CustomClientTypeGuidField;
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList ClientLookupDataList {
            get {
                return this.ClientLookupDataListField;
            }
            set {
                this.ClientLookupDataListField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeCode {
            get {
                return this.ClientTypeCodeField;
            }
            set {
                this.ClientTypeCodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CustomClientTypeGuid {
            get {
                return this.CustomClientTypeGuidField;
            }
            set {
                this.CustomClientTypeGuidField = value;
            }
        }
    }
}
