namespace MELRILIX.Pfx.MDS.Service.ClientNote {
    using System.Diagnostics;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThrough]
    public partial class ClientNoteServiceClient : System.ServiceModel.ClientBase<ClientNoteService>, ClientNoteService {

        /// <remarks/>
        public ClientNoteServiceClient() {
        }

        /// <remarks/>
        public ClientNoteServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <remarks/>
        public ClientNoteServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <remarks/>
        public ClientNoteServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <remarks/>
        public ClientNoteServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <remarks/>
        public ClientNote CreateClientNote(ClientNote clientNote) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.CreateClientNote(clientNote));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCreateClientNote(ClientNote clientNote, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClientNote(clientNote, callback, asyncState);
        }

        /// <remarks/>
        public ClientNote EndCreateClientNote(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.EndCreateClientNote(result));
        }

        /// <remarks/>
        public ClientNote UpdateClientNote(ClientNote clientNoteRequest) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.UpdateClientNote(clientNoteRequest));
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateClientNote(ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateClientNote(clientNoteRequest, callback, asyncState);
        }

        /// <remarks/>
        public ClientNote EndUpdateClientNote(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.EndUpdateClientNote(result));
        }

        /// <remarks/>
        public ClientNote GetClientNoteDetails(System.Guid clientNoteGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.GetClientNoteDetails(clientNoteGuid));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetClientNoteDetails(System.Guid clientNoteGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientNoteDetails(clientNoteGuid, callback, asyncState);
        }

        /// <remarks/>
        public ClientNote EndGetClientNoteDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNote(base.Channel.EndGetClientNoteDetails(result));
        }

        /// <remarks/>
        public ClientNoteDetailsList GetAllClientNoteForClient(System.Guid clientGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNoteDetailsList(MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientNoteDetails(base.Channel.GetAllClientNoteForClient(clientGuid)));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetAllClientNoteForClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllClientNoteForClient(clientGuid, callback, asyncState);
        }

        /// <remarks/>
        public ClientNoteDetailsList EndGetAllClientNoteForClient(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNoteDetailsList(MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientNoteDetails(base.Channel.EndGetAllClientNoteForClient(result)));
        }

        /// <remarks/>
        public void DeleteClientNote(ClientNote clientNoteRequest) {
            base.Channel.DeleteClientNote(clientNoteRequest);
        }

        /// <remarks/>
        public System.IAsyncResult BeginDeleteClientNote(ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteClientNote(clientNoteRequest, callback, asyncState);
        }

        /// <remarks/>
        public void EndDeleteClientNote(System.IAsyncResult result) {
            base.Channel.EndDeleteClientNote(result);
        }

        /// <remarks/>
        public ClientNoteList ManageClientNotes(ClientNoteList clientNoteList) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNoteList(base.Channel.ManageClientNotes(clientNoteList));
        }

        /// <remarks/>
        public System.IAsyncResult BeginManageClientNotes(ClientNoteList clientNoteList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageClientNotes(clientNoteList, callback, asyncState);
        }

        /// <remarks/>
        public ClientNoteList EndManageClientNotes(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientNoteList(base.Channel.EndManageClientNotes(result));
        }

        /// <remarks/>
        public ClientContactNote CreateClientContactNote(ClientContactNote clientContactNoteRequest) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.CreateClientContactNote(clientContactNoteRequest));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCreateClientContactNote(ClientContactNote clientContactNoteRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateClientContactNote(clientContactNoteRequest, callback, asyncState);
        }

        /// <remarks/>
        public ClientContactNote EndCreateClientContactNote(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.EndCreateClientContactNote(result));
        }

        /// <remarks/>
        public ClientContactNote UpdateClientContactNote(ClientContactNote clientContactNote) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.UpdateClientContactNote(clientContactNote));
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateClientContactNote(ClientContactNote clientContactNote, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateClientContactNote(clientContactNote, callback, asyncState);
        }

        /// <remarks/>
        public ClientContactNote EndUpdateClientContactNote(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.EndUpdateClientContactNote(result));
        }

        /// <remarks/>
        public ClientContactNote GetClientContactNoteDetails(System.Guid clientContactNoteGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.GetClientContactNoteDetails(clientContactNoteGuid));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetClientContactNoteDetails(System.Guid clientContactNoteGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientContactNoteDetails(clientContactNoteGuid, callback, asyncState);
        }

        /// <remarks/>
        public ClientContactNote EndGetClientContactNoteDetails(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNote(base.Channel.EndGetClientContactNoteDetails(result));
        }

       /// <remarks/>
        public ClientContactNoteDetails GetAllCCNotesForClientContact(System.Guid clientContactGuid) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactNoteDetails(base.Channel.GetAllCCNotesForClientContact(clientContactGuid));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetAllCCNotesForClientContact(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllCCNotesForClientContact(clientContactGuid, callback, asyncState);
        }

        /// <remarks/>
        public ClientContactNoteDetails EndGetAllCCNotesForClientContact(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.LocalizeClientContactNoteDetails(base.Channel.EndGetAllCCNotesForClientContact(result));
        }

        /// <remarks/>
        public void DeleteClientContactNote(ClientContactNoteList clientContactNotes) {
            base.Channel.DeleteClientContactNote(clientContactNotes);
        }

        /// <remarks/>
        public System.IAsyncResult BeginDeleteClientContactNote(ClientContactNoteList clientContactNotes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteClientContactNote(clientContactNotes, callback, asyncState);
        }

        /// <remarks/>
        public void EndDeleteClientContactNote(System.IAsyncResult result) {
            base.Channel.EndDeleteClientContactNote(result);
        }

        /// <remarks/>
        public ClientContactNoteList ManageClientContactNotes(ClientContactNoteList clientContactNoteList) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNoteList(base.Channel.ManageClientContactNotes(clientContactNoteList));
        }

        /// <remarks/>
        public System.IAsyncResult BeginManageClientContactNotes(ClientContactNoteList clientContactNoteList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageClientContactNotes(clientContactNoteList, callback, asyncState);
        }

        /// <remarks/>
        public ClientContactNoteList EndManageClientContactNotes(System.IAsyncResult result) {
            return MELRILIX.Pfx.MDS.Service.Proxy.ClientLocalizationHelper.GetDateForClientContactNoteList(base.Channel.EndManageClientContactNotes(result));
        }
    }
}
