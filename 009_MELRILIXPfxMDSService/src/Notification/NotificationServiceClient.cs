/*
 * Adds the paged and searchable recipient-notification calls to the client. Before sending, each
 * call passes the caller's received date through DateTimeHelper.SetUTCDateTime. Each result then
 * goes through two StaffLocalizationHelper steps: the localize method runs first, and the GetDate
 * method runs on its output. In the Begin/End pairs, the date step runs in Begin and the result
 * steps run only in End, so both halves must come from this class.
 */
using System;
using System.ServiceModel;
using System.Resources;
using MELRILIX.Pfx.MDS.Impl.Application;
using MELRILIX.Pfx.MDS.FaultContracts;

namespace MELRILIX.Pfx.MDS.Service.Notification
{
  public partial class NotificationServiceClient
  {
    public BaseNotificationList GetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, System.DateTime receivedDtTm)
    {
      // Reassigning the parameter changes only this call's copy; DateTime is a value type, so the
      // caller's variable keeps its original value.
      receivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(receivedDtTm);
      // The inner call localizes the raw channel result, and GetDateForBaseNotificationList then
      // works on that localized list rather than the raw one.
      return Service.Proxy.StaffLocalizationHelper.GetDateForBaseNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetAllRecipientNotificationsWithPaging(pageIndex, pageSize, receivedDtTm)));
    }

    public System.IAsyncResult BeginGetAllRecipientNotificationsWithPaging(long pageIndex, long pageSize, System.DateTime receivedDtTm, AsyncCallback callback, object asyncState)
    {
      receivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(receivedDtTm);
      // Returns the channel's IAsyncResult unchanged; the localized list is only produced by
      // EndGetAllRecipientNotificationsWithPaging.
      return Channel.BeginGetAllRecipientNotificationsWithPaging(pageIndex, pageSize, receivedDtTm, callback, asyncState);
    }

    public BaseNotificationList EndGetAllRecipientNotificationsWithPaging(IAsyncResult result)
    {      
      return Service.Proxy.StaffLocalizationHelper.GetDateForBaseNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetAllRecipientNotificationsWithPaging(result)));
    }

    public BaseNotificationList GetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, RecipientNotificationSearch recipientNotificationSearch)
    {
      // Unlike the paging overload, this writes the converted date back into the caller's search
      // object, so the caller sees the changed ReceivedDtTm afterwards.
      recipientNotificationSearch.ReceivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
      // The channel call fills recordCount and unreadNotificationCount directly; the helpers touch
      // only the returned list.
      return Service.Proxy.StaffLocalizationHelper.GetDateForBaseNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(Channel.GetAllRecipientNotificationsWithPagingAndSearch(out recordCount,out unreadNotificationCount,recipientNotificationSearch)));
    }

    public IAsyncResult BeginGetAllRecipientNotificationsWithPagingAndSearch(RecipientNotificationSearch recipientNotificationSearch, AsyncCallback callback, object asyncState)
    {
      recipientNotificationSearch.ReceivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
      return Channel.BeginGetAllRecipientNotificationsWithPagingAndSearch(recipientNotificationSearch, callback, asyncState);
    }

    /// <summary>
    /// The counts are produced here at End, since the Begin call takes no out parameters.
    /// </summary>
    public BaseNotificationList EndGetAllRecipientNotificationsWithPagingAndSearch(out long recordCount, out long unreadNotificationCount, IAsyncResult result)
    {
      return Service.Proxy.StaffLocalizationHelper.GetDateForBaseNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeBaseNotification(Channel.EndGetAllRecipientNotificationsWithPagingAndSearch(out recordCount, out unreadNotificationCount, result)));
    }

    public NotificationList GetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, RecipientNotificationSearch recipientNotificationSearch)
    {
      recipientNotificationSearch.ReceivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
      // Same flow as the paging-and-search call, but it uses the NotificationList result type with
      // LocalizeNotification and GetDateForNotificationList.
      return Service.Proxy.StaffLocalizationHelper.GetDateForNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeNotification(Channel.GetAllRecipientNotificationsWithDBTimeStamp(out recordCount, out unreadNotificationCount, recipientNotificationSearch)));
    }

    public IAsyncResult BeginGetAllRecipientNotificationsWithDBTimeStamp(RecipientNotificationSearch recipientNotificationSearch, AsyncCallback callback, object asyncState)
    {
      recipientNotificationSearch.ReceivedDtTm = MELRILIX.Pfx.MDS.Service.Proxy.DateTimeHelper.SetUTCDateTime(recipientNotificationSearch.ReceivedDtTm);
      return Channel.BeginGetAllRecipientNotificationsWithDBTimeStamp(recipientNotificationSearch, callback, asyncState);
    }

    public NotificationList EndGetAllRecipientNotificationsWithDBTimeStamp(out long recordCount, out long unreadNotificationCount, IAsyncResult result)
    {
      return Service.Proxy.StaffLocalizationHelper.GetDateForNotificationList(Service.Proxy.StaffLocalizationHelper.LocalizeNotification(Channel.EndGetAllRecipientNotificationsWithDBTimeStamp(out recordCount, out unreadNotificationCount, result)));
    }
  }
}
