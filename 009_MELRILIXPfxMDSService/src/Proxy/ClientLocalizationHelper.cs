/*
 * Fills display fields on client, contact, associate, group, note and custom-field data by looking
 * up codes through ResourceWrapper.GetDescription under a LookupData category. The categories
 * include state, country, contact suffix, client type, class and status, NAIC group, custom field
 * data type, and phone and name formats. Note and group timestamps are passed through
 * DateTimeHelper.GetUTCDateTime. Each public method changes its argument in place and returns that
 * same reference, so a null argument comes back as null. List methods walk their entries and
 * mostly delegate to single-object helpers such as LocalizeClientAddresses,
 * LocalizeFirmCustomField or LocalizeClientContactAddresses. Apart from one read-only DateTime
 * field the class holds no state, so the methods can be called in any order and from any caller
 * without setup.
 */
namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    using System;
    using System.Collections.Generic;
    using MELRILIX.Pfx.MDS.DataContracts;
    using MELRILIX.Pfx.MDS.ResourceWrapper;
    using MELRILIX.Pfx.MDS.Service.Client;
    using MELRILIX.Pfx.MDS.Service.ClientAssociate;
    using MELRILIX.Pfx.MDS.Service.ClientContact;
    using MELRILIX.Pfx.MDS.Service.ClientCustomField;
    using MELRILIX.Pfx.MDS.Service.ClientGroup;
    using MELRILIX.Pfx.MDS.Service.ClientNote;
    using ClientAscCustomField = MELRILIX.Pfx.MDS.Service.ClientAssociateCustomField;
    using GetAssignedClientContactsListItem = MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContacts;
    using GetAssignedClientContactsListResponse = MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContactsList;
    using ClientType = MELRILIX.Pfx.MDS.Service.Client.ClientType;

    /// <summary>
    /// Client Localization helper
    /// </summary>
    public static class ClientLocalizationHelper
    {
        /// <summary>
        /// Default database date time
        /// </summary>
        public static readonly DateTime DatabaseDateTime = new DateTime(1900, 1, 1, 12, 0, 0, 0);

        /// <summary>
        /// Localize the client address for given client contact
        /// </summary>
        /// <param name="clientContact">client contact</param>
        /// <returns>Localized client contact</returns>
        public static ClientContact LocalizeClientContactAddresses(ClientContact clientContact)
        {
            // A null contact falls straight through to the return, so callers get null back rather
            // than an exception.
            if (clientContact != null)
            {
                // Contact addresses (ClientContactAddress) are handled first and only get a state
                // description. The client addresses below also get a country name. Both passes
                // change the same contact object and neither reads the other's output, so swapping
                // them would give the same result.
                LocalizeAllClientContactAddressesStateOrRegion(clientContact);
                // Both the ClientAddress wrapper and its Addresses list must exist. If either is
                // null, client-address localization is skipped, but the contact-address pass above
                // has already run.
                if (clientContact.ClientAddress != null && clientContact.ClientAddress.Addresses != null)
                {
                    clientContact.ClientAddress.Addresses.ForEach(address =>
                    {
                        // Null, empty or whitespace-only state codes are not sent to the lookup,
                        // so StateOrRegion keeps whatever value the address arrived with.
                        if (!string.IsNullOrWhiteSpace(address.StateCode))
                        {
                            // StateOrRegion is overwritten with the State lookup description.
                            // StateCode itself is not changed, so the code stays available next to
                            // its text.
                            address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                        }

                        // Country holds the code, and the description goes into the separate
                        // CountryName field, so both values survive this call.
                        if (!string.IsNullOrWhiteSpace(address.Country))
                        {
                            address.CountryName = ResourceWrapper.GetDescription(LookupData.Country, address.Country);
                        }
                    });
                }
            }

            // The caller's own instance is returned, so code that ignores the return value still
            // sees the localized addresses.
            return clientContact;
        }

        /// <summary>
        /// Localize the client contact
        /// </summary>
        /// <param name="clientContact">client contact</param>
        /// <returns>Localized client contact</returns>
        public static ClientContact LocalizeClientContact(ClientContact clientContact)
        {
            // A null contact skips both the suffix and address steps and is returned as null.
            if (clientContact != null)
            {
                // The suffix lookup lives here rather than in LocalizeClientContactAddresses,
                // which deals only with addresses. Callers that need the suffix name must come
                // through this method or the list method below.
                if (!string.IsNullOrWhiteSpace(clientContact.SuffixCd))
                {
                    // SuffixName receives the ClContactSuffix description for SuffixCd. A blank
                    // SuffixCd leaves SuffixName as received.
                    clientContact.SuffixName = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, clientContact.SuffixCd);
                }

                // LocalizeClientContactAddresses returns the object it was given, so this
                // assignment leaves clientContact pointing at the same, now localized, instance.
                clientContact = LocalizeClientContactAddresses(clientContact);
            }

            return clientContact;
        }

        /// <summary>
        /// Localize the list of the client contacts.
        /// </summary>
        /// <param name="clientContactList">lis tof clientcontacts</param>
        /// <returns>lis tof localized client contacts</returns>
        public static ClientContactList LocalizeClientContactList(ClientContactList clientContactList)
        {
            // A null list is returned as null. An empty list passes through ForEach without any
            // lookups.
            if (clientContactList != null)
            {
                // ForEach visits each entry once in list order. Entries are changed in place, and
                // the list gains or loses no items.
                clientContactList.ForEach(clientContact =>
                {
                    // Null entries are skipped, so a list with gaps is localized for its non-null
                    // contacts only.
                    if (clientContact != null)
                    {
                        // This is the same suffix step as LocalizeClientContact, written inline
                        // instead of calling that method, so the two must be kept in step by hand.
                        if (!string.IsNullOrWhiteSpace(clientContact.SuffixCd))
                        {
                            clientContact.SuffixName = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, clientContact.SuffixCd);
                        }

                        // Assigning to the lambda parameter does not write into the list slot. The
                        // list already holds this same object, though, and the called method has
                        // updated it in place.
                        clientContact = LocalizeClientContactAddresses(clientContact);
                    }
                });
            }

            // The returned list is the caller's instance with its contacts updated.
            return clientContactList;
        }

        /// <summary>
        /// Localize the list of assigned client contacts
        /// </summary>
        /// <param name="assignedClientContactList">assigned client contact</param>
        /// <returns>list of localized assigned client contact</returns>
        public static AssignedClientContactList LocalizeAssignedClientContactList(AssignedClientContactList assignedClientContactList)
        {
            // A null list is returned untouched. Assigned contacts use flat SuffixCd and
            // SuffixName fields, unlike the Suffix object used by the other assigned-contact list
            // type below.
            if (assignedClientContactList != null)
            {
                assignedClientContactList.ForEach(assignedclientContact =>
                {
                    // Only non-null entries are processed. A null entry in the list is simply
                    // passed over.
                    if (assignedclientContact != null)
                    {
                        // On this path SuffixName is assigned for every non-null entry, without
                        // checking SuffixCd first, so GetDescription also receives null or blank
                        // codes here.
                        assignedclientContact.SuffixName = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, assignedclientContact.SuffixCd);
                        // Only the contact's own ClientContactAddress list is localized for this
                        // type, and only the state. CountryName is not set on this path.
                        if (assignedclientContact.ClientContactAddress != null && assignedclientContact.ClientContactAddress.Addresses != null)
                        {
                            assignedclientContact.ClientContactAddress.Addresses.ForEach(address =>
                            {
                                // Blank state codes are skipped, so those addresses keep their
                                // incoming StateOrRegion.
                                if (!string.IsNullOrWhiteSpace(address.StateCode))
                                {
                                    address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                                }
                            });
                        }
                    }
                });
            }

            // The same list instance is returned with its entries updated.
            return assignedClientContactList;
        }

        /// <summary>
        /// Localize List Of type GetAssignedClientContactsList
        /// </summary>
        /// <param name="assignedClientContactList">List of type GetAssignedClientContactsList</param>
        /// <returns>List of Localize type GetAssignedClientContactsList</returns>
        public static GetAssignedClientContactsListResponse LocalizeGetAssignedClientContactsList(GetAssignedClientContactsListResponse assignedClientContactList)
        {
            // A null response list is passed back unchanged.
            if (assignedClientContactList != null)
            {
                assignedClientContactList.ForEach(assignedclientContact =>
                {
                    // Each non-null item goes through three independent steps: suffix name,
                    // primary contact address state, then primary client address state. None of
                    // them reads another's output, so they could run in any order.
                    if (assignedclientContact != null)
                    {
                        SetAsssignedClientContactsListSuffixName(assignedclientContact);
                        SetAssignedClientContactsListStateOrRegionForPrimaryCCAddress(assignedclientContact);
                        SetAssignedClientContactsListStateOrRegionForPrimaryClientAddress(assignedclientContact);
                    }
                });
            }

            // The returned list is the caller's instance.
            return assignedClientContactList;
        }

        /// <summary>
        /// Only the single primary client address is handled here. A null address or a blank
        /// StateCode leaves StateOrRegion untouched.
        /// </summary>
        private static void SetAssignedClientContactsListStateOrRegionForPrimaryClientAddress(GetAssignedClientContactsListItem assignedclientContact)
        {
            // Both conditions are needed because PrimaryClientAddress may be absent for a contact
            // and StateCode may be empty even when the address exists.
            if (assignedclientContact.PrimaryClientAddress != null && !string.IsNullOrWhiteSpace(assignedclientContact.PrimaryClientAddress.StateCode))
            {
                assignedclientContact.PrimaryClientAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, assignedclientContact.PrimaryClientAddress.StateCode);
            }
        }

        /// <summary>
        /// This mirrors the primary client address step, applied to PrimaryCCAddress.
        /// </summary>
        private static void SetAssignedClientContactsListStateOrRegionForPrimaryCCAddress(GetAssignedClientContactsListItem assignedclientContact)
        {
            // A null PrimaryCCAddress or a blank StateCode skips the lookup.
            if (assignedclientContact.PrimaryCCAddress != null && !string.IsNullOrWhiteSpace(assignedclientContact.PrimaryCCAddress.StateCode))
            {
                assignedclientContact.PrimaryCCAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, assignedclientContact.PrimaryCCAddress.StateCode);
            }
        }

        /// <summary>
        /// On this type the suffix is a Code and Name pair object rather than flat fields. Both the
        /// object and a non-blank Code must be present.
        /// </summary>
        private static void SetAsssignedClientContactsListSuffixName(GetAssignedClientContactsListItem assignedclientContact)
        {
            // A null Suffix is left null. The method never creates one, so callers that need a
            // name must supply the object.
            if (assignedclientContact.Suffix != null && !string.IsNullOrWhiteSpace(assignedclientContact.Suffix.Code))
            {
                // Suffix.Name ends up holding the ClContactSuffix description of Suffix.Code.
                assignedclientContact.Suffix.Name = assignedclientContact.Suffix.Name = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, assignedclientContact.Suffix.Code);
            }
        }

        /// <summary>
        /// Localize list of required client contact.
        /// </summary>
        /// <param name="requiredClientContactList">list of required client contact</param>
        /// <returns>List of localized required client contact</returns>
        public static RequiredClientContactList LocalizeRequiredClientContact(RequiredClientContactList requiredClientContactList)
        {
            // A null list is returned as null without iterating.
            if (requiredClientContactList != null)
            {
                requiredClientContactList.ForEach(requiredclientContact =>
                {
                    // Null entries are skipped. Every other entry goes through the same three
                    // helpers as the assigned-contact list above: suffix, primary contact address
                    // state, then primary client address state.
                    if (requiredclientContact != null)
                    {
                        LocalizeRequiredClientContactSuffixName(requiredclientContact);
                        LocalizeRequiredClientContactPrimaryCCAddressStateOrRegion(requiredclientContact);
                        LocalizeRequiredClientContactPrimaryClientAddressStateOrRegion(requiredclientContact);
                    }
                });
            }

            return requiredClientContactList;
        }

        /// <summary>
        /// This handles the required contact's primary client address. It does nothing when the
        /// address is missing or its StateCode is blank.
        /// </summary>
        private static void LocalizeRequiredClientContactPrimaryClientAddressStateOrRegion(RequiredClientContact requiredclientContact)
        {
            // The guard checks the address before reading StateCode, so a missing address never
            // throws here.
            if (requiredclientContact.PrimaryClientAddress != null && !string.IsNullOrWhiteSpace(requiredclientContact.PrimaryClientAddress.StateCode))
            {
                requiredclientContact.PrimaryClientAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, requiredclientContact.PrimaryClientAddress.StateCode);
            }
        }

        /// <summary>
        /// This is the PrimaryCCAddress counterpart, with the same null and blank checks.
        /// </summary>
        private static void LocalizeRequiredClientContactPrimaryCCAddressStateOrRegion(RequiredClientContact requiredclientContact)
        {
            if (requiredclientContact.PrimaryCCAddress != null && !string.IsNullOrWhiteSpace(requiredclientContact.PrimaryCCAddress.StateCode))
            {
                requiredclientContact.PrimaryCCAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, requiredclientContact.PrimaryCCAddress.StateCode);
            }
        }

        /// <summary>
        /// The Suffix object and its Code must both be present. Otherwise Suffix.Name keeps its
        /// incoming value.
        /// </summary>
        private static void LocalizeRequiredClientContactSuffixName(RequiredClientContact requiredclientContact)
        {
            if (requiredclientContact.Suffix != null && !string.IsNullOrWhiteSpace(requiredclientContact.Suffix.Code))
            {
                // Suffix.Name is replaced by the ClContactSuffix description of the code, the same
                // lookup used by the other suffix helpers.
                requiredclientContact.Suffix.Name = requiredclientContact.Suffix.Name = MELRILIX.Pfx.MDS.ResourceWrapper.ResourceWrapper.GetDescription(LookupData.ClContactSuffix, requiredclientContact.Suffix.Code);
            }
        }

        /// <summary>
        /// Localize client contact info response
        /// </summary>
        /// <param name="clientContactInfo">client contact info</param>
        /// <returns>ClientContactInfo</returns>
        public static ClientContactInfo LocalizeClientContactInfo(ClientContactInfo clientContactInfo)
        {
            // Both the info object and its AssignedClientContactList must exist. Any other content
            // of clientContactInfo is returned exactly as received.
            if (clientContactInfo != null && clientContactInfo.AssignedClientContactList != null)
            {
                clientContactInfo.AssignedClientContactList.ForEach(assignedclientContact =>
                {
                    // Null assigned contacts in the list are skipped.
                    if (assignedclientContact != null)
                    {
                        // Here SuffixName is set only for a non-blank SuffixCd, unlike
                        // LocalizeAssignedClientContactList, which looks it up for every entry.
                        if (!string.IsNullOrWhiteSpace(assignedclientContact.SuffixCd))
                        {
                            assignedclientContact.SuffixName = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, assignedclientContact.SuffixCd);
                        }

                        // Client addresses get both state and country, while contact addresses in
                        // the next call get state only. The two calls touch separate lists, so
                        // their order does not matter.
                        LocalizeClientContactInfoSetStateOrRegionAndCountry(assignedclientContact);
                        LocalizeClientContactInfoSetStateOrRegionAndCountryForClientContactAddress(assignedclientContact);
                    }
                });
            }

            // The same info instance is returned.
            return clientContactInfo;
        }

        /// <summary>
        /// This localizes the state of each address in the assigned contact's ClientContactAddress
        /// list. Country is not handled for these addresses.
        /// </summary>
        private static void LocalizeClientContactInfoSetStateOrRegionAndCountryForClientContactAddress(AssignedClientContact assignedclientContact)
        {
            // The wrapper and its Addresses list must both be non-null, or the whole step is
            // skipped.
            if (assignedclientContact.ClientContactAddress != null && assignedclientContact.ClientContactAddress.Addresses != null)
            {
                assignedclientContact.ClientContactAddress.Addresses.ForEach(address =>
                {
                    // Null address entries and blank state codes are both skipped.
                    if (address != null && !string.IsNullOrWhiteSpace(address.StateCode))
                    {
                        address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                    }
                });
            }
        }

        /// <summary>
        /// This localizes state and country for each address in the assigned contact's
        /// ClientAddress list.
        /// </summary>
        private static void LocalizeClientContactInfoSetStateOrRegionAndCountry(AssignedClientContact assignedclientContact)
        {
            // A missing wrapper or list means nothing is done, which is the normal case for a
            // contact without client addresses.
            if (assignedclientContact.ClientAddress != null && assignedclientContact.ClientAddress.Addresses != null)
            {
                assignedclientContact.ClientAddress.Addresses.ForEach(address =>
                {
                    // Null address entries are passed over before either field is read.
                    if (address != null)
                    {
                        if (!string.IsNullOrWhiteSpace(address.StateCode))
                        {
                            address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                        }

                        // CountryName is derived from the Country code only when the code is
                        // non-blank. Otherwise CountryName keeps its previous value.
                        if (!string.IsNullOrWhiteSpace(address.Country))
                        {
                            address.CountryName = ResourceWrapper.GetDescription(LookupData.Country, address.Country);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// This is called from LocalizeClientContactAddresses after its null check, so
        /// clientContact is non-null when this runs. Only the state description is filled for
        /// contact addresses.
        /// </summary>
        private static void LocalizeAllClientContactAddressesStateOrRegion(ClientContact clientContact)
        {
            // Both the ClientContactAddress wrapper and its Addresses list must exist.
            if (clientContact.ClientContactAddress != null && clientContact.ClientContactAddress.Addresses != null)
            {
                clientContact.ClientContactAddress.Addresses.ForEach(address =>
                {
                    // Entries with a blank StateCode keep their incoming StateOrRegion.
                    if (!string.IsNullOrWhiteSpace(address.StateCode))
                    {
                        address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                    }
                });
            }
        }

        /// <summary>
        /// Localize client note details
        /// </summary>
        /// <param name="noteList">client note list</param>
        /// <returns>Localized client note list</returns>
        public static ClientNoteDetailsList LocalizeClientNoteDetails(ClientNoteDetailsList noteList)
        {
            // A null note list is returned as null.
            if (noteList != null)
            {
                noteList.ForEach(note =>
                {
                    // One condition guards the whole chain. A null note, a null Suffix or a blank
                    // Code each skip the entry and leave Suffix.Name as received.
                    if (note != null && note.Suffix != null && !string.IsNullOrWhiteSpace(note.Suffix.Code))
                    {
                        // Only the suffix is localized for notes. Note dates are handled
                        // separately by GetDateForClientNoteDetailsList.
                        note.Suffix.Name = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, note.Suffix.Code);
                    }
                });
            }

            return noteList;
        }

        /// <summary>
        /// Localize client contact note details
        /// </summary>
        /// <param name="noteDetails">client contact note details</param>
        /// <returns>Localized client contact note details</returns>
        public static ClientContactNoteDetails LocalizeClientContactNoteDetails(ClientContactNoteDetails noteDetails)
        {
            // This is the single-object form of the note suffix step. Any missing level returns
            // the details without changes.
            if (noteDetails != null && noteDetails.Suffix != null && !string.IsNullOrWhiteSpace(noteDetails.Suffix.Code))
            {
                noteDetails.Suffix.Name = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, noteDetails.Suffix.Code);
            }

            return noteDetails;
        }

        /// <summary>
        /// Localizes client custom field
        /// </summary>
        /// <param name="customField">Client custom field</param>
        /// <returns>Client custom field</returns>
        public static ClientCustomField LocalizeClientCustomField(ClientCustomField customField)
        {
            // A null custom field is returned as null without touching anything.
            if (customField != null)
            {
                // The nested FirmCustomField goes through the single-field overload, which accepts
                // null itself, so no separate check is needed here.
                LocalizeFirmCustomField(customField.FirmCustomField);

                // The client-type list is optional. When it is null only the firm custom field
                // above is localized.
                if (customField.FirmClientCustomFieldClientTypes != null)
                {
                    customField.FirmClientCustomFieldClientTypes.ForEach(entity =>
                    {
                        // An entry needs to be non-null, have a ClientType, and carry a non-blank
                        // ClientTypeCd before it is looked up.
                        if (entity != null && entity.ClientType != null && !string.IsNullOrWhiteSpace(entity.ClientType.ClientTypeCd))
                        {
                            // Name and Description both receive the same ClientType description
                            // through one chained assignment, so they always match after this
                            // call.
                            entity.ClientType.Name = entity.ClientType.Description = ResourceWrapper.GetDescription(LookupData.ClientType, entity.ClientType.ClientTypeCd);
                        }
                    });
                }
            }

            // The same custom field instance is returned.
            return customField;
        }

        /// <summary>
        /// Localizes firm custom field
        /// </summary>
        /// <param name="customField">Firm custom field</param>
        /// <returns>Firm custom field</returns>
        public static FirmCustomField LocalizeFirmCustomField(FirmCustomField customField)
        {
            // All three levels must be present: the field, its CustomFieldDataType, and a
            // non-blank code. Otherwise the field is returned untouched.
            if (customField != null && customField.CustomFieldDataType != null && !string.IsNullOrWhiteSpace(customField.CustomFieldDataType.CustomFieldDataTypeCd))
            {
                // Name and Description are both set from the single CustomFieldDataType lookup.
                customField.CustomFieldDataType.Name = customField.CustomFieldDataType.Description = ResourceWrapper.GetDescription(LookupData.CustomFieldDataType, customField.CustomFieldDataType.CustomFieldDataTypeCd);
            }

            // The argument is returned, which is why callers can write the result back over their
            // own reference without losing anything.
            return customField;
        }

        /// <summary>
        /// Localizes firm custom fieldlist
        /// </summary>
        /// <param name="customFieldList">Firm custom fieldlist</param>
        /// <returns>Firm custom fieldlist</returns>
        public static FirmCustomFieldList LocalizeFirmCustomField(FirmCustomFieldList customFieldList)
        {
            // A null list is returned as null. Non-null lists are walked entry by entry.
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                    {
                        if (entity != null)
                        {
                            // Overload resolution picks the single FirmCustomField overload here,
                            // because entity is a FirmCustomField and not a list. The assignment
                            // only rebinds the lambda parameter to the same object.
                            entity = LocalizeFirmCustomField(entity);
                        }
                    });
            }

            return customFieldList;
        }

        /// <summary>
        /// Localizes client custom fieldlist
        /// </summary>
        /// <param name="customFieldList">Client custom fieldlist</param>
        /// <returns>Client custom fieldlist</returns>
        public static ClientCustomFieldList LocalizeClientCustomField(ClientCustomFieldList customFieldList)
        {
            // A null list passes through unchanged.
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                    {
                        if (entity != null)
                        {
                            // This calls the single ClientCustomField overload, which localizes
                            // both the nested FirmCustomField and each client type entry.
                            entity = LocalizeClientCustomField(entity);
                        }
                    });
            }

            return customFieldList;
        }

        /// <summary>
        /// Localizes client contactcustom fieldlist
        /// </summary>
        /// <param name="customFieldList">Client contact custom fieldlist</param>
        /// <returns>Client contact custom fieldlist</returns>
        public static ClientContactCustomFieldList LocalizeClientContactCustomField(ClientContactCustomFieldList customFieldList)
        {
            // A null list is returned as null.
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                    {
                        if (entity != null)
                        {
                            // The write-back stores the same reference LocalizeFirmCustomField was
                            // given. A null FirmCustomField therefore stays null, and an existing
                            // one is updated in place.
                            entity.FirmCustomField = LocalizeFirmCustomField(entity.FirmCustomField);
                        }
                    });
            }

            return customFieldList;
        }

        /// <summary>
        /// Localizes firm custom field
        /// </summary>
        /// <param name="customField">Firm custom field</param>
        /// <returns>Firm custom field</returns>
        public static ClientAscCustomField.FirmCustomField LocalizeFirmCustomField(ClientAscCustomField.FirmCustomField customField)
        {
            // This uses the same logic as the other FirmCustomField overload, but for the type in
            // the client associate custom field namespace, imported through the
            // ClientAscCustomField alias. The two types share member names but are distinct, which
            // is what lets both overloads exist.
            if (customField != null && customField.CustomFieldDataType != null && !string.IsNullOrWhiteSpace(customField.CustomFieldDataType.CustomFieldDataTypeCd))
            {
                // Name and Description get the same CustomFieldDataType description.
                customField.CustomFieldDataType.Name = customField.CustomFieldDataType.Description = ResourceWrapper.GetDescription(LookupData.CustomFieldDataType, customField.CustomFieldDataType.CustomFieldDataTypeCd);
            }

            return customField;
        }

        /// <summary>
        /// Localizes client associate custom fieldlist
        /// </summary>
        /// <param name="customFieldList">Client associate custom fieldlist</param>
        /// <returns>Client associate custom fieldlist</returns>
        public static ClientAscCustomField.ClientAssociateCustomFieldList LocalizeClientAssociateCustomField(ClientAscCustomField.ClientAssociateCustomFieldList customFieldList)
        {
            // A null list is returned as null.
            if (customFieldList != null)
            {
                customFieldList.ForEach(entity =>
                    {
                        if (entity != null)
                        {
                            // The property type makes this resolve to the
                            // ClientAscCustomField.FirmCustomField overload rather than the client
                            // one.
                            entity.FirmCustomField = LocalizeFirmCustomField(entity.FirmCustomField);
                        }
                    });
            }

            return customFieldList;
        }

        /// <summary>
        /// Localizes assigned client associate contacts
        /// </summary>
        /// <param name="cAContactsList">list containing client associate contacts</param>
        /// <returns>client associate contacts</returns>
        public static AssignedClientAssociatesCAContacts LocalizeAssignedClientAssociatesCAContacts(AssignedClientAssociatesCAContacts cAContactsList)
        {
            // CA contacts and client associates are two independent lists on the same object.
            // Either can be null without blocking localization of the other.
            if (cAContactsList != null)
            {
                if (cAContactsList.CAContacts != null)
                {
                    cAContactsList.CAContacts.ForEach(contact =>
                       {
                           // A contact without a PrimaryCAContactAddress is skipped. Any existing
                           // address is looked up, even one with an empty StateCode.
                           if (contact != null && contact.PrimaryCAContactAddress != null)
                           {
                               // StateOrRegion is replaced by whatever GetDescription returns for
                               // the state code.
                               contact.PrimaryCAContactAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, contact.PrimaryCAContactAddress.StateCode);
                           }
                       });
                }

                // The client associate list is processed after the CA contacts, but it shares no
                // data with them.
                if (cAContactsList.ClientAssociates != null)
                {
                    cAContactsList.ClientAssociates.ForEach(contact =>
                        {
                            // Null associates or associates without a PrimaryClAscAddress are
                            // skipped.
                            if (contact != null && contact.PrimaryClAscAddress != null)
                            {
                                contact.PrimaryClAscAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, contact.PrimaryClAscAddress.StateCode);
                            }
                        });
                }
            }

            // The same container instance is returned.
            return cAContactsList;
        }

        /// <summary>
        /// Localizes a list of addresses
        /// </summary>
        /// <param name="addresses">List of addresses</param>
        /// <returns>List of Localized addresses</returns>
        public static MELRILIX.Pfx.MDS.Service.ClientAssociate.AddressList LocalizeClAscAddresses(MELRILIX.Pfx.MDS.Service.ClientAssociate.AddressList addresses)
        {
            // These are the same per-address lookups as LocalizeClientAddresses, applied to the
            // client associate AddressList type, which is a different class despite the shared
            // name.
            if (addresses != null)
            {
                addresses.ForEach(address =>
                    {
                        // Country is checked first here, but the two lookups write separate
                        // fields, so their order has no effect.
                        if (!string.IsNullOrWhiteSpace(address.Country))
                        {
                            address.CountryName = ResourceWrapper.GetDescription(LookupData.Country, address.Country);
                        }

                        // A blank StateCode keeps the incoming StateOrRegion.
                        if (!string.IsNullOrWhiteSpace(address.StateCode))
                        {
                            address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                        }
                    });
            }

            // The list passed in is returned, which LocalizeClientAssociateContacts relies on when
            // it writes the result back.
            return addresses;
        }

        /// <summary>
        /// Localize client associate contact list
        /// </summary>
        /// <param name="contactList">List of client associates</param>
        /// <returns>List of client associates</returns>
        public static ClientAssociateContactList LocalizeClientAssociateContacts(ClientAssociateContactList contactList)
        {
            // A null list is returned as null.
            if (contactList != null)
            {
                contactList.ForEach(contact =>
                    {
                        // Each of the two conditions repeats the null check on contact, so a null
                        // entry skips both the suffix step and the address step.
                        if (contact != null && !string.IsNullOrWhiteSpace(contact.ClAscCSuffixCd))
                        {
                            // Associate contacts carry the suffix code in ClAscCSuffixCd, but the
                            // lookup uses the same ClContactSuffix category as client contacts.
                            contact.SuffixName = ResourceWrapper.GetDescription(LookupData.ClContactSuffix, contact.ClAscCSuffixCd);
                        }

                        // The address wrapper and its list must exist. An associate contact
                        // without addresses keeps only the suffix change.
                        if (contact != null && contact.ClAscContactAddress != null && contact.ClAscContactAddress.Addresses != null)
                        {
                            // LocalizeClAscAddresses hands back the same list, so this assignment
                            // keeps the contact's existing reference.
                            contact.ClAscContactAddress.Addresses = LocalizeClAscAddresses(contact.ClAscContactAddress.Addresses);
                        }
                    });
            }

            return contactList;
        }

        /// <summary>
        /// Localizes Available Cl Asc CA Contacts
        /// </summary>
        /// <param name="contactList">AvailableClAscCAContacts</param>
        /// <returns>AvailableClAscCAContacts</returns>
        public static AvailableClAscCAContacts LocalizeGetAvailableClAscCAContacts(AvailableClAscCAContacts contactList)
        {
            // A null container is returned as null.
            if (contactList != null)
            {
                // AvailableClAsc is a single associate, not a list, and its state is looked up
                // only for a non-blank StateCode. The CA contacts below need only an existing
                // address.
                if (contactList.AvailableClAsc != null && contactList.AvailableClAsc.PrimaryClAscAddress != null && !string.IsNullOrWhiteSpace(contactList.AvailableClAsc.PrimaryClAscAddress.StateCode))
                {
                    contactList.AvailableClAsc.PrimaryClAscAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, contactList.AvailableClAsc.PrimaryClAscAddress.StateCode);
                }

                if (contactList.AvailableCAContacts != null)
                {
                    // Each available CA contact with a primary address gets its StateOrRegion from
                    // the State lookup. Null contacts are skipped.
                    contactList.AvailableCAContacts.ForEach(contact =>
                        {
                            if (contact != null && contact.PrimaryCAContactAddress != null)
                            {
                                contact.PrimaryCAContactAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, contact.PrimaryCAContactAddress.StateCode);
                            }
                        });
                }
            }

            // The same container instance is returned.
            return contactList;
        }

        /// <summary>
        /// Add country name and state or region from look up.
        /// </summary>
        /// <param name="contactInfo">list of Available Client Asc Contact Details.</param>
        /// <returns>Available Client Asc Contact Details with localized data</returns>
        public static ClientAssociateContactInfo LocalizeManageClientAssociateContactInfo(ClientAssociateContactInfo contactInfo)
        {
            // Both the info object and its contact list must be non-null. Suffix and address
            // localization are delegated to LocalizeClientAssociateContacts.
            if (contactInfo != null && contactInfo.ClientAssociateContactList != null)
            {
                // The delegate returns the list it receives, so the property keeps its original
                // reference.
                contactInfo.ClientAssociateContactList = LocalizeClientAssociateContacts(contactInfo.ClientAssociateContactList);
            }

            // The info object is returned even when nothing was localized.
            return contactInfo;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="response">List of ClientAssociateContactNote</param>
        /// <returns> List of localized dates</returns>
        public static ClientAssociateContactNote GetDateForClientAssociateContactNote(ClientAssociateContactNote response)
        {
            // Only a non-null note is processed. No lookup data is involved, only the two
            // timestamps.
            if (response != null)
            {
                // Created and last-updated values are each passed through
                // DateTimeHelper.GetUTCDateTime, and the result replaces the stored value. Calling
                // this twice on one note sends the already converted values through the helper
                // again.
                response.CreatedDateTime = DateTimeHelper.GetUTCDateTime(response.CreatedDateTime);
                response.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(response.LastUpdatedDateTime);
            }

            return response;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="response">List of ClientAssociateContactNoteList</param>
        /// <returns> List of localized dates</returns>
        public static CAContactNoteDetails GetLocalizedDateForClientAssociateContactNote(CAContactNoteDetails response)
        {
            // Both the details object and its ClientAssociateContactNotes list must exist before
            // any note is touched.
            if (response != null && response.ClientAssociateContactNotes != null)
            {
                // Both CreatedDateTime and LastUpdatedDateTime are passed through the helper here.
                response.ClientAssociateContactNotes.ForEach(note =>
                  {
                      // Null notes in the list are skipped.
                      if (note != null)
                      {
                          note.CreatedDateTime = DateTimeHelper.GetUTCDateTime(note.CreatedDateTime);
                          note.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(note.LastUpdatedDateTime);
                      }
                  });
            }

            return response;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="response">List of ClientAssociateNote</param>
        /// <returns> List of localized dates</returns>
        public static ClientAssociateNote GetDateForClientAssociationNote(ClientAssociateNote response)
        {
            // This is the same two-timestamp conversion as GetDateForClientAssociateContactNote,
            // for the ClientAssociateNote type.
            if (response != null)
            {
                response.CreatedDateTime = DateTimeHelper.GetUTCDateTime(response.CreatedDateTime);
                response.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(response.LastUpdatedDateTime);
            }

            return response;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="responseList">List of ClientAssociateNote</param>
        /// <returns> List of localized dates</returns>
        public static ClientAssociateNoteList GetDateForClientAssociateNoteList(ClientAssociateNoteList responseList)
        {
            // A null list is returned as null.
            if (responseList != null)
            {
                responseList.ForEach(clienAssociatetNote =>
                    {
                        // Null entries are skipped before delegating to the single-note method.
                        if (clienAssociatetNote != null)
                        {
                            // The single-note method returns its argument, so the reassignment
                            // leaves the lambda parameter on the same updated note. The list slot
                            // itself is never rewritten.
                            clienAssociatetNote = GetDateForClientAssociationNote(clienAssociatetNote);
                        }
                    });
            }

            return responseList;
        }

        /// <summary>
        /// Localize client group clients
        /// </summary>
        /// <param name="clientList">clients of the client group</param>
        /// <returns>Localized client group clients</returns>
        public static ClientGroupClientList LocalizeClientGroupClients(ClientGroupClientList clientList)
        {
            // A null client list is returned as null.
            if (clientList != null)
            {
                clientList.ForEach(client =>
                    {
                        // Null clients are skipped. Each of the four fields below is handled
                        // independently, so a missing code only affects its own name field.
                        if (client != null)
                        {
                            // IsNullOrEmpty is used for the client group fields instead of
                            // IsNullOrWhiteSpace, so a whitespace-only code is still sent to
                            // GetDescription.
                            if (!string.IsNullOrEmpty(client.NAIC))
                            {
                                // NAICName receives the NaicGroup description of the NAIC code.
                                client.NAICName = ResourceWrapper.GetDescription(LookupData.NaicGroup, client.NAIC);
                            }

                            if (!string.IsNullOrEmpty(client.ClientClassCd))
                            {
                                // ClientClassName is derived from ClientClassCd through the
                                // ClientClass category.
                                client.ClientClassName = ResourceWrapper.GetDescription(LookupData.ClientClass, client.ClientClassCd);
                            }

                            if (!string.IsNullOrEmpty(client.ClientStatusCode))
                            {
                                // ClientStatusName comes from the ClientStatus lookup of
                                // ClientStatusCode.
                                client.ClientStatusName = ResourceWrapper.GetDescription(LookupData.ClientStatus, client.ClientStatusCode);
                            }

                            if (!string.IsNullOrEmpty(client.ClientTypeCode))
                            {
                                // ClientTypeName comes from the ClientType lookup of
                                // ClientTypeCode.
                                client.ClientTypeName = ResourceWrapper.GetDescription(LookupData.ClientType, client.ClientTypeCode);
                            }
                        }
                    });
            }

            return clientList;
        }

        /// <summary>
        /// Localize Client General Reference details
        /// </summary>
        /// <param name="response">Client General Reference details</param>
        /// <returns>Localized Client Client General Reference details</returns>
        public static ClientGroupGeneralReferenceDetails LocalizeClientGroupGeneralReferenceDetails(ClientGroupGeneralReferenceDetails response)
        {
            // The Count > 0 test only skips the ForEach for an empty list. The result would be
            // identical without it, but null details or a null membership list must still be
            // caught here.
            if (response != null && response.ClientGroupMembershipDetails != null && response.ClientGroupMembershipDetails.Count > 0)
            {
                response.ClientGroupMembershipDetails.ForEach(clientGroupMembershipDetail =>
                    {
                        if (clientGroupMembershipDetail != null)
                        {
                            // On this type the Name fields arrive holding codes. NAICName is read
                            // as a NaicGroup code and overwritten with its description, so a
                            // second pass would look up the description text as if it were a code.
                            if (!string.IsNullOrEmpty(clientGroupMembershipDetail.NAICName))
                            {
                                clientGroupMembershipDetail.NAICName = ResourceWrapper.GetDescription(LookupData.NaicGroup, clientGroupMembershipDetail.NAICName);
                            }

                            if (!string.IsNullOrEmpty(clientGroupMembershipDetail.ClientClassName))
                            {
                                // ClientClassName is treated the same way: its code value is
                                // replaced by the ClientClass description.
                                clientGroupMembershipDetail.ClientClassName = ResourceWrapper.GetDescription(LookupData.ClientClass, clientGroupMembershipDetail.ClientClassName);
                            }

                            if (!string.IsNullOrEmpty(clientGroupMembershipDetail.ClientTypeName))
                            {
                                // ClientTypeName is also code-in, description-out, using the
                                // ClientType category.
                                clientGroupMembershipDetail.ClientTypeName = ResourceWrapper.GetDescription(LookupData.ClientType, clientGroupMembershipDetail.ClientTypeName);
                            }
                        }
                    });
            }

            // The details object is returned with its membership entries rewritten in place.
            return response;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="requestList">List of Client Group</param>
        /// <returns>List of localized Client Group</returns>
        public static ClientAssignedClientGroupList GetDateForClientGroupList(ClientAssignedClientGroupList requestList)
        {
            if (requestList != null)
            {
                // A foreach loop is used here instead of ForEach. Setting properties on the
                // elements is allowed, because only the collection itself must not change while it
                // is being enumerated.
                foreach (ClientAssignedClientGroup clientGroup in requestList)
                {
                    if (clientGroup != null)
                    {
                        // Both timestamps of each assigned group go through
                        // DateTimeHelper.GetUTCDateTime.
                        clientGroup.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.CreatedDateTime);
                        clientGroup.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.LastUpdatedDateTime);
                    }
                }
            }

            return requestList;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="responseList">List of Client Group</param>
        /// <returns>List of localized Client Group</returns>
        public static ClientGroupList GetDateForClientGroupList(ClientGroupList responseList)
        {
            if (responseList != null)
            {
                // This is the ClientGroupList overload of the same name. The compiler picks
                // between the two by argument type.
                foreach (ClientGroup clientGroup in responseList)
                {
                    if (clientGroup != null)
                    {
                        // Each non-null group has its two timestamps replaced by the helper's
                        // result. Null groups are skipped.
                        clientGroup.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.CreatedDateTime);
                        clientGroup.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.LastUpdatedDateTime);
                    }
                }
            }

            return responseList;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientGroup">Client group</param>
        /// <returns>Localized client group</returns>
        public static ClientGroup GetDateForClientGroup(ClientGroup clientGroup)
        {
            // This is the single-group form of the list conversion above. A null group is returned
            // as null.
            if (clientGroup != null)
            {
                clientGroup.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.CreatedDateTime);
                clientGroup.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientGroup.LastUpdatedDateTime);
            }

            return clientGroup;
        }

        /// <summary>
        /// Localizes ClientDetails object
        /// </summary>
        /// <param name="details">ClientDetails object</param>
        /// <returns>Localized ClientDetails object</returns>
        public static ClientDetails LocalizeClientDetails(ClientDetails details)
        {
            // Only the address lists of one client kind are localized. No suffix or type lookups
            // happen here.
            if (details != null)
            {
                // The client kinds are tried in a fixed order, and only the first non-null one is
                // localized. For example, if ClientCorp and ClientIndividual were both set, only
                // the corp addresses would change.
                if (details.ClientCorp != null)
                {
                    // A corp with no address wrapper or list is left as is, and the later kinds
                    // are still not checked.
                    if (details.ClientCorp.ClientAddress != null && details.ClientCorp.ClientAddress.Addresses != null)
                    {
                        details.ClientCorp.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientCorp.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientExemptOrganization != null)
                {
                    // This branch is reached only when ClientCorp is null.
                    if (details.ClientExemptOrganization.ClientAddress != null && details.ClientExemptOrganization.ClientAddress.Addresses != null)
                    {
                        details.ClientExemptOrganization.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientExemptOrganization.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientFiduciary != null)
                {
                    // This branch is reached only when neither ClientCorp nor
                    // ClientExemptOrganization is set.
                    if (details.ClientFiduciary.ClientAddress != null && details.ClientFiduciary.ClientAddress.Addresses != null)
                    {
                        details.ClientFiduciary.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientFiduciary.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientIndividual != null)
                {
                    // Individual clients are handled after the organisation kinds in this chain.
                    if (details.ClientIndividual.ClientAddress != null && details.ClientIndividual.ClientAddress.Addresses != null)
                    {
                        details.ClientIndividual.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientIndividual.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientPartnership != null)
                {
                    if (details.ClientPartnership.ClientAddress != null && details.ClientPartnership.ClientAddress.Addresses != null)
                    {
                        details.ClientPartnership.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientPartnership.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientSoleProprietorship != null)
                {
                    if (details.ClientSoleProprietorship.ClientAddress != null && details.ClientSoleProprietorship.ClientAddress.Addresses != null)
                    {
                        details.ClientSoleProprietorship.ClientAddress.Addresses = LocalizeClientAddresses(details.ClientSoleProprietorship.ClientAddress.Addresses);
                    }
                }
                else if (details.ClientCustom != null)
                {
                    // Custom and employee plan clients keep their addresses per sub-entity, so
                    // each EmployeePlanSubEntityDetails entry is localized on its own.
                    if (details.ClientCustom.EmployeePlanSubEntityDetails != null)
                    {
                        details.ClientCustom.EmployeePlanSubEntityDetails.ForEach(detail =>
                        {
                            // Null sub-entities and sub-entities without an address list are
                            // skipped.
                            if (detail != null && detail.ClientAddress != null && detail.ClientAddress.Addresses != null)
                            {
                                detail.ClientAddress.Addresses = LocalizeClientAddresses(detail.ClientAddress.Addresses);
                            }
                        });
                    }
                }
                else if (details.ClientEmployeePlan != null)
                {
                    // This branch is reached only when every earlier client kind is null. It uses
                    // the same per-sub-entity walk as the custom branch.
                    if (details.ClientEmployeePlan.EmployeePlanSubEntityDetails != null)
                    {
                        details.ClientEmployeePlan.EmployeePlanSubEntityDetails.ForEach(detail =>
                        {
                            if (detail != null && detail.ClientAddress != null && detail.ClientAddress.Addresses != null)
                            {
                                detail.ClientAddress.Addresses = LocalizeClientAddresses(detail.ClientAddress.Addresses);
                            }
                        });
                    }
                }
            }

            // The same details instance is returned.
            return details;
        }

        #region POLICY CLIENT

        /// <summary>
        /// Localize the list of client
        /// </summary>
        /// <param name="detailsList">list of client</param>
        /// <returns>list of localized client</returns>
        public static ClientDetailsList LocalizeClientDetailsList(ClientDetailsList detailsList)
        {
            // A null list is returned as null.
            if (detailsList != null)
            {
                detailsList.ForEach(detail =>
                    {
                        if (detail != null)
                        {
                            // Each entry follows the first-non-null client kind rule of
                            // LocalizeClientDetails. The reassignment keeps the same reference.
                            detail = LocalizeClientDetails(detail);
                        }
                    });
            }

            return detailsList;
        }

        /// <summary>
        /// Localize the list of client types
        /// </summary>
        /// <param name="types">list of client types</param>
        /// <returns>list of localized client types</returns>
        public static AvailableClientTypes LocalizeAvailableClientTypes(AvailableClientTypes types)
        {
            // Only SystemClientTypes is walked here. Other members of types are returned as
            // received.
            if (types != null)
            {
                types.SystemClientTypes.ForEach(clientType =>
                    {
                        // Null client types and empty codes are skipped.
                        if (clientType != null && !string.IsNullOrEmpty(clientType.ClientTypeCd))
                        {
                            // Name and Description receive the same ClientType description through
                            // two separate lookups, unlike the chained assignment used for
                            // custom-field client types.
                            clientType.Name = ResourceWrapper.GetDescription(LookupData.ClientType, clientType.ClientTypeCd);
                            clientType.Description = ResourceWrapper.GetDescription(LookupData.ClientType, clientType.ClientTypeCd);
                        }
                    });
            }

            return types;
        }

        /// <summary>
        /// Localize the list of client addresses
        /// </summary>
        /// <param name="addresses">list of client addresses</param>
        /// <returns>list of localized client addresses</returns>
        public static MELRILIX.Pfx.MDS.Service.Client.AddressList LocalizeClientAddresses(MELRILIX.Pfx.MDS.Service.Client.AddressList addresses)
        {
            // A null list is returned as null. This method is the shared address step for every
            // client kind in this class.
            if (addresses != null)
            {
                addresses.ForEach(address =>
                    {
                        // Null addresses are skipped.
                        if (address != null)
                        {
                            // IsNullOrEmpty lets a whitespace-only Country or StateCode through to
                            // the lookup.
                            if (!string.IsNullOrEmpty(address.Country))
                            {
                                // CountryName is filled from the Country lookup, and Country keeps
                                // the code.
                                address.CountryName = ResourceWrapper.GetDescription(LookupData.Country, address.Country);
                            }

                            if (!string.IsNullOrEmpty(address.StateCode))
                            {
                                // StateOrRegion is filled from the State lookup, and StateCode
                                // keeps the code.
                                address.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, address.StateCode);
                            }
                        }
                    });
            }

            // The list is returned as the same instance, which every caller writes back to its own
            // Addresses property.
            return addresses;
        }

        /// <summary>
        /// Localize the list of client minimum details
        /// </summary>
        /// <param name="detailList">ClientMinimumDetail</param>
        /// <returns>List of localized ClientMinimumDetail</returns>
        public static ClientMinimumDetailList LocalizeClientMinimumDetails(ClientMinimumDetailList detailList)
        {
            // A null list is returned as null.
            if (detailList != null)
            {
                detailList.ForEach(detail =>
                    {
                        // The status name is overwritten with whatever the lookup returns, whether
                        // or not a name was already present.
                        if (detail != null && !string.IsNullOrWhiteSpace(detail.ClientStatusCd))
                        {
                            detail.ClientStatusName = ResourceWrapper.GetDescription(LookupData.ClientStatus, detail.ClientStatusCd);
                        }

                        // The ClientType case is handled differently from status: an empty lookup
                        // result does not erase the existing name.
                        if (detail != null && !string.IsNullOrWhiteSpace(detail.ClientTypeCd))
                        {
                            string clientType = ResourceWrapper.GetDescription(LookupData.ClientType, detail.ClientTypeCd);
                            // If the lookup yields null, empty or whitespace, the incoming
                            // ClientTypeName is kept. For example, a code with no description
                            // leaves the name already on the detail in place, while a code with a
                            // description replaces it.
                            detail.ClientTypeName = string.IsNullOrWhiteSpace(clientType) ? detail.ClientTypeName : clientType;
                        }
                    });
            }

            return detailList;
        }

        /// <summary>
        /// Localize the client profile service details
        /// </summary>
        /// <param name="details">ClientProfileSRDetails</param>
        /// <returns>localized client profile service details</returns>
        public static ClientProfileSRDetails LocalizeClientProfileSRDetails(ClientProfileSRDetails details)
        {
            // A null details object is returned as null without reading any lookup data.
            if (details != null)
            {
                // All three lookup tables are read in full on every call, regardless of what the
                // details already contain.
                var clientClasses = ResourceWrapper.GetAllLookupDataValues(LookupData.ClientClass);
                var clientStatusList = ResourceWrapper.GetAllLookupDataValues(LookupData.ClientStatus);
                var clientTypeList = ResourceWrapper.GetAllLookupDataValues(LookupData.ClientType);
                // Fresh lists replace any existing ones, so entries sent in on these properties
                // are discarded and rebuilt from lookup data alone.
                details.ClientClassList = new ClientClassList();
                details.ClientTypeList = new ClientTypeList();
                details.ClientStatusList = new ClientStatusList();
                // Each entry of the ClientClass table becomes one ClientClass item, in the table's
                // enumeration order.
                foreach (var cc in clientClasses)
                {
                    // The entry's Key becomes the code, and its Value becomes both Name and
                    // Description. Both are converted with ToString.
                    details.ClientClassList.Add(new ClientClass() { ClientClassCode = cc.Key.ToString(), Name = cc.Value.ToString(), Description = cc.Value.ToString() });
                }

                foreach (var ct in clientStatusList)
                {
                    // Status entries follow the same key-to-code and value-to-name-and-description
                    // pattern.
                    details.ClientStatusList.Add(new ClientStatus() { ClientStatusCode = ct.Key.ToString(), Name = ct.Value.ToString(), Description = ct.Value.ToString() });
                }

                foreach (var ctp in clientTypeList)
                {
                    // ClientType here is the alias for the Client namespace type, declared at the
                    // top of the file. Each item gets code, Name and Description from the lookup
                    // entry.
                    details.ClientTypeList.Add(new ClientType() { ClientTypeCd = ctp.Key.ToString(), Name = ctp.Value.ToString(), Description = ctp.Value.ToString() });
                }

                // The four format names are filled only when FirmDefaultSetup exists. Each one
                // needs its own non-blank code.
                if (details.FirmDefaultSetup != null)
                {
                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetup.PhoneExtMaskFormatCd))
                    {
                        // The phone extension mask name comes from the PhoneExtMaskingFormat
                        // category.
                        details.FirmDefaultSetup.PhoneExtMaskFormatName = ResourceWrapper.GetDescription(LookupData.PhoneExtMaskingFormat, details.FirmDefaultSetup.PhoneExtMaskFormatCd);
                    }

                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetup.PhoneMaskFormatCd))
                    {
                        // The phone mask name comes from the PhoneMaskingFormat category.
                        details.FirmDefaultSetup.PhoneMaskFormatName = ResourceWrapper.GetDescription(LookupData.PhoneMaskingFormat, details.FirmDefaultSetup.PhoneMaskFormatCd);
                    }

                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetup.ReportNameFormatCd))
                    {
                        // The report name format is described through the ClientReportingName
                        // category.
                        details.FirmDefaultSetup.ReportNameFormatName = ResourceWrapper.GetDescription(LookupData.ClientReportingName, details.FirmDefaultSetup.ReportNameFormatCd);
                    }

                    if (!string.IsNullOrWhiteSpace(details.FirmDefaultSetup.SortNameFormatCd))
                    {
                        // The sort name format is described through the ClientSortName category.
                        details.FirmDefaultSetup.SortNameFormatName = ResourceWrapper.GetDescription(LookupData.ClientSortName, details.FirmDefaultSetup.SortNameFormatCd);
                    }
                }

                // This runs after the FirmDefaultSetup lookups, so the copied
                // PhoneExtMaskFormatName is already localized. If PhoneExtMaskFormatCd was blank,
                // the copy is whatever name FirmDefaultSetup arrived with.
                if (details.PhoneExtMaskFormat != null && details.FirmDefaultSetup != null)
                {
                    // Name and Description of PhoneExtMaskFormat are both set to the firm
                    // default's name.
                    details.PhoneExtMaskFormat.Name = details.PhoneExtMaskFormat.Description = details.FirmDefaultSetup.PhoneExtMaskFormatName;
                }

                // The same ordering applies to the phone mask: its copied name depends on the
                // lookup done earlier.
                if (details.PhoneMaskFormat != null && details.FirmDefaultSetup != null)
                {
                    // Name and Description of PhoneMaskFormat both take the firm default's
                    // PhoneMaskFormatName.
                    details.PhoneMaskFormat.Name = details.PhoneMaskFormat.Description = details.FirmDefaultSetup.PhoneMaskFormatName;
                }
            }

            // The same details instance is returned, with its three lookup lists replaced.
            return details;
        }
        #endregion POLICY CLIENT

        #region CLIENTINDIVIDUAL EXTENSIONS

        /// <summary>
        /// Localize the firm individual client
        /// </summary>
        /// <param name="clientRequest">ClientIndividual</param>
        /// <returns>Localized ClientIndividual</returns>
        public static ClientIndividual LocalizeClientIndividual(ClientIndividual clientRequest)
        {
            // The single-individual method does not look at SuccessFlag. It localizes whenever the
            // address list exists.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                // LocalizeClientAddresses returns the list it received, so the write-back keeps
                // the reference.
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm individual clients
        /// </summary>
        /// <param name="individualList">list of firm individual clients</param>
        /// <returns>list of Localized firm individual clients</returns>
        public static ClientIndividualList LocalizeClientIndividualList(ClientIndividualList individualList)
        {
            // A null list is returned as null.
            if (individualList != null)
            {
                individualList.ForEach(individual =>
                {
                    // List entries are localized only when SuccessFlag is true, so entries marked
                    // unsuccessful keep their raw codes.
                    if (individual != null && individual.SuccessFlag && individual.ClientAddress != null && individual.ClientAddress.Addresses != null)
                    {
                        individual.ClientAddress.Addresses = LocalizeClientAddresses(individual.ClientAddress.Addresses);
                    }
                });
            }

            return individualList;
        }
        #endregion CLIENTINDIVIDUAL EXTENSIONS

        #region CLIENTCORP EXTENSIONS

        /// <summary>
        /// Localize the firm corp client
        /// </summary>
        /// <param name="clientRequest">ClientCorp</param>
        /// <returns>Localized ClientCorp</returns>
        public static ClientCorp LocalizeClientCorp(ClientCorp clientRequest)
        {
            // The single corp form needs only the client and its address list.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm corp clients
        /// </summary>
        /// <param name="corpList">list of firm corp clients</param>
        /// <returns>list of Localized firm corp clients</returns>
        public static ClientCorpList LocalizeClientCorpList(ClientCorpList corpList)
        {
            if (corpList != null)
            {
                corpList.ForEach(corp =>
                {
                    // SuccessFlag must be true for a corp in the list to be localized.
                    if (corp != null && corp.SuccessFlag && corp.ClientAddress != null && corp.ClientAddress.Addresses != null)
                    {
                        corp.ClientAddress.Addresses = LocalizeClientAddresses(corp.ClientAddress.Addresses);
                    }
                });
            }

            return corpList;
        }
        #endregion CLIENTCORP EXTENSIONS

        #region CLIENTPARTNERSHIP EXTENSIONS

        /// <summary>
        /// Localize the firm partnership client
        /// </summary>
        /// <param name="clientRequest">ClientPartnership</param>
        /// <returns>Localized ClientPartnership</returns>
        public static ClientPartnership LocalizeClientPartnership(ClientPartnership clientRequest)
        {
            // The single partnership form has no SuccessFlag check.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm partnership clients
        /// </summary>
        /// <param name="partnershipList">list of firm partnership clients</param>
        /// <returns>list of Localized firm partnership clients</returns>
        public static ClientPartnershipList LocalizeClientPartnershipList(ClientPartnershipList partnershipList)
        {
            if (partnershipList != null)
            {
                partnershipList.ForEach(partnership =>
                {
                    // Partnerships with SuccessFlag false or no address list are skipped.
                    if (partnership != null && partnership.SuccessFlag && partnership.ClientAddress != null && partnership.ClientAddress.Addresses != null)
                    {
                        partnership.ClientAddress.Addresses = LocalizeClientAddresses(partnership.ClientAddress.Addresses);
                    }
                });
            }

            return partnershipList;
        }
        #endregion CLIENTPARTNERSHIP EXTENSIONS

        #region CLIENTFIDUCIARY EXTENSIONS

        /// <summary>
        /// Localize the firm fiduciary client
        /// </summary>
        /// <param name="clientRequest">ClientFiduciary</param>
        /// <returns>Localized ClientFiduciary</returns>
        public static ClientFiduciary LocalizeClientFiduciary(ClientFiduciary clientRequest)
        {
            // The single fiduciary form localizes addresses whenever they exist.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm fiduciary clients
        /// </summary>
        /// <param name="fiduciaryList">list of firm fiduciary clients</param>
        /// <returns>list of Localized firm fiduciary clients</returns>
        public static ClientFiduciaryList LocalizeClientFiduciaryList(ClientFiduciaryList fiduciaryList)
        {
            if (fiduciaryList != null)
            {
                fiduciaryList.ForEach(fiduciary =>
                {
                    // Only fiduciaries with SuccessFlag set and an address list are localized.
                    if (fiduciary != null && fiduciary.SuccessFlag && fiduciary.ClientAddress != null && fiduciary.ClientAddress.Addresses != null)
                    {
                        fiduciary.ClientAddress.Addresses = LocalizeClientAddresses(fiduciary.ClientAddress.Addresses);
                    }
                });
            }

            return fiduciaryList;
        }
        #endregion CLIENTFIDUCIARY EXTENSIONS

        #region CLIENTNONPROFIT EXTENSIONS

        /// <summary>
        /// Localize the firm nonprofit client
        /// </summary>
        /// <param name="clientRequest">ClientExemptOrganization</param>
        /// <returns>Localized ClientExemptOrganization</returns>
        public static ClientExemptOrganization LocalizeClientNonProfit(ClientExemptOrganization clientRequest)
        {
            // Non-profit clients use the ClientExemptOrganization type. Their address list goes
            // through the shared client address step.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm nonprofit clients
        /// </summary>
        /// <param name="nonProfitList">list of firm nonprofit clients</param>
        /// <returns>list of Localized firm nonprofit clients</returns>
        public static ClientExemptOrganizationList LocalizeClientNonProfitList(ClientExemptOrganizationList nonProfitList)
        {
            // A null list is returned as null.
            if (nonProfitList != null)
            {
                nonProfitList.ForEach(nonProfit =>
                {
                    if (nonProfit != null)
                    {
                        // SuccessFlag gates the entry here too, the same as the other client-kind
                        // lists.
                        if (nonProfit != null && nonProfit.SuccessFlag && nonProfit.ClientAddress != null && nonProfit.ClientAddress.Addresses != null)
                        {
                            nonProfit.ClientAddress.Addresses = LocalizeClientAddresses(nonProfit.ClientAddress.Addresses);
                        }
                    }
                });
            }

            return nonProfitList;
        }

        #endregion CLIENTNONPROFIT EXTENSIONS

        #region CLIENTEMPLOYEEPLAN EXTENSIONS

        /// <summary>
        /// Localize the employee plan client
        /// </summary>
        /// <param name="clientRequest">ClientEmployeePlan</param>
        /// <returns>Localized ClientEmployeePlan</returns>
        public static ClientEmployeePlan LocalizeClientEmployeePlan(ClientEmployeePlan clientRequest)
        {
            // Employee plans have no top-level address list. Each sub-entity's addresses are
            // localized instead.
            if (clientRequest != null && clientRequest.EmployeePlanSubEntityDetails != null)
            {
                clientRequest.EmployeePlanSubEntityDetails.ForEach(detail =>
                    {
                        // Null sub-entities and sub-entities without addresses are skipped.
                        if (detail != null && detail.ClientAddress != null && detail.ClientAddress.Addresses != null)
                        {
                            detail.ClientAddress.Addresses = LocalizeClientAddresses(detail.ClientAddress.Addresses);
                        }
                    });
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of employee plans clients
        /// </summary>
        /// <param name="employeePlanList">list of employee plans clients</param>
        /// <returns>list of Localized employee plans clients</returns>
        public static ClientEmployeePlanList LocalizeClientEmployeePlanList(ClientEmployeePlanList employeePlanList)
        {
            // A null list is returned as null.
            if (employeePlanList != null)
            {
                employeePlanList.ForEach(employeePlan =>
                {
                    // Plans with SuccessFlag false are left untouched, including all of their
                    // sub-entities.
                    if (employeePlan != null && employeePlan.SuccessFlag)
                    {
                        if (employeePlan.EmployeePlanSubEntityDetails != null)
                        {
                            employeePlan.EmployeePlanSubEntityDetails.ForEach(detail =>
                            {
                                // Each sub-entity address list of a successful plan goes through
                                // LocalizeClientAddresses.
                                if (detail != null && detail.ClientAddress != null && detail.ClientAddress.Addresses != null)
                                {
                                    detail.ClientAddress.Addresses = LocalizeClientAddresses(detail.ClientAddress.Addresses);
                                }
                            });
                        }
                    }
                });
            }

            return employeePlanList;
        }
        #endregion CLIENTEMPLOYEEPLAN EXTENSIONS

        #region CLIENTSOLEPROPRIETORSHIP EXTENSIONS

        /// <summary>
        /// Localize the sole proprietorship client
        /// </summary>
        /// <param name="clientRequest">ClientSoleProprietorship</param>
        /// <returns>Localized ClientSoleProprietorship</returns>
        public static ClientSoleProprietorship LocalizeClientSoleProprietorship(ClientSoleProprietorship clientRequest)
        {
            // The single sole proprietorship form does not check SuccessFlag.
            if (clientRequest != null && clientRequest.ClientAddress != null && clientRequest.ClientAddress.Addresses != null)
            {
                clientRequest.ClientAddress.Addresses = LocalizeClientAddresses(clientRequest.ClientAddress.Addresses);
            }

            return clientRequest;
        }

        /// <summary>
        /// Localize the list of firm sole proprietorship clients
        /// </summary>
        /// <param name="soleProprietorshipList">list of firm sole proprietorship clients</param>
        /// <returns>list of Localized firm sole proprietorship clients</returns>
        public static ClientSoleProprietorshipList LocalizeClientSoleProprietorshipList(ClientSoleProprietorshipList soleProprietorshipList)
        {
            if (soleProprietorshipList != null)
            {
                soleProprietorshipList.ForEach(soleProprietorship =>
                {
                    // Only successful entries with an address list are localized.
                    if (soleProprietorship != null && soleProprietorship.SuccessFlag && soleProprietorship.ClientAddress != null && soleProprietorship.ClientAddress.Addresses != null)
                    {
                        soleProprietorship.ClientAddress.Addresses = LocalizeClientAddresses(soleProprietorship.ClientAddress.Addresses);
                    }
                });
            }

            return soleProprietorshipList;
        }
        #endregion CLIENTSOLEPROPRIETORSHIP EXTENSIONS

        #region CLIENTCUSTOM EXTENSIONS

        /// <summary>
        /// Localize the custom client
        /// </summary>
        /// <param name="clientRequest">ClientCustom</param>
        /// <returns>Localized ClientCustom</returns>
        public static ClientCustom LocalizeClientCustom(ClientCustom clientRequest)
        {
            // Custom clients follow the same per-sub-entity address walk as employee plans.
            if (clientRequest != null && clientRequest.EmployeePlanSubEntityDetails != null)
            {
                clientRequest.EmployeePlanSubEntityDetails.ForEach(detail =>
                {
                    if (detail != null && detail.ClientAddress != null && detail.ClientAddress.Addresses != null)
                    {
                        detail.ClientAddress.Addresses = LocalizeClientAddresses(detail.ClientAddress.Addresses);
                    }
                });
            }

            return clientRequest;
        }
        #endregion CLIENTCUSTOM EXTENSIONS

        /// <summary>
        /// Localize the list of Active client details
        /// </summary>
        /// <param name="activeClientDetailsList">ActiveClientDetailsList</param>
        /// <returns>List of localized ActiveClientDetailsList</returns>
        public static ActiveClientDetailsList LocalizeActiveClientDetails(ActiveClientDetailsList activeClientDetailsList)
        {
            // A null list is returned as null, and an empty one performs no lookups.
            if (activeClientDetailsList != null)
            {
                activeClientDetailsList.ForEach(activeClientDetails =>
                {
                    // The primary and mailing addresses are handled by separate helpers. Each
                    // helper checks activeClientDetails for null itself, so null list entries are
                    // tolerated.
                    LocalizeActiveClientDetailsSetCountryNameAndStateOrRegion(activeClientDetails);
                    LocalizeActiveClientDetailsSetCountryNameAndStateOrRegionForMailingAddress(activeClientDetails);
                });
            }
            return activeClientDetailsList;
        }

        /// <summary>
        /// This fills the country name and state description of the mailing address, when one
        /// exists.
        /// </summary>
        private static void LocalizeActiveClientDetailsSetCountryNameAndStateOrRegionForMailingAddress(ActiveClientDetails activeClientDetails)
        {
            if (activeClientDetails != null && activeClientDetails.MailingAddress != null)
            {
                // Country keeps the code, and CountryName gets the description. An empty code
                // leaves CountryName unchanged.
                if (!string.IsNullOrEmpty(activeClientDetails.MailingAddress.Country))
                {
                    activeClientDetails.MailingAddress.CountryName = ResourceWrapper.GetDescription(LookupData.Country, activeClientDetails.MailingAddress.Country);
                }

                // A whitespace-only StateCode passes IsNullOrEmpty and is looked up.
                if (!string.IsNullOrEmpty(activeClientDetails.MailingAddress.StateCode))
                {
                    activeClientDetails.MailingAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, activeClientDetails.MailingAddress.StateCode);
                }
            }
        }

        /// <summary>
        /// This fills the country name and state description of the primary address, when one
        /// exists.
        /// </summary>
        private static void LocalizeActiveClientDetailsSetCountryNameAndStateOrRegion(ActiveClientDetails activeClientDetails)
        {
            if (activeClientDetails != null && activeClientDetails.PrimaryAddress != null)
            {
                // CountryName is set only for a non-empty Country code.
                if (!string.IsNullOrEmpty(activeClientDetails.PrimaryAddress.Country))
                {
                    activeClientDetails.PrimaryAddress.CountryName = ResourceWrapper.GetDescription(LookupData.Country, activeClientDetails.PrimaryAddress.Country);
                }

                // StateOrRegion is set only for a non-empty StateCode.
                if (!string.IsNullOrEmpty(activeClientDetails.PrimaryAddress.StateCode))
                {
                    activeClientDetails.PrimaryAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, activeClientDetails.PrimaryAddress.StateCode);
                }
            }
        }
        #region [Client Note]

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientNote">Client Note</param>
        /// <returns> Client Note</returns>
        public static ClientNote GetDateForClientNote(ClientNote clientNote)
        {
            // A null note is returned as null.
            if (clientNote != null)
            {
                // Both timestamps are replaced by the helper's result for the stored value.
                clientNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientNote.CreatedDateTime);
                clientNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientNote.LastUpdatedDateTime);
            }

            return clientNote;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientNoteList">List of ClientNote</param>
        /// <returns> List of localized dates</returns>
        public static ClientNoteList GetDateForClientNoteList(ClientNoteList clientNoteList)
        {
            // A null list is returned as null.
            if (clientNoteList != null)
            {
                clientNoteList.ForEach(clientNote =>
                  {
                      // Null notes are skipped, and each other note has both timestamps passed
                      // through the helper.
                      if (clientNote != null)
                      {
                          clientNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientNote.CreatedDateTime);
                          clientNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientNote.LastUpdatedDateTime);
                      }
                  });
            }

            return clientNoteList;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientNoteDetailsList">List of ClientNoteDetails</param>
        /// <returns> List of localized dates</returns>
        public static ClientNoteDetailsList GetDateForClientNoteDetailsList(ClientNoteDetailsList clientNoteDetailsList)
        {
            // This is the note-details counterpart of the list conversion above. Suffix names for
            // these items are handled separately by LocalizeClientNoteDetails.
            if (clientNoteDetailsList != null)
            {
                clientNoteDetailsList.ForEach(clientNoteDetails =>
                {
                    // Null entries are skipped.
                    if (clientNoteDetails != null)
                    {
                        clientNoteDetails.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientNoteDetails.CreatedDateTime);
                        clientNoteDetails.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientNoteDetails.LastUpdatedDateTime);
                    }
                });
            }

            return clientNoteDetailsList;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientContactNote">Client Contact Note</param>
        /// <returns> Client Contact Note</returns>
        public static MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote GetDateForClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote clientContactNote)
        {
            // This is the ClientNote namespace version of a client contact note. A null note is
            // returned as null.
            if (clientContactNote != null)
            {
                clientContactNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.CreatedDateTime);
                clientContactNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.LastUpdatedDateTime);
            }

            return clientContactNote;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientContactNoteList">List of ClientContactNote</param>
        /// <returns> List of localized dates</returns>
        public static MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList GetDateForClientContactNoteList(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList clientContactNoteList)
        {
            // A null list is returned as null.
            if (clientContactNoteList != null)
            {
                clientContactNoteList.ForEach(clientContactNote =>
                    {
                        // Each non-null contact note has its created and last-updated values
                        // passed through the helper.
                        if (clientContactNote != null)
                        {
                            clientContactNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.CreatedDateTime);
                            clientContactNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.LastUpdatedDateTime);
                        }
                    });
            }

            return clientContactNoteList;
        }

        /// <summary>
        /// Converts UTC date to local client date
        /// </summary>
        /// <param name="clientContactNoteDetails">Client ContactNoteDetails</param>
        /// <returns> List of localized dates</returns>
        public static ClientContactNoteDetails GetDateForClientContactNoteDetails(ClientContactNoteDetails clientContactNoteDetails)
        {
            // Both the details object and its ClientContactNote collection must exist before
            // anything is converted.
            if (clientContactNoteDetails != null && clientContactNoteDetails.ClientContactNote != null)
            {
                clientContactNoteDetails.ClientContactNote.ForEach(clientContactNote =>
                {
                    // Null notes inside the collection are skipped.
                    if (clientContactNote != null)
                    {
                        clientContactNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.CreatedDateTime);
                        clientContactNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.LastUpdatedDateTime);
                    }
                });
            }

            return clientContactNoteDetails;
        }

        /// <summary>
        /// Converts Client Contact Note dates
        /// </summary>
        /// <param name="clientContactNoteList">List of ClientContactNote</param>
        /// <returns> List of Client Contact Notes</returns>
        public static MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactNoteList GetDateForClientContactNoteList(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactNoteList clientContactNoteList)
        {
            // This overload handles the ClientContact namespace list type. The same-named method
            // above takes the ClientNote namespace type, and the argument type picks between them.
            if (clientContactNoteList != null)
            {
                clientContactNoteList.ForEach(clientContactNote =>
                  {
                      // Null entries are skipped, and each other note gets both timestamps
                      // converted.
                      if (clientContactNote != null)
                      {
                          clientContactNote.CreatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.CreatedDateTime);
                          clientContactNote.LastUpdatedDateTime = DateTimeHelper.GetUTCDateTime(clientContactNote.LastUpdatedDateTime);
                      }
                  });
            }

            return clientContactNoteList;
        }
        #endregion

        /// <summary>
        /// Localizes the ClientDashboardDetails object.
        /// </summary>
        /// <param name="clientDashboardDetails">client dashboard details</param>
        /// <returns>Localized client dashboard details</returns>
        internal static ClientDashboardDetails LocalizeClientDashboardDetails(ClientDashboardDetails clientDashboardDetails)
        {
            // Unlike the public methods, which wrap their work in a non-null check, this internal
            // method returns early. Callers see null either way.
            if (clientDashboardDetails == null)
            {
                return null;
            }

            // Only the exact text "Fiduciary" is remapped, first to the code FD and then to that
            // code's ClientType description. Any other ClientType value, including other casings
            // of the same word, passes through unchanged.
            if (!string.IsNullOrEmpty(clientDashboardDetails.ClientType) && clientDashboardDetails.ClientType == "Fiduciary")
            {
                clientDashboardDetails.ClientType = "FD";
                // ClientType is used both as the code input and as the output here, so after this
                // line it holds the description rather than a code.
                clientDashboardDetails.ClientType = ResourceWrapper.GetDescription(LookupData.ClientType, clientDashboardDetails.ClientType);
            }
            // Localize client address 
            if (clientDashboardDetails.ClientAddresses != null)
            {
                // Client addresses and each contact's addresses share LocalizeDashboardAddress, so
                // both get the same country and state treatment.
                LocalizeDashboardAddress(clientDashboardDetails.ClientAddresses);
            }

            // Localize contact addresses
            if (clientDashboardDetails.ClientContactDetails != null)
            {
                // Contact addresses are localized after the client addresses. The two lists are
                // separate, so the order does not affect the result.
                LocalizeClientDashboardContacts(clientDashboardDetails.ClientContactDetails);
            }

            return clientDashboardDetails;
        }

        /// <summary>
        /// Localizes client contacts.
        /// </summary>
        /// <param name="clientContacts">client contacts of the dashboard</param>
        private static void LocalizeClientDashboardContacts(List<ClientContactDashboardDetails> clientContacts)
        {
            // The contact list is walked with foreach. Null contacts and contacts without
            // addresses are skipped.
            foreach (var contact in clientContacts)
            {
                if (contact != null && contact.ClientContactAddresses != null)
                {
                    // Each contact's address list is changed in place by the shared dashboard
                    // address helper.
                    LocalizeDashboardAddress(contact.ClientContactAddresses);
                }
            }
        }

        /// <summary>
        /// Localizes the address list.
        /// </summary>
        /// <param name="addressList">list of addresses</param>
        private static void LocalizeDashboardAddress(List<BriefAddress> addressList)
        {
            // The list itself is not modified during enumeration; only the elements' properties
            // change.
            foreach (BriefAddress briefAddress in addressList)
            {
                // Null addresses are skipped.
                if (briefAddress != null)
                {
                    if (!string.IsNullOrEmpty(briefAddress.Country))
                    {
                        // Country itself is overwritten with the description, so after this call
                        // it no longer holds the code, and a second pass would look up the
                        // description as a code.
                        briefAddress.Country = ResourceWrapper.GetDescription(LookupData.Country, briefAddress.Country);
                    }

                    if (!string.IsNullOrEmpty(briefAddress.StateCode))
                    {
                        // StateCode keeps the code, and StateOrRegion receives its State
                        // description.
                        briefAddress.StateOrRegion = ResourceWrapper.GetDescription(LookupData.State, briefAddress.StateCode);
                    }
                }
            }
        }
    }
}
