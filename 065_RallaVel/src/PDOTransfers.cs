/*
 * Keeps an observable list of panel transfers, runs each pending one on its own thread, and saves
 * the list to disk. Any change to the collection raises CollectionChanged, which calls
 * CheckForPendingTransfer; that marks each Pending item Connecting and starts a thread in
 * StartTransfer. The thread runs the transfer with the shared cancellation token, then runs
 * TransferFinished on the dispatcher, which publishes completion and calls CheckForPendingTransfer
 * again, so the queue keeps draining until HaltTransferPump is set. SaveToFile and LoadFromFile
 * round-trip the collection with BinaryFormatter, and loading goes through a binder that limits
 * which types may be created.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
  [Serializable]
  class PDOTransfers : System.Collections.ObjectModel.ObservableCollection<PDOTransfer>
  {
    /// <summary>
    /// Not written by SaveToFile, so after LoadFromFile it is null until CancellationSource creates
    /// one on first use.
    /// </summary>
    [NonSerialized]
    System.Threading.CancellationTokenSource _cancellationSource = null;

    public PDOTransfers()
    {
      CollectionChanged += PDOTransfers_CollectionChanged;
    }

    public bool HaltTransferPump { get; set; }

    /// <summary>
    /// One source is shared by every transfer started while it lives; after CancelCurrentTransfer
    /// drops it, the next access creates a fresh one, so later transfers are not already cancelled.
    /// </summary>
    private System.Threading.CancellationTokenSource CancellationSource
    {
      get
      {
        if (_cancellationSource == null)
        {
          _cancellationSource = new System.Threading.CancellationTokenSource();
        }
        return _cancellationSource;
      }
    }

    /// <summary>
    /// Connecting counts as in progress because CheckForPendingTransfer sets it before the worker
    /// thread starts.
    /// </summary>
    public bool IsTransferPendingOrInProgress()
    {
      return (from n in this where (n.Status == PDOTransfer.EnumStatus.Pending || n.Status == PDOTransfer.EnumStatus.Connecting) select n).Count() > 0;
    }

    /// <summary>
    /// Only Pending items change; items already Connecting are stopped through
    /// CancelCurrentTransfer instead.
    /// </summary>
    public void CancelPendingTransfers()
    {
      (from x in this where x.Status == PDOTransfer.EnumStatus.Pending select x).ToList().ForEach(x => x.Status = PDOTransfer.EnumStatus.Canceled);
    }

    /// <summary>
    /// Cancels the token held by all transfers started from the current source, not just one, and
    /// then discards it; if no transfer has fetched the source yet, nothing happens.
    /// </summary>
    public void CancelCurrentTransfer()
    {
      if (_cancellationSource != null)
        if (_cancellationSource.Token.CanBeCanceled)
          if (!_cancellationSource.Token.IsCancellationRequested)
          {
            _cancellationSource.Cancel();
            _cancellationSource = null;
          }
    }

    /// <summary>
    /// Starts every Pending item at once, one thread each, so three Pending items give three
    /// threads. Setting Connecting before Start stops a reentrant call, such as one from
    /// CollectionChanged, from starting the same item twice.
    /// </summary>
    public void CheckForPendingTransfer()
    {
      if (HaltTransferPump)
        return;

      foreach (PDOTransfer xfer in (from n in this where n.Status == PDOTransfer.EnumStatus.Pending select n).ToList())
      {
        // The snapshot can be stale by the time an item is reached, so its status is checked
        // again.
        if (xfer.Status == PDOTransfer.EnumStatus.Pending)
        {
          xfer.Status = PDOTransfer.EnumStatus.Connecting;
          System.Threading.Thread t = new System.Threading.Thread(StartTransfer);
          t.Start(new TransfersStartTransferArgs(this, xfer));
        }
      }
    }

    public void SaveToFile()
    {
      // Resolves to LocalApplicationData\CompanyName\ProductName\transfers.dat, and the same path
      // is used by LoadFromFile.
      string defPathAndFilename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Common.ApplicationAttributes.CompanyName + "\\" + Common.ApplicationAttributes.ProductName + "\\transfers.dat");
      if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(defPathAndFilename)))
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(defPathAndFilename));
      using (var fs = new System.IO.FileStream(defPathAndFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
      {
        try
        {
          System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
          bf.Serialize(fs, this);
        }
        finally
        {
          fs.Close();
        }
      }
    }

    /// <summary>
    /// A missing file leaves the collection as it is; an existing file clears it first, so an empty
    /// file leaves it empty.
    /// </summary>
    public void LoadFromFile()
    {
      string defPathAndFilename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Common.ApplicationAttributes.CompanyName + "\\" + Common.ApplicationAttributes.ProductName + "\\transfers.dat");
      if (System.IO.File.Exists(defPathAndFilename))
      {
        using (var fs = new System.IO.FileStream(defPathAndFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
          try
          {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Deserialization may only create types accepted by TransfersBinder.IsAllowed.
            bf.Binder = new TransfersBinder();
            // ObservableCollection.Clear goes through ClearItems, not RemoveItem, so Connecting
            // items are removed here too.
            this.Clear();
            if (fs.Length > 0)
            {
              var xfers = bf.Deserialize(fs) as PDOTransfers;
              // Items saved mid-transfer are marked Canceled before being added, so the Add calls,
              // which fire CheckForPendingTransfer, do not restart them.
              foreach (var x in from n in xfers where n.Status == PDOTransfer.EnumStatus.Connecting || n.Status == PDOTransfer.EnumStatus.Pending select n)
              {
                x.Status = PDOTransfer.EnumStatus.Canceled;
              }
              xfers.ToList().ForEach(x => this.Add(x));
            }
          }
          finally
          {
            fs.Close();
          }
        }
      }
    }

    /// <summary>
    /// Builds one IP upload per panel flagged in use and inserts them into
    /// App.Current.PDOTransfers, not necessarily this instance. Each panel id is the list index
    /// plus one, so index 0 becomes panel 1.
    /// </summary>
    public void CreateNetworkUpload(PDOTransfer transferInfo, flash_network_definition networkDefinition)
    {
      List<PDOTransfer> xferList = new List<PDOTransfer>();

      for (int i = 0; i < networkDefinition.panel_list.Length; i++)
      {
        if (networkDefinition.panel_list[i].flags.HasFlag(panel_defn.Enum_flags.NW_PANEL_IN_USE_FLAG))
        {
          // make up a network hostname
          string ip = NetworkNameHelper.MakeNetworkName(transferInfo.NetworkId, i + 1);
          // check the ip_copy, if >0 then use the ip address from the panel info
          bool useIpAddress = false;
          string ipAddress = string.Empty;
          // A nonzero local_ip_copy means the panel's own address is used as the URI; otherwise
          // the generated network name is used.
          if (networkDefinition.panel_list[i].local_ip_copy > 0)
          {
            useIpAddress = true;
            ipAddress = Utils.IPPanelToString(networkDefinition.panel_list[i].local_ip_copy);
          }

          PDOTransfer xfer = new PDOTransfer
          {
            TransferType = PDOTransfer.EnumTransfer.Upload,
            TransferMedium = PDOTransfer.EnumMedium.IP,
            URI = useIpAddress ? ipAddress : ip,
            Filename = transferInfo.Filename,
            User = transferInfo.User,
            Password = transferInfo.Password,
            PanelId = (byte)(i + 1),
            NetworkId = transferInfo.NetworkId,
            NetworkTransfers = xferList,
            AutoOpen = transferInfo.AutoOpen,
            FormNetworkSetup = transferInfo.FormNetworkSetup,
          };
          // All uploads share this one list through NetworkTransfers, which SharedUploadFileWriter
          // checks to see whether every sibling is Complete.
          xferList.Add(xfer);
        }
      }
      foreach (var xfer in xferList)
      {
        // Inserting each at index 0 reverses the order, so the last in-use panel ends up first,
        // and each insert fires the pending-transfer check.
        App.Current.PDOTransfers.Insert(0, xfer);
      }
    }

    /// <summary>
    /// Removing a Connecting item is silently ignored; other statuses are removed as usual.
    /// </summary>
    protected override void RemoveItem(int index)
    {
      if (this.ElementAt(index).Status != PDOTransfer.EnumStatus.Connecting)
        base.RemoveItem(index);
    }

    /// <summary>
    /// Runs on the worker thread; once Transfer.StartTransfer returns, Dispatcher.Invoke runs
    /// TransferFinished on the dispatcher thread and waits for it.
    /// </summary>
    private static void StartTransfer(object args)
    {
      TransfersStartTransferArgs xfers = args as TransfersStartTransferArgs;
      xfers.Transfer.StartTransfer(xfers.Transfers.CancellationSource.Token);
      App.Current.Dispatcher.Invoke(() => TransferFinished(xfers.Transfers, xfers.Transfer));
    }

    /// <summary>
    /// Runs on the dispatcher thread, so the 3000 ms modem pause holds that thread for three
    /// seconds.
    /// </summary>
    private static void TransferFinished(PDOTransfers theThis, PDOTransfer theTransfer)
    {
      // if the transfer was over modem, then give it a few seconds to settle
      if (theTransfer.TransferMedium == PDOTransfer.EnumMedium.Modem)
        System.Threading.Thread.Sleep(3000);

      // Covers every transfer except network uploads: completion is published when Complete with
      // AutoOpen for Upload, History or Status types, or when Complete with IsUploadAndAdd.
      if (!theTransfer.IsNetwork || theTransfer.TransferType != PDOTransfer.EnumTransfer.Upload)
      {
        if (theTransfer.Status == PDOTransfer.EnumStatus.Complete &&
              theTransfer.AutoOpen &&
                (theTransfer.TransferType == PDOTransfer.EnumTransfer.Upload ||
                  theTransfer.TransferType == PDOTransfer.EnumTransfer.History ||
                    theTransfer.TransferType == PDOTransfer.EnumTransfer.Status))
        {
          TransferCompleteEvent.Instance.Publish(theTransfer);
        }
        else if (theTransfer.Status == PDOTransfer.EnumStatus.Complete &&
                   theTransfer.IsUploadAndAdd &&
                     !theTransfer.IsNetwork)
        {
          TransferCompleteEvent.Instance.Publish(theTransfer);
        }
      }

      // For a network upload, only the transfer flagged LastNetworkUpload triggers the combined
      // file write and the publish; the other transfer types do nothing here.
      if (theTransfer.IsNetwork && theTransfer.Status == PDOTransfer.EnumStatus.Complete)
      {
        switch (theTransfer.TransferType)
        {
          case PDOTransfer.EnumTransfer.Upload:
            if (theTransfer.LastNetworkUpload)
            {
              SharedUploadFileWriter.OneUploadCompleted(theTransfer, theTransfer.Filename);

              if (theTransfer.AutoOpen || theTransfer.IsUploadAndAdd)
              {
                TransferCompleteEvent.Instance.Publish(theTransfer);
              }
            }
            break;
          case PDOTransfer.EnumTransfer.Download:
            break;
          case PDOTransfer.EnumTransfer.History:
            break;
          case PDOTransfer.EnumTransfer.Status:
            break;
          default:
            break;
        }

      }
      // Each finished transfer runs the pump again, so items queued meanwhile get started.
      theThis.CheckForPendingTransfer();
    }

    void PDOTransfers_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      CheckForPendingTransfer();
    }

    private sealed class TransfersBinder : System.Runtime.Serialization.SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        // throwOnError is false, so an unknown type name comes back null and is rejected the same
        // way as a disallowed type.
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        if (type == null || !IsAllowed(type))
          throw new System.Runtime.Serialization.SerializationException("Type not permitted in transfers file: " + typeName);
        return type;
      }

      /// <summary>
      /// Allows arrays by their element type, primitives, enums and a few listed value types, and
      /// anything from this assembly. Generics pass only if they are Nullable or from
      /// System.Collections.Generic or ObjectModel and every type argument passes too, so
      /// List&lt;PDOTransfer&gt; is allowed but Dictionary&lt;string, object&gt; is rejected
      /// because object matches no rule.
      /// </summary>
      private static bool IsAllowed(Type type)
      {
        if (type.IsArray)
          return IsAllowed(type.GetElementType());
        if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
              type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
          return true;
        if (type.Assembly == typeof(PDOTransfers).Assembly)
          return true;
        if (type.IsGenericType)
        {
          Type definition = type.GetGenericTypeDefinition();
          if (definition != typeof(Nullable<>) &&
                definition.Namespace != "System.Collections.Generic" &&
                  definition.Namespace != "System.Collections.ObjectModel")
            return false;
          return type.GetGenericArguments().All(IsAllowed);
        }
        return false;
      }
    }
  }
}
