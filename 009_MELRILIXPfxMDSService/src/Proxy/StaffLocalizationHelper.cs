/*
 * Fills readable names on staff, client, team, custom-field and notification data contracts by
 * looking their codes up in ResourceWrapper lookup tables. It also builds code-and-name pick lists
 * from whole lookup tables and rewrites timestamps through ToLocalTime or
 * DateTimeHelper.GetUTCDateTime. Every method is static and keeps no state. Each changes the
 * object it receives in place and returns that same reference, except
 * LocalizeNotificationLookupList, which builds a new list. The profile and custom-field methods
 * delegate to shared helpers, and the StaffList overload calls the per-staff overload for each
 * element.
 */
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.ResourceWrapper;
using MELRILIX.Pfx.MDS.Service.Client;
using MELRILIX.Pfx.MDS.Service.FirmTeam;
using MELRILIX.Pfx.MDS.Service.Notification;
using MELRILIX.Pfx.MDS.Service.Staff;
using MELRILIX.Pfx.MDS.Service.StaffCustomField;
using System;
using System.Collections.Generic;
using Team = MELRILIX.Pfx.MDS.Service.FirmTeam.Team;
using TeamList = MELRILIX.Pfx.MDS.Service.FirmTeam.TeamList;
using TeamStaffList = MELRILIX.Pfx.MDS.Service.Staff.TeamStaffList;
using TeamMemberRoleDetailList = MELRILIX.Pfx.MDS.Service.Staff.TeamMemberRoleDetailList;
using SimpleStaffBaseList = MELRILIX.Pfx.MDS.Service.Staff.SimpleStaffBaseList;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Because each method mutates its argument and returns the same instance, the result can be
    /// read through the return value or through the reference the caller already holds.
    /// </summary>
    public static class StaffLocalizationHelper
    {
        /// <summary>
        /// Localize Team Member Role Detail
        /// </summary>
        /// <param name="detailsList"></param>
        /// <returns></returns>
        public static TeamMemberRoleDetailList LocalizeTeamMemberRoleDetail(TeamMemberRoleDetailList detailsList)
        {
            // A null list is passed straight through, and an empty list causes no lookups at all.
            if (detailsList != null)
                detailsList.ForEach(detail =>
                {
                    // Items with no HireType keep whatever HireTypeName they already carry, so a
                    // missing code never overwrites an existing name. IsNullOrEmpty is the test,
                    // so a code of a single space still goes to the lookup.
                    if (detail != null && !string.IsNullOrEmpty(detail.HireType))
                        detail.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(LookupData.HireType, detail.HireType);
                });
            return detailsList;
        }

        /// <summary>
        /// Localize Team Staff data
        /// </summary>
        /// <param name="detailsList"></param>
        /// <returns></returns>
        public static TeamStaffList LocalizeTeamStaff(TeamStaffList detailsList)
        {
            // Same HireType-to-HireTypeName mapping as LocalizeTeamMemberRoleDetail, applied to
            // each non-null item of a TeamStaffList.
            if (detailsList != null)
                detailsList.ForEach(detail =>
                {
                    if (detail != null && !string.IsNullOrEmpty(detail.HireType))
                        detail.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(LookupData.HireType, detail.HireType);
                });
            return detailsList;
        }

        /// <summary>
        /// Localize Staff Addresses
        /// </summary>
        /// <param name="staff"></param>
        /// <returns></returns>
        public static Staff.Staff LocalizeStaffAddresses(Staff.Staff staff)
        {
            // Every guard in the chain must hold before Addresses is touched; if the staff, its
            // BaseAddress or the address list is null, the staff comes back unchanged.
            if (staff != null && staff.BaseAddress != null && staff.BaseAddress.Addresses != null)
                staff.BaseAddress.Addresses.ForEach(address =>
                {
                    // StateOrRegion is overwritten with the description found for StateCode in the
                    // StateProvince table; addresses without a StateCode keep their current
                    // StateOrRegion.
                    if (address != null && !string.IsNullOrEmpty(address.StateCode))
                        address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(LookupData.StateProvince, address.StateCode);
                });
            return staff;
        }

        /// <summary>
        /// Localize StaffList Addresses
        /// </summary>
        /// <param name="staffList"></param>
        /// <returns></returns>
        public static StaffList LocalizeStaffListAddresses(StaffList staffList)
        {
            // Each element is updated in place by the per-staff overload below, which returns the
            // same object it was given, so the list holds the localized staff afterward without
            // any element being replaced.
            if (staffList != null)
                staffList.ForEach(staff => staff = LocalizeStaffListAddresses(staff));
            return staffList;
        }

        /// <summary>
        /// Localize Staff Addresses
        /// </summary>
        /// <param name="staff"></param>
        /// <returns></returns>
        public static Staff.Staff LocalizeStaffListAddresses(Staff.Staff staff)
        {
            // Per-staff overload used by the StaffList version; it applies the same
            // StateCode-to-StateOrRegion mapping as LocalizeStaffAddresses and can also be called
            // on its own for one staff.
            if (staff != null && staff.BaseAddress != null && staff.BaseAddress.Addresses != null)
                staff.BaseAddress.Addresses.ForEach(address =>
                {
                    if (address != null && !string.IsNullOrEmpty(address.StateCode))
                        address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StateProvince, address.StateCode);
                });
            return staff;
        }

        /// <summary>
        /// Localize SimpleStaffBase for HireTypeName
        /// </summary>
        /// <param name="staffList"></param>
        /// <returns></returns>
        public static Staff.SimpleStaffBaseList LocalizeSimpleStaffBase(SimpleStaffBaseList staffList)
        {
            // The return type is written as Staff.SimpleStaffBaseList while the parameter uses the
            // alias; both name the same type, so the argument itself is returned after its
            // HireTypeName values are filled.
            if (staffList != null)
                staffList.ForEach(staff =>
                {
                    if (staff != null && !string.IsNullOrEmpty(staff.HireType))
                        staff.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(LookupData.HireType, staff.HireType);
                });
            return staffList;
        }

        /// <summary>
        /// Localize StaffProfileAddressPhoneReferenceDetails
        /// </summary>
        /// <param name="referenceDetails"></param>
        /// <returns></returns>
        public static StaffProfileAddressPhoneReferenceDetails LocalizeStaffProfileAddressPhoneReferenceDetails(StaffProfileAddressPhoneReferenceDetails referenceDetails)
        {
            // Only the two pick lists are written; every other field of referenceDetails is left
            // as it is.
            if (referenceDetails != null)
            {
                // A new list is assigned on each call, so calling this twice rebuilds the
                // countries rather than appending duplicates.
                referenceDetails.CountryList = new LuEntityForReferenceDetailsList();
                // Each entry of the country table becomes one list item, with the key as Code and
                // the value as Name, added in the order the dictionary enumerates them.
                Dictionary<string, string> countryData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.CountryCode, false);
                foreach (KeyValuePair<string, string> country in countryData)
                {
                    referenceDetails.CountryList.Add(new LuEntityForReferenceDetails { Code = country.Key, Name = country.Value });
                }

                // Built the same way as the country list, but the key goes to StateProvinceCode
                // and the value to LongName.
                referenceDetails.StateProvinceList = new StateProvinceForReferenceDetailsList();
                Dictionary<string, string> stateProvinceData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.StateProvince, false);
                foreach (KeyValuePair<string, string> stateProvince in stateProvinceData)
                {
                    referenceDetails.StateProvinceList.Add(new Staff.StateProvinceForReferenceDetails { StateProvinceCode = stateProvince.Key, LongName = stateProvince.Value });
                }
            }
            return referenceDetails;
        }

        /// <summary>
        /// Localize StaffProfileGRDetails
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public static StaffProfileGRDetails LocalizeStaffProfileGRDetails(StaffProfileGRDetails details)
        {
            // A null details object is returned as is, and no lookup table is read.
            if (details != null)
            {
                // All three tables are read before any list is replaced, so if a lookup call
                // throws, the existing lists are still in place.
                Dictionary<string, string> staffStatusData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.StaffStatus, false);
                Dictionary<string, string> honorificData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Honorific, false);
                Dictionary<string, string> suffixData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Suffix, false);

                // Fresh lists on every call mean repeated calls rebuild the entries instead of
                // adding to them.
                details.StaffStatusList = new LuEntityForReferenceDetailsList();
                details.HonorificList = new LuEntityForReferenceDetailsList();
                details.SuffixList = new LuEntityForReferenceDetailsList();

                // Each table entry becomes one LuEntityForReferenceDetails with the key as Code
                // and the value as Name; an empty table leaves an empty but non-null list.
                foreach (KeyValuePair<string, string> o in staffStatusData)
                {
                    details.StaffStatusList.Add(new LuEntityForReferenceDetails { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in honorificData)
                {
                    details.HonorificList.Add(new LuEntityForReferenceDetails { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in suffixData)
                {
                    details.SuffixList.Add(new LuEntityForReferenceDetails { Code = o.Key, Name = o.Value });
                }

                // Called only inside the null check because the helper dereferences details
                // without testing it.
                LocalizeStaffProfileGRSetFirmDefaultSetupDetails(details);
            }
            return details;
        }

        /// <summary>
        /// Localize StaffProfileGRSetFirmDefaultSetupDetails
        /// </summary>
        /// <param name="details"></param>
        private static void LocalizeStaffProfileGRSetFirmDefaultSetupDetails(StaffProfileGRDetails details)
        {
            // A null FirmDefaultSetupDetail leaves the details as they are; the pick lists built
            // by the caller are not affected.
            if (details.FirmDefaultSetupDetail != null)
            {
                // Each code is mapped only when it holds a non-blank character; a code of " "
                // leaves the matching Name untouched, unlike the IsNullOrEmpty checks used
                // elsewhere in this class.
                if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.PhoneExtMaskFormatCd))
                {
                    // Each Cd field has its own table: PhoneExtensionMask, PhoneMask,
                    // StaffReportNameFormat and StaffSortNameFormat. The four checks are
                    // independent, so one blank code does not stop the other three.
                    details.FirmDefaultSetupDetail.PhoneExtMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PhoneExtensionMask, details.FirmDefaultSetupDetail.PhoneExtMaskFormatCd);
                }
                if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.PhoneMaskFormatCd))
                {
                    details.FirmDefaultSetupDetail.PhoneMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PhoneMask, details.FirmDefaultSetupDetail.PhoneMaskFormatCd);
                }
                if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.ReportNameFormatCd))
                {
                    details.FirmDefaultSetupDetail.ReportNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StaffReportNameFormat, details.FirmDefaultSetupDetail.ReportNameFormatCd);
                }
                if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.SortNameFormatCd))
                {
                    details.FirmDefaultSetupDetail.SortNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StaffSortNameFormat, details.FirmDefaultSetupDetail.SortNameFormatCd);
                }
            }
        }

        /// <summary>
        /// Localize StaffCustomField
        /// </summary>
        /// <param name="customField"></param>
        /// <returns></returns>
        public static StaffCustomField.StaffCustomField LocalizeStaffCustomField(StaffCustomField.StaffCustomField customField)
        {
            // Only the nested FirmCustomField is localized, and a null FirmCustomField is handled
            // by the callee's own check.
            if (customField != null)
            {
                LocalizeFirmCustomField(customField.FirmCustomField);
            }
            return customField;
        }

        /// <summary>
        /// Localize FirmCustomField
        /// </summary>
        /// <param name="customField"></param>
        /// <returns></returns>
        public static StaffCustomField.FirmCustomField LocalizeFirmCustomField(StaffCustomField.FirmCustomField customField)
        {
            // The lookup runs only when the field, its CustomFieldDataType and a non-blank
            // CustomFieldDataTypeCd are all present; otherwise the field is returned untouched.
            if (customField != null && customField.CustomFieldDataType != null && !string.IsNullOrWhiteSpace(customField.CustomFieldDataType.CustomFieldDataTypeCd))
            {
                // The chained assignment stores the one description in both Name and Description.
                customField.CustomFieldDataType.Name = customField.CustomFieldDataType.Description = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.CustomFieldDataType, customField.CustomFieldDataType.CustomFieldDataTypeCd);
            }
            return customField;
        }

        /// <summary>
        /// localize FirmCustomFieldList
        /// </summary>
        /// <param name="customFieldList"></param>
        /// <returns></returns>
        public static StaffCustomField.FirmCustomFieldList LocalizeFirmCustomField(StaffCustomField.FirmCustomFieldList customFieldList)
        {
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                {
                    if (entity != null)
                    {
                        // The callee mutates entity and returns the same object, so the list item
                        // is already updated in place; the assignment only rebinds the lambda
                        // parameter.
                        entity = LocalizeFirmCustomField(entity);
                    }
                });
            }
            return customFieldList;
        }

        /// <summary>
        /// Localize StaffCustomFieldList
        /// </summary>
        /// <param name="customFieldList"></param>
        /// <returns></returns>
        public static StaffCustomField.StaffCustomFieldList LocalizeStaffCustomFieldList(StaffCustomField.StaffCustomFieldList customFieldList)
        {
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                {
                    if (entity != null)
                    {
                        // The callee returns the same object it received, so FirmCustomField ends
                        // up holding the same instance, now with its localized names.
                        entity.FirmCustomField = LocalizeFirmCustomField(entity.FirmCustomField);
                    }
                });
            }
            return customFieldList;
        }

        #region Notification
        /// <summary>
        /// To Localize BaseNotificationList
        /// </summary>
        /// <param name="notificationList"></param>
        /// <returns></returns>
        public static Service.Notification.BaseNotificationList LocalizeBaseNotification(Service.Notification.BaseNotificationList notificationList)
        {
            if (notificationList != null)
                notificationList.ForEach(entity =>
                 {
                     // BaseNotificationPriorityName is filled from the NotificationPriority table;
                     // entries without a priority code keep their current name.
                     if (entity != null && !string.IsNullOrEmpty(entity.BaseNotificationPriorityCd))
                     {
                         entity.BaseNotificationPriorityName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.NotificationPriority, entity.BaseNotificationPriorityCd);
                     }
                 });
            return notificationList;
        }

        /// <summary>
        /// Applies the same priority-name mapping as LocalizeBaseNotification to the
        /// BaseNotificationList inside a NotificationList; a null outer object or a null inner list
        /// returns the input untouched.
        /// </summary>
        public static Service.Notification.NotificationList LocalizeNotification(Service.Notification.NotificationList notificationList)
        {
            if (notificationList != null && notificationList.BaseNotificationList != null)
                notificationList.BaseNotificationList.ForEach(entity =>
                {
                    if (entity != null && !string.IsNullOrEmpty(entity.BaseNotificationPriorityCd))
                    {
                        entity.BaseNotificationPriorityName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.NotificationPriority, entity.BaseNotificationPriorityCd);
                    }
                });
            return notificationList;
        }

        /// <summary>
        /// To localize NotificationDeliveryMethod
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        public static Service.Notification.NotificationDeliveryMethod LocalizeNotificationDeliveryMethod(Service.Notification.NotificationDeliveryMethod method)
        {
            // Name is set from the NotificationDeliveryMethod table only when a code is present;
            // otherwise the method is returned as received.
            if (method != null && !string.IsNullOrEmpty(method.NotificationDeliveryMethodCd))
            {
                method.Name = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.NotificationDeliveryMethod, method.NotificationDeliveryMethodCd);
            }
            return method;
        }

        /// <summary>
        /// To Localize ConfiguredNotificationList
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public static Service.Notification.ConfiguredNotificationList LocalizeConfiguredNotification(Service.Notification.ConfiguredNotificationList entityList)
        {
            if (entityList != null)
                entityList.ForEach(entity =>
                 {
                     // The frequency name lives on the nested NotificationRule, so a configured
                     // notification with no rule or no NotificationFrequencyCode is skipped.
                     if (entity != null && entity.NotificationRule != null && !string.IsNullOrEmpty(entity.NotificationRule.NotificationFrequencyCode))
                         entity.NotificationRule.NotificationFrequencyName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.NotificationFrequency, entity.NotificationRule.NotificationFrequencyCode);
                 });
            return entityList;
        }

        /// <summary>
        /// To Localize LookupDataType list and its values
        /// </summary>
        /// <param name="lookupDataType"></param>
        /// <returns></returns>
        public static MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList LocalizeNotificationLookupList(Enum lookupDataType)
        {
            // Accepts any lookup enum value and turns its whole table into a new list, so unlike
            // the other methods it returns a fresh object rather than its argument.
            Dictionary<string, string> ld = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(lookupDataType, false);
            MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList list = new MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList();
            foreach (KeyValuePair<string, string> k in ld)
            {
                // Each entry gets its key as Code and its value as both Name and Description; an
                // empty table yields an empty list.
                list.Add(new MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntity() { Code = k.Key, Name = k.Value, Description = k.Value });
            }
            return list;
        }

        /// <summary>
        /// To Localize Xml
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public static NotificationConditionList LocalizeNotificationCondition(NotificationConditionList entityList)
        {
            if (entityList != null)
            {
                entityList.ForEach(entity =>
                {
                    if (entity != null)
                    {
                        // InternalId, as text, is the key for all three XML lookups; Condition,
                        // Message and Subject each come from the child node of that name under the
                        // NotificationCondition entry. These three are assigned without looking at
                        // their current values, so existing text is replaced by whatever
                        // GetXMLNode returns.
                        entity.Condition = ResourceWrapper.ResourceWrapper.GetXMLNode(ResourceWrapper.LookupData.NotificationCondition, entity.InternalId.ToString(), "Condition");
                        entity.Message = ResourceWrapper.ResourceWrapper.GetXMLNode(ResourceWrapper.LookupData.NotificationCondition, entity.InternalId.ToString(), "Message");
                        entity.Subject = ResourceWrapper.ResourceWrapper.GetXMLNode(ResourceWrapper.LookupData.NotificationCondition, entity.InternalId.ToString(), "Subject");
                        // Unlike the other lookups here, FrequenceTypeCd is passed with no
                        // emptiness check, and the table used is EventCondition.
                        entity.FrequencyTypeName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.EventCondition, entity.FrequenceTypeCd);
                        if (entity.RecipientTypes != null)
                        {
                            // Recipient types are optional; each one with a Code gets the same
                            // description written to both Name and Description.
                            entity.RecipientTypes.ForEach(recipientType =>
                                        {
                                            if (recipientType != null && !string.IsNullOrEmpty(recipientType.Code))
                                            {
                                                recipientType.Name = recipientType.Description = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.NotificationRecipientType, recipientType.Code);
                                            }
                                        });
                        }
                    }
                });
            }
            return entityList;
        }
        #endregion


        /// <summary>
        /// To localize StaffProfileGRDetailsInfo
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public static DataContracts.StaffProfileGRDetailsInfo LocalizeStaffProfileGRDetailsInfo(DataContracts.StaffProfileGRDetailsInfo details)
        {
            // Follows LocalizeStaffProfileGRDetails for the DataContracts shape: it adds a
            // Language list, uses List<LookupEntityInfo>, and performs the firm default setup
            // mapping inline rather than through the private helper.
            if (details != null)
            {
                Dictionary<string, string> languageData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Language, false);
                Dictionary<string, string> staffStatusData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.StaffStatus, false);
                Dictionary<string, string> honorificData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Honorific, false);
                Dictionary<string, string> suffixData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Suffix, false);

                // New lists on every call, so the rebuilt entries replace any from an earlier
                // call.
                details.LanguageList = new List<DataContracts.LookupEntityInfo>();
                details.StaffStatusList = new List<DataContracts.LookupEntityInfo>();
                details.HonorificList = new List<DataContracts.LookupEntityInfo>();
                details.SuffixList = new List<DataContracts.LookupEntityInfo>();

                // Each of the four tables fills its own list, with the key as Code and the value
                // as Name; an empty table leaves that list empty but not null.
                foreach (KeyValuePair<string, string> o in languageData)
                {
                    details.LanguageList.Add(new DataContracts.LookupEntityInfo { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in staffStatusData)
                {
                    details.StaffStatusList.Add(new DataContracts.LookupEntityInfo { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in honorificData)
                {
                    details.HonorificList.Add(new DataContracts.LookupEntityInfo { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in suffixData)
                {
                    details.SuffixList.Add(new DataContracts.LookupEntityInfo { Code = o.Key, Name = o.Value });
                }

                // The same four IsNullOrWhiteSpace-guarded code lookups as
                // LocalizeStaffProfileGRSetFirmDefaultSetupDetails.
                if (details.FirmDefaultSetupDetail != null)
                {
                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.PhoneExtMaskFormatCd))
                    {
                        details.FirmDefaultSetupDetail.PhoneExtMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PhoneExtensionMask, details.FirmDefaultSetupDetail.PhoneExtMaskFormatCd);
                    }
                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.PhoneMaskFormatCd))
                    {
                        details.FirmDefaultSetupDetail.PhoneMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PhoneMask, details.FirmDefaultSetupDetail.PhoneMaskFormatCd);
                    }
                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.ReportNameFormatCd))
                    {
                        details.FirmDefaultSetupDetail.ReportNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StaffReportNameFormat, details.FirmDefaultSetupDetail.ReportNameFormatCd);
                    }
                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetupDetail.SortNameFormatCd))
                    {
                        details.FirmDefaultSetupDetail.SortNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StaffSortNameFormat, details.FirmDefaultSetupDetail.SortNameFormatCd);
                    }

                    // The created and last-updated timestamps are converted with ToLocalTime,
                    // which uses the time zone of the machine running this code. The conversion
                    // happens only when FirmDefaultSetupDetail exists, and it is applied again on
                    // each call.
                    details.FirmDefaultSetupDetail.CreatedDateTime = details.FirmDefaultSetupDetail.CreatedDateTime.ToLocalTime();
                    details.FirmDefaultSetupDetail.LastUpdatedDateTime = details.FirmDefaultSetupDetail.LastUpdatedDateTime.ToLocalTime();
                }
            }
            return details;
        }

        /// <summary>
        /// To localize Simple staff's time zone
        /// </summary>
        /// <param name="simpleStaffBaseInfoList"></param>
        /// <returns></returns>
        public static DataContracts.SimpleStaffBaseInfo[] LocalizeSimpleStaffBaseInfoForLocalDate(DataContracts.SimpleStaffBaseInfo[] simpleStaffBaseInfoList)
        {
            // Null or empty arrays are returned at once; the array itself is never resized or
            // replaced.
            if (simpleStaffBaseInfoList != null && simpleStaffBaseInfoList.Length > 0)
            {
                // The loop writes through each element's properties, so the objects held in the
                // array change while the array stays the same.
                foreach (DataContracts.SimpleStaffBaseInfo simpleStaffBaseInfo in simpleStaffBaseInfoList)
                {
                    if (simpleStaffBaseInfo != null)
                    {
                        // TerminationDate, LastActiveDtTm and LastInactiveDtTm are converted with
                        // ToLocalTime for every non-null element; all other fields are left alone.
                        simpleStaffBaseInfo.TerminationDate = simpleStaffBaseInfo.TerminationDate.ToLocalTime();

                        simpleStaffBaseInfo.LastActiveDtTm = simpleStaffBaseInfo.LastActiveDtTm.ToLocalTime();

                        simpleStaffBaseInfo.LastInactiveDtTm = simpleStaffBaseInfo.LastInactiveDtTm.ToLocalTime();
                    }
                }
            }
            return simpleStaffBaseInfoList;
        }

        /// <summary>
        /// To localize Simple client's time zone
        /// </summary>
        /// <param name="simpleClientBaseInfoList"></param>
        /// <returns></returns>
        public static List<DataContracts.SimpleClientBaseInfo> LocalizeSimpleClientBaseInfoForLocalDate(List<DataContracts.SimpleClientBaseInfo> simpleClientBaseInfoList)
        {
            if (simpleClientBaseInfoList != null && simpleClientBaseInfoList.Count > 0)
            {
                foreach (DataContracts.SimpleClientBaseInfo simpleClientBaseInfo in simpleClientBaseInfoList)
                {
                    if (simpleClientBaseInfo != null)
                    {
                        // Five client timestamps are converted to local time; each assignment
                        // reads only its own field, so their order does not matter.
                        simpleClientBaseInfo.LastActiveDateTime = simpleClientBaseInfo.LastActiveDateTime.ToLocalTime();

                        simpleClientBaseInfo.LastInactiveDateTime = simpleClientBaseInfo.LastInactiveDateTime.ToLocalTime();

                        simpleClientBaseInfo.LastLitigationHoldDateTime = simpleClientBaseInfo.LastLitigationHoldDateTime.ToLocalTime();

                        simpleClientBaseInfo.LastOnHoldDateTime = simpleClientBaseInfo.LastOnHoldDateTime.ToLocalTime();

                        simpleClientBaseInfo.TerminationDate = simpleClientBaseInfo.TerminationDate.ToLocalTime();
                    }
                }
            }
            return simpleClientBaseInfoList;
        }

        /// <summary>
        /// To localize client group assignment's time zone
        /// </summary>
        /// <param name="clientGroupAssignmentsList"></param>
        /// <returns></returns>
        public static List<DataContracts.ClientGroupAssignments> LocalizeClientGroupAssignmentsForLocalDate(List<DataContracts.ClientGroupAssignments> clientGroupAssignmentsList)
        {
            if (clientGroupAssignmentsList != null && clientGroupAssignmentsList.Count > 0)
            {
                foreach (DataContracts.ClientGroupAssignments clientGroupAssignments in clientGroupAssignmentsList)
                {
                    if (clientGroupAssignments != null)
                    {
                        // Only the client group's created and last-updated times are converted;
                        // other fields of the assignment are untouched.
                        clientGroupAssignments.ClientGroupCreatedDateTime = clientGroupAssignments.ClientGroupCreatedDateTime.ToLocalTime();

                        clientGroupAssignments.ClientGroupLastUpdatedDateTime = clientGroupAssignments.ClientGroupLastUpdatedDateTime.ToLocalTime();
                    }
                }
            }
            return clientGroupAssignmentsList;
        }




        /// <summary>
        /// To localize ReportNameFormatName
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public static DataContracts.StaffProfileGenUM LocalizeStaffProfileGenUM(DataContracts.StaffProfileGenUM details)
        {
            // ReportNameFormatName is set only when ReportNameFormatCd is non-empty; otherwise
            // details come back unchanged.
            if (details != null && !string.IsNullOrEmpty(details.ReportNameFormatCd))
            {
                details.ReportNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StaffReportNameFormat, details.ReportNameFormatCd);
            }
            return details;
        }

        /// <summary>
        /// LocalizeClientProfileGenUM
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public static DataContracts.ClientProfileGenUM LocalizeClientProfileGenUM(DataContracts.ClientProfileGenUM details)
        {
            // The three pick lists belong to ClientProfileSRDetailsUM, so when that is null the
            // details come back without any list built.
            if (details != null && details.ClientProfileSRDetailsUM != null)
            {
                // The class, type and status tables are each read once. Each list then receives
                // one LuEntityInfo per table entry, with the key as Code and the value as Name.
                Dictionary<string, string> clientClassData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientClass, false);
                Dictionary<string, string> clientTypeData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientType, false);
                Dictionary<string, string> clientStatusData = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientStatus, false);

                details.ClientProfileSRDetailsUM.ClientClassList = new List<DataContracts.LuEntityInfo>();
                details.ClientProfileSRDetailsUM.ClientTypeList = new List<DataContracts.LuEntityInfo>();
                details.ClientProfileSRDetailsUM.ClientStatusList = new List<DataContracts.LuEntityInfo>();

                foreach (KeyValuePair<string, string> o in clientClassData)
                {
                    details.ClientProfileSRDetailsUM.ClientClassList.Add(new DataContracts.LuEntityInfo { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in clientTypeData)
                {
                    details.ClientProfileSRDetailsUM.ClientTypeList.Add(new DataContracts.LuEntityInfo { Code = o.Key, Name = o.Value });
                }
                foreach (KeyValuePair<string, string> o in clientStatusData)
                {
                    details.ClientProfileSRDetailsUM.ClientStatusList.Add(new DataContracts.LuEntityInfo { Code = o.Key, Name = o.Value });
                }
            }
            return details;
        }


        /// <summary>
        /// Localize Team Staff info
        /// </summary>
        /// <param name="staffList"></param>
        /// <returns></returns>
        public static List<DataContracts.TeamStaffInfo> LocalizeTeamStaffInfo(List<DataContracts.TeamStaffInfo> staffList)
        {
            if (staffList != null)
                staffList.ForEach(entity =>
                {
                    // TeamStaffInfo names its code field HireTypecd; otherwise this is the same
                    // HireType lookup used for the other staff lists.
                    if (entity != null && !string.IsNullOrEmpty(entity.HireTypecd))
                        entity.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.HireType, entity.HireTypecd);
                });
            return staffList;
        }

        /// <summary>
        /// localize AddressPhoneEmailDetails
        /// </summary>
        /// <param name="addressPhoneEmailDetails"></param>
        /// <returns></returns>
        public static DataContracts.AddressPhoneEmailDetails LocalizeAddressPhoneEmailDetails(DataContracts.AddressPhoneEmailDetails addressPhoneEmailDetails)
        {
            // Only the ClientAddress collection is localized; each address with a StateCode gets
            // StateOrRegion from the StateProvince table.
            if (addressPhoneEmailDetails != null && addressPhoneEmailDetails.ClientAddress != null)
                addressPhoneEmailDetails.ClientAddress.ForEach(address =>
                {
                    if (address != null && !string.IsNullOrEmpty(address.StateCode))
                        address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.StateProvince, address.StateCode);
                });
            return addressPhoneEmailDetails;
        }
        /// <summary>
        /// Passes both Team timestamps of every non-null team through
        /// DateTimeHelper.GetUTCDateTime, storing the result back in the same field.
        /// </summary>
        public static TeamList GetDateForTeamList(TeamList responseList)
        {
            if (responseList != null)
                responseList.ForEach(team =>
                {
                    if (team != null)
                    {
                        team.CreatedDateTime = DateTimeHelper.GetUTCDateTime(team.CreatedDateTime);
                        team.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(team.LastUpdatedDateTime);
                    }
                });
            return responseList;
        }

        /// <summary>
        /// Single-team form of GetDateForTeamList, converting the same two fields.
        /// </summary>
        public static Team GetDateForTeam(Team team)
        {
            if (team != null)
            {
                team.CreatedDateTime = DateTimeHelper.GetUTCDateTime(team.CreatedDateTime);
                team.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(team.LastUpdatedDateTime);
            }
            return team;
        }


        /// <summary>
        /// NoteDateTime, CreatedDateTime and LastUpdatedDateTime are each run through
        /// DateTimeHelper.GetUTCDateTime, each converted from its own value.
        /// </summary>
        public static StaffNoteList GetDateForStaffNoteList(StaffNoteList staffNoteList)
        {
            if (staffNoteList != null)
                staffNoteList.ForEach(note =>
                {
                    if (note != null)
                    {
                        note.NoteDateTime = DateTimeHelper.GetUTCDateTime(note.NoteDateTime);
                        note.CreatedDateTime = DateTimeHelper.GetUTCDateTime(note.CreatedDateTime);
                        note.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(note.LastUpdatedDateTime);
                    }
                });
            return staffNoteList;
        }

        /// <summary>
        /// Unlike GetDateForStaffNoteList, only LastUpdatedDateTime is written, and its new value
        /// is derived from CreatedDateTime rather than from its own old value.
        /// </summary>
        public static StaffNoteList GetCreatedDateForStaffNoteList(StaffNoteList staffNoteList)
        {
            if (staffNoteList != null)
                staffNoteList.ForEach(note =>
                {
                    if (note != null)
                    {
                        // For a note created at time C and last updated at time U,
                        // LastUpdatedDateTime becomes GetUTCDateTime(C) and U is discarded.
                        // NoteDateTime and CreatedDateTime keep their values as received.
                        note.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(note.CreatedDateTime);
                    }
                });
            return staffNoteList;
        }


        /// <summary>
        /// To localize Notification
        /// </summary>
        /// <param name="responseList"></param>
        /// <returns></returns>
        public static MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetDateForBaseNotificationList(BaseNotificationList responseList)
        {
            if (responseList != null)
                responseList.ForEach(baseNotification =>
                {
                    if (baseNotification != null)
                    {
                        // Both timestamps go through DateTimeHelper.GetUTCDateTime before the work
                        // product name is looked up.
                        baseNotification.BaseNotificationReceivedDtTm = DateTimeHelper.GetUTCDateTime(baseNotification.BaseNotificationReceivedDtTm);
                        baseNotification.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(baseNotification.LastUpdatedDateTime);

                        // WorkProductID, as text, is the key into the WorkProduct table. The
                        // description is fetched once for the check and again for the assignment,
                        // and WorkProductName keeps its previous value when the lookup gives null
                        // or empty.
                        if (!string.IsNullOrEmpty(ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.WorkProduct, baseNotification.WorkProductID.ToString())))
                            baseNotification.WorkProductName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.WorkProduct, baseNotification.WorkProductID.ToString());
                    }
                });
            return responseList;
        }

        /// <summary>
        /// The same timestamp and WorkProductName handling as GetDateForBaseNotificationList,
        /// applied to the BaseNotificationList inside a NotificationList.
        /// </summary>
        public static MELRILIX.Pfx.MDS.Service.Notification.NotificationList GetDateForNotificationList(MELRILIX.Pfx.MDS.Service.Notification.NotificationList responseList)
        {
            if (responseList != null && responseList.BaseNotificationList != null)
                responseList.BaseNotificationList.ForEach(baseNotification =>
                {
                    if (baseNotification != null)
                    {
                        baseNotification.BaseNotificationReceivedDtTm = DateTimeHelper.GetUTCDateTime(baseNotification.BaseNotificationReceivedDtTm);
                        baseNotification.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(baseNotification.LastUpdatedDateTime);

                        if (!string.IsNullOrEmpty(ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.WorkProduct, baseNotification.WorkProductID.ToString())))
                            baseNotification.WorkProductName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.WorkProduct, baseNotification.WorkProductID.ToString());

                    }
                });
            return responseList;
        }

        /// <summary>
        /// To localize GetMobileResponsibleStaffData
        /// </summary>
        /// <param name="staffs"></param>
        /// <returns></returns>
        public static MobileResponsibleStaffList LocalizeMoblieResponsibleStaffData(MobileResponsibleStaffList staffs)
        {
            if (staffs != null)
                staffs.ForEach(staff =>
                {
                    // Staff without an Addresses collection are skipped; their other fields are
                    // not touched.
                    if (staff != null && staff.Addresses != null)
                    {
                        staff.Addresses.ForEach(adr =>
                        {
                            // Country holds the code, and CountryName receives its description
                            // from the CountryCode table; addresses with no Country keep their
                            // current CountryName.
                            if (adr != null && !string.IsNullOrEmpty(adr.Country))
                                adr.CountryName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.CountryCode, adr.Country);
                        });
                    }
                });
            return staffs;
        }
    }
}
