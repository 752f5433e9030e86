// Completion arguments of the event-based async calls of NotificationServiceClient: the call's results, as the generated client hands them on.
namespace MELRILIX.Pfx.MDS.Service.Notification {
    public partial class DeleteRecipientNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The array the generated client builds from the reply, kept by reference rather than
        /// copied; position 0 holds the operation's return value and any later positions hold its
        /// out values in declared order.
        /// </summary>
        private object[] results;

        /// <summary>
        /// Only the results array is kept in this class; exception, cancelled and userState go to
        /// AsyncCompletedEventArgs, which exposes them as Error, Cancelled and UserState so a
        /// handler can test them before reading Result.
        /// </summary>
        public DeleteRecipientNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                // Throws InvalidOperationException when the call was cancelled and a
                // TargetInvocationException wrapping Error when it failed, so a handler never
                // reads the array of a call that did not complete.
                base.RaiseExceptionIfNecessary();
                // Unboxes position 0 to bool: a null entry throws NullReferenceException, and a
                // boxed value of any other type throws InvalidCastException.
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class GetAllMessageTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Same single-entry layout as the class above, but position 0 carries a lookup list
        /// instead of a flag.
        /// </summary>
        private object[] results;

        public GetAllMessageTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                // The check runs on every read, not once in the constructor, so each reader of a
                // failed or cancelled call gets the exception.
                base.RaiseExceptionIfNecessary();
                // A reference cast: a null entry comes back as null without error, while an entry
                // of another type throws InvalidCastException.
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllNotificationDeliveryMethodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllNotificationDeliveryMethodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Delivery methods, priorities, reasons, sender statuses, statuses and transfer groups
        /// below all use this shape; only the event args type differs.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllNotificationPrioritiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllNotificationPrioritiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Checks completion state before touching the array, as every getter here does.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllNotificationReasonsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllNotificationReasonsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllNotificationSenderStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllNotificationSenderStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllNotificationStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllNotificationStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetAllRecipientNotificationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllRecipientNotificationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Carries the notification list type rather than a lookup list; the cast lets a null entry
        /// through as null.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList)(this.results[0]));
            }
        }
    }

    public partial class GetAllRecipientNotificationsWithPagingAndSearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// This call's array has three entries: the page of notifications, the total record count
        /// and the unread count.
        /// </summary>
        private object[] results;

        public GetAllRecipientNotificationsWithPagingAndSearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Position 0 is the page itself; the two counts are read separately below.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList)(this.results[0]));
            }
        }

        /// <summary>
        /// Position 1 must be a boxed long; a boxed int would throw InvalidCastException on
        /// unboxing. For example, with results {page, 120L, 7L} this returns 120 and
        /// UnreadNotificationCount returns 7.
        /// </summary>
        public long RecordCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((long)(this.results[1]));
            }
        }

        /// <summary>
        /// Repeats the completion check, so reading only this count on a failed call still throws
        /// instead of returning position 2.
        /// </summary>
        public long UnreadNotificationCount {
            get {
                base.RaiseExceptionIfNecessary();
                return ((long)(this.results[2]));
            }
        }
    }

    public partial class GetAllRecipientNotificationsWithPagingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Unlike the search variant above, the paging call exposes only the list at position 0 and
        /// no counts.
        /// </summary>
        private object[] results;

        public GetAllRecipientNotificationsWithPagingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList)(this.results[0]));
            }
        }
    }

    public partial class GetAllTransferGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetAllTransferGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Another lookup-list result with the same cast and check as the lookup lists above.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList)(this.results[0]));
            }
        }
    }

    public partial class GetRecipientNotificationDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetRecipientNotificationDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The details call also returns a notification list at position 0 rather than a single
        /// notification.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList)(this.results[0]));
            }
        }
    }

    public partial class GetStaffNotificationDeliveryMethodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public GetStaffNotificationDeliveryMethodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Both the delivery-method get and manage calls return this type at position 0; the cast
        /// fails with InvalidCastException if the entry has another type.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod)(this.results[0]));
            }
        }
    }

    public partial class ManageStaffNotificationDeliveryMethodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public ManageStaffNotificationDeliveryMethodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Reads position 0 of the manage call's own results, independent of the get call above.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.NotificationDeliveryMethod)(this.results[0]));
            }
        }
    }

    public partial class ProcessNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public ProcessNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// A bool result of the process call; unboxing a null entry throws, so the check above
        /// matters only for failed or cancelled calls.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class ProcessRegisterASenderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public ProcessRegisterASenderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Register and unregister below return a single bool at position 0 in the same way.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class ProcessUnregisterASenderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public ProcessUnregisterASenderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Same unboxing rule: the entry must be a boxed bool.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class SendNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public SendNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The send call's flag, read only after the completion check passes.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class TransferNotificationToEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public TransferNotificationToEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The transfer-to-email call reports its outcome as one bool at position 0.
        /// </summary>
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    public partial class UpdateRecipientNotificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        public UpdateRecipientNotificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The update call hands back a notification list at position 0; a null entry is returned
        /// as null and an entry of another type throws InvalidCastException.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList)(this.results[0]));
            }
        }
    }
}
