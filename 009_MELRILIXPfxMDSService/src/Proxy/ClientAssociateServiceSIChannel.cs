/*
 * Acts as a client-side proxy for the client-associate service: each operation forwards its
 * arguments to the Channel exposed by ProxyBase<ClientAssociateService>, and many then run the
 * response through ClientLocalizationHelper before handing it back. Lists of associates and
 * contacts get their address collections replaced item by item, some results go through a
 * whole-object localizer or a note-date helper, and the rest are returned as the service produced
 * them. Synchronous methods and the Begin half of each asynchronous pair catch any exception, set
 * Channel to null and rethrow it. End methods call Channel directly with no such handling, and
 * they complete the IAsyncResult that the matching Begin call returned.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using MELRILIX.Pfx.MDS.Service.ClientAssociate;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Implements ClientAssociateService itself, so callers can hold this proxy wherever the
    /// service contract is expected. The base class supplies the Channel property that every member
    /// here reads and, on failure, clears.
    /// </summary>
    public class ClientAssociateServiceSIChannel : ProxyBase<ClientAssociateService>, ClientAssociateService
    {
        /// <summary>
        /// Passes only the fixed name string to ProxyBase. The retry flags taken by the other
        /// constructor are left to whatever defaults the base applies.
        /// </summary>
        public ClientAssociateServiceSIChannel() : base("ClientAssociateServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Uses the same name string as the parameterless constructor and forwards both retry flags
        /// to ProxyBase unchanged. This class never reads the flags itself; how they affect a
        /// failed call is decided entirely in the base.
        /// </summary>
        public ClientAssociateServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("ClientAssociateServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }

        /// <summary>
        /// Sends the new associates to the service and returns the list the service sends back, not
        /// the request object. Each returned associate's address collection is replaced by the
        /// localized copy before the list is returned.
        /// </summary>
        public ClientAssociateList CreateClientAssociates(ClientAssociateList clientAssociatesRequest)
        {
            try
            {
                // The response list is what gets post-processed and returned, so anything the
                // service filled in, such as generated keys, is kept along with the localized
                // addresses.
                ClientAssociateList clientAssociateResponse = Channel.CreateClientAssociates(clientAssociatesRequest);
                // Runs the lambda once per associate in the response. If the service returns a
                // null list, this call throws NullReferenceException, which the catch below
                // handles like any other failure.
                clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            // Both ClAscAddress and its Addresses collection are checked, because
                            // an associate may arrive with no address block or with a block
                            // holding no collection. In either case the associate is left as it
                            // is, so an associate with a null ClAscAddress simply comes back
                            // without localized addresses.
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

                return clientAssociateResponse;
            }
            catch
            {
                // Drops the channel reference on any exception, including one thrown by the
                // localization step after the service call has already succeeded. What replaces
                // the cleared reference on the next access is determined by ProxyBase.
                Channel = null;
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the service or localization error itself rather than a wrapper.
                throw;
            }
        }

        /// <summary>
        /// Follows the same steps as CreateClientAssociates, calling the update operation and
        /// localizing addresses on the returned list, not on the request.
        /// </summary>
        public ClientAssociateList UpdateClientAssociates(ClientAssociateList clientAssociatesRequest)
        {
            try
            {
                // The request list is sent as given; only the service's response is localized and
                // returned.
                ClientAssociateList clientAssociateResponse = Channel.UpdateClientAssociates(clientAssociatesRequest);
                clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

                return clientAssociateResponse;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Fetches a single associate by its Guid and localizes its address collection when both
        /// the address block and its collection are present.
        /// </summary>
        public ClientAssociate.ClientAssociate GetClientAssociate(Guid clientAssociateGuid)
        {
            try
            {
                ClientAssociate.ClientAssociate clientAssociate = Channel.GetClientAssociate(clientAssociateGuid);
                // Only ClAscAddress and Addresses are null-checked. A null associate from the
                // service makes this line throw NullReferenceException, which the catch turns into
                // a cleared channel and a rethrow.
                if (clientAssociate.ClAscAddress != null && clientAssociate.ClAscAddress.Addresses != null)
                    clientAssociate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(clientAssociate.ClAscAddress.Addresses);
                return clientAssociate;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the full associate list with each associate's addresses localized, in the same
        /// way as the create and update paths.
        /// </summary>
        public ClientAssociateList GetAllClientAssociates()
        {
            try
            {
                ClientAssociateList clientAssociates = Channel.GetAllClientAssociates();
                // An empty list passes through unchanged, because ForEach runs the lambda zero
                // times.
                clientAssociates.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

                return clientAssociates;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the created contacts only after LocalizeClientAssociateContacts has processed
        /// them. The helper's return value, not the raw service list, goes back to the caller.
        /// </summary>
        public ClientAssociateContactList CreateClientAssociateContacts(ClientAssociateContactList clientAssociateContactsRequest)
        {
            try
            {

                // Nesting the service call inside the helper call means that an exception from
                // either one lands in the same catch.
                return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.CreateClientAssociateContacts(clientAssociateContactsRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same shape as CreateClientAssociateContacts: the updated contacts come back through
        /// LocalizeClientAssociateContacts.
        /// </summary>
        public ClientAssociateContactList UpdateClientAssociateContacts(ClientAssociateContactList clientAssociateContactRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.UpdateClientAssociateContacts(clientAssociateContactRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Fetches the contacts tied to one associate Guid and passes them through the contact-list
        /// localizer.
        /// </summary>
        public ClientAssociateContactList GetAllCAContactsForClientAssociates(Guid clientAssociateGuidRequest)
        {
            try
            {

                return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.GetAllCAContactsForClientAssociates(clientAssociateGuidRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Forwards the three arguments unchanged, then runs the result through
        /// LocalizeGetAvailableClAscCAContacts. clAscRoleCD is passed through as given, with no
        /// null or empty check here.
        /// </summary>
        public AvailableClAscCAContacts GetAvailableClAscCAContacts(Guid clientGuid, Guid clAscGuid, string clAscRoleCD)
        {
            try
            {
                // This localizer is specific to AvailableClAscCAContacts, unlike the contact-list
                // helper used by the neighbouring contact methods.
                return ClientLocalizationHelper.LocalizeGetAvailableClAscCAContacts(Channel.GetAvailableClAscCAContacts(clientGuid, clAscGuid, clAscRoleCD));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Unlike the other contact-list methods, this one localizes in place, one contact at a
        /// time, replacing ClAscContactAddress.Addresses, instead of calling
        /// LocalizeClientAssociateContacts on the whole list.
        /// </summary>
        public ClientAssociateContactList GetAllClientAssociateContacts()
        {
            try
            {
                // The list comes straight from the service, and the loop below edits its items in
                // place; the same list object is returned.
                ClientAssociateContactList contactList = Channel.GetAllClientAssociateContacts();
                contactList.ForEach
                    (
                        contact =>
                        {
                            // Contacts use ClAscContactAddress rather than ClAscAddress. A contact
                            // lacking the address block or its collection is skipped and returned
                            // unmodified.
                            if (contact.ClAscContactAddress != null && contact.ClAscContactAddress.Addresses != null)
                                contact.ClAscContactAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(contact.ClAscContactAddress.Addresses);
                        }
                    );
                return contactList;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the created contact note exactly as the service returns it, with no localization
        /// step.
        /// </summary>
        public ClientAssociateContactNote CreateClAscContactNote(ClientAssociateContactNote clAscContactNote)
        {
            try
            {
                return Channel.CreateClAscContactNote(clAscContactNote);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Update of a contact note also skips localization. Only the note-list read in
        /// GetAllCAContactNotesForCAContact applies a date helper.
        /// </summary>
        public ClientAssociateContactNote UpdateClAscContactNote(ClientAssociateContactNote clAscContactNote)
        {
            try
            {
                return Channel.UpdateClAscContactNote(clAscContactNote);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The combined assignment request and its response pass straight through, with no
        /// post-processing.
        /// </summary>
        public ClientClAscAndClAscContacts AssignClientClientAssociateAndClientAssociateContacts(ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest)
        {
            try
            {
                return Channel.AssignClientClientAssociateAndClientAssociateContacts(clientClAscAndClAscContactsRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the service's boolean result as is. This proxy attaches no further meaning to
        /// true or false.
        /// </summary>
        public bool UnAssignClientCAandCAContacts(UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest)
        {
            try
            {
                return Channel.UnAssignClientCAandCAContacts(unAssignClientCAandCAContactRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Forwards the client Guid and role code, then localizes the combined result with
        /// LocalizeAssignedClientAssociatesCAContacts before returning it.
        /// </summary>
        public AssignedClientAssociatesCAContacts GetAssignedClientAssociatesAndCAContactsForClient(Guid clientGuid, string clientAssociateRoleCd)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeAssignedClientAssociatesCAContacts(Channel.GetAssignedClientAssociatesAndCAContactsForClient(clientGuid, clientAssociateRoleCd));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Create returns the note unmodified, while UpdateClientAssociateNote below runs its
        /// result through GetDateForClientAssociationNote, so the two paths can return notes whose
        /// dates differ in form.
        /// </summary>
        public ClientAssociateNote CreateClientAssociateNote(ClientAssociateNote clientAssociateNote)
        {
            try
            {
                return Channel.CreateClientAssociateNote(clientAssociateNote);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The updated note is returned only after GetDateForClientAssociationNote has processed
        /// it.
        /// </summary>
        public ClientAssociateNote UpdateClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest)
        {
            try
            {
                // Whatever the helper returns is what the caller receives, so a change to that
                // helper changes this method's result directly.
                return ClientLocalizationHelper.GetDateForClientAssociationNote(Channel.UpdateClientAssociateNote(clientAssociateNoteRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The firm associate type methods, create, update and both reads, return service results
        /// with no localization.
        /// </summary>
        public FirmClientAssociateTypeList CreateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateTypes)
        {
            try
            {
                return Channel.CreateClientAssociateTypes(firmClientAssociateTypes);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Sends the type list for update and returns the service's response list unchanged.
        /// </summary>
        public FirmClientAssociateTypeList UpdateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateType)
        {
            try
            {
                return Channel.UpdateClientAssociateTypes(firmClientAssociateType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Read of all associate types; the result is returned unchanged.
        /// </summary>
        public FirmClientAssociateTypeList GetAllClientAssociateTypes()
        {
            try
            {
                return Channel.GetAllClientAssociateTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// A separate service operation from GetAllClientAssociateTypes, with the same return type
        /// and the same unmodified pass-through.
        /// </summary>
        public FirmClientAssociateTypeList GetAllClientAssociateTypesForDM()
        {
            try
            {
                return Channel.GetAllClientAssociateTypesForDM();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public CAContactNoteDetails GetAllCAContactNotesForCAContact(Guid clAscContactGuid)
        {
            try
            {
                // Contact notes are localized here. The asynchronous End counterpart applies the
                // same step.
                return ClientLocalizationHelper.GetLocalizedDateForClientAssociateContactNote(Channel.GetAllCAContactNotesForCAContact(clAscContactGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the active associates without the address localization that
        /// GetAllClientAssociates applies, so addresses here are in the form the service sent them.
        /// </summary>
        public ClientAssociateList GetAllActiveClientAssociates()
        {
            try
            {
                return Channel.GetAllActiveClientAssociates();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The single note returned here skips the date helper that is applied to the note list and
        /// to updated notes.
        /// </summary>
        public ClientAssociateNote GetClientAssociateNoteDetails(Guid clientAssociateNoteGuid)
        {
            try
            {
                return Channel.GetClientAssociateNoteDetails(clientAssociateNoteGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The note list for one associate goes through GetDateForClientAssociateNoteList, the list
        /// counterpart of the helper used on a single updated note.
        /// </summary>
        public ClientAssociateNoteList GetAllClientAssociateNotesForClientAssociate(Guid clientAssociateGuid)
        {
            try
            {
                return ClientLocalizationHelper.GetDateForClientAssociateNoteList(Channel.GetAllClientAssociateNotesForClientAssociate(clientAssociateGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Sends one contact-info object and returns the localized result of the service call.
        /// </summary>
        public ClientAssociateContactInfo ManageClientAssociateContactInfo(ClientAssociateContactInfo clientAssociateContactInfo)
        {
            try
            {
                // The contact info result goes through its own localizer. The asynchronous End
                // counterpart applies the same localizer.
                return ClientLocalizationHelper.LocalizeManageClientAssociateContactInfo(Channel.ManageClientAssociateContactInfo(clientAssociateContactInfo));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the processed contact list through the same contact localizer used by create,
        /// update and the associate-scoped read.
        /// </summary>
        public ClientAssociateContactList ManageClientAssociateContacts(ClientAssociateContactList clientAssociateContactList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.ManageClientAssociateContacts(clientAssociateContactList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies the same per-associate address localization as create and update to the list
        /// returned by the manage operation.
        /// </summary>
        public ClientAssociateList ManageClientAssociates(ClientAssociateList clientAssociateList)
        {
            try
            {
                // The returned list, not the input list, is localized and returned.
                ClientAssociateList clientAssociateResponse = Channel.ManageClientAssociates(clientAssociateList);
                clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

                return clientAssociateResponse;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Has no return value. A failure surfaces only as an exception, after the channel has been
        /// cleared.
        /// </summary>
        public void DeleteClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest)
        {
            try
            {
                Channel.DeleteClientAssociateNote(clientAssociateNoteRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// recordCount is set by the service call through the out argument. If that call throws,
        /// the exception propagates, and C# does not require the out value to be assigned on that
        /// path.
        /// </summary>
        public ClientAssociateList GetClientAssociateCriteriaResults(out long recordCount, ClAscPaginationIdentity paginationIdentity)
        {
            try
            {
                // The out value is written before localization runs, so it is the service's count
                // regardless of what the address loop does.
                ClientAssociateList clientAssociateResponse = Channel.GetClientAssociateCriteriaResults(out recordCount, paginationIdentity);
                clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );
                // Returning the same list object means the count and the localized items come from
                // one service response.
                return clientAssociateResponse;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the service's boolean result unchanged.
        /// </summary>
        public bool ManageClientClientAssociate(ClientClientAssociateInfoList clientClientAssociateInfo)
        {
            try
            {
                return Channel.ManageClientClientAssociate(clientClientAssociateInfo);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The count comes from the service call inside the helper argument, and the contacts
        /// returned are the helper's output.
        /// </summary>
        public ClientAssociateContactList GetClientAssociateContactCriteriaResults(out long recordCount, CAContactPaginationIdentity paginationIdentity)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.GetClientAssociateContactCriteriaResults(out recordCount, paginationIdentity));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Deletes by Guid only. There is no result, so success is the absence of an exception.
        /// </summary>
        public void DeleteClAscContactNote(Guid clAscContactNoteGuid)
        {
            try
            {
                Channel.DeleteClAscContactNote(clAscContactNoteGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns assigned associates without address localization, unlike the criteria and
        /// full-list reads.
        /// </summary>
        public ClientAssociateList GetAllAssignedClientAssociates(Guid clientGuid)
        {
            try
            {
                return Channel.GetAllAssignedClientAssociates(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        // proxy methods for asynchronous operations
        public IAsyncResult BeginCreateClientAssociates(ClientAssociateList clientAssociatesRequest, AsyncCallback callback, object asyncState)
        {
            // Only starting the asynchronous call is guarded. Once the IAsyncResult is returned, a
            // later failure surfaces in the End method, which does not clear the channel.
            try
            {
                return Channel.BeginCreateClientAssociates(clientAssociatesRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies the same address localization as CreateClientAssociates to the completed result.
        /// </summary>
        public ClientAssociateList EndCreateClientAssociates(IAsyncResult result)
        {
            // Completes the operation through the current Channel with no catch, so an exception
            // here reaches the caller with Channel left as it was.
            ClientAssociateList clientAssociateResponse = Channel.EndCreateClientAssociates(result);
            clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );
            return clientAssociateResponse;
        }

        /// <summary>
        /// Begin half of the update pair; the result is localized only in
        /// EndUpdateClientAssociates.
        /// </summary>
        public IAsyncResult BeginUpdateClientAssociates(ClientAssociateList clientAssociatesRequest, AsyncCallback callback, object asyncState)
        {
            try {
                return Channel.BeginUpdateClientAssociates(clientAssociatesRequest, callback, asyncState);
            } catch {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Mirrors UpdateClientAssociates' localization on the completed result.
        /// </summary>
        public ClientAssociateList EndUpdateClientAssociates(IAsyncResult result)
        {
            ClientAssociateList clientAssociateResponse = Channel.EndUpdateClientAssociates(result);
            clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );
            return clientAssociateResponse;
        }

        /// <summary>
        /// Starts the single-associate fetch. The address step happens in EndGetClientAssociate.
        /// </summary>
        public IAsyncResult BeginGetClientAssociate(Guid clientAssociateGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientAssociate(clientAssociateGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// A null associate from the service throws here, with no catch, so the exception reaches
        /// the caller directly.
        /// </summary>
        public ClientAssociate.ClientAssociate EndGetClientAssociate(IAsyncResult result)
        {
            ClientAssociate.ClientAssociate clientAssociate = Channel.EndGetClientAssociate(result);
            if (clientAssociate.ClAscAddress != null && clientAssociate.ClAscAddress.Addresses != null)
                    clientAssociate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(clientAssociate.ClAscAddress.Addresses);
            return clientAssociate;
        }

        /// <summary>
        /// Starts the full-list read. Localization is deferred to the End call.
        /// </summary>
        public IAsyncResult BeginGetAllClientAssociates(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientAssociates(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Localizes each associate's addresses on completion, matching the synchronous
        /// GetAllClientAssociates.
        /// </summary>
        public ClientAssociateList EndGetAllClientAssociates(IAsyncResult result)
        {
            ClientAssociateList clientAssociates = Channel.EndGetAllClientAssociates(result);
            clientAssociates.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

            return clientAssociates;
        }

        /// <summary>
        /// Begin half of contact creation; the End call applies the contact localizer.
        /// </summary>
        public IAsyncResult BeginCreateClientAssociateContacts(ClientAssociateContactList clientAssociateContactsRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientAssociateContacts(clientAssociateContactsRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The completed contacts go through LocalizeClientAssociateContacts just as in the
        /// synchronous create.
        /// </summary>
        public ClientAssociateContactList EndCreateClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.EndCreateClientAssociateContacts(result));
        }

        public IAsyncResult BeginUpdateClientAssociateContacts(ClientAssociateContactList clientAssociateContactRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientAssociateContacts(clientAssociateContactRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies the contact localizer to the completed update result.
        /// </summary>
        public ClientAssociateContactList EndUpdateClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.EndUpdateClientAssociateContacts(result));
        }

        public IAsyncResult BeginGetAllCAContactsForClientAssociates(Guid clientAssociateGuidRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllCAContactsForClientAssociates(clientAssociateGuidRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies the contact localizer to the associate-scoped contact read.
        /// </summary>
        public ClientAssociateContactList EndGetAllCAContactsForClientAssociates(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.EndGetAllCAContactsForClientAssociates(result));
        }

        public IAsyncResult BeginGetAvailableClAscCAContacts(Guid clientGuid, Guid clAscGuid, string clAscRoleCD, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAvailableClAscCAContacts(clientGuid, clAscGuid, clAscRoleCD, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Uses the AvailableClAscCAContacts localizer, matching GetAvailableClAscCAContacts.
        /// </summary>
        public AvailableClAscCAContacts EndGetAvailableClAscCAContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeGetAvailableClAscCAContacts(Channel.EndGetAvailableClAscCAContacts(result));
        }

        public IAsyncResult BeginGetAllClientAssociateContacts(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientAssociateContacts(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Edits each contact's ClAscContactAddress collection in place, as the synchronous
        /// GetAllClientAssociateContacts does, and returns the same list.
        /// </summary>
        public ClientAssociateContactList EndGetAllClientAssociateContacts(IAsyncResult result)
        {
            ClientAssociateContactList contactList = Channel.EndGetAllClientAssociateContacts(result);
            contactList.ForEach
                (
                    contact =>
                    {
                        if (contact.ClAscContactAddress != null && contact.ClAscContactAddress.Addresses != null)
                            contact.ClAscContactAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(contact.ClAscContactAddress.Addresses);
                    }
                );
            return contactList;
        }

        public IAsyncResult BeginCreateClAscContactNote (ClientAssociateContactNote clAscContactNote, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClAscContactNote(clAscContactNote, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the created contact note unmodified, as the synchronous create does.
        /// </summary>
        public ClientAssociateContactNote EndCreateClAscContactNote(IAsyncResult result)
        {
            return Channel.EndCreateClAscContactNote(result);
        }

        public IAsyncResult BeginUpdateClAscContactNote (ClientAssociateContactNote clAscContactNote, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClAscContactNote(clAscContactNote, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the updated contact note unmodified.
        /// </summary>
        public ClientAssociateContactNote EndUpdateClAscContactNote(IAsyncResult result)
        {
            return Channel.EndUpdateClAscContactNote(result);
        }

        public IAsyncResult BeginAssignClientClientAssociateAndClientAssociateContacts(ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginAssignClientClientAssociateAndClientAssociateContacts(clientClAscAndClAscContactsRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The assignment result passes through unchanged.
        /// </summary>
        public ClientClAscAndClAscContacts EndAssignClientClientAssociateAndClientAssociateContacts(IAsyncResult result)
        {
            return Channel.EndAssignClientClientAssociateAndClientAssociateContacts(result);
        }

        public IAsyncResult BeginUnAssignClientCAandCAContacts(UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUnAssignClientCAandCAContacts(unAssignClientCAandCAContactRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the service's boolean without interpretation.
        /// </summary>
        public bool EndUnAssignClientCAandCAContacts(IAsyncResult result)
        {
            return Channel.EndUnAssignClientCAandCAContacts(result);
        }

        public IAsyncResult BeginGetAssignedClientAssociatesAndCAContactsForClient(Guid clientGuid, string clientAssociateRoleCd, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAssignedClientAssociatesAndCAContactsForClient(clientGuid, clientAssociateRoleCd, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeAssignedClientAssociatesCAContacts, matching the synchronous method.
        /// </summary>
        public AssignedClientAssociatesCAContacts EndGetAssignedClientAssociatesAndCAContactsForClient(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeAssignedClientAssociatesCAContacts(Channel.EndGetAssignedClientAssociatesAndCAContactsForClient(result));
        }

        public IAsyncResult BeginCreateClientAssociateNote(ClientAssociateNote clientAssociateNote, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientAssociateNote(clientAssociateNote, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the created note unmodified, consistent with the synchronous create.
        /// </summary>
        public ClientAssociateNote EndCreateClientAssociateNote(IAsyncResult result)
        {
            return Channel.EndCreateClientAssociateNote(result);
        }

        public IAsyncResult BeginUpdateClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientAssociateNote(clientAssociateNoteRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Runs the completed note through GetDateForClientAssociationNote, matching
        /// UpdateClientAssociateNote.
        /// </summary>
        public ClientAssociateNote EndUpdateClientAssociateNote(IAsyncResult result)
        {
            return ClientLocalizationHelper.GetDateForClientAssociationNote(Channel.EndUpdateClientAssociateNote(result));
        }

        public IAsyncResult BeginGetClientAssociateNoteDetails(Guid clientAssociateNoteGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientAssociateNoteDetails(clientAssociateNoteGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the note details without the date helper, as the synchronous version does.
        /// </summary>
        public ClientAssociateNote EndGetClientAssociateNoteDetails(IAsyncResult result)
        {
            return Channel.EndGetClientAssociateNoteDetails(result);
        }

        public IAsyncResult BeginGetAllClientAssociateNotesForClientAssociate(Guid clientAssociateGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientAssociateNotesForClientAssociate(clientAssociateGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies GetDateForClientAssociateNoteList to the completed list.
        /// </summary>
        public ClientAssociateNoteList EndGetAllClientAssociateNotesForClientAssociate(IAsyncResult result)
        {
            return ClientLocalizationHelper.GetDateForClientAssociateNoteList(Channel.EndGetAllClientAssociateNotesForClientAssociate(result));
        }

        public IAsyncResult BeginCreateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateTypes, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientAssociateTypes(firmClientAssociateTypes, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The asynchronous type operations, create, update and both reads, return results
        /// unchanged, like their synchronous versions.
        /// </summary>
        public FirmClientAssociateTypeList EndCreateClientAssociateTypes(IAsyncResult result)
        {
            return Channel.EndCreateClientAssociateTypes(result);
        }

        public IAsyncResult BeginUpdateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateType, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientAssociateTypes(firmClientAssociateType, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public FirmClientAssociateTypeList EndUpdateClientAssociateTypes(IAsyncResult result)
        {
            return Channel.EndUpdateClientAssociateTypes(result);
        }

        public IAsyncResult BeginGetAllClientAssociateTypes(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientAssociateTypes(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public FirmClientAssociateTypeList EndGetAllClientAssociateTypes(IAsyncResult result)
        {
            return Channel.EndGetAllClientAssociateTypes(result);
        }

        public IAsyncResult BeginGetAllClientAssociateTypesForDM(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClientAssociateTypesForDM(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public FirmClientAssociateTypeList EndGetAllClientAssociateTypesForDM(IAsyncResult result)
        {
            return Channel.EndGetAllClientAssociateTypesForDM(result);
        }

        public IAsyncResult BeginGetAllCAContactNotesForCAContact(Guid clAscContactGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllCAContactNotesForCAContact(clAscContactGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public CAContactNoteDetails EndGetAllCAContactNotesForCAContact(IAsyncResult result)
        {
            // Applies the same localization that
            // GetAllCAContactNotesForCAContact applies.
            return ClientLocalizationHelper.GetLocalizedDateForClientAssociateContactNote(Channel.EndGetAllCAContactNotesForCAContact(result));
        }

        public IAsyncResult BeginGetAllActiveClientAssociates(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllActiveClientAssociates(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns active associates without address localization, matching the synchronous method.
        /// </summary>
        public ClientAssociateList EndGetAllActiveClientAssociates(IAsyncResult result)
        {
            return Channel.EndGetAllActiveClientAssociates(result);
        }

        public IAsyncResult BeginManageClientAssociateContactInfo(ClientAssociateContactInfo clientAssociateContactInfo, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageClientAssociateContactInfo(clientAssociateContactInfo, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public ClientAssociateContactInfo EndManageClientAssociateContactInfo(IAsyncResult result)
        {
            // Applies the same localization that
            // ManageClientAssociateContactInfo applies.
            return ClientLocalizationHelper.LocalizeManageClientAssociateContactInfo(Channel.EndManageClientAssociateContactInfo(result));
        }

        public IAsyncResult BeginManageClientAssociateContacts(ClientAssociateContactList clientAssociateContactList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageClientAssociateContacts(clientAssociateContactList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Uses the contact-list localizer, matching ManageClientAssociateContacts.
        /// </summary>
        public ClientAssociateContactList EndManageClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.EndManageClientAssociateContacts(result));
        }

        public IAsyncResult BeginManageClientAssociates(ClientAssociateList clientAssociateList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageClientAssociates(clientAssociateList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Localizes addresses on each returned associate, matching ManageClientAssociates.
        /// </summary>
        public ClientAssociateList EndManageClientAssociates(IAsyncResult result)
        {
            ClientAssociateList clientAssociateResponse = Channel.EndManageClientAssociates(result);
            clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );

            return clientAssociateResponse;
        }

        public IAsyncResult BeginDeleteClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginDeleteClientAssociateNote(clientAssociateNoteRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Completes the delete. An exception is the only signal of failure, and it is not caught
        /// here.
        /// </summary>
        public void EndDeleteClientAssociateNote(IAsyncResult result)
        {
            Channel.EndDeleteClientAssociateNote(result);
        }

        /// <summary>
        /// Begin takes only the pagination identity. The record count is produced later through the
        /// out parameter of EndGetClientAssociateCriteriaResults.
        /// </summary>
        public IAsyncResult BeginGetClientAssociateCriteriaResults(ClAscPaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientAssociateCriteriaResults(paginationIdentity, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The out parameter comes first, ahead of the IAsyncResult, and is assigned by the
        /// channel's End call before the address loop runs.
        /// </summary>
        public ClientAssociateList EndGetClientAssociateCriteriaResults(out long recordCount, IAsyncResult result)
        {
            ClientAssociateList clientAssociateResponse = Channel.EndGetClientAssociateCriteriaResults(out recordCount, result);
            clientAssociateResponse.ForEach
                    (
                        associate =>
                        {
                            if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                                associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                        }
                    );
            return clientAssociateResponse;
        }

        public IAsyncResult BeginManageClientClientAssociate(ClientClientAssociateInfoList clientClientAssociateInfo, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageClientClientAssociate(clientClientAssociateInfo, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the service's boolean unchanged.
        /// </summary>
        public bool EndManageClientClientAssociate(IAsyncResult result)
        {
            return Channel.EndManageClientClientAssociate(result);
        }

        public IAsyncResult BeginGetClientAssociateContactCriteriaResults(CAContactPaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientAssociateContactCriteriaResults(paginationIdentity, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The count is produced by the channel's End call, and the contacts go through the
        /// contact-list localizer.
        /// </summary>
        public ClientAssociateContactList EndGetClientAssociateContactCriteriaResults(out long recordCount, IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(Channel.EndGetClientAssociateContactCriteriaResults(out recordCount, result));
        }

        public IAsyncResult BeginDeleteClAscContactNote(Guid clAscContactNoteGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginDeleteClAscContactNote(clAscContactNoteGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Completes the contact-note delete; this method returns nothing.
        /// </summary>
        public void EndDeleteClAscContactNote(IAsyncResult result)
        {
            Channel.EndDeleteClAscContactNote(result);
        }

        public IAsyncResult BeginGetAllAssignedClientAssociates(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllAssignedClientAssociates(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the assigned associates unmodified, as the synchronous method does.
        /// </summary>
        public ClientAssociateList EndGetAllAssignedClientAssociates(IAsyncResult result)
        {
            return Channel.EndGetAllAssignedClientAssociates(result);
        }
    }
}
