namespace MELRILIX.Pfx.MDS.Service.ClientNote
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService", ConfigurationName="MELRILIX.Pfx.MDS.Service.ClientNote.ClientNoteService")]
    public interface ClientNoteService
    {
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Crea" +
            "teClientNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/CreateClientNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/CreateClientNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientNote CreateClientNote(ClientNote clientNote);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Crea" +
            "teClientNoteResponse")]
        System.IAsyncResult BeginCreateClientNote(ClientNote clientNote, System.AsyncCallback callback, object asyncState);
        
        ClientNote EndCreateClientNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Upda" +
            "teClientNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/UpdateClientNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/UpdateClientNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientNote UpdateClientNote(ClientNote clientNoteRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Upda" +
            "teClientNoteResponse")]
        System.IAsyncResult BeginUpdateClientNote(ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState);
        
        ClientNote EndUpdateClientNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetC" +
            "lientNoteDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetClientNoteDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetClientNoteDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientNote GetClientNoteDetails(System.Guid clientNoteGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetC" +
            "lientNoteDetailsResponse")]
        System.IAsyncResult BeginGetClientNoteDetails(System.Guid clientNoteGuid, System.AsyncCallback callback, object asyncState);
        
        ClientNote EndGetClientNoteDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllClientNoteForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetAllC" +
            "lientNoteForClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetAllClientNoteForClientValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetAllClientNoteForClientSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientNoteDetailsList GetAllClientNoteForClient(System.Guid clientGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllClientNoteForClient", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetAllC" +
            "lientNoteForClientResponse")]
        System.IAsyncResult BeginGetAllClientNoteForClient(System.Guid clientGuid, System.AsyncCallback callback, object asyncState);
        
        ClientNoteDetailsList EndGetAllClientNoteForClient(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Dele" +
            "teClientNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/DeleteClientNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/DeleteClientNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        void DeleteClientNote(ClientNote clientNoteRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteClientNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Dele" +
            "teClientNoteResponse")]
        System.IAsyncResult BeginDeleteClientNote(ClientNote clientNoteRequest, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteClientNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Mana" +
            "geClientNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/ManageClientNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/ManageClientNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientNoteList ManageClientNotes(ClientNoteList clientNoteList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Mana" +
            "geClientNotesResponse")]
        System.IAsyncResult BeginManageClientNotes(ClientNoteList clientNoteList, System.AsyncCallback callback, object asyncState);
        
        ClientNoteList EndManageClientNotes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="CreateClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Crea" +
            "teClientContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/CreateClientContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/CreateClientContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactNote CreateClientContactNote(ClientContactNote clientContactNoteRequest);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="CreateClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Crea" +
            "teClientContactNoteResponse")]
        System.IAsyncResult BeginCreateClientContactNote(ClientContactNote clientContactNoteRequest, System.AsyncCallback callback, object asyncState);
        
        ClientContactNote EndCreateClientContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Upda" +
            "teClientContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/UpdateClientContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/UpdateClientContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactNote UpdateClientContactNote(ClientContactNote clientContactNote);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Upda" +
            "teClientContactNoteResponse")]
        System.IAsyncResult BeginUpdateClientContactNote(ClientContactNote clientContactNote, System.AsyncCallback callback, object asyncState);
        
        ClientContactNote EndUpdateClientContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetClientContactNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetC" +
            "lientContactNoteDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetClientContactNoteDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetClientContactNoteDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        ClientContactNote GetClientContactNoteDetails(System.Guid clientContactNoteGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetClientContactNoteDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetC" +
            "lientContactNoteDetailsResponse")]
        System.IAsyncResult BeginGetClientContactNoteDetails(System.Guid clientContactNoteGuid, System.AsyncCallback callback, object asyncState);
        
        ClientContactNote EndGetClientContactNoteDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllCCNotesForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetAllC" +
            "CNotesForClientContactResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetAllCCNotesForClientContactSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/GetAllCCNotesForClientContactValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        ClientContactNoteDetails GetAllCCNotesForClientContact(System.Guid clientContactGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllCCNotesForClientContact", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/GetAllC" +
            "CNotesForClientContactResponse")]
        System.IAsyncResult BeginGetAllCCNotesForClientContact(System.Guid clientContactGuid, System.AsyncCallback callback, object asyncState);
        
        ClientContactNoteDetails EndGetAllCCNotesForClientContact(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Dele" +
            "teClientContactNoteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/DeleteClientContactNoteSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/DeleteClientContactNoteValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void DeleteClientContactNote(ClientContactNoteList clientContactNotes);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteClientContactNote", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Dele" +
            "teClientContactNoteResponse")]
        System.IAsyncResult BeginDeleteClientContactNote(ClientContactNoteList clientContactNotes, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteClientContactNote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageClientContactNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Mana" +
            "geClientContactNotesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/ManageClientContactNotesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteServi" +
            "ce/ManageClientContactNotesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.TransactionFlowAttribute(System.ServiceModel.TransactionFlowOption.Allowed)]
        ClientContactNoteList ManageClientContactNotes(ClientContactNoteList clientContactNoteList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageClientContactNotes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/01/09/ClientNoteService/ClientNoteService/Mana" +
            "geClientContactNotesResponse")]
        System.IAsyncResult BeginManageClientContactNotes(ClientContactNoteList clientContactNoteList, System.AsyncCallback callback, object asyncState);
        
        ClientContactNoteList EndManageClientContactNotes(System.IAsyncResult result);
    }
}
