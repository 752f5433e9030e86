namespace MELRILIX.Pfx.MDS.Service.Notification {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService", ConfigurationName="MELRILIX.Pfx.MDS.Service.Notification.NotificationService")]
    public interface NotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="SendNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/SendNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/SendNotificationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/SendNotificationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool SendNotification(MELRILIX.Pfx.MDS.Service.Notification.EmailDetail emailDetail);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="SendNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/SendNotificationResponse")]
        System.IAsyncResult BeginSendNotification(MELRILIX.Pfx.MDS.Service.Notification.EmailDetail emailDetail, System.AsyncCallback callback, object asyncState);
        
        bool EndSendNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRecipientNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotifications();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllRecipientNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsResponse")]
        System.IAsyncResult BeginGetAllRecipientNotifications(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetAllRecipientNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetRecipientNotificationDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetRecipientNotificationDetailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetRecipientNotificationDetailsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetRecipientNotificationDetailsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetRecipientNotificationDetails(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetRecipientNotificationDetails", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetRecipientNotificationDetailsResponse")]
        System.IAsyncResult BeginGetRecipientNotificationDetails(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetRecipientNotificationDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetStaffNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetStaffNotificationDeliveryMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetStaffNotificationDeliveryMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetStaffNotificationDeliveryMethodValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod GetStaffNotificationDeliveryMethod(System.Guid staffGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetStaffNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetStaffNotificationDeliveryMethodResponse")]
        System.IAsyncResult BeginGetStaffNotificationDeliveryMethod(System.Guid staffGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod EndGetStaffNotificationDeliveryMethod(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationSenderStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationSenderStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationSenderStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationSenderStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationSenderStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationSenderStatusResponse")]
        System.IAsyncResult BeginGetAllNotificationSenderStatus(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationSenderStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationPriorities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationPrioritiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationPrioritiesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationPriorities();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationPriorities", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationPrioritiesResponse")]
        System.IAsyncResult BeginGetAllNotificationPriorities(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationPriorities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationDeliveryMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationDeliveryMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationDeliveryMethod();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationDeliveryMethodResponse")]
        System.IAsyncResult BeginGetAllNotificationDeliveryMethod(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationDeliveryMethod(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationStatusSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationStatus();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationStatus", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationStatusResponse")]
        System.IAsyncResult BeginGetAllNotificationStatus(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="DeleteRecipientNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/DeleteRecipientNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/DeleteRecipientNotificationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/DeleteRecipientNotificationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool DeleteRecipientNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="DeleteRecipientNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/DeleteRecipientNotificationResponse")]
        System.IAsyncResult BeginDeleteRecipientNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, System.AsyncCallback callback, object asyncState);
        
        bool EndDeleteRecipientNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ManageStaffNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ManageStaffNotificationDeliveryMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ManageStaffNotificationDeliveryMethodValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ManageStaffNotificationDeliveryMethodSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod ManageStaffNotificationDeliveryMethod(MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod notificationDeliveryMethod);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ManageStaffNotificationDeliveryMethod", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ManageStaffNotificationDeliveryMethodResponse")]
        System.IAsyncResult BeginManageStaffNotificationDeliveryMethod(MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod notificationDeliveryMethod, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod EndManageStaffNotificationDeliveryMethod(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="UpdateRecipientNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/UpdateRecipientNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/UpdateRecipientNotificationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/UpdateRecipientNotificationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList UpdateRecipientNotification(MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList baseNotificationList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="UpdateRecipientNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/UpdateRecipientNotificationResponse")]
        System.IAsyncResult BeginUpdateRecipientNotification(MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList baseNotificationList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndUpdateRecipientNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationReasonsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationReasonsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationReasons();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationReasons", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationReasonsResponse")]
        System.IAsyncResult BeginGetAllNotificationReasons(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationReasons(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllMessageTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllMessageTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllMessageTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllMessageTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllMessageTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllMessageTypesResponse")]
        System.IAsyncResult BeginGetAllMessageTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllMessageTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="TransferNotificationToEmail", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/TransferNotificationToEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/TransferNotificationToEmailValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/TransferNotificationToEmailSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool TransferNotificationToEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="TransferNotificationToEmail", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/TransferNotificationToEmailResponse")]
        System.IAsyncResult BeginTransferNotificationToEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, System.AsyncCallback callback, object asyncState);
        
        bool EndTransferNotificationToEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllTransferGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllTransferGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllTransferGroupsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllTransferGroupsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllTransferGroups();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllTransferGroups", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllTransferGroupsResponse")]
        System.IAsyncResult BeginGetAllTransferGroups(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllTransferGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessRegisterASender", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessRegisterASenderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessRegisterASenderValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessRegisterASenderSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        bool ProcessRegisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessRegisterASender", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessRegisterASenderResponse")]
        System.IAsyncResult BeginProcessRegisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, System.AsyncCallback callback, object asyncState);
        
        bool EndProcessRegisterASender(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessUnregisterASender", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessUnregisterASenderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessUnregisterASenderSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessUnregisterASenderValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool ProcessUnregisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessUnregisterASender", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessUnregisterASenderResponse")]
        System.IAsyncResult BeginProcessUnregisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, System.AsyncCallback callback, object asyncState);
        
        bool EndProcessUnregisterASender(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        bool ProcessNotification([System.ServiceModel.MessageParameterAttribute(Name="processNotification")] MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification1);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessNotification", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationResponse")]
        System.IAsyncResult BeginProcessNotification(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, System.AsyncCallback callback, object asyncState);
        
        bool EndProcessNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationFrequencies", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationFrequenciesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationFrequenciesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationFrequenciesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationFrequencies();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationFrequencies", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationFrequenciesResponse")]
        System.IAsyncResult BeginGetAllNotificationFrequencies(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationFrequencies(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationRecipientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationRecipientTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationRecipientTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationRecipientTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationRecipientTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationRecipientTypesResponse")]
        System.IAsyncResult BeginGetAllNotificationRecipientTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationRecipientTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllFrequencyOptionTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllFrequencyOptionTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllFrequencyOptionTypesValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllFrequencyOptionTypesSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllFrequencyOptionTypes();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllFrequencyOptionTypes", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllFrequencyOptionTypesResponse")]
        System.IAsyncResult BeginGetAllFrequencyOptionTypes(System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllFrequencyOptionTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllNotificationConditions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationConditionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationConditionsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationConditionsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Notification.NotificationConditionList GetAllNotificationConditions(System.Guid workProductGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllNotificationConditions", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllNotificationConditionsResponse")]
        System.IAsyncResult BeginGetAllNotificationConditions(System.Guid workProductGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.NotificationConditionList EndGetAllNotificationConditions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ConfigureNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ConfigureNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ConfigureNotificationsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ConfigureNotificationsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList ConfigureNotifications(MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList notificationList);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ConfigureNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ConfigureNotificationsResponse")]
        System.IAsyncResult BeginConfigureNotifications(MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList notificationList, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList EndConfigureNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllConfiguredNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllConfiguredNotificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllConfiguredNotificationsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllConfiguredNotificationsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList GetAllConfiguredNotifications(System.Guid workProductGuid);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllConfiguredNotifications", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllConfiguredNotificationsResponse")]
        System.IAsyncResult BeginGetAllConfiguredNotifications(System.Guid workProductGuid, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList EndGetAllConfiguredNotifications(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessNotificationForCDSEvents", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void ProcessNotificationForCDSEvents(string conditionCd, string criteriaName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessNotificationForCDSEvents", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsResponse")]
        System.IAsyncResult BeginProcessNotificationForCDSEvents(string conditionCd, string criteriaName, System.AsyncCallback callback, object asyncState);
        
        void EndProcessNotificationForCDSEvents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="ProcessNotificationForCDSEventsWithGeneratorInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsWithGeneratorInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsWithGeneratorInfoSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsWithGeneratorInfoValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        void ProcessNotificationForCDSEventsWithGeneratorInfo(string conditionCd, string criteriaName, MELRILIX.Pfx.MDS.Service.Notification.NotificationGenerator notificationGenerator);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="ProcessNotificationForCDSEventsWithGeneratorInfo", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/ProcessNotificationForCDSEventsWithGeneratorInfoResponse")]
        System.IAsyncResult BeginProcessNotificationForCDSEventsWithGeneratorInfo(string conditionCd, string criteriaName, MELRILIX.Pfx.MDS.Service.Notification.NotificationGenerator notificationGenerator, System.AsyncCallback callback, object asyncState);
        
        void EndProcessNotificationForCDSEventsWithGeneratorInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRecipientNotificationsWithPagingAndSearch", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingAndSearchResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingAndSearchValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingAndSearchSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllRecipientNotificationsWithPagingAndSearch", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingAndSearchResponse")]
        System.IAsyncResult BeginGetAllRecipientNotificationsWithPagingAndSearch(MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRecipientNotificationsWithDBTimeStamp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithDBTimeStampResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithDBTimeStampValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithDBTimeStampSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.NotificationList GetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllRecipientNotificationsWithDBTimeStamp", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithDBTimeStampResponse")]
        System.IAsyncResult BeginGetAllRecipientNotificationsWithDBTimeStamp(MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.NotificationList EndGetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAllRecipientNotificationsWithPaging", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFault), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingValidationFaultFault", Name="ValidationFault", Namespace="http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation")]
        [System.ServiceModel.FaultContractAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract), Action="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingSystemFaultContractFault", Name="SystemFaultContract", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/SystemFault")]
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, System.DateTime receivedDtTm);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetAllRecipientNotificationsWithPaging", ReplyAction="http://services.melrilix.com/ProSystemfx/MDS/2008/07/28/NotificationService/NotificationS" +
            "ervice/GetAllRecipientNotificationsWithPagingResponse")]
        System.IAsyncResult BeginGetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, System.DateTime receivedDtTm, System.AsyncCallback callback, object asyncState);
        
        MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetAllRecipientNotificationsWithPaging(System.IAsyncResult result);
    }
}
