namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    using System;
    using MELRILIX.Pfx.MDS.Service.ClientCustomField;

    /// <summary>
    /// ClientCustomFieldServiceSIChannel class
    /// </summary>
    public class ClientCustomFieldServiceSIChannel : ProxyBase<ClientCustomFieldService>, ClientCustomFieldService
    {
        /// <summary>
        /// Initializes a new instance of the ClientCustomFieldServiceSIChannel class
        /// </summary>
        public ClientCustomFieldServiceSIChannel()
            : base("ClientCustomFieldServiceEndpointConfigurationName")
        {

        }

        /// <summary>
        /// The two flags are handed to the base class along with the same endpoint configuration
        /// name the parameterless constructor uses; what they change is decided by the base class.
        /// </summary>
        public ClientCustomFieldServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            :base("ClientCustomFieldServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {}
        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetClientCustomFieldDetails method
        /// <param name="firmCustomFieldGuid">Guid of the firm custom field</param>
        ///<returns>returns client custom field details</returns>
        ///</summary>
        public ClientCustomField GetClientCustomFieldDetails(Guid firmCustomFieldGuid)
        {
            // Every synchronous call follows one pattern: call the service, localize field labels
            // where the result holds field definitions, and on any exception clear the channel and
            // rethrow.
            try
            {
                // Localization happens after the service call returns, so a failure inside the
                // localizer also takes the catch path and clears the channel.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.GetClientCustomFieldDetails(firmCustomFieldGuid));
            }
            catch
            {
                // Clearing the channel means the next call through this proxy does not reuse the
                // channel that was in use when this call failed.
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's CreateClientCustomField method
        /// <param name="clientCustomField">client custom field object for create</param>
        ///<returns>returns create client custom field object</returns>
        ///</summary>
        public ClientCustomField CreateClientCustomField(ClientCustomField clientCustomField)
        {
            try
            {
                // The created field is localized before it is handed back, so the caller sees
                // translated labels rather than the stored ones.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.CreateClientCustomField(clientCustomField));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetAllClientCustomFields method
        ///<returns>returns list of all client custom fields</returns>
        ///</summary>
        public ClientCustomFieldList GetAllClientCustomFields()
        {
            try
            {
                // The whole list is localized in one call before it is returned.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.GetAllClientCustomFields());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetAllClientCustomFieldsForDM method
        ///<returns>returns list of all client custom fields</returns>
        ///</summary>
        public ClientCustomFieldList GetAllClientCustomFieldsForDM()
        {
            try
            {
                // Same localization as the general list; only the service operation differs.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.GetAllClientCustomFieldsForDM());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's OrderOrReorderFirmCustomFields method
        /// <param name="firmCustomFields">contains order of firm custom fields</param> 
        ///<returns>returns list of firm custom fields</returns>
        ///</summary>
        public FirmCustomFieldList OrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields)
        {
            try
            {
                // The reordered firm fields come back from the service and are localized with the
                // firm field localizer, not the client field one.
                return ClientLocalizationHelper.LocalizeFirmCustomField(Channel.OrderOrReorderFirmCustomFields(firmCustomFields));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's OrderOrReorderClientContactCustomFields method
        /// <param name="firmCustomFields">contains order of firm client contact custom fields</param> 
        ///<returns>returns list of firm client contact custom fields</returns>
        ///</summary>
        public FirmCustomFieldList OrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields)
        {
            try
            {
                // Contact field ordering also returns firm custom fields, so the firm field
                // localizer applies here too.
                return ClientLocalizationHelper.LocalizeFirmCustomField(Channel.OrderOrReorderClientContactCustomFields(firmCustomFields));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's UpdateClientCustomField method
        /// <param name="clientCustomField">contains clientCustomField to update</param>
        ///<returns>returns updated client custom field</returns>
        ///</summary>
        public ClientCustomField UpdateClientCustomField(ClientCustomField clientCustomField)
        {
            try
            {
                // The updated field is localized before being returned.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.UpdateClientCustomField(clientCustomField));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's CreateCustomFieldValueForClient method
        /// <param name="clientCustomFieldValuesRequest">contains values of client custom fields</param>
        ///<returns>returns client custom field values</returns>
        ///</summary>
        public ClientCustomFieldValueList CreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest)
        {
            try
            {
                // Custom field values are passed back exactly as the service returns them; unlike
                // the field definitions they are not run through the localizer.
                return Channel.CreateCustomFieldValueForClient(clientCustomFieldValuesRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's CreateCustomFieldValueForClientContact method
        /// <param name="clientContactCustomFieldValues">contains values of client contact custom fields</param>
        ///<returns>returns client contact custom field values</returns>
        ///</summary>
        public ClientContactCustomFieldValueList CreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues)
        {
            try
            {
                // Contact custom field values are returned without localization, matching the
                // other value-list methods.
                return Channel.CreateCustomFieldValueForClientContact(clientContactCustomFieldValues);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's UpdateCustomFieldValueForClient method
        /// <param name="clientCustomFieldValues">contains values of client custom fields</param>
        ///<returns>returns udpated values of client custom fields</returns>
        ///</summary>
        public ClientCustomFieldValueList UpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues)
        {
            try
            {
                // Updated values are returned as received from the service, with no label
                // translation.
                return Channel.UpdateCustomFieldValueForClient(clientCustomFieldValues);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetAllClientCustomFieldsForClientType method
        /// <param name="clientTypeCd">client type code to get associated custom fields</param> 
        ///<returns>returns list of all client custom fields</returns>
        ///</summary>
        public ClientCustomFieldList GetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd)
        {
            try
            {
                // Both the client type code and the UI category code are passed through unchanged;
                // the returned list is localized.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.GetAllClientCustomFieldsForClientType(clientTypeCd, clientCustomFieldUICategoryCd));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetCustomFieldValueForClient method
        /// <param name="clientGuid">client guid object</param>
        ///<returns>returns client custom field values for specified client</returns>
        ///</summary>
        public CustomFieldValueForClient GetCustomFieldValueForClient(Guid clientGuid, string clientCustomFieldUICategoryCd)
        {
            try
            {
                // The service's return value is used directly, so the result object passed back to
                // the caller is the one received from the channel.
                CustomFieldValueForClient result = Channel.GetCustomFieldValueForClient(clientGuid, clientCustomFieldUICategoryCd);
                // The category list is optional in this result; localization runs only when it is
                // present, and the rest of the result is returned untouched either way.
                if (result.ClientCustomFields != null)
                {
                    // The return value of the localizer is discarded here, so this path relies on
                    // the list being relabelled in place rather than replaced.
                    ClientLocalizationHelper.LocalizeClientCustomField(result.ClientCustomFields);
                }
                return result;
            }
            catch
            {
                // Any failure, including a fault raised by the localizer after a successful
                // service call, drops the current channel reference before the exception moves on.
                this.Channel = null;
                // A bare throw keeps the original exception type and stack trace, so callers see
                // the service or communication error itself rather than a wrapper.
                throw;
            }
        }

        /// <summary>
        /// contains proxy method to invoke Client Custom Field Service's GetCustomFieldValueForClientContact method
        /// </summary>
        /// <param name="clientContactGuid">clientContactGuid</param>
        /// <returns>returns CustomFieldValueForClientContact</returns>
        public CustomFieldValueForClientContact GetCustomFieldValueForClientContact(Guid clientContactGuid)
        {
            try
            {
                // Same pattern as the client variant: the whole result is returned, with only its
                // contact custom field list relabelled.
                CustomFieldValueForClientContact result = Channel.GetCustomFieldValueForClientContact(clientContactGuid);
                // Localization is skipped when the contact list is null; no other part of the
                // result is altered.
                if (result.ClientAssociateCustomFields != null)
                {
                    // The localizer's return value is ignored, so the labels must be changed on
                    // the list object held by the result.
                    ClientLocalizationHelper.LocalizeClientContactCustomField(result.ClientAssociateCustomFields);
                }
                return result;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetAllClientCFForCustomClientType method
        /// <param name="customClientTypeGuid">custom client type guid</param> 
        ///<returns>returns list of all client custom fields</returns>
        ///</summary>
        public ClientCustomFieldList GetAllClientCFForCustomClientType(Guid customClientTypeGuid, string clientCustomFieldUICategoryCd)
        {
            try
            {
                // The custom client type guid and UI category code go to the service unchanged;
                // the list it returns is localized.
                return ClientLocalizationHelper.LocalizeClientCustomField(Channel.GetAllClientCFForCustomClientType(customClientTypeGuid, clientCustomFieldUICategoryCd));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's CreateClientContactCustomField method
        /// <param name="clientContactCustomField">client contact custom field object for create</param>
        ///<returns>returns create client contact custom field object</returns>
        ///</summary>
        public ClientContactCustomField CreateClientContactCustomField(ClientContactCustomField clientContactCustomField)
        {
            try
            {
                // The created contact field comes back from the service; only its nested firm
                // custom field carries labels to translate.
                ClientContactCustomField createClientContactCustomField = Channel.CreateClientContactCustomField(clientContactCustomField);
                // The localized firm field is assigned back onto the result, so whatever object
                // the localizer returns is the one the caller sees.
                createClientContactCustomField.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(createClientContactCustomField.FirmCustomField);
                return createClientContactCustomField;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// contains proxy method to invoke Client Custom Field Service's UpdateClientContactCustomField method
        /// </summary>
        /// <param name="clientContactCustomField">clientContactCustomField object for update</param>
        /// <returns>returns updated client contact custom field object</returns>
        public ClientContactCustomField UpdateClientContactCustomField(ClientContactCustomField clientContactCustomField)
        {
            try
            {
                // As with create, only the nested firm custom field of the updated contact field
                // is localized.
                ClientContactCustomField updateClientContactCustomField = Channel.UpdateClientContactCustomField(clientContactCustomField);
                // Reassignment makes the caller receive the localizer's returned firm field in
                // place of the one from the service.
                updateClientContactCustomField.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(updateClientContactCustomField.FirmCustomField);
                return updateClientContactCustomField;
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's GetAllClientContactCustomFields method
        ///<returns>returns list of all client contact custom fields</returns>
        ///</summary>
        public ClientContactCustomFieldList GetAllClientContactCustomFields()
        {
            try
            {
                // Contact field definitions use the contact field localizer.
                return ClientLocalizationHelper.LocalizeClientContactCustomField(Channel.GetAllClientContactCustomFields());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        ///<summary>
        ///contains proxy method to invoke Client Custom Field Service's UpdateCustomFieldValueForClientContact method
        /// <param name="clientContactCustomFieldValues">contains values of client contact custom fields</param>
        ///<returns>returns udpated values of client contact custom fields</returns>
        ///</summary>
        public ClientContactCustomFieldValueList UpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues)
        {
            try
            {
                // Updated contact values are returned as received, with no label translation.
                return Channel.UpdateCustomFieldValueForClientContact(clientContactCustomFieldValues);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for GetClientCustomFieldDetails method
        /// </summary>
        /// <param name="firmCustomFieldGuid">firm custom field Guid</param>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginGetClientCustomFieldDetails(System.Guid firmCustomFieldGuid, System.AsyncCallback callback, object asyncState)
        {
            // Begin methods only start the call; any exception raised while starting it clears the
            // channel just as the synchronous methods do.
            try
            {
                return Channel.BeginGetClientCustomFieldDetails(firmCustomFieldGuid, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for GetClientCustomFieldDetails method to finish
        /// </summary>
        /// <param name="result">asynchronous GetClientCustomFieldDetails method result object</param>
        /// <returns>returns client custom field object </returns>
        public ClientCustomField EndGetClientCustomFieldDetails(System.IAsyncResult result)
        {
            // End methods have no catch block, so an exception raised when completing the call
            // leaves the channel reference as it is.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndGetClientCustomFieldDetails(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for CreateClientCustomField method
        /// </summary>
        /// <param name="clientCustomField">client custom field object for create</param>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginCreateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientCustomField(clientCustomField, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for CreateClientCustomField method to finish
        /// </summary>
        /// <param name="result">asynchronous CreateClientCustomField method result object</param>
        /// <returns>returns client custom field object </returns>
        public ClientCustomField EndCreateClientCustomField(System.IAsyncResult result)
        {
            // The created field from the completed call is localized before it is returned.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndCreateClientCustomField(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for GetAllClientCustomFields method
        /// </summary>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginGetAllClientCustomFields(System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientCustomFields(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for GetAllClientCustomFields method to finish
        /// </summary>
        /// <param name="result">asynchronous GetAllClientCustomFields method result object</param>
        /// <returns>returns client custom field list object </returns>
        public ClientCustomFieldList EndGetAllClientCustomFields(System.IAsyncResult result)
        {
            // The completed list is localized before it is returned.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndGetAllClientCustomFields(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for GetAllClientCustomFieldsForDM method
        /// </summary>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginGetAllClientCustomFieldsForDM(System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientCustomFieldsForDM(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for GetAllClientCustomFieldsForDM method to finish
        /// </summary>
        /// <param name="result">asynchronous GetAllClientCustomFieldsForDM method result object</param>
        /// <returns>returns client custom field list object </returns>
        public ClientCustomFieldList EndGetAllClientCustomFieldsForDM(System.IAsyncResult result)
        {
            // The completed list is localized in the same way as the general list.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndGetAllClientCustomFieldsForDM(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for OrderOrReorderFirmCustomFields method
        /// </summary>
        /// <param name="firmCustomFields">contains order of firm custom fields</param>        
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginOrderOrReorderFirmCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginOrderOrReorderFirmCustomFields(firmCustomFields, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for OrderOrReorderFirmCustomFields method to finish
        /// </summary>
        /// <param name="result">asynchronous OrderOrReorderFirmCustomFields method result object</param>
        /// <returns>returns firm custom field list object </returns>
        public FirmCustomFieldList EndOrderOrReorderFirmCustomFields(System.IAsyncResult result)
        {
            // The reordered firm fields are localized on completion.
            return ClientLocalizationHelper.LocalizeFirmCustomField(Channel.EndOrderOrReorderFirmCustomFields(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for OrderOrReorderClientContactCustomFields method
        /// </summary>
        /// <param name="firmCustomFields">contains order of firm client contact custom fields</param>        
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginOrderOrReorderClientContactCustomFields(FirmCustomFieldList firmCustomFields, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginOrderOrReorderClientContactCustomFields(firmCustomFields, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for OrderOrReorderClientContactCustomFields method to finish
        /// </summary>
        /// <param name="result">asynchronous OrderOrReorderClientContactCustomFields method result object</param>
        /// <returns>returns firm client contact custom field list object </returns>
        public FirmCustomFieldList EndOrderOrReorderClientContactCustomFields(System.IAsyncResult result)
        {
            // Contact field ordering returns firm custom fields, localized with the firm field
            // localizer.
            return ClientLocalizationHelper.LocalizeFirmCustomField(Channel.EndOrderOrReorderClientContactCustomFields(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for UpdateClientCustomField method
        /// </summary>
        /// <param name="clientCustomField">client custom field object for update</param>        
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginUpdateClientCustomField(ClientCustomField clientCustomField, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientCustomField(clientCustomField, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for UpdateClientCustomField method to finish
        /// </summary>
        /// <param name="result">asynchronous UpdateClientCustomField method result object</param>
        /// <returns>returns updated client custom field object </returns>
        public ClientCustomField EndUpdateClientCustomField(System.IAsyncResult result)
        {
            // The updated field is localized on completion.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndUpdateClientCustomField(result));
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for CreateCustomFieldValueForClient method
        /// </summary>
        /// <param name="clientCustomFieldValuesRequest">contains values of client custom fields</param>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginCreateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValuesRequest, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateCustomFieldValueForClient(clientCustomFieldValuesRequest, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for CreateCustomFieldValueForClient method to finish
        /// </summary>
        /// <param name="result">asynchronous CreateCustomFieldValueForClient method result object</param>
        /// <returns>returns client custom field values</returns>
        public ClientCustomFieldValueList EndCreateCustomFieldValueForClient(System.IAsyncResult result)
        {
            // Values from the completed call are returned without localization.
            return Channel.EndCreateCustomFieldValueForClient(result);
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for CreateCustomFieldValueForClientContact method
        /// </summary>
        /// <param name="clientContactCustomFieldValues">contains values of client contact custom fields</param>
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginCreateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateCustomFieldValueForClientContact(clientContactCustomFieldValues, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for CreateCustomFieldValueForClientContact method to finish
        /// </summary>
        /// <param name="result">asynchronous CreateCustomFieldValueForClientContact method result object</param>
        /// <returns>returns client contact custom field values</returns>
        public ClientContactCustomFieldValueList EndCreateCustomFieldValueForClientContact(System.IAsyncResult result)
        {
            // Contact values from the completed call are returned without localization.
            return Channel.EndCreateCustomFieldValueForClientContact(result);
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for UpdateCustomFieldValueForClient method
        /// </summary>
        /// <param name="clientCustomFieldValues">contains values of client custom fields</param>        
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginUpdateCustomFieldValueForClient(ClientCustomFieldValueList clientCustomFieldValues, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateCustomFieldValueForClient(clientCustomFieldValues, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for UpdateCustomFieldValueForClient method to finish
        /// </summary>
        /// <param name="result">asynchronous UpdateCustomFieldValueForClient method result object</param>
        /// <returns>returns udpated values of client custom fields</returns>
        public ClientCustomFieldValueList EndUpdateCustomFieldValueForClient(System.IAsyncResult result)
        {
            // Updated values from the completed call are returned without localization.
            return Channel.EndUpdateCustomFieldValueForClient(result);
        }

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for GetAllClientCustomFieldsForClientType method
        /// </summary>
        /// <param name="clientTypeCd">client type code to get associated custom fields</param>         
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginGetAllClientCustomFieldsForClientType(string clientTypeCd, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientCustomFieldsForClientType(clientTypeCd, clientCustomFieldUICategoryCd, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for GetAllClientCustomFieldsForClientType method to finish
        /// </summary>
        /// <param name="result">asynchronous GetAllClientCustomFieldsForClientType method result object</param>
        /// <returns>returns list of all client custom fields</returns>
        public ClientCustomFieldList EndGetAllClientCustomFieldsForClientType(System.IAsyncResult result)
        {
            // The list for the client type is localized on completion.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndGetAllClientCustomFieldsForClientType(result));
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to begin async call of GetCustomFieldValueForClient method
        /// </summary>
        /// <param name="clientGuid">client guid object</param>
        /// <param name="callback">calback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type object</param>
        /// <returns>result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginGetCustomFieldValueForClient(Guid clientGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetCustomFieldValueForClient(clientGuid, clientCustomFieldUICategoryCd, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to receive results from async call of GetCustomFieldValueForClient method
        /// </summary>
        /// <param name="result">result of type System.IAsyncResult</param>
        /// <returns>CustomFieldValueForClient object of type CustomFieldValueForClient</returns>
        public CustomFieldValueForClient EndGetCustomFieldValueForClient(System.IAsyncResult result)
        {
            // The End call must receive the IAsyncResult returned by the matching Begin call on
            // the same channel.
            CustomFieldValueForClient endGetCustomFieldValueForClient = Channel.EndGetCustomFieldValueForClient(result);
            // Localization runs only when the client custom field list is present in the completed
            // result.
            if (endGetCustomFieldValueForClient.ClientCustomFields != null)
            {
                // The localizer's return value is ignored, so the list held by the result must be
                // relabelled in place.
                ClientLocalizationHelper.LocalizeClientCustomField(endGetCustomFieldValueForClient.ClientCustomFields);
            }
            return endGetCustomFieldValueForClient;
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to begin async call of GetCustomFieldValueForClientContact method
        /// </summary>
        /// <param name="clientContactGuid">client contact guid object</param>
        /// <param name="callback">calback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type object</param>
        /// <returns>result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginGetCustomFieldValueForClientContact(Guid clientContactGuid, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetCustomFieldValueForClientContact(clientContactGuid, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to receive results from async call of GetCustomFieldValueForClientContact method
        /// </summary>
        /// <param name="result">result of type System.IAsyncResult</param>
        /// <returns>CustomFieldValueForClientContact object of type CustomFieldValueForClientContact</returns>
        public CustomFieldValueForClientContact EndGetCustomFieldValueForClientContact(System.IAsyncResult result)
        {
            // The completed contact result is returned whole; only its contact field list is
            // localized.
            CustomFieldValueForClientContact endGetCustomFieldValueForClientContact = Channel.EndGetCustomFieldValueForClientContact(result);
            // Localization is skipped when the contact field list is null.
            if (endGetCustomFieldValueForClientContact.ClientAssociateCustomFields != null)
            {
                // The localizer's return value is ignored here as well, relying on in-place
                // relabelling.
                ClientLocalizationHelper.LocalizeClientContactCustomField(endGetCustomFieldValueForClientContact.ClientAssociateCustomFields);
            }
            return endGetCustomFieldValueForClientContact;
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to begin async call of GetAllClientCFForCustomClientType method
        /// </summary>
        /// <param name="customClientTypeGuid">guid of the custom client type</param>  
        /// <param name="callback">calback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type object</param>
        /// <returns>result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginGetAllClientCFForCustomClientType(Guid customClientTypeGuid, string clientCustomFieldUICategoryCd, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientCFForCustomClientType(customClientTypeGuid, clientCustomFieldUICategoryCd, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated code to Create method client proxy 
        /// to receive results from async call of GetAllClientCFForCustomClientType method
        /// </summary>
        /// <param name="result">result of type System.IAsyncResult</param>
        /// <returns>ClientCustomFieldList object of type ClientCustomFieldList</returns>
        public ClientCustomFieldList EndGetAllClientCFForCustomClientType(System.IAsyncResult result)
        {
            // The list for the custom client type is localized on completion.
            return ClientLocalizationHelper.LocalizeClientCustomField(Channel.EndGetAllClientCFForCustomClientType(result));
        }

        #region CreateClientContactCustomField
        /// <summary>
        /// client proxy that calls the underlying channel to begin the CreateClientContactCustomField webservice method to operate instance for create client contact custom field
        /// </summary>
        /// <param name="clientContactCustomField">clientContactCustomField object of type ClientContactCustomField</param>
        /// <param name="callback">callback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type Object</param>
        /// <returns>returns result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginCreateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState)
        {
            // This Begin method has no catch block, so a failure while starting the call leaves
            // the channel reference unchanged.
            return Channel.BeginCreateClientContactCustomField(clientContactCustomField, callback, asyncState);
        }

        /// <summary>
        /// client proxy that calls the underlying channel to end the CreateClientContactCustomField webservice method to operate instance for create client contact custom field
        /// </summary>
        /// <param name="result">asynchronous EndCreateClientContactCustomField method result object</param>
        public ClientContactCustomField EndCreateClientContactCustomField(System.IAsyncResult result)
        {
            // Only the nested firm custom field of the completed contact field is localized.
            ClientContactCustomField endCreateClientContactCustomField = Channel.EndCreateClientContactCustomField(result);
            // The localized firm field replaces the one from the service on the returned object.
            endCreateClientContactCustomField.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(endCreateClientContactCustomField.FirmCustomField);
            return endCreateClientContactCustomField;
        }
        #endregion

        #region UpdateClientContactCustomField

        /// <summary>
        /// client proxy that calls the underlying channel to begin the UpdateClientContactCustomField webservice method to operate instance for update client contact custom field
        /// </summary>
        /// <param name="clientContactCustomField">clientContactCustomField object of type ClientContactCustomField</param>
        /// <param name="callback">callback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type Object</param>
        /// <returns>returns result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginUpdateClientContactCustomField(ClientContactCustomField clientContactCustomField, System.AsyncCallback callback, object asyncState)
        {
            // No catch block here, so a failure while starting the update leaves the channel
            // reference unchanged.
            return Channel.BeginUpdateClientContactCustomField(clientContactCustomField, callback, asyncState);
        }

        /// <summary>
        /// client proxy that calls the underlying channel to end the UpdateClientContactCustomField webservice method to operate instance for update client contact custom field
        /// </summary>
        /// <param name="result">asynchronous EndUpdateClientContactCustomField method result object</param>
        public ClientContactCustomField EndUpdateClientContactCustomField(System.IAsyncResult result)
        {
            // Only the nested firm custom field of the updated contact field is localized.
            ClientContactCustomField endUpdateClientContactCustomField = Channel.EndUpdateClientContactCustomField(result);
            // The localizer's returned firm field replaces the original on the object given back
            // to the caller.
            endUpdateClientContactCustomField.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(endUpdateClientContactCustomField.FirmCustomField);
            return endUpdateClientContactCustomField;
        }

        #endregion

        #region GetAllClientContactCustomFields
        /// <summary>
        /// client proxy that calls the underlying channel to begin the GetAllClientContactCustomFields webservice method to operate instance for get all client contact custom field
        /// </summary>
        /// <param name="callback">callback object of type System.AsyncCallback</param>
        /// <param name="asyncState">asyncState object of type Object</param>
        /// <returns>returns result of type System.IAsyncResult</returns>
        public System.IAsyncResult BeginGetAllClientContactCustomFields(System.AsyncCallback callback, object asyncState)
        {
            // No catch block here, so a failure while starting the call leaves the channel
            // reference unchanged.
            return Channel.BeginGetAllClientContactCustomFields(callback, asyncState);
        }

        /// <summary>
        /// client proxy that calls the underlying channel to end the GetAllClientContactCustomFields webservice method to operate instance for get all client contact custom field
        /// </summary>
        /// <param name="result">asynchronous EndGetAllClientContactCustomFields method result object</param>
        public ClientContactCustomFieldList EndGetAllClientContactCustomFields(System.IAsyncResult result)
        {
            // The completed contact field list is localized with the contact field localizer.
            return ClientLocalizationHelper.LocalizeClientContactCustomField(Channel.EndGetAllClientContactCustomFields(result));
        }
        #endregion

        #region UpdateCustomFieldValueForClientContact

        /// <summary>
        /// called by generated proxy methods to begin asynchronous call for UpdateCustomFieldValueForClientContact method
        /// </summary>
        /// <param name="clientContactCustomFieldValues">contains values of client contact custom fields</param>        
        /// <param name="callback">AsyncCallback object</param>
        /// <param name="asyncState">async state object</param>
        /// <returns>returns asynchronous method result</returns>
        public System.IAsyncResult BeginUpdateCustomFieldValueForClientContact(ClientContactCustomFieldValueList clientContactCustomFieldValues, System.AsyncCallback callback, object asyncState)
        {
            try
            {
                // Unlike the other contact Begin methods in the regions above, this one clears the
                // channel when starting the call fails.
                return Channel.BeginUpdateCustomFieldValueForClientContact(clientContactCustomFieldValues, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// called by generated proxy methods to end the asynchronous call to wait for UpdateCustomFieldValueForClientContact method to finish
        /// </summary>
        /// <param name="result">asynchronous UpdateCustomFieldValueForClientContact method result object</param>
        /// <returns>returns udpated values of client contact custom fields</returns>
        public ClientContactCustomFieldValueList EndUpdateCustomFieldValueForClientContact(System.IAsyncResult result)
        {
            // Updated contact values are returned without localization.
            return Channel.EndUpdateCustomFieldValueForClientContact(result);
        }

        #endregion

    }
}
