namespace MELRILIX.Pfx.MDS.Service.ClientCustomField {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomField")]
    public class FirmCustomFieldList : System.Collections.Generic.List<FirmCustomField> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientContactCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientContactCustomField")]
    public class ClientContactCustomFieldList : System.Collections.Generic.List<ClientContactCustomField> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientContactCustomFieldValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientContactCustomFieldValue")]
    public class ClientContactCustomFieldValueList : System.Collections.Generic.List<ClientContactCustomFieldValue> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldValueForClientContact", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class CustomFieldValueForClientContact : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ClientContactCustomFieldValueList ClientContactCustomFieldValuesField;
        
        private ClientContactCustomFieldList ClientAssociateCustomFieldsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientContactCustomFieldValueList ClientContactCustomFieldValues {
            get {
                return this.ClientContactCustomFieldValuesField;
            }
            set {
                this.ClientContactCustomFieldValuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ClientContactCustomFieldList ClientAssociateCustomFields {
            get {
                return this.ClientAssociateCustomFieldsField;
            }
            set {
                this.ClientAssociateCustomFieldsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientCustomFieldServiceClient : System.ServiceModel.ClientBase<ClientCustomFieldService>, ClientCustomFieldService {
        
        public ClientCustomFieldServiceClient() {
        }
        
        public ClientCustomFieldServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClientCustomFieldServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientCustomFieldServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientCustomFieldServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Returns a Client Custom Field
        /// </summary>
        public ClientCustomField GetClientCustomFieldDetails(System.Guid firmCustomFieldGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.GetClientCustomFieldDetails(firmCustomFieldGuid));
        }
        
        public System.IAsyncResult BeginGetClientCustomFieldDetails(System.Guid firmCustomFieldGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientCustomFieldDetails(firmCustomFieldGuid, callback, asyncState);
        }
        
        public ClientCustomField EndGetClientCustomFieldDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndGetClientCustomFieldDetails(result));
        }

        /// <summary>
        /// Creates a new Custom Field
        /// </summary>
        public ClientCustomField CreateClientCustomField(ClientCustomField clientCustomField) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.CreateClientCustomField(clientCustomField));
        }
        
