#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Proxy {
    
    
    /// <summary>
    ///Use the ClientGroupServiceSIChannel to call Methods of ClientGroupService
    ///</summary>
    public class ClientGroupServiceSIChannel : ProxyBase<MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupService>, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupService {

        /// <summary>
        /// The string names the endpoint configuration that ProxyBase is given. It must match an
        /// entry in the application configuration for the channel to be built.
        /// </summary>
        public ClientGroupServiceSIChannel() : 
                base("ClientGroupServiceEndpointConfigurationName") {
        }

        /// <summary>
        /// The two flags are forwarded to ProxyBase unchanged. This class never reads them itself.
        /// </summary>
        public ClientGroupServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout) : 
                base("ClientGroupServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) {
        }        
        
        /// <summary>
        ///Syntax : CreateClientGroup
        ///<param name="ClientGroup.ClientGroup clientGroup">It is an Input parameter of type ClientGroup.ClientGroup</param>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup CreateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroup) {
            try {
                // This is the pattern for every synchronous call in this class. Dates on the
                // returned group are localized inside the try block, so an exception thrown by
                // ClientLocalizationHelper also drops the channel, just as a service failure does.
                return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.CreateClientGroup(clientGroup));
            }            catch (System.Exception) {
                // Clears the channel reference after any exception, whether it comes from the
                // service or from localization. The rest of the wrapper only reads Channel after
                // this point.
                this.Channel = null;
                // The bare throw rethrows the original exception with its stack trace, so the
                // caller sees the real failure rather than one raised by the reset.
                throw;
            }
        }

        /// <summary>
        ///Syntax : UpdateClientGroup
        ///<param name="ClientGroup.ClientGroup clientGroupRequest">It is an Input parameter of type ClientGroup.ClientGroup</param>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup UpdateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroupRequest) {
            try {
                return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.UpdateClientGroup(clientGroupRequest));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : IsClientGroupDuplicate
        ///<param name="System.Guid firmGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="string clientGroupName">It is an Input parameter of type string</param>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public bool IsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName) {
            try {
                // Only a bool comes back, so there is nothing to localize. Failures still reset
                // the channel.
                return this.Channel.IsClientGroupDuplicate(firmGuid, clientGroupName);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllClientGroups
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroups() {
            try {
                return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.GetAllClientGroups());
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllClientGroupsForDM
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroupsForDM() {
            try {
                return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.GetAllClientGroupsForDM());
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllClientGroupsForFAM
        ///<param name="out long recordCount">It is an Output parameter of type long out</param>
        ///<param name="ClientGroup.PaginationIdentity identity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList GetAllClientGroupsForFAM(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity identity) {
            try {
                // recordCount is assigned by the channel call before the list is localized. If
                // localization then throws, the out value is discarded along with the exception.
                return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.GetAllClientGroupsForFAM(out recordCount, identity));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientAssignedClientGroups
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientGroup.ClientAssignedClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroupList GetClientAssignedClientGroups(System.Guid clientGuid) {
            try {
                // The assigned-groups list goes through the same GetDateForClientGroupList helper
                // name that is used for ClientGroupList results.
                return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.GetClientAssignedClientGroups(clientGuid));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupAssignmentCriteriaDetails
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupAssignmentCriteriaList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteriaList GetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid) {
            try {
                // The criteria list is returned as the service sent it, with no date or text
                // localization.
                return this.Channel.GetClientGroupAssignmentCriteriaDetails(clientGuid);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : ManageClientGroupClients
        ///<param name="ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteriaResults</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteriaResults</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults ManageClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults) {
            try {
                // The service result is used without a null check. If it returns null, the next
                // line throws a NullReferenceException, which is caught below and also resets the
                // channel.
                MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResultsReturn = this.Channel.ManageClientGroupClients(clientGroupMembershipCriteriaResults);
                // Only the ClientGroupClients member is localized. Every other part of the result
                // is handed back exactly as the service sent it.
                clientGroupMembershipCriteriaResultsReturn.ClientGroupClients = ClientLocalizationHelper.LocalizeClientGroupClients(clientGroupMembershipCriteriaResultsReturn.ClientGroupClients);
                return clientGroupMembershipCriteriaResultsReturn;
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupCriteria
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteria</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria GetClientGroupCriteria(System.Guid clientGroupGuid) {
            try {
                // The membership criteria is returned without localization.
                return this.Channel.GetClientGroupCriteria(clientGroupGuid);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : DefineClientGroupCriteria
        ///<param name="out long recordCount">It is an Output parameter of type long out</param>
        ///<param name="ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteria</param>
        ///<param name="ClientGroup.PaginationIdentity paginationIdentity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipDetailsList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList DefineClientGroupCriteria(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity) {
            try {
                // The membership details list and recordCount pass through without any
                // localization, unlike GetAllClientGroupsForFAM.
                return this.Channel.DefineClientGroupCriteria(out recordCount, clientGroupCriteria, paginationIdentity);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : ManageClientClientGroups
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="ClientGroup.ClientGroupClientList clientGroupClientList">It is an Input parameter of type ClientGroup.ClientGroupClientList</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupClientList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList ManageClientClientGroups(System.Guid clientGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList clientGroupClientList) {
            try {
                // The updated client list comes back without localization, unlike the lists
                // returned by the group lookups.
                return this.Channel.ManageClientClientGroups(clientGuid, clientGroupClientList);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupClients
        ///<param name="ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteriaResults</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteriaResults</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults GetClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults) {
            try {
                // The request and the response share a type. Only ClientGroupClients on the
                // response is replaced with its localized form before it is returned.
                MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResultsReturn = this.Channel.GetClientGroupClients(clientGroupMembershipCriteriaResults);
                clientGroupMembershipCriteriaResultsReturn.ClientGroupClients = ClientLocalizationHelper.LocalizeClientGroupClients(clientGroupMembershipCriteriaResultsReturn.ClientGroupClients);
                return clientGroupMembershipCriteriaResultsReturn;
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupDetails
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroup</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup GetClientGroupDetails(System.Guid clientGroupGuid) {
            try {
                return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.GetClientGroupDetails(clientGroupGuid));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupProfileGeneralReferenceDetails
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="ClientGroup.PaginationIdentity paginationIdentity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupGeneralReferenceDetails</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupGeneralReferenceDetails GetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity) {
            try {
                // This result uses a dedicated helper for general reference details rather than
                // the plain date helper.
                return ClientLocalizationHelper.LocalizeClientGroupGeneralReferenceDetails(this.Channel.GetClientGroupProfileGeneralReferenceDetails(clientGroupGuid, paginationIdentity));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientGroupProfileSecondaryReferenceDetails
        ///<returns>Returns a value of type ClientGroup.ClientGroupProfileSRDetails</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupProfileSRDetails GetClientGroupProfileSecondaryReferenceDetails() {
            try {
                // Secondary reference details are returned without any localization.
                return this.Channel.GetClientGroupProfileSecondaryReferenceDetails();
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : ManageClientGroupAssignments
        ///<param name="ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments">It is an Input parameter of type ClientGroup.ClientGroupAssignmentDetailsList</param>
        ///<returns>Returns a value of type bool</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public bool ManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments) {
            try {
                // The bool result passes straight through. A failure still drops the channel.
                return this.Channel.ManageClientGroupAssignments(clientGroupAssignments);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllClientGroupAssignedDetails
        ///<param name="ClientGroup.ClientGroupMembershipCriteria criteria">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteria</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipDetailsList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList GetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria) {
            try {
                // The assigned-details list is returned without localization.
                return this.Channel.GetAllClientGroupAssignedDetails(criteria);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : BeginCreateClientGroup
        ///<param name="ClientGroup.ClientGroup clientGroup">It is an Input parameter of type ClientGroup.ClientGroup</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginCreateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroup, System.AsyncCallback callback, object asyncState) {
            try {
                // Any exception raised while starting the call resets the channel. Exceptions
                // during completion surface in the matching End method, which does not reset it.
                return this.Channel.BeginCreateClientGroup(clientGroup, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndCreateClientGroup
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroup</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndCreateClientGroup(System.IAsyncResult result) {
            // End methods have no try/catch, so a failure here leaves Channel as it is. Only the
            // Begin half of an asynchronous pair resets the channel on error.
            return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.EndCreateClientGroup(result));
        }

        /// <summary>
        ///Syntax : BeginUpdateClientGroup
        ///<param name="ClientGroup.ClientGroup clientGroupRequest">It is an Input parameter of type ClientGroup.ClientGroup</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginUpdateClientGroup(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup clientGroupRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginUpdateClientGroup(clientGroupRequest, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndUpdateClientGroup
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroup</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndUpdateClientGroup(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.EndUpdateClientGroup(result));
        }

        /// <summary>
        ///Syntax : BeginIsClientGroupDuplicate
        ///<param name="System.Guid firmGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="string clientGroupName">It is an Input parameter of type string</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginIsClientGroupDuplicate(System.Guid firmGuid, string clientGroupName, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginIsClientGroupDuplicate(firmGuid, clientGroupName, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndIsClientGroupDuplicate
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type bool</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public bool EndIsClientGroupDuplicate(System.IAsyncResult result) {
            return this.Channel.EndIsClientGroupDuplicate(result);
        }

        /// <summary>
        ///Syntax : BeginGetAllClientGroups
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllClientGroups(System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllClientGroups(callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllClientGroups
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroups(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.EndGetAllClientGroups(result));
        }

        /// <summary>
        ///Syntax : BeginGetAllClientGroupsForDM
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllClientGroupsForDM(System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllClientGroupsForDM(callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllClientGroupsForDM
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroupsForDM(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.EndGetAllClientGroupsForDM(result));
        }

        /// <summary>
        ///Syntax : BeginGetAllClientGroupsForFAM
        ///<param name="ClientGroup.PaginationIdentity identity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllClientGroupsForFAM(MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity identity, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllClientGroupsForFAM(identity, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllClientGroupsForFAM
        ///<param name="long recordCount">It is an Output parameter of type long out</param>
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList EndGetAllClientGroupsForFAM(out long recordCount, System.IAsyncResult result) {
            // The channel call assigns recordCount. GetDateForClientGroupList only touches the
            // returned list.
            return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.EndGetAllClientGroupsForFAM(out recordCount, result));
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupDetails
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupDetails(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupDetails(clientGroupGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroup</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup EndGetClientGroupDetails(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientGroup(this.Channel.EndGetClientGroupDetails(result));
        }

        /// <summary>
        ///Syntax : BeginGetClientAssignedClientGroups
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientAssignedClientGroups(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientAssignedClientGroups(clientGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientAssignedClientGroups
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientAssignedClientGroupList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroupList EndGetClientAssignedClientGroups(System.IAsyncResult result) {
            // This uses the same date helper as GetClientAssignedClientGroups, so both paths hand
            // back matching dates.
            return ClientLocalizationHelper.GetDateForClientGroupList(this.Channel.EndGetClientAssignedClientGroups(result));
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupAssignmentCriteriaDetails
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupAssignmentCriteriaDetails(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupAssignmentCriteriaDetails(clientGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupAssignmentCriteriaDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupAssignmentCriteriaList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteriaList EndGetClientGroupAssignmentCriteriaDetails(System.IAsyncResult result) {
            return this.Channel.EndGetClientGroupAssignmentCriteriaDetails(result);
        }

        /// <summary>
        ///Syntax : BeginManageClientGroupClients
        ///<param name="ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteriaResults</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginManageClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginManageClientGroupClients(clientGroupMembershipCriteriaResults, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndManageClientGroupClients
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteriaResults</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults EndManageClientGroupClients(System.IAsyncResult result) {
            // Unlike the synchronous version, a null result or a localization failure here
            // propagates without resetting Channel, because this method has no try/catch.
            MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResultsReturn = this.Channel.EndManageClientGroupClients(result);
            clientGroupMembershipCriteriaResultsReturn.ClientGroupClients = ClientLocalizationHelper.LocalizeClientGroupClients(clientGroupMembershipCriteriaResultsReturn.ClientGroupClients);
            return clientGroupMembershipCriteriaResultsReturn;
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupCriteria
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupCriteria(System.Guid clientGroupGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupCriteria(clientGroupGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupCriteria
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteria</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria EndGetClientGroupCriteria(System.IAsyncResult result) {
            return this.Channel.EndGetClientGroupCriteria(result);
        }

        /// <summary>
        ///Syntax : BeginDefineClientGroupCriteria
        ///<param name="ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteria</param>
        ///<param name="ClientGroup.PaginationIdentity paginationIdentity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginDefineClientGroupCriteria(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria clientGroupCriteria, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginDefineClientGroupCriteria(clientGroupCriteria, paginationIdentity, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndDefineClientGroupCriteria
        ///<param name="long recordCount">It is an Output parameter of type long out</param>
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipDetailsList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList EndDefineClientGroupCriteria(out long recordCount, System.IAsyncResult result) {
            // Returned without localization, matching the synchronous DefineClientGroupCriteria.
            return this.Channel.EndDefineClientGroupCriteria(out recordCount, result);
        }

        /// <summary>
        ///Syntax : BeginManageClientClientGroups
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="ClientGroup.ClientGroupClientList clientGroupClientList">It is an Input parameter of type ClientGroup.ClientGroupClientList</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginManageClientClientGroups(System.Guid clientGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList clientGroupClientList, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginManageClientClientGroups(clientGuid, clientGroupClientList, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndManageClientClientGroups
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupClientList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList EndManageClientClientGroups(System.IAsyncResult result) {
            return this.Channel.EndManageClientClientGroups(result);
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupClients
        ///<param name="ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteriaResults</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupClients(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResults, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupClients(clientGroupMembershipCriteriaResults, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupClients
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipCriteriaResults</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults EndGetClientGroupClients(System.IAsyncResult result) {
            // Same as EndManageClientGroupClients: no null check and no channel reset. A failure
            // in LocalizeClientGroupClients goes straight to the caller.
            MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults clientGroupMembershipCriteriaResultsReturn = this.Channel.EndGetClientGroupClients(result);
            clientGroupMembershipCriteriaResultsReturn.ClientGroupClients = ClientLocalizationHelper.LocalizeClientGroupClients(clientGroupMembershipCriteriaResultsReturn.ClientGroupClients);
            return clientGroupMembershipCriteriaResultsReturn;
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupProfileGeneralReferenceDetails
        ///<param name="System.Guid clientGroupGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="ClientGroup.PaginationIdentity paginationIdentity">It is an Input parameter of type ClientGroup.PaginationIdentity</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupProfileGeneralReferenceDetails(System.Guid clientGroupGuid, MELRILIX.Pfx.MDS.Service.ClientGroup.PaginationIdentity paginationIdentity, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupProfileGeneralReferenceDetails(clientGroupGuid, paginationIdentity, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupProfileGeneralReferenceDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupGeneralReferenceDetails</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupGeneralReferenceDetails EndGetClientGroupProfileGeneralReferenceDetails(System.IAsyncResult result) {
            // This matches the localization in GetClientGroupProfileGeneralReferenceDetails.
            return ClientLocalizationHelper.LocalizeClientGroupGeneralReferenceDetails(this.Channel.EndGetClientGroupProfileGeneralReferenceDetails(result));
        }

        /// <summary>
        ///Syntax : BeginGetClientGroupProfileSecondaryReferenceDetails
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientGroupProfileSecondaryReferenceDetails(System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientGroupProfileSecondaryReferenceDetails(callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientGroupProfileSecondaryReferenceDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupProfileSRDetails</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupProfileSRDetails EndGetClientGroupProfileSecondaryReferenceDetails(System.IAsyncResult result) {
            return this.Channel.EndGetClientGroupProfileSecondaryReferenceDetails(result);
        }

        /// <summary>
        ///Syntax : BeginManageClientGroupAssignments
        ///<param name="ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments">It is an Input parameter of type ClientGroup.ClientGroupAssignmentDetailsList</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginManageClientGroupAssignments(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList clientGroupAssignments, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginManageClientGroupAssignments(clientGroupAssignments, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndManageClientGroupAssignments
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type bool</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public bool EndManageClientGroupAssignments(System.IAsyncResult result) {
            return this.Channel.EndManageClientGroupAssignments(result);
        }

        /// <summary>
        ///Syntax : BeginGetAllClientGroupAssignedDetails
        ///<param name="ClientGroup.ClientGroupMembershipCriteria criteria">It is an Input parameter of type ClientGroup.ClientGroupMembershipCriteria</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllClientGroupAssignedDetails(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria criteria, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllClientGroupAssignedDetails(criteria, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllClientGroupAssignedDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientGroup.ClientGroupMembershipDetailsList</returns>
        ///Description : Summary description for ClientGroupService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList EndGetAllClientGroupAssignedDetails(System.IAsyncResult result) {
            return this.Channel.EndGetAllClientGroupAssignedDetails(result);
        }
    }

    /// <summary>
    ///Use the ClientNoteServiceSIChannel to call Methods of ClientNoteService
    ///</summary>
    public class ClientNoteServiceSIChannel : ProxyBase<MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteService>, MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteService {

        /// <summary>
        /// The string names the endpoint configuration that ProxyBase is given for the note
        /// service. It must match an entry in the application configuration.
        /// </summary>
        public ClientNoteServiceSIChannel() : 
                base("ClientNoteServiceEndpointConfigurationName") {
        }

        /// <summary>
        /// The retry flags are handed to ProxyBase unchanged.
        /// </summary>
        public ClientNoteServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout) : 
                base("ClientNoteServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout) {
        }        
        
        /// <summary>
        ///Syntax : CreateClientNote
        ///<param name="ClientNote.ClientNote clientNote">It is an Input parameter of type ClientNote.ClientNote</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote CreateClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNote) {
            try {
                // The created note's dates are localized inside the try, so a helper failure also
                // resets the channel.
                return ClientLocalizationHelper.GetDateForClientNote(this.Channel.CreateClientNote(clientNote));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : UpdateClientNote
        ///<param name="ClientNote.ClientNote clientNoteRequest">It is an Input parameter of type ClientNote.ClientNote</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote UpdateClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNoteRequest) {
            try {
                return ClientLocalizationHelper.GetDateForClientNote(this.Channel.UpdateClientNote(clientNoteRequest));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientNoteDetails
        ///<param name="System.Guid clientNoteGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote GetClientNoteDetails(System.Guid clientNoteGuid) {
            try {
                return ClientLocalizationHelper.GetDateForClientNote(this.Channel.GetClientNoteDetails(clientNoteGuid));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllClientNoteForClient
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientNote.ClientNoteDetailsList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteDetailsList GetAllClientNoteForClient(System.Guid clientGuid) {
            try {
                // The order matters here. LocalizeClientNoteDetails runs first on the raw list,
                // then GetDateForClientNoteDetailsList runs on its result. Swapping the calls
                // changes which helper sees unlocalized data.
                return ClientLocalizationHelper.GetDateForClientNoteDetailsList(ClientLocalizationHelper.LocalizeClientNoteDetails(this.Channel.GetAllClientNoteForClient(clientGuid)));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : DeleteClientNote
        ///<param name="ClientNote.ClientNote clientNoteRequest">It is an Input parameter of type ClientNote.ClientNote</param>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public void DeleteClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNoteRequest) {
            try {
                // There is no result to localize. Only a failure has an effect here, which is
                // clearing the channel.
                this.Channel.DeleteClientNote(clientNoteRequest);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : CreateClientContactNote
        ///<param name="ClientNote.ClientContactNote clientContactNoteRequest">It is an Input parameter of type ClientNote.ClientContactNote</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote CreateClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote clientContactNoteRequest) {
            try {
                return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.CreateClientContactNote(clientContactNoteRequest));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : UpdateClientContactNote
        ///<param name="ClientNote.ClientContactNote clientContactNote">It is an Input parameter of type ClientNote.ClientContactNote</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote UpdateClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote clientContactNote) {
            try {
                return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.UpdateClientContactNote(clientContactNote));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetClientContactNoteDetails
        ///<param name="System.Guid clientContactNoteGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote GetClientContactNoteDetails(System.Guid clientContactNoteGuid) {
            try {
                return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.GetClientContactNoteDetails(clientContactNoteGuid));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : GetAllCCNotesForClientContact
        ///<param name="System.Guid clientContactGuid">It is an Input parameter of type System.Guid</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNoteDetails</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteDetails GetAllCCNotesForClientContact(System.Guid clientContactGuid) {
            try {
                // As in GetAllClientNoteForClient, text localization runs before date
                // localization. Both calls sit inside the try, so either one failing resets the
                // channel.
                return ClientLocalizationHelper.GetDateForClientContactNoteDetails(ClientLocalizationHelper.LocalizeClientContactNoteDetails(this.Channel.GetAllCCNotesForClientContact(clientContactGuid)));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : DeleteClientContactNote
        ///<param name="ClientNote.ClientContactNoteList clientContactNotes">It is an Input parameter of type ClientNote.ClientContactNoteList</param>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public void DeleteClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList clientContactNotes) {
            try {
                // The whole list is sent in one call, and any exception resets the channel.
                this.Channel.DeleteClientContactNote(clientContactNotes);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : ManageClientContactNotes
        ///<param name="ClientNote.ClientContactNoteList clientContactNoteList">It is an Input parameter of type ClientNote.ClientContactNoteList</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNoteList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList ManageClientContactNotes(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList clientContactNoteList) {
            try {
                // Only dates are localized on the returned list. No text localization is applied
                // here, unlike the details lookups.
                return ClientLocalizationHelper.GetDateForClientContactNoteList(this.Channel.ManageClientContactNotes(clientContactNoteList));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : ManageClientNotes
        ///<param name="ClientNote.ClientNoteList clientNoteList">It is an Input parameter of type ClientNote.ClientNoteList</param>
        ///<returns>Returns a value of type ClientNote.ClientNoteList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteList ManageClientNotes(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteList clientNoteList) {
            try {
                // Only dates are localized on the returned notes list.
                return ClientLocalizationHelper.GetDateForClientNoteList(this.Channel.ManageClientNotes(clientNoteList));
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        ///Syntax : BeginCreateClientNote
        ///<param name="ClientNote.ClientNote clientNote">It is an Input parameter of type ClientNote.ClientNote</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginCreateClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNote, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginCreateClientNote(clientNote, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndCreateClientNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote EndCreateClientNote(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientNote(this.Channel.EndCreateClientNote(result));
        }

        /// <summary>
        ///Syntax : BeginUpdateClientNote
        ///<param name="ClientNote.ClientNote clientNoteRequest">It is an Input parameter of type ClientNote.ClientNote</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginUpdateClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginUpdateClientNote(clientNoteRequest, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndUpdateClientNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote EndUpdateClientNote(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientNote(this.Channel.EndUpdateClientNote(result));
        }

        /// <summary>
        ///Syntax : BeginGetClientNoteDetails
        ///<param name="System.Guid clientNoteGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientNoteDetails(System.Guid clientNoteGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientNoteDetails(clientNoteGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientNoteDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote EndGetClientNoteDetails(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientNote(this.Channel.EndGetClientNoteDetails(result));
        }

        /// <summary>
        ///Syntax : BeginGetAllClientNoteForClient
        ///<param name="System.Guid clientGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllClientNoteForClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllClientNoteForClient(clientGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllClientNoteForClient
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientNoteDetailsList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteDetailsList EndGetAllClientNoteForClient(System.IAsyncResult result) {
            // This has the same localize-then-date order as the synchronous
            // GetAllClientNoteForClient, but a failure here does not reset the channel.
            return ClientLocalizationHelper.GetDateForClientNoteDetailsList(ClientLocalizationHelper.LocalizeClientNoteDetails(this.Channel.EndGetAllClientNoteForClient(result)));
        }

        /// <summary>
        ///Syntax : BeginDeleteClientNote
        ///<param name="ClientNote.ClientNote clientNoteRequest">It is an Input parameter of type ClientNote.ClientNote</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginDeleteClientNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginDeleteClientNote(clientNoteRequest, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndDeleteClientNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public void EndDeleteClientNote(System.IAsyncResult result) {
            // A failure while completing the delete is rethrown without resetting Channel.
            this.Channel.EndDeleteClientNote(result);
        }

        /// <summary>
        ///Syntax : BeginCreateClientContactNote
        ///<param name="ClientNote.ClientContactNote clientContactNoteRequest">It is an Input parameter of type ClientNote.ClientContactNote</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginCreateClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote clientContactNoteRequest, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginCreateClientContactNote(clientContactNoteRequest, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndCreateClientContactNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote EndCreateClientContactNote(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.EndCreateClientContactNote(result));
        }

        /// <summary>
        ///Syntax : BeginUpdateClientContactNote
        ///<param name="ClientNote.ClientContactNote clientContactNote">It is an Input parameter of type ClientNote.ClientContactNote</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginUpdateClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote clientContactNote, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginUpdateClientContactNote(clientContactNote, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndUpdateClientContactNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote EndUpdateClientContactNote(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.EndUpdateClientContactNote(result));
        }

        /// <summary>
        ///Syntax : BeginGetClientContactNoteDetails
        ///<param name="System.Guid clientContactNoteGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginGetClientContactNoteDetails(System.Guid clientContactNoteGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetClientContactNoteDetails(clientContactNoteGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetClientContactNoteDetails
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNote</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNote EndGetClientContactNoteDetails(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientContactNote(this.Channel.EndGetClientContactNoteDetails(result));
        }

        /// <summary>
        ///Syntax : BeginGetAllCCNotesForClientContact
        ///<param name="System.Guid clientContactGuid">It is an Input parameter of type System.Guid</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginGetAllCCNotesForClientContact(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginGetAllCCNotesForClientContact(clientContactGuid, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndGetAllCCNotesForClientContact
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNoteDetails</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteDetails EndGetAllCCNotesForClientContact(System.IAsyncResult result) {
            // This has the same order as GetAllCCNotesForClientContact. Being an End method, it
            // does not clear Channel on error.
            return ClientLocalizationHelper.GetDateForClientContactNoteDetails(ClientLocalizationHelper.LocalizeClientContactNoteDetails(this.Channel.EndGetAllCCNotesForClientContact(result)));
        }

        /// <summary>
        ///Syntax : BeginDeleteClientContactNote
        ///<param name="ClientNote.ClientContactNoteList clientContactNotes">It is an Input parameter of type ClientNote.ClientContactNoteList</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginDeleteClientContactNote(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList clientContactNotes, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginDeleteClientContactNote(clientContactNotes, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndDeleteClientContactNote
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public void EndDeleteClientContactNote(System.IAsyncResult result) {
            // As with EndDeleteClientNote, there is no channel reset on failure.
            this.Channel.EndDeleteClientContactNote(result);
        }

        /// <summary>
        ///Syntax : BeginManageClientContactNotes
        ///<param name="ClientNote.ClientContactNoteList clientContactNoteList">It is an Input parameter of type ClientNote.ClientContactNoteList</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginManageClientContactNotes(MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList clientContactNoteList, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginManageClientContactNotes(clientContactNoteList, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndManageClientContactNotes
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientContactNoteList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientContactNoteList EndManageClientContactNotes(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientContactNoteList(this.Channel.EndManageClientContactNotes(result));
        }

        /// <summary>
        ///Syntax : BeginManageClientNotes
        ///<param name="ClientNote.ClientNoteList clientNoteList">It is an Input parameter of type ClientNote.ClientNoteList</param>
        ///<param name="System.AsyncCallback callback">It is an Input parameter of type System.AsyncCallback</param>
        ///<param name="object asyncState">It is an Input parameter of type object</param>
        ///<returns>Returns a value of type System.IAsyncResult</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public System.IAsyncResult BeginManageClientNotes(MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteList clientNoteList, System.AsyncCallback callback, object asyncState) {
            try {
                return this.Channel.BeginManageClientNotes(clientNoteList, callback, asyncState);
            }            catch (System.Exception) {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        ///Syntax : EndManageClientNotes
        ///<param name="System.IAsyncResult result">It is an Input parameter of type System.IAsyncResult</param>
        ///<returns>Returns a value of type ClientNote.ClientNoteList</returns>
        ///Description : Summary description for ClientNoteService.svc
        ///</summary>
        public MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteList EndManageClientNotes(System.IAsyncResult result) {
            return ClientLocalizationHelper.GetDateForClientNoteList(this.Channel.EndManageClientNotes(result));
        }
    }
}
