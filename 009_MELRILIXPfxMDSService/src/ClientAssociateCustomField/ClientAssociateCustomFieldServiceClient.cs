namespace MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField {
    using MELRILIX.Pfx.MDS.Service.Proxy;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientAssociateCustomFieldServiceClient : System.ServiceModel.ClientBase<ClientAssociateCustomFieldService>, ClientAssociateCustomFieldService {
        
        public ClientAssociateCustomFieldServiceClient() {
        }
        
        public ClientAssociateCustomFieldServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ClientAssociateCustomFieldServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientAssociateCustomFieldServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ClientAssociateCustomFieldServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ClientAssociateCustomField CreateClientAssociateCustomField(ClientAssociateCustomField clientAssociateCustomField) {
            var result = base.Channel.CreateClientAssociateCustomField(clientAssociateCustomField);
            result.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(result.FirmCustomField);
            return result;
        }

        public ClientAssociateCustomField UpdateClientAssociateCustomField(ClientAssociateCustomField clientAssociateCustomField) {
            var result = base.Channel.UpdateClientAssociateCustomField(clientAssociateCustomField);
            result.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(result.FirmCustomField);
            return result;
        }
        
        public ClientCustomField GetClientAssociateCustomFieldDetails(System.Guid firmCustomFieldGuid) {
            var result = base.Channel.GetClientAssociateCustomFieldDetails(firmCustomFieldGuid);
            result.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(result.FirmCustomField);
            return result;
        }
        
        public FirmCustomFieldList OrderOrReorderClientAssociateCustomFields(FirmCustomFieldList firmCustomFields) {
            var result = base.Channel.OrderOrReorderClientAssociateCustomFields(firmCustomFields);
            result.ForEach(entity =>
            {
                entity = ClientLocalizationHelper.LocalizeFirmCustomField(entity);
            });

            return result;
        }
        
        public ClientAssociateCustomFieldList GetAllClientAssociateCustomFields() {
            return ClientLocalizationHelper.LocalizeClientAssociateCustomField(base.Channel.GetAllClientAssociateCustomFields());
        }

        public ClientAssociateCustomFieldValueList CreateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValuesRequest) {
            return base.Channel.CreateCustomFieldValueForClientAssociate(clAscCustomFieldValuesRequest);
        }
        
        public ClientAssociateCustomFieldValueList UpdateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValues) {
            return base.Channel.UpdateCustomFieldValueForClientAssociate(clAscCustomFieldValues);
        }
        
        public CustomFieldValueForClientAssociate GetCustomFieldValueForClientAssociate(System.Guid clientAssociateGuid) {
            var result = base.Channel.GetCustomFieldValueForClientAssociate(clientAssociateGuid);
            result.ClientAssociateCustomFields = ClientLocalizationHelper.LocalizeClientAssociateCustomField(result.ClientAssociateCustomFields);
            return result;
        }
    }
}