        public System.IAsyncResult BeginCreateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClientCustomField(clientCustomField, callback, asyncState);
        }
        
        public ClientCustomField EndCreateClientCustomField(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndCreateClientCustomField(result));
        }

        /// <summary>
        /// Returns all the Custom Fields of a Firm
        /// </summary>
        public ClientCustomFieldList GetAllClientCustomFields() {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.GetAllClientCustomFields());
        }
        
        public System.IAsyncResult BeginGetAllClientCustomFields(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientCustomFields(callback, asyncState);
        }
        
        public ClientCustomFieldList EndGetAllClientCustomFields(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndGetAllClientCustomFields(result));
        }

        /// <summary>
        /// Returns all the Client Custom Fields of a Firm for DM
        /// </summary>
        public ClientCustomFieldList GetAllClientCustomFieldsForDM() {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.GetAllClientCustomFieldsForDM());
        }
        
        public System.IAsyncResult BeginGetAllClientCustomFieldsForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientCustomFieldsForDM(callback, asyncState);
        }
        
        public ClientCustomFieldList EndGetAllClientCustomFieldsForDM(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndGetAllClientCustomFieldsForDM(result));
        }

        /// <summary>
        /// Orders or Reorders the Firm Custom Fields
        /// </summary>
        public FirmCustomFieldList OrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(base.Channel.OrderOrReorderFirmCustomFields(firmCustomFields));
        }
        
        public System.IAsyncResult BeginOrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrderOrReorderFirmCustomFields(firmCustomFields, callback, asyncState);
        }
        
        public FirmCustomFieldList EndOrderOrReorderFirmCustomFields(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(base.Channel.EndOrderOrReorderFirmCustomFields(result));
        }

        /// <summary>
        /// Updates the Client Custom Field
        /// </summary>
        public ClientCustomField UpdateClientCustomField(ClientCustomField clientCustomField) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.UpdateClientCustomField(clientCustomField));
        }
        
        public System.IAsyncResult BeginUpdateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateClientCustomField(clientCustomField, callback, asyncState);
        }
        
        public ClientCustomField EndUpdateClientCustomField(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndUpdateClientCustomField(result));
        }

        /// <summary>
        /// Create a list of Custom Field Values for Client
        /// </summary>
        public ClientCustomFieldValueList CreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest) {
            return base.Channel.CreateCustomFieldValueForClient(clientCustomFieldValuesRequest);
        }
        
        public System.IAsyncResult BeginCreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateCustomFieldValueForClient(clientCustomFieldValuesRequest, callback, asyncState);
        }
        
        public ClientCustomFieldValueList EndCreateCustomFieldValueForClient(System.IAsyncResult result) {
            return base.Channel.EndCreateCustomFieldValueForClient(result);
        }

        /// <summary>
        /// Update a list of Custom Field Values for Client
        /// </summary>
        public ClientCustomFieldValueList UpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues) {
            return base.Channel.UpdateCustomFieldValueForClient(clientCustomFieldValues);
        }
        
        public System.IAsyncResult BeginUpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCustomFieldValueForClient(clientCustomFieldValues, callback, asyncState);
        }
        
        public ClientCustomFieldValueList EndUpdateCustomFieldValueForClient(System.IAsyncResult result) {
            return base.Channel.EndUpdateCustomFieldValueForClient(result);
        }

        /// <summary>
        /// Get all Custom fields created under a Client Type
        /// </summary>
        public ClientCustomFieldList GetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.GetAllClientCustomFieldsForClientType(clientTypeCd, clientCustomFieldUICategoryCd));
        }
        
        public System.IAsyncResult BeginGetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientCustomFieldsForClientType(clientTypeCd, clientCustomFieldUICategoryCd, callback, asyncState);
        }
        
        public ClientCustomFieldList EndGetAllClientCustomFieldsForClientType(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndGetAllClientCustomFieldsForClientType(result));
        }

        /// <summary>
        /// Get all Custom Fields for Client
        /// </summary>
        public CustomFieldValueForClient GetCustomFieldValueForClient(System.Guid clientGuid, string clientCustomFieldUICategoryCd) {
            CustomFieldValueForClient result = base.Channel.GetCustomFieldValueForClient(clientGuid, clientCustomFieldUICategoryCd);
            if(result.ClientCustomFields != null) {
                MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(result.ClientCustomFields);
            }
            return result;
        }
        
        public System.IAsyncResult BeginGetCustomFieldValueForClient(System.Guid clientGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomFieldValueForClient(clientGuid, clientCustomFieldUICategoryCd, callback, asyncState);
        }
        
        public CustomFieldValueForClient EndGetCustomFieldValueForClient(System.IAsyncResult result) {
            CustomFieldValueForClient customFieldValue = base.Channel.EndGetCustomFieldValueForClient(result);
            if(customFieldValue.ClientCustomFields != null) {
                MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(customFieldValue.ClientCustomFields);
            }
            return customFieldValue;
        }

        /// <summary>
        /// Get all CF for Custom Client type
        /// </summary>
        public ClientCustomFieldList GetAllClientCFForCustomClientType(System.Guid customClientTypeGuid, string clientCustomFieldUICategoryCd) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.GetAllClientCFForCustomClientType(customClientTypeGuid, clientCustomFieldUICategoryCd));
        }
        
        public System.IAsyncResult BeginGetAllClientCFForCustomClientType(System.Guid customClientTypeGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientCFForCustomClientType(customClientTypeGuid, clientCustomFieldUICategoryCd, callback, asyncState);
        }
        
        public ClientCustomFieldList EndGetAllClientCFForCustomClientType(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientCustomField(base.Channel.EndGetAllClientCFForCustomClientType(result));
        }

        /// <summary>
        /// Creates a new Client Contact Custom Field
        /// </summary>
        public ClientContactCustomField CreateClientContactCustomField(ClientContactCustomField clientContactCustomField) {
            ClientContactCustomField result = base.Channel.CreateClientContactCustomField(clientContactCustomField);
            result.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(result.FirmCustomField);
            return result;
        }
        
        public System.IAsyncResult BeginCreateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClientContactCustomField(clientContactCustomField, callback, asyncState);
        }
        
        public ClientContactCustomField EndCreateClientContactCustomField(System.IAsyncResult result) {
            ClientContactCustomField contactCustomField = base.Channel.EndCreateClientContactCustomField(result);
            contactCustomField.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(contactCustomField.FirmCustomField);
            return contactCustomField;
        }

        /// <summary>
        /// Updates a Client Contact Custom Field
        /// </summary>
        public ClientContactCustomField UpdateClientContactCustomField(ClientContactCustomField clientContactCustomField) {
            ClientContactCustomField result = base.Channel.UpdateClientContactCustomField(clientContactCustomField);
            result.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(result.FirmCustomField);
            return result;
        }
        
        public System.IAsyncResult BeginUpdateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateClientContactCustomField(clientContactCustomField, callback, asyncState);
        }
        
        public ClientContactCustomField EndUpdateClientContactCustomField(System.IAsyncResult result) {
            ClientContactCustomField contactCustomField = base.Channel.EndUpdateClientContactCustomField(result);
            contactCustomField.FirmCustomField = MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(contactCustomField.FirmCustomField);
            return contactCustomField;
        }

        /// <summary>
        /// Returns all the Client Contact Custom Fields of a Firm
        /// </summary>
        public ClientContactCustomFieldList GetAllClientContactCustomFields() {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactCustomField(base.Channel.GetAllClientContactCustomFields());
        }
        
        public System.IAsyncResult BeginGetAllClientContactCustomFields(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientContactCustomFields(callback, asyncState);
        }
        
        public ClientContactCustomFieldList EndGetAllClientContactCustomFields(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactCustomField(base.Channel.EndGetAllClientContactCustomFields(result));
        }

        /// <summary>
        /// Orders or Reorders the Client Contact Custom Fields
        /// </summary>
        public FirmCustomFieldList OrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(base.Channel.OrderOrReorderClientContactCustomFields(firmCustomFields));
        }
        
        public System.IAsyncResult BeginOrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrderOrReorderClientContactCustomFields(firmCustomFields, callback, asyncState);
        }
        
        public FirmCustomFieldList EndOrderOrReorderClientContactCustomFields(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeFirmCustomField(base.Channel.EndOrderOrReorderClientContactCustomFields(result));
        }

        /// <summary>
        /// Create a list of Custom Field Values for Client Contact
        /// </summary>
        public ClientContactCustomFieldValueList CreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues) {
            return base.Channel.CreateCustomFieldValueForClientContact(clientContactCustomFieldValues);
        }
        
        public System.IAsyncResult BeginCreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateCustomFieldValueForClientContact(clientContactCustomFieldValues, callback, asyncState);
        }
        
        public ClientContactCustomFieldValueList EndCreateCustomFieldValueForClientContact(System.IAsyncResult result) {
            return base.Channel.EndCreateCustomFieldValueForClientContact(result);
        }

        /// <summary>
        /// Update a list of Custom Field Values for Client Contact
        /// </summary>
        public ClientContactCustomFieldValueList UpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues) {
            return base.Channel.UpdateCustomFieldValueForClientContact(clientContactCustomFieldValues);
        }
        
        public System.IAsyncResult BeginUpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateCustomFieldValueForClientContact(clientContactCustomFieldValues, callback, asyncState);
        }
        
        public ClientContactCustomFieldValueList EndUpdateCustomFieldValueForClientContact(System.IAsyncResult result) {
            return base.Channel.EndUpdateCustomFieldValueForClientContact(result);
        }

        /// <summary>
        /// Get all Custom Fields for Client Contact
        /// </summary>
        public CustomFieldValueForClientContact GetCustomFieldValueForClientContact(System.Guid clientContactGuid) {
            CustomFieldValueForClientContact result = base.Channel.GetCustomFieldValueForClientContact(clientContactGuid);
            if(result.ClientAssociateCustomFields != null) {
                MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactCustomField(result.ClientAssociateCustomFields);
            }
            return result;
        }
        
        public System.IAsyncResult BeginGetCustomFieldValueForClientContact(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCustomFieldValueForClientContact(clientContactGuid, callback, asyncState);
        }
        
        public CustomFieldValueForClientContact EndGetCustomFieldValueForClientContact(System.IAsyncResult result) {
            CustomFieldValueForClientContact customFieldValue = base.Channel.EndGetCustomFieldValueForClientContact(result);
            if(customFieldValue.ClientAssociateCustomFields != null) {
                MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactCustomField(customFieldValue.ClientAssociateCustomFields);
            }
            return customFieldValue;
        }
    }
}
