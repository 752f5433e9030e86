namespace MELRILIX.Pfx.MDS.Service.ClientAssociate
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using MELRILIX.Pfx.MDS.Service.DataContract;
    using MELRILIX.Pfx.MDS.Service.DataContract.Parameters;

    using MELRILIX.Pfx.MDS.Service.Proxy;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ClientAssociateServiceClient : System.ServiceModel.ClientBase<ClientAssociateService>, ClientAssociateService
    {
        public ClientAssociateServiceClient()
        {
        }

        public ClientAssociateServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ClientAssociateServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ClientAssociateServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ClientAssociateServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }


        public FirmClientAssociateTypeList GetAllClientAssociateTypes()
        {
            return base.Channel.GetAllClientAssociateTypes();
        }

        public IAsyncResult BeginGetAllClientAssociateTypes(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClientAssociateTypes(callback, asyncState);
        }

        public FirmClientAssociateTypeList EndGetAllClientAssociateTypes(IAsyncResult result)
        {
            return base.Channel.EndGetAllClientAssociateTypes(result);
        }

        public FirmClientAssociateTypeList GetAllClientAssociateTypesForDM()
        {
            return base.Channel.GetAllClientAssociateTypesForDM();
        }

        public IAsyncResult BeginGetAllClientAssociateTypesForDM(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClientAssociateTypesForDM(callback, asyncState);
        }

        public FirmClientAssociateTypeList EndGetAllClientAssociateTypesForDM(IAsyncResult result)
        {
            return base.Channel.EndGetAllClientAssociateTypesForDM(result);
        }

        public CAContactNoteDetails GetAllCAContactNotesForCAContact(Guid clAscContactGuid)
        {
            return base.Channel.GetAllCAContactNotesForCAContact(clAscContactGuid);
        }

        public IAsyncResult BeginGetAllCAContactNotesForCAContact(Guid clAscContactGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllCAContactNotesForCAContact(clAscContactGuid, callback, asyncState);
        }

        public CAContactNoteDetails EndGetAllCAContactNotesForCAContact(IAsyncResult result)
        {
            return base.Channel.EndGetAllCAContactNotesForCAContact(result);
        }

        public ClientAssociateList GetAllActiveClientAssociates()
        {
            return base.Channel.GetAllActiveClientAssociates();
        }

        public IAsyncResult BeginGetAllActiveClientAssociates(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllActiveClientAssociates(callback, asyncState);
        }

        public ClientAssociateList EndGetAllActiveClientAssociates(IAsyncResult result)
        {
            return base.Channel.EndGetAllActiveClientAssociates(result);
        }

        public ClientAssociateContactList GetClientAssociateContactCriteriaResults(out long recordCount, CAContactPaginationIdentity paginationIdentity)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.GetClientAssociateContactCriteriaResults(out recordCount, paginationIdentity));
        }

        public IAsyncResult BeginGetClientAssociateContactCriteriaResults(CAContactPaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientAssociateContactCriteriaResults(paginationIdentity, callback, asyncState);
        }

        public ClientAssociateContactList EndGetClientAssociateContactCriteriaResults(out long recordCount, IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.EndGetClientAssociateContactCriteriaResults(out recordCount, result));
        }

        public ClientAssociateList CreateClientAssociates(ClientAssociateList clientAssociatesRequest)
        {
            var response = this.Channel.CreateClientAssociates(clientAssociatesRequest);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginCreateClientAssociates(ClientAssociateList clientAssociatesRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientAssociates(clientAssociatesRequest, callback, asyncState);
        }

        public ClientAssociateList EndCreateClientAssociates(IAsyncResult result)
        {
            var response = this.Channel.EndCreateClientAssociates(result);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociateList UpdateClientAssociates(ClientAssociateList clientAssociatesRequest)
        {
            var response = this.Channel.UpdateClientAssociates(clientAssociatesRequest);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginUpdateClientAssociates(ClientAssociateList clientAssociatesRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientAssociates(clientAssociatesRequest, callback, asyncState);
        }

        public ClientAssociateList EndUpdateClientAssociates(IAsyncResult result)
        {
            var response = this.Channel.EndUpdateClientAssociates(result);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociate GetClientAssociate(Guid clientAssociateGuid)
        {
            var response = this.Channel.GetClientAssociate(clientAssociateGuid);
            if (response.ClAscAddress != null && response.ClAscAddress.Addresses != null)
            {
                response.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(response.ClAscAddress.Addresses);
            }
            return response;
        }

        public IAsyncResult BeginGetClientAssociate(Guid clientAssociateGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientAssociate(clientAssociateGuid, callback, asyncState);
        }

        public ClientAssociate EndGetClientAssociate(IAsyncResult result)
        {
            var response = this.Channel.EndGetClientAssociate(result);
            if (response.ClAscAddress != null && response.ClAscAddress.Addresses != null)
            {
                response.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(response.ClAscAddress.Addresses);
            }
            return response;
        }

        public ClientAssociateList GetAllClientAssociates()
        {
            var response = this.Channel.GetAllClientAssociates();
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginGetAllClientAssociates(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClientAssociates(callback, asyncState);
        }

        public ClientAssociateList EndGetAllClientAssociates(IAsyncResult result)
        {
            var response = this.Channel.EndGetAllClientAssociates(result);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociateList ManageClientAssociates(ClientAssociateList clientAssociateList)
        {
            var response = this.Channel.ManageClientAssociates(clientAssociateList);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginManageClientAssociates(ClientAssociateList clientAssociateList, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageClientAssociates(clientAssociateList, callback, asyncState);
        }

        public ClientAssociateList EndManageClientAssociates(IAsyncResult result)
        {
            var response = this.Channel.EndManageClientAssociates(result);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociateList GetClientAssociateCriteriaResults(out long recordCount, ClAscPaginationIdentity paginationIdentity)
        {
            var response = this.Channel.GetClientAssociateCriteriaResults(out recordCount, paginationIdentity);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginGetClientAssociateCriteriaResults(ClAscPaginationIdentity paginationIdentity, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientAssociateCriteriaResults(paginationIdentity, callback, asyncState);
        }

        public ClientAssociateList EndGetClientAssociateCriteriaResults(out long recordCount, IAsyncResult result)
        {
            var response = this.Channel.EndGetClientAssociateCriteriaResults(out recordCount, result);
            response.ForEach(associate =>
            {
                if (associate.ClAscAddress != null && associate.ClAscAddress.Addresses != null)
                {
                    associate.ClAscAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(associate.ClAscAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociateList GetAllAssignedClientAssociates(Guid clientGuid)
        {
            return base.Channel.GetAllAssignedClientAssociates(clientGuid);
        }

        public IAsyncResult BeginGetAllAssignedClientAssociates(Guid clientGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllAssignedClientAssociates(clientGuid, callback, asyncState);
        }

        public ClientAssociateList EndGetAllAssignedClientAssociates(IAsyncResult result)
        {
            return base.Channel.EndGetAllAssignedClientAssociates(result);
        }

        public bool ManageClientClientAssociate(ClientClientAssociateInfoList clientClientAssociateInfo)
        {
            return base.Channel.ManageClientClientAssociate(clientClientAssociateInfo);
        }

        public IAsyncResult BeginManageClientClientAssociate(ClientClientAssociateInfoList clientClientAssociateInfo, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageClientClientAssociate(clientClientAssociateInfo, callback, asyncState);
        }

        public bool EndManageClientClientAssociate(IAsyncResult result)
        {
            return base.Channel.EndManageClientClientAssociate(result);
        }

        public ClientAssociateContactList CreateClientAssociateContacts(ClientAssociateContactList clientAssociateContactsRequest)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.CreateClientAssociateContacts(clientAssociateContactsRequest));
        }

        public IAsyncResult BeginCreateClientAssociateContacts(ClientAssociateContactList clientAssociateContactsRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientAssociateContacts(clientAssociateContactsRequest, callback, asyncState);
        }

        public ClientAssociateContactList EndCreateClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.EndCreateClientAssociateContacts(result));
        }

        public ClientAssociateContactList UpdateClientAssociateContacts(ClientAssociateContactList clientAssociateContactRequest)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.UpdateClientAssociateContacts(clientAssociateContactRequest));
        }

        public IAsyncResult BeginUpdateClientAssociateContacts(ClientAssociateContactList clientAssociateContactRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientAssociateContacts(clientAssociateContactRequest, callback, asyncState);
        }

        public ClientAssociateContactList EndUpdateClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.EndUpdateClientAssociateContacts(result));
        }

        public ClientAssociateContactList GetAllCAContactsForClientAssociates(Guid clientAssociateGuidRequest)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.GetAllCAContactsForClientAssociates(clientAssociateGuidRequest));
        }

        public IAsyncResult BeginGetAllCAContactsForClientAssociates(Guid clientAssociateGuidRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllCAContactsForClientAssociates(clientAssociateGuidRequest, callback, asyncState);
        }

        public ClientAssociateContactList EndGetAllCAContactsForClientAssociates(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.EndGetAllCAContactsForClientAssociates(result));
        }

        public AvailableClAscCAContacts GetAvailableClAscCAContacts(Guid clientGuid, Guid clAscGuid, string clAscRoleCD)
        {
            return ClientLocalizationHelper.LocalizeGetAvailableClAscCAContacts(this.Channel.GetAvailableClAscCAContacts(clientGuid, clAscGuid, clAscRoleCD));
        }

        public IAsyncResult BeginGetAvailableClAscCAContacts(Guid clientGuid, Guid clAscGuid, string clAscRoleCD, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAvailableClAscCAContacts(clientGuid, clAscGuid, clAscRoleCD, callback, asyncState);
        }

        public AvailableClAscCAContacts EndGetAvailableClAscCAContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeGetAvailableClAscCAContacts(this.Channel.EndGetAvailableClAscCAContacts(result));
        }

        public ClientAssociateContactList GetAllClientAssociateContacts()
        {
            var response = this.Channel.GetAllClientAssociateContacts();
            response.ForEach(contact =>
            {
                if (contact.ClAscContactAddress != null && contact.ClAscContactAddress.Addresses != null)
                {
                    contact.ClAscContactAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(contact.ClAscContactAddress.Addresses);
                }
            });
            return response;
        }

        public IAsyncResult BeginGetAllClientAssociateContacts(AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClientAssociateContacts(callback, asyncState);
        }

        public ClientAssociateContactList EndGetAllClientAssociateContacts(IAsyncResult result)
        {
            var response = this.Channel.EndGetAllClientAssociateContacts(result);
            response.ForEach(contact =>
            {
                if (contact.ClAscContactAddress != null && contact.ClAscContactAddress.Addresses != null)
                {
                    contact.ClAscContactAddress.Addresses = ClientLocalizationHelper.LocalizeClAscAddresses(contact.ClAscContactAddress.Addresses);
                }
            });
            return response;
        }

        public ClientAssociateContactList ManageClientAssociateContacts(ClientAssociateContactList clientAssociateContactList)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.ManageClientAssociateContacts(clientAssociateContactList));
        }

        public IAsyncResult BeginManageClientAssociateContacts(ClientAssociateContactList clientAssociateContactList, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageClientAssociateContacts(clientAssociateContactList, callback, asyncState);
        }

        public ClientAssociateContactList EndManageClientAssociateContacts(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeClientAssociateContacts(this.Channel.EndManageClientAssociateContacts(result));
        }

        public ClientAssociateContactInfo ManageClientAssociateContactInfo(ClientAssociateContactInfo clientAssociateContactInfo)
        {
            return ClientLocalizationHelper.LocalizeManageClientAssociateContactInfo(this.Channel.ManageClientAssociateContactInfo(clientAssociateContactInfo));
        }

        public IAsyncResult BeginManageClientAssociateContactInfo(ClientAssociateContactInfo clientAssociateContactInfo, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageClientAssociateContactInfo(clientAssociateContactInfo, callback, asyncState);
        }

        public ClientAssociateContactInfo EndManageClientAssociateContactInfo(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeManageClientAssociateContactInfo(this.Channel.EndManageClientAssociateContactInfo(result));
        }

        public ClientAssociateContactNote CreateClAscContactNote(ClientAssociateContactNote clAscContactNote)
        {
            return base.Channel.CreateClAscContactNote(clAscContactNote);
        }

        public IAsyncResult BeginCreateClAscContactNote(ClientAssociateContactNote clAscContactNote, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClAscContactNote(clAscContactNote, callback, asyncState);
        }

        public ClientAssociateContactNote EndCreateClAscContactNote(IAsyncResult result)
        {
            return base.Channel.EndCreateClAscContactNote(result);
        }

        public ClientAssociateContactNote UpdateClAscContactNote(ClientAssociateContactNote clAscContactNote)
        {
            return base.Channel.UpdateClAscContactNote(clAscContactNote);
        }

        public IAsyncResult BeginUpdateClAscContactNote(ClientAssociateContactNote clAscContactNote, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClAscContactNote(clAscContactNote, callback, asyncState);
        }

        public ClientAssociateContactNote EndUpdateClAscContactNote(IAsyncResult result)
        {
            return base.Channel.EndUpdateClAscContactNote(result);
        }

        public void DeleteClAscContactNote(Guid clAscContactNoteGuid)
        {
            base.Channel.DeleteClAscContactNote(clAscContactNoteGuid);
        }

        public IAsyncResult BeginDeleteClAscContactNote(Guid clAscContactNoteGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteClAscContactNote(clAscContactNoteGuid, callback, asyncState);
        }

        public void EndDeleteClAscContactNote(IAsyncResult result)
        {
            base.Channel.EndDeleteClAscContactNote(result);
        }

        public ClientClAscAndClAscContacts AssignClientClientAssociateAndClientAssociateContacts(ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest)
        {
            return base.Channel.AssignClientClientAssociateAndClientAssociateContacts(clientClAscAndClAscContactsRequest);
        }

        public IAsyncResult BeginAssignClientClientAssociateAndClientAssociateContacts(ClientClAscAndClAscContacts clientClAscAndClAscContactsRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAssignClientClientAssociateAndClientAssociateContacts(clientClAscAndClAscContactsRequest, callback, asyncState);
        }

        public ClientClAscAndClAscContacts EndAssignClientClientAssociateAndClientAssociateContacts(IAsyncResult result)
        {
            return base.Channel.EndAssignClientClientAssociateAndClientAssociateContacts(result);
        }

        public bool UnAssignClientCAandCAContacts(UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest)
        {
            return base.Channel.UnAssignClientCAandCAContacts(unAssignClientCAandCAContactRequest);
        }

        public IAsyncResult BeginUnAssignClientCAandCAContacts(UnAssignClientCAandCAContact unAssignClientCAandCAContactRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUnAssignClientCAandCAContacts(unAssignClientCAandCAContactRequest, callback, asyncState);
        }

        public bool EndUnAssignClientCAandCAContacts(IAsyncResult result)
        {
            return base.Channel.EndUnAssignClientCAandCAContacts(result);
        }

        public AssignedClientAssociatesCAContacts GetAssignedClientAssociatesAndCAContactsForClient(Guid clientGuid, string clientAssociateRoleCd)
        {
            return ClientLocalizationHelper.LocalizeAssignedClientAssociatesCAContacts(this.Channel.GetAssignedClientAssociatesAndCAContactsForClient(clientGuid, clientAssociateRoleCd));
        }

        public IAsyncResult BeginGetAssignedClientAssociatesAndCAContactsForClient(Guid clientGuid, string clientAssociateRoleCd, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAssignedClientAssociatesAndCAContactsForClient(clientGuid, clientAssociateRoleCd, callback, asyncState);
        }

        public AssignedClientAssociatesCAContacts EndGetAssignedClientAssociatesAndCAContactsForClient(IAsyncResult result)
        {
            return ClientLocalizationHelper.LocalizeAssignedClientAssociatesCAContacts(this.Channel.EndGetAssignedClientAssociatesAndCAContactsForClient(result));
        }

        public ClientAssociateNote CreateClientAssociateNote(ClientAssociateNote clientAssociateNote)
        {
            return base.Channel.CreateClientAssociateNote(clientAssociateNote);
        }

        public IAsyncResult BeginCreateClientAssociateNote(ClientAssociateNote clientAssociateNote, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientAssociateNote(clientAssociateNote, callback, asyncState);
        }

        public ClientAssociateNote EndCreateClientAssociateNote(IAsyncResult result)
        {
            return base.Channel.EndCreateClientAssociateNote(result);
        }

        public ClientAssociateNote UpdateClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest)
        {
            return ClientLocalizationHelper.GetDateForClientAssociationNote(this.Channel.UpdateClientAssociateNote(clientAssociateNoteRequest));
        }

        public IAsyncResult BeginUpdateClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientAssociateNote(clientAssociateNoteRequest, callback, asyncState);
        }

        public ClientAssociateNote EndUpdateClientAssociateNote(IAsyncResult result)
        {
            return ClientLocalizationHelper.GetDateForClientAssociationNote(this.Channel.EndUpdateClientAssociateNote(result));
        }

        public ClientAssociateNote GetClientAssociateNoteDetails(Guid clientAssociateNoteGuid)
        {
            return base.Channel.GetClientAssociateNoteDetails(clientAssociateNoteGuid);
        }

        public IAsyncResult BeginGetClientAssociateNoteDetails(Guid clientAssociateNoteGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetClientAssociateNoteDetails(clientAssociateNoteGuid, callback, asyncState);
        }

        public ClientAssociateNote EndGetClientAssociateNoteDetails(IAsyncResult result)
        {
            return base.Channel.EndGetClientAssociateNoteDetails(result);
        }

        public ClientAssociateNoteList GetAllClientAssociateNotesForClientAssociate(Guid clientAssociateGuid)
        {
            return ClientLocalizationHelper.GetDateForClientAssociateNoteList(this.Channel.GetAllClientAssociateNotesForClientAssociate(clientAssociateGuid));
        }

        public IAsyncResult BeginGetAllClientAssociateNotesForClientAssociate(Guid clientAssociateGuid, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllClientAssociateNotesForClientAssociate(clientAssociateGuid, callback, asyncState);
        }

        public ClientAssociateNoteList EndGetAllClientAssociateNotesForClientAssociate(IAsyncResult result)
        {
            return ClientLocalizationHelper.GetDateForClientAssociateNoteList(this.Channel.EndGetAllClientAssociateNotesForClientAssociate(result));
        }

        public void DeleteClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest)
        {
            base.Channel.DeleteClientAssociateNote(clientAssociateNoteRequest);
        }

        public IAsyncResult BeginDeleteClientAssociateNote(ClientAssociateNote clientAssociateNoteRequest, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteClientAssociateNote(clientAssociateNoteRequest, callback, asyncState);
        }

        public void EndDeleteClientAssociateNote(IAsyncResult result)
        {
            base.Channel.EndDeleteClientAssociateNote(result);
        }

        public FirmClientAssociateTypeList CreateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateTypes)
        {
            return base.Channel.CreateClientAssociateTypes(firmClientAssociateTypes);
        }

        public IAsyncResult BeginCreateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateTypes, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginCreateClientAssociateTypes(firmClientAssociateTypes, callback, asyncState);
        }

        public FirmClientAssociateTypeList EndCreateClientAssociateTypes(IAsyncResult result)
        {
            return base.Channel.EndCreateClientAssociateTypes(result);
        }

        public FirmClientAssociateTypeList UpdateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateType)
        {
            return base.Channel.UpdateClientAssociateTypes(firmClientAssociateType);
        }

        public IAsyncResult BeginUpdateClientAssociateTypes(FirmClientAssociateTypeList firmClientAssociateType, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateClientAssociateTypes(firmClientAssociateType, callback, asyncState);
        }

        public FirmClientAssociateTypeList EndUpdateClientAssociateTypes(IAsyncResult result)
        {
            return base.Channel.EndUpdateClientAssociateTypes(result);
        }
    }
}
