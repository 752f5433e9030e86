/*
 * Syncs releases for an on-premises server. It compares the releases and products from the sync
 * web service with the firm's own product info and lets the user pick releases. It then downloads
 * each release's product folders, the HotFixes folder and the IU component folders into the
 * repository, and records release metadata through the repository service. A download runs as a
 * step machine: PreformDownload queues one folder on the file streaming client, and the 500 ms
 * TimerTick waits for the client to go idle, publishes metadata for the finished item, advances
 * the counters and calls PreformDownload again until SetPreferenceData ends the release. The
 * current release, counters, progress and streaming client live in static fields, so every
 * instance shares one download's state. Results are kept as XML in machine-scoped isolated storage
 * under a static lock, and Refresh reloads them when a manager is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Windows.Documents;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Shared.Helper.IUManager;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;

using MELRILIX.CommonUIFramework.Controls;
using MelrilixInfra = MELRILIX.Infrastructure;

using Melrilix.Pfx.NgDeploy.Client.OPServerCommon.SyncServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Infrastructure.Interfaces;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient;


namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon
{
    public class SyncManager : Infrastructure.Interfaces.ISyncService, INotifyPropertyChanged
    {
        #region File Name declaration

        private const string CHECK_UPDATESUMMARY_FILENAME = "CheckUpdateSummary.xml";
        /// <summary>
        /// Holds a serialized SyncDetailList: the release history with statuses, plus the
        /// update-in-progress, page and rollback flags. Both WriteIntoCheckUpdateStatusFile and
        /// WriteIntoCheckCurrentUpdate replace the whole file rather than appending to it.
        /// </summary>
        private const string CHECK_CURRENTUPDATE_FILENAME = "CheckCurrentUpdate.xml";
        /// <summary>
        /// Cache of the firm's SyncProductInfo, written by WriteFirmSyncProductInfo and read back
        /// by ReadFirmSyncProductInfo.
        /// </summary>
        private const string FIRM_CURRENT_SYNCINFO_FILENAME = "FirmSyncInfo.xml";
        #endregion

        #region Variable Declaration

        /// <summary>
        /// Index of the next product in _currentSyncDetail.ProductInfoList. PreformDownload queues
        /// the product at this index, and TimerTick moves it forward once that product's folder has
        /// finished downloading.
        /// </summary>
        private static int _productInfoNo = 0;
        /// <summary>
        /// Index of the next IU component in _currentSyncDetail.IUComponentInfoList, used in the
        /// same way as _productInfoNo during the last phase of a release.
        /// </summary>
        private static int _iuComponetnInfoNo = 0;
        /// <summary>
        /// Number of items that share the progress bar; each item can add at most 100 /
        /// _productCount points. Example: 4 items give up to 25 points each. A value of zero makes
        /// the integer division in TimerTick throw, and its catch then ends the run.
        /// </summary>
        private static int _productCount = 0;
        /// <summary>
        /// Created anew by DownloadRelease and DownloadMissingProducts for each run.
        /// PreformDownload queues work on it, and TimerTick polls its IsBusy, RuntimeInfo and
        /// Status.
        /// </summary>
        private static FileStreamingClient _fileStreamingClient;
        /// <summary>
        /// Polling timer for the download step machine. It is built in the constructor, but only
        /// PreformDownload starts it, after queuing a download.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Progress already earned by finished items. TimerTick adds the running item's share to it
        /// and copies the new total back here when it moves to the next item.
        /// </summary>
        private static double _localProgress = 0;
        /// <summary>
        /// Set by DownloadMissingProducts. It makes TimerTick publish product metadata to segment
        /// "OP" and makes SetPreferenceData walk through _missingSyncDetails instead of stopping
        /// after one release.
        /// </summary>
        private static bool _publishMissingproducts = false;
        private static int _currentdownloadrelase = 0;
        /// <summary>
        /// Releases queued by DownloadMissingProducts; _missingSyncDetailNo is the position of the
        /// one being downloaded.
        /// </summary>
        private static ObservableCollection<SyncDetail> _missingSyncDetails;
        private static int _missingSyncDetailNo = 0;

        /// <summary>
        /// Becomes true in TimerTick once the HotFixes phase has finished. Nothing in this class
        /// sets it back to false, so each SyncManager instance runs the HotFixes branch of
        /// PreformDownload at most once.
        /// </summary>
        private bool _isHotFixedFolderSynced;
        /// <summary>
        /// Release currently being downloaded. It is static, so PreformDownload, TimerTick and
        /// SetPreferenceData all act on this one object no matter which instance started the run.
        /// </summary>
        private static SyncDetail _currentSyncDetail;
        private ObservableCollection<SyncDetail> _syncDetailDataList;
        private string _recentSyncDate;

        private bool _isSyncinProgress;
        private bool _isNewReleaseIsAvailable;
        private string _currentRelease;

        private string _lastDownloadResult;

        private EnvironmentContext _environmentContext;
        /// <summary>
        /// Passed to CreateIUReleaseMetadata for each IU component. GetCurrentRelease sets it to
        /// true on a first-time sync, and DownLoadRelease sets it to false.
        /// </summary>
        private bool _autoPublish;

        /// <summary>
        /// Modal window shown for missing products or by ShowDownloadSyncWindow; SetPreferenceData
        /// closes it when a first-time or missing-products sync finishes.
        /// </summary>
        private DownloadSyncWindow downloadSyncWindow;

        /// <summary>
        /// Repository root returned by the repository service. PreformDownload fetches it once and
        /// reuses it, and product, HotFixes, IU component and prerequisite paths are all built
        /// beneath it.
        /// </summary>
        private string _repositoryRootPath;        

        private Visibility _downloadVisiablity = Visibility.Collapsed;

        public static ObservableCollection<SyncDetail> SeletedReleaseList = null;

        private IULocalizationService localizationService = new IULocalizationService();
        #endregion

        #region Public properties


        /// <summary>
        /// Releases shown to the user. CheckForUpdate and Refresh replace the whole collection, and
        /// the download timer scans it for selected releases.
        /// </summary>
        public ObservableCollection<SyncDetail> SyncDetailDataList
        {

            get
            {
                return _syncDetailDataList;
            }
            set
            {
                if (_syncDetailDataList != value)
                {
                    _syncDetailDataList = value;
                    OnPropertyChanged("SyncDetailDataList");
                }
            }
        }


        public string RecentSyncDate
        {
            get
            {
                return _recentSyncDate;
            }
            set
            {
                // PropertyChanged fires only on a real change: null to null and equal strings
                // raise nothing, while a change to or from null does. LastDownloadResult and
                // CurrentRelease follow the same rule.
                if ((_recentSyncDate != null && !_recentSyncDate.Equals(value))
                    || (_recentSyncDate == null && value != null))
                {
                    _recentSyncDate = value;
                    OnPropertyChanged("RecentSyncDate");
                }
            }
        }

        public string LastDownloadResult
        {
            get
            {
                return _lastDownloadResult;
            }
            set
            {
                if ((_lastDownloadResult != null && !_lastDownloadResult.Equals(value))
                    || (_lastDownloadResult == null && value != null))
                {
                    _lastDownloadResult = value;
                    OnPropertyChanged("LastDownloadResult");
                }
            }
        }

        public string PreferencesSetting { get; set; }

        public string CurrentRelease
        {
            get
            {
                return _currentRelease;
            }
            set
            {
                if ((_currentRelease != null && !_currentRelease.Equals(value))
                    || (_currentRelease == null && value != null))
                {
                    _currentRelease = value;
                    OnPropertyChanged("CurrentRelease");
                }
            }
        }


        public bool IsSyncInProgress
        {
            get
            {
                return _isSyncinProgress;
            }
            set
            {
                if (_isSyncinProgress != value)
                {
                    // Keeps the static DownloadIsINProgress equal to this flag, since this setter
                    // is the only place in the class that writes it, so code without the instance
                    // can read the state.
                    DownloadIsINProgress = value;
                    _isSyncinProgress = value;
                    OnPropertyChanged("IsSyncInProgress");
                }
            }
        }

        public Visibility DownloadVisibility
        {
            get
            {
                return _downloadVisiablity;
            }
            set
            {
                if (_downloadVisiablity != value)
                {
                    _downloadVisiablity = value;
                    OnPropertyChanged("DownloadVisibility");
                }
            }
        }

        public bool IsNewReleaseAvailable
        {
            get
            {
                return _isNewReleaseIsAvailable;
            }
            set
            {
                if (_isNewReleaseIsAvailable != value)
                {
                    _isNewReleaseIsAvailable = value;
                    OnPropertyChanged("IsNewReleaseAvailable");
                }
            }
        }

        /// <summary>
        /// Shared by all instances. Every failure path below sets isDownloadFailed to true, and so
        /// does SetPreferenceData when it closes the sync window; nothing in this class sets it
        /// back to false.
        /// </summary>
        public static bool DownloadIsINProgress = false;
        public static bool isDownloadFailed = false;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Loads the environment context used later for firm queries, restores the saved release
        /// list and status texts through Refresh, and prepares the 500 ms TimerTick timer without
        /// starting it.
        /// </summary>
        public SyncManager()
        {
            _environmentContext = EnvironmentData.GetEnvironmentData();
            if (SyncDetailDataList == null)
            {
                SyncDetailDataList = new ObservableCollection<SyncDetail>();
            }
            else
            {
                SyncDetailDataList.Clear();
            }
            Refresh();
            this._timer = new DispatcherTimer();
            this._timer.Interval = TimeSpan.FromMilliseconds(500);
            this._timer.Tick += TimerTick;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Writes into check update status file.
        /// 1. Read CheckCurrentUpdate.xml file in IsolatedStorageArea and add the new sync detail or append the SyncDetailData collection.
        /// </summary>
        /// <param name="syncDetail">SyncDetail</param>
        /// <param name="source">Source of the update</param>
        /// <returns>true if write was successful else false</returns>
        /// <exception cref="System.Exception">Thrown when any unhandle exception occur in writing to file.</exception>
        public static bool WriteIntoCheckUpdateStatusFile(SyncDetail syncDetail, string source)
        {
            // The read-modify-write of the status file runs under the static lock it shares with
            // WriteIntoCheckCurrentUpdate and WriteFirmSyncProductInfo, so two writers cannot
            // interleave inside one process.
            lock (_lockObj)
            {
                if (syncDetail != null)
                {
                    IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                    // A missing or unreadable file comes back as null, and the history then starts
                    // from an empty list.
                    SyncDetailList syncDetailList = GetPastCheckUpdateList(CHECK_CURRENTUPDATE_FILENAME);
                    if (syncDetailList == null)
                    {
                        syncDetailList = new SyncDetailList();
                    }
                    if (syncDetailList.SyncDetailData == null)
                    {
                        syncDetailList.SyncDetailData = new ObservableCollection<SyncDetail>();
                    }

                    bool isUpdateSync = false;

                    if (syncDetailList.SyncDetailData.Count > 0)
                    {
                        // Every saved entry with the same Release takes the new date and status.
                        // Example: saved R1 "Fail" and a new R1 with the successful status leaves
                        // one R1 entry, now successful, with the count unchanged; an R2 that was
                        // never saved is appended instead.
                        foreach (SyncDetail sd in syncDetailList.SyncDetailData)
                        {
                            if (sd.Release == syncDetail.Release)
                            {
                                sd.Date = syncDetail.Date;
                                sd.DownloadStatus = syncDetail.DownloadStatus;
                                isUpdateSync = true;
                            }
                        }
                    }

                    if (!isUpdateSync)
                    {
                        syncDetailList.SyncDetailData.Add(syncDetail);
                    }

                    // These summary fields always describe the latest write, and Refresh shows
                    // them on the next start.
                    syncDetailList.LastDownloadResult = syncDetail.DownloadStatus;
                    syncDetailList.RecentSyncDate = syncDetail.Date.ToString();

                    // FileMode.Create truncates the existing file, so the merged list is written
                    // out in full each time.
                    using (var stream = new StreamWriter(new IsolatedStorageFileStream(CHECK_CURRENTUPDATE_FILENAME, FileMode.Create, FileAccess.Write, isoStore)))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(SyncDetailList));
                        xmlSerializer.Serialize(stream, syncDetailList);
                    }
                    isoStore.Dispose();
                    isoStore.Close();
                }
            }
            // Returns true whenever it returns; a null syncDetail writes nothing. Exceptions are
            // not caught here and reach the caller.
            return true;
        }

        /// <summary>
        /// Records an update session: the chosen releases together with the in-progress, page and
        /// rollback flags. It builds a new SyncDetailList, so after the write the file holds only
        /// these releases; earlier history, LastDownloadResult and RecentSyncDate are not carried
        /// over.
        /// </summary>
        public static bool WriteIntoCheckCurrentUpdate(ObservableCollection<SyncDetail> selectedReleseList, bool isupdateinprogress, int pagenumber, bool rollbackprodcutdb, bool rollbackIUDB, bool dbRollbackrequired)
        {
            lock (_lockObj)
            {
                SyncDetailList syncDetailList = new SyncDetailList();
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();

                
                if (syncDetailList.SyncDetailData == null)
                {
                    syncDetailList.SyncDetailData = new ObservableCollection<SyncDetail>();
                }

                syncDetailList.SyncDetailData = selectedReleseList;
                syncDetailList.RollbackProductDB = rollbackprodcutdb;
                syncDetailList.RollbackIUDB = rollbackIUDB;
                syncDetailList.CurrentPage = pagenumber;
                syncDetailList.UpdateInprogress = isupdateinprogress;
                syncDetailList.DbRollbackrequired = dbRollbackrequired;
                
                using (var stream = new StreamWriter(new IsolatedStorageFileStream(CHECK_CURRENTUPDATE_FILENAME, FileMode.Create, FileAccess.Write, isoStore)))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SyncDetailList));
                    xmlSerializer.Serialize(stream, syncDetailList);
                }
                isoStore.Dispose();
                isoStore.Close();
            }

            return true;
        }

        /// <summary>
        /// Reads the saved session, and when it is still flagged as in progress, returns true so
        /// the caller knows an update was interrupted. If no DB rollback is pending and the tray
        /// helper is in upgrade mode, it first looks for service products added since the session
        /// was saved and downloads them in a modal DownloadSyncWindow.
        /// </summary>
        public bool CheckUpdateIsinProgress()
        {
            bool updateinprogress = false;
            SyncDetailList syncdetaillist = CurrentReleaseUpdate();
            if (syncdetaillist != null && syncdetaillist.UpdateInprogress)
            {
                // The window opens only when GetMissingSyncList finds at least one new product; in
                // every other case only the return value reports the session.
                if (!syncdetaillist.DbRollbackrequired && SystemTrayHelper.SystemTrayHelperInstance.UpgradeMode)
                {
                    // sync tool is closed in the middle of download: Sync tool still download in update mode
                    SyncDetailList missingSyncDetailList = GetMissingSyncList(syncdetaillist);//File is not downloared or published or rolled back.
                    if (missingSyncDetailList != null && missingSyncDetailList.SyncDetailData != null && missingSyncDetailList.SyncDetailData.Count > 0)
                    {
                        downloadSyncWindow = new DownloadSyncWindow(this, true, missingSyncDetailList);
                        downloadSyncWindow.ShowDialog();
                    
                    }
                }
                // True whenever the saved flag is set, whether or not the missing-products window
                // was shown.
                updateinprogress = true;
            }

            return updateinprogress;
        }

        /// <summary>
        /// For each saved release, asks the sync service for all products and collects the ones
        /// whose ShortName the saved release does not yet list, giving one new SyncDetail per
        /// release that has such products. On a service fault it shows a message and returns the
        /// result list still empty.
        /// </summary>
        public SyncDetailList GetMissingSyncList(SyncDetailList syncdetail)
        {
            SyncDetailList diffSyncDetailList = new SyncDetailList();
            SyncProductInfo syncInfo = null;
            OPPreferencesData preferencedata = OPServerPreferenceManger.GetPreferencesData();
            EnvironmentContext envContext = EnvironmentData.GetEnvironmentData();

            try
            {
                Int32 accountno;
                // If the stored account number is not a valid integer, TryParse leaves 0, and that
                // value is sent to the service.
                Int32.TryParse(preferencedata.AccountNumber, out accountno);
                envContext.AccountNumber = accountno;
                using (var client = new SyncServiceClient())
                {
                    //webservice check for  pod
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(OPPodHelper.PodHelperInstance.GetSyncServiceEndPoint);
                    // Only FaultException is caught below; any other exception from this call,
                    // such as a missing endpoint, goes to the caller.
                    syncInfo = client.GetAllSyncProductInfo(envContext);

                    client.Close();
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // A license-access fault shows a "no licensed products" message with the account
                // number, using a shorter wording for the CHINA culture; any other fault shows the
                // default error. Both paths return before any comparison is made.
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease: FaultException", ex.ToString());
                //Cannot access the service. User license doesn"t exist.
                if (ex.Message.Equals(IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.ServiceUserAccessFault), StringComparison.InvariantCultureIgnoreCase))
                {
                    List<Inline> messageInlines = new List<Inline>();
                    Inline inline1 = new Run(this.localizationService.GetString("PFXIUM_No"));
                    Inline inline2 = new Run(" " + this.localizationService.GetString("PFXIU_UI_ProSystem"));
                    Inline inline3 = new Run(" " + this.localizationService.GetString("PFXIU_UI_fx"));
                    Inline inline5 = new Run(" " + this.localizationService.GetString("PFXIUM_NoLicenseProducts") + " : " + preferencedata.AccountNumber);
                    messageInlines.Add(inline1);
                    if (IULocalizationService.CultureName == IUCultureName.CHINA)
                    {
                        messageInlines.Add(inline5);
                    }
                    else
                    {
                        messageInlines.Add(inline2);
                        messageInlines.Add(inline3);
                        messageInlines.Add(inline5);
                    }

                    PFXMessageBoxN.Show(messageInlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
                    return diffSyncDetailList;
                }

                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                return diffSyncDetailList;
            }
            SyncDetail syncDetail = null;
            syncDetail = new SyncDetail();
            diffSyncDetailList.SyncDetailData = new ObservableCollection<SyncDetail>();
            // Products are matched to a saved release through ReleaseGroup equal to that release's
            // name; service products of other releases are ignored.
            foreach (SyncDetail localsyncdetail in syncdetail.SyncDetailData)
            {
                syncDetail = new SyncDetail();
                //get all the side by side releases from MelriLix Server
                List<ProductInfo> newReleaseProductList = syncInfo.ProductInfoList.FindAll(a => a.ReleaseGroup == localsyncdetail.Release);
                if (newReleaseProductList != null && newReleaseProductList.Count > 0)
                {
                    //localrelease
                    foreach (ProductInfo productInfo in newReleaseProductList)
                    {
                        // Example: the saved release lists A and B and the service now lists A, B
                        // and C for it, so only C is copied into the new SyncDetail.
                        if (localsyncdetail.ProductInfoList.Find(a => a.ShortName == productInfo.ShortName) == null)
                        {
                            // new product is added in servier side and need to be installed/upgraded.
                            AddProductList(productInfo, syncDetail);
                            LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetMissingSyncList :Adding new product", productInfo.ShortName);
                        }
                    }
                    // Releases with no new products are left out, so an empty result means nothing
                    // is missing.
                    if (syncDetail != null && syncDetail.ProductInfoList != null && syncDetail.ProductInfoList.Count> 0)
                    {
                        diffSyncDetailList.SyncDetailData.Add(syncDetail);
                    }
                }
            }

            return diffSyncDetailList;

        }

        /// <summary>
        /// Downloads the products found by GetMissingSyncList, one release after another, in
        /// missing-products mode. It primes the shared counters and the streaming client, then
        /// starts the first release; SetPreferenceData moves on to the next ones.
        /// </summary>
        public void DownloadMissingProducts(SyncDetailList syncDetaliList)
        {
            try
            {
                _productCount = 0;
                // With this flag set, TimerTick publishes to segment "OP" and SetPreferenceData
                // steps through _missingSyncDetails.
                _publishMissingproducts = true;
                IsSyncInProgress = true;

                _productInfoNo = 0;
                _iuComponetnInfoNo = 0;
                _localProgress = 0;
                _fileStreamingClient = new FileStreamingClient(new FileStreamingServiceProxy(), FileStreamingUtility.GetPageSize());


                // The progress divisor adds up the products of every release, because
                // _localProgress keeps growing across releases in this mode. Example: releases
                // with 2 and 3 products give 5, so each product is worth up to 20 points. IU
                // components are not counted here.
                foreach (SyncDetail syncDetail in syncDetaliList.SyncDetailData)
                {
                    _productCount += syncDetail.ProductInfoList.Count;
                }
                LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.DownloadMissingProducts :Product list count", _productCount.ToString());
                _missingSyncDetails = syncDetaliList.SyncDetailData;
                _missingSyncDetailNo = 0;
                foreach (SyncDetail syncDetail in syncDetaliList.SyncDetailData)
                {
                    _currentSyncDetail = syncDetail;
                    _currentSyncDetail.DownloadStatus = "Downloading";
                    PreformDownload();
                    // Later releases start one at a time from SetPreferenceData.
                    break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while starting stops the poll timer, clears the in-progress state,
                // marks the download failed and shows the default error.
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.DownloadUpdates", ex.ToString());
                _timer.Stop();
                IsSyncInProgress = false;
                isDownloadFailed = true;
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
            }
        }





        /// <summary>
        /// Reads the session and status file that both writers above produce; returns null when it
        /// is missing or unreadable.
        /// </summary>
        public static SyncDetailList CurrentReleaseUpdate()
        {
            return GetPastCheckUpdateList(CHECK_CURRENTUPDATE_FILENAME);
        }

        /// <summary>
        /// Gets the past check update list.
        /// </summary>
        /// <returns>List of past check update SyncDetail</returns>
        public static SyncDetailList GetPastCheckUpdateList(string filename)
        {
            SyncDetailList syncDetailList = null;

            try
            {
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
                // A file that does not exist yet is normal before the first sync, and null tells
                // the callers to start fresh.
                if (isoStore.GetFileNames(filename).Length == 0)
                {
                    return null;
                }

                using (var stream = new StreamReader(new IsolatedStorageFileStream(filename, FileMode.Open, isoStore)))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SyncDetailList));
                    syncDetailList = (SyncDetailList)xmlSerializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                // Deserialization and storage errors are only logged at audit level, and the
                // method then returns null.
                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetPastCheckUpdateList", ex.ToString());
            }

            return syncDetailList;
        }

        /// <summary>
        /// Builds the list of releases newer than the firm's current one, then copies the saved
        /// DownloadStatus onto each release that has the same name, so earlier results still show
        /// after a new check.
        /// </summary>
        public void CheckForUpdate()
        {
            // Reading new release from webservice
            SyncDetailList newReleaseList = GetAllSyncList();

            //Reading past release list from local file.
            SyncDetailList pastReleaseList = GetPastCheckUpdateList(CHECK_CURRENTUPDATE_FILENAME);

            if (newReleaseList != null && newReleaseList.SyncDetailData != null)
            {
                if (pastReleaseList != null)
                {
                    // Example: the saved list has R5 as "Fail" and the service again offers R5 and
                    // R6, so R5 shows "Fail" and R6 starts with no status.
                    foreach (SyncDetail psd in pastReleaseList.SyncDetailData)
                    {
                        foreach (SyncDetail nsd in newReleaseList.SyncDetailData)
                        {
                            if (psd.Release == nsd.Release)
                            {
                                nsd.DownloadStatus = psd.DownloadStatus;
                            }
                        }
                    }
                }
                // Replacing the collection raises SyncDetailDataList changed. When the service
                // returned nothing, the list already shown is kept.
                SyncDetailDataList = newReleaseList.SyncDetailData;

            }
        }


        /// <summary>
        /// Second 500 ms timer that runs the selected releases one after another. It waits between
        /// releases while a download is in progress.
        /// </summary>
        DispatcherTimer _downloadReleaseTimer = null;
        /// <summary>
        /// Starts a batch download of the releases the user selected. It creates the release timer
        /// on first use, restarts it only when no sync is running, and clears the status of each
        /// selected release so that an earlier "Fail" does not stop the new batch.
        /// </summary>
        public void DownLoadRelease()
        {
            _autoPublish = false;
            if (_downloadReleaseTimer == null)
            {
                _downloadReleaseTimer = new DispatcherTimer();
                _downloadReleaseTimer.Interval = TimeSpan.FromMilliseconds(500);
                _downloadReleaseTimer.Tick += _downloadReleaseTimer_Tick;
                _downloadReleaseTimer.Start();
                _currentdownloadrelase = 0;
            }
            else if (!IsSyncInProgress)
            {
                _downloadReleaseTimer.Start();
                _currentdownloadrelase = 0;
            }
            for (int i = SyncDetailDataList.Count - 1; i >= 0; i--)
            {
                if (SyncDetailDataList[i].IsSelected)
                {
                    SyncDetailDataList[i].DownloadStatus = "";
                }
            }

        }

        /// <summary>
        /// Each tick hands at most one release to DownloadRelease. The timer stops first and is
        /// started again only when more work may follow, so once nothing selected is left it stays
        /// stopped.
        /// </summary>
        void _downloadReleaseTimer_Tick(object sender, EventArgs e)
        {
            _downloadReleaseTimer.Stop();
            if (IsSyncInProgress)
            {
                // A release is still downloading, so the timer checks again in 500 ms.
                _downloadReleaseTimer.Start();
                return;
            }
            if (SyncDetailDataList != null)
            {
                // Scans from the end toward the start. When the list came from GetAllSyncList,
                // which puts the newest release first, the oldest selected release is therefore
                // downloaded first.
                for (int i = SyncDetailDataList.Count - 1; i >= 0; i--)
                {
                    // A release counts as done once its status equals the localized successful
                    // text that SetPreferenceData writes.
                    if (SyncDetailDataList[i].IsSelected && SyncDetailDataList[i].DownloadStatus != localizationService.GetString("PFXIU_UI_SUCCESSFUL"))
                    {
                        // A selected release that failed ends the whole batch, and the releases
                        // after it are not attempted.
                        if (SyncDetailDataList[i].DownloadStatus == "Fail")
                        {
                            _downloadReleaseTimer.Stop();
                            return;
                        }
                        DownloadRelease(SyncDetailDataList[i]);
                        _downloadReleaseTimer.Start();
                        return;
                    }
                }
            }
        }

        #region DOWNLOAD UPDATES

        /// <summary>
        /// Builds one SyncDetail with what the firm lacks (GetCurrentRelease), starts downloading
        /// it, and puts it at the top of the displayed list.
        /// </summary>
        public void DownloadUpdates()
        {
            SyncDetail syncDetail = new SyncDetail();
            GetCurrentRelease(syncDetail);
            DownloadRelease(syncDetail);
            // DownloadRelease only starts the timer-driven run, so the release name, which
            // GetCurrentRelease placed in CurrentRelease, is set while the download is still
            // going.
            syncDetail.Release = CurrentRelease;

            if (SyncDetailDataList == null)
                SyncDetailDataList = new ObservableCollection<SyncDetail>();
            SyncDetailDataList.Insert(0, syncDetail);
        }

        /// <summary>
        /// Looks up the pod for an account through the directory service; any failure is logged and
        /// the result is an empty string.
        /// </summary>
        public static string GetPodName(string accountNumber)
        {
            string podName = string.Empty;
            try
            {
                podName = DirectoryServiceHelper.Instance.GetPodAssignmentForAccount(accountNumber, false, null);

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager:GetPodName", ex);
            }

            return podName;
        }

        /// <summary>
        /// Starts downloading one release: it resets the shared counters, sets the release as
        /// _currentSyncDetail with status "Downloading", works out the progress divisor and queues
        /// the first step through PreformDownload.
        /// </summary>
        public void DownloadRelease(SyncDetail syncdetail)
        {
            try
            {
                _productCount = 0;
                IsSyncInProgress = true;

                _productInfoNo = 0;
                _iuComponetnInfoNo = 0;
                _localProgress = 0;

                _currentSyncDetail = syncdetail;
                _currentSyncDetail.DownloadStatus = "Downloading";

                if (_currentSyncDetail.ProductInfoList != null)
                {
                    LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.DownloadUpdates :Product list count", "<_currentSyncDetail.ProductInfoList.Count>: " + _currentSyncDetail.ProductInfoList.Count);
                    // The divisor counts the products plus the IU components of this release.
                    // Example: 3 products and 1 component give 4. The HotFixes folder is not
                    // counted.
                    _productCount = _currentSyncDetail.ProductInfoList.Count;
                }
                if (_currentSyncDetail.IUComponentInfoList != null)
                {
                    _productCount += _currentSyncDetail.IUComponentInfoList.Count;
                    LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.DownloadUpdates", "<_currentSyncDetail.IUComponentInfoList.Count>: " + _currentSyncDetail.IUComponentInfoList.Count);
                }
                // Page size comes from FileStreamingUtility. A new client each run means nothing
                // queued by an earlier release carries over.
                _fileStreamingClient = new FileStreamingClient(new FileStreamingServiceProxy(), FileStreamingUtility.GetPageSize());

                PreformDownload();

            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.DownloadUpdates", ex.ToString());
                _timer.Stop();
                IsSyncInProgress = false;
                isDownloadFailed = true;
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Publishes a product release to segment "OP" through the repository service; the
        /// segmentCode argument is not passed on.
        /// </summary>
        public static bool PublishUpdates(string segmentCode, IUProductKeyEnum productKey, Version productVersion)
        {
            bool isPublished = false;
            try
            {
                using (var client = new RepositoryManagerServiceClient())
                {
                    client.PublishReleaseToSegment("OP", productKey, productVersion);
                    client.Close();
                    isPublished = true;
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PublishUpdates", "Published " + productKey.ToString() + " " + productVersion.ToString());
                }
            }
            catch (Exception ex)
            {
                isPublished = false;
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.PublishUpdates", string.Format("Failed to publish the product {0} with exception {1}", productKey, ex));
                // The error is logged and rethrown, so a call that returns always returns true.
                throw;
            }

            return isPublished;
        }

        /// <summary>
        /// Creates IU release metadata with its flag set to true through the repository service.
        /// Like PublishUpdates, it logs any failure and rethrows it.
        /// </summary>
        public static bool PublishIUUpdates(IUComponentType iucomponenttype, Version version)
        {
            bool isPublished = false;
            try
            {
                using (var client = new RepositoryManagerServiceClient())
                {
                    client.CreateIUReleaseMetadata(iucomponenttype, version, true);
                    client.Close();
                    isPublished = true;
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PublishUpdates", "Published " + iucomponenttype.ToString() + " " + version.ToString());
                }
            }
            catch (Exception ex)
            {
                isPublished = false;
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.PublishUpdates", string.Format("Failed to publish the product {0} with exception {1}", iucomponenttype, ex));
                throw;
            }

            return isPublished;
        }

        /// <summary>
        /// Reports the firm's installed products and its database and SQL Server details to the
        /// sync service. Every error is logged and swallowed, so a failure here does not stop
        /// GetAllSyncList.
        /// </summary>
        public void SyncFirmOfficeInMELRILIXServer(List<ProductInfo> productInfoList)
        {
            try
            {
                string accno = IUInfo.AccountNo;
                EnvironmentContext environmentContext = EnvironmentData.GetEnvironmentData();
                Int32 accountno;
                Int32.TryParse(accno, out accountno);
                environmentContext.AccountNumber = accountno;
                environmentContext.IsAutoUpdateOn = IUInfo.IsAutoUpdateOn;

                List<NodeReleaseInfo> nodeReleaseInfoList = new List<NodeReleaseInfo>();


                foreach (ProductInfo productInfo in productInfoList)
                {
                    // Only products whose ProductCode is found installed by MsiHelper are
                    // reported, each with status Installed.
                    if (MsiHelper.IsProductInstalled(productInfo.ProductCode))
                    {
                        NodeReleaseInfo nodeReleaseInfo = Utils.GetNodeReleaseInfo(productInfo.ProductCode);
                        nodeReleaseInfo.IUProductKey = ProductTokenHelper.GetProductKey(productInfo.ProductToken);
                        nodeReleaseInfo.InstallStatusCode = InstallStatusCodeEnum.Installed;
                        nodeReleaseInfoList.Add(nodeReleaseInfo);
                    }
                }

                NodeServerInfo nodeServerInfo = null;
                using (RepositoryManagerServiceClient repositoryManagerServiceClient = new RepositoryManagerServiceClient())
                {
                    // Only the keys found in the global properties are copied onto NodeServerInfo;
                    // any missing key leaves its field unset.
                    Dictionary<string, string> globalProperties = repositoryManagerServiceClient.GetGlobalProperties();
                    repositoryManagerServiceClient.Close();
                    nodeServerInfo = new NodeServerInfo();
                    string propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("PLATFORM_CODE", out propertyValue))
                    {
                        nodeServerInfo.PlatformCode = propertyValue;
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("DB_RELEASENAME", out propertyValue))
                    {
                        nodeServerInfo.DBReleaseName = propertyValue;
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("DB_VERSION", out propertyValue))
                    {
                        nodeServerInfo.DBVersion = propertyValue;
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("DB_UPDATEDON", out propertyValue))
                    {
                        // Convert.ToDateTime throws on text it cannot parse, and the catch below
                        // then skips the whole report.
                        nodeServerInfo.DBUpdatedOn = Convert.ToDateTime(propertyValue);
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("SQLSERVER_VERSION", out propertyValue))
                    {
                        nodeServerInfo.SQLServerVersion = propertyValue;
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("SQLSERVER_HOSTNAME", out propertyValue))
                    {
                        nodeServerInfo.SQLServerHostName = propertyValue;
                    }

                    propertyValue = string.Empty;
                    if (globalProperties.TryGetValue("SQLSERVER_INSTANCENAME", out propertyValue))
                    {
                        nodeServerInfo.SQLServerInstanceName = propertyValue;
                    } 
                }
                using (SyncServiceClient client = new SyncServiceClient())
                {
                    //webservice check for  pod
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(OPPodHelper.PodHelperInstance.GetSyncServiceEndPoint);
                    client.SyncFirmOfficeInfo(environmentContext, nodeServerInfo, nodeReleaseInfoList);
                    client.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteServerErrorLog("SyncManager.SyncFirmOfficeInMELRILIXServer", ex);
            }
        }
        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Returns one SyncDetail for each service release that is newer than the firm's latest
        /// release, newest first, filled with that release's products and IU components. It returns
        /// null on a missing endpoint (after the retry dialog) or on any other error, and an empty
        /// list on a service fault.
        /// </summary>
        public SyncDetailList GetAllSyncList()
        {
            SyncDetailList syncDetailList = new SyncDetailList();
            SyncProductInfo syncInfo = null;
            SyncProductInfo melrilixSyncInfo = null;


            try
            {
                OPPreferencesData preferencedata = OPServerPreferenceManger.GetPreferencesData();
                EnvironmentContext envContext = EnvironmentData.GetEnvironmentData();
                try
                {
                    Int32 accountno;
                    Int32.TryParse(preferencedata.AccountNumber, out accountno);
                    envContext.AccountNumber = accountno;
                    using (var client = new SyncServiceClient())
                    {
                        //webservice check for  pod
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(OPPodHelper.PodHelperInstance.GetSyncServiceEndPoint);

                        syncInfo = client.GetAllSyncProductInfo(envContext);

                        client.Close();
                    }
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease: FaultException", ex.ToString());
                    //Cannot access the service. User license doesn"t exist.
                    if (ex.Message.Equals(IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.ServiceUserAccessFault), StringComparison.InvariantCultureIgnoreCase))
                    {
                        List<Inline> messageInlines = new List<Inline>();
                        Inline inline1 = new Run(this.localizationService.GetString("PFXIUM_No"));
                        Inline inline2 = new Run(" " + this.localizationService.GetString("PFXIU_UI_ProSystem"));
                        Inline inline3 = new Run(" " + this.localizationService.GetString("PFXIU_UI_fx"));
                        Inline inline5 = new Run(" " + this.localizationService.GetString("PFXIUM_NoLicenseProducts") + " : " + preferencedata.AccountNumber);
                        messageInlines.Add(inline1);
                        if (IULocalizationService.CultureName == IUCultureName.CHINA)
                        {
                            messageInlines.Add(inline5);
                        }
                        else
                        {
                            messageInlines.Add(inline2);
                            messageInlines.Add(inline3);
                            messageInlines.Add(inline5);
                        }

                        PFXMessageBoxN.Show(messageInlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
                        return syncDetailList;
                    }

                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                    return syncDetailList;
                }
                

                // The firm's own product info comes from CoreLocalSingleton and uses the context
                // stored by the constructor.
                melrilixSyncInfo = CoreLocalSingleton.Instance.GetSyncProductInfo(_environmentContext);
                syncDetailList.SyncDetailData = new ObservableCollection<SyncDetail>();

                // The firm reports its installed state to the service before the comparison is
                // made.
                SyncFirmOfficeInMELRILIXServer(melrilixSyncInfo.ProductInfoList);

                int firmsequenceno = 0;
                string firmcurrentreleasename = string.Empty;

                // Sorting by SequenceNo leaves the firm's newest release last. With no firm
                // releases, firmsequenceno stays 0 and every service release with a higher number
                // is offered.
                if (melrilixSyncInfo.ReleaseNameList.Count > 0)
                {
                    melrilixSyncInfo.ReleaseNameList = melrilixSyncInfo.ReleaseNameList.OrderBy(releaseName => releaseName.SequenceNo).ToList();
                    firmsequenceno = melrilixSyncInfo.ReleaseNameList[melrilixSyncInfo.ReleaseNameList.Count - 1].SequenceNo;
                    firmcurrentreleasename = melrilixSyncInfo.ReleaseNameList[melrilixSyncInfo.ReleaseNameList.Count - 1].Name;
                }

                List<ReleaseName> sidebysideReleaseName = null;
                // The firm's release is matched to the service list by name, and the service's own
                // SequenceNo for that name is used as the cut-off.
                if (syncInfo.ReleaseNameList.Count > 0)
                {
                    syncInfo.ReleaseNameList = syncInfo.ReleaseNameList.OrderBy(releaseName => releaseName.SequenceNo).ToList();
                    if (!string.IsNullOrEmpty(firmcurrentreleasename))
                    {
                        // If the firm's latest name is not in the service list, Find returns null
                        // and reading SequenceNo throws; the general catch below logs this and the
                        // method returns null.
                        firmsequenceno = syncInfo.ReleaseNameList.Find(a => a.Name == firmcurrentreleasename).SequenceNo;
                    }
                    sidebysideReleaseName = syncInfo.ReleaseNameList.FindAll(releaseNameList => releaseNameList.SequenceNo > firmsequenceno);
                }
                if (sidebysideReleaseName != null && sidebysideReleaseName.Count > 0)
                {
                    sidebysideReleaseName = sidebysideReleaseName.OrderByDescending(a => a.SequenceNo).ToList();
                    foreach (var releaseName in sidebysideReleaseName)
                    {
                        SyncDetail syncDetailData = new SyncDetail();
                        syncDetailData.Release = releaseName.Name;
                        syncDetailData.SequenceNumber = releaseName.SequenceNo;

                        //get all the side by side releases from MelriLix Server
                        List<ProductInfo> newReleaseProductList = syncInfo.ProductInfoList.FindAll(productList => productList.ReleaseGroup == releaseName.Name);
                        if (newReleaseProductList != null && newReleaseProductList.Count > 0)
                        {
                            foreach (ProductInfo productInfo in newReleaseProductList)
                            {
                                AddProductList(productInfo, syncDetailData);
                            }

                        }

                        // IU components are matched through ReleaseName; AddIUManagerProducts
                        // keeps one entry per release name and component type.
                        List<IUComponentInfo> newReleaseIUComponentList = syncInfo.IUComponentInfoList.FindAll(iuComponentInfo => iuComponentInfo.ReleaseName == releaseName.Name);
                        if (newReleaseIUComponentList != null && newReleaseIUComponentList.Count > 0)
                        {
                            foreach(IUComponentInfo iuComponentInfo in newReleaseIUComponentList)
                            {
                                AddIUManagerProducts(syncDetailData, iuComponentInfo);
                            }
                            
                        }

                        syncDetailList.SyncDetailData.Add(syncDetailData);
                    }
                }

                return syncDetailList;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // Only the missing-endpoint case offers Retry; the method returns null whatever is
                // chosen.
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease: EndpointNotFoundException", ex.ToString());
                ShowErrorMessage();
                return null;
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease: FaultException", ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Shows the "cannot connect" dialog with Retry and Cancel, with the first line drawn at 18
        /// points in a fixed colour. Retry runs GetAllSyncList again, which can show this dialog
        /// again while the endpoint is still unreachable.
        /// </summary>
        private bool ShowErrorMessage()
        {
            List<PFXMessageBoxCustomButtons> buttons = new List<PFXMessageBoxCustomButtons>();
            PFXMessageBoxCustomButtons button1 = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry"),
                true, false);
            buttons.Add(button1);
            PFXMessageBoxCustomButtons button2 = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel"),
                false, false);
            buttons.Add(button2);

            List<Inline> messageInlines = new List<Inline>();
            Inline inline1 = new Run(this.localizationService.GetString("PXMIUM_NoConnectSrvr") + Environment.NewLine);
            inline1.FontSize = 18;
            inline1.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(Convert.ToByte("00", 16), Convert.ToByte("33", 16), Convert.ToByte("99", 16)));
            Inline inline2 = new Run(this.localizationService.GetString("PFXIUM_RetryCancelSkip"));
            messageInlines.Add(inline1);
            messageInlines.Add(inline2);

            IPFXMessageBoxResult pfxMessageBoxResultCustom = PFXMessageBoxN.Show(messageInlines, IUManagerFields.IUM_ApplicationTitle, buttons, PFXMessageBoxImage.Error);

            // Returns false after a retry and true on Cancel.
            if (pfxMessageBoxResultCustom.customSelectedButton == PFXMessageBoxSelectedCustomButton.Ok)
            {
                GetAllSyncList();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches the firm's current SyncProductInfo and saves it as FirmSyncInfo.xml under the
        /// shared lock. A null result writes nothing; errors are logged, and the return value is
        /// true in every case.
        /// </summary>
        public static bool WriteFirmSyncProductInfo()
        {
            SyncProductInfo syncProductInfo = null;
            try
            {
                syncProductInfo = CoreLocalSingleton.Instance.GetSyncProductInfo(EnvironmentData.GetEnvironmentData());

                lock (_lockObj)
                {
                    if (syncProductInfo != null)
                    {
                        IsolatedStorageFile isoStore = System.IO.IsolatedStorage.IsolatedStorageFile.GetMachineStoreForAssembly();
                        using (var stream = new StreamWriter(new IsolatedStorageFileStream(FIRM_CURRENT_SYNCINFO_FILENAME, FileMode.Create, FileAccess.Write, isoStore)))
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SyncProductInfo));
                            xmlSerializer.Serialize(stream, syncProductInfo);
                        }
                        isoStore.Dispose();
                        isoStore.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager-WriteFirmSyncProductInfo", ex.ToString());
            }
            return true;
        }

        /// <summary>
        /// Reads back the saved firm SyncProductInfo; returns null when the file is missing or
        /// cannot be deserialized.
        /// </summary>
        public static SyncProductInfo ReadFirmSyncProductInfo()
        {
            SyncProductInfo syncProductInfo = null;

            try
            {
                IsolatedStorageFile isoStore = System.IO.IsolatedStorage.IsolatedStorageFile.GetMachineStoreForAssembly();
                if (isoStore.GetFileNames(FIRM_CURRENT_SYNCINFO_FILENAME).Length == 0)
                {
                    return null;
                }

                using (var stream = new StreamReader(new IsolatedStorageFileStream(FIRM_CURRENT_SYNCINFO_FILENAME, FileMode.Open, isoStore)))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SyncProductInfo));
                    syncProductInfo = (SyncProductInfo)xmlSerializer.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager-WriteFirmSyncProductInfo", ex.ToString());
            }

            return syncProductInfo;
        }

        /// <summary>
        /// Preferences are loaded once and then reused by PreformDownload, TimerTick and
        /// GetCurrentRelease; PreformDownload overwrites their RepositoryLocation with the
        /// service's root path.
        /// </summary>
        private OPPreferencesData preferencedata;
        /// <summary>
        /// Runs one step of the current release's download. The steps come in a fixed order: each
        /// product folder (with its prerequisite files), then the HotFixes folder once, then each
        /// IU component folder. When a step is queued the poll timer starts, and TimerTick calls
        /// back here after the step is done. When nothing is left, SetPreferenceData ends the
        /// release. Any error stops the run and requests shutdown.
        /// </summary>
        private void PreformDownload()
        {
            try
            {
                if (_currentSyncDetail != null)
                {
                    if (preferencedata == null)
                    {
                        preferencedata = OPServerPreferenceManger.GetPreferencesData();
                    }

                    // The root path is asked for only once per instance and cached, because this
                    // method runs again for every item.
                    if (string.IsNullOrEmpty(_repositoryRootPath))
                    {
                        using (var client = new RepositoryManagerServiceClient())
                        {
                            _repositoryRootPath = client.GetRepositoryRootPath();
                            client.Close();
                        }
                        LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.PreformDownload", "<_repositoryRootPath>: " + (_repositoryRootPath != null ? _repositoryRootPath : "null"));
                    }


                    preferencedata.RepositoryLocation = _repositoryRootPath;


                    string downloadFolderPathLocal = string.Empty;
                    // True while _productInfoNo is still a valid index. Example: with 3 products,
                    // indexes 0 to 2 go through this branch, and at 3 control falls through to the
                    // HotFixes branch.
                    if (_currentSyncDetail.ProductInfoList != null && _currentSyncDetail.ProductInfoList.Count - 1 >= _productInfoNo)
                    {
                        //download product infos
                        LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.PreformDownload", "Going to download product  <_currentsyncDeatail.ProductInfoList>:" + _currentSyncDetail.ProductInfoList.Count + " <_currentsyncDeatail.ProductInfoList[_productno].Title>:" + _currentSyncDetail.ProductInfoList[_productInfoNo].Title + " <preferenceData.ISPrimaryServer>: " + preferencedata.ISPrimaryServer);
                        // Without a repository location no local path can be built, so the run is
                        // stopped and application shutdown is requested.
                        if (string.IsNullOrEmpty(preferencedata.RepositoryLocation))
                        {
                            _timer.Stop();
                            IsSyncInProgress = false;
                            isDownloadFailed = true;
                            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                            IUManagerHelper.ApplicationShutDown();
                        }

                        if (preferencedata.ISPrimaryServer)
                        {
                            // The local folder is root\ShortName\ProductVersion. Example: root
                            // D:\Repo, ShortName Tax and a version that prints as 2.1.0 give
                            // D:\Repo\Tax\2.1.0.
                            downloadFolderPathLocal = Path.Combine(preferencedata.RepositoryLocation, _currentSyncDetail.ProductInfoList[_productInfoNo].ShortName);

                            downloadFolderPathLocal = Path.Combine(downloadFolderPathLocal, _currentSyncDetail.ProductInfoList[_productInfoNo].ProductVersion.ToString());

                            if (Directory.Exists(downloadFolderPathLocal))
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.PreformDownload", "Folder Exist. <downloadFolderPathLocal>: " + downloadFolderPathLocal);
                            }
                            else
                            {
                                try
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload", "Creating folder. <downloadFolderPathLocal>: " + downloadFolderPathLocal);

                                    // The folder is created only when both a user name and a
                                    // password are stored, inside a UserAccessRightsHelper built
                                    // from the domain and those credentials.
                                    if (!string.IsNullOrEmpty(preferencedata.UserName) && !string.IsNullOrEmpty(preferencedata.Password))
                                    {
                                        using (UserAccessRightsHelper uarh = new UserAccessRightsHelper(preferencedata.Domain, preferencedata.UserName, preferencedata.Password))
                                        {
                                            Directory.CreateDirectory(downloadFolderPathLocal);
                                        }
                                    }

                                    
                                }
                                catch (Exception ex)
                                {
                                    // A folder creation error shows a message and ends the step.
                                    LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.PreformDownload-CreatingFolder", ex.ToString());
                                    _timer.Stop();
                                    IsSyncInProgress = false;
                                    isDownloadFailed = true;
                                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                                    return;
                                }



                                // Waits one second before checking that the folder exists; if it
                                // still does not, this is only logged and the download is queued
                                // anyway.
                                System.Threading.Thread.Sleep(1000);


                                if (!Directory.Exists(downloadFolderPathLocal))
                                {
                                    LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.PreformDownload", "Failed to create folder " + downloadFolderPathLocal);
                                }
                            }
                        }

                        if (preferencedata != null)
                        {
                            if (!string.IsNullOrEmpty(preferencedata.UserName) && !string.IsNullOrEmpty(preferencedata.Password))
                            {
                                using (UserAccessRightsHelper uarh = new UserAccessRightsHelper(preferencedata.Domain, preferencedata.UserName, preferencedata.Password))
                                {
                                    // The remote path uses the same ShortName\version layout as
                                    // the local folder, so the downloaded tree mirrors the
                                    // server's.
                                    string targetUrlPath = _currentSyncDetail.ProductInfoList[_productInfoNo].ShortName + "\\" + _currentSyncDetail.ProductInfoList[_productInfoNo].ProductVersion.ToString();

                                    LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.PreformDownload", "<targetUrlPath>: " + targetUrlPath);
                                    _fileStreamingClient.QueueFolderDownload(downloadFolderPathLocal, targetUrlPath, true);

                                    //Download prerequisitefile.
                                    if (_currentSyncDetail.ProductInfoList[_productInfoNo].PrerequsiteProductList != null)
                                    {
                                        //Populate prerequisite files collection.
                                        Dictionary<string, string> preRequisiteFileList = GetPrerequisiteFileList(_currentSyncDetail.ProductInfoList[_productInfoNo].PrerequsiteProductList);
                                        // Prerequisite files go to the explicit repository paths
                                        // built by GetPrerequisiteFileList instead of into the
                                        // product folder.
                                        _fileStreamingClient.QueueFileDownloadWithSpecificTargetLocation(preRequisiteFileList, false);
                                    }
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload - Download ProductInfo folder", "User credential is not available to create file.");
                            }
                        }
                        // Polling starts only after the download is queued; TimerTick then waits
                        // for IsBusy to turn false.
                        _timer.Start();
                    }
                    else if (!_isHotFixedFolderSynced)
                    {
                        // Reached after the last product. The HotFixes folder under the root is
                        // cleared and downloaded again, and only on the primary server.
                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload", "Going to download Hotfixes folder.");
                        if (preferencedata.ISPrimaryServer)
                        {
                            if (!string.IsNullOrEmpty(preferencedata.UserName) && !string.IsNullOrEmpty(preferencedata.Password))
                            {
                                using (UserAccessRightsHelper uarh = new UserAccessRightsHelper(preferencedata.Domain, preferencedata.UserName, preferencedata.Password))
                                {
                                    // CreateIUManagerFolder first deletes the existing files, so
                                    // HotFixes on disk matches the server after the download.
                                    downloadFolderPathLocal = Path.Combine(preferencedata.RepositoryLocation, "HotFixes");
                                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload():CreateIUManagerFolder()", "CreateIUManagerFolder in " + downloadFolderPathLocal);
                                    CreateIUManagerFolder(downloadFolderPathLocal);
                                    _fileStreamingClient.QueueFolderDownload(downloadFolderPathLocal, "HotFixes", false);
                                }
                            }
                            else
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload - Download Hotfixes folder", "User credential is not available to create file.");
                            }

                            _timer.Start();
                        }
                    }
                    else
                    {
                        // Last phase: one IU component folder per step, at root\DownloadPath,
                        // cleared before the download just like HotFixes.
                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload", "Going to download IUComponent");
                        //download IU Manager liunks
                        if (_currentSyncDetail.IUComponentInfoList != null)
                        {
                            // Same index check as for products: with 2 components, indexes 0 and 1
                            // are downloaded and index 2 ends the release.
                            if (_currentSyncDetail.IUComponentInfoList.Count - 1 >= _iuComponetnInfoNo)
                            {

                                if (preferencedata.ISPrimaryServer)
                                {
                                    downloadFolderPathLocal = Path.Combine(_repositoryRootPath, _currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].DownloadPath);
                                    if (!string.IsNullOrEmpty(preferencedata.UserName) && !string.IsNullOrEmpty(preferencedata.Password))
                                    {
                                        using (UserAccessRightsHelper uarh = new UserAccessRightsHelper(preferencedata.Domain, preferencedata.UserName, preferencedata.Password))
                                        {
                                            LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload():CreateIUManagerFolder()", "CreateIUManagerFolder in " + downloadFolderPathLocal);
                                            CreateIUManagerFolder(downloadFolderPathLocal);

                                            _fileStreamingClient.QueueFolderDownload(downloadFolderPathLocal, _currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].DownloadPath, true);
                                        }
                                    }
                                    else
                                    {
                                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.PreformDownload - Download IUComponent folder", "User credential is not available to create file.");
                                    }

                                    _timer.Start();
                                }

                            }
                            else
                            {
                                SetPreferenceData(preferencedata);
                            }
                        }
                        else
                        {
                            SetPreferenceData(preferencedata);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any step error cancels the streaming client and waits 100 ms before showing the
                // error and requesting shutdown.
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.PreformDownload", ex.ToString());
                _timer.Stop();
                IsSyncInProgress = false;
                isDownloadFailed = true;
                _fileStreamingClient.Cancel();
                System.Threading.Thread.Sleep(100);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                IUManagerHelper.ApplicationShutDown();
            }
        }

        /// <summary>
        /// Maps each prerequisite's relative StoragePath\FileName to the same path under the
        /// repository root. Example: StoragePath Prereq\Net and FileName a.exe give the key
        /// Prereq\Net\a.exe and the value root\Prereq\Net\a.exe. It returns null for a null or
        /// empty list.
        /// </summary>
        private Dictionary<string, string> GetPrerequisiteFileList(List<PrerequisiteProduct> prerequisiteProductList)
        {
            if (prerequisiteProductList != null && prerequisiteProductList.Count > 0)
            {
                Dictionary<string, string> prerequisiteFileList = new Dictionary<string, string>();
                string fullfilePath = string.Empty;


                foreach (PrerequisiteProduct prerequisiteProduct in prerequisiteProductList)
                {
                    fullfilePath = prerequisiteProduct.StoragePath + "\\" + prerequisiteProduct.FileName;
                    // Dictionary.Add throws on a repeated key, so two prerequisites with the same
                    // path fail the step through PreformDownload's catch.
                    prerequisiteFileList.Add(fullfilePath, Path.Combine(_repositoryRootPath, fullfilePath));
                }
                return prerequisiteFileList;
            }
            return null;
        }

        /// <summary>
        /// Gives an empty folder for a fresh download: it force-deletes the files of an existing
        /// folder, then creates the folder, waits 100 ms and logs if the folder is still missing.
        /// </summary>
        private static void CreateIUManagerFolder(string downloadFolderPathLocal)
        {
            if (Directory.Exists(downloadFolderPathLocal))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.CreateIUManagerFolder", "Directory exists in " + downloadFolderPathLocal);
                Utils.ForceDeleteDirectoryFiles(downloadFolderPathLocal);
                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.CreateIUManagerFolder", "Successfully deleted all files in " + downloadFolderPathLocal);
            }
            Directory.CreateDirectory(downloadFolderPathLocal);
            LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.CreateIUManagerFolder", "Created Directory in " + downloadFolderPathLocal);
            System.Threading.Thread.Sleep(100);

            if (!Directory.Exists(downloadFolderPathLocal))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.CreateIUManagerFolder", "Failed to created folder <downloadFolderPathLocal>: " + downloadFolderPathLocal);
            }
        }

        /// <summary>
        /// Loads the last saved release list, sync date and result for display, or shows the "not
        /// attempted" text when nothing is saved, and sets the preferences text to manual or
        /// automatic sync.
        /// </summary>
        private void Refresh()
        {
            SyncDetailList syncDetailList = GetPastCheckUpdateList(CHECK_CURRENTUPDATE_FILENAME);
            if (syncDetailList != null)
            {
                SyncDetailDataList = syncDetailList.SyncDetailData;
                RecentSyncDate = syncDetailList.RecentSyncDate;
                LastDownloadResult = syncDetailList.LastDownloadResult;
            }
            else
            {
                LastDownloadResult = localizationService.GetString("PFXIUM_NotAttempted");
            }

            if (OPServerPreferenceManger.GetPreferencesData().ISSyncManual)
            {
                PreferencesSetting = localizationService.GetString("PFXIUM_Manually");
            }
            else
            {
                PreferencesSetting = localizationService.GetString("PFXIUM_AutoSync");
            }
        }

        /// <summary>
        /// Finishes a normal single-release run: it stamps the current time, merges the release
        /// into the status file, clears the in-progress state, hides the download area and stops
        /// polling.
        /// </summary>
        private void WriteStatus()
        {
            _currentSyncDetail.Date = DateTime.Now;
            WriteIntoCheckUpdateStatusFile(_currentSyncDetail, "User");
            IsSyncInProgress = false;
            DownloadVisibility = Visibility.Collapsed;
            _timer.Stop();
        }

        /// <summary>
        /// Chooses which service products go into syncDetail. Each is added when the firm has no
        /// sync info or no products. Otherwise it is added once for every firm product with the
        /// same ProductCode and a lower ProductVersion than the service one. Codes the firm list
        /// does not hold are not added on this path.
        /// </summary>
        private void GetProductList(SyncProductInfo syncProductInfo, SyncDetail syncDetail, SyncProductInfo localSyncInfo)
        {
            LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetProductList", syncProductInfo.ProductInfoList != null ? syncProductInfo.ProductInfoList.Count.ToString() : "null");

            if (syncProductInfo.ProductInfoList != null)
            {
                foreach (ProductInfo productInfo in syncProductInfo.ProductInfoList)
                {
                    if (localSyncInfo == null)
                    {
                        // client doesn't have any of these products
                        LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetProductList", "Adding in syncDetail. <productInfo.ProductShortName>: " + productInfo.ShortName);
                        AddProductList(productInfo, syncDetail);
                        continue;
                    }
                    if (localSyncInfo.ProductInfoList != null && localSyncInfo.ProductInfoList.Count > 0)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetProductList", " <localSyncInfo>: " + localSyncInfo.ProductInfoList.Count.ToString());
                        foreach (ProductInfo localSyncproductInfoList in localSyncInfo.ProductInfoList)
                        {
                            // Example: the firm has code X at 1.2 and the service offers X at 1.3,
                            // so X is added; if the firm list held two X entries below 1.3, X
                            // would be added twice.
                            if ((localSyncproductInfoList.ProductCode == productInfo.ProductCode) && (productInfo.ProductVersion > localSyncproductInfoList.ProductVersion))
                            {
                                LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetProductList", "Adding in syncDetail. <productInfo.ProductShortName>" + productInfo.ShortName);
                                AddProductList(productInfo, syncDetail);
                            }
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.GetProductList", "Adding in syncDetail. <productInfo.ProductShortName>: " + productInfo.ShortName);
                        AddProductList(productInfo, syncDetail);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the service product into a new ProductInfo and appends it to syncdetail, creating
        /// the list on first use. Duplicate products are not checked here.
        /// </summary>
        private void AddProductList(ProductInfo productinfo, SyncDetail syncdetail)
        {
            ProductInfo product = new ProductInfo();
            product.ProductCode = productinfo.ProductCode;
            product.PreviousProductCodes = productinfo.PreviousProductCodes;
            product.ProductId = productinfo.ProductId;
            product.Title = productinfo.Title;
            product.ProductToken = productinfo.ProductToken;
            product.ProductVersion = productinfo.ProductVersion;
            product.ShortName = productinfo.ShortName;
            product.ReleaseGroup = productinfo.ReleaseGroup;
            product.SetupFolderUri = productinfo.SetupFolderUri;
            product.PrerequsiteProductList = productinfo.PrerequsiteProductList;
            product.ProductKey = productinfo.ProductKey;
            product.ProductCategory = productinfo.ProductCategory;
            product.ProductVersion = productinfo.ProductVersion;
            if (syncdetail.ProductInfoList == null)
                syncdetail.ProductInfoList = new List<ProductInfo>();

            syncdetail.ProductInfoList.Add(product);
        }

        /// <summary>
        /// Decides which service IU components the firm needs, adds them to syncDetail through
        /// GetIUComponentVersion and returns the highest ReleaseVersion added, or null when none is
        /// added. A firm with no info or no components takes every service component.
        /// </summary>
        private static Version IUComponentInfoList(SyncDetail syncDetail, SyncProductInfo melrilixSyncProductInfo, SyncProductInfo firmSyncProductInfo)
        {
            Version latestVersion = null;
            if (melrilixSyncProductInfo.IUComponentInfoList != null)
            {
                foreach (IUComponentInfo iuComponentInfo in melrilixSyncProductInfo.IUComponentInfoList)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUManagerList", "<iuManagerInfo.ReleaseVersion>: " + iuComponentInfo.ReleaseVersion);
                    if (firmSyncProductInfo == null)
                    {
                        // client doesn't have any products
                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManger.GetIUManagerList", "IUManager is not found in firm repository. Adding the melrilix component" + iuComponentInfo.ReleaseVersion);
                        latestVersion = GetIUComponentVersion(iuComponentInfo,syncDetail, latestVersion);
                        continue;
                    }

                    if (firmSyncProductInfo.IUComponentInfoList != null && firmSyncProductInfo.IUComponentInfoList.Count > 0)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUManagerList", "<firmSyncProductInfo.IUManagerEditions.Count>: " + firmSyncProductInfo.IUComponentInfoList.Count);

                        IUComponentInfo iuComponentDataInfo;
                        if (iuComponentInfo.IUComponentType == IUComponentType.IUManager)
                        {
                            // Single needs exactly one IUManager entry in the firm list; none or
                            // several throw InvalidOperationException, which GetCurrentRelease's
                            // outer catch turns into an error and a shutdown request.
                            iuComponentDataInfo = firmSyncProductInfo.IUComponentInfoList.Single(O => O.IUComponentType.Equals(IUComponentType.IUManager));
                            LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUManagerList", "<iuManagerDataInfo.ReleaseVersion>: " + iuComponentDataInfo.ReleaseVersion);
                            if (iuComponentDataInfo != null && iuComponentInfo.ReleaseVersion != null && iuComponentDataInfo.ReleaseVersion != null)
                            {
                                // Version compares each part as a number: a service version of
                                // 3.10.0 is newer than a firm version of 3.9.2, although the text
                                // "3.10.0" sorts before "3.9.2".
                                if (new Version(iuComponentInfo.ReleaseVersion) > new Version(iuComponentDataInfo.ReleaseVersion))
                                {
                                    latestVersion = GetIUComponentVersion(iuComponentInfo, syncDetail, latestVersion);
                                }
                            }
                        }
                        else
                        {
                            // Every component type other than IUManager is compared against the
                            // firm's RPA entry; with no such entry it is not added.
                            iuComponentDataInfo = firmSyncProductInfo.IUComponentInfoList.SingleOrDefault(O => O.IUComponentType.Equals(IUComponentType.RPA));
                            if (iuComponentDataInfo != null && iuComponentInfo.ReleaseVersion != null && iuComponentDataInfo.ReleaseVersion != null)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUManagerList", "<iuManagerDataInfo.ReleaseVersion>: " + iuComponentDataInfo.ReleaseVersion);
                                if (new Version(iuComponentInfo.ReleaseVersion) > new Version(iuComponentDataInfo.ReleaseVersion))
                                {
                                    latestVersion = GetIUComponentVersion(iuComponentInfo, syncDetail, latestVersion);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The firm has no component entries at all, so each service component is
                        // taken without a version check.
                        LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUManagerList", "<iuManagerInfo.ReleaseVersion>: " + iuComponentInfo.ReleaseVersion);
                        latestVersion = GetIUComponentVersion(iuComponentInfo, syncDetail, latestVersion);
                    }

                }
            }
            return latestVersion;
        }

        /// <summary>
        /// Adds the component to syncdetail and returns the higher of the version passed in and the
        /// component's ReleaseVersion. A null or empty ReleaseVersion leaves the version passed in
        /// unchanged; text that is not a valid version makes the Version constructor throw.
        /// </summary>
        private static Version GetIUComponentVersion(IUComponentInfo iuComponentInfo, SyncDetail syncdetail, Version version)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetIUComponentVersion", "<iuManagerInfo.ReleaseVersion>: " + iuComponentInfo.ReleaseVersion + " <iuManagerInfo.IsServerEdition>: " + iuComponentInfo.IUComponentType.ToString());
            AddIUManagerProducts(syncdetail, iuComponentInfo);
            if (version == null)
            {
                if (!string.IsNullOrEmpty(iuComponentInfo.ReleaseVersion))
                {
                    version = new Version(iuComponentInfo.ReleaseVersion);
                }
            }
            else
            {
                if (iuComponentInfo.ReleaseVersion != null)
                {
                    if (!string.IsNullOrEmpty(iuComponentInfo.ReleaseVersion))
                    {
                        Version tempVersion = new Version(iuComponentInfo.ReleaseVersion);
                        // Example: the running maximum is 2.0 and this component is 2.5, so 2.5 is
                        // returned; a component at 1.8 would leave 2.0.
                        if (tempVersion > version)
                            version = tempVersion;
                    }
                }
                else
                {
                    return version;
                }
            }
            return version;
        }

        /// <summary>
        /// Adds a copy of the component to syncDetail, first removing any entry with the same
        /// ReleaseName and IUComponentType, so each pair appears only once and the copy added last
        /// is the one kept.
        /// </summary>
        private static void AddIUManagerProducts(SyncDetail syncDetail, IUComponentInfo iuComponentInfo)
        {
            LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.AddIUManagerProducts", "IUManager component Adding.  <syncdetail.IUComponentInfoList.Count>:" + (syncDetail.IUComponentInfoList != null ? syncDetail.IUComponentInfoList.Count.ToString():"null"));
            IUComponentInfo iuComponentinfo = new IUComponentInfo();
            iuComponentinfo.DownloadPath = iuComponentInfo.DownloadPath;
            iuComponentinfo.IUComponentType = iuComponentInfo.IUComponentType;
            iuComponentinfo.ReleaseVersion = iuComponentInfo.ReleaseVersion;
            iuComponentinfo.ReleaseName = iuComponentInfo.ReleaseName;
            var iumanagerData = syncDetail.IUComponentInfoList.Find(a => a.ReleaseName == iuComponentInfo.ReleaseName && a.IUComponentType == iuComponentInfo.IUComponentType);
            if (iumanagerData != null)
            {
                syncDetail.IUComponentInfoList.Remove(iumanagerData);
            }
            syncDetail.IUComponentInfoList.Add(iuComponentinfo);
        }

        /// <summary>
        /// Fills syncdetail with every product and IU component the firm lacks compared with the
        /// service, and sets CurrentRelease and IsNewReleaseAvailable. Service failures show a
        /// message and request shutdown.
        /// </summary>
        private void GetCurrentRelease(SyncDetail syncdetail)
        {
            SyncProductInfo melrilixSyncInfo = null;
            SyncProductInfo firmSyncInfo = null;

            try
            {
                if (preferencedata == null)
                {
                    preferencedata = OPServerPreferenceManger.GetPreferencesData();
                }

                EnvironmentContext envContext = EnvironmentData.GetEnvironmentData();
                try
                {
                    Int32 accountno;
                    Int32.TryParse(preferencedata.AccountNumber, out accountno);
                    envContext.AccountNumber = accountno;

                    using (var client = new SyncServiceClient())
                    {
                        //webservice check for  pod
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(OPPodHelper.PodHelperInstance.GetSyncServiceEndPoint);

                        melrilixSyncInfo = client.GetSyncProductInfo(envContext);

                        client.Close();
                    }
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease: FaultException", ex.ToString());
                    if (ex.Message.Equals(IUExceptionHelper.GetErrorCode(IUExceptionHelper.IUErrorConstant.ServiceUserAccessFault), StringComparison.InvariantCultureIgnoreCase))
                    {
                        IsSyncInProgress = false;
                        isDownloadFailed = true;
                        List<Inline> messageInlines = new List<Inline>();
                        if (messageInlines.Count > 0)
                        {
                            messageInlines.Clear();
                        }
                        Inline inline1 = new Run(localizationService.GetString("PFXIUM_No"));
                        Inline inline2 = new Run(" " + localizationService.GetString("PFXIU_UI_ProSystem"));
                        Inline inline3 = new Run(" " + localizationService.GetString("PFXIU_UI_fx"));
                        Inline inline5 = new Run(" " + localizationService.GetString("PFXIUM_NoLicenseProducts") + " : " + preferencedata.AccountNumber);

                        if (IULocalizationService.CultureName == IUCultureName.CHINA)
                        {
                            messageInlines.Add(inline1);
                            messageInlines.Add(inline5);
                        }
                        else
                        {
                            messageInlines.Add(inline1);
                            messageInlines.Add(inline2);
                            messageInlines.Add(inline3);
                            messageInlines.Add(inline5);
                        }

                        PFXMessageBoxN.Show(messageInlines, IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Information);
                        IUManagerHelper.ApplicationShutDown();
                    }
                    else
                    {
                        IsSyncInProgress = false;
                        isDownloadFailed = true;
                        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                        IUManagerHelper.ApplicationShutDown();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease : Exception", ex.ToString());
                    IsSyncInProgress = false;
                    isDownloadFailed = true;
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                    IUManagerHelper.ApplicationShutDown();
                }


                firmSyncInfo = null;
                // On a first-time sync the firm's product info is not read, so every service
                // product and component counts as new, and IU metadata will be created with
                // _autoPublish set to true.
                if (!preferencedata.ISFirstTimeSync)
                {
                    firmSyncInfo = CoreLocalSingleton.Instance.GetSyncProductInfo(_environmentContext);
                }
                else
                {
                    _autoPublish = true;
                }
                if (melrilixSyncInfo == null)
                {
                    return;
                }
                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentRelease", "ProductList count from MELRILIX. <syncInfo.ProductList.Count>:" + (melrilixSyncInfo.ProductInfoList != null ? melrilixSyncInfo.ProductInfoList.Count.ToString() : "null") + "IUManager component from MELRILIX. <syncInfo.IUManagerEditions.Count>" + ( melrilixSyncInfo.IUComponentInfoList != null ? melrilixSyncInfo.IUComponentInfoList.Count.ToString():"null"));
                if (firmSyncInfo != null)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentRelease", "ProductList count from Firm. <localsyncinfo.ProductList.Count>" + (firmSyncInfo.ProductInfoList != null ? firmSyncInfo.ProductInfoList.Count.ToString() : "null") + "IUManager component from Firm. " + (firmSyncInfo.IUComponentInfoList != null ? firmSyncInfo.IUComponentInfoList.Count.ToString() : "null"));
                }


                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentRelease", "GetProduct List Method calls start:" + melrilixSyncInfo.ProductInfoList.Count.ToString());
                // Adds the newer products according to the rules in GetProductList's summary.
                GetProductList(melrilixSyncInfo, syncdetail, firmSyncInfo);

                string productVersion = null;
                if (syncdetail.ProductInfoList != null && syncdetail.ProductInfoList.Count > 0)
                {
                    // The release label is the greatest ReleaseGroup under the default string
                    // ordering. Example: groups "2021" and "2022" give "2022".
                    productVersion = syncdetail.ProductInfoList.OrderByDescending(s => s.ReleaseGroup).ToList()[0].ReleaseGroup;
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentRelease", "GetProduct List Method calls end. <syncInfo.ProductList.Count>:" + melrilixSyncInfo.ProductInfoList.Count.ToString() + " <productVersion>:" + productVersion);
                }


                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentRelease", "GetIUManagerList Method calls start. <syncInfo.IUManagerEditions.Count>:" + melrilixSyncInfo.IUComponentInfoList.Count.ToString());
                // Components are checked after products; their highest version is used for the
                // label only when no product was added.
                Version iuManagerreleaseVersion = IUComponentInfoList(syncdetail, melrilixSyncInfo, firmSyncInfo);
                if (iuManagerreleaseVersion != null)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.GetCurrentReleaseIUManager Version :", iuManagerreleaseVersion.ToString());
                }

                if (productVersion == null && iuManagerreleaseVersion == null)
                {
                    IsNewReleaseAvailable = false;
                }

                if (productVersion != null)
                {
                    CurrentRelease = localizationService.GetString("PFXIUM_Release") + " " + productVersion;
                    IsNewReleaseAvailable = true;
                }
                else if (iuManagerreleaseVersion != null)
                {
                    // Only the major number is shown. Example: an IU version of 7.3.1 gives the
                    // release text followed by 7.
                    CurrentRelease = " " + localizationService.GetString("PFXIUM_ReleaseREL") + iuManagerreleaseVersion.Major.ToString();
                    IsNewReleaseAvailable = true;
                }
                else
                {
                    IsNewReleaseAvailable = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.GetCurrentRelease", ex.ToString());
                IsSyncInProgress = false;
                isDownloadFailed = true;
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                IUManagerHelper.ApplicationShutDown();
                return;
            }
        }

        #endregion

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static, so the file writers of every instance share this one lock.
        /// </summary>
        private static object _lockObj = new object();

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Polls the current step every 500 ms. While the streaming client is busy it updates the
        /// progress. Once the client is idle it publishes metadata for the item that just finished,
        /// moves the matching counter forward and calls PreformDownload for the next step. It also
        /// ends the run when the client reports Failed.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                if (preferencedata == null)
                {
                    preferencedata = OPServerPreferenceManger.GetPreferencesData();
                }

                if (_fileStreamingClient.IsBusy)
                {
                    FileStreamingClientRuntimeInfo runtimeInfo = _fileStreamingClient.RuntimeInfo;

                    if (runtimeInfo != null)
                    {
                        // The cast and integer division run before the addition. Example:
                        // _localProgress 25, runtime progress 62.6 rounded to 63, _productCount 4
                        // gives 63 / 4 = 15, so 40 is shown.
                        _currentSyncDetail.DownloadProgress = _localProgress + (int)Math.Round(runtimeInfo.Progress) / _productCount;
                    }
                }
                else if (_currentSyncDetail.ProductInfoList != null && _productInfoNo <= _currentSyncDetail.ProductInfoList.Count - 1)
                {
                    // The timer is stopped before the service call and the next step, so a slow
                    // call cannot let a second tick handle the same item.
                    _timer.Stop();
                    if (preferencedata.ISPrimaryServer)
                    {
                        string segment = string.Empty;
                        // Product metadata goes to segment "OP" on a first-time sync or in
                        // missing-products mode; otherwise an empty segment is passed.
                        if (preferencedata.ISFirstTimeSync || _publishMissingproducts)
                        {
                            segment = "OP";
                        }
                        IUProductKeyEnum productKey = ProductTokenHelper.GetProductKey(_currentSyncDetail.ProductInfoList[_productInfoNo].ProductToken);

                        // A product whose token maps to Undefined is not recorded, but the index
                        // still moves on, so the run continues.
                        if (productKey != IUProductKeyEnum.Undefined)
                        {
                            using (RepositoryManagerServiceClient client = new RepositoryManagerServiceClient())
                            {
                                client.CreateReleaseMetadataInDB(productKey, _currentSyncDetail.ProductInfoList[_productInfoNo].ProductVersion, string.Empty, segment);
                                client.Close();

                                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.TimerTick", "Published " + _currentSyncDetail.ProductInfoList[_productInfoNo].Title + _currentSyncDetail.ProductInfoList[_productInfoNo].ProductVersion.ToString());
                            }

                        }
                        _productInfoNo++;
                        // Saves the progress reached so far as the base for the next item's share.
                        _localProgress = _currentSyncDetail.DownloadProgress;
                        PreformDownload();
                    }
                }
                else if (!_isHotFixedFolderSynced)
                {
                    // The HotFixes download queued by PreformDownload has finished; setting the
                    // flag makes the next PreformDownload move on to the IU components.
                    _timer.Stop();
                    _isHotFixedFolderSynced = true;
                    PreformDownload();
                }
                else if (_currentSyncDetail.IUComponentInfoList != null && _iuComponetnInfoNo <= _currentSyncDetail.IUComponentInfoList.Count - 1)
                {

                    _timer.Stop();
                    LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.TimerTick", "IUComponentInfo folder");
                    if (_currentSyncDetail.IUComponentInfoList != null && _currentSyncDetail.IUComponentInfoList.Count > 0)
                    {
                        LogHelper.LogHelperInstance.WriteTraceLog("SyncManager.Timer", "<_currentSyncDetail.IUComponentInfoList.Count>: " + _currentSyncDetail.IUComponentInfoList.Count + "Currently processing <_iuComponetnInfoNo>: " + _iuComponetnInfoNo);
                        if (_iuComponetnInfoNo <= _currentSyncDetail.IUComponentInfoList.Count - 1)
                        {
                            using (RepositoryManagerServiceClient client = new RepositoryManagerServiceClient())
                            {
                                // ReleaseVersion must be valid version text here; otherwise the
                                // Version constructor throws and the catch below ends the run.
                                Version version = new Version(_currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].ReleaseVersion);
                                client.CreateIUReleaseMetadata(_currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].IUComponentType, version, _autoPublish);
                                client.Close();
                                LogHelper.LogHelperInstance.WriteAuditLog("SyncManager.TimerTick", "Creating Release Metadata for " + _currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].IUComponentType.ToString() + " " + _currentSyncDetail.IUComponentInfoList[_iuComponetnInfoNo].ReleaseVersion.ToString());
                            }
                            _iuComponetnInfoNo++;
                            _localProgress = _currentSyncDetail.DownloadProgress;
                            PreformDownload();
                        }
                        else
                        {
                            SetPreferenceData(preferencedata);
                        }
                    }
                    else
                    {
                        SetPreferenceData(preferencedata);
                    }

                }

                // Checked after the step handling on every tick. A Failed status marks the release
                // "Fail" (which stops the release batch timer), cancels the streaming client and
                // requests shutdown.
                if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                {
                    _timer.Stop();
                    _currentSyncDetail.DownloadStatus = "Fail";
                    LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.Timer_Tick", _fileStreamingClient.Status.ToString());
                    IsSyncInProgress = false;
                    isDownloadFailed = true;
                    _fileStreamingClient.Cancel();
                    System.Threading.Thread.Sleep(100);
                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                    IUManagerHelper.ApplicationShutDown();
                }
            }
            catch (Exception ex)
            {
                // Any error during a tick stops polling, cancels streaming and refreshes command
                // states before the error is shown and shutdown is requested.
                _timer.Stop();
                LogHelper.LogHelperInstance.WriteErrorLog("SyncManager.Timer_Tick", ex.ToString());
                IsSyncInProgress = false;
                isDownloadFailed = true;
                _fileStreamingClient.Cancel();
                System.Threading.Thread.Sleep(100);
                PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_Default_ERROR"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                IUManagerHelper.ApplicationShutDown();
            }
        }

        /// <summary>
        /// Ends the current release. It marks the release successful, then either starts the next
        /// release in missing-products mode or ends the whole run: it clears the auto-update flags
        /// and, on the primary server, either saves preferences and closes the sync window or
        /// writes the status file.
        /// </summary>
        private void SetPreferenceData(OPPreferencesData preferencedata)
        {
            _currentSyncDetail.DownloadStatus = localizationService.GetString("PFXIU_UI_SUCCESSFUL");
            // Moves on only while a next release exists. Example: with 3 releases it advances from
            // 0 to 1 and from 1 to 2, and finishes at 2. Only _productInfoNo is reset, so
            // _localProgress keeps growing against the divisor summed over all releases.
            if (_publishMissingproducts && _missingSyncDetails != null && _missingSyncDetailNo < _missingSyncDetails.Count - 1)
            {
                _missingSyncDetailNo++;
                _currentSyncDetail = _missingSyncDetails[_missingSyncDetailNo];
                _currentSyncDetail.DownloadStatus = "Downloading";
                _productInfoNo = 0;
                PreformDownload();
                return;
            }
            // In auto-update mode the tray helper is told that the download is complete and
            // auto-update mode is turned off.
            if (SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode)
            {
                SystemTrayHelper.SystemTrayHelperInstance.DownloadComplete = true;
                SystemTrayHelper.SystemTrayHelperInstance.AutoUpdateMode = false;
            }
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            if (preferencedata.ISPrimaryServer)
            {
                // A first-time or missing-products sync ends here: the first-time flag is cleared
                // and saved, so the next sync compares against the firm's info, and the modal
                // window is closed if one is open.
                if (preferencedata.ISFirstTimeSync || _publishMissingproducts)
                {
                    _publishMissingproducts = false;
                    preferencedata.ISFirstTimeSync = false;
                    OPServerPreferenceManger.SavePreferencesDataToLocal(preferencedata);
                    if (downloadSyncWindow != null)
                    {
                        IsSyncInProgress = false;
                        isDownloadFailed = true;
                        downloadSyncWindow.Close();
                    }
                }
                else
                {
                    // Ordinary single-release runs record their result in the status file and stop
                    // polling through WriteStatus.
                    WriteStatus();
                }
            }
        }

        /// <summary>
        /// Shows the download sync window.
        /// </summary>
        public void ShowDownloadSyncWindow()
        {
            // Opens the sync window modally with this manager; control returns to the caller only
            // after the window closes.
            downloadSyncWindow = new DownloadSyncWindow(this);
            downloadSyncWindow.ShowDialog();
        }
    }
}
