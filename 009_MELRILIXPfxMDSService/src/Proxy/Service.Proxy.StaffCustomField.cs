using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.Service.Proxy;
using System;
using System.ServiceModel;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    using MELRILIX.Pfx.MDS.Service.StaffCustomField;

    /// <summary>
    /// Proxy for the staff custom field service; results that carry firm custom field data are
    /// localized after the call returns.
    /// </summary>
    public class StaffCustomFieldServiceSIChannel : ProxyBase<StaffCustomFieldService>, StaffCustomFieldService
    {
        public StaffCustomFieldServiceSIChannel()
            :
                base("StaffCustomFieldServiceEndpointConfigurationName")
        {
        }

        public StaffCustomFieldServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            :
                base("StaffCustomFieldServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }

        /// <summary>
        /// Calls the corresponding method on Server to save the information.
        /// </summary> 
        /// <param name="staffCustomField">StaffCustomField Information that needs to be saved</param>
        /// <returns>Returns saved StaffCustomField data.</returns>
        public StaffCustomField CreateStaffCustomField(StaffCustomField staffCustomField)
        {
            try
            {
                // The result is dereferenced on the next line, so a null reply from the service
                // throws here and also discards the channel.
                StaffCustomField staffCustomFields = Channel.CreateStaffCustomField(staffCustomField);
                // Only the FirmCustomField part of the result is localized; the rest is returned
                // as received.
                staffCustomFields.FirmCustomField = StaffLocalizationHelper.LocalizeFirmCustomField(staffCustomFields.FirmCustomField);
                return staffCustomFields;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Calls the corresponding method on Server to Update the Staff Custom field.
        /// </summary> 
        /// <param name="staffCustomField">The complete details of the staffCustomField to be Updated.</param>
        /// <returns>Returns updated staffCustomField object.</returns>
        public StaffCustomField UpdateStaffCustomField(StaffCustomField staffCustomField)
        {
            try
            {
                StaffCustomField staffCustomFields = Channel.UpdateStaffCustomField(staffCustomField);
                // Same rule as create: only FirmCustomField is localized, and a null reply throws
                // and discards the channel.
                staffCustomFields.FirmCustomField = StaffLocalizationHelper.LocalizeFirmCustomField(staffCustomFields.FirmCustomField);
                return staffCustomFields;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls the corresponding method on Server to Get all existing staffCustomFields.
        /// </summary>
        /// <returns>List of StaffCustomField Information </returns>
        public StaffCustomFieldList GetAllStaffCustomFields()
        {
            try
            {
                return StaffLocalizationHelper.LocalizeStaffCustomFieldList(Channel.GetAllStaffCustomFields());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Calls the corresponding method on Server to Get all existing staffCustomFields with deleted records for Deletion Manager.
        /// </summary>
        /// <returns>List of StaffCustomField Information </returns>
        public StaffCustomFieldList GetAllStaffCustomFieldsForDM()
        {
            try
            {
                // Unlike the plain list, this one includes deleted records; it gets the same
                // localization.
                return StaffLocalizationHelper.LocalizeStaffCustomFieldList(Channel.GetAllStaffCustomFieldsForDM());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls the corresponding method on Server to Get all staff custom fields for a category
        /// </summary>
        /// <param name="staffCustomFieldUICategoryCd">Staff custom field category as input</param>
        /// <returns>List of staff custom field information</returns>
        public StaffCustomFieldList GetAllStaffCustomFieldsForUICategory(string staffCustomFieldUICategoryCd)
        {
            try
            {
                // Like the other list reads, this result is localized before it is returned.
                return StaffLocalizationHelper.LocalizeStaffCustomFieldList(Channel.GetAllStaffCustomFieldsForUICategory(staffCustomFieldUICategoryCd));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls the corresponding method on Server to Get StaffCustomField Information For a specified firm custom field
        /// </summary>
        /// <param name="firmCustomFieldGuid">Id of the firm custom field for which the staffCustomField Information needs to be retrieved</param>
        /// <returns>staffCustomField object with all the information.</returns>
        public StaffCustomField GetStaffCustomFieldDetails(Guid firmCustomFieldGuid)
        {
            try
            {
                return StaffLocalizationHelper.LocalizeStaffCustomField(Channel.GetStaffCustomFieldDetails(firmCustomFieldGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// This service method orders firm custom field and staff custom field based on their sequence number.
        /// </summary>
        public FirmCustomFieldList OrderOrReorderStaffCustomFields(FirmCustomFieldList firmCustomFields)
        {
            try
            {
                // The reordered list the server returns is localized before it goes back to the
                // caller.
                return StaffLocalizationHelper.LocalizeFirmCustomField(Channel.OrderOrReorderStaffCustomFields(firmCustomFields));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls corresponding method on Server to create staff CustomField Value.
        /// </summary>
        /// <param name="staffCustomFieldValues">List of StaffCustomField Information</param>
        /// <returns>List of StaffCustomField Information and identifier</returns>
        public StaffCustomFieldValueList CreateCustomFieldValueForStaff(StaffCustomFieldValueList staffCustomFieldValues)
        {
            try
            {
                // Value lists are passed through in both directions with no localization.
                return Channel.CreateCustomFieldValueForStaff(staffCustomFieldValues);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls the corresponding method on Server to Update the custom field values for staff.
        /// </summary> 
        /// <param name="staffCustomFieldValueList">The complete details of the staffCustomFieldValueList to be Updated.</param>
        /// <returns>An updated staffCustomFieldValueList object.</returns>
        public StaffCustomFieldValueList UpdateCustomFieldValueForStaff(StaffCustomFieldValueList staffCustomFieldValueList)
        {
            try
            {
                return Channel.UpdateCustomFieldValueForStaff(staffCustomFieldValueList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Calls the corresponding method on Server to retrieve the custom field values for a specified Staffguid.
        /// </summary> 
        /// <param name="staffGuid">The Id of the staff whose custom field values need to be retrieved.</param>
        /// <returns>CustomFieldValueForStaff object with all the information.</returns>
        public CustomFieldValueForStaff GetCustomFieldValueForStaff(Guid staffGuid, string staffCustomFieldUICategoryCd)
        {
            try
            {
                CustomFieldValueForStaff staffCustomField = Channel.GetCustomFieldValueForStaff(staffGuid, staffCustomFieldUICategoryCd);
                // Only the nested StaffCustomFields list is localized; a null reply throws here
                // and discards the channel.
                staffCustomField.StaffCustomFields = StaffLocalizationHelper.LocalizeStaffCustomFieldList(staffCustomField.StaffCustomFields);
                return staffCustomField;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
