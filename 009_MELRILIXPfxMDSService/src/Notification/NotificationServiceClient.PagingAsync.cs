/*
 * Event-based asynchronous wrappers for two paged recipient-notification queries on the service
 * client, one taking a page index, page size and received time, the other a search object. Each
 * public Async method creates its three delegates on first use and keeps them in fields for later
 * calls, then passes base.InvokeAsync an object array of inputs. The Begin wrapper unpacks that
 * array by position and starts the Begin call, and the End wrapper finishes it and packs the
 * results into a new object array. The completed callback wraps those results, with error,
 * cancellation and user state, in the operation's typed event args and raises the Completed event.
 * The position of each value must agree between the Async method and its Begin wrapper, and
 * between the End wrapper and the completed event args.
 */
using System;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.Impl.Application;
using MELRILIX.Pfx.MDS.Service.Notification;

namespace MELRILIX.Pfx.MDS.Service.Notification
{
  public partial class NotificationServiceClient 
  {
    #region NotificationService Members

    /// <summary>
    /// InvokeAsync hands in the array built by GetAllRecipientNotificationsWithPagingAsync, where
    /// index 0 is pageIndex, 1 is pageSize and 2 is receivedDtTm; the casts unbox them, so each
    /// element must be boxed as exactly that type.
    /// </summary>
    private System.IAsyncResult OnBeginGetAllRecipientNotificationsWithPaging(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
      long pageIndex = ((long)(inValues[0]));
      long pageSize = ((long)(inValues[1]));
      System.DateTime receivedDtTm = ((System.DateTime)(inValues[2]));
      return this.BeginGetAllRecipientNotificationsWithPaging(pageIndex, pageSize, receivedDtTm, callback, asyncState);
    }

    /// <summary>
    /// The single list goes into a one-element array, so the completed event args receive it as
    /// Results[0].
    /// </summary>
    private object[] OnEndGetAllRecipientNotificationsWithPaging(System.IAsyncResult result)
    {
      BaseNotificationList retVal = this.EndGetAllRecipientNotificationsWithPaging(result);
      return new object[] {
                        retVal};
    }

    /// <summary>
    /// Passed to InvokeAsync as the SendOrPostCallback; state is the InvokeAsyncCompletedEventArgs
    /// that InvokeAsync builds from the End wrapper's array.
    /// </summary>
    private void OnGetAllRecipientNotificationsWithPagingCompleted(object state)
    {
      // With no subscriber the finished call's results and any error are dropped without notice.
      if ((this.GetAllRecipientNotificationsWithPagingCompleted != null))
      {
        InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
        this.GetAllRecipientNotificationsWithPagingCompleted(this, new GetAllRecipientNotificationsWithPagingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
      }
    }

    public void GetAllRecipientNotificationsWithPagingAsync(long pageIndex, long pageSize, System.DateTime receivedDtTm)
    {
      this.GetAllRecipientNotificationsWithPagingAsync(pageIndex, pageSize, receivedDtTm, null);
    }

    public void GetAllRecipientNotificationsWithPagingAsync(long pageIndex, long pageSize, System.DateTime receivedDtTm, object userState)
    {
      // The delegates are built once per client instance and reused by every later call of this
      // operation.
      if ((this.onBeginGetAllRecipientNotificationsWithPagingDelegate == null))
      {
        this.onBeginGetAllRecipientNotificationsWithPagingDelegate = new BeginOperationDelegate(this.OnBeginGetAllRecipientNotificationsWithPaging);
      }
      if ((this.onEndGetAllRecipientNotificationsWithPagingDelegate == null))
      {
        this.onEndGetAllRecipientNotificationsWithPagingDelegate = new EndOperationDelegate(this.OnEndGetAllRecipientNotificationsWithPaging);
      }
      if ((this.onGetAllRecipientNotificationsWithPagingCompletedDelegate == null))
      {
        this.onGetAllRecipientNotificationsWithPagingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllRecipientNotificationsWithPagingCompleted);
      }
      // userState is not sent to the service; it comes back unchanged as the UserState of the
      // completed event args, so callers can match results to requests.
      base.InvokeAsync(this.onBeginGetAllRecipientNotificationsWithPagingDelegate, new object[] {
                        pageIndex,
                        pageSize,
                        receivedDtTm}, this.onEndGetAllRecipientNotificationsWithPagingDelegate, this.onGetAllRecipientNotificationsWithPagingCompletedDelegate, userState);
    }

