/*
 * A WPF window that shows a localized sync warning with the system exclamation icon and uses a
 * SyncManager as its DataContext. Once loaded, it registers the office node for the account number
 * held in the stored preferences. It then starts either a download of missing products for a given
 * detail list or a general update download. Closing is refused and logged while the manager
 * reports a sync in progress. The parameterless constructor only builds the XAML components and
 * attaches no Loaded handler.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using System.ComponentModel;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    /// <summary>
    /// Interaction logic for DownloadSyncWindow.xaml
    /// </summary>
    public partial class DownloadSyncWindow : Window
    {

        /// <summary>
        /// Set by the parameterized constructors and shared by the DataContext, the Loaded handler
        /// and OnClosing.
        /// </summary>
        SyncManager _syncManager = null;
        /// <summary>
        /// Chooses the download path in the Loaded handler; the two-argument constructor leaves it
        /// false, so that path downloads updates.
        /// </summary>
        private bool _ismissingproductDownload;
        private SyncDetailList _syndetailList;
        private IULocalizationService localizationService = new IULocalizationService();

        public DownloadSyncWindow()
        {
            InitializeComponent();
        }

        public DownloadSyncWindow(SyncManager syncManager)
        {
            InitializeComponent();
            _syncManager = syncManager;
            this.DataContext = _syncManager;
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            lblMessageHeader.Text = localizationService.GetString("PFXIUM_SYNC_MSGHEADER", null);
            lblMessageInfo.Text = localizationService.GetString("PFXIUM_SYNC_MSGINFO", null);
            // Turns the Win32 exclamation icon handle into a WPF BitmapSource; Int32Rect.Empty
            // takes the whole icon.
            imgsync.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Exclamation.Handle, System.Windows.Int32Rect.Empty, null);
            this.Loaded += new RoutedEventHandler(DownloadSyncWindow_Loaded);
         }
        public DownloadSyncWindow(SyncManager syncManager,bool ismissingproductDownload, SyncDetailList syncdetailList)
        {
            InitializeComponent();
            _ismissingproductDownload = ismissingproductDownload;
            _syncManager = syncManager;
            this.DataContext = _syncManager;
            _syndetailList = syncdetailList;
            this.Title = IUManagerFields.IUM_ApplicationTitle;
            lblMessageHeader.Text = localizationService.GetString("PFXIUM_SYNC_MSGHEADER", null);
            lblMessageInfo.Text = localizationService.GetString("PFXIUM_SYNC_MSGINFO", null);
            imgsync.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Exclamation.Handle, System.Windows.Int32Rect.Empty, null);
            // Hooking Loaded, rather than calling the work here, means registration and download
            // begin only after the window has loaded.
            this.Loaded += new RoutedEventHandler(DownloadSyncWindow_Loaded);

        }

        void DownloadSyncWindow_Loaded(object sender, RoutedEventArgs e)
        {
            OPPreferencesData data = OPServerPreferenceManger.GetPreferencesData();
            Client.CommonServices.Helper.IUManagerHelper ium = new Client.CommonServices.Helper.IUManagerHelper();
            // Registration with this account number happens before either download is started
            // below.
            int accountNumber = Convert.ToInt32(data.AccountNumber);
            ium.RegisterOfficeNode(accountNumber, true);
            ium = null;

            // Uses the detail list passed to the three-argument constructor.
            if (this._ismissingproductDownload)
            {
                _syncManager.DownloadMissingProducts(this._syndetailList);
            }
            else
            {
                _syncManager.DownloadUpdates();
            }
           
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_syncManager.IsSyncInProgress)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadSyncWindow-OnClosing: ", this._syncManager.IsSyncInProgress.ToString());
                // Cancelling keeps the window open, so a running sync cannot be dismissed; the
                // audit log records the flag each time this happens.
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }
    }

}
