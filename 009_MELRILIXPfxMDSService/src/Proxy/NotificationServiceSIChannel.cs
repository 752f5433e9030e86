#region Namespaces

using System;
using System.Collections.Generic;
using MELRILIX.Pfx.MDS.ResourceWrapper;
using System.ServiceModel;
using NotificationServiceDataContracts = MELRILIX.Pfx.MDS.Service.Notification;

#endregion


namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Client proxy for the notification service. Synchronous calls reset Channel on failure and
    /// rethrow. The Begin/End pairs call Channel directly and do not reset it. Results are
    /// localized or date-adjusted per method, as each one shows.
    /// </summary>
    public class NotificationServiceSIChannel : ProxyBase<NotificationServiceDataContracts.NotificationService>, NotificationServiceDataContracts.NotificationService
    {
        /// <summary>
        /// Lazily creates one shared instance with the default endpoint. The constructors stay
        /// public, so other instances can still be made separately.
        /// </summary>
        public static NotificationServiceSIChannel Instance
        {
            get
            {
                // Checking before taking the lock means that once the instance exists, later reads
                // skip the lock entirely.
                if (_singletonInstance == null)
                {
                    // The lock is held only while the instance is being created. Code that runs
                    // afterwards is never serialized by it.
                    lock (_syncLock)
                    {
                        // This condition is to avoid creation of more than one instance if the first
                        // request comes from two different thread pointing to this non-existing
                        // singleton object.
                        if (_singletonInstance == null)
                        {
                            _singletonInstance = new NotificationServiceSIChannel();
                        }
                    }
                }
                return _singletonInstance;
            }
        }

        /// <summary>
        /// Reads its endpoint settings from the named configuration entry. That entry must exist
        /// for Channel to be created.
        /// </summary>
        public NotificationServiceSIChannel()
            : base("NotificationServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Same endpoint as the default constructor, with retry behaviour chosen by the two flags
        /// passed to ProxyBase.
        /// </summary>
        public NotificationServiceSIChannel(System.Boolean retryOnCommunicationException, System.Boolean retryOnChannelTimeout)
            : base("NotificationServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }

        #region INotificationService Members


        /// <summary>
        /// local channel for SendNotification
        /// </summary>
        /// <param name="emailDetail"></param>
        /// <returns>True or false indicating result of operation</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool SendNotification(MELRILIX.Pfx.MDS.Service.Notification.EmailDetail emailDetail)
        {
            try
            {
                // The boolean reply comes straight from the service, with no local
                // post-processing.
                return Channel.SendNotification(emailDetail);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        #endregion

        #region INotificationService Members


        /// <summary>
        /// local channel for GetAllNotifications
        /// </summary>
        /// <returns>Result of operation</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotifications()
        {
            try
            {
                // Notifications are localized before they are returned. The sync and async details
                // calls use the same helper.
                return StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetAllRecipientNotifications());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        /// <summary>
        /// local channel for Get All Recipient Notification Details 
        /// </summary>
        /// <param name="notificationGuidList"></param>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetRecipientNotificationDetails(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList)
        {
            try
            {
                return StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetRecipientNotificationDetails(notificationGuidList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetStaffNotificationDeliveryMethod
        /// </summary>
        /// <param name="staffGuid"></param>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod GetStaffNotificationDeliveryMethod(System.Guid staffGuid)
        {
            try
            {
                return StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(Channel.GetStaffNotificationDeliveryMethod(staffGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationSenderStatus
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationSenderStatus()
        {
            try
            {
                // This list is built from local lookup data and the service is not contacted. A
                // failure here still clears Channel, because the catch block is shared with the
                // other calls.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.SenderStatus);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationPriorities
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationPriorities()
        {
            try
            {
                // Priorities also come from local lookup data, localized, with no remote call
                // made.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationPriority);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationDeliveryMethod
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationDeliveryMethod()
        {
            try
            {
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationDeliveryMethod);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationStatus
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationStatus()
        {
            try
            {
                // The notification status list comes from the recipient status lookup set, not
                // from a separate status set.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.Notification_RecipientStatus); ;
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for DeleteRecipientNotification
        /// </summary>
        /// <param name="notificationGuidList"></param>
        /// <returns>Result of operation</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool DeleteRecipientNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList)
        {
            try
            {
                return Channel.DeleteRecipientNotification(notificationGuidList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for ManageStaffNotificationDeliveryMethod
        /// </summary>
        /// <param name="notificationDeliveryMethod"></param>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod ManageStaffNotificationDeliveryMethod(MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod notificationDeliveryMethod)
        {
            try
            {
                // The delivery method the service returns goes through the same localization
                // helper as GetStaffNotificationDeliveryMethod.
                return StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(Channel.ManageStaffNotificationDeliveryMethod(notificationDeliveryMethod));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for UpdateRecipientNotification
        /// </summary>
        /// <param name="baseNotificationList"></param>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList UpdateRecipientNotification(MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList baseNotificationList)
        {
            try
            {
                return Channel.UpdateRecipientNotification(baseNotificationList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationReasons
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationReasons()
        {
            try
            {
                // Unlike the other lookup lists in this class, reasons are fetched from the
                // service and returned without localization.
                return Channel.GetAllNotificationReasons();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllMessageTypes
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllMessageTypes()
        {
            try
            {
                // Message types come from local lookup data, not from the service.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.MessageType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for TransferNotificationToEmail
        /// </summary>
        /// <param name="notificationGuidList"></param>
        /// <returns>Result of operation</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool TransferNotificationToEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList)
        {
            try
            {
                return Channel.TransferNotificationToEmail(notificationGuidList);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for ProcessRegisterASender
        /// </summary>
        /// <param name="processNotification"></param>
        /// <returns>Resultof the operation</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool ProcessRegisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification)
        {
            try
            {
                return Channel.ProcessRegisterASender(processNotification);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Processes the Un-Registration of a Sender with the ACND.
        /// </summary>
        /// <param name="processNotification">object contains the Registration Detail Information.</param>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool ProcessUnregisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification)
        {
            try
            {
                return Channel.ProcessUnregisterASender(processNotification);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllTransferGroups
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllTransferGroups()
        {
            try
            {
                // Transfer groups come from local lookup data, not from the service.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.TransferGroup);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Processes the transfer of the notifications to ACND.
        /// </summary>
        /// <param name="processNotification1">Object contains Transfer information</param>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public bool ProcessNotification(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification1)
        {
            try
            {
                return Channel.ProcessNotification(processNotification1);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationRecipientTypes
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationRecipientTypes()
        {
            try
            {
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationRecipientType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationFrequencyOptionTypes
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllFrequencyOptionTypes()
        {
            try
            {
                // Both this call and GetAllNotificationFrequencies read the NotificationFrequency
                // lookup, so they return identical lists.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationFrequency);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationFrequencies
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList GetAllNotificationFrequencies()
        {
            try
            {
                // Reads the same lookup set as GetAllFrequencyOptionTypes.
                return StaffLocalizationHelper.LocalizeNotificationLookupList(LookupData.NotificationFrequency);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllNotificationConditions
        /// </summary>
        /// <param name="workProductGuid"></param>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationConditionList GetAllNotificationConditions(System.Guid workProductGuid)
        {
            try
            {
                // Conditions are localized before they are returned.
                return StaffLocalizationHelper.LocalizeNotificationCondition(Channel.GetAllNotificationConditions(workProductGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for GetAllConfiguredNotifications
        /// </summary>
        /// <param name="workProductGuid"></param>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList GetAllConfiguredNotifications(System.Guid workProductGuid)
        {
            try
            {
                // Configured notifications are localized here. ConfigureNotifications and the
                // async End methods use the same helper.
                return StaffLocalizationHelper.LocalizeConfiguredNotification(Channel.GetAllConfiguredNotifications(workProductGuid));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for ProcessNotificationForCDSEvents
        /// </summary>
        /// <param name="conditionCd"></param>
        /// <param name="criteriaName"></param>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public void ProcessNotificationForCDSEvents(string conditionCd, string criteriaName)
        {
            try
            {
                Channel.ProcessNotificationForCDSEvents(conditionCd, criteriaName);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for ProcessNotificationForCDSEventsWithGeneratorInfo
        /// </summary>
        /// <param name="conditionCd"></param>
        /// <param name="criteriaName"></param>
        /// <param name="notificationGenerator"></param>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public void ProcessNotificationForCDSEventsWithGeneratorInfo(string conditionCd, string criteriaName, MELRILIX.Pfx.MDS.Service.Notification.NotificationGenerator notificationGenerator)
        {
            try
            {
                Channel.ProcessNotificationForCDSEventsWithGeneratorInfo(conditionCd, criteriaName, notificationGenerator);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// local channel for ConfigureNotifications
        /// </summary>
        /// <param name="notificationList"></param>
        /// <returns>Configured Notifications</returns>
        /// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
        /// but in between someone has updated or deleted the record, Once the user logs-off and if the record
        /// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
        /// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
        /// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList ConfigureNotifications(MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList notificationList)
        {
            try
            {
                // The localized list is the server's reply, not the list the caller passed in.
                return StaffLocalizationHelper.LocalizeConfiguredNotification(Channel.ConfigureNotifications(notificationList));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets all RecipientNotifications.
        /// </summary>
        /// <param name="recordCount"></param>
        /// <param name="unreadNotificationCount"></param>
        /// <param name="recipientNotificationSearch"></param>
        /// <returns>BaseNotifictaion List</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception><exception cref="System.ServiceModel.FaultException"></exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch)
        {
            try
            {
                // This overwrites ReceivedDtTm on the caller's search object, so the caller sees
                // the converted value after the call returns. Running the same object through this
                // method twice converts the date twice.
                recipientNotificationSearch.ReceivedDtTm = DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
                // The service sets recordCount and unreadNotificationCount. Results are localized
                // first, and dates are adjusted after that.
                return StaffLocalizationHelper.GetDateForBaseNotificationList(StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetAllRecipientNotificationsWithPagingAndSearch(out recordCount, out unreadNotificationCount, recipientNotificationSearch)));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets all RecipientNotifications with out the BaseNotificationMessage.
        /// </summary>
        /// <param name="recordCount"></param>
        /// <param name="unreadNotificationCount"></param>
        /// <param name="recipientNotificationSearch"></param>
        /// <returns></returns>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationList GetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch)
        {
            try
            {
                // The search date is converted here, the same as in
                // BeginGetAllRecipientNotificationsWithDBTimeStamp. Results are localized first
                // and then date-adjusted.
                recipientNotificationSearch.ReceivedDtTm = DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
                return StaffLocalizationHelper.GetDateForNotificationList(StaffLocalizationHelper.LocalizeNotification(Channel.GetAllRecipientNotificationsWithDBTimeStamp(out recordCount, out unreadNotificationCount, recipientNotificationSearch)));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Gets all recipient notifications with paging.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="receivedDtTm"></param>
        /// <returns>collection of pagingnotification</returns>
        /// <exception cref="System.ServiceModel.FaultException">A FaultException`1 instance is sent to the caller if overall error occurs with the
        /// <exception cref="System.ServiceModel.FaultException`1">A FaultException  exception is sent to the caller when any runtime errors.</exception>
        /// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList GetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, System.DateTime receivedDtTm)
        {
            try
            {
                // Only the local copy of the value parameter is converted before sending. The
                // caller's DateTime is left unchanged.
                receivedDtTm = DateTimeHelper.SetUTCDateTime(receivedDtTm);
                // Results are localized first and date-adjusted afterwards, the same order the
                // paging-and-search call uses.
                return StaffLocalizationHelper.GetDateForBaseNotificationList(StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetAllRecipientNotificationsWithPaging(pageIndex, pageSize, receivedDtTm)));
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

		#endregion

		#region Locale Spceific Functions

		/// <summary>
		/// local channel for SendNotification
		/// </summary>
		/// <param name="emailDetail"></param>
		/// <returns>Result of operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginSendNotification(MELRILIX.Pfx.MDS.Service.Notification.EmailDetail emailDetail, AsyncCallback callback, object asyncState)
		{
			// Async calls have no catch block, so Channel stays in place after a failure. The End
			// call must run on the same proxy while Channel is the same, because it completes the
			// IAsyncResult returned here.
			return Channel.BeginSendNotification(emailDetail, callback, asyncState);
		}

		public System.Boolean EndSendNotification(IAsyncResult result)
		{
			return Channel.EndSendNotification(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotifications
		/// </summary>
		/// <returns>Result of operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllRecipientNotifications(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllRecipientNotifications(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetAllRecipientNotifications(IAsyncResult result)
		{
			// The End method localizes the result, matching synchronous
			// GetAllRecipientNotifications. Begin does no localization.
			return StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetAllRecipientNotifications(result));
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for Get All Recipient Notification Details 
		/// </summary>
		/// <param name="notificationGuidList"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetRecipientNotificationDetails(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetRecipientNotificationDetails(notificationGuidList, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetRecipientNotificationDetails(IAsyncResult result)
		{
			return StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetRecipientNotificationDetails(result));
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetStaffNotificationDeliveryMethod
		/// </summary>
		/// <param name="staffGuid"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetStaffNotificationDeliveryMethod(System.Guid staffGuid, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetStaffNotificationDeliveryMethod(staffGuid, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException`1">Invalid staff Guid</exception>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod EndGetStaffNotificationDeliveryMethod(IAsyncResult result)
		{
			return StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(Channel.EndGetStaffNotificationDeliveryMethod(result));
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationSenderStatus
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationSenderStatus(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationSenderStatus(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationSenderStatus(IAsyncResult result)
		{
			// Async lookup lists come from the service and are not localized. The synchronous
			// versions read local lookup data instead, so the two paths can return different
			// lists.
			return Channel.EndGetAllNotificationSenderStatus(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationPriorities
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationPriorities(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationPriorities(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationPriorities(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationPriorities(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationDeliveryMethod
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationDeliveryMethod(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationDeliveryMethod(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationDeliveryMethod(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationDeliveryMethod(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationStatus
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationStatus(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationStatus(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationStatus(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationStatus(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for DeleteRecipientNotification
		/// </summary>
		/// <param name="notificationGuidList"></param>
		/// <returns>Result of operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginDeleteRecipientNotification(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginDeleteRecipientNotification(notificationGuidList, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public System.Boolean EndDeleteRecipientNotification(IAsyncResult result)
		{
			return Channel.EndDeleteRecipientNotification(result);
		}
		#endregion

		#region INotificationService Members
		/// <summary>
		/// local channel for ManageStaffNotificationDeliveryMethod
		/// </summary>
		/// <param name="notificationDeliveryMethod"></param>
		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginManageStaffNotificationDeliveryMethod(MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod notificationDeliveryMethod, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginManageStaffNotificationDeliveryMethod(notificationDeliveryMethod, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod EndManageStaffNotificationDeliveryMethod(IAsyncResult result)
		{
			return StaffLocalizationHelper.LocalizeNotificationDeliveryMethod(Channel.EndManageStaffNotificationDeliveryMethod(result));
		}
		#endregion
		#region INotificationService Members

		/// <summary>
		/// local channel for UpdateRecipientNotification
		/// </summary>
		/// <param name="baseNotificationList"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginUpdateRecipientNotification(MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList baseNotificationList, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginUpdateRecipientNotification(baseNotificationList, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndUpdateRecipientNotification(IAsyncResult result)
		{
			return Channel.EndUpdateRecipientNotification(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationReasons
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationReasons(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationReasons(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationReasons(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationReasons(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllMessageTypes
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllMessageTypes(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllMessageTypes(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllMessageTypes(IAsyncResult result)
		{
			return Channel.EndGetAllMessageTypes(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for TransferNotificationToEmail
		/// </summary>
		/// <param name="notificationGuidList"></param>
		/// <returns>Result of operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginTransferNotificationToEmail(MELRILIX.Pfx.MDS.Service.UnauthenticatedNotification.guidList notificationGuidList, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginTransferNotificationToEmail(notificationGuidList, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public System.Boolean EndTransferNotificationToEmail(IAsyncResult result)
		{
			return Channel.EndTransferNotificationToEmail(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for ProcessRegisterASender
		/// </summary>
		/// <param name="processNotification"></param>
		/// <returns>Resultof the operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginProcessRegisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginProcessRegisterASender(processNotification, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public System.Boolean EndProcessRegisterASender(IAsyncResult result)
		{
			return Channel.EndProcessRegisterASender(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for The BeginProcessUnregisterASender 
		/// </summary>
		/// <param name="processNotification">object contains the Registration Detail Information.</param>
		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginProcessUnregisterASender(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginProcessUnregisterASender(processNotification, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public System.Boolean EndProcessUnregisterASender(IAsyncResult result)
		{
			return Channel.EndProcessUnregisterASender(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllTransferGroups
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllTransferGroups(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllTransferGroups(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllTransferGroups(IAsyncResult result)
		{
			return Channel.EndGetAllTransferGroups(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for ProcessNotification
		/// </summary>
		/// <param name="processNotification"></param>
		/// <returns>Result of operation</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginProcessNotification(MELRILIX.Pfx.MDS.Service.Notification.ProcessNotification processNotification, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginProcessNotification(processNotification, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public System.Boolean EndProcessNotification(IAsyncResult result)
		{
			return Channel.EndProcessNotification(result);
		}
		#endregion
		
		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllFrequencyOptionTypes
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllFrequencyOptionTypes(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllFrequencyOptionTypes(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllFrequencyOptionTypes(IAsyncResult result)
		{
			return Channel.EndGetAllFrequencyOptionTypes(result);
		}
		#endregion
		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationConditions
		/// </summary>
		/// <param name="workProductGuid"></param>
		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationConditions(System.Guid workProductGuid, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationConditions(workProductGuid, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.NotificationConditionList EndGetAllNotificationConditions(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationConditions(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationRecipientTypes
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationRecipientTypes(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationRecipientTypes(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationRecipientTypes(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationRecipientTypes(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllConfiguredNotifications
		/// </summary>
		/// <param name="workProductGuid"></param>
		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllConfiguredNotifications(System.Guid workProductGuid, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllConfiguredNotifications(workProductGuid, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList EndGetAllConfiguredNotifications(IAsyncResult result)
		{
			// Localizes in the End method so the result matches the synchronous
			// GetAllConfiguredNotifications.
			return StaffLocalizationHelper.LocalizeConfiguredNotification(Channel.EndGetAllConfiguredNotifications(result));
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllNotificationFrequencies
		/// </summary>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllNotificationFrequencies(AsyncCallback callback, object asyncState)
		{
			return Channel.BeginGetAllNotificationFrequencies(callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList EndGetAllNotificationFrequencies(IAsyncResult result)
		{
			return Channel.EndGetAllNotificationFrequencies(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for ProcessNotificationForCDSEvents
		/// </summary>
		/// <param name="conditionCd"></param>
		/// <param name="criteriaName"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginProcessNotificationForCDSEvents(System.String conditionCd, System.String criteriaName, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginProcessNotificationForCDSEvents(conditionCd, criteriaName, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public void EndProcessNotificationForCDSEvents(IAsyncResult result)
		{
			Channel.EndProcessNotificationForCDSEvents(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for ProcessNotificationForCDSEventsWithGeneratorInfo
		/// </summary>
		/// <param name="conditionCd"></param>
		/// <param name="criteriaName"></param>
		/// <param name="notificationGenerator"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginProcessNotificationForCDSEventsWithGeneratorInfo(System.String conditionCd, System.String criteriaName, MELRILIX.Pfx.MDS.Service.Notification.NotificationGenerator notificationGenerator, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginProcessNotificationForCDSEventsWithGeneratorInfo(conditionCd, criteriaName, notificationGenerator, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public void EndProcessNotificationForCDSEventsWithGeneratorInfo(IAsyncResult result)
		{
			Channel.EndProcessNotificationForCDSEventsWithGeneratorInfo(result);
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for ConfigureNotifications
		/// </summary>
		/// <param name="notificationList"></param>
		/// <returns>Configured Notifications</returns>
		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginConfigureNotifications(MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList notificationList, AsyncCallback callback, object asyncState)
		{
			return Channel.BeginConfigureNotifications(notificationList, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A DBConcurrencyFault instance is sent to the caller, if user clicks on "Save" in the edit page
		/// but in between someone has updated or deleted the record, Once the user logs-off and if the record
		/// is not deleted and if someone has not made changes still "Save" does not work with DB concurrency Exception.</exception>
		/// <exception cref="MELRILIX.Pfx.MDS.Service.Faults.DBAccessFault"> exception is sent to the caller when there is a problem retriving data from the PFX
		/// database or downloaded data file.This could be due to any one or more of the folowing reasons</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.ConfiguredNotificationList EndConfigureNotifications(IAsyncResult result)
		{
			return StaffLocalizationHelper.LocalizeConfiguredNotification(Channel.EndConfigureNotifications(result));
		}
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllRecipientNotificationsWithPagingAndSearch
		/// </summary>
		/// <param name="recipientNotificationSearch"></param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllRecipientNotificationsWithPagingAndSearch(MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch, AsyncCallback callback, object asyncState)
		{
			// This mutates the caller's search object before sending, the same as the synchronous
			// paging-and-search call.
			recipientNotificationSearch.ReceivedDtTm = DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
			return Channel.BeginGetAllRecipientNotificationsWithPagingAndSearch(recipientNotificationSearch, callback, asyncState);
		}

		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList EndGetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, IAsyncResult result)
		{
			// The counts come from the completed async reply. Localization runs first and the date
			// adjustment after it.
			return StaffLocalizationHelper.GetDateForBaseNotificationList(StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetAllRecipientNotificationsWithPagingAndSearch(out recordCount, out unreadNotificationCount, result)));
		}
		
		
		/// <summary>
		/// Asynchronously local channel for GetAllRecipientNotificationsWithDBTimeStamp 
		/// </summary>
		/// <param name="recipientNotificationSearch">Notification search values to fulfill the search request.</param>
		/// <param name="callback">The AsyncCallback delegate.</param>
		/// <param name="asyncState">The state object.</param>
		/// <returns>IAsyncResult that references the asynchronous send</returns>
		public IAsyncResult BeginGetAllRecipientNotificationsWithDBTimeStamp(MELRILIX.Pfx.MDS.Service.Notification.RecipientNotificationSearch recipientNotificationSearch, AsyncCallback callback, object asyncState)
		{
			// The async DBTimeStamp path converts the search date, the same as the synchronous
			// path.
			recipientNotificationSearch.ReceivedDtTm = DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
			return Channel.BeginGetAllRecipientNotificationsWithDBTimeStamp(recipientNotificationSearch, callback, asyncState);
		}

		/// <summary>
		/// local channel for GetAllRecipientNotificationsWithDBTimeStamp 
		/// </summary>
		/// <param name="result">The IAsyncResult object received as a result of processing.</param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public MELRILIX.Pfx.MDS.Service.Notification.NotificationList EndGetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, IAsyncResult result)
		{
			return StaffLocalizationHelper.GetDateForNotificationList(StaffLocalizationHelper.LocalizeNotification(Channel.EndGetAllRecipientNotificationsWithDBTimeStamp(out recordCount, out unreadNotificationCount, result)));
		}
		
		#endregion

		#region INotificationService Members

		/// <summary>
		/// local channel for GetAllRecipientNotificationsWithPaging.
		/// </summary>
		/// <param name="pageIndex">Represents the Page index for the request.</param>
		/// <param name="pageSize">Represents the required page size for the request.</param>
		/// <param name="callback">The AsyncCallback delegate.</param>
		/// <param name="asyncState">The state of the object.</param>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public IAsyncResult BeginGetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, DateTime receivedDtTm, AsyncCallback callback, object asyncState)
		{
			// Converts only the local copy of the date, then starts the call with it.
			receivedDtTm = DateTimeHelper.SetUTCDateTime(receivedDtTm);
			return Channel.BeginGetAllRecipientNotificationsWithPaging(pageIndex, pageSize, receivedDtTm, callback, asyncState);
		}

		/// <summary>
		/// local channel for GetAllRecipientNotificationsWithPaging.
		/// </summary>
		/// <param name="result">The IAsyncResult object received as a result of processing.</param>
		/// <returns>collection of pagingnotification</returns>
		/// <exception cref="System.ServiceModel.FaultException">A FaultException`1 instance is sent to the caller if overall error occurs with the
		/// <exception cref="System.ServiceModel.FaultException">A FaultException	 exception is sent to the caller when any runtime errors.</exception>
		/// <exception cref="System.ServiceModel.FaultException``1">A FaultException`1 exception is sent to the caller </exception>
		public NotificationServiceDataContracts.BaseNotificationList EndGetAllRecipientNotificationsWithPaging(IAsyncResult result)
		{
			// Applies the same localization and date steps as the synchronous paging call.
			return StaffLocalizationHelper.GetDateForBaseNotificationList(StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetAllRecipientNotificationsWithPaging(result)));
		}
		#endregion

		#region Static Members

		/// <summary>
		/// Shared lock object that guards creation of the singleton in Instance.
		/// </summary>
		static object _syncLock = new object();
		private static NotificationServiceSIChannel _singletonInstance = null;

		#endregion
	}
}
