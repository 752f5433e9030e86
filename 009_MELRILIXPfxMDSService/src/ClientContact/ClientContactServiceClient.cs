using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;

using MELRILIX.Pfx.MDS.Service.Proxy;
namespace MELRILIX.Pfx.MDS.Service.ClientContact {
    /// <summary>
    /// Represents a proxy for <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService"/>.
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientContactServiceClient : ClientBase<MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService>, MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactService {

        #region C'Tors
        /// <summary>
        /// Initializes a new instance of the <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactServiceClient"/> class.
        /// </summary>
        public ClientContactServiceClient() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactServiceClient"/> class.
        /// </summary>
        public ClientContactServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactServiceClient"/> class.
		/// </summary>
		public ClientContactServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactServiceClient"/> class.
		/// </summary>
		public ClientContactServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactServiceClient"/> class.
		/// </summary>
		public ClientContactServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		#endregion

        #region ClientContactService Members
		
		/// <summary>
        /// 
        /// Create New Client Contact and Assign To Client
        /// Creates a New Client Contact and assigns to a Client
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Create New Contact and assign to a client
        /// 
        /// </example>
        /// public ClientContact CreateClientContact(
        /// ClientContact clientContactRequest);<br></br>
        /// <param name="clientContactRequest">
        /// Create New Client Contact and Assign To Client
        /// Client and ClientContact are the inputs
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.CreateClientContact"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact CreateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest) {            
            return ClientLocalizationHelper.LocalizeClientContact(Channel.CreateClientContact(clientContactRequest));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.CreateClientContact"/>.
        /// </summary>
        public IAsyncResult BeginCreateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest, AsyncCallback callback, object asyncState) {
            return Channel.BeginCreateClientContact(clientContactRequest, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndCreateClientContact"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndCreateClientContact(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndCreateClientContact(result)); ;
        }
		
		/// <summary>
        /// 
        /// Update client contact.
        /// Update client contact
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Update client contact.
        /// 
        /// </example>
        /// public ClientContact UpdateClientContact(
        /// ClientContact clientContactRequest);<br></br>
        /// <param name="clientContactRequest">
        /// Update client contact.
        /// client contact information for update.
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.UpdateClientContact"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact UpdateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest) {            
            return ClientLocalizationHelper.LocalizeClientContact(Channel.UpdateClientContact(clientContactRequest));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.UpdateClientContact"/>.
        /// </summary>
        public IAsyncResult BeginUpdateClientContact(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact clientContactRequest, AsyncCallback callback, object asyncState) {
            return Channel.BeginUpdateClientContact(clientContactRequest, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndUpdateClientContact"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndUpdateClientContact(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndUpdateClientContact(result));;
        }
		
		/// <summary>
        /// 
        /// Assign client contacts to client.  
        /// Assign client contacts to a client
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Assign client contact(s) to client.
        /// 
        /// </example>
        /// public AssignClientContactsList AssignClientContacts(
        /// AssignClientContactsList assignClientContacts);<br></br>
        /// <param name="assignClientContacts">
        /// public AssignClientContactsList AssignClientContacts(
        /// AssignClientContactsList assignClientContacts);<br></br>
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.AssignClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList AssignClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList assignClientContacts1) {
            return Channel.AssignClientContacts(assignClientContacts1);
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.AssignClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginAssignClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList assignClientContacts, AsyncCallback callback, object asyncState) {
            return Channel.BeginAssignClientContacts(assignClientContacts, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndAssignClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignClientContactsList EndAssignClientContacts(IAsyncResult result) {
            return Channel.EndAssignClientContacts(result);
        }
		
		/// <summary>
        /// 
        /// UnAssign or Delete a ClientContact from a Client.
        /// UnAssigns or Deletes a client contact from a client based on dependencies.
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Unassign or delete a client contact from a client based on dependencies.
        /// 
        /// </example>
        /// public bool UnAssignOrDeleteClientContact(
        /// Guid clientGuid, Guid clientContactGuid);<br></br>
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.UnAssignOrDeleteClientContact"/>.
        /// </returns>
        public bool UnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid) {
            return Channel.UnAssignOrDeleteClientContact(clientGuid, clientContactGuid);
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.UnAssignOrDeleteClientContact"/>.
        /// </summary>
        public IAsyncResult BeginUnAssignOrDeleteClientContact(System.Guid clientGuid, System.Guid clientContactGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginUnAssignOrDeleteClientContact(clientGuid, clientContactGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndUnAssignOrDeleteClientContact"/>.
        /// </summary>
        public bool EndUnAssignOrDeleteClientContact(IAsyncResult result) {
            return Channel.EndUnAssignOrDeleteClientContact(result);
        }
		
		/// <summary>
        /// 
        /// Get Assigned Client Contacts for a Client.
        /// Retrieves the assigned Client Contacts for the Client
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Retrieve assigned client contacts for a client
        /// 
        /// </example>
        /// public GetAssignedClientContactsList GetAssignedClientContacts(
        /// Guid clientGuid);<br></br>
        /// <param name="clientGuid">
        /// the Client Guid
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetAssignedClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContactsList GetAssignedClientContacts(System.Guid clientGuid) {
            return ClientLocalizationHelper.LocalizeGetAssignedClientContactsList(Channel.GetAssignedClientContacts(clientGuid));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetAssignedClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginGetAssignedClientContacts(System.Guid clientGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAssignedClientContacts(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetAssignedClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.GetAssignedClientContactsList EndGetAssignedClientContacts(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeGetAssignedClientContactsList(Channel.EndGetAssignedClientContacts(result));;
        }
		
		/// <summary>
        /// 
        /// Retrieve Client Contact Details.
        /// Retrieves the Client Contact Details for a given ClientContact Guid
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Retrieve Client Contact Details
        /// 
        /// </example>
        /// public ClientContact GetClientContactDetails(
        /// Guid clientContactGuid);<br></br>
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetClientContactDetails"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact GetClientContactDetails(System.Guid clientContactGuid) {            
            return ClientLocalizationHelper.LocalizeClientContact(Channel.GetClientContactDetails(clientContactGuid));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetClientContactDetails"/>.
        /// </summary>
        public IAsyncResult BeginGetClientContactDetails(System.Guid clientContactGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientContactDetails(clientContactGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetClientContactDetails"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContact EndGetClientContactDetails(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContact(Channel.EndGetClientContactDetails(result));;
        }
		
		/// <summary>
        /// 
        /// Retrieve Related Client Contacts
        /// Retrieves all the Client Contacts related with Client
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Get List of Client Contacts related with Client
        /// 
        /// </example>
        /// public RequiredClientContactList GetRelatedClientContacts(
        /// Guid clientGuid);<br></br>
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetRelatedClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList GetRelatedClientContacts(System.Guid clientGuid) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.GetRelatedClientContacts(clientGuid));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetRelatedClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginGetRelatedClientContacts(System.Guid clientGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetRelatedClientContacts(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetRelatedClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList EndGetRelatedClientContacts(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.EndGetRelatedClientContacts(result));;
        }
		
		/// <summary>
        /// 
        /// Retrieve all Available Client Contacts.
        /// Retrieves all the Client Contacts that are available for assignment 
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Retrieve all available client contacts.
        /// 
        /// </example>
        /// public RequiredClientContactList GetAvailableClientContacts(
        /// Guid clientGuid);<br></br>
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetAvailableClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList GetAvailableClientContacts(System.Guid clientGuid) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.GetAvailableClientContacts(clientGuid));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetAvailableClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginGetAvailableClientContacts(System.Guid clientGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAvailableClientContacts(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetAvailableClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.RequiredClientContactList EndGetAvailableClientContacts(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeRequiredClientContact(Channel.EndGetAvailableClientContacts(result));;
        }
		
		/// <summary>
        /// 
        /// Manage Client Contacts.
        /// Add/Update/Delete Client Contacts for Client.
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Create/update/delete client contacts for client.
        /// 
        /// </example>
        /// public ClientContactList ManageClientContacts(
        /// ClientContactList clientContacts);<br></br>
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.ManageClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList ManageClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList clientContacts) {
            return ClientLocalizationHelper.LocalizeClientContactList(Channel.ManageClientContacts(clientContacts));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.ManageClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginManageClientContacts(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList clientContacts, AsyncCallback callback, object asyncState) {
            return Channel.BeginManageClientContacts(clientContacts, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndManageClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactList EndManageClientContacts(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeClientContactList(Channel.EndManageClientContacts(result));
        }
		
		/// <summary>
        /// 
        /// Get All Assigned Client Contacts
        /// Retrieves all the Client Contacts based on different criteria
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Retrieves all the Client Contacts based on different criteria
        /// 
        /// </example>
        /// public AssignedClientContactList GetAllAssignedClientContacts(
        /// Guid clientGuid);<br></br>
        /// <param name="clientGuid">
        /// Represents Client Guid
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetAllAssignedClientContacts"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignedClientContactList GetAllAssignedClientContacts(System.Guid clientGuid) {
            return ClientLocalizationHelper.LocalizeAssignedClientContactList(Channel.GetAllAssignedClientContacts(clientGuid));
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetAllAssignedClientContacts"/>.
        /// </summary>
        public IAsyncResult BeginGetAllAssignedClientContacts(System.Guid clientGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetAllAssignedClientContacts(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetAllAssignedClientContacts"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.AssignedClientContactList EndGetAllAssignedClientContacts(IAsyncResult result) {
            return ClientLocalizationHelper.LocalizeAssignedClientContactList(Channel.EndGetAllAssignedClientContacts(result));;
        }
		
		/// <summary>
        /// 
        /// Manage ClientContactInfo
        /// Parent information for ClientContact
        /// This method Manages the given ClientContactInfo
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Manage the ClientContactInfo
        /// 
        /// </example>
        /// public ClientContactInfo ManageClientContactInfo(
        /// ClientContactInfo clientContactInfo);<br></br>
        /// <param name="clientContactInfo">
        /// Represents ClientContactInfo that has to be managed
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.ManageClientContactInfo"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo ManageClientContactInfo(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfo) {
            ClientContactInfo result = Channel.ManageClientContactInfo(clientContactInfo);
            result.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(result.ClientContactNoteList);                       
            return ClientLocalizationHelper.LocalizeClientContactInfo(result);
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.ManageClientContactInfo"/>.
        /// </summary>
        public IAsyncResult BeginManageClientContactInfo(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo clientContactInfo, AsyncCallback callback, object asyncState) {
            return Channel.BeginManageClientContactInfo(clientContactInfo, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndManageClientContactInfo"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndManageClientContactInfo(IAsyncResult result) {
            ClientContactInfo res = Channel.EndManageClientContactInfo(result);
            res.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(res.ClientContactNoteList);           
            return ClientLocalizationHelper.LocalizeClientContactInfo(res);
        }
		
		/// <summary>
        /// 
        /// Get Assigned Client Contacts
        /// Get Assigned Client Contacts with assignment details
        /// </summary>
        /// <example>
        /// 
        /// Get Client Contacts with assignment details 
        /// 
        /// </example>
        /// public ClientContactInfo GetClientContactsWithAssignmentDetailsForClient(
        /// Guid clientGuid);<br></br>
        /// <param name="clientGuid">
        /// Represents <see cref="Guid"/>
        /// the Client Guid
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetClientContactsWithAssignmentDetailsForClient"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo GetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid) {
            ClientContactInfo res = Channel.GetClientContactsWithAssignmentDetailsForClient(clientGuid);
            res.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(res.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(res);
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetClientContactsWithAssignmentDetailsForClient"/>.
        /// </summary>
        public IAsyncResult BeginGetClientContactsWithAssignmentDetailsForClient(System.Guid clientGuid, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientContactsWithAssignmentDetailsForClient(clientGuid, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetClientContactsWithAssignmentDetailsForClient"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndGetClientContactsWithAssignmentDetailsForClient(IAsyncResult result) {
            ClientContactInfo res = Channel.EndGetClientContactsWithAssignmentDetailsForClient(result);
            res.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(res.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(res);
        }
		
		/// <summary>
        /// 
        /// Search and paginate results using criteria
        /// Retrieves the client contacts specific to a given pagination identity
        /// Valid search columns are: FirstName, LastName, Company name, 
        /// Client name, City, State, Country, AssignedFlag
        /// 
        /// </summary>
        /// <example>
        /// 
        /// Search and paginate the results using the criteria
        /// 
        /// </example>
        /// public ClientContactInfo GetClientContactCriteriaResults(
        /// out long recordCount, ClientContactPaginationIdentity paginationIdentity);<br></br>
        /// <param name="paginationIdentity">
        /// Represents <see cref="ClientContactPaginationIdentity"/>
        /// identify the criteria to be used to retrieve results.
        /// </param>
        /// 
        /// <returns>
        /// Represents the result from <see cref="ClientContactService.GetClientContactCriteriaResults"/>.
        /// </returns>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo GetClientContactCriteriaResults(out long recordCount, MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactPaginationIdentity paginationIdentity) {
            ClientContactInfo res = Channel.GetClientContactCriteriaResults(out recordCount, paginationIdentity);
            res.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(res.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(res);
        }

        /// <summary>
        /// Begin async invocation <see cref="ClientContactService.GetClientContactCriteriaResults"/>.
        /// </summary>
        public IAsyncResult BeginGetClientContactCriteriaResults(MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactPaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState) {
            return Channel.BeginGetClientContactCriteriaResults(paginationIdentity, callback, asyncState);
        }

        /// <summary>
        /// Complete async invocation <see cref="ClientContactService.EndGetClientContactCriteriaResults"/>.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ClientContact.ClientContactInfo EndGetClientContactCriteriaResults(out long recordCount, IAsyncResult result) {
            ClientContactInfo res = Channel.EndGetClientContactCriteriaResults(out recordCount, result);
            res.ClientContactNoteList = ClientLocalizationHelper.GetDateForClientContactNoteList(res.ClientContactNoteList);
            return ClientLocalizationHelper.LocalizeClientContactInfo(res);
        }
		#endregion
	}
}
