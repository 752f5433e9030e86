/*
 * Client-side proxy for the client contact service. Every synchronous and Begin call is forwarded
 * to the Channel inherited from ProxyBase, inside a try/catch that sets Channel to null and
 * rethrows on any exception. Most results pass through ClientLocalizationHelper before they are
 * returned; for ClientContactInfo results the note list is first rewritten by
 * GetDateForClientContactNoteList, and then the whole object is localized. Assignment and
 * unassign/delete results are returned exactly as the service gives them. Each asynchronous
 * operation is a Begin/End pair on Channel: the End methods apply the same localization as their
 * synchronous twins but have no catch, so they leave Channel untouched on failure.
 */
#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Proxy {
    
    /// <summary>
    /// Implements the service contract itself, so callers can hold it as a ClientContactService.
    /// ProxyBase, given that same contract as its type argument, supplies the Channel that each
    /// member forwards to.
    /// </summary>
    public class ClientContactServiceSIChannel : ProxyBase<MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService>, MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService {
        
        /// <summary>
        /// Passes only the endpoint configuration name; any retry behaviour is whatever ProxyBase's
        /// one-argument constructor sets.
        /// </summary>
        public ClientContactServiceSIChannel() : 
                base("ClientContactServiceEndpointConfigurationName") {
        }
        
        /// <summary>
        /// Hands both retry flags straight to ProxyBase along with the same endpoint configuration
        /// name; nothing in this class reads either flag.
        /// </summary>
        public ClientContactServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout) : 
                base("ClientContactServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) {
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact CreateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest) {
            // The localization call sits inside the try. An exception thrown while localizing the
            // returned contact is therefore handled like a service failure: Channel is nulled and
            // the exception rethrown.
            try {
                return ClientLocalizationHelper.LocalizeClientContact(Channel.CreateClientContact(clientContactRequest));
            }
            catch {
                // Clearing Channel before rethrowing means this proxy no longer holds the channel
                // that just failed; what the next read of Channel yields is up to ProxyBase.
                Channel = null;
                // A bare throw keeps the original exception type and stack trace, so callers see
                // the channel's own fault rather than a wrapper.
                throw;
            }
        }
        
        /// <summary>
        /// Same flow as CreateClientContact: forward the request, localize the returned contact,
        /// and null Channel on any failure.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact UpdateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest) {
            try {
                return ClientLocalizationHelper.LocalizeClientContact(Channel.UpdateClientContact(clientContactRequest));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Unlike the contact getters around it, this returns the service's list as is, with no
        /// localization step.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList AssignClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList assignClientContacts1) {
            try {
                return Channel.AssignClientContacts(assignClientContacts1);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// The boolean result is passed through unchanged. Both GUIDs go to the service as given,
        /// with no check here for Guid.Empty.
        /// </summary>
        public bool UnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid) {
            try {
                return Channel.UnAssignOrDeleteClientContact(clientGuid, clientContactGuid);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Only this operation and its End counterpart use LocalizeGetAssignedClientContactsList,
        /// matching the GetAssignedClientContactsList return type.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContactsList GetAssignedClientContacts(System.Guid clientGuid) {
            try {
                return ClientLocalizationHelper.LocalizeGetAssignedClientContactsList(Channel.GetAssignedClientContacts(clientGuid));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// A single contact looked up by its GUID is localized the same way as created and updated
        /// contacts.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact GetClientContactDetails(System.Guid clientContactGuid) {
            try {
                return ClientLocalizationHelper.LocalizeClientContact(Channel.GetClientContactDetails(clientContactGuid));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Related and available lookups share LocalizeRequiredClientContact because both return a
        /// RequiredClientContactList.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList GetRelatedClientContacts(System.Guid clientGuid) {
            try {
                return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.GetRelatedClientContacts(clientGuid));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList GetAvailableClientContacts(System.Guid clientGuid) {
            try {
                return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.GetAvailableClientContacts(clientGuid));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// The list sent in is not localized here; only the list the service returns is.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList ManageClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList clientContacts) {
            try {
                return ClientLocalizationHelper.LocalizeClientContactList(Channel.ManageClientContacts(clientContacts));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// The result goes through LocalizeAssignedClientContactList, which is distinct from the
        /// helper used by GetAssignedClientContacts.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignedClientContactList GetAllAssignedClientContacts(System.Guid clientGuid) {
            try {
                return ClientLocalizationHelper.LocalizeAssignedClientContactList(Channel.GetAllAssignedClientContacts(clientGuid));
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo ManageClientContactInfo(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfo) {
            try {
                // The service result is kept in a local so that its note list can be replaced
                // before the whole object is localized.
                MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.ManageClientContactInfo(clientContactInfo);
                // Note dates are converted first and assigned back onto the result. If the service
                // returns null, this line throws NullReferenceException, which the catch below
                // handles like any other failure by nulling Channel.
                clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
                // Localization of the whole info runs after the note list has been replaced, so it
                // sees the converted notes.
                return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Uses the same two-stage post-processing as ManageClientContactInfo: the note list is
        /// rewritten, then the info is localized.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo GetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid) {
            try {
                MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.GetClientContactsWithAssignmentDetailsForClient(clientGuid);
                clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
                return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo GetClientContactCriteriaResults(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactPaginationIdentity paginationIdentity) {
            try {
                // The channel call assigns recordCount before any post-processing, so the caller
                // gets the total exactly as the service reported it. The note-date step and
                // localization only touch the returned info.
                MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.GetClientContactCriteriaResults(out recordCount, paginationIdentity);
                clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
                return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Starts the create asynchronously. Only a failure while starting is caught here; the
        /// returned contact is localized later in EndCreateClientContact.
        /// </summary>
        public System.IAsyncResult BeginCreateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginCreateClientContact(clientContactRequest, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// There is no try/catch here, so an exception from ending the call propagates with Channel
        /// left as it is. The IAsyncResult is passed to whatever Channel currently refers to, so
        /// this relies on it still being the channel that started the call.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndCreateClientContact(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndCreateClientContact(result));
        }
        
        public System.IAsyncResult BeginUpdateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginUpdateClientContact(clientContactRequest, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Localizes the updated contact exactly as UpdateClientContact does.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndUpdateClientContact(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndUpdateClientContact(result));
        }
        
        public System.IAsyncResult BeginAssignClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList assignClientContacts, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginAssignClientContacts(assignClientContacts, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Mirrors AssignClientContacts and returns the list without localization.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList EndAssignClientContacts(System.IAsyncResult result) {
            return Channel.EndAssignClientContacts(result);
        }
        
        public System.IAsyncResult BeginUnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginUnAssignOrDeleteClientContact(clientGuid, clientContactGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Passes the service's boolean straight through, with no catch.
        /// </summary>
        public bool EndUnAssignOrDeleteClientContact(System.IAsyncResult result) {
            return Channel.EndUnAssignOrDeleteClientContact(result);
        }

        public System.IAsyncResult BeginGetAssignedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetAssignedClientContacts(clientGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Applies the same localizer as the synchronous GetAssignedClientContacts, so both paths
        /// return equally localized lists.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContactsList EndGetAssignedClientContacts(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeGetAssignedClientContactsList(Channel.EndGetAssignedClientContacts(result));
        }
        
        public System.IAsyncResult BeginGetClientContactDetails(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetClientContactDetails(clientContactGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Localizes the single contact as GetClientContactDetails does.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndGetClientContactDetails(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndGetClientContactDetails(result));
        }
        
        public System.IAsyncResult BeginGetRelatedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetRelatedClientContacts(clientGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Uses LocalizeRequiredClientContact, like the synchronous related lookup.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList EndGetRelatedClientContacts(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.EndGetRelatedClientContacts(result));
        }
        
        public System.IAsyncResult BeginGetAvailableClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetAvailableClientContacts(clientGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Uses LocalizeRequiredClientContact, like the synchronous available lookup.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList EndGetAvailableClientContacts(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.EndGetAvailableClientContacts(result));
        }
        
        public System.IAsyncResult BeginManageClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList clientContacts, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginManageClientContacts(clientContacts, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Localizes the returned list as ManageClientContacts does.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList EndManageClientContacts(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContactList(Channel.EndManageClientContacts(result));
        }
        
        public System.IAsyncResult BeginGetAllAssignedClientContacts(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetAllAssignedClientContacts(clientGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Localizes with LocalizeAssignedClientContactList, like the synchronous call.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignedClientContactList EndGetAllAssignedClientContacts(System.IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeAssignedClientContactList(Channel.EndGetAllAssignedClientContacts(result));
        }
        
        public System.IAsyncResult BeginManageClientContactInfo(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfo, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginManageClientContactInfo(clientContactInfo, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndManageClientContactInfo(System.IAsyncResult result) {
            // Without a catch, a null result or a failing helper here surfaces to the caller while
            // Channel stays set.
            MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.EndManageClientContactInfo(result);
            // As in the synchronous path, the note dates are converted before
            // LocalizeClientContactInfo runs on the whole object.
            clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
        }
        
        public System.IAsyncResult BeginGetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetClientContactsWithAssignmentDetailsForClient(clientGuid, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndGetClientContactsWithAssignmentDetailsForClient(System.IAsyncResult result) {
            // Same ordering as EndManageClientContactInfo: replace the note list first, then
            // localize the info.
            MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.EndGetClientContactsWithAssignmentDetailsForClient(result);
            clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
        }
        
        /// <summary>
        /// Takes no record count; the total only becomes available from
        /// EndGetClientContactCriteriaResults.
        /// </summary>
        public System.IAsyncResult BeginGetClientContactCriteriaResults(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactPaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState) {
            try {
                return Channel.BeginGetClientContactCriteriaResults(paginationIdentity, callback, asyncState);
            }
            catch {
                Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// The out count comes first in the parameter list, matching the channel's End signature.
        /// It is set by the channel before the note list and info are post-processed.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndGetClientContactCriteriaResults(out long recordCount, System.IAsyncResult result) {
            MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfoResult = Channel.EndGetClientContactCriteriaResults(out recordCount, result);
            clientContactInfoResult.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(clientContactInfoResult.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(clientContactInfoResult);
        }
    }
}
#pragma warning restore 1591
