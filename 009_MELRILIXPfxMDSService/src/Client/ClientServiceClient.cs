using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRILIX.Pfx.MDS.Service.Client
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientServiceClient : System.ServiceModel.ClientBase<ClientService>, ClientService
    {

        public ClientServiceClient()
        {
        }

        public ClientServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ClientServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public ClientBaseList GetClientListForClientId(string clientId)
        {
            return base.Channel.GetClientListForClientId(clientId);
        }

        public System.IAsyncResult BeginGetClientListForClientId(string clientId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientListForClientId(clientId, callback, asyncState);
        }

        public ClientBaseList EndGetClientListForClientId(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientListForClientId(result);
        }

        public ClientMinimumDetail GetExistingClientMinimumDetails(System.Guid clientGuid)
        {
            return base.Channel.GetExistingClientMinimumDetails(clientGuid);
        }

        public System.IAsyncResult BeginGetExistingClientMinimumDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetExistingClientMinimumDetails(clientGuid, callback, asyncState);
        }

        public ClientMinimumDetail EndGetExistingClientMinimumDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetExistingClientMinimumDetails(result);
        }

        public ClientMinimumDetailList GetAllExistingClientList()
        {
            return base.Channel.GetAllExistingClientList();
        }

        public System.IAsyncResult BeginGetAllExistingClientList(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllExistingClientList(callback, asyncState);
        }

        public ClientMinimumDetailList EndGetAllExistingClientList(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllExistingClientList(result);
        }

        public ClientProfileDefaultsAndPRDetails GetClientProfileDefaultsAndPrimaryReferenceDetails()
        {
            return base.Channel.GetClientProfileDefaultsAndPrimaryReferenceDetails();
        }

        public System.IAsyncResult BeginGetClientProfileDefaultsAndPrimaryReferenceDetails(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientProfileDefaultsAndPrimaryReferenceDetails(callback, asyncState);
        }

        public ClientProfileDefaultsAndPRDetails EndGetClientProfileDefaultsAndPrimaryReferenceDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientProfileDefaultsAndPrimaryReferenceDetails(result);
        }

        public ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetails()
        {
            return base.Channel.GetClientProfileAdminReferenceDetails();
        }

        public System.IAsyncResult BeginGetClientProfileAdminReferenceDetails(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientProfileAdminReferenceDetails(callback, asyncState);
        }

        public ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientProfileAdminReferenceDetails(result);
        }

        public ClientProfileAdminRefDetails GetClientProfileAdminReferenceDetailsForCIU()
        {
            return base.Channel.GetClientProfileAdminReferenceDetailsForCIU();
        }

        public System.IAsyncResult BeginGetClientProfileAdminReferenceDetailsForCIU(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientProfileAdminReferenceDetailsForCIU(callback, asyncState);
        }

        public ClientProfileAdminRefDetails EndGetClientProfileAdminReferenceDetailsForCIU(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientProfileAdminReferenceDetailsForCIU(result);
        }

        public ClientProfileSRDetails GetClientProfileSecondryReferenceDetails(object permissionState, System.Guid officeGuid)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientProfileSRDetails(Channel.GetClientProfileSecondryReferenceDetails(permissionState, officeGuid));
        }

        public System.IAsyncResult BeginGetClientProfileSecondryReferenceDetails(object permissionState, System.Guid officeGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientProfileSecondryReferenceDetails(permissionState, officeGuid, callback, asyncState);
        }

        public ClientProfileSRDetails EndGetClientProfileSecondryReferenceDetails(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientProfileSRDetails(Channel.EndGetClientProfileSecondryReferenceDetails(result));
        }

        public ClientMinimumDetailList GetAllClients(ClientStatusConstant clientStatus)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.GetAllClients(clientStatus));
        }

        public System.IAsyncResult BeginGetAllClients(ClientStatusConstant clientStatus, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClients(clientStatus, callback, asyncState);
        }

        public ClientMinimumDetailList EndGetAllClients(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.EndGetAllClients(result));
        }

        public string GetCountryCodeForClientAddress(string countryCd)
        {
            return base.Channel.GetCountryCodeForClientAddress(countryCd);
        }

        public System.IAsyncResult BeginGetCountryCodeForClientAddress(string countryCd, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetCountryCodeForClientAddress(countryCd, callback, asyncState);
        }

        public string EndGetCountryCodeForClientAddress(System.IAsyncResult result)
        {
            return base.Channel.EndGetCountryCodeForClientAddress(result);
        }

        public HistoricalDataForClientList GetClientResponsibleStaffHistoryDetails(System.Guid clientGuid)
        {
            return base.Channel.GetClientResponsibleStaffHistoryDetails(clientGuid);
        }

        public System.IAsyncResult BeginGetClientResponsibleStaffHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientResponsibleStaffHistoryDetails(clientGuid, callback, asyncState);
        }

        public HistoricalDataForClientList EndGetClientResponsibleStaffHistoryDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientResponsibleStaffHistoryDetails(result);
        }

        public HistoricalDataForClientList GetClientBusinessUnitHistoryDetails(System.Guid clientGuid)
        {
            return base.Channel.GetClientBusinessUnitHistoryDetails(clientGuid);
        }

        public System.IAsyncResult BeginGetClientBusinessUnitHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientBusinessUnitHistoryDetails(clientGuid, callback, asyncState);
        }

        public HistoricalDataForClientList EndGetClientBusinessUnitHistoryDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientBusinessUnitHistoryDetails(result);
        }

        public HistoricalDataForClientList GetClientOfficeHistoryDetails(System.Guid clientGuid)
        {
            return base.Channel.GetClientOfficeHistoryDetails(clientGuid);
        }

        public System.IAsyncResult BeginGetClientOfficeHistoryDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientOfficeHistoryDetails(clientGuid, callback, asyncState);
        }

        public HistoricalDataForClientList EndGetClientOfficeHistoryDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientOfficeHistoryDetails(result);
        }

        public ClientMinimumDetailList GetClientListForClientGroup()
        {
            return base.Channel.GetClientListForClientGroup();
        }

        public System.IAsyncResult BeginGetClientListForClientGroup(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientListForClientGroup(callback, asyncState);
        }

        public ClientMinimumDetailList EndGetClientListForClientGroup(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientListForClientGroup(result);
        }

        public OrganizationalDetails GetOrganizationalUnitOfClient(System.Guid clientGuid)
        {
            return base.Channel.GetOrganizationalUnitOfClient(clientGuid);
        }

        public System.IAsyncResult BeginGetOrganizationalUnitOfClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetOrganizationalUnitOfClient(clientGuid, callback, asyncState);
        }

        public OrganizationalDetails EndGetOrganizationalUnitOfClient(System.IAsyncResult result)
        {
            return base.Channel.EndGetOrganizationalUnitOfClient(result);
        }

        public ClientDetailsList GetClientCollectionForClientID(string clientId)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetailsList(Channel.GetClientCollectionForClientID(clientId));
        }

        public System.IAsyncResult BeginGetClientCollectionForClientID(string clientId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientCollectionForClientID(clientId, callback, asyncState);
        }

        public ClientDetailsList EndGetClientCollectionForClientID(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetailsList(Channel.EndGetClientCollectionForClientID(result));
        }

        public ClientDetails GetClientByClientIdAndSubId(string clientId, string clientSubId)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientByClientIdAndSubId(clientId, clientSubId));
        }

        public System.IAsyncResult BeginGetClientByClientIdAndSubId(string clientId, string clientSubId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientByClientIdAndSubId(clientId, clientSubId, callback, asyncState);
        }

        public ClientDetails EndGetClientByClientIdAndSubId(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientByClientIdAndSubId(result));
        }

        public ClientBasicDetailsList GetClientMinimumDetailsForDM(long pageIndex, long pageSize)
        {
            return base.Channel.GetClientMinimumDetailsForDM(pageIndex, pageSize);
        }

        public System.IAsyncResult BeginGetClientMinimumDetailsForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientMinimumDetailsForDM(pageIndex, pageSize, callback, asyncState);
        }

        public ClientBasicDetailsList EndGetClientMinimumDetailsForDM(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientMinimumDetailsForDM(result);
        }

        public ClientBasicDetailsList GetClientListPerPageValidationForDM(long pageIndex, long pageSize)
        {
            return base.Channel.GetClientListPerPageValidationForDM(pageIndex, pageSize);
        }

        public System.IAsyncResult BeginGetClientListPerPageValidationForDM(long pageIndex, long pageSize, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientListPerPageValidationForDM(pageIndex, pageSize, callback, asyncState);
        }

        public ClientBasicDetailsList EndGetClientListPerPageValidationForDM(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientListPerPageValidationForDM(result);
        }

        public ClientBasicDetailsList GetCommonClientDetails(guidList clientGuids)
        {
            return base.Channel.GetCommonClientDetails(clientGuids);
        }

        public System.IAsyncResult BeginGetCommonClientDetails(guidList clientGuids, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetCommonClientDetails(clientGuids, callback, asyncState);
        }

        public ClientBasicDetailsList EndGetCommonClientDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetCommonClientDetails(result);
        }

        public ClientIdentityList GetClientTimeStamps(guidList clientGuids)
        {
            return base.Channel.GetClientTimeStamps(clientGuids);
        }

        public System.IAsyncResult BeginGetClientTimeStamps(guidList clientGuids, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientTimeStamps(clientGuids, callback, asyncState);
        }

        public ClientIdentityList EndGetClientTimeStamps(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientTimeStamps(result);
        }

        public ClientCustom CreateCustomClient(ClientCustom clientCustomRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCustom(Channel.CreateCustomClient(clientCustomRequest));
        }

        public System.IAsyncResult BeginCreateCustomClient(ClientCustom clientCustomRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateCustomClient(clientCustomRequest, callback, asyncState);
        }

        public ClientCustom EndCreateCustomClient(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCustom(Channel.EndCreateCustomClient(result));
        }

        public ClientCustom UpdateCustomClient(ClientCustom clientCustomRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCustom(Channel.UpdateCustomClient(clientCustomRequest));
        }

        public System.IAsyncResult BeginUpdateCustomClient(ClientCustom clientCustomRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateCustomClient(clientCustomRequest, callback, asyncState);
        }

        public ClientCustom EndUpdateCustomClient(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCustom(Channel.EndUpdateCustomClient(result));
        }

        public MultiCustUpdResult UpdateMultipleCustomClientSimultaneously(MultipleCustomClient multipleCustomClientRequest)
        {
            return base.Channel.UpdateMultipleCustomClientSimultaneously(multipleCustomClientRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleCustomClientSimultaneously(MultipleCustomClient multipleCustomClientRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleCustomClientSimultaneously(multipleCustomClientRequest, callback, asyncState);
        }

        public MultiCustUpdResult EndUpdateMultipleCustomClientSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleCustomClientSimultaneously(result);
        }

        public ClientMinimumDetailList GetClientCriteriaResults(ClientMinimumDetail clientMinimumDetail)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.GetClientCriteriaResults(clientMinimumDetail));
        }

        public System.IAsyncResult BeginGetClientCriteriaResults(ClientMinimumDetail clientMinimumDetail, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientCriteriaResults(clientMinimumDetail, callback, asyncState);
        }

        public ClientMinimumDetailList EndGetClientCriteriaResults(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientMinimumDetails(Channel.EndGetClientCriteriaResults(result));
        }

        public ClientMinimumDetailList GetClientListPartialSearch(string searchString)
        {
            return base.Channel.GetClientListPartialSearch(searchString);
        }

        public System.IAsyncResult BeginGetClientListPartialSearch(string searchString, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientListPartialSearch(searchString, callback, asyncState);
        }

        public ClientMinimumDetailList EndGetClientListPartialSearch(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientListPartialSearch(result);
        }

        public AvailableClientTypes GetAllAvailableClientTypes()
        {
            return Proxy.ClientLocalizationHelper.LocalizeAvailableClientTypes(Channel.GetAllAvailableClientTypes());
        }

        public System.IAsyncResult BeginGetAllAvailableClientTypes(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllAvailableClientTypes(callback, asyncState);
        }

        public AvailableClientTypes EndGetAllAvailableClientTypes(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeAvailableClientTypes(Channel.EndGetAllAvailableClientTypes(result));
        }

        public MultiClientTypeResult ConvertClientTypeOfClients(ClientTypeConversion clientTypeConversion)
        {
            return base.Channel.ConvertClientTypeOfClients(clientTypeConversion);
        }

        public System.IAsyncResult BeginConvertClientTypeOfClients(ClientTypeConversion clientTypeConversion, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginConvertClientTypeOfClients(clientTypeConversion, callback, asyncState);
        }

        public MultiClientTypeResult EndConvertClientTypeOfClients(System.IAsyncResult result)
        {
            return base.Channel.EndConvertClientTypeOfClients(result);
        }

        public ActiveClientDetailsList GetAllActiveClientDetails(out long recordCount, PaginationIdentity paginationIdentity, long permissionIntId)
        {
            return Proxy.ClientLocalizationHelper.LocalizeActiveClientDetails(base.Channel.GetAllActiveClientDetails(out recordCount, paginationIdentity, permissionIntId));
        }

        public System.IAsyncResult BeginGetAllActiveClientDetails(PaginationIdentity paginationIdentity, long permissionIntId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllActiveClientDetails(paginationIdentity, permissionIntId, callback, asyncState);
        }

        public ActiveClientDetailsList EndGetAllActiveClientDetails(out long recordCount, System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeActiveClientDetails(base.Channel.EndGetAllActiveClientDetails(out recordCount, result));
        }

        public ClientIndividual CreateClientIndividual(ClientIndividual clientRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividual(Channel.CreateClientIndividual(clientRequest));
        }

        public System.IAsyncResult BeginCreateClientIndividual(ClientIndividual clientRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientIndividual(clientRequest, callback, asyncState);
        }

        public ClientIndividual EndCreateClientIndividual(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividual(Channel.EndCreateClientIndividual(result));
        }

        public ClientIndividual UpdateClientIndividual(ClientIndividual clientIndividualRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividual(Channel.UpdateClientIndividual(clientIndividualRequest));
        }

        public System.IAsyncResult BeginUpdateClientIndividual(ClientIndividual clientIndividualRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientIndividual(clientIndividualRequest, callback, asyncState);
        }

        public ClientIndividual EndUpdateClientIndividual(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividual(Channel.EndUpdateClientIndividual(result));
        }

        public ClientIndividualBaseInfo UpdateClientIndividualBaseInfo(ClientIndividualBaseInfo clientIndividualBaseInfoRequest)
        {
            return Channel.UpdateClientIndividualBaseInfo(clientIndividualBaseInfoRequest);
        }

        public System.IAsyncResult BeginUpdateClientIndividualBaseInfo(ClientIndividualBaseInfo clientIndividualBaseInfoRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientIndividualBaseInfo(clientIndividualBaseInfoRequest, callback, asyncState);
        }

        public ClientIndividualBaseInfo EndUpdateClientIndividualBaseInfo(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateClientIndividualBaseInfo(result);
        }

        public bool IsValidClientCorpDocOP(ClientCorp clientCorpRequest)
        {
            return base.Channel.IsValidClientCorpDocOP(clientCorpRequest);
        }

        public bool IsValidClientIndividualDocOP(ClientIndividual clientIndividualRequest)
        {
            return base.Channel.IsValidClientIndividualDocOP(clientIndividualRequest);
        }

        public bool IsValidClientNonProfitDocOP(ClientExemptOrganization clientExemptOrganizationRequest)
        {
            return base.Channel.IsValidClientNonProfitDocOP(clientExemptOrganizationRequest);
        }

        public bool IsValidClientSoleProprietorshipDocOP(ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            return base.Channel.IsValidClientSoleProprietorshipDocOP(clientSoleProprietorshipRequest);
        }

        public bool IsValidClientFiduciaryDocOP(ClientFiduciary clientFiduciaryRequest)
        {
            return base.Channel.IsValidClientFiduciaryDocOP(clientFiduciaryRequest);
        }

        public bool IsValidClientPartnershipDocOP(ClientPartnership clientPartnershipRequest)
        {
            return base.Channel.IsValidClientPartnershipDocOP(clientPartnershipRequest);
        }

        public bool IsValidClientEmployeePlanDocOP(ClientEmployeePlan clientEmployeePlanRequest)
        {
            return base.Channel.IsValidClientEmployeePlanDocOP(clientEmployeePlanRequest);
        }

        public bool IsValidClientCustomDocOP(ClientCustom clientCustomRequest)
        {
            return base.Channel.IsValidClientCustomDocOP(clientCustomRequest);
        }

        public MultiIndUpdResult UpdateMultipleClientIndividualSimultaneously(MultipleClientIndividual multipleClientIndividualRequest)
        {
            return base.Channel.UpdateMultipleClientIndividualSimultaneously(multipleClientIndividualRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientIndividualSimultaneously(MultipleClientIndividual multipleClientIndividualRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientIndividualSimultaneously(multipleClientIndividualRequest, callback, asyncState);
        }

        public MultiIndUpdResult EndUpdateMultipleClientIndividualSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientIndividualSimultaneously(result);
        }

        public ClientIndividualList CreateMultipleClientIndividual(ClientIndividualList clientIndividualList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividualList(Channel.CreateMultipleClientIndividual(clientIndividualList));
        }

        public System.IAsyncResult BeginCreateMultipleClientIndividual(ClientIndividualList clientIndividualList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientIndividual(clientIndividualList, callback, asyncState);
        }

        public ClientIndividualList EndCreateMultipleClientIndividual(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientIndividualList(Channel.EndCreateMultipleClientIndividual(result));
        }

        public ClientCorp CreateClientCorp(ClientCorp clientCorpRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorp(Channel.CreateClientCorp(clientCorpRequest));
        }

        public System.IAsyncResult BeginCreateClientCorp(ClientCorp clientCorpRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientCorp(clientCorpRequest, callback, asyncState);
        }

        public ClientCorp EndCreateClientCorp(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorp(Channel.EndCreateClientCorp(result));
        }

        public ClientCorp UpdateClientCorp(ClientCorp clientCorpRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorp(Channel.UpdateClientCorp(clientCorpRequest));
        }

        public System.IAsyncResult BeginUpdateClientCorp(ClientCorp clientCorpRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientCorp(clientCorpRequest, callback, asyncState);
        }

        public ClientCorp EndUpdateClientCorp(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorp(Channel.EndUpdateClientCorp(result));
        }

        public MultiCorpUpdResult UpdateMultipleClientCorpSimultaneously(MultipleClientCorp multipleClientCorpRequest)
        {
            return base.Channel.UpdateMultipleClientCorpSimultaneously(multipleClientCorpRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientCorpSimultaneously(MultipleClientCorp multipleClientCorpRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientCorpSimultaneously(multipleClientCorpRequest, callback, asyncState);
        }

        public MultiCorpUpdResult EndUpdateMultipleClientCorpSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientCorpSimultaneously(result);
        }

        public ClientCorpList CreateMultipleClientCorp(ClientCorpList clientCorpList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorpList(Channel.CreateMultipleClientCorp(clientCorpList));
        }

        public System.IAsyncResult BeginCreateMultipleClientCorp(ClientCorpList clientCorpList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientCorp(clientCorpList, callback, asyncState);
        }

        public ClientCorpList EndCreateMultipleClientCorp(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientCorpList(Channel.EndCreateMultipleClientCorp(result));
        }

        public ClientPartnership CreateClientPartnership(ClientPartnership clientPartnershipRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnership(Channel.CreateClientPartnership(clientPartnershipRequest));
        }

        public System.IAsyncResult BeginCreateClientPartnership(ClientPartnership clientPartnershipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientPartnership(clientPartnershipRequest, callback, asyncState);
        }

        public ClientPartnership EndCreateClientPartnership(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnership(Channel.EndCreateClientPartnership(result));
        }

        public ClientPartnership UpdateClientPartnership(ClientPartnership clientPartnershipRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnership(Channel.UpdateClientPartnership(clientPartnershipRequest));
        }

        public System.IAsyncResult BeginUpdateClientPartnership(ClientPartnership clientPartnershipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientPartnership(clientPartnershipRequest, callback, asyncState);
        }

        public ClientPartnership EndUpdateClientPartnership(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnership(Channel.EndUpdateClientPartnership(result));
        }

        public MultiParUpdResult UpdateMultipleClientPartnershipSimultaneously(MultipleClientPartnership multipleClientPartnershipRequest)
        {
            return base.Channel.UpdateMultipleClientPartnershipSimultaneously(multipleClientPartnershipRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientPartnershipSimultaneously(MultipleClientPartnership multipleClientPartnershipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientPartnershipSimultaneously(multipleClientPartnershipRequest, callback, asyncState);
        }

        public MultiParUpdResult EndUpdateMultipleClientPartnershipSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientPartnershipSimultaneously(result);
        }

        public ClientPartnershipList CreateMultipleClientPartnership(ClientPartnershipList clientPartnershipList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnershipList(Channel.CreateMultipleClientPartnership(clientPartnershipList));
        }

        public System.IAsyncResult BeginCreateMultipleClientPartnership(ClientPartnershipList clientPartnershipList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientPartnership(clientPartnershipList, callback, asyncState);
        }

        public ClientPartnershipList EndCreateMultipleClientPartnership(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientPartnershipList(Channel.EndCreateMultipleClientPartnership(result));
        }

        public ClientFiduciary CreateClientFiduciary(ClientFiduciary clientFiduciaryRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciary(Channel.CreateClientFiduciary(clientFiduciaryRequest));
        }

        public System.IAsyncResult BeginCreateClientFiduciary(ClientFiduciary clientFiduciaryRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientFiduciary(clientFiduciaryRequest, callback, asyncState);
        }

        public ClientFiduciary EndCreateClientFiduciary(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciary(Channel.EndCreateClientFiduciary(result));
        }

        public ClientFiduciary UpdateClientFiduciary(ClientFiduciary clientFiduciaryRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciary(Channel.UpdateClientFiduciary(clientFiduciaryRequest));
        }

        public System.IAsyncResult BeginUpdateClientFiduciary(ClientFiduciary clientFiduciaryRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientFiduciary(clientFiduciaryRequest, callback, asyncState);
        }

        public ClientFiduciary EndUpdateClientFiduciary(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciary(Channel.EndUpdateClientFiduciary(result));
        }

        public MultiFidUpdResult UpdateMultipleClientFiduciarySimultaneously(MultipleClientFiduciary multipleClientFiduciaryRequest)
        {
            return base.Channel.UpdateMultipleClientFiduciarySimultaneously(multipleClientFiduciaryRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientFiduciarySimultaneously(MultipleClientFiduciary multipleClientFiduciaryRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientFiduciarySimultaneously(multipleClientFiduciaryRequest, callback, asyncState);
        }

        public MultiFidUpdResult EndUpdateMultipleClientFiduciarySimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientFiduciarySimultaneously(result);
        }

        public ClientFiduciaryList CreateMultipleClientFiduciary(ClientFiduciaryList clientFiduciaryList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciaryList(Channel.CreateMultipleClientFiduciary(clientFiduciaryList));
        }

        public System.IAsyncResult BeginCreateMultipleClientFiduciary(ClientFiduciaryList clientFiduciaryList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientFiduciary(clientFiduciaryList, callback, asyncState);
        }

        public ClientFiduciaryList EndCreateMultipleClientFiduciary(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientFiduciaryList(Channel.EndCreateMultipleClientFiduciary(result));
        }

        public ClientExemptOrganization CreateClientNonProfit(ClientExemptOrganization clientExemptOrganizationRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfit(Channel.CreateClientNonProfit(clientExemptOrganizationRequest));
        }

        public System.IAsyncResult BeginCreateClientNonProfit(ClientExemptOrganization clientExemptOrganizationRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientNonProfit(clientExemptOrganizationRequest, callback, asyncState);
        }

        public ClientExemptOrganization EndCreateClientNonProfit(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfit(Channel.EndCreateClientNonProfit(result));
        }

        public ClientExemptOrganization UpdateClientNonProfit(ClientExemptOrganization clientExemptOrganization)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfit(Channel.UpdateClientNonProfit(clientExemptOrganization));
        }

        public System.IAsyncResult BeginUpdateClientNonProfit(ClientExemptOrganization clientExemptOrganization, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientNonProfit(clientExemptOrganization, callback, asyncState);
        }

        public ClientExemptOrganization EndUpdateClientNonProfit(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfit(Channel.EndUpdateClientNonProfit(result));
        }

        public MultiExemUpdResult UpdateMultipleClientNonProfitSimultaneously(MultipleClientExemptOrganization multipleClientExemptOrganizationRequest)
        {
            return base.Channel.UpdateMultipleClientNonProfitSimultaneously(multipleClientExemptOrganizationRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientNonProfitSimultaneously(MultipleClientExemptOrganization multipleClientExemptOrganizationRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientNonProfitSimultaneously(multipleClientExemptOrganizationRequest, callback, asyncState);
        }

        public MultiExemUpdResult EndUpdateMultipleClientNonProfitSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientNonProfitSimultaneously(result);
        }

        public ClientExemptOrganizationList CreateMultipleClientNonProfit(ClientExemptOrganizationList clientExemptOrganizationList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfitList(Channel.CreateMultipleClientNonProfit(clientExemptOrganizationList));
        }

        public System.IAsyncResult BeginCreateMultipleClientNonProfit(ClientExemptOrganizationList clientExemptOrganizationList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientNonProfit(clientExemptOrganizationList, callback, asyncState);
        }

        public ClientExemptOrganizationList EndCreateMultipleClientNonProfit(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientNonProfitList(Channel.EndCreateMultipleClientNonProfit(result));
        }

        public ClientEmployeePlan CreateClientEmployeePlan(ClientEmployeePlan clientEmployeePlanRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.CreateClientEmployeePlan(clientEmployeePlanRequest));
        }

        public System.IAsyncResult BeginCreateClientEmployeePlan(ClientEmployeePlan clientEmployeePlanRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientEmployeePlan(clientEmployeePlanRequest, callback, asyncState);
        }

        public ClientEmployeePlan EndCreateClientEmployeePlan(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.EndCreateClientEmployeePlan(result));
        }

        public ClientEmployeePlan UpdateClientEmployeePlan(ClientEmployeePlan clientEmployeePlanRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.UpdateClientEmployeePlan(clientEmployeePlanRequest));
        }

        public System.IAsyncResult BeginUpdateClientEmployeePlan(ClientEmployeePlan clientEmployeePlanRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientEmployeePlan(clientEmployeePlanRequest, callback, asyncState);
        }

        public ClientEmployeePlan EndUpdateClientEmployeePlan(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlan(Channel.EndUpdateClientEmployeePlan(result));
        }

        public MultiEmpUpdResult UpdateMultipleClientEmployeePlanSimultaneously(MultipleClientEmployeePlan multipleClientEmployeePlanRequest)
        {
            return base.Channel.UpdateMultipleClientEmployeePlanSimultaneously(multipleClientEmployeePlanRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientEmployeePlanSimultaneously(MultipleClientEmployeePlan multipleClientEmployeePlanRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientEmployeePlanSimultaneously(multipleClientEmployeePlanRequest, callback, asyncState);
        }

        public MultiEmpUpdResult EndUpdateMultipleClientEmployeePlanSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientEmployeePlanSimultaneously(result);
        }

        public ClientEmployeePlanList CreateMultipleClientEmployeePlan(ClientEmployeePlanList clientEmployeePlanList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlanList(Channel.CreateMultipleClientEmployeePlan(clientEmployeePlanList));
        }

        public System.IAsyncResult BeginCreateMultipleClientEmployeePlan(ClientEmployeePlanList clientEmployeePlanList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientEmployeePlan(clientEmployeePlanList, callback, asyncState);
        }

        public ClientEmployeePlanList EndCreateMultipleClientEmployeePlan(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientEmployeePlanList(Channel.EndCreateMultipleClientEmployeePlan(result));
        }

        public ClientSoleProprietorship CreateClientSoleProprietorship(ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.CreateClientSoleProprietorship(clientSoleProprietorshipRequest));
        }

        public System.IAsyncResult BeginCreateClientSoleProprietorship(ClientSoleProprietorship clientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientSoleProprietorship(clientSoleProprietorshipRequest, callback, asyncState);
        }

        public ClientSoleProprietorship EndCreateClientSoleProprietorship(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.EndCreateClientSoleProprietorship(result));
        }

        public ClientSoleProprietorship UpdateClientSoleProprietorship(ClientSoleProprietorship clientSoleProprietorshipRequest)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.UpdateClientSoleProprietorship(clientSoleProprietorshipRequest));
        }

        public System.IAsyncResult BeginUpdateClientSoleProprietorship(ClientSoleProprietorship clientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientSoleProprietorship(clientSoleProprietorshipRequest, callback, asyncState);
        }

        public ClientSoleProprietorship EndUpdateClientSoleProprietorship(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorship(Channel.EndUpdateClientSoleProprietorship(result));
        }

        public MultiSolUpdResult UpdateMultipleClientSoleProprietorshipSimultaneously(MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest)
        {
            return base.Channel.UpdateMultipleClientSoleProprietorshipSimultaneously(multipleClientSoleProprietorshipRequest);
        }

        public System.IAsyncResult BeginUpdateMultipleClientSoleProprietorshipSimultaneously(MultipleClientSoleProprietorship multipleClientSoleProprietorshipRequest, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateMultipleClientSoleProprietorshipSimultaneously(multipleClientSoleProprietorshipRequest, callback, asyncState);
        }

        public MultiSolUpdResult EndUpdateMultipleClientSoleProprietorshipSimultaneously(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateMultipleClientSoleProprietorshipSimultaneously(result);
        }

        public ClientSoleProprietorshipList CreateMultipleClientSoleProprietorship(ClientSoleProprietorshipList clientSoleProprietorshipList)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorshipList(Channel.CreateMultipleClientSoleProprietorship(clientSoleProprietorshipList));
        }

        public System.IAsyncResult BeginCreateMultipleClientSoleProprietorship(ClientSoleProprietorshipList clientSoleProprietorshipList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateMultipleClientSoleProprietorship(clientSoleProprietorshipList, callback, asyncState);
        }

        public ClientSoleProprietorshipList EndCreateMultipleClientSoleProprietorship(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientSoleProprietorshipList(Channel.EndCreateMultipleClientSoleProprietorship(result));
        }

        public ClientDetails GetClientDetails(System.Guid clientGuid)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientDetails(clientGuid));
        }

        public System.IAsyncResult BeginGetClientDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientDetails(clientGuid, callback, asyncState);
        }

        public ClientDetails EndGetClientDetails(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientDetails(result));
        }

        public ClientDetails GetClientDetailsForFAM(System.Guid clientGuid)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientDetailsForFAM(clientGuid));
        }

        public System.IAsyncResult BeginGetClientDetailsForFAM(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientDetailsForFAM(clientGuid, callback, asyncState);
        }

        public ClientDetails EndGetClientDetailsForFAM(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientDetailsForFAM(result));
        }

        public ClientDetails GetClientDetailsForTax(System.Guid clientGuid, System.Guid workObjectGuid)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.GetClientDetailsForTax(clientGuid, workObjectGuid));
        }

        public System.IAsyncResult BeginGetClientDetailsForTax(System.Guid clientGuid, System.Guid workObjectGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientDetailsForTax(clientGuid, workObjectGuid, callback, asyncState);
        }

        public ClientDetails EndGetClientDetailsForTax(System.IAsyncResult result)
        {
            return Proxy.ClientLocalizationHelper.LocalizeClientDetails(Channel.EndGetClientDetailsForTax(result));
        }

        public bool IsDuplicateClient(string clientID, string clientSubID)
        {
            return base.Channel.IsDuplicateClient(clientID, clientSubID);
        }

        public System.IAsyncResult BeginIsDuplicateClient(string clientID, string clientSubID, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginIsDuplicateClient(clientID, clientSubID, callback, asyncState);
        }

        public bool EndIsDuplicateClient(System.IAsyncResult result)
        {
            return base.Channel.EndIsDuplicateClient(result);
        }

        public ClientBaseList GetAllActiveClients()
        {
            return base.Channel.GetAllActiveClients();
        }

        public System.IAsyncResult BeginGetAllActiveClients(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllActiveClients(callback, asyncState);
        }

        public ClientBaseList EndGetAllActiveClients(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllActiveClients(result);
        }

        public ClientBase GetPrimaryClientDetails(string clientId)
        {
            return base.Channel.GetPrimaryClientDetails(clientId);
        }

        public System.IAsyncResult BeginGetPrimaryClientDetails(string clientId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetPrimaryClientDetails(clientId, callback, asyncState);
        }

        public ClientBase EndGetPrimaryClientDetails(System.IAsyncResult result)
        {
            return base.Channel.EndGetPrimaryClientDetails(result);
        }

        public ClientBase GetClientDetailsByClientIdAndSubId(string clientId, string clientSubId)
        {
            return base.Channel.GetClientDetailsByClientIdAndSubId(clientId, clientSubId);
        }

        public System.IAsyncResult BeginGetClientDetailsByClientIdAndSubId(string clientId, string clientSubId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientDetailsByClientIdAndSubId(clientId, clientSubId, callback, asyncState);
        }

        public ClientBase EndGetClientDetailsByClientIdAndSubId(System.IAsyncResult result)
        {
            return base.Channel.EndGetClientDetailsByClientIdAndSubId(result);
        }

        public FirmOfficeList GetOfficeListForClient(object permissionState)
        {
            return base.Channel.GetOfficeListForClient(permissionState);
        }

        public System.IAsyncResult BeginGetOfficeListForClient(object permissionState, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetOfficeListForClient(permissionState, callback, asyncState);
        }

        public FirmOfficeList EndGetOfficeListForClient(System.IAsyncResult result)
        {
            return base.Channel.EndGetOfficeListForClient(result);
        }

        public BasicBusinessUnitList GetBusinessUnitForClient(System.Guid officeGuid, object permissionState)
        {
            return base.Channel.GetBusinessUnitForClient(officeGuid, permissionState);
        }

        public System.IAsyncResult BeginGetBusinessUnitForClient(System.Guid officeGuid, object permissionState, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetBusinessUnitForClient(officeGuid, permissionState, callback, asyncState);
        }

        public BasicBusinessUnitList EndGetBusinessUnitForClient(System.IAsyncResult result)
        {
            return base.Channel.EndGetBusinessUnitForClient(result);
        }

        public MobileResponsibleStaffList GetResponsibleStaffs(System.Guid clientGuid)
        {
            return base.Channel.GetResponsibleStaffs(clientGuid);
        }

        public System.IAsyncResult BeginGetResponsibleStaffs(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetResponsibleStaffs(clientGuid, callback, asyncState);
        }

        public MobileResponsibleStaffList EndGetResponsibleStaffs(System.IAsyncResult result)
        {
            return base.Channel.EndGetResponsibleStaffs(result);
        }

        public ClientResponsibleStaffAssignmentResponseObject ManageClientResponsibleStaffAssignments(System.Collections.Generic.List<ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject)
        {
            return base.Channel.ManageClientResponsibleStaffAssignments(clientResponsibleStaffAssignmentRequestObject);
        }

        public System.IAsyncResult BeginManageClientResponsibleStaffAssignments(System.Collections.Generic.List<ClientResponsibleStaffAssignmentRequestObject> clientResponsibleStaffAssignmentRequestObject, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageClientResponsibleStaffAssignments(clientResponsibleStaffAssignmentRequestObject, callback, asyncState);
        }

        public ClientResponsibleStaffAssignmentResponseObject EndManageClientResponsibleStaffAssignments(System.IAsyncResult result)
        {
            return base.Channel.EndManageClientResponsibleStaffAssignments(result);
        }

        public MobileResponsibleStaffList GetCRSForDashboardPane(System.Guid clientGuid)
        {
            return Proxy.StaffLocalizationHelper.LocalizeMoblieResponsibleStaffData(base.Channel.GetCRSForDashboardPane(clientGuid));
        }

        public System.IAsyncResult BeginGetCRSForDashboardPane(System.Guid clientGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetCRSForDashboardPane(clientGuid, callback, asyncState);
        }

        public MobileResponsibleStaffList EndGetCRSForDashboardPane(System.IAsyncResult result)
        {
            return Proxy.StaffLocalizationHelper.LocalizeMoblieResponsibleStaffData(base.Channel.EndGetCRSForDashboardPane(result));
        }

        public byte[] ManageMobileClient(MobileClientDetails client)
        {
            return base.Channel.ManageMobileClient(client);
        }

        public System.IAsyncResult BeginManageMobileClient(MobileClientDetails client, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageMobileClient(client, callback, asyncState);
        }

        public byte[] EndManageMobileClient(System.IAsyncResult result)
        {
            return base.Channel.EndManageMobileClient(result);
        }

        public bool ManageFavoriteClients(FavoriteClientList favoriteClientList)
        {
            return base.Channel.ManageFavoriteClients(favoriteClientList);
        }

        public System.IAsyncResult BeginManageFavoriteClients(FavoriteClientList favoriteClientList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageFavoriteClients(favoriteClientList, callback, asyncState);
        }

        public bool EndManageFavoriteClients(System.IAsyncResult result)
        {
            return base.Channel.EndManageFavoriteClients(result);
        }

        public FavoriteClientList GetFavoriteClients(PaginationIdentity paginationIdentity, out long recordCount)
        {
            return base.Channel.GetFavoriteClients(paginationIdentity, out recordCount);
        }

        public System.IAsyncResult BeginGetFavoriteClients(PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetFavoriteClients(paginationIdentity, callback, asyncState);
        }

        public FavoriteClientList EndGetFavoriteClients(out long recordCount, System.IAsyncResult result)
        {
            return base.Channel.EndGetFavoriteClients(out recordCount, result);
        }

        public ClientBaseList GetAllActiveClientsByPermission(long permissionId)
        {
            return base.Channel.GetAllActiveClientsByPermission(permissionId);
        }

        public System.IAsyncResult BeginGetAllActiveClientsByPermission(long permissionId, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllActiveClientsByPermission(permissionId, callback, asyncState);
        }

        public ClientBaseList EndGetAllActiveClientsByPermission(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllActiveClientsByPermission(result);
        }

        public FormattedSpouseName GetFormattedSpouseName(string spouseFirstName, string spouseLastName)
        {
            FormattedSpouseName formattedSpouseName = new FormattedSpouseName();
            try
            {
                if (spouseFirstName != null)
                {
                    spouseFirstName = spouseFirstName.Trim();
                }
                if (spouseLastName != null)
                {
                    spouseLastName = spouseLastName.Trim();
                }
                if (spouseFirstName != null && spouseFirstName.Contains(" "))
                {
                    formattedSpouseName.FirstName = spouseFirstName.Substring(0, spouseFirstName.LastIndexOf(" ")).Trim();
                    if (formattedSpouseName.FirstName.LastIndexOf(",") == formattedSpouseName.FirstName.Length - 1 && formattedSpouseName.FirstName.Contains(","))
                    {
                        formattedSpouseName.FirstName = formattedSpouseName.FirstName.Substring(0, formattedSpouseName.FirstName.Length - 1);
                    }
                    formattedSpouseName.MiddleName = spouseFirstName.Substring(spouseFirstName.LastIndexOf(" ") + 1, spouseFirstName.Length - spouseFirstName.LastIndexOf(" ") - 1).Trim();
                }
                else
                {
                    formattedSpouseName.FirstName = spouseFirstName;
                }
                if (spouseLastName != null && spouseLastName.Contains(" "))
                {
                    if (spouseLastName.EndsWith(", Jr.") || spouseLastName.EndsWith(", Sr.") || spouseLastName.EndsWith(", Jr") || spouseLastName.EndsWith(", Sr")
                        || spouseLastName.EndsWith(", MD") || spouseLastName.EndsWith(", PHD") || spouseLastName.EndsWith(", CPA") || spouseLastName.EndsWith(", ESQ")
                        || spouseLastName.EndsWith(", III") || spouseLastName.EndsWith(", II") || spouseLastName.EndsWith(", IV")
                        || spouseLastName.EndsWith(", VIII") || spouseLastName.EndsWith(", VII") || spouseLastName.EndsWith(", VI")
                        || spouseLastName.EndsWith(", XIII") || spouseLastName.EndsWith(", XII") || spouseLastName.EndsWith(", XIV")
                        || spouseLastName.EndsWith(", XI") || spouseLastName.EndsWith(", IX") || spouseLastName.EndsWith(", XV")
                        || spouseLastName.EndsWith(", XIV") || spouseLastName.EndsWith(", X") || spouseLastName.EndsWith(", I") || spouseLastName.EndsWith(", V"))
                    {
                        formattedSpouseName.LastName = spouseLastName.Substring(0, spouseLastName.LastIndexOf(", ")).Trim();
                        formattedSpouseName.SuffixCode = spouseLastName.Substring(spouseLastName.LastIndexOf(", ") + 1, spouseLastName.Length - spouseLastName.LastIndexOf(", ") - 1).Replace(".", "").ToUpper().Trim();
                    }
                    else if (spouseLastName.EndsWith(" Jr.") || spouseLastName.EndsWith(" Sr.") || spouseLastName.EndsWith(" Jr") || spouseLastName.EndsWith(" Sr")
                        || spouseLastName.EndsWith(" MD") || spouseLastName.EndsWith(" PHD") || spouseLastName.EndsWith(" CPA") || spouseLastName.EndsWith(" ESQ")
                        || spouseLastName.EndsWith(" III") || spouseLastName.EndsWith(" II") || spouseLastName.EndsWith(" IV")
                        || spouseLastName.EndsWith(" VIII") || spouseLastName.EndsWith(" VII") || spouseLastName.EndsWith(" VI")
                        || spouseLastName.EndsWith(" XIII") || spouseLastName.EndsWith(" XII") || spouseLastName.EndsWith(" XIV")
                        || spouseLastName.EndsWith(" XI") || spouseLastName.EndsWith(" IX") || spouseLastName.EndsWith(" XV")
                        || spouseLastName.EndsWith(" XIV") || spouseLastName.EndsWith(" X") || spouseLastName.EndsWith(" I") || spouseLastName.EndsWith(" V"))
                    {
                        formattedSpouseName.LastName = spouseLastName.Substring(0, spouseLastName.LastIndexOf(" ")).Trim();
                        formattedSpouseName.SuffixCode = spouseLastName.Substring(spouseLastName.LastIndexOf(" ") + 1, spouseLastName.Length - spouseLastName.LastIndexOf(" ") - 1).Replace(".", "").ToUpper().Trim();
                    }
                    else
                    {
                        formattedSpouseName.LastName = spouseLastName;
                    }
                }
                else
                {
                    formattedSpouseName.LastName = spouseLastName;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return formattedSpouseName;
        }
    }
}
