using System;
using System.ServiceModel;

using MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Client Associate Custom Field Service Client
    /// </summary>
    public class ClientAssociateCustomFieldServiceSIChannel : ProxyBase<ClientAssociateCustomFieldService>, ClientAssociateCustomFieldService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientAssociateCustomFieldServiceSIChannel"/> class.
        /// </summary>
        public ClientAssociateCustomFieldServiceSIChannel()
            : base("ClientAssociateCustomFieldServiceEndpointConfigurationName")
        { }

        /// <summary>
        /// The two flags go straight to ProxyBase with the same endpoint configuration name as the
        /// parameterless constructor. ProxyBase decides how they are used.
        /// </summary>
        public ClientAssociateCustomFieldServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("ClientAssociateCustomFieldServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        { }

        /// <summary>
        /// This method is used to create new client associate custom field
        /// </summary>
        /// <param name="clientAssociateCustomField">Client Associate custom field details</param>
        /// <returns>ClientAssociateCustomField object</returns>
        public ClientAssociateCustomField.ClientAssociateCustomField CreateClientAssociateCustomField(ClientAssociateCustomField.ClientAssociateCustomField clientAssociateCustomField)
        {
            // Methods that return field definitions localize the labels before handing the result
            // back. Methods that only carry values return the service result untouched.
            try
            {
                ClientAssociateCustomField.ClientAssociateCustomField clientAssociateCustomFieldResult = Channel.CreateClientAssociateCustomField(clientAssociateCustomField);
                // Localization runs inside the try block. An exception from it, or a
                // NullReferenceException if the service returns null, also discards the channel
                // before it is rethrown.
                clientAssociateCustomFieldResult.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(clientAssociateCustomFieldResult.FirmCustomField);
                return clientAssociateCustomFieldResult;
            }
            catch
            {
                // Clearing Channel discards the connection, so a faulted WCF channel is not reused
                // by the next call. A bare throw keeps the original stack trace.
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to modify client associate custom field
        /// </summary>
        /// <param name="clientAssociateCustomField">Client Associate custom field details</param>
        /// <returns>ClientAssociateCustomField object</returns>
        public ClientAssociateCustomField.ClientAssociateCustomField UpdateClientAssociateCustomField(ClientAssociateCustomField.ClientAssociateCustomField clientAssociateCustomField)
        {
            try
            {
                ClientAssociateCustomField.ClientAssociateCustomField clientAssociateCustomFieldResult = Channel.UpdateClientAssociateCustomField(clientAssociateCustomField);
                // Only the nested FirmCustomField is replaced with its localized form. The other
                // properties are returned exactly as the service sent them.
                clientAssociateCustomFieldResult.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(clientAssociateCustomFieldResult.FirmCustomField);
                return clientAssociateCustomFieldResult;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to get client associate custom field details
        /// </summary>
        /// <param name="firmCustomFieldGuid">Firm Custom Field Guid</param>
        /// <returns>ClientCustomField object</returns>
        public ClientAssociateCustomField.ClientCustomField GetClientAssociateCustomFieldDetails(Guid firmCustomFieldGuid)
        {
            try
            {
                ClientAssociateCustomField.ClientCustomField clientCustomField = Channel.GetClientAssociateCustomFieldDetails(firmCustomFieldGuid);
                // As with create and update, only FirmCustomField is replaced with its localized
                // form before returning.
                clientCustomField.FirmCustomField = ClientLocalizationHelper.LocalizeFirmCustomField(clientCustomField.FirmCustomField);
                return clientCustomField;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method is used to order or reorder firm custom fields for Client Associate range
        /// </summary>
        /// <param name="firmCustomFields">Collection of firm custom fields and their display order </param>
        /// <returns>FirmCustomFieldList object</returns>
        public FirmCustomFieldList OrderOrReorderClientAssociateCustomFields(FirmCustomFieldList firmCustomFields)
        {
            try
            {
                FirmCustomFieldList firmCustomFieldListResult = Channel.OrderOrReorderClientAssociateCustomFields(firmCustomFields);
                // Each element is passed to the localization helper in place. The list order
                // returned by the service is kept as the display order.
                firmCustomFieldListResult.ForEach(entity => entity = ClientLocalizationHelper.LocalizeFirmCustomField(entity));
                return firmCustomFieldListResult;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will be used to get Client Associate custom fields
        /// </summary>
        /// <returns>Client Associate custom fields details</returns>
        public ClientAssociateCustomFieldList GetAllClientAssociateCustomFields()
        {
            try
            {
                // The whole list is localized in a single helper call, inside the try block, so a
                // failure there also discards the channel.
                return ClientLocalizationHelper.LocalizeClientAssociateCustomField(Channel.GetAllClientAssociateCustomFields());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will be used to create the values of custom fields for Client Associate.
        /// </summary>
        /// <param name="clAscCustomFieldValuesRequest">Custom field values/details</param>
        /// <returns>Custom field values details</returns>
        public ClientAssociateCustomFieldValueList CreateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValuesRequest)
        {
            try
            {
                // Values are sent and returned without localization. Only field definitions go
                // through ClientLocalizationHelper.
                return Channel.CreateCustomFieldValueForClientAssociate(clAscCustomFieldValuesRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will be used to update the values of custom fields for Client Associate
        /// </summary>
        /// <param name="clAscCustomFieldValues">Custom field values/details</param>
        /// <returns>Custom field values details</returns>
        public ClientAssociateCustomFieldValueList UpdateCustomFieldValueForClientAssociate(ClientAssociateCustomFieldValueList clAscCustomFieldValues)
        {
            try
            {
                // Same as create: the values are passed through without localization.
                return Channel.UpdateCustomFieldValueForClientAssociate(clAscCustomFieldValues);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This method will return the custom field values for the requested Client Associate
        /// </summary>
        /// <param name="clientAssociateGuid">Client Associate Guid</param>
        /// <returns>CustomFieldValueForClientAssociate object</returns>
        public CustomFieldValueForClientAssociate GetCustomFieldValueForClientAssociate(Guid clientAssociateGuid)
        {
            try
            {
                CustomFieldValueForClientAssociate customFieldValueForClientAssociate = Channel.GetCustomFieldValueForClientAssociate(clientAssociateGuid);
                // Only the ClientAssociateCustomFields collection is localized. The values
                // themselves stay exactly as the service returned them.
                customFieldValueForClientAssociate.ClientAssociateCustomFields = ClientLocalizationHelper.LocalizeClientAssociateCustomField(customFieldValueForClientAssociate.ClientAssociateCustomFields);
                return customFieldValueForClientAssociate;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
