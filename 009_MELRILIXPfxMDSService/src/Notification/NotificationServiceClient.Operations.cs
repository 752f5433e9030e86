using LuEntityList = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList;
using guidList = MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList;
using MELRILIX.Pfx.MDS.DataContracts.Common.Contracts;
using MELRILIX.Pfx.MDS.Impl.Application;
using MELRILIX.Pfx.MDS.ResourceWrapper;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MELRILIX.Pfx.MDS.Service.Notification
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class NotificationServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.Notification.NotificationService>, MELRILIX.Pfx.MDS.Service.Notification.NotificationService
    {

        private BeginOperationDelegate onBeginSendNotificationDelegate;

        private EndOperationDelegate onEndSendNotificationDelegate;

        private System.Threading.SendOrPostCallback onSendNotificationCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllRecipientNotificationsDelegate;

        private EndOperationDelegate onEndGetAllRecipientNotificationsDelegate;

        private System.Threading.SendOrPostCallback onGetAllRecipientNotificationsCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllRecipientNotificationsWithPagingDelegate;

        private EndOperationDelegate onEndGetAllRecipientNotificationsWithPagingDelegate;

        private System.Threading.SendOrPostCallback onGetAllRecipientNotificationsWithPagingCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllRecipientNotificationsWithPagingAndSearchDelegate;

        private EndOperationDelegate onEndGetAllRecipientNotificationsWithPagingAndSearchDelegate;

        private System.Threading.SendOrPostCallback onGetAllRecipientNotificationsWithPagingAndSearchCompletedDelegate;

        private BeginOperationDelegate onBeginGetRecipientNotificationDetailsDelegate;

        private EndOperationDelegate onEndGetRecipientNotificationDetailsDelegate;

        private System.Threading.SendOrPostCallback onGetRecipientNotificationDetailsCompletedDelegate;

        private BeginOperationDelegate onBeginGetStaffNotificationDeliveryMethodDelegate;

        private EndOperationDelegate onEndGetStaffNotificationDeliveryMethodDelegate;

        private System.Threading.SendOrPostCallback onGetStaffNotificationDeliveryMethodCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllNotificationSenderStatusDelegate;

        private EndOperationDelegate onEndGetAllNotificationSenderStatusDelegate;

        private System.Threading.SendOrPostCallback onGetAllNotificationSenderStatusCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllNotificationPrioritiesDelegate;

        private EndOperationDelegate onEndGetAllNotificationPrioritiesDelegate;

        private System.Threading.SendOrPostCallback onGetAllNotificationPrioritiesCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllNotificationDeliveryMethodDelegate;

        private EndOperationDelegate onEndGetAllNotificationDeliveryMethodDelegate;

        private System.Threading.SendOrPostCallback onGetAllNotificationDeliveryMethodCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllNotificationStatusDelegate;

        private EndOperationDelegate onEndGetAllNotificationStatusDelegate;

        private System.Threading.SendOrPostCallback onGetAllNotificationStatusCompletedDelegate;

        private BeginOperationDelegate onBeginDeleteRecipientNotificationDelegate;

        private EndOperationDelegate onEndDeleteRecipientNotificationDelegate;

        private System.Threading.SendOrPostCallback onDeleteRecipientNotificationCompletedDelegate;

        private BeginOperationDelegate onBeginManageStaffNotificationDeliveryMethodDelegate;

        private EndOperationDelegate onEndManageStaffNotificationDeliveryMethodDelegate;

        private System.Threading.SendOrPostCallback onManageStaffNotificationDeliveryMethodCompletedDelegate;

        private BeginOperationDelegate onBeginUpdateRecipientNotificationDelegate;

        private EndOperationDelegate onEndUpdateRecipientNotificationDelegate;

        private System.Threading.SendOrPostCallback onUpdateRecipientNotificationCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllNotificationReasonsDelegate;

        private EndOperationDelegate onEndGetAllNotificationReasonsDelegate;

        private System.Threading.SendOrPostCallback onGetAllNotificationReasonsCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllMessageTypesDelegate;

        private EndOperationDelegate onEndGetAllMessageTypesDelegate;

        private System.Threading.SendOrPostCallback onGetAllMessageTypesCompletedDelegate;

        private BeginOperationDelegate onBeginTransferNotificationToEmailDelegate;

        private EndOperationDelegate onEndTransferNotificationToEmailDelegate;

        private System.Threading.SendOrPostCallback onTransferNotificationToEmailCompletedDelegate;

        private BeginOperationDelegate onBeginGetAllTransferGroupsDelegate;

        private EndOperationDelegate onEndGetAllTransferGroupsDelegate;

        private System.Threading.SendOrPostCallback onGetAllTransferGroupsCompletedDelegate;

        private BeginOperationDelegate onBeginProcessRegisterASenderDelegate;

        private EndOperationDelegate onEndProcessRegisterASenderDelegate;

        private System.Threading.SendOrPostCallback onProcessRegisterASenderCompletedDelegate;

        private BeginOperationDelegate onBeginProcessUnregisterASenderDelegate;

        private EndOperationDelegate onEndProcessUnregisterASenderDelegate;

        private System.Threading.SendOrPostCallback onProcessUnregisterASenderCompletedDelegate;

        private BeginOperationDelegate onBeginProcessNotificationDelegate;

        private EndOperationDelegate onEndProcessNotificationDelegate;

        private System.Threading.SendOrPostCallback onProcessNotificationCompletedDelegate;

        public NotificationServiceClient()
        {
        }

        public NotificationServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public NotificationServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public NotificationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public NotificationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public event System.EventHandler<SendNotificationCompletedEventArgs> SendNotificationCompleted;

        public event System.EventHandler<GetAllRecipientNotificationsCompletedEventArgs> GetAllRecipientNotificationsCompleted;

        public event System.EventHandler<GetAllRecipientNotificationsWithPagingCompletedEventArgs> GetAllRecipientNotificationsWithPagingCompleted;

        public event System.EventHandler<GetAllRecipientNotificationsWithPagingAndSearchCompletedEventArgs> GetAllRecipientNotificationsWithPagingAndSearchCompleted;

        public event System.EventHandler<GetRecipientNotificationDetailsCompletedEventArgs> GetRecipientNotificationDetailsCompleted;

        public event System.EventHandler<GetStaffNotificationDeliveryMethodCompletedEventArgs> GetStaffNotificationDeliveryMethodCompleted;

        public event System.EventHandler<GetAllNotificationSenderStatusCompletedEventArgs> GetAllNotificationSenderStatusCompleted;

        public event System.EventHandler<GetAllNotificationPrioritiesCompletedEventArgs> GetAllNotificationPrioritiesCompleted;

        public event System.EventHandler<GetAllNotificationDeliveryMethodCompletedEventArgs> GetAllNotificationDeliveryMethodCompleted;

        public event System.EventHandler<GetAllNotificationStatusCompletedEventArgs> GetAllNotificationStatusCompleted;

        public event System.EventHandler<DeleteRecipientNotificationCompletedEventArgs> DeleteRecipientNotificationCompleted;

        public event System.EventHandler<ManageStaffNotificationDeliveryMethodCompletedEventArgs> ManageStaffNotificationDeliveryMethodCompleted;

        public event System.EventHandler<UpdateRecipientNotificationCompletedEventArgs> UpdateRecipientNotificationCompleted;

        public event System.EventHandler<GetAllNotificationReasonsCompletedEventArgs> GetAllNotificationReasonsCompleted;

        public event System.EventHandler<GetAllMessageTypesCompletedEventArgs> GetAllMessageTypesCompleted;

        public event System.EventHandler<TransferNotificationToEmailCompletedEventArgs> TransferNotificationToEmailCompleted;

        public event System.EventHandler<GetAllTransferGroupsCompletedEventArgs> GetAllTransferGroupsCompleted;

        public event System.EventHandler<ProcessRegisterASenderCompletedEventArgs> ProcessRegisterASenderCompleted;

        public event System.EventHandler<ProcessUnregisterASenderCompletedEventArgs> ProcessUnregisterASenderCompleted;

        public event System.EventHandler<ProcessNotificationCompletedEventArgs> ProcessNotificationCompleted;

        public bool SendNotification(EmailDetail emailDetail)
        {
            return base.Channel.SendNotification(emailDetail);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSendNotification(EmailDetail emailDetail, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSendNotification(emailDetail, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndSendNotification(System.IAsyncResult result)
        {
            return base.Channel.EndSendNotification(result);
        }

        private System.IAsyncResult OnBeginSendNotification(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            EmailDetail emailDetail = ((EmailDetail)(inValues[0]));
            return this.BeginSendNotification(emailDetail, callback, asyncState);
        }

        private object[] OnEndSendNotification(System.IAsyncResult result)
        {
            bool retVal = this.EndSendNotification(result);
            return new object[] {retVal};
        }

        private void OnSendNotificationCompleted(object state)
        {
            if ((this.SendNotificationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendNotificationCompleted(this, new SendNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SendNotificationAsync(EmailDetail emailDetail)
        {
            this.SendNotificationAsync(emailDetail, null);
        }

        public void SendNotificationAsync(EmailDetail emailDetail, object userState)
        {
            if ((this.onBeginSendNotificationDelegate == null))
            {
                this.onBeginSendNotificationDelegate = new BeginOperationDelegate(this.OnBeginSendNotification);
            }
            if ((this.onEndSendNotificationDelegate == null))
            {
                this.onEndSendNotificationDelegate = new EndOperationDelegate(this.OnEndSendNotification);
            }
            if ((this.onSendNotificationCompletedDelegate == null))
            {
                this.onSendNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginSendNotificationDelegate, new object[] {
                        emailDetail}, this.onEndSendNotificationDelegate, this.onSendNotificationCompletedDelegate, userState);
        }

        public BaseNotificationList GetAllRecipientNotifications()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(base.Channel.GetAllRecipientNotifications());
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllRecipientNotifications(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllRecipientNotifications(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BaseNotificationList EndGetAllRecipientNotifications(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(base.Channel.EndGetAllRecipientNotifications(result));
        }

        private System.IAsyncResult OnBeginGetAllRecipientNotifications(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllRecipientNotifications(callback, asyncState);
        }

        private object[] OnEndGetAllRecipientNotifications(System.IAsyncResult result)
        {
            BaseNotificationList retVal = this.EndGetAllRecipientNotifications(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllRecipientNotificationsCompleted(object state)
        {
            if ((this.GetAllRecipientNotificationsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllRecipientNotificationsCompleted(this, new GetAllRecipientNotificationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllRecipientNotificationsAsync()
        {
            this.GetAllRecipientNotificationsAsync(null);
        }

        public void GetAllRecipientNotificationsAsync(object userState)
        {
            if ((this.onBeginGetAllRecipientNotificationsDelegate == null))
            {
                this.onBeginGetAllRecipientNotificationsDelegate = new BeginOperationDelegate(this.OnBeginGetAllRecipientNotifications);
            }
            if ((this.onEndGetAllRecipientNotificationsDelegate == null))
            {
                this.onEndGetAllRecipientNotificationsDelegate = new EndOperationDelegate(this.OnEndGetAllRecipientNotifications);
            }
            if ((this.onGetAllRecipientNotificationsCompletedDelegate == null))
            {
                this.onGetAllRecipientNotificationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllRecipientNotificationsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllRecipientNotificationsDelegate, null, this.onEndGetAllRecipientNotificationsDelegate, this.onGetAllRecipientNotificationsCompletedDelegate, userState);
        }

        public BaseNotificationList GetRecipientNotificationDetails(guidList notificationGuidList)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(base.Channel.GetRecipientNotificationDetails(notificationGuidList));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRecipientNotificationDetails(guidList notificationGuidList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetRecipientNotificationDetails(notificationGuidList, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BaseNotificationList EndGetRecipientNotificationDetails(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(base.Channel.EndGetRecipientNotificationDetails(result));
        }

        private System.IAsyncResult OnBeginGetRecipientNotificationDetails(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList = ((MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList)(inValues[0]));
            return this.BeginGetRecipientNotificationDetails(notificationGuidList, callback, asyncState);
        }

        private object[] OnEndGetRecipientNotificationDetails(System.IAsyncResult result)
        {
            BaseNotificationList retVal = this.EndGetRecipientNotificationDetails(result);
            return new object[] {
                        retVal};
        }

        private void OnGetRecipientNotificationDetailsCompleted(object state)
        {
            if ((this.GetRecipientNotificationDetailsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRecipientNotificationDetailsCompleted(this, new GetRecipientNotificationDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetRecipientNotificationDetailsAsync(guidList notificationGuidList)
        {
            this.GetRecipientNotificationDetailsAsync(notificationGuidList, null);
        }

        public void GetRecipientNotificationDetailsAsync(guidList notificationGuidList, object userState)
        {
            if ((this.onBeginGetRecipientNotificationDetailsDelegate == null))
            {
                this.onBeginGetRecipientNotificationDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetRecipientNotificationDetails);
            }
            if ((this.onEndGetRecipientNotificationDetailsDelegate == null))
            {
                this.onEndGetRecipientNotificationDetailsDelegate = new EndOperationDelegate(this.OnEndGetRecipientNotificationDetails);
            }
            if ((this.onGetRecipientNotificationDetailsCompletedDelegate == null))
            {
                this.onGetRecipientNotificationDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRecipientNotificationDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRecipientNotificationDetailsDelegate, new object[] {
                        notificationGuidList}, this.onEndGetRecipientNotificationDetailsDelegate, this.onGetRecipientNotificationDetailsCompletedDelegate, userState);
        }

        public NotificationDeliveryMethod GetStaffNotificationDeliveryMethod(System.Guid staffGuid)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(base.Channel.GetStaffNotificationDeliveryMethod(staffGuid));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetStaffNotificationDeliveryMethod(System.Guid staffGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetStaffNotificationDeliveryMethod(staffGuid, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NotificationDeliveryMethod EndGetStaffNotificationDeliveryMethod(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(base.Channel.EndGetStaffNotificationDeliveryMethod(result));
        }

        private System.IAsyncResult OnBeginGetStaffNotificationDeliveryMethod(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.Guid staffGuid = ((System.Guid)(inValues[0]));
            return this.BeginGetStaffNotificationDeliveryMethod(staffGuid, callback, asyncState);
        }

        private object[] OnEndGetStaffNotificationDeliveryMethod(System.IAsyncResult result)
        {
            NotificationDeliveryMethod retVal = this.EndGetStaffNotificationDeliveryMethod(result);
            return new object[] {
                        retVal};
        }

        private void OnGetStaffNotificationDeliveryMethodCompleted(object state)
        {
            if ((this.GetStaffNotificationDeliveryMethodCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetStaffNotificationDeliveryMethodCompleted(this, new GetStaffNotificationDeliveryMethodCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetStaffNotificationDeliveryMethodAsync(System.Guid staffGuid)
        {
            this.GetStaffNotificationDeliveryMethodAsync(staffGuid, null);
        }

        public void GetStaffNotificationDeliveryMethodAsync(System.Guid staffGuid, object userState)
        {
            if ((this.onBeginGetStaffNotificationDeliveryMethodDelegate == null))
            {
                this.onBeginGetStaffNotificationDeliveryMethodDelegate = new BeginOperationDelegate(this.OnBeginGetStaffNotificationDeliveryMethod);
            }
            if ((this.onEndGetStaffNotificationDeliveryMethodDelegate == null))
            {
                this.onEndGetStaffNotificationDeliveryMethodDelegate = new EndOperationDelegate(this.OnEndGetStaffNotificationDeliveryMethod);
            }
            if ((this.onGetStaffNotificationDeliveryMethodCompletedDelegate == null))
            {
                this.onGetStaffNotificationDeliveryMethodCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetStaffNotificationDeliveryMethodCompleted);
            }
            base.InvokeAsync(this.onBeginGetStaffNotificationDeliveryMethodDelegate, new object[] {
                        staffGuid}, this.onEndGetStaffNotificationDeliveryMethodDelegate, this.onGetStaffNotificationDeliveryMethodCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationSenderStatus()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationSenderStatus);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllNotificationSenderStatus(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationSenderStatus(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllNotificationSenderStatus(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationSenderStatus);
        }

        private System.IAsyncResult OnBeginGetAllNotificationSenderStatus(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllNotificationSenderStatus(callback, asyncState);
        }

        private object[] OnEndGetAllNotificationSenderStatus(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllNotificationSenderStatus(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllNotificationSenderStatusCompleted(object state)
        {
            if ((this.GetAllNotificationSenderStatusCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllNotificationSenderStatusCompleted(this, new GetAllNotificationSenderStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllNotificationSenderStatusAsync()
        {
            this.GetAllNotificationSenderStatusAsync(null);
        }

        public void GetAllNotificationSenderStatusAsync(object userState)
        {
            if ((this.onBeginGetAllNotificationSenderStatusDelegate == null))
            {
                this.onBeginGetAllNotificationSenderStatusDelegate = new BeginOperationDelegate(this.OnBeginGetAllNotificationSenderStatus);
            }
            if ((this.onEndGetAllNotificationSenderStatusDelegate == null))
            {
                this.onEndGetAllNotificationSenderStatusDelegate = new EndOperationDelegate(this.OnEndGetAllNotificationSenderStatus);
            }
            if ((this.onGetAllNotificationSenderStatusCompletedDelegate == null))
            {
                this.onGetAllNotificationSenderStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllNotificationSenderStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllNotificationSenderStatusDelegate, null, this.onEndGetAllNotificationSenderStatusDelegate, this.onGetAllNotificationSenderStatusCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationPriorities()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationPriority);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllNotificationPriorities(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationPriorities(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllNotificationPriorities(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationPriority);
        }

        private System.IAsyncResult OnBeginGetAllNotificationPriorities(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllNotificationPriorities(callback, asyncState);
        }

        private object[] OnEndGetAllNotificationPriorities(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllNotificationPriorities(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllNotificationPrioritiesCompleted(object state)
        {
            if ((this.GetAllNotificationPrioritiesCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllNotificationPrioritiesCompleted(this, new GetAllNotificationPrioritiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllNotificationPrioritiesAsync()
        {
            this.GetAllNotificationPrioritiesAsync(null);
        }

        public void GetAllNotificationPrioritiesAsync(object userState)
        {
            if ((this.onBeginGetAllNotificationPrioritiesDelegate == null))
            {
                this.onBeginGetAllNotificationPrioritiesDelegate = new BeginOperationDelegate(this.OnBeginGetAllNotificationPriorities);
            }
            if ((this.onEndGetAllNotificationPrioritiesDelegate == null))
            {
                this.onEndGetAllNotificationPrioritiesDelegate = new EndOperationDelegate(this.OnEndGetAllNotificationPriorities);
            }
            if ((this.onGetAllNotificationPrioritiesCompletedDelegate == null))
            {
                this.onGetAllNotificationPrioritiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllNotificationPrioritiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllNotificationPrioritiesDelegate, null, this.onEndGetAllNotificationPrioritiesDelegate, this.onGetAllNotificationPrioritiesCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationDeliveryMethod()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationsDeliveryMethod);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllNotificationDeliveryMethod(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationDeliveryMethod(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllNotificationDeliveryMethod(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationsDeliveryMethod);
        }

        private System.IAsyncResult OnBeginGetAllNotificationDeliveryMethod(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllNotificationDeliveryMethod(callback, asyncState);
        }

        private object[] OnEndGetAllNotificationDeliveryMethod(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllNotificationDeliveryMethod(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllNotificationDeliveryMethodCompleted(object state)
        {
            if ((this.GetAllNotificationDeliveryMethodCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllNotificationDeliveryMethodCompleted(this, new GetAllNotificationDeliveryMethodCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllNotificationDeliveryMethodAsync()
        {
            this.GetAllNotificationDeliveryMethodAsync(null);
        }

        public void GetAllNotificationDeliveryMethodAsync(object userState)
        {
            if ((this.onBeginGetAllNotificationDeliveryMethodDelegate == null))
            {
                this.onBeginGetAllNotificationDeliveryMethodDelegate = new BeginOperationDelegate(this.OnBeginGetAllNotificationDeliveryMethod);
            }
            if ((this.onEndGetAllNotificationDeliveryMethodDelegate == null))
            {
                this.onEndGetAllNotificationDeliveryMethodDelegate = new EndOperationDelegate(this.OnEndGetAllNotificationDeliveryMethod);
            }
            if ((this.onGetAllNotificationDeliveryMethodCompletedDelegate == null))
            {
                this.onGetAllNotificationDeliveryMethodCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllNotificationDeliveryMethodCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllNotificationDeliveryMethodDelegate, null, this.onEndGetAllNotificationDeliveryMethodDelegate, this.onGetAllNotificationDeliveryMethodCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationStatus()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationStatus);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllNotificationStatus(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationStatus(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllNotificationStatus(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationStatus);
        }

        private System.IAsyncResult OnBeginGetAllNotificationStatus(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllNotificationStatus(callback, asyncState);
        }

        private object[] OnEndGetAllNotificationStatus(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllNotificationStatus(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllNotificationStatusCompleted(object state)
        {
            if ((this.GetAllNotificationStatusCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllNotificationStatusCompleted(this, new GetAllNotificationStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllNotificationStatusAsync()
        {
            this.GetAllNotificationStatusAsync(null);
        }

        public void GetAllNotificationStatusAsync(object userState)
        {
            if ((this.onBeginGetAllNotificationStatusDelegate == null))
            {
                this.onBeginGetAllNotificationStatusDelegate = new BeginOperationDelegate(this.OnBeginGetAllNotificationStatus);
            }
            if ((this.onEndGetAllNotificationStatusDelegate == null))
            {
                this.onEndGetAllNotificationStatusDelegate = new EndOperationDelegate(this.OnEndGetAllNotificationStatus);
            }
            if ((this.onGetAllNotificationStatusCompletedDelegate == null))
            {
                this.onGetAllNotificationStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllNotificationStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllNotificationStatusDelegate, null, this.onEndGetAllNotificationStatusDelegate, this.onGetAllNotificationStatusCompletedDelegate, userState);
        }

        public bool DeleteRecipientNotification(guidList notificationGuidList)
        {
            return base.Channel.DeleteRecipientNotification(notificationGuidList);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteRecipientNotification(guidList notificationGuidList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteRecipientNotification(notificationGuidList, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndDeleteRecipientNotification(System.IAsyncResult result)
        {
            return base.Channel.EndDeleteRecipientNotification(result);
        }

        private System.IAsyncResult OnBeginDeleteRecipientNotification(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList = ((MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList)(inValues[0]));
            return this.BeginDeleteRecipientNotification(notificationGuidList, callback, asyncState);
        }

        private object[] OnEndDeleteRecipientNotification(System.IAsyncResult result)
        {
            bool retVal = this.EndDeleteRecipientNotification(result);
            return new object[] {
                        retVal};
        }

        private void OnDeleteRecipientNotificationCompleted(object state)
        {
            if ((this.DeleteRecipientNotificationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteRecipientNotificationCompleted(this, new DeleteRecipientNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void DeleteRecipientNotificationAsync(guidList notificationGuidList)
        {
            this.DeleteRecipientNotificationAsync(notificationGuidList, null);
        }

        public void DeleteRecipientNotificationAsync(guidList notificationGuidList, object userState)
        {
            if ((this.onBeginDeleteRecipientNotificationDelegate == null))
            {
                this.onBeginDeleteRecipientNotificationDelegate = new BeginOperationDelegate(this.OnBeginDeleteRecipientNotification);
            }
            if ((this.onEndDeleteRecipientNotificationDelegate == null))
            {
                this.onEndDeleteRecipientNotificationDelegate = new EndOperationDelegate(this.OnEndDeleteRecipientNotification);
            }
            if ((this.onDeleteRecipientNotificationCompletedDelegate == null))
            {
                this.onDeleteRecipientNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteRecipientNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteRecipientNotificationDelegate, new object[] {
                        notificationGuidList}, this.onEndDeleteRecipientNotificationDelegate, this.onDeleteRecipientNotificationCompletedDelegate, userState);
        }

        public NotificationDeliveryMethod ManageStaffNotificationDeliveryMethod(NotificationDeliveryMethod notificationDeliveryMethod)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(base.Channel.ManageStaffNotificationDeliveryMethod(notificationDeliveryMethod));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginManageStaffNotificationDeliveryMethod(NotificationDeliveryMethod notificationDeliveryMethod, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginManageStaffNotificationDeliveryMethod(notificationDeliveryMethod, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NotificationDeliveryMethod EndManageStaffNotificationDeliveryMethod(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(base.Channel.EndManageStaffNotificationDeliveryMethod(result));
        }

        private System.IAsyncResult OnBeginManageStaffNotificationDeliveryMethod(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            NotificationDeliveryMethod notificationDeliveryMethod = ((NotificationDeliveryMethod)(inValues[0]));
            return this.BeginManageStaffNotificationDeliveryMethod(notificationDeliveryMethod, callback, asyncState);
        }

        private object[] OnEndManageStaffNotificationDeliveryMethod(System.IAsyncResult result)
        {
            NotificationDeliveryMethod retVal = this.EndManageStaffNotificationDeliveryMethod(result);
            return new object[] {
                        retVal};
        }

        private void OnManageStaffNotificationDeliveryMethodCompleted(object state)
        {
            if ((this.ManageStaffNotificationDeliveryMethodCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ManageStaffNotificationDeliveryMethodCompleted(this, new ManageStaffNotificationDeliveryMethodCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ManageStaffNotificationDeliveryMethodAsync(NotificationDeliveryMethod notificationDeliveryMethod)
        {
            this.ManageStaffNotificationDeliveryMethodAsync(notificationDeliveryMethod, null);
        }

        public void ManageStaffNotificationDeliveryMethodAsync(NotificationDeliveryMethod notificationDeliveryMethod, object userState)
        {
            if ((this.onBeginManageStaffNotificationDeliveryMethodDelegate == null))
            {
                this.onBeginManageStaffNotificationDeliveryMethodDelegate = new BeginOperationDelegate(this.OnBeginManageStaffNotificationDeliveryMethod);
            }
            if ((this.onEndManageStaffNotificationDeliveryMethodDelegate == null))
            {
                this.onEndManageStaffNotificationDeliveryMethodDelegate = new EndOperationDelegate(this.OnEndManageStaffNotificationDeliveryMethod);
            }
            if ((this.onManageStaffNotificationDeliveryMethodCompletedDelegate == null))
            {
                this.onManageStaffNotificationDeliveryMethodCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnManageStaffNotificationDeliveryMethodCompleted);
            }
            base.InvokeAsync(this.onBeginManageStaffNotificationDeliveryMethodDelegate, new object[] {
                        notificationDeliveryMethod}, this.onEndManageStaffNotificationDeliveryMethodDelegate, this.onManageStaffNotificationDeliveryMethodCompletedDelegate, userState);
        }

        public BaseNotificationList UpdateRecipientNotification(BaseNotificationList baseNotificationList)
        {
            return base.Channel.UpdateRecipientNotification(baseNotificationList);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUpdateRecipientNotification(BaseNotificationList baseNotificationList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginUpdateRecipientNotification(baseNotificationList, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BaseNotificationList EndUpdateRecipientNotification(System.IAsyncResult result)
        {
            return base.Channel.EndUpdateRecipientNotification(result);
        }

        private System.IAsyncResult OnBeginUpdateRecipientNotification(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            BaseNotificationList baseNotificationList = ((BaseNotificationList)(inValues[0]));
            return this.BeginUpdateRecipientNotification(baseNotificationList, callback, asyncState);
        }

        private object[] OnEndUpdateRecipientNotification(System.IAsyncResult result)
        {
            BaseNotificationList retVal = this.EndUpdateRecipientNotification(result);
            return new object[] {
                        retVal};
        }

        private void OnUpdateRecipientNotificationCompleted(object state)
        {
            if ((this.UpdateRecipientNotificationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateRecipientNotificationCompleted(this, new UpdateRecipientNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void UpdateRecipientNotificationAsync(BaseNotificationList baseNotificationList)
        {
            this.UpdateRecipientNotificationAsync(baseNotificationList, null);
        }

        public void UpdateRecipientNotificationAsync(BaseNotificationList baseNotificationList, object userState)
        {
            if ((this.onBeginUpdateRecipientNotificationDelegate == null))
            {
                this.onBeginUpdateRecipientNotificationDelegate = new BeginOperationDelegate(this.OnBeginUpdateRecipientNotification);
            }
            if ((this.onEndUpdateRecipientNotificationDelegate == null))
            {
                this.onEndUpdateRecipientNotificationDelegate = new EndOperationDelegate(this.OnEndUpdateRecipientNotification);
            }
            if ((this.onUpdateRecipientNotificationCompletedDelegate == null))
            {
                this.onUpdateRecipientNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateRecipientNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateRecipientNotificationDelegate, new object[] {
                        baseNotificationList}, this.onEndUpdateRecipientNotificationDelegate, this.onUpdateRecipientNotificationCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationReasons()
        {
            return base.Channel.GetAllNotificationReasons();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllNotificationReasons(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationReasons(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllNotificationReasons(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllNotificationReasons(result);
        }

        private System.IAsyncResult OnBeginGetAllNotificationReasons(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllNotificationReasons(callback, asyncState);
        }

        private object[] OnEndGetAllNotificationReasons(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllNotificationReasons(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllNotificationReasonsCompleted(object state)
        {
            if ((this.GetAllNotificationReasonsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllNotificationReasonsCompleted(this, new GetAllNotificationReasonsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllNotificationReasonsAsync()
        {
            this.GetAllNotificationReasonsAsync(null);
        }

        public void GetAllNotificationReasonsAsync(object userState)
        {
            if ((this.onBeginGetAllNotificationReasonsDelegate == null))
            {
                this.onBeginGetAllNotificationReasonsDelegate = new BeginOperationDelegate(this.OnBeginGetAllNotificationReasons);
            }
            if ((this.onEndGetAllNotificationReasonsDelegate == null))
            {
                this.onEndGetAllNotificationReasonsDelegate = new EndOperationDelegate(this.OnEndGetAllNotificationReasons);
            }
            if ((this.onGetAllNotificationReasonsCompletedDelegate == null))
            {
                this.onGetAllNotificationReasonsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllNotificationReasonsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllNotificationReasonsDelegate, null, this.onEndGetAllNotificationReasonsDelegate, this.onGetAllNotificationReasonsCompletedDelegate, userState);
        }

        public LuEntityList GetAllMessageTypes()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationMessageTypes);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllMessageTypes(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllMessageTypes(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllMessageTypes(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationMessageTypes);
        }

        private System.IAsyncResult OnBeginGetAllMessageTypes(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllMessageTypes(callback, asyncState);
        }

        private object[] OnEndGetAllMessageTypes(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllMessageTypes(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllMessageTypesCompleted(object state)
        {
            if ((this.GetAllMessageTypesCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllMessageTypesCompleted(this, new GetAllMessageTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllMessageTypesAsync()
        {
            this.GetAllMessageTypesAsync(null);
        }

        public void GetAllMessageTypesAsync(object userState)
        {
            if ((this.onBeginGetAllMessageTypesDelegate == null))
            {
                this.onBeginGetAllMessageTypesDelegate = new BeginOperationDelegate(this.OnBeginGetAllMessageTypes);
            }
            if ((this.onEndGetAllMessageTypesDelegate == null))
            {
                this.onEndGetAllMessageTypesDelegate = new EndOperationDelegate(this.OnEndGetAllMessageTypes);
            }
            if ((this.onGetAllMessageTypesCompletedDelegate == null))
            {
                this.onGetAllMessageTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllMessageTypesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllMessageTypesDelegate, null, this.onEndGetAllMessageTypesDelegate, this.onGetAllMessageTypesCompletedDelegate, userState);
        }

        public bool TransferNotificationToEmail(guidList notificationGuidList)
        {
            return base.Channel.TransferNotificationToEmail(notificationGuidList);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginTransferNotificationToEmail(guidList notificationGuidList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginTransferNotificationToEmail(notificationGuidList, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndTransferNotificationToEmail(System.IAsyncResult result)
        {
            return base.Channel.EndTransferNotificationToEmail(result);
        }

        private System.IAsyncResult OnBeginTransferNotificationToEmail(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList = ((MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList)(inValues[0]));
            return this.BeginTransferNotificationToEmail(notificationGuidList, callback, asyncState);
        }

        private object[] OnEndTransferNotificationToEmail(System.IAsyncResult result)
        {
            bool retVal = this.EndTransferNotificationToEmail(result);
            return new object[] {
                        retVal};
        }

        private void OnTransferNotificationToEmailCompleted(object state)
        {
            if ((this.TransferNotificationToEmailCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TransferNotificationToEmailCompleted(this, new TransferNotificationToEmailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void TransferNotificationToEmailAsync(guidList notificationGuidList)
        {
            this.TransferNotificationToEmailAsync(notificationGuidList, null);
        }

        public void TransferNotificationToEmailAsync(guidList notificationGuidList, object userState)
        {
            if ((this.onBeginTransferNotificationToEmailDelegate == null))
            {
                this.onBeginTransferNotificationToEmailDelegate = new BeginOperationDelegate(this.OnBeginTransferNotificationToEmail);
            }
            if ((this.onEndTransferNotificationToEmailDelegate == null))
            {
                this.onEndTransferNotificationToEmailDelegate = new EndOperationDelegate(this.OnEndTransferNotificationToEmail);
            }
            if ((this.onTransferNotificationToEmailCompletedDelegate == null))
            {
                this.onTransferNotificationToEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTransferNotificationToEmailCompleted);
            }
            base.InvokeAsync(this.onBeginTransferNotificationToEmailDelegate, new object[] {
                        notificationGuidList}, this.onEndTransferNotificationToEmailDelegate, this.onTransferNotificationToEmailCompletedDelegate, userState);
        }

        public LuEntityList GetAllTransferGroups()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationTransferSettingGroups);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAllTransferGroups(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllTransferGroups(callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LuEntityList EndGetAllTransferGroups(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationTransferSettingGroups);
        }

        private System.IAsyncResult OnBeginGetAllTransferGroups(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginGetAllTransferGroups(callback, asyncState);
        }

        private object[] OnEndGetAllTransferGroups(System.IAsyncResult result)
        {
            LuEntityList retVal = this.EndGetAllTransferGroups(result);
            return new object[] {
                        retVal};
        }

        private void OnGetAllTransferGroupsCompleted(object state)
        {
            if ((this.GetAllTransferGroupsCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTransferGroupsCompleted(this, new GetAllTransferGroupsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetAllTransferGroupsAsync()
        {
            this.GetAllTransferGroupsAsync(null);
        }

        public void GetAllTransferGroupsAsync(object userState)
        {
            if ((this.onBeginGetAllTransferGroupsDelegate == null))
            {
                this.onBeginGetAllTransferGroupsDelegate = new BeginOperationDelegate(this.OnBeginGetAllTransferGroups);
            }
            if ((this.onEndGetAllTransferGroupsDelegate == null))
            {
                this.onEndGetAllTransferGroupsDelegate = new EndOperationDelegate(this.OnEndGetAllTransferGroups);
            }
            if ((this.onGetAllTransferGroupsCompletedDelegate == null))
            {
                this.onGetAllTransferGroupsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTransferGroupsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTransferGroupsDelegate, null, this.onEndGetAllTransferGroupsDelegate, this.onGetAllTransferGroupsCompletedDelegate, userState);
        }

        public bool ProcessRegisterASender(ProcessNotification processNotification)
        {
            return base.Channel.ProcessRegisterASender(processNotification);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProcessRegisterASender(ProcessNotification processNotification, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessRegisterASender(processNotification, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndProcessRegisterASender(System.IAsyncResult result)
        {
            return base.Channel.EndProcessRegisterASender(result);
        }

        private System.IAsyncResult OnBeginProcessRegisterASender(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            ProcessNotification processNotification = ((ProcessNotification)(inValues[0]));
            return this.BeginProcessRegisterASender(processNotification, callback, asyncState);
        }

        private object[] OnEndProcessRegisterASender(System.IAsyncResult result)
        {
            bool retVal = this.EndProcessRegisterASender(result);
            return new object[] {
                        retVal};
        }

        private void OnProcessRegisterASenderCompleted(object state)
        {
            if ((this.ProcessRegisterASenderCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ProcessRegisterASenderCompleted(this, new ProcessRegisterASenderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ProcessRegisterASenderAsync(ProcessNotification processNotification)
        {
            this.ProcessRegisterASenderAsync(processNotification, null);
        }

        public void ProcessRegisterASenderAsync(ProcessNotification processNotification, object userState)
        {
            if ((this.onBeginProcessRegisterASenderDelegate == null))
            {
                this.onBeginProcessRegisterASenderDelegate = new BeginOperationDelegate(this.OnBeginProcessRegisterASender);
            }
            if ((this.onEndProcessRegisterASenderDelegate == null))
            {
                this.onEndProcessRegisterASenderDelegate = new EndOperationDelegate(this.OnEndProcessRegisterASender);
            }
            if ((this.onProcessRegisterASenderCompletedDelegate == null))
            {
                this.onProcessRegisterASenderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProcessRegisterASenderCompleted);
            }
            base.InvokeAsync(this.onBeginProcessRegisterASenderDelegate, new object[] {
                        processNotification}, this.onEndProcessRegisterASenderDelegate, this.onProcessRegisterASenderCompletedDelegate, userState);
        }

        public bool ProcessUnregisterASender(ProcessNotification processNotification)
        {
            return base.Channel.ProcessUnregisterASender(processNotification);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProcessUnregisterASender(ProcessNotification processNotification, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessUnregisterASender(processNotification, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndProcessUnregisterASender(System.IAsyncResult result)
        {
            return base.Channel.EndProcessUnregisterASender(result);
        }

        private System.IAsyncResult OnBeginProcessUnregisterASender(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            ProcessNotification processNotification = ((ProcessNotification)(inValues[0]));
            return this.BeginProcessUnregisterASender(processNotification, callback, asyncState);
        }

        private object[] OnEndProcessUnregisterASender(System.IAsyncResult result)
        {
            bool retVal = this.EndProcessUnregisterASender(result);
            return new object[] {
                        retVal};
        }

        private void OnProcessUnregisterASenderCompleted(object state)
        {
            if ((this.ProcessUnregisterASenderCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ProcessUnregisterASenderCompleted(this, new ProcessUnregisterASenderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ProcessUnregisterASenderAsync(ProcessNotification processNotification)
        {
            this.ProcessUnregisterASenderAsync(processNotification, null);
        }

        public void ProcessUnregisterASenderAsync(ProcessNotification processNotification, object userState)
        {
            if ((this.onBeginProcessUnregisterASenderDelegate == null))
            {
                this.onBeginProcessUnregisterASenderDelegate = new BeginOperationDelegate(this.OnBeginProcessUnregisterASender);
            }
            if ((this.onEndProcessUnregisterASenderDelegate == null))
            {
                this.onEndProcessUnregisterASenderDelegate = new EndOperationDelegate(this.OnEndProcessUnregisterASender);
            }
            if ((this.onProcessUnregisterASenderCompletedDelegate == null))
            {
                this.onProcessUnregisterASenderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProcessUnregisterASenderCompleted);
            }
            base.InvokeAsync(this.onBeginProcessUnregisterASenderDelegate, new object[] {
                        processNotification}, this.onEndProcessUnregisterASenderDelegate, this.onProcessUnregisterASenderCompletedDelegate, userState);
        }

        public bool ProcessNotification(ProcessNotification processNotification1)
        {
            return base.Channel.ProcessNotification(processNotification1);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginProcessNotification(ProcessNotification processNotification, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessNotification(processNotification, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public bool EndProcessNotification(System.IAsyncResult result)
        {
            return base.Channel.EndProcessNotification(result);
        }

        private System.IAsyncResult OnBeginProcessNotification(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            ProcessNotification processNotification = ((ProcessNotification)(inValues[0]));
            return this.BeginProcessNotification(processNotification, callback, asyncState);
        }

        private object[] OnEndProcessNotification(System.IAsyncResult result)
        {
            bool retVal = this.EndProcessNotification(result);
            return new object[] {
                        retVal};
        }

        private void OnProcessNotificationCompleted(object state)
        {
            if ((this.ProcessNotificationCompleted != null))
            {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ProcessNotificationCompleted(this, new ProcessNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ProcessNotificationAsync(ProcessNotification processNotification)
        {
            this.ProcessNotificationAsync(processNotification, null);
        }

        public void ProcessNotificationAsync(ProcessNotification processNotification, object userState)
        {
            if ((this.onBeginProcessNotificationDelegate == null))
            {
                this.onBeginProcessNotificationDelegate = new BeginOperationDelegate(this.OnBeginProcessNotification);
            }
            if ((this.onEndProcessNotificationDelegate == null))
            {
                this.onEndProcessNotificationDelegate = new EndOperationDelegate(this.OnEndProcessNotification);
            }
            if ((this.onProcessNotificationCompletedDelegate == null))
            {
                this.onProcessNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnProcessNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginProcessNotificationDelegate, new object[] {
                        processNotification}, this.onEndProcessNotificationDelegate, this.onProcessNotificationCompletedDelegate, userState);
        }

        public LuEntityList GetAllNotificationFrequencies()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationConditionAndFrequencyOptionType);
        }

        public System.IAsyncResult BeginGetAllNotificationFrequencies(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationFrequencies(callback, asyncState);
        }

        public LuEntityList EndGetAllNotificationFrequencies(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationConditionAndFrequencyOptionType);
        }

        public LuEntityList GetAllNotificationRecipientTypes()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationRecipientType);
        }

        public System.IAsyncResult BeginGetAllNotificationRecipientTypes(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationRecipientTypes(callback, asyncState);
        }

        public LuEntityList EndGetAllNotificationRecipientTypes(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationRecipientType);
        }

        public LuEntityList GetAllFrequencyOptionTypes()
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationConditionAndFrequencyOptionType);
        }

        public System.IAsyncResult BeginGetAllFrequencyOptionTypes(System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllFrequencyOptionTypes(callback, asyncState);
        }

        public LuEntityList EndGetAllFrequencyOptionTypes(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationConditionAndFrequencyOptionType);
        }

        public NotificationConditionList GetAllNotificationConditions(System.Guid workProductGuid)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationCondition(base.Channel.GetAllNotificationConditions(workProductGuid));
        }

        public System.IAsyncResult BeginGetAllNotificationConditions(System.Guid workProductGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllNotificationConditions(workProductGuid, callback, asyncState);
        }

        public NotificationConditionList EndGetAllNotificationConditions(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeNotificationCondition(base.Channel.EndGetAllNotificationConditions(result));
        }

        public ConfiguredNotificationList ConfigureNotifications(ConfiguredNotificationList notificationList)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeConfiguredNotification(base.Channel.ConfigureNotifications(notificationList));
        }

        public System.IAsyncResult BeginConfigureNotifications(ConfiguredNotificationList notificationList, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginConfigureNotifications(notificationList, callback, asyncState);
        }

        public ConfiguredNotificationList EndConfigureNotifications(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeConfiguredNotification(base.Channel.EndConfigureNotifications(result));
        }

        public ConfiguredNotificationList GetAllConfiguredNotifications(System.Guid workProductGuid)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeConfiguredNotification(base.Channel.GetAllConfiguredNotifications(workProductGuid));
        }

        public System.IAsyncResult BeginGetAllConfiguredNotifications(System.Guid workProductGuid, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllConfiguredNotifications(workProductGuid, callback, asyncState);
        }

        public ConfiguredNotificationList EndGetAllConfiguredNotifications(System.IAsyncResult result)
        {
          return Service.Proxy.StaffLocalizationHelper.LocalizeConfiguredNotification(base.Channel.EndGetAllConfiguredNotifications(result));
        }

        public void ProcessNotificationForCDSEvents(string conditionCd, string criteriaName)
        {
            base.Channel.ProcessNotificationForCDSEvents(conditionCd, criteriaName);
        }

        public System.IAsyncResult BeginProcessNotificationForCDSEvents(string conditionCd, string criteriaName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessNotificationForCDSEvents(conditionCd, criteriaName, callback, asyncState);
        }

        public void EndProcessNotificationForCDSEvents(System.IAsyncResult result)
        {
            base.Channel.EndProcessNotificationForCDSEvents(result);
        }

        public void ProcessNotificationForCDSEventsWithGeneratorInfo(string conditionCd, string criteriaName, NotificationGenerator notificationGenerator)
        {
            base.Channel.ProcessNotificationForCDSEventsWithGeneratorInfo(conditionCd, criteriaName, notificationGenerator);
        }

        public System.IAsyncResult BeginProcessNotificationForCDSEventsWithGeneratorInfo(string conditionCd, string criteriaName, NotificationGenerator notificationGenerator, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginProcessNotificationForCDSEventsWithGeneratorInfo(conditionCd, criteriaName, notificationGenerator, callback, asyncState);
        }

        public void EndProcessNotificationForCDSEventsWithGeneratorInfo(System.IAsyncResult result)
        {
            base.Channel.EndProcessNotificationForCDSEventsWithGeneratorInfo(result);
        }
  }
}