    /// <summary>
    /// The search object is the only input, so it is read from index 0 of the array built by the
    /// Async method.
    /// </summary>
    private System.IAsyncResult OnBeginGetAllRecipientNotificationsWithPagingAndSearch(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
      RecipientNotificationSearch recipientNotificationSearch = ((RecipientNotificationSearch)(inValues[0]));
      return this.BeginGetAllRecipientNotificationsWithPagingAndSearch(recipientNotificationSearch, callback, asyncState);
    }

    private object[] OnEndGetAllRecipientNotificationsWithPagingAndSearch(System.IAsyncResult result)
    {
      // The list is packed first and the out counts after it, so the completed event args carry
      // the record and unread counts.
      long recordCount = 0;
      long unreadNotificationCount = 0;
      // The generated End method takes the out parameters before the IAsyncResult, so both counts
      // are filled in the same call that returns the list.
      MELRILIX.Pfx.MDS.Service.Notification.BaseNotificationList retVal = this.EndGetAllRecipientNotificationsWithPagingAndSearch(out recordCount, out unreadNotificationCount, result);
      return new object[] {
                        retVal,
                        recordCount,
                        unreadNotificationCount};
    }

    private void OnGetAllRecipientNotificationsWithPagingAndSearchCompleted(object state)
    {
      if ((this.GetAllRecipientNotificationsWithPagingAndSearchCompleted != null))
      {
        InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
        this.GetAllRecipientNotificationsWithPagingAndSearchCompleted(this, new GetAllRecipientNotificationsWithPagingAndSearchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
      }
    }

    /// <summary>
    /// The out parameters cannot carry the asynchronous result. They exist only to match the
    /// synchronous signature, and they are always set to zero; the completed event args carry the counts.
    /// </summary>
    public void GetAllRecipientNotificationsWithPagingAndSearchAsync(out long recordCount, out long unreadNotificationCount, RecipientNotificationSearch recipientNotificationSearch)
    {
      this.GetAllRecipientNotificationsWithPagingAndSearchAsync(out recordCount, out unreadNotificationCount, recipientNotificationSearch, null);
    }

    public void GetAllRecipientNotificationsWithPagingAndSearchAsync(out long recordCount, out long unreadNotificationCount, RecipientNotificationSearch recipientNotificationSearch, object userState)
    {
      // C# requires the out values to be assigned before return. The real counts are never written
      // back here, because the call completes later.
      recordCount = 0;
      unreadNotificationCount = 0;

      // As in the paging variant, each delegate is created only while its field is still null.
      if ((this.onBeginGetAllRecipientNotificationsWithPagingAndSearchDelegate == null))
      {
          this.onBeginGetAllRecipientNotificationsWithPagingAndSearchDelegate = new BeginOperationDelegate(this.OnBeginGetAllRecipientNotificationsWithPagingAndSearch);
      }
      if ((this.onEndGetAllRecipientNotificationsWithPagingAndSearchDelegate == null))
      {
          this.onEndGetAllRecipientNotificationsWithPagingAndSearchDelegate = new EndOperationDelegate(this.OnEndGetAllRecipientNotificationsWithPagingAndSearch);
      }
      if ((this.onGetAllRecipientNotificationsWithPagingAndSearchCompletedDelegate == null))
      {
          this.onGetAllRecipientNotificationsWithPagingAndSearchCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllRecipientNotificationsWithPagingAndSearchCompleted);
      }
      // The search object is sent as the only input value. The Begin wrapper reads it from index 0
      // and converts its ReceivedDtTm to UTC.
      base.InvokeAsync(this.onBeginGetAllRecipientNotificationsWithPagingAndSearchDelegate, new object[] {
                            recipientNotificationSearch}, 
          this.onEndGetAllRecipientNotificationsWithPagingAndSearchDelegate, 
          this.onGetAllRecipientNotificationsWithPagingAndSearchCompletedDelegate, userState);
    }
    #endregion
  }
}
