/*
 * Client-side proxy for the Client.ClientService contract: each member forwards its arguments to
 * the Channel supplied by ProxyBase and returns the channel's answer, in both a synchronous form
 * and a Begin/End asynchronous pair. Many results that carry client data go through a
 * ClientLocalizationHelper method before reaching the caller, and the dashboard staff list goes
 * through StaffLocalizationHelper; the matching End methods use the same helpers, so both call
 * styles return the same shape. The only state involved is the inherited Channel. Most calls wrap
 * the forward in a catch that sets Channel to null and rethrows, so a channel whose call just
 * failed is not kept for later calls; End methods and several newer Begin methods forward without
 * that catch. An asynchronous call starts with a Begin method, and its IAsyncResult is then passed
 * to the matching End method. GetFormattedSpouseName is the one member that makes no remote call:
 * it splits spouse name strings locally.
 */
using MELRILIX.Pfx.MDS.Service.Entity;
using System;
using System.Collections.Generic;


namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Client service proxy
    /// </summary>
    public class ClientServiceSIChannel : ProxyBase<Client.ClientService>, Client.ClientService
    {
        /// <summary>
        /// Passes the endpoint configuration name to ProxyBase and nothing else, so retry behaviour
        /// is whatever the base class's one-argument constructor sets up.
        /// </summary>
        public ClientServiceSIChannel()
            : base("ClientServiceEndpointConfigurationName")
        { }

        /// <summary>
        /// Uses the same endpoint configuration name as the parameterless constructor. The two
        /// flags go to ProxyBase unchanged, and the base class decides what they do on
        /// communication exceptions and channel timeouts.
        /// </summary>
        public ClientServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("ClientServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        { }

        #region ClientService Members

        /// <summary>
        /// Returns the service's list exactly as received, with no localization step.
        /// GetAllClients, which returns the same list type, does run its result through
        /// ClientLocalizationHelper.
        /// </summary>
        public Client.ClientMinimumDetailList GetAllExistingClientList()
        {
            // The try covers only the forward to the channel. Any exception from the remote
            // operation, or from creating or using the channel, lands in the catch below.
            try
            {
                return Channel.GetAllExistingClientList();
            }
            catch
            {
                // Clears the stored channel after a failure, so this proxy does not keep using the
                // reference whose call just threw. The next access to Channel goes through the
                // ProxyBase property again. The same two-line catch appears in every wrapped
                // method below.
                Channel = null;
                // A bare throw rethrows the original exception with its stack trace intact.
                // Callers therefore see the service or communication error itself, not a wrapper,
                // and Channel has already been cleared by then.
                throw;
            }
        }
        /// <summary>
        /// Takes no arguments and applies no localization.
        /// BeginGetClientProfileDefaultsAndPrimaryReferenceDetails and its End method return the
        /// same type, also without localization.
        /// </summary>
        public Client.ClientProfileDefaultsAndPRDetails GetClientProfileDefaultsAndPrimaryReferenceDetails()
        {
            try
            {
                return Channel.GetClientProfileDefaultsAndPrimaryReferenceDetails();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Plain forward with no localization. This method and the ForCIU variant below return the
        /// same ClientProfileAdminRefDetails type but call two separate operations on the channel.
        /// </summary>
        public Client.ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetails()
        {
            try
            {
                return Channel.GetClientProfileAdminReferenceDetails();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// A separate channel operation from GetClientProfileAdminReferenceDetails, returned
        /// unlocalized like that one, with its own Begin/End pair further down.
        /// </summary>
        public Client.ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetailsForCIU()
        {
            try
            {
                return Channel.GetClientProfileAdminReferenceDetailsForCIU();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// permissionState is typed object and is passed through untouched with officeGuid. The
        /// proxy neither inspects nor restricts what the object holds. The same pass-through
        /// happens in GetOfficeListForClient and GetBusinessUnitForClient.
        /// </summary>
        public Client.ClientProfileSRDetails GetClientProfileSecondryReferenceDetails(object permissionState, Guid officeGuid)
        {
            try
            {
                // The localization call sits inside the try. If LocalizeClientProfileSRDetails
                // throws after a successful remote call, the catch still clears Channel and
                // rethrows.
                return ClientLocalizationHelper.LocalizeClientProfileSRDetails(Channel.GetClientProfileSecondryReferenceDetails(permissionState, officeGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The status value is sent as given. The returned list goes through
        /// LocalizeClientMinimumDetails, the same helper used by GetClientCriteriaResults and by
        /// EndGetAllClients.
        /// </summary>
        public Client.ClientMinimumDetailList GetAllClients(Client.ClientStatusConstant clientStatus)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.GetAllClients(clientStatus));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the localized version of the object the service sends back, not the request
        /// object. Create and update for individuals, and both of their End methods, all use
        /// LocalizeClientIndividual.
        /// </summary>
        public Client.ClientIndividual CreateClientIndividual(Client.ClientIndividual clientRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientIndividual(Channel.CreateClientIndividual(clientRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same localization as CreateClientIndividual. Callers should use the returned object
        /// rather than assume their request instance reflects what was stored.
        /// </summary>
        public Client.ClientIndividual UpdateClientIndividual(Client.ClientIndividual clientIndividualRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientIndividual(Channel.UpdateClientIndividual(clientIndividualRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The base-info update uses a ClientIndividualBaseInfo rather than a full ClientIndividual
        /// and returns the service's object with no localization step.
        /// </summary>
        public Client.ClientIndividualBaseInfo UpdateClientIndividualBaseInfo(Client.ClientIndividualBaseInfo clientIndividualRequest)
        {
            try
            {
                return Channel.UpdateClientIndividualBaseInfo(clientIndividualRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Each IsValid...DocOP method sends one client-type object and returns the service's bool
        /// unchanged. None of them localize anything, and this class has no Begin/End pair for any
        /// of them.
        /// </summary>
        public bool IsValidClientCorpDocOP(Client.ClientCorp clientCorpRequest)
        {
            try
            {
                return Channel.IsValidClientCorpDocOP(clientCorpRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same forward-and-return pattern as IsValidClientCorpDocOP, here for a ClientIndividual.
        /// </summary>
        public bool IsValidClientIndividualDocOP(Client.ClientIndividual clientIndividualRequest)
        {
            try
            {
                return Channel.IsValidClientIndividualDocOP(clientIndividualRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes a ClientExemptOrganization, the same type the NonProfit create and update methods
        /// send, even though the method name says NonProfit.
        /// </summary>
        public bool IsValidClientNonProfitDocOP(Client.ClientExemptOrganization clientExemptOrganizationRequest)
        {
            try
            {
                return Channel.IsValidClientNonProfitDocOP(clientExemptOrganizationRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sole proprietorship variant of the validation forwards. The bool comes straight from the
        /// channel.
        /// </summary>
        public bool IsValidClientSoleProprietorshipDocOP(Client.ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            try
            {
                return Channel.IsValidClientSoleProprietorshipDocOP(clientSoleProprietorshipRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Fiduciary variant of the validation forwards. No local checks run before the call.
        /// </summary>
        public bool IsValidClientFiduciaryDocOP(Client.ClientFiduciary clientFiduciaryRequest)
        {
            try
            {
                return Channel.IsValidClientFiduciaryDocOP(clientFiduciaryRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Partnership variant. A null request is forwarded as is, because the proxy does not test
        /// its argument.
        /// </summary>
        public bool IsValidClientPartnershipDocOP(Client.ClientPartnership clientPartnershipRequest)
        {
            try
            {
                return Channel.IsValidClientPartnershipDocOP(clientPartnershipRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Employee plan variant. As in the other validation calls, a channel failure clears
        /// Channel before the exception reaches the caller.
        /// </summary>
        public bool IsValidClientEmployeePlanDocOP(Client.ClientEmployeePlan clientEmployeePlanRequest)
        {
            try
            {
                return Channel.IsValidClientEmployeePlanDocOP(clientEmployeePlanRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Custom-client variant, the last of the validation forwards.
        /// </summary>
        public bool IsValidClientCustomDocOP(Client.ClientCustom clientCustomRequest)
        {
            try
            {
                return Channel.IsValidClientCustomDocOP(clientCustomRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The batch update for individuals returns MultiIndUpdResult straight from the service,
        /// with no localization. Every ...Simultaneously update below follows the same rule, while
        /// the batch create methods do localize their lists.
        /// </summary>
        public Client.MultiIndUpdResult UpdateMultipleClientIndividualSimultaneously(Client.MultipleClientIndividual multipleClientIndividualRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientIndividualSimultaneously(multipleClientIndividualRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Only the list the service returns is localized, through LocalizeClientIndividualList.
        /// The request list is forwarded as given.
        /// </summary>
        public Client.ClientIndividualList CreateMultipleClientIndividual(Client.ClientIndividualList clientIndividualList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientIndividualList(Channel.CreateMultipleClientIndividual(clientIndividualList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Corporate create returns the service's ClientCorp after LocalizeClientCorp.
        /// UpdateClientCorp and both corporate End methods use the same helper.
        /// </summary>
        public Client.ClientCorp CreateClientCorp(Client.ClientCorp clientCorpRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientCorp(Channel.CreateClientCorp(clientCorpRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same helper as CreateClientCorp, so create and update return the same localized form.
        /// </summary>
        public Client.ClientCorp UpdateClientCorp(Client.ClientCorp clientCorpRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientCorp(Channel.UpdateClientCorp(clientCorpRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch corporate update returns MultiCorpUpdResult without localization, like the other
        /// ...Simultaneously calls.
        /// </summary>
        public Client.MultiCorpUpdResult UpdateMultipleClientCorpSimultaneously(Client.MultipleClientCorp multipleClientCorpRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientCorpSimultaneously(multipleClientCorpRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The returned corporate list is localized as a whole through LocalizeClientCorpList.
        /// </summary>
        public Client.ClientCorpList CreateMultipleClientCorp(Client.ClientCorpList clientCorpList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientCorpList(Channel.CreateMultipleClientCorp(clientCorpList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Custom clients follow the same create/update/batch pattern as the other client types,
        /// with LocalizeClientCustom applied to single results.
        /// </summary>
        public Client.ClientCustom CreateCustomClient(Client.ClientCustom clientCustomRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientCustom(Channel.CreateCustomClient(clientCustomRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Update uses the same LocalizeClientCustom helper as create.
        /// </summary>
        public Client.ClientCustom UpdateCustomClient(Client.ClientCustom clientCustomRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientCustom(Channel.UpdateCustomClient(clientCustomRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns MultiCustUpdResult unlocalized.
        /// </summary>
        public Client.MultiCustUpdResult UpdateMultipleCustomClientSimultaneously(Client.MultipleCustomClient multipleCustomClientRequest)
        {
            try
            {
                return Channel.UpdateMultipleCustomClientSimultaneously(multipleCustomClientRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Partnership create result is localized with LocalizeClientPartnership before it is
        /// returned.
        /// </summary>
        public Client.ClientPartnership CreateClientPartnership(Client.ClientPartnership clientPartnershipRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientPartnership(Channel.CreateClientPartnership(clientPartnershipRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same helper as CreatePartnership, applied to the service's updated object.
        /// </summary>
        public Client.ClientPartnership UpdateClientPartnership(Client.ClientPartnership clientPartnershipRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientPartnership(Channel.UpdateClientPartnership(clientPartnershipRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch partnership update returns MultiParUpdResult with no localization.
        /// </summary>
        public Client.MultiParUpdResult UpdateMultipleClientPartnershipSimultaneously(Client.MultipleClientPartnership multipleClientPartnershipRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientPartnershipSimultaneously(multipleClientPartnershipRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The created partnership list goes through LocalizeClientPartnershipList.
        /// </summary>
        public Client.ClientPartnershipList CreateMultipleClientPartnership(Client.ClientPartnershipList clientPartnershipList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientPartnershipList(Channel.CreateMultipleClientPartnership(clientPartnershipList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Fiduciary create result is localized with LocalizeClientFiduciary.
        /// </summary>
        public Client.ClientFiduciary CreateClientFiduciary(Client.ClientFiduciary clientFiduciaryRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientFiduciary(Channel.CreateClientFiduciary(clientFiduciaryRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Update shares LocalizeClientFiduciary with create.
        /// </summary>
        public Client.ClientFiduciary UpdateClientFiduciary(Client.ClientFiduciary clientFiduciaryRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientFiduciary(Channel.UpdateClientFiduciary(clientFiduciaryRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch fiduciary update returns MultiFidUpdResult unlocalized.
        /// </summary>
        public Client.MultiFidUpdResult UpdateMultipleClientFiduciarySimultaneously(Client.MultipleClientFiduciary multipleClientFiduciaryRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientFiduciarySimultaneously(multipleClientFiduciaryRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The created fiduciary list goes through LocalizeClientFiduciaryList.
        /// </summary>
        public Client.ClientFiduciaryList CreateMultipleClientFiduciary(Client.ClientFiduciaryList clientFiduciaryList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientFiduciaryList(Channel.CreateMultipleClientFiduciary(clientFiduciaryList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// NonProfit create sends and receives a ClientExemptOrganization, localized through
        /// LocalizeClientNonProfit.
        /// </summary>
        public Client.ClientExemptOrganization CreateClientNonProfit(Client.ClientExemptOrganization clientExemptOrganizationRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientNonProfit(Channel.CreateClientNonProfit(clientExemptOrganizationRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same helper as CreateClientNonProfit. Here the parameter is named
        /// clientExemptOrganization, without the Request suffix the other methods use.
        /// </summary>
        public Client.ClientExemptOrganization UpdateClientNonProfit(Client.ClientExemptOrganization clientExemptOrganization)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientNonProfit(Channel.UpdateClientNonProfit(clientExemptOrganization));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch non-profit update returns MultiExemUpdResult unlocalized.
        /// </summary>
        public Client.MultiExemUpdResult UpdateMultipleClientNonProfitSimultaneously(Client.MultipleClientExemptOrganization multipleClientExemptOrganizationRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientNonProfitSimultaneously(multipleClientExemptOrganizationRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The created list goes through LocalizeClientNonProfitList.
        /// </summary>
        public Client.ClientExemptOrganizationList CreateMultipleClientNonProfit(Client.ClientExemptOrganizationList clientExemptOrganizationList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientNonProfitList(Channel.CreateMultipleClientNonProfit(clientExemptOrganizationList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Employee plan create result is localized with LocalizeClientEmployeePlan.
        /// </summary>
        public Client.ClientEmployeePlan CreateClientEmployeePlan(Client.ClientEmployeePlan clientEmployeePlanRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.CreateClientEmployeePlan(clientEmployeePlanRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Update shares LocalizeClientEmployeePlan with create.
        /// </summary>
        public Client.ClientEmployeePlan UpdateClientEmployeePlan(Client.ClientEmployeePlan clientEmployeePlanRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.UpdateClientEmployeePlan(clientEmployeePlanRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch employee plan update returns MultiEmpUpdResult unlocalized.
        /// </summary>
        public Client.MultiEmpUpdResult UpdateMultipleClientEmployeePlanSimultaneously(Client.MultipleClientEmployeePlan multipleClientEmployeePlanRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientEmployeePlanSimultaneously(multipleClientEmployeePlanRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The created employee plan list goes through LocalizeClientEmployeePlanList.
        /// </summary>
        public Client.ClientEmployeePlanList CreateMultipleClientEmployeePlan(Client.ClientEmployeePlanList clientEmployeePlanList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientEmployeePlanList(Channel.CreateMultipleClientEmployeePlan(clientEmployeePlanList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sole proprietorship create result is localized with LocalizeClientSoleProprietorship.
        /// </summary>
        public Client.ClientSoleProprietorship CreateClientSoleProprietorship(Client.ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.CreateClientSoleProprietorship(clientSoleProprietorshipRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Update shares LocalizeClientSoleProprietorship with create.
        /// </summary>
        public Client.ClientSoleProprietorship UpdateClientSoleProprietorship(Client.ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.UpdateClientSoleProprietorship(clientSoleProprietorshipRequest));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Batch sole proprietorship update returns MultiSolUpdResult unlocalized.
        /// </summary>
        public Client.MultiSolUpdResult UpdateMultipleClientSoleProprietorshipSimultaneously(Client.MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest)
        {
            try
            {
                return Channel.UpdateMultipleClientSoleProprietorshipSimultaneously(multipleClientSoleProprietorshipRequest);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The created list goes through LocalizeClientSoleProprietorshipList, completing the
        /// per-type pattern.
        /// </summary>
        public Client.ClientSoleProprietorshipList CreateMultipleClientSoleProprietorship(Client.ClientSoleProprietorshipList clientSoleProprietorshipList)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientSoleProprietorshipList(Channel.CreateMultipleClientSoleProprietorship(clientSoleProprietorshipList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The lookup by guid returns ClientDetails localized with LocalizeClientDetails.
        /// GetClientByClientIdAndSubId and GetClientDetailsForFAM use the same helper, but
        /// GetClientDetailsForTax returns its ClientDetails unlocalized.
        /// </summary>
        public Client.ClientDetails GetClientDetails(Guid clientGuid)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientDetails(clientGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Both strings are forwarded as given. The proxy does not trim them, check them for null,
        /// or normalize their case, so any matching rules belong to the service.
        /// </summary>
        public bool IsDuplicateClient(string clientID, string clientSubID)
        {
            try
            {
                return Channel.IsDuplicateClient(clientID, clientSubID);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no filter argument. The permission-scoped variant below returns the same
        /// ClientBaseList type. Neither result is localized.
        /// </summary>
        public Client.ClientBaseList GetAllActiveClients()
        {
            try
            {
                return Channel.GetAllActiveClients();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// permissionId is a long passed through unchanged. Its meaning is decided by the service.
        /// </summary>
        public Client.ClientBaseList GetAllActiveClientsByPermission(long permissionId)
        {
            try
            {
                return Channel.GetAllActiveClientsByPermission(permissionId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The available client types are localized with LocalizeAvailableClientTypes, and
        /// EndGetAllAvailableClientTypes does the same.
        /// </summary>
        public Client.AvailableClientTypes GetAllAvailableClientTypes()
        {
            try
            {
                return ClientLocalizationHelper.LocalizeAvailableClientTypes(Channel.GetAllAvailableClientTypes());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Looks up by a single clientId string and returns a ClientBase as received.
        /// </summary>
        public Client.ClientBase GetPrimaryClientDetails(string clientId)
        {
            try
            {
                return Channel.GetPrimaryClientDetails(clientId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// permissionState is passed as an opaque object, as in
        /// GetClientProfileSecondryReferenceDetails. The office list comes back unlocalized.
        /// </summary>
        public Client.FirmOfficeList GetOfficeListForClient(object permissionState)
        {
            try
            {
                return Channel.GetOfficeListForClient(permissionState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Argument order here is officeGuid then permissionState, the reverse of
        /// GetClientProfileSecondryReferenceDetails. Callers must follow each signature as
        /// declared.
        /// </summary>
        public Client.BasicBusinessUnitList GetBusinessUnitForClient(Guid officeGuid, object permissionState)
        {
            try
            {
                return Channel.GetBusinessUnitForClient(officeGuid, permissionState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns every client the service matches for the id as a ClientBaseList. Compare
        /// GetClientCollectionForClientID, which returns a localized ClientDetailsList.
        /// </summary>
        public Client.ClientBaseList GetClientListForClientId(string clientId)
        {
            try
            {
                return Channel.GetClientListForClientId(clientId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Single-client minimum details by guid, returned unlocalized. Its Begin/End pair is the
        /// first one in the asynchronous section.
        /// </summary>
        public Client.ClientMinimumDetail GetExistingClientMinimumDetails(Guid clientGuid)
        {
            try
            {
                return Channel.GetExistingClientMinimumDetails(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns a ClientBase with no localization, while GetClientByClientIdAndSubId takes the
        /// same two arguments and returns a localized ClientDetails.
        /// </summary>
        public Client.ClientBase GetClientDetailsByClientIdAndSubId(string clientId, string clientSubId)
        {
            try
            {
                return Channel.GetClientDetailsByClientIdAndSubId(clientId, clientSubId);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// A string in, a string out. The proxy does not validate or transform countryCd.
        /// </summary>
        public string GetCountryCodeForClientAddress(string countryCd)
        {
            try
            {
                return Channel.GetCountryCodeForClientAddress(countryCd);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The three history lookups below all take a client guid and return
        /// HistoricalDataForClientList unlocalized. They differ only in which channel operation
        /// they call.
        /// </summary>
        public Client.HistoricalDataForClientList GetClientResponsibleStaffHistoryDetails(Guid clientGuid)
        {
            try
            {
                return Channel.GetClientResponsibleStaffHistoryDetails(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Business unit history, same shape as the responsible staff history.
        /// </summary>
        public Client.HistoricalDataForClientList GetClientBusinessUnitHistoryDetails(Guid clientGuid)
        {
            try
            {
                return Channel.GetClientBusinessUnitHistoryDetails(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Office history, the third of the history lookups.
        /// </summary>
        public Client.HistoricalDataForClientList GetClientOfficeHistoryDetails(Guid clientGuid)
        {
            try
            {
                return Channel.GetClientOfficeHistoryDetails(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no argument. The list is returned as received, with no
        /// LocalizeClientMinimumDetails call.
        /// </summary>
        public Client.ClientMinimumDetailList GetClientListForClientGroup()
        {
            try
            {
                return Channel.GetClientListForClientGroup();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// This forward has no try/catch. An exception here reaches the caller directly and Channel
        /// keeps its current value, unlike the synchronous calls around it.
        /// </summary>
        public Client.OrganizationalDetails GetOrganizationalUnitOfClient(Guid clientGuid)
        {
            return Channel.GetOrganizationalUnitOfClient(clientGuid);
        }
        /// <summary>
        /// The list returned for a client id passes through LocalizeClientDetailsList.
        /// </summary>
        public Client.ClientDetailsList GetClientCollectionForClientID(string clientId)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientDetailsList(Channel.GetClientCollectionForClientID(clientId));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns a localized ClientDetails for an id and sub-id pair. This differs from
        /// GetClientDetailsByClientIdAndSubId, which returns an unlocalized ClientBase.
        /// </summary>
        public Client.ClientDetails GetClientByClientIdAndSubId(string clientId, string clientSubId)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientByClientIdAndSubId(clientId, clientSubId));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// pageIndex and pageSize are forwarded untouched. Whether paging starts at zero or one,
        /// and how out-of-range pages behave, is decided by the service.
        /// </summary>
        public Client.ClientBasicDetailsList GetClientMinimumDetailsForDM(long pageIndex, long pageSize)
        {
            try
            {
                return Channel.GetClientMinimumDetailsForDM(pageIndex, pageSize);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same paging arguments and return type as GetClientMinimumDetailsForDM, but a separate
        /// channel operation.
        /// </summary>
        public Client.ClientBasicDetailsList GetClientListPerPageValidationForDM(long pageIndex, long pageSize)
        {
            try
            {
                return Channel.GetClientListPerPageValidationForDM(pageIndex, pageSize);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Localized with LocalizeClientDetails, like GetClientDetails.
        /// </summary>
        public Client.ClientDetails GetClientDetailsForFAM(Guid clientGuid)
        {
            try
            {
                return ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientDetailsForFAM(clientGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The guidList is forwarded whole and the identity list is returned unlocalized. The
        /// asynchronous pair for this call has no catch around Begin.
        /// </summary>
        public Client.ClientIdentityList GetClientTimeStamps(Client.guidList clientGuids)
        {
            try
            {
                return Channel.GetClientTimeStamps(clientGuids);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Return the configured client details
        /// </summary>
        /// <param name="clientMinimumDetail"></param>
        /// <returns></returns>
        public Client.ClientMinimumDetailList GetClientCriteriaResults(Client.ClientMinimumDetail clientMinimumDetail)
        {
            try
            {
                // The criteria object is sent as given, and the matching list passes through
                // LocalizeClientMinimumDetails, as in GetAllClients.
                return ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.GetClientCriteriaResults(clientMinimumDetail));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// GetClientListPartialSearch
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public Client.ClientMinimumDetailList GetClientListPartialSearch(string searchString)
        {
            try
            {
                // The search string is forwarded without trimming or escaping. The result is not
                // localized, unlike GetClientCriteriaResults, which returns the same list type.
                return Channel.GetClientListPartialSearch(searchString);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Conversion of client details
        /// </summary>
        /// <param name="clientTypeConversion"></param>
        /// <returns></returns>
        public Client.MultiClientTypeResult ConvertClientTypeOfClients(Client.ClientTypeConversion clientTypeConversion)
        {
            try
            {
                // Returns the service's MultiClientTypeResult as received. The conversion request
                // is not inspected locally.
                return Channel.ConvertClientTypeOfClients(clientTypeConversion);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// GetAllActiveClientDetails
        /// </summary>
        /// <param name="recordCount"></param>
        /// <param name="paginationIdentity"></param>
        /// <param name="permissionIntId"></param>
        /// <returns></returns>
        public Client.ActiveClientDetailsList GetAllActiveClientDetails(out long recordCount, Client.PaginationIdentity paginationIdentity, long permissionIntId)
        {
            try
            {
                // The channel assigns recordCount before the list is localized. If either step
                // throws, the exception propagates after Channel is cleared, and the caller never
                // reads the out value.
                return ClientLocalizationHelper.LocalizeActiveClientDetails(Channel.GetAllActiveClientDetails(out recordCount, paginationIdentity, permissionIntId));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// GetResponsibleStaffs
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <returns></returns>
        public Client.MobileResponsibleStaffList GetResponsibleStaffs(Guid clientGuid)
        {
            try
            {
                // Returns the staff list unlocalized. GetCRSForDashboardPane returns the same type
                // but runs it through StaffLocalizationHelper.
                return Channel.GetResponsibleStaffs(clientGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// ManageClientResponsibleStaffAssignments
        /// </summary>
        /// <param name="clientResponsibleStaffAssignmentRequestObject"></param>
        /// <returns></returns>
        public Client.ClientResponsibleStaffAssignmentResponseObject ManageClientResponsibleStaffAssignments(List<Client.ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject)
        {
            try
            {
                // The caller's List is handed to the channel directly. The proxy does not copy it,
                // filter it, or treat an empty list specially.
                return Channel.ManageClientResponsibleStaffAssignments(clientResponsibleStaffAssignmentRequestObject);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// GetCRSForDashboard
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <returns></returns>
        public Client.MobileResponsibleStaffList GetCRSForDashboardPane(Guid clientGuid)
        {
            try
            {
                // This is the only synchronous call that uses StaffLocalizationHelper instead of
                // ClientLocalizationHelper.
                return StaffLocalizationHelper.LocalizeMoblieResponsibleStaffData(Channel.GetCRSForDashboardPane(clientGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// ManageClient
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        public byte[] ManageMobileClient(Client.MobileClientDetails client)
        {
            try
            {
                // The byte array is returned exactly as the channel produced it. The proxy does
                // not interpret its contents.
                return Channel.ManageMobileClient(client);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Getting Favorite Clients
        /// </summary>
        /// <param name="paginationIdentity"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public Client.FavoriteClientList GetFavoriteClients(Client.PaginationIdentity paginationIdentity, out long recordCount)
        {
            try
            {
                // Here paginationIdentity comes before the out parameter, whereas
                // GetAllActiveClientDetails puts recordCount first. Each order follows the
                // method's own signature.
                return Channel.GetFavoriteClients(paginationIdentity, out recordCount);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Manage Favorite Client
        /// </summary>
        /// <param name="favoriteClientList"></param>
        /// <returns></returns>
        public bool ManageFavoriteClients(Client.FavoriteClientList favoriteClientList)
        {
            try
            {
                // The bool result is passed straight back. EndManageFavoriteClients returns the
                // same value for the asynchronous form.
                return Channel.ManageFavoriteClients(favoriteClientList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Starts the asynchronous lookup. The IAsyncResult it returns must be passed to
        /// EndGetExistingClientMinimumDetails to obtain the result or any completion error.
        /// </summary>
        public IAsyncResult BeginGetExistingClientMinimumDetails(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                // Only exceptions thrown while starting the operation reach this catch. Failures
                // that surface when the operation completes appear in the End call instead.
                return Channel.BeginGetExistingClientMinimumDetails(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End methods have no catch. A completion error propagates with Channel left as is. The
        /// call reads Channel when End runs, so it uses whatever channel is stored at that moment.
        /// </summary>
        public Client.ClientMinimumDetail EndGetExistingClientMinimumDetails(IAsyncResult result)
        {
            return Channel.EndGetExistingClientMinimumDetails(result);
        }

        /// <summary>
        /// Asynchronous form of GetAllExistingClientList. The IAsyncResult goes to
        /// EndGetAllExistingClientList.
        /// </summary>
        public IAsyncResult BeginGetAllExistingClientList(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllExistingClientList(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the list unlocalized, matching the synchronous method.
        /// </summary>
        public Client.ClientMinimumDetailList EndGetAllExistingClientList(IAsyncResult result)
        {
            return Channel.EndGetAllExistingClientList(result);
        }

        /// <summary>
        /// Starts the defaults-and-reference fetch. The callback and asyncState go to the channel
        /// unchanged.
        /// </summary>
        public IAsyncResult BeginGetClientProfileDefaultsAndPrimaryReferenceDetails(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientProfileDefaultsAndPrimaryReferenceDetails(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Result is not localized, as in the synchronous counterpart.
        /// </summary>
        public Client.ClientProfileDefaultsAndPRDetails EndGetClientProfileDefaultsAndPrimaryReferenceDetails(IAsyncResult result)
        {
            return Channel.EndGetClientProfileDefaultsAndPrimaryReferenceDetails(result);
        }

        /// <summary>
        /// Begin form of the admin reference lookup.
        /// </summary>
        public IAsyncResult BeginGetClientProfileAdminReferenceDetails(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientProfileAdminReferenceDetails(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientProfileAdminRefDetails as received.
        /// </summary>
        public Client.ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetails(IAsyncResult result)
        {
            return Channel.EndGetClientProfileAdminReferenceDetails(result);
        }

        /// <summary>
        /// Begin form of the ForCIU lookup, a separate operation from the one above.
        /// </summary>
        public IAsyncResult BeginGetClientProfileAdminReferenceDetailsForCIU(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientProfileAdminReferenceDetailsForCIU(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Completes the ForCIU call, with no localization.
        /// </summary>
        public Client.ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetailsForCIU(IAsyncResult result)
        {
            return Channel.EndGetClientProfileAdminReferenceDetailsForCIU(result);
        }

        /// <summary>
        /// Forwards permissionState and officeGuid in the same order as the synchronous method,
        /// followed by callback and state.
        /// </summary>
        public IAsyncResult BeginGetClientProfileSecondryReferenceDetails(object permissionState, Guid officeGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientProfileSecondryReferenceDetails(permissionState, officeGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Localizes the completed result like the synchronous method. A localization failure here
        /// propagates without clearing Channel, because End methods have no catch.
        /// </summary>
        public Client.ClientProfileSRDetails EndGetClientProfileSecondryReferenceDetails(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientProfileSRDetails(Channel.EndGetClientProfileSecondryReferenceDetails(result));
        }

        /// <summary>
        /// The status filter is captured at Begin time. EndGetAllClients only completes and
        /// localizes.
        /// </summary>
        public IAsyncResult BeginGetAllClients(Client.ClientStatusConstant clientStatus, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllClients(clientStatus, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Uses LocalizeClientMinimumDetails, matching GetAllClients.
        /// </summary>
        public Client.ClientMinimumDetailList EndGetAllClients(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.EndGetAllClients(result));
        }

        /// <summary>
        /// Begin form of the client type listing.
        /// </summary>
        public IAsyncResult BeginGetAllAvailableClientTypes(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllAvailableClientTypes(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Localized with LocalizeAvailableClientTypes, as in the synchronous method.
        /// </summary>
        public Client.AvailableClientTypes EndGetAllAvailableClientTypes(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeAvailableClientTypes(Channel.EndGetAllAvailableClientTypes(result));
        }

        /// <summary>
        /// Begin form of the country code lookup.
        /// </summary>
        public IAsyncResult BeginGetCountryCodeForClientAddress(string countryCd, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetCountryCodeForClientAddress(countryCd, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the string from the channel unchanged.
        /// </summary>
        public string EndGetCountryCodeForClientAddress(IAsyncResult result)
        {
            return Channel.EndGetCountryCodeForClientAddress(result);
        }

        /// <summary>
        /// Starts the responsible staff history lookup for one client guid.
        /// </summary>
        public IAsyncResult BeginGetClientResponsibleStaffHistoryDetails(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientResponsibleStaffHistoryDetails(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the history list unlocalized.
        /// </summary>
        public Client.HistoricalDataForClientList EndGetClientResponsibleStaffHistoryDetails(IAsyncResult result)
        {
            return Channel.EndGetClientResponsibleStaffHistoryDetails(result);
        }

        /// <summary>
        /// Starts the business unit history lookup.
        /// </summary>
        public IAsyncResult BeginGetClientBusinessUnitHistoryDetails(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientBusinessUnitHistoryDetails(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Completes the business unit history lookup, unlocalized.
        /// </summary>
        public Client.HistoricalDataForClientList EndGetClientBusinessUnitHistoryDetails(IAsyncResult result)
        {
            return Channel.EndGetClientBusinessUnitHistoryDetails(result);
        }

        /// <summary>
        /// Starts the office history lookup.
        /// </summary>
        public IAsyncResult BeginGetClientOfficeHistoryDetails(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientOfficeHistoryDetails(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Completes the office history lookup, unlocalized.
        /// </summary>
        public Client.HistoricalDataForClientList EndGetClientOfficeHistoryDetails(IAsyncResult result)
        {
            return Channel.EndGetClientOfficeHistoryDetails(result);
        }

        /// <summary>
        /// Begin form of the client group list.
        /// </summary>
        public IAsyncResult BeginGetClientListForClientGroup(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientListForClientGroup(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the list as received, with no localization, matching
        /// GetClientListForClientGroup.
        /// </summary>
        public Client.ClientMinimumDetailList EndGetClientListForClientGroup(IAsyncResult result)
        {
            return Channel.EndGetClientListForClientGroup(result);
        }

        /// <summary>
        /// Begin form of CreateClientIndividual. The request is sent when Begin runs, and
        /// localization is applied only when End completes.
        /// </summary>
        public IAsyncResult BeginCreateClientIndividual(Client.ClientIndividual clientRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientIndividual(clientRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientIndividual to the completed result.
        /// </summary>
        public Client.ClientIndividual EndCreateClientIndividual(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientIndividual(Channel.EndCreateClientIndividual(result));
        }

        /// <summary>
        /// Begin form of UpdateClientIndividual.
        /// </summary>
        public IAsyncResult BeginUpdateClientIndividual(Client.ClientIndividual clientIndividualRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientIndividual(clientIndividualRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Localized with LocalizeClientIndividual, as on the synchronous path.
        /// </summary>
        public Client.ClientIndividual EndUpdateClientIndividual(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientIndividual(Channel.EndUpdateClientIndividual(result));
        }

        /// <summary>
        /// Begin form of the base-info update.
        /// </summary>
        public IAsyncResult BeginUpdateClientIndividualBaseInfo(Client.ClientIndividualBaseInfo clientIndividualRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientIndividualBaseInfo(clientIndividualRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientIndividualBaseInfo unlocalized.
        /// </summary>
        public Client.ClientIndividualBaseInfo EndUpdateClientIndividualBaseInfo(IAsyncResult result)
        {
            return Channel.EndUpdateClientIndividualBaseInfo(result);
        }

        /// <summary>
        /// Begin form of the batch individual update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientIndividualSimultaneously(Client.MultipleClientIndividual multipleClientIndividualRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientIndividualSimultaneously(multipleClientIndividualRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiIndUpdResult unlocalized.
        /// </summary>
        public Client.MultiIndUpdResult EndUpdateMultipleClientIndividualSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientIndividualSimultaneously(result);
        }
        /// <summary>
        /// Begin form of the batch individual create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientIndividual(Client.ClientIndividualList clientIndividualList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientIndividual(clientIndividualList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// The completed list goes through LocalizeClientIndividualList.
        /// </summary>
        public Client.ClientIndividualList EndCreateMultipleClientIndividual(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientIndividualList(Channel.EndCreateMultipleClientIndividual(result));
        }

        /// <summary>
        /// Begin form of CreateClientCorp.
        /// </summary>
        public IAsyncResult BeginCreateClientCorp(Client.ClientCorp clientCorpRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientCorp(clientCorpRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientCorp to the completed result.
        /// </summary>
        public Client.ClientCorp EndCreateClientCorp(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientCorp(Channel.EndCreateClientCorp(result));
        }

        /// <summary>
        /// Begin form of UpdateClientCorp.
        /// </summary>
        public IAsyncResult BeginUpdateClientCorp(Client.ClientCorp clientCorpRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientCorp(clientCorpRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same helper as the synchronous update.
        /// </summary>
        public Client.ClientCorp EndUpdateClientCorp(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientCorp(Channel.EndUpdateClientCorp(result));
        }

        /// <summary>
        /// Begin form of the batch corporate update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientCorpSimultaneously(Client.MultipleClientCorp multipleClientCorpRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientCorpSimultaneously(multipleClientCorpRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiCorpUpdResult unlocalized.
        /// </summary>
        public Client.MultiCorpUpdResult EndUpdateMultipleClientCorpSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientCorpSimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch corporate create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientCorp(Client.ClientCorpList clientCorpList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientCorp(clientCorpList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientCorpList to the completed list.
        /// </summary>
        public Client.ClientCorpList EndCreateMultipleClientCorp(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientCorpList(Channel.EndCreateMultipleClientCorp(result));
        }

        /// <summary>
        /// Begin form of CreateCustomClient.
        /// </summary>
        public IAsyncResult BeginCreateCustomClient(Client.ClientCustom clientCustomRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateCustomClient(clientCustomRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientCustom to the completed result.
        /// </summary>
        public Client.ClientCustom EndCreateCustomClient(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientCustom(Channel.EndCreateCustomClient(result));
        }

        /// <summary>
        /// Begin form of UpdateCustomClient.
        /// </summary>
        public IAsyncResult BeginUpdateCustomClient(Client.ClientCustom clientCustomRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateCustomClient(clientCustomRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientCustom, as on the synchronous path.
        /// </summary>
        public Client.ClientCustom EndUpdateCustomClient(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientCustom(Channel.EndUpdateCustomClient(result));
        }

        /// <summary>
        /// Begin form of the batch custom update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleCustomClientSimultaneously(Client.MultipleCustomClient multipleCustomClientRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleCustomClientSimultaneously(multipleCustomClientRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiCustUpdResult unlocalized.
        /// </summary>
        public Client.MultiCustUpdResult EndUpdateMultipleCustomClientSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleCustomClientSimultaneously(result);
        }

        /// <summary>
        /// Begin form of CreateClientPartnership.
        /// </summary>
        public IAsyncResult BeginCreateClientPartnership(Client.ClientPartnership clientPartnershipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientPartnership(clientPartnershipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientPartnership to the completed result.
        /// </summary>
        public Client.ClientPartnership EndCreateClientPartnership(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientPartnership(Channel.EndCreateClientPartnership(result));
        }

        /// <summary>
        /// Begin form of UpdateClientPartnership.
        /// </summary>
        public IAsyncResult BeginUpdateClientPartnership(Client.ClientPartnership clientPartnershipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientPartnership(clientPartnershipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same partnership helper as the synchronous update.
        /// </summary>
        public Client.ClientPartnership EndUpdateClientPartnership(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientPartnership(Channel.EndUpdateClientPartnership(result));
        }

        /// <summary>
        /// Begin form of the batch partnership update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientPartnershipSimultaneously(Client.MultipleClientPartnership multipleClientPartnershipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientPartnershipSimultaneously(multipleClientPartnershipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiParUpdResult unlocalized.
        /// </summary>
        public Client.MultiParUpdResult EndUpdateMultipleClientPartnershipSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientPartnershipSimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch partnership create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientPartnership(Client.ClientPartnershipList clientPartnershipList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientPartnership(clientPartnershipList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientPartnershipList.
        /// </summary>
        public Client.ClientPartnershipList EndCreateMultipleClientPartnership(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientPartnershipList(Channel.EndCreateMultipleClientPartnership(result));
        }

        /// <summary>
        /// Begin form of CreateClientFiduciary.
        /// </summary>
        public IAsyncResult BeginCreateClientFiduciary(Client.ClientFiduciary clientFiduciaryRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientFiduciary(clientFiduciaryRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientFiduciary.
        /// </summary>
        public Client.ClientFiduciary EndCreateClientFiduciary(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientFiduciary(Channel.EndCreateClientFiduciary(result));
        }

        /// <summary>
        /// Begin form of UpdateClientFiduciary.
        /// </summary>
        public IAsyncResult BeginUpdateClientFiduciary(Client.ClientFiduciary clientFiduciaryRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientFiduciary(clientFiduciaryRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same fiduciary helper as the synchronous update.
        /// </summary>
        public Client.ClientFiduciary EndUpdateClientFiduciary(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientFiduciary(Channel.EndUpdateClientFiduciary(result));
        }

        /// <summary>
        /// Begin form of the batch fiduciary update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientFiduciarySimultaneously(Client.MultipleClientFiduciary multipleClientFiduciaryRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientFiduciarySimultaneously(multipleClientFiduciaryRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiFidUpdResult unlocalized.
        /// </summary>
        public Client.MultiFidUpdResult EndUpdateMultipleClientFiduciarySimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientFiduciarySimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch fiduciary create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientFiduciary(Client.ClientFiduciaryList clientFiduciaryList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientFiduciary(clientFiduciaryList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientFiduciaryList.
        /// </summary>
        public Client.ClientFiduciaryList EndCreateMultipleClientFiduciary(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientFiduciaryList(Channel.EndCreateMultipleClientFiduciary(result));
        }

        /// <summary>
        /// Begin form of CreateClientNonProfit, sending a ClientExemptOrganization.
        /// </summary>
        public IAsyncResult BeginCreateClientNonProfit(Client.ClientExemptOrganization clientExemptOrganizationRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientNonProfit(clientExemptOrganizationRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientNonProfit.
        /// </summary>
        public Client.ClientExemptOrganization EndCreateClientNonProfit(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientNonProfit(Channel.EndCreateClientNonProfit(result));
        }

        /// <summary>
        /// Begin form of UpdateClientNonProfit.
        /// </summary>
        public IAsyncResult BeginUpdateClientNonProfit(Client.ClientExemptOrganization clientExemptOrganization, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientNonProfit(clientExemptOrganization, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same non-profit helper as the synchronous update.
        /// </summary>
        public Client.ClientExemptOrganization EndUpdateClientNonProfit(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientNonProfit(Channel.EndUpdateClientNonProfit(result));
        }

        /// <summary>
        /// Begin form of the batch non-profit update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientNonProfitSimultaneously(Client.MultipleClientExemptOrganization multipleClientExemptOrganizationRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientNonProfitSimultaneously(multipleClientExemptOrganizationRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiExemUpdResult unlocalized.
        /// </summary>
        public Client.MultiExemUpdResult EndUpdateMultipleClientNonProfitSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientNonProfitSimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch non-profit create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientNonProfit(Client.ClientExemptOrganizationList clientExemptOrganizationList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientNonProfit(clientExemptOrganizationList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientNonProfitList.
        /// </summary>
        public Client.ClientExemptOrganizationList EndCreateMultipleClientNonProfit(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientNonProfitList(Channel.EndCreateMultipleClientNonProfit(result));
        }

        /// <summary>
        /// Begin form of CreateClientEmployeePlan.
        /// </summary>
        public IAsyncResult BeginCreateClientEmployeePlan(Client.ClientEmployeePlan clientEmployeePlanRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientEmployeePlan(clientEmployeePlanRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientEmployeePlan.
        /// </summary>
        public Client.ClientEmployeePlan EndCreateClientEmployeePlan(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.EndCreateClientEmployeePlan(result));
        }

        /// <summary>
        /// Begin form of UpdateClientEmployeePlan.
        /// </summary>
        public IAsyncResult BeginUpdateClientEmployeePlan(Client.ClientEmployeePlan clientEmployeePlanRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientEmployeePlan(clientEmployeePlanRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same employee plan helper as the synchronous update.
        /// </summary>
        public Client.ClientEmployeePlan EndUpdateClientEmployeePlan(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.EndUpdateClientEmployeePlan(result));
        }

        /// <summary>
        /// Begin form of the batch employee plan update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientEmployeePlanSimultaneously(Client.MultipleClientEmployeePlan multipleClientEmployeePlanRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientEmployeePlanSimultaneously(multipleClientEmployeePlanRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiEmpUpdResult unlocalized.
        /// </summary>
        public Client.MultiEmpUpdResult EndUpdateMultipleClientEmployeePlanSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientEmployeePlanSimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch employee plan create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientEmployeePlan(Client.ClientEmployeePlanList clientEmployeePlanList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientEmployeePlan(clientEmployeePlanList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientEmployeePlanList.
        /// </summary>
        public Client.ClientEmployeePlanList EndCreateMultipleClientEmployeePlan(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientEmployeePlanList(Channel.EndCreateMultipleClientEmployeePlan(result));
        }

        /// <summary>
        /// Begin form of CreateClientSoleProprietorship.
        /// </summary>
        public IAsyncResult BeginCreateClientSoleProprietorship(Client.ClientSoleProprietorship clientSoleProprietorshipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateClientSoleProprietorship(clientSoleProprietorshipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientSoleProprietorship.
        /// </summary>
        public Client.ClientSoleProprietorship EndCreateClientSoleProprietorship(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.EndCreateClientSoleProprietorship(result));
        }

        /// <summary>
        /// Begin form of UpdateClientSoleProprietorship.
        /// </summary>
        public IAsyncResult BeginUpdateClientSoleProprietorship(Client.ClientSoleProprietorship clientSoleProprietorshipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateClientSoleProprietorship(clientSoleProprietorshipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same sole proprietorship helper as the synchronous update.
        /// </summary>
        public Client.ClientSoleProprietorship EndUpdateClientSoleProprietorship(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.EndUpdateClientSoleProprietorship(result));
        }

        /// <summary>
        /// Begin form of the batch sole proprietorship update.
        /// </summary>
        public IAsyncResult BeginUpdateMultipleClientSoleProprietorshipSimultaneously(Client.MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginUpdateMultipleClientSoleProprietorshipSimultaneously(multipleClientSoleProprietorshipRequest, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiSolUpdResult unlocalized.
        /// </summary>
        public Client.MultiSolUpdResult EndUpdateMultipleClientSoleProprietorshipSimultaneously(IAsyncResult result)
        {
            return Channel.EndUpdateMultipleClientSoleProprietorshipSimultaneously(result);
        }

        /// <summary>
        /// Begin form of the batch sole proprietorship create.
        /// </summary>
        public IAsyncResult BeginCreateMultipleClientSoleProprietorship(Client.ClientSoleProprietorshipList clientSoleProprietorshipList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginCreateMultipleClientSoleProprietorship(clientSoleProprietorshipList, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientSoleProprietorshipList, the last of the per-type list helpers.
        /// </summary>
        public Client.ClientSoleProprietorshipList EndCreateMultipleClientSoleProprietorship(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientSoleProprietorshipList(Channel.EndCreateMultipleClientSoleProprietorship(result));
        }

        /// <summary>
        /// Begin form of GetClientDetails.
        /// </summary>
        public IAsyncResult BeginGetClientDetails(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientDetails(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientDetails, as in the synchronous lookup.
        /// </summary>
        public Client.ClientDetails EndGetClientDetails(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientDetails(result));
        }

        /// <summary>
        /// Both id strings are captured at Begin time and forwarded unchanged.
        /// </summary>
        public IAsyncResult BeginIsDuplicateClient(string clientID, string clientSubID, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginIsDuplicateClient(clientID, clientSubID, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the service's bool unchanged.
        /// </summary>
        public bool EndIsDuplicateClient(IAsyncResult result)
        {
            return Channel.EndIsDuplicateClient(result);
        }

        /// <summary>
        /// Begin form of the active client listing.
        /// </summary>
        public IAsyncResult BeginGetAllActiveClients(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllActiveClients(callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBaseList unlocalized.
        /// </summary>
        public Client.ClientBaseList EndGetAllActiveClients(IAsyncResult result)
        {
            return Channel.EndGetAllActiveClients(result);
        }

        /// <summary>
        /// Begin form of the permission-scoped active client listing.
        /// </summary>
        public IAsyncResult BeginGetAllActiveClientsByPermission(long permissionId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllActiveClientsByPermission(permissionId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBaseList unlocalized.
        /// </summary>
        public Client.ClientBaseList EndGetAllActiveClientsByPermission(IAsyncResult result)
        {
            return Channel.EndGetAllActiveClientsByPermission(result);
        }

        /// <summary>
        /// Begin form of the primary client lookup.
        /// </summary>
        public IAsyncResult BeginGetPrimaryClientDetails(string clientId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetPrimaryClientDetails(clientId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBase as received.
        /// </summary>
        public Client.ClientBase EndGetPrimaryClientDetails(IAsyncResult result)
        {
            return Channel.EndGetPrimaryClientDetails(result);
        }

        /// <summary>
        /// Begin form of the id and sub-id lookup that returns a ClientBase.
        /// </summary>
        public IAsyncResult BeginGetClientDetailsByClientIdAndSubId(string clientId, string clientSubId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientDetailsByClientIdAndSubId(clientId, clientSubId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the result unlocalized, unlike EndGetClientByClientIdAndSubId.
        /// </summary>
        public Client.ClientBase EndGetClientDetailsByClientIdAndSubId(IAsyncResult result)
        {
            return Channel.EndGetClientDetailsByClientIdAndSubId(result);
        }

        /// <summary>
        /// permissionState is forwarded as an opaque object.
        /// </summary>
        public IAsyncResult BeginGetOfficeListForClient(object permissionState, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetOfficeListForClient(permissionState, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the office list unlocalized.
        /// </summary>
        public Client.FirmOfficeList EndGetOfficeListForClient(IAsyncResult result)
        {
            return Channel.EndGetOfficeListForClient(result);
        }

        /// <summary>
        /// Keeps the synchronous argument order: officeGuid, then permissionState.
        /// </summary>
        public IAsyncResult BeginGetBusinessUnitForClient(Guid officeGuid, object permissionState, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetBusinessUnitForClient(officeGuid, permissionState, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the business unit list as received.
        /// </summary>
        public Client.BasicBusinessUnitList EndGetBusinessUnitForClient(IAsyncResult result)
        {
            return Channel.EndGetBusinessUnitForClient(result);
        }

        /// <summary>
        /// Begin form of the ClientBaseList lookup by client id.
        /// </summary>
        public IAsyncResult BeginGetClientListForClientId(string clientId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientListForClientId(clientId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBaseList unlocalized.
        /// </summary>
        public Client.ClientBaseList EndGetClientListForClientId(IAsyncResult result)
        {
            return Channel.EndGetClientListForClientId(result);
        }

        /// <summary>
        /// This Begin has a catch, although the synchronous GetOrganizationalUnitOfClient does not,
        /// so only a failure while starting the call clears Channel.
        /// </summary>
        public IAsyncResult BeginGetOrganizationalUnitOfClient(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetOrganizationalUnitOfClient(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns OrganizationalDetails as received.
        /// </summary>
        public Client.OrganizationalDetails EndGetOrganizationalUnitOfClient(IAsyncResult result)
        {
            return Channel.EndGetOrganizationalUnitOfClient(result);
        }

        /// <summary>
        /// Begin form of the ClientDetailsList lookup by client id.
        /// </summary>
        public IAsyncResult BeginGetClientCollectionForClientID(string clientId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientCollectionForClientID(clientId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientDetailsList, as on the synchronous path.
        /// </summary>
        public Client.ClientDetailsList EndGetClientCollectionForClientID(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientDetailsList(Channel.EndGetClientCollectionForClientID(result));
        }

        /// <summary>
        /// Begin form of the localized id and sub-id lookup.
        /// </summary>
        public IAsyncResult BeginGetClientByClientIdAndSubId(string clientId, string clientSubId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientByClientIdAndSubId(clientId, clientSubId, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientDetails to the completed result.
        /// </summary>
        public Client.ClientDetails EndGetClientByClientIdAndSubId(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientByClientIdAndSubId(result));
        }

        /// <summary>
        /// Paging values are captured at Begin time and forwarded unchanged.
        /// </summary>
        public IAsyncResult BeginGetClientMinimumDetailsForDM(long pageIndex, long pageSize, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientMinimumDetailsForDM(pageIndex, pageSize, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBasicDetailsList unlocalized.
        /// </summary>
        public Client.ClientBasicDetailsList EndGetClientMinimumDetailsForDM(IAsyncResult result)
        {
            return Channel.EndGetClientMinimumDetailsForDM(result);
        }

        /// <summary>
        /// Same paging arguments as BeginGetClientMinimumDetailsForDM, but a different operation.
        /// </summary>
        public IAsyncResult BeginGetClientListPerPageValidationForDM(long pageIndex, long pageSize, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientListPerPageValidationForDM(pageIndex, pageSize, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns ClientBasicDetailsList unlocalized.
        /// </summary>
        public Client.ClientBasicDetailsList EndGetClientListPerPageValidationForDM(IAsyncResult result)
        {
            return Channel.EndGetClientListPerPageValidationForDM(result);
        }

        /// <summary>
        /// Begin form of GetClientDetailsForFAM.
        /// </summary>
        public IAsyncResult BeginGetClientDetailsForFAM(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientDetailsForFAM(clientGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientDetails, matching the synchronous method.
        /// </summary>
        public Client.ClientDetails EndGetClientDetailsForFAM(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientDetailsForFAM(result));
        }
        /// <summary>
        /// Its End method comes after BeginGetClientListPartialSearch in this file. The two
        /// asynchronous pairs are interleaved but independent.
        /// </summary>
        public IAsyncResult BeginGetClientCriteriaResults(Client.ClientMinimumDetail clientMinimumDetail, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetClientCriteriaResults(clientMinimumDetail, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// BeginGetClientListPartialSearch
        /// </summary>
        /// <param name="searchString"></param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        /// <returns></returns>
        public IAsyncResult BeginGetClientListPartialSearch(string searchString, AsyncCallback callback, object asyncState)
        {
            try
            {
                // The search string is forwarded without trimming, as in the synchronous search.
                return Channel.BeginGetClientListPartialSearch(searchString, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeClientMinimumDetails, as in GetClientCriteriaResults.
        /// </summary>
        public Client.ClientMinimumDetailList EndGetClientCriteriaResults(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.EndGetClientCriteriaResults(result));
        }
        /// <summary>
        /// EndGetClientListPartialSearch
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public Client.ClientMinimumDetailList EndGetClientListPartialSearch(IAsyncResult result)
        {
            // Returns the search list unlocalized, matching GetClientListPartialSearch.
            return Channel.EndGetClientListPartialSearch(result);
        }

        /// <summary>
        /// Begin form of the client type conversion.
        /// </summary>
        public IAsyncResult BeginConvertClientTypeOfClients(Client.ClientTypeConversion clientTypeConversion, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginConvertClientTypeOfClients(clientTypeConversion, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns MultiClientTypeResult as received.
        /// </summary>
        public Client.MultiClientTypeResult EndConvertClientTypeOfClients(IAsyncResult result)
        {
            return Channel.EndConvertClientTypeOfClients(result);
        }
        /// <summary>
        /// GetCommonClientDetails
        /// </summary>
        /// <param name="clientGuids"></param>
        /// <returns></returns>
        public Client.ClientBasicDetailsList GetCommonClientDetails(Client.guidList clientGuids)
        {
            // This forward has no try/catch, so an exception reaches the caller with Channel
            // unchanged.
            return Channel.GetCommonClientDetails(clientGuids);
        }
        /// <summary>
        /// BeginGetCommonClientDetails
        /// </summary>
        /// <param name="clientGuids"></param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        /// <returns></returns>
        public IAsyncResult BeginGetCommonClientDetails(Client.guidList clientGuids, AsyncCallback callback, object asyncState)
        {
            // Also has no catch. From here on, several Begin methods forward directly, so a
            // failure while starting the call leaves Channel as is.
            return Channel.BeginGetCommonClientDetails(clientGuids, callback, asyncState);
        }

        /// <summary>
        /// Returns ClientBasicDetailsList unlocalized.
        /// </summary>
        public Client.ClientBasicDetailsList EndGetCommonClientDetails(IAsyncResult result)
        {
            return Channel.EndGetCommonClientDetails(result);
        }

        /// <summary>
        /// The synchronous GetClientTimeStamps clears Channel on failure, but this Begin does not.
        /// </summary>
        public IAsyncResult BeginGetClientTimeStamps(Client.guidList clientGuids, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetClientTimeStamps(clientGuids, callback, asyncState);
        }

        /// <summary>
        /// Returns the identity list as received.
        /// </summary>
        public Client.ClientIdentityList EndGetClientTimeStamps(IAsyncResult result)
        {
            return Channel.EndGetClientTimeStamps(result);
        }

        /// <summary>
        /// Begin takes no recordCount. The count is returned only by EndGetAllActiveClientDetails,
        /// together with the list.
        /// </summary>
        public IAsyncResult BeginGetAllActiveClientDetails(Client.PaginationIdentity paginationIdentity, long permissionIntId, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllActiveClientDetails(paginationIdentity, permissionIntId, callback, asyncState);
        }

        /// <summary>
        /// The channel's End call assigns recordCount before the list is localized, so the count is
        /// set even if localization then throws. That exception still propagates to the caller.
        /// </summary>
        public Client.ActiveClientDetailsList EndGetAllActiveClientDetails(out long recordCount, IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeActiveClientDetails(Channel.EndGetAllActiveClientDetails(out recordCount, result));
        }

        /// <summary>
        /// Begin form of GetResponsibleStaffs, with no catch.
        /// </summary>
        public IAsyncResult BeginGetResponsibleStaffs(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetResponsibleStaffs(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Begin form of the dashboard staff lookup, with no catch.
        /// </summary>
        public IAsyncResult BeginGetCRSForDashboardPane(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetCRSForDashboardPane(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Returns the staff list unlocalized, matching GetResponsibleStaffs.
        /// </summary>
        public Client.MobileResponsibleStaffList EndGetResponsibleStaffs(IAsyncResult result)
        {
            return Channel.EndGetResponsibleStaffs(result);
        }

        /// <summary>
        /// Applies StaffLocalizationHelper, matching the synchronous GetCRSForDashboardPane.
        /// </summary>
        public Client.MobileResponsibleStaffList EndGetCRSForDashboardPane(IAsyncResult result)
        {
            return StaffLocalizationHelper.LocalizeMoblieResponsibleStaffData(Channel.EndGetCRSForDashboardPane(result));
        }
        /// <summary>
        /// Begin form of ManageMobileClient, with no catch.
        /// </summary>
        public IAsyncResult BeginManageMobileClient(Client.MobileClientDetails client, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageMobileClient(client, callback, asyncState);
        }

        /// <summary>
        /// Returns the byte array unchanged.
        /// </summary>
        public byte[] EndManageMobileClient(IAsyncResult result)
        {
            return Channel.EndManageMobileClient(result);
        }

        /// <summary>
        /// Get Favorite clients
        /// </summary>
        /// <param name="paginationIdentity"></param>
        /// <param name="callback"></param>
        /// <param name="asyncState"></param>
        /// <returns></returns>
        public IAsyncResult BeginGetFavoriteClients(Client.PaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState)
        {
            // Begin takes only the pagination identity. The record count comes back through
            // EndGetFavoriteClients.
            return Channel.BeginGetFavoriteClients(paginationIdentity, callback, asyncState);
        }
        /// <summary>
        /// In this End method recordCount comes before the IAsyncResult, the reverse of the
        /// synchronous GetFavoriteClients order.
        /// </summary>
        public Client.FavoriteClientList EndGetFavoriteClients(out long recordCount, IAsyncResult result)
        {
            return Channel.EndGetFavoriteClients(out recordCount, result);
        }
        /// <summary>
        /// Begin form of ManageFavoriteClients, with no catch.
        /// </summary>
        public IAsyncResult BeginManageFavoriteClients(Client.FavoriteClientList favoriteClientList, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageFavoriteClients(favoriteClientList, callback, asyncState);
        }

        /// <summary>
        /// Returns the service's bool unchanged.
        /// </summary>
        public bool EndManageFavoriteClients(IAsyncResult result)
        {
            return Channel.EndManageFavoriteClients(result);
        }
        /// <summary>
        /// Get Client details for Tax
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <param name="workObjectGuid"></param>
        /// <returns></returns>
        public Client.ClientDetails GetClientDetailsForTax(Guid clientGuid, Guid workObjectGuid)
        {
            try
            {
                // Both guids are forwarded. Unlike GetClientDetails, the returned ClientDetails is
                // not passed through LocalizeClientDetails.
                return Channel.GetClientDetailsForTax(clientGuid, workObjectGuid);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public IAsyncResult BeginGetClientDetailsForTax(Guid clientGuid, Guid workObjectGuid, AsyncCallback callback, object asyncState)
        {
            try
            {
                // A failure while starting the Tax lookup clears Channel, as in the other wrapped
                // Begin methods.
                return Channel.BeginGetClientDetailsForTax(clientGuid, workObjectGuid, callback, asyncState);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public Client.ClientDetails EndGetClientDetailsForTax(IAsyncResult result)
        {
            // Returns the result unlocalized, consistent with the synchronous Tax lookup.
            return Channel.EndGetClientDetailsForTax(result);
        }

        #region "GetFormattedSpouseName"

        /// <summary>
        /// Splits spouse names locally, with no call to the channel. The first name becomes first
        /// and middle at its last space, and the last name becomes last name and suffix when it
        /// ends with one of the listed suffixes.
        /// </summary>
        public Client.FormattedSpouseName GetFormattedSpouseName(string spouseFirstName, string spouseLastName)
        {
          // Any property not assigned below keeps its default. MiddleName is set only when the
          // first name contains a space, and SuffixCode only when a listed suffix is found.
          Client.FormattedSpouseName formattedSpouseName = new Client.FormattedSpouseName();
            // Trimming first means outer spaces do not count as separators. For example, " Mary "
            // becomes "Mary" and is treated as a single word.
            if (spouseFirstName != null)
            { spouseFirstName = spouseFirstName.Trim(); }
            if (spouseLastName != null)
            { spouseLastName = spouseLastName.Trim(); }
            
            
            // The split uses the last space, so every word but the last stays in FirstName. For
            // example, "Anna Marie Lee" gives FirstName "Anna Marie".
            if (spouseFirstName != null && spouseFirstName.Contains(" "))
            {
                // After the outer trim, the last space can never be at index 0, so the part before
                // it is never empty.
                formattedSpouseName.FirstName = spouseFirstName.Substring(0, spouseFirstName.LastIndexOf(" ")).Trim();
                // Removes one trailing comma from the first-name part. For example, "Mary, Ann"
                // splits at index 5, the part before is "Mary,", and the comma at position Length
                // - 1 = 4 is dropped. The Contains check keeps an empty value, where LastIndexOf
                // and Length - 1 are both -1, out of this branch.
                if (formattedSpouseName.FirstName.LastIndexOf(",") == formattedSpouseName.FirstName.Length - 1 && formattedSpouseName.FirstName.Contains(","))
                {
                    // Only the single final character is dropped, so "Mary,," would keep one
                    // comma.
                    formattedSpouseName.FirstName = formattedSpouseName.FirstName.Substring(0, formattedSpouseName.FirstName.Length - 1);
                }
                // Takes everything after the last space. For "Anna Marie Lee", the last space is
                // at index 10, so the Substring starts at 11 with length 14 - 10 - 1 = 3, giving
                // "Lee". A trailing comma on this part is not stripped.
                formattedSpouseName.MiddleName = spouseFirstName.Substring(spouseFirstName.LastIndexOf(" ") + 1, spouseFirstName.Length - spouseFirstName.LastIndexOf(" ") - 1).Trim();
            }
            else
            {
                // A null value or a single word is copied as is, so FirstName may be null, and
                // MiddleName stays unset.
                formattedSpouseName.FirstName = spouseFirstName;
            }
            // Suffix detection runs only when the trimmed last name contains a space. "Smith,Jr"
            // has no space and is kept whole as LastName.
            if (spouseLastName != null && spouseLastName.Contains(" "))
            {
                // Checks the comma-and-space form first. EndsWith here is case-sensitive, so only
                // the capitalizations listed match, and "Smith, jr" is kept whole.
                if (spouseLastName.EndsWith(", Jr.") || spouseLastName.EndsWith(", Sr.") || spouseLastName.EndsWith(", Jr")
                    || spouseLastName.EndsWith(", Sr") || spouseLastName.EndsWith(", MD") || spouseLastName.EndsWith(", PHD")
                    || spouseLastName.EndsWith(", CPA") || spouseLastName.EndsWith(", ESQ") || spouseLastName.EndsWith(", III")
                    || spouseLastName.EndsWith(", II") || spouseLastName.EndsWith(", IV") || spouseLastName.EndsWith(", VIII")
                    || spouseLastName.EndsWith(", VII") || spouseLastName.EndsWith(", VI") || spouseLastName.EndsWith(", XIII")
                    || spouseLastName.EndsWith(", XII") || spouseLastName.EndsWith(", XIV") || spouseLastName.EndsWith(", XI")
                    || spouseLastName.EndsWith(", IX") || spouseLastName.EndsWith(", XV") || spouseLastName.EndsWith(", XIV")
                    || spouseLastName.EndsWith(", X") || spouseLastName.EndsWith(", I") || spouseLastName.EndsWith(", V")
                    )
                {
                    // Cuts at the last ", ". For "Smith, Jr.", that is index 5, so LastName is
                    // "Smith". For "Smith, Jones, Jr", LastName is "Smith, Jones".
                    formattedSpouseName.LastName = spouseLastName.Substring(0, spouseLastName.LastIndexOf(", ")).Trim();
                    // The Substring starts one character after the comma, so it begins with the
                    // space. For "Smith, Jr." it takes " Jr.", the dot is removed, ToUpper gives "
                    // JR", and Trim leaves "JR".
                    formattedSpouseName.SuffixCode = spouseLastName.Substring(spouseLastName.LastIndexOf(", ") + 1, spouseLastName.Length - spouseLastName.LastIndexOf(", ") - 1).Replace(".", "").ToUpper().Trim();
                }
                else if (spouseLastName.EndsWith(" Jr.") || spouseLastName.EndsWith(" Sr.") || spouseLastName.EndsWith(" Jr")
                    || spouseLastName.EndsWith(" Sr") || spouseLastName.EndsWith(" MD") || spouseLastName.EndsWith(" PHD")
                    || spouseLastName.EndsWith(" CPA") || spouseLastName.EndsWith(" ESQ") || spouseLastName.EndsWith(" III")
                    || spouseLastName.EndsWith(" II") || spouseLastName.EndsWith(" IV") || spouseLastName.EndsWith(" VIII")
                    || spouseLastName.EndsWith(" VII") || spouseLastName.EndsWith(" VI") || spouseLastName.EndsWith(" XIII")
                    || spouseLastName.EndsWith(" XII") || spouseLastName.EndsWith(" XIV") || spouseLastName.EndsWith(" XI")
                    || spouseLastName.EndsWith(" IX") || spouseLastName.EndsWith(" XV") || spouseLastName.EndsWith(" XIV")
                    || spouseLastName.EndsWith(" X") || spouseLastName.EndsWith(" I") || spouseLastName.EndsWith(" V")
                   )
                {
                    // Used when no comma form matched. For "Van Buren Jr", the last space is at
                    // index 9, so LastName is "Van Buren" and the Substring at 10 with length 12 -
                    // 9 - 1 = 2 gives "Jr". Any name ending in a space plus a listed token such as
                    // " V" is split the same way.
                    formattedSpouseName.LastName = spouseLastName.Substring(0, spouseLastName.LastIndexOf(" ")).Trim();
                    // Removes dots, then upper-cases with the current culture and trims. "Sr."
                    // becomes "SR" and "PHD" stays "PHD".
                    formattedSpouseName.SuffixCode = spouseLastName.Substring(spouseLastName.LastIndexOf(" ") + 1, spouseLastName.Length - spouseLastName.LastIndexOf(" ") - 1).Replace(".", "").ToUpper().Trim();
                }
                else
                {
                    // A last name that has a space but no listed suffix, such as "Van Buren", is
                    // kept whole, and SuffixCode stays unset.
                    formattedSpouseName.LastName = spouseLastName;
                }
            }
            else
            {
                // A null or single-word last name is stored unchanged, with no suffix parsing.
                formattedSpouseName.LastName = spouseLastName;
            }

            // Returns a new object on every call. Channel is never read or changed by this method.
            return formattedSpouseName;
        }

        #endregion

        /// <summary>
        /// Forwards the caller's list with no catch, so a failure while starting the call leaves
        /// Channel unchanged.
        /// </summary>
        public IAsyncResult BeginManageClientResponsibleStaffAssignments(List<Client.ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageClientResponsibleStaffAssignments(clientResponsibleStaffAssignmentRequestObject, callback, asyncState);
        }

        /// <summary>
        /// Returns the response object from the service unchanged.
        /// </summary>
        public Client.ClientResponsibleStaffAssignmentResponseObject EndManageClientResponsibleStaffAssignments(IAsyncResult result)
        {
            return Channel.EndManageClientResponsibleStaffAssignments(result);
        }


        #endregion

    }
}
