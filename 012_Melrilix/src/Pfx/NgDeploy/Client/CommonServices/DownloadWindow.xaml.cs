using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using MELRILIX.CommonUIFramework.Controls;

using Melrilix.Pfx.NGDeploy.Client.Common.Helper;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System.Windows.Threading;
using Microsoft.Deployment.WindowsInstaller;
using System.Collections;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using System.Configuration;
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using System.IO;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public partial class DownloadWindow : Window
    {
        /// <summary>
        /// Local folder holding the main product's setup files. StartDownload joins it with
        /// SetupFileName to build the returned setup path, and the repair path puts
        /// proxyoverride.xml under it. Installed products take it from the MSI InstallSource
        /// property and others from CoreLocalSingleton.GetLocalFolderPath. Because it is static, a
        /// call that doesn't set it sees the value the last call left.
        /// </summary>
        private static string _mainProductSetupFolderPath = string.Empty;
        /// <summary>
        /// ConfigurationManager.AppSettings returns null for a missing key, so ToString throws
        /// while the type is initialized, and every static member of the class then fails with
        /// TypeInitializationException. The key must be present in the config file.
        /// </summary>
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        /// <summary>
        /// Root of the local install cache inside the machine-wide CommonApplicationData folder.
        /// Every download target is Path.Combine(root, SetupFolderUri): a relative URI such as
        /// Audit\5.1 lands at &lt;root&gt;\Audit\5.1, while a rooted URI replaces the root
        /// entirely, as Path.Combine does for rooted arguments.
        /// </summary>
        private static string _installCacheRootLocation = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC\\" + IUManagerFields.InstallCacheFolder + "\\" + "InstallCache");
        /// <summary>
        /// Products of the current call. Timer_Tick maps downloaded file paths onto these entries
        /// to show "n of N", RequeueDownload queues the list again on retry, and
        /// SetDownloadCompletedStatus walks it once the transfer ends. The multi-product overload
        /// stores it after sorting.
        /// </summary>
        private static List<SystemProductInfo> _selectedProducts = new List<SystemProductInfo>();
        private static IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// Transfer client shared by the starters, the timer and the closing handler. Each starter
        /// makes a new one; a retry cancels and re-queues on the same instance instead of making
        /// another.
        /// </summary>
        private static FileStreamingClient _fileStreamingClient;
        /// <summary>
        /// Chosen per call. True writes progress into the selected product's DownloadStatus,
        /// DownloadStatusText and DownloadPercentage while the window stays hidden; false drives
        /// the progress bar and labels of a shown dialog.
        /// </summary>
        private static bool _doSilentDownload = false;
        /// <summary>
        /// Set to true only by StartDownLoadMissingSource, which routes RequeueDownload and
        /// SetDownloadCompletedStatus to their repair branches. The other two starters reset it to
        /// false.
        /// </summary>
        private static bool _isRepair = false;
        /// <summary>
        /// SetupFolderUri of the last product in the repair loop, read before any version rewrite.
        /// It is the remote folder for proxyoverride.xml and the local base of the IUIntegration
        /// entry, and it is passed to UpdateProductXML for installed products when a repair
        /// completes.
        /// </summary>
        private static string _repairsetupUri = string.Empty;
        /// <summary>
        /// The repair queue, kept so RequeueDownload can queue the same files and folders again
        /// after a failed attempt.
        /// </summary>
        private static Dictionary<string, string> _repairMissingSourceFiles = new Dictionary<string, string>();
        private static Dictionary<string, string> _repairFolderList = new Dictionary<string, string>();
        /// <summary>
        /// Outcome shared with callers through CurrentDownloadStatus and returned by the starters.
        /// The starters set its first value; Timer_Tick, the cancel button and the closing handler
        /// overwrite it as the download completes, fails or is cancelled.
        /// </summary>
        private static DownloadResultEnum _result;
        /// <summary>
        /// Polls the client every 500 ms on the UI dispatcher. Stopping it is how the code pauses
        /// polling during prompts and retries. After a dialog returns, the starters stop it and set
        /// it to null, which is why the handlers use _timer?.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Becomes true on the first tick that finds the client busy. A Failed status is only acted
        /// on once this is true or the client has gone idle.
        /// </summary>
        private bool _downloadStarted;
        /// <summary>
        /// Records that a cancel was decided, either by the user or by the failure handling, so
        /// DownloadWindow_Closing skips its confirmation prompt.
        /// </summary>
        private bool _isCancelClicked;
        /// <summary>
        /// True only while a cancel confirmation from btnCancel_Click or DownloadWindow_Closing is
        /// on screen. During that time completion stops the timer instead of closing, and a Close
        /// that arrives after a cancel or completion was recorded is refused.
        /// </summary>
        private bool _isCancelMessageBoxLaunch;
        /// <summary>
        /// Last product queued by the single-product overload or by the repair loop. The catch in
        /// Timer_Tick marks it Incomplete when a tick throws.
        /// </summary>
        private static SystemProductInfo _productInfo;
        /// <summary>
        /// Product whose status fields silent mode updates. The starters pick it, and during a
        /// multi-product download Timer_Tick re-points it at the product whose files are arriving.
        /// </summary>
        private static SystemProductInfo _selectedProductInfo;

        /// <summary>
        /// Only the static starters create the window. The timer starts here, so polling begins as
        /// soon as the object exists, before ShowDialog or Hide. In silent mode it keeps running on
        /// the dispatcher for a window that is never shown.
        /// </summary>
        private DownloadWindow()
        {
            InitializeComponent();
            // Sets the initial label texts; LocalizeDownloadWindow later overwrites the download
            // counter label.
            LocaliseControls();
            Closing += new CancelEventHandler(DownloadWindow_Closing);
            _downloadStarted = false;
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromMilliseconds(500);
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Start();
        }

        /// <summary>
        /// Downloads one product with its components and prerequisites. Returns Cancel with an
        /// empty path if a base MSI version can't be read or the release is missing, and Error with
        /// a null path if anything throws. Otherwise localSetupFilePath is set before the window
        /// opens. The result is Downloading at once in silent mode, or whatever the dialog left
        /// behind, Completed or Cancel, once it closes.
        /// </summary>
        public static DownloadResultEnum StartDownload(SystemProductInfo productInfo, bool doSilentDownload, out string localSetupFilePath)
        {
            try
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "DownloadWindow show dialog called for " + productInfo.ProductToken);
                _doSilentDownload = doSilentDownload;
                _isRepair = false;
                // The product becomes a one-item list so the header, the timer's counter, retries
                // and the completion code treat this overload like the list overload.
                _selectedProducts = new List<SystemProductInfo> { productInfo };
                Version tier1BaseVersion = null;
                Version tier3BaseVersion = null;
                // Fix for Tier 1 installed but not all Tier 3 products may be installed in some cases.
                if (productInfo.InstalledInSystem)
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "The Product " + productInfo.Title + "is installed");
                    // The "B" format gives the GUID in braces, the form Windows Installer uses for
                    // product codes.
                    tier1BaseVersion = DownloadWindow.GetBaseMsiVersion(productInfo.ProductCode.ToString("B"));

                    // A null base version means the cached MSI package could not be found or read.
                    // The user gets the repair failure message and nothing is queued.
                    if (tier1BaseVersion == null)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                                                "The base version of " + productInfo.Title +
                                                                " (Tier1 Product) is null");
                        ShowRepairFailureMessage();
                        localSetupFilePath = String.Empty;
                        return DownloadResultEnum.Cancel;
                    }

                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", string.Format("Base version of {0} product is {1} :", productInfo.ShortName, tier1BaseVersion.ToString()));
                    // If the installed version differs from the version in the cached base
                    // package, the download is pointed at the base release. The rewrite is a plain
                    // text replace: with ProductVersion 5.1.2 and base 5.1.0, a URI of Audit\5.1.2
                    // becomes Audit\5.1.0, and a URI that doesn't contain 5.1.2 stays unchanged.
                    if (productInfo.ProductVersion != tier1BaseVersion)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "<tier1BaseVersion>: " + tier1BaseVersion.ToString());

                        // Update Tier 1 setupfolder uri base on the tier1baseversion.
                        _mainProductSetupFolderPath = MsiHelper.GetStringFromProductInfo(productInfo.ProductCode, "InstallSource");
                        productInfo.SetupFolderUri = productInfo.SetupFolderUri.Replace(productInfo.ProductVersion.ToString(), tier1BaseVersion.ToString());

                        // Update all the Tier 3 products setupfolder uri base on the tier1baseversion.
                        foreach (ProductInfo tier3 in productInfo.ProductComponentList)
                        {
                            // Each component is checked against its own base package. One
                            // component without a readable base version cancels the whole
                            // download, even when the main product's version was found.
                            tier3BaseVersion = DownloadWindow.GetBaseMsiVersion(tier3.ProductCode.ToString("B"));

                            if (tier3BaseVersion == null)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                        "Base version of " + tier3.Title +
                                        "(Tier 3 Product) is null");
                                 ShowRepairFailureMessage();
                                localSetupFilePath = String.Empty;
                                return DownloadResultEnum.Cancel;
                            }

                            if (tier3.ProductVersion != tier3BaseVersion)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Tier3BaseVersion is " + tier3BaseVersion.ToString());
                                // Only a component whose version differs from its own base has its
                                // URI rewritten, using the same text replace as the main product.
                                tier3.SetupFolderUri = tier3.SetupFolderUri.Replace(tier3.ProductVersion.ToString(), tier3BaseVersion.ToString());
                            }
                        }
                    }
                    else
                    {
                        // Update all the Tier 3 products setupfolder uri base on the tier3baseversion.
                        foreach (ProductInfo tier3 in productInfo.ProductComponentList)
                        {
                            // The main product is at its base version here, but components can
                            // still differ from their base packages, so each one is checked the
                            // same way.
                            tier3BaseVersion = DownloadWindow.GetBaseMsiVersion(tier3.ProductCode.ToString("B"));
                            if (tier3BaseVersion == null)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                        "The tier3 baseversion of " + tier3.ProductToken +
                                        "is null");
                                 ShowRepairFailureMessage();
                                localSetupFilePath = String.Empty;
                                return DownloadResultEnum.Cancel;
                            }

                            if (tier3.ProductVersion != tier3BaseVersion)
                            {
                                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Tier3BaseVersion is " + tier3BaseVersion.ToString());
                                tier3.SetupFolderUri = tier3.SetupFolderUri.Replace(tier3.ProductVersion.ToString(), tier3BaseVersion.ToString());
                            }
                        } 

                        // In this branch the setup folder is read after the component loop, from
                        // the MSI InstallSource property.
                        _mainProductSetupFolderPath = MsiHelper.GetStringFromProductInfo(productInfo.ProductCode, "InstallSource");
                    }
                }
                else
                {
                    // A product that isn't installed has no cached package, so its local folder is
                    // derived from its SetupFolderUri, short name and package code.
                    _mainProductSetupFolderPath = CoreLocalSingleton.GetLocalFolderPath(productInfo.SetupFolderUri, productInfo.ShortName, productInfo.PackageCode);
                }
            
                if (!productInfo.InstalledInSystem)
                {
                    // Without an installed base package, the release check uses the product's own
                    // ProductVersion. For an installed product, tier1BaseVersion still holds the
                    // base version read above.
                    tier1BaseVersion = productInfo.ProductVersion;
                }

                // The release must exist for the chosen version. If it doesn't, the user sees the
                // repair failure message and Cancel is returned before any client or window is
                // created.
                if (CoreLocalSingleton.Instance.CheckReleaseExist(productInfo.ProductKey, tier1BaseVersion))
                {
                    localSetupFilePath = Path.Combine(_mainProductSetupFolderPath, productInfo.SetupFileName);

                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "<localDownloadFolderPath>: " + _mainProductSetupFolderPath);

                    // A new client sized by the configured page size. It must exist before
                    // QueueDownload, which queues on it, and before the window, whose first tick
                    // reads it.
                    _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());

                    // Besides queuing, QueueDownload sets _productInfo, which the silent branch
                    // below updates.
                    QueueDownload(productInfo);
                    // The active application window becomes the dialog's owner. If several report
                    // IsActive, the last one enumerated wins; if none does, or there is no
                    // Application, Owner stays null.
                    Window curWindow = null;
                    if (System.Windows.Application.Current != null)
                    {
                        foreach (Window win in System.Windows.Application.Current.Windows)
                        {
                            if (win.IsActive == true)
                                curWindow = win;
                        }
                    }
                    DownloadWindow downloadWindow = new DownloadWindow();
                    DownloadWindow.LocalizeDownloadWindow(downloadWindow);

                    if (doSilentDownload)
                    {
                        // Silent mode returns Downloading at once. The caller follows the rest
                        // through CurrentDownloadStatus and the product's status fields, which the
                        // timer keeps updating.
                        _result = DownloadResultEnum.Downloading;
                        _productInfo.DownloadStatusText = "Downloading...";
                        _productInfo.DownloadStatus = "Downloading";
                        // Hide leaves the window unshown, but Timer_Tick still runs and eventually
                        // calls Close, which ends it.
                        downloadWindow.Hide();
                    }
                    else
                    {
                        // Cancel is the default, so a dialog that closes without the timer
                        // recording a completion reports Cancel.
                        _result = DownloadResultEnum.Cancel;
                        downloadWindow.Owner = curWindow;
                        // ShowDialog blocks this call while the dispatcher keeps running the
                        // timer, the buttons and the closing handler. The result is read only
                        // after the window closes.
                        downloadWindow.ShowDialog();
                        // Once the dialog has returned, the timer is stopped and dropped, so no
                        // late tick touches the closed window.
                        downloadWindow._timer.Stop();
                        downloadWindow._timer = null;

                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.StartDownload", "Release does not exist for the " + productInfo.Title + " " + tier1BaseVersion);
                    DownloadWindow.ShowRepairFailureMessage();
                    localSetupFilePath = String.Empty;
                    return DownloadResultEnum.Cancel;
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including one from the MSI queries, returns Error with a
                // null path, unlike the empty path of the Cancel returns.
                LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.StartDownload - " + productInfo.Title, ex);
                localSetupFilePath = null;
                return DownloadResultEnum.Error;
            }
            finally
            {
                // finally runs before every return in the try, but a return of a literal value
                // keeps that value; only the final return of _result is affected. So if the client
                // still reports Failed after the dialog closes, a Cancel written by the timer is
                // returned as Error.
                if (_fileStreamingClient != null && _fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                {
                    _result = DownloadResultEnum.Error;
                }
            }
            return _result;
        }

        /// <summary>
        /// Fills the header labels from _selectedProducts. For the single-product overload this
        /// list holds just that product.
        /// </summary>
        private static void LocalizeDownloadWindow(DownloadWindow downLoadWindow)
        {
            downLoadWindow.Title = IUManagerFields.IUM_ApplicationTitle;
            downLoadWindow.lblDescription.Text = localizationService.GetString("PFXIUM_Product_Desc", null);
            // The product list uses a fixed English heading and one " - Title" line per product,
            // so two products give three lines.
            string text = "The following products are downloading" + "\r\n";
            foreach (SystemProductInfo prd in DownloadWindow._selectedProducts)
            {
                text += " - " + prd.Title + "\r\n";
            }
            // The counter always starts at 1 of N; Timer_Tick advances it as files of later
            // products arrive.
            downLoadWindow.lblDownload.Content = localizationService.GetString("PFXIU_UI_Downloading", null) + " " + "1" + " of " + DownloadWindow._selectedProducts.Count + " " + localizationService.GetString("PFXIU_UI_DownloadProducts", null);
            downLoadWindow.lblProducts.Text = text;
        }

        private static void QueueDownload(SystemProductInfo productInfo)
        {
            // The folder map pairs local cache paths with remote relative paths. _productInfo is
            // set here rather than in the caller, so this must run before anything reads that
            // field.
            var downloadFolderList = DownloadWindow.GetDownloadFolderList(productInfo);
            _productInfo = productInfo;
            _fileStreamingClient.QueueFolderDownload(downloadFolderList, _productInfo.PrerequsiteProductList, true);
        }

        /// <summary>
        /// Multi-product variant. It reads no base MSI versions: every product keeps its own
        /// SetupFolderUri, and the release check uses the chosen product's own ProductVersion.
        /// Return values follow the single-product overload, and localSetupFilePath points at the
        /// chosen product's setup file.
        /// </summary>
        public static DownloadResultEnum StartDownload(List<SystemProductInfo> productInfoList, bool doSilentDownload, out string localSetupFilePath)
        {
            _isRepair = false;
            _selectedProducts = productInfoList;
            localSetupFilePath = String.Empty;
            SystemProductInfo productInfo = null;
            try
            {
                _doSilentDownload = doSilentDownload;
                // Sorting by ShortName first and ProductTier second makes ProductTier decide the
                // final order. Whether products of equal tier keep name order depends on whether
                // SortableObservableCollection.Sort is stable.
                SortableObservableCollection<SystemProductInfo> SortableProducts = new SortableObservableCollection<SystemProductInfo>(productInfoList);
                SortableProducts.Sort(x => x.ShortName, ListSortDirection.Ascending);
                SortableProducts.Sort(x => x.ProductTier, ListSortDirection.Ascending);
                // Both the local list and the shared _selectedProducts become the sorted copy, so
                // the header, the tick counter and completion all use this order.
                _selectedProducts = productInfoList = SortableProducts.ToList();
                // The first product-level entry after sorting becomes the main product. Only when
                // there is none is the first component-level entry used.
                productInfo = _selectedProductInfo = productInfoList.Find(a => a.ProductTier == ProductTier.ProductLevel);
                if (productInfo == null)
                    productInfo = _selectedProductInfo = productInfoList.Find(a => a.ProductTier == ProductTier.ComponentLevel);
                // Nothing is queued or shown unless a product-level or component-level entry was
                // found.
                if (productInfo != null)
                {
                    // The local folder always comes from CoreLocalSingleton here, even for
                    // installed products, since this overload doesn't read InstallSource.
                    _mainProductSetupFolderPath = CoreLocalSingleton.GetLocalFolderPath(productInfo.SetupFolderUri, productInfo.ShortName, productInfo.PackageCode);
                    if (CoreLocalSingleton.Instance.CheckReleaseExist(productInfo.ProductKey, productInfo.ProductVersion))
                    {
                        localSetupFilePath = Path.Combine(_mainProductSetupFolderPath, productInfo.SetupFileName);

                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "<localDownloadFolderPath>: " + _mainProductSetupFolderPath);

                        _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());

                        // The list version of QueueDownload queues the folders of every product
                        // and merges their prerequisites.
                        QueueDownload(productInfoList);
                        Window curWindow = null;
                        if (System.Windows.Application.Current != null)
                        {
                            foreach (Window win in System.Windows.Application.Current.Windows)
                            {
                                if (win.IsActive == true)
                                    curWindow = win;
                            }
                        }
                        DownloadWindow downloadWindow = new DownloadWindow();
                        DownloadWindow.LocalizeDownloadWindow(downloadWindow);

                        if (doSilentDownload)
                        {
                            _result = DownloadResultEnum.Downloading;
                            // Silent progress starts on the chosen main product; Timer_Tick may
                            // later point _selectedProductInfo at another product as its files
                            // arrive.
                            _selectedProductInfo.DownloadStatusText = "Downloading...";
                            _selectedProductInfo.DownloadStatus = "Downloading";
                            downloadWindow.Hide();
                        }
                        else
                        {
                            _result = DownloadResultEnum.Cancel;
                            downloadWindow.Owner = curWindow;
                            downloadWindow.ShowDialog();
                            downloadWindow._timer.Stop();
                            downloadWindow._timer = null;

                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.StartDownload", "Release does not exist for the " + productInfo.Title + " " + productInfo.ProductVersion.ToString());
                        DownloadWindow.ShowRepairFailureMessage();
                        localSetupFilePath = String.Empty;
                        return DownloadResultEnum.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                // productInfo can still be null if the failure came before the main product was
                // picked, hence the null-conditional access.
                LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.StartDownload - " + productInfo?.Title, ex);
                localSetupFilePath = null;
                return DownloadResultEnum.Error;
            }
            finally
            {
                if(_fileStreamingClient != null && _fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                {
                    _result = DownloadResultEnum.Error;
                }
            }
            return _result;
        }

        /// <summary>
        /// Queues the folder maps of all products with one merged prerequisite list. Prerequisites
        /// are deduplicated by ProductId and the first one is kept: if products A and B both list
        /// prerequisite 7, it is queued once with A's entry. Products whose list is null add
        /// nothing.
        /// </summary>
        private static void QueueDownload(List<SystemProductInfo> productInfoList)
        {
            var downloadFolderList = DownloadWindow.GetDownloadFolderList(productInfoList);
            List<PrerequisiteProduct> prereqList = new List<PrerequisiteProduct>();
            foreach (var product in productInfoList)
            {
                if (product.PrerequsiteProductList != null)
                {
                    foreach (var prereq in product.PrerequsiteProductList)
                    {
                        if (prereqList.Find(a => a.ProductId == prereq.ProductId) == null)
                        {
                            prereqList.Add(prereq);
                        }
                    }
                }
            }
            _fileStreamingClient.QueueFolderDownload(downloadFolderList, prereqList, true);
        }

        /// <summary>
        /// Re-queues the current download on the existing client after a retry.
        /// </summary>
        private static void RequeueDownload()
        {
            if (_isRepair)
            {
                // A repair retry queues the saved missing files, together with the saved folders
                // when there are any. It picks the same client method StartDownLoadMissingSource
                // used.
                if (_repairFolderList.Count > 0)
                {
                    _fileStreamingClient.QueueFileAndFolderDownload(_repairMissingSourceFiles, _repairFolderList, true);
                }
                else
                {
                    _fileStreamingClient.QueueFileDownload(_repairMissingSourceFiles, true);
                }
            }
            else
            {
                // A non-repair retry always uses the list overload, even after the single-product
                // StartDownload. That call's one-item _selectedProducts then goes through the list
                // versions of QueueDownload and GetDownloadFolderList.
                QueueDownload(_selectedProducts);
            }
        }

        /// <summary>
        /// Repair download. missingSourceFiles maps local target paths to remote relative paths,
        /// and the method adds a proxyoverride.xml pair for each product straight into the caller's
        /// dictionary. Folders are gathered across all products, one client queues everything, and
        /// the window is shown or hidden as in the other starters. No catch surrounds this method,
        /// so exceptions reach the caller.
        /// </summary>
        public static DownloadResultEnum StartDownLoadMissingSource(List<SystemProductInfo> productInfoList, Dictionary<string, string> missingSourceFiles, bool doSilentDownload)
        {
            Dictionary<string, string> remoteRelativeFolderList = new Dictionary<string, string>();
            Version tier1BaseVersion = null;
            Version tier3BaseVersion = null;
            _doSilentDownload = doSilentDownload;
            // Marks the run as a repair, so retries re-queue the saved files and completion uses
            // its repair branch.
            _isRepair = true;
            if (productInfoList != null && productInfoList.Count > 0)
            {
                // One client is created after the loop and queued with the files and folders
                // gathered for all products.
                foreach (var productInfo in productInfoList)
                {
                    _selectedProductInfo = productInfo;
                    _selectedProducts = productInfoList;
                    // Captured before the version rewrite below, so it holds the product's
                    // unmodified URI. After the loop it belongs to the last product.
                    _repairsetupUri = productInfo.SetupFolderUri;
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "The Product " + productInfo.Title + "is installed");
                    tier1BaseVersion = DownloadWindow.GetBaseMsiVersion(productInfo.ProductCode.ToString("B"));
                    // Unlike the install path, a missing tier 1 base version does not abort a
                    // repair. It falls back to the full folder list of the product at its current
                    // URIs, added to the folders gathered for the products before it.
                    if (tier1BaseVersion == null)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                                                "The base version of " + productInfo.Title +
                                                                " (Tier1 Product) is null");
                        // A pair is skipped if its local path is already a key or its remote path
                        // is already a value. Example: when an earlier product already queued
                        // Common\1.0, this product's Common\1.0 folder is not added again, which
                        // also keeps Dictionary.Add from throwing on a duplicate key.
                        foreach (var folder in DownloadWindow.GetDownloadFolderList(productInfo).Where(f => !remoteRelativeFolderList.Keys.Contains(f.Key) && !remoteRelativeFolderList.Values.Contains(f.Value)))
                        {
                            remoteRelativeFolderList.Add(folder.Key, folder.Value);
                        }
                    }
                    else
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", string.Format("Base version of {0} product is {1} :", productInfo.ShortName, tier1BaseVersion.ToString()));
                        if (productInfo.ProductVersion != tier1BaseVersion)
                        {
                            LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "<tier1BaseVersion>: " + tier1BaseVersion.ToString());

                            // Update Tier 1 setupfolder uri base on the tier1baseversion.
                            _mainProductSetupFolderPath = MsiHelper.GetStringFromProductInfo(productInfo.ProductCode, "InstallSource");
                            // Same text replace as the install path: Audit\5.1.2 becomes
                            // Audit\5.1.0 when the base version is 5.1.0.
                            productInfo.SetupFolderUri = productInfo.SetupFolderUri.Replace(productInfo.ProductVersion.ToString(), tier1BaseVersion.ToString());

                            // Update all the Tier 3 products setupfolder uri base on the tier1baseversion.
                            foreach (ProductInfo tier3 in productInfo.ProductComponentList)
                            {
                                tier3BaseVersion = DownloadWindow.GetBaseMsiVersion(tier3.ProductCode.ToString("B"));

                                // A component without a readable base version doesn't end the
                                // repair. Its whole current folder is queued instead, keyed by its
                                // local cache path.
                                if (tier3BaseVersion == null)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                            "Base version of " + tier3.Title +
                                            "(Tier 3 Product) is null");
                                    string missingFolderURI = tier3.SetupFolderUri;
                                    string missingFolderFilePath = Path.Combine(_installCacheRootLocation, tier3.SetupFolderUri);
                                    if (!remoteRelativeFolderList.Keys.Contains(missingFolderFilePath) && !remoteRelativeFolderList.Values.Contains(missingFolderURI))
                                    {
                                        remoteRelativeFolderList.Add(Path.Combine(_installCacheRootLocation, tier3.SetupFolderUri), tier3.SetupFolderUri);
                                    }
                                }

                                // The URI is rewritten only when the component's base version was
                                // read and differs. A component queued above as a whole folder
                                // keeps its URI.
                                if (tier1BaseVersion != null && tier3.ProductVersion != tier3BaseVersion && tier3BaseVersion != null)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Tier3BaseVersion is " + tier3BaseVersion.ToString());
                                    tier3.SetupFolderUri = tier3.SetupFolderUri.Replace(tier3.ProductVersion.ToString(), tier3BaseVersion.ToString());
                                }
                            }
                        }
                        else
                        {
                            // Update all the Tier 3 products setupfolder uri base on the tier3baseversion.
                            foreach (ProductInfo tier3 in productInfo.ProductComponentList)
                            {
                                tier3BaseVersion = DownloadWindow.GetBaseMsiVersion(tier3.ProductCode.ToString("B"));
                                if (tier3BaseVersion == null)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload",
                                            "The tier3 baseversion of " + tier3.ProductToken +
                                            "is null");
                                    string missingFolderURI = tier3.SetupFolderUri;
                                    string missingFolderFilePath = Path.Combine(_installCacheRootLocation, tier3.SetupFolderUri);
                                    if (!remoteRelativeFolderList.Keys.Contains(missingFolderFilePath) && !remoteRelativeFolderList.Values.Contains(missingFolderURI))
                                    {
                                        remoteRelativeFolderList.Add(Path.Combine(_installCacheRootLocation, tier3.SetupFolderUri), tier3.SetupFolderUri);
                                    }
                                }

                                if (tier1BaseVersion != null && tier3.ProductVersion != tier3BaseVersion && tier3BaseVersion != null)
                                {
                                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Tier3BaseVersion is " + tier3BaseVersion.ToString());
                                    tier3.SetupFolderUri = tier3.SetupFolderUri.Replace(tier3.ProductVersion.ToString(), tier3BaseVersion.ToString());
                                }
                            }

                            _mainProductSetupFolderPath = MsiHelper.GetStringFromProductInfo(productInfo.ProductCode, "InstallSource");
                        }
                    }
                    // Each product offers an IUIntegration pair: the local folder sits under the
                    // product's unmodified URI in the cache, and the remote one is built from
                    // IUInfo's component type and version. Because the remote path is identical
                    // for every product, the value test admits only the first product's pair.
                    string remoteRelativeIUSetupPath = IUInfo.IUComponentType.ToString() + "\\" + IUInfo.IUComponentVersion?.ToString() + "\\IUIntegration\\";
                    string localIURelativeSetupPath = Path.Combine(_installCacheRootLocation, _repairsetupUri + "\\IUIntegration");
                    if (!remoteRelativeFolderList.Keys.Contains(localIURelativeSetupPath) && !remoteRelativeFolderList.Values.Contains(remoteRelativeIUSetupPath))
                    {
                        remoteRelativeFolderList.Add(localIURelativeSetupPath, remoteRelativeIUSetupPath);
                    }
                    // proxyoverride.xml is fetched from the product's unmodified setup folder into
                    // the main setup folder. It is skipped when either path is already in the
                    // dictionary.
                    string tier1POI = Path.Combine(_mainProductSetupFolderPath, "proxyoverride.xml");
                    string solutionPOI = Path.Combine(_repairsetupUri, "proxyoverride.xml");
                    if (!missingSourceFiles.Keys.Contains(tier1POI) && !missingSourceFiles.Values.Contains(solutionPOI))
                    {
                        missingSourceFiles.Add(tier1POI, solutionPOI);
                    }
                    // After the loop, _productInfo and _selectedProductInfo both refer to the last
                    // product, the one silent status reporting starts with.
                    _productInfo = productInfo;
                }
                // One client is created after the loop for everything gathered.
                _fileStreamingClient = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize());
                // The files dictionary is copied for retries, while the folder dictionary is kept
                // by reference; both feed RequeueDownload.
                _repairMissingSourceFiles = new Dictionary<string, string>(missingSourceFiles);
                _repairFolderList = remoteRelativeFolderList;
                // With no extra folders, only the files are queued; RequeueDownload makes the same
                // choice.
                if (remoteRelativeFolderList.Count > 0)
                {
                    _fileStreamingClient.QueueFileAndFolderDownload(missingSourceFiles, remoteRelativeFolderList, true);
                }
                else
                {
                    _fileStreamingClient.QueueFileDownload(missingSourceFiles, true);
                }
                Window curWindow = null;
                if (System.Windows.Application.Current != null)
                {
                    foreach (Window win in System.Windows.Application.Current.Windows)
                    {
                        if (win.IsActive == true)
                            curWindow = win;
                    }
                }
                DownloadWindow downloadWindow = new DownloadWindow();
                DownloadWindow.LocalizeDownloadWindow(downloadWindow);

                if (doSilentDownload)
                {
                    _result = DownloadResultEnum.Downloading;
                    _selectedProductInfo.DownloadStatusText = "Downloading...";
                    _selectedProductInfo.DownloadStatus = "Downloading";
                    downloadWindow.Hide();
                }
                else
                {
                    _result = DownloadResultEnum.Cancel;
                    downloadWindow.Owner = curWindow;
                    downloadWindow.ShowDialog();
                    downloadWindow._timer.Stop();
                    downloadWindow._timer = null;

                }
            }

            return _result;
        }

        /// <summary>
        /// Builds the folder map for one product: each component folder, then the product folder,
        /// then the product's IUIntegration folder. Each key is a local cache path and each value
        /// the remote relative path. Dictionary.Add throws ArgumentException on a repeated key, so
        /// the components and the product need distinct URIs. Example: product Audit\5.1 with
        /// component Tools\2.0 gives the keys &lt;root&gt;\Tools\2.0, &lt;root&gt;\Audit\5.1 and
        /// &lt;root&gt;\Audit\5.1\IUIntegration.
        /// </summary>
        private static Dictionary<string, string> GetDownloadFolderList(ProductInfo productInfo)
        {
            Dictionary<string, string> downloadFolderList = new Dictionary<string, string>();
            if (productInfo.ProductComponentList.Count > 0)
            {
                foreach (var productInfoComponent in productInfo.ProductComponentList)
                {
                    downloadFolderList.Add(Path.Combine(_installCacheRootLocation, productInfoComponent.SetupFolderUri), productInfoComponent.SetupFolderUri);
                }
            }

            downloadFolderList.Add(Path.Combine(_installCacheRootLocation, productInfo.SetupFolderUri), productInfo.SetupFolderUri);
            // The remote IUIntegration folder is the same for every product: the IU component
            // type, its version and IUIntegration. A null version leaves an empty segment, since
            // ?. yields null and string concatenation treats null as empty.
            string remoteRelativeIUSetupPath = IUInfo.IUComponentType.ToString() + "\\" + IUInfo.IUComponentVersion?.ToString() + "\\IUIntegration\\";
            downloadFolderList.Add(Path.Combine(_installCacheRootLocation, productInfo.SetupFolderUri + "\\" + "IUIntegration"), remoteRelativeIUSetupPath);
            return downloadFolderList;
        }

        /// <summary>
        /// List version, used by the multi-product starter and by retries. Product and component
        /// folders are added only when neither the local path nor the remote path is present yet,
        /// so shared components are queued once.
        /// </summary>
        private static Dictionary<string, string> GetDownloadFolderList(List<SystemProductInfo> productInfoList)
        {
            Dictionary<string, string> downloadFolderList = new Dictionary<string, string>();
            if (productInfoList != null && productInfoList.Count > 0)
            {
                foreach (var productInfo in productInfoList)
                {
                    var downloadFolderUri = Path.Combine(_installCacheRootLocation, productInfo.SetupFolderUri);
                    var remoteFolderUri = productInfo.SetupFolderUri;
                    if (downloadFolderList.Count > 0)
                    {
                        if (!downloadFolderList.Keys.Contains(downloadFolderUri) && !downloadFolderList.Values.Contains(remoteFolderUri))
                        {
                            downloadFolderList.Add(downloadFolderUri, remoteFolderUri);
                        }
                    }
                    else
                    {
                        downloadFolderList.Add(downloadFolderUri, remoteFolderUri);
                    }

                    foreach (ProductInfo tier3 in productInfo.ProductComponentList)
                    {
                        var tier3DownloadFolderUri = Path.Combine(_installCacheRootLocation, tier3.SetupFolderUri);
                        var tier3RemoteFolderUri = tier3.SetupFolderUri;
                        if (downloadFolderList.Count > 0)
                        {
                            if (!downloadFolderList.Keys.Contains(tier3DownloadFolderUri) && !downloadFolderList.Values.Contains(tier3RemoteFolderUri))
                            {
                                downloadFolderList.Add(tier3DownloadFolderUri, tier3RemoteFolderUri);
                            }
                        }
                        else
                        {
                            downloadFolderList.Add(tier3DownloadFolderUri, tier3RemoteFolderUri);
                        }
                    }
                    string remoteRelativeIUSetupPath = IUInfo.IUComponentType.ToString() + "\\" + IUInfo.IUComponentVersion?.ToString() + "\\IUIntegration";
                    // This IUIntegration pair is added without the duplicate test, so each product
                    // needs its own SetupFolderUri or Dictionary.Add throws.
                    downloadFolderList.Add(Path.Combine(_installCacheRootLocation, productInfo.SetupFolderUri + "\\" + "IUIntegration"), remoteRelativeIUSetupPath);
                }
            }
            return downloadFolderList;
        }

        /// <summary>
        /// Returns the ProductVersion stored in the locally cached MSI package of an installed
        /// product. Returns null when no installation is found, the package path is empty, the file
        /// is missing, or the package can't be read. A failure to read the package is logged rather
        /// than thrown.
        /// </summary>
        public static Version GetBaseMsiVersion(string productCode)
        {
            // UserContexts.All searches both per-user and per-machine installations. If several
            // are returned, the loop keeps the LocalPackage of the last one.
            IEnumerable<ProductInstallation> productinstalation = ProductInstallation.GetProducts(productCode, null, UserContexts.All);
            string localPackage = string.Empty;
            if (productinstalation.Count() > 0)
            {
                foreach (ProductInstallation prod in productinstalation)
                {
                    localPackage = prod.LocalPackage;
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Local Package Missing for the product :" + productCode);
            }

            if (!string.IsNullOrEmpty(localPackage))
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Local Package  for the " + productCode + "is " + localPackage);
                if (File.Exists(localPackage))
                {
                    try
                    {
                        // MsiInfo opens the cached package; an exception from it is logged and the
                        // method falls through to null.
                        MsiInfo baseMSIInfo = new MsiInfo(localPackage);
                        return baseMSIInfo.ProductVersion;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.GetBaseMsiVersion", string.Format("EXCEPTION OCCURED IN MSIINFO {0} :", ex.ToString()));

                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Local Package Missing for the product :" + productCode);
                }
            }
            else
            {
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.StartDownload", "Local Package Missing for the product :" + productCode);
            }
            return null;
        }

        /// <summary>
        /// Static so the starters can show it before any window exists. It joins two localized
        /// strings with a newline and offers only OK.
        /// </summary>
        private static void ShowRepairFailureMessage()
        {
            var error = new StringBuilder();
            error.Append(localizationService.GetString("PFXIUM_ProdRepairError", null));
            error.Append("\n");
            error.Append(localizationService.GetString("PFXIUM_ProdRepairErrorDesc", null));
            PFXMessageBoxN.Show(error.ToString(), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Error);
        }

        /// <summary>
        /// Asks whether to retry after the connection fails. Only the first custom button, labelled
        /// with the localized Retry text, returns true. The Cancel button and any other outcome
        /// return false, which both callers treat as cancelling.
        /// </summary>
        private bool ShowInternetFailureMessage()
        {
            var buttons = new List<PFXMessageBoxCustomButtons>();
            var btnOK = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMRetry", null), true, false);
            var btnCancel = new PFXMessageBoxCustomButtons(localizationService.GetString("PFXIUMCancel", null), false, false);

            buttons.Add(btnOK);
            buttons.Add(btnCancel);

            // The message is built from two runs: a larger, coloured first line with the
            // no-connection text, and a second line with the retry hint.
            var result = new List<Inline>();
            Inline line1 = new Run(localizationService.GetString("PXMIUM_NoConnectSrvr", null) + System.Environment.NewLine);
            line1.FontSize = 18;
            line1.Foreground = new SolidColorBrush(Color.FromRgb(Convert.ToByte("00", 16),
                                Convert.ToByte("33", 16),
                                Convert.ToByte("99", 16)));
            Inline line2 = new Run(localizationService.GetString("PFXIUM_RetryCancelSkip", null));

            result.Add(line1);
            result.Add(line2);

            var customDialogResult = PFXMessageBoxN.Show(result, IUManagerFields.IUM_ApplicationTitle, buttons, PFXMessageBoxImage.Warning);

            if (customDialogResult.customSelectedButton == PFXMessageBoxSelectedCustomButton.Button1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Lets a silent caller follow the outcome after StartDownload has returned Downloading.
        /// </summary>
        public static DownloadResultEnum CurrentDownloadStatus
        {
            get { return _result; }
        }
        /// <summary>
        /// Runs on the UI thread every 500 ms. IsBusy false while not Failed is read as "finished",
        /// which also covers a queue that finished before the first tick. A failure is acted on
        /// once a busy tick has been seen or the client is no longer busy.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A tick takes one of three paths. While the client is busy it updates progress;
                // when idle and not failed it treats the download as finished; when Failed it
                // offers a retry or cancel.
                if (_fileStreamingClient.Status != FileStreamingClientStatusEnum.Failed)
                {
                    if (_fileStreamingClient.IsBusy)
                    {
                        if (!_downloadStarted)
                        {
                            // The first busy tick records that the transfer really started; the
                            // failure branch depends on this flag.
                            _downloadStarted = true;
                        }

                        FileStreamingClientRuntimeInfo runtimeInfo = _fileStreamingClient.RuntimeInfo;

                        // Math.Round uses round-half-to-even by default, so 48.5 shows as 48 and
                        // 49.5 as 50.
                        int progress = (int)Math.Round(runtimeInfo.Progress);


                        if (_selectedProducts.Count != 1)
                        {
                            // The first segment of the remote relative path identifies the
                            // product. Example: with the sorted list [Audit, Tax], a file
                            // Tax\5.0\x.msi matches Tax at index 1, so the label shows 2 of 2 and
                            // Tax becomes the selected product. Files under Common, Prerequisite,
                            // ReportEngine or StatusTracker count as the first product. A segment
                            // that matches no ShortName leaves the label and selection unchanged.
                            var fileName = runtimeInfo.RemoteRelativeFilePath.Split('\\')[0];
                            if (fileName == "Common" || fileName == "Prerequisite" || fileName == "ReportEngine" || fileName == "StatusTracker")
                            {
                                lblDownload.Content = (localizationService.GetString("PFXIU_UI_Downloading", null) + " " + "1" + " of " + DownloadWindow._selectedProducts.Count + " " + localizationService.GetString("PFXIU_UI_DownloadProducts", null));
                                _selectedProductInfo = _selectedProducts[0];
                            }
                            else
                            {
                                // The loop doesn't stop at a match, so if two products shared a
                                // ShortName the later one would win.
                                for (int i = 0; i < _selectedProducts.Count; i++)
                                {
                                    if (_selectedProducts[i].ShortName == fileName)
                                    {
                                        int count = i + 1;
                                        lblDownload.Content = (localizationService.GetString("PFXIU_UI_Downloading", null) + " " + count + " of " + DownloadWindow._selectedProducts.Count + " " + localizationService.GetString("PFXIU_UI_DownloadProducts", null));
                                        _selectedProductInfo = _selectedProducts[i];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a single product the counter stays at 1 of 1 and the selection
                            // stays on that product.
                            lblDownload.Content = (localizationService.GetString("PFXIU_UI_Downloading", null) + " " + "1" + " of " + DownloadWindow._selectedProducts.Count + " " + localizationService.GetString("PFXIU_UI_DownloadProducts", null));
                            _selectedProductInfo = _selectedProducts[0];
                        }


                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow", "<runtimeInfo.Progress>: " + runtimeInfo.Progress.ToString());
                        if (_doSilentDownload)
                        {
                            // In silent mode only the product's status fields change; the hidden
                            // window's controls are left alone.
                            _selectedProductInfo.DownloadStatusText = "Downloading" + " " + progress + "%";
                            _selectedProductInfo.DownloadStatus = "Downloading";
                            _selectedProductInfo.DownloadPercentage = progress;
                        }
                        else
                        {
                            // The bar and the percentage label take the rounded value on every
                            // busy tick.
                            downloadProgress.Value = progress;
                            lblPercentage.Content = progress.ToString() + "%";

                            if (progress != 0 || (progress == 0 && progress >= downloadProgress.Value))
                            {
                                // The estimate uses TimeSpan components. 1:05:30 shows 1 Hours and
                                // 5 Minutes and 30 Seconds, 0:01:20 shows 1 Minute and 20 Seconds,
                                // and 0:00:45 shows 45 Seconds. With no estimate the label keeps
                                // its previous text.
                                if (runtimeInfo.TimeRemaining != null)
                                {
                                    if (runtimeInfo.TimeRemaining.Value.Hours > 0)
                                    {
                                        lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null) + " " + runtimeInfo.TimeRemaining.Value.Hours + " Hours " + " and " + runtimeInfo.TimeRemaining.Value.Minutes + " Minutes" + " and " + runtimeInfo.TimeRemaining.Value.Seconds + " Seconds";
                                    }
                                    else if (runtimeInfo.TimeRemaining.Value.Minutes > 0)
                                    {
                                        if (runtimeInfo.TimeRemaining.Value.Minutes > 1)
                                        {
                                            lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null) + " " + runtimeInfo.TimeRemaining.Value.Minutes + " Minutes" + " and " + runtimeInfo.TimeRemaining.Value.Seconds + " Seconds";
                                        }
                                        else
                                        {
                                            lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null) + " " + runtimeInfo.TimeRemaining.Value.Minutes + " Minute" + " and " + runtimeInfo.TimeRemaining.Value.Seconds + " Seconds";
                                        }
                                    }
                                    else
                                    {
                                        lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null) + " " + runtimeInfo.TimeRemaining.Value.Seconds + " Seconds";
                                    }
                                }
                            }
                            else
                            {
                                lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null) + " ";
                            }
                        }
                    }
                    else
                    {
                        // An idle client that hasn't failed counts as finished. Progress is forced
                        // to 100 and completion text is shown, either on the product or on the
                        // window.
                        if (_doSilentDownload)
                        {
                            _selectedProductInfo.DownloadPercentage = 100;
                            _selectedProductInfo.DownloadStatusText = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                            _selectedProductInfo.DownloadStatus = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                        }
                        else
                        {
                            downloadProgress.Value = 100;
                            lblPercentage.Content = downloadProgress.Value.ToString() + "%";
                            lblDownload.Content = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                            lblProgresseta.Content = localizationService.GetString("PFXIU_UI_PreparingInstallation", null);

                        }
                        // The one-second pause blocks the UI thread before the completion work
                        // begins.
                        Thread.Sleep(1000);
                        // SetDownloadCompletedStatus closes the window, or stops the timer if a
                        // cancel prompt is open. Either way polling ends.
                        SetDownloadCompletedStatus(_selectedProducts);
                    }
                }
                else
                {
                    // A failure is handled only once a busy tick has been seen or the client is
                    // idle. A Failed status reported while the client is still busy, before any
                    // busy tick, waits for a later tick.
                    if (_downloadStarted || !_fileStreamingClient.IsBusy)
                    {
                        if (_doSilentDownload)
                        {
                            if (_fileStreamingClient.Status == FileStreamingClientStatusEnum.Failed)
                            {
                                // The timer stops before the modal prompt, so no further tick can
                                // raise a second prompt while this one waits.
                                _timer.Stop();
                                if (ShowInternetFailureMessage())
                                {
                                    _result = DownloadResultEnum.Downloading;
                                    // The timer is paused so no tick sees the old failed client
                                    // while the queue is rebuilt. A repair re-queues its missing
                                    // files and folders; other downloads re-queue the selected
                                    // products.
                                    _timer.Stop();
                                    _fileStreamingClient.Cancel();
                                    RequeueDownload();
                                    _timer.Start();
                                }
                                else
                                {
                                    // Cancelling a silent download marks the selected product
                                    // Incomplete, clears the InstallProductService progress flags
                                    // and closes the hidden window. _isCancelClicked makes the
                                    // closing handler skip its prompt and cancel the client.
                                    _isCancelClicked = true;
                                    _result = DownloadResultEnum.Cancel;
                                    _timer.Stop();
                                    _selectedProductInfo.DownloadStatusText = "Incomplete";
                                    _selectedProductInfo.DownloadStatus = "Incomplete";
                                    _selectedProductInfo.ErrorMessage = "An error occurred during the download of the update";

                                    InstallProductService.IsInProgress = false;
                                    InstallProductService.IsInstallInProgress = false;
                                    Close();
                                }
                            }
                            else
                            {
                                _result = DownloadResultEnum.Completed;
                                Close();
                            }
                        }
                        else
                        {
                            _timer.Stop();
                            if (ShowInternetFailureMessage())
                            {
                                // Retry in dialog mode: the same client is cancelled and re-queued
                                // and polling resumes, with the dialog still open.
                                _result = DownloadResultEnum.Downloading;
                                _timer.Stop();
                                _fileStreamingClient.Cancel();
                                RequeueDownload();
                                _timer.Start();
                            }
                            else
                            {
                                _result = DownloadResultEnum.Cancel;
                                // _downloadStarted is reset and the timer stays stopped, so no
                                // tick prompts again before the window closes.
                                _downloadStarted = false;
                                _isCancelClicked = true;
                                Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception in a tick cancels the download. _isCancelClicked is not set here,
                // so the closing handler still asks for confirmation. With the result already
                // Cancel and the timer stopped, answering No does not keep the window open.
                LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.Timer_Tick", ex);
                _result = DownloadResultEnum.Cancel;
                _timer.Stop();
                // The product marked Incomplete is _productInfo, which only the single-product
                // starter and the repair loop assign.
                if(_productInfo != null)
                {
                    _productInfo.DownloadStatusText = "Incomplete";
                    _productInfo.DownloadStatus = "Incomplete";
                    _productInfo.ErrorMessage = "An error occurred during the download of the update";
                }
                InstallProductService.IsInProgress = false;
                InstallProductService.IsInstallInProgress = false;
                Close();
            }

        }

        private void SetRepairStatus()
        {
            downloadProgress.Value = 100;
            if (_doSilentDownload)
            {
                _productInfo.DownloadStatus = "Installing";
                _productInfo.DownloadStatusText = "Installing...";
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, new System.Windows.Forms.MethodInvoker(() =>
                {
                    lblPercentage.Content = downloadProgress.Value.ToString() + "%";
                    lblDownload.Content = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                    lblProgresseta.Content = localizationService.GetString("PFXIU_UI_PreparingInstallation", null);
                }));

                lblPercentage.Dispatcher.Invoke(
             new Action(
               delegate ()
               {
                   lblPercentage.Content = downloadProgress.Value.ToString() + "%";
               }), DispatcherPriority.Render);

                lblDownload.Dispatcher.Invoke(
                new Action(
                  delegate ()
                  {
                      lblDownload.Content = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                  }), DispatcherPriority.Render);

                lblProgresseta.Dispatcher.Invoke(
               new Action(
                 delegate ()
                 {
                     lblProgresseta.Content = localizationService.GetString("PFXIU_UI_PreparingInstallation", null);
                 }), DispatcherPriority.Render);

                System.Threading.Thread.Sleep(1000);
            }
            if (_isRepair)
            {
                var tier1InstallPath = MsiHelper.GetStringFromProductInfo(_productInfo.ProductCode, "InstallLocation");
                IUManagerHelper.UpdateProductXML(_productInfo, tier1InstallPath, _installCacheRootLocation, _repairsetupUri);
            }
            else if (_productInfo.ProductCategory != ProductCategory.IU)
            {
                IUManagerHelper.UpdateProductXML(_productInfo, _mainProductSetupFolderPath, _installCacheRootLocation, false);
                //VE-36169 - Hot fix in VF for Practice Management related repair issue.
                if (_productInfo.ProductCategory == ProductCategory.Solution)
                {
                    CopyVariableListXMLtoSDKInstallCache(_mainProductSetupFolderPath);
                }
            }
            _downloadStarted = false;
            _result = DownloadResultEnum.Completed;
            LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.SetStatus", "Download Completed");
            if (!_isCancelMessageBoxLaunch)
            {
                Close();
            }
            else
            {
                _timer?.Stop();
            }
        }
        /// <summary>
        /// Runs once the client is idle without failure. It shows completion and updates each
        /// product's XML through IUManagerHelper. It copies variable list files, saves a combined
        /// product XML through the update service where required, and runs UpdatePOD on the
        /// collected variable list paths. It then records Completed and closes the window unless a
        /// cancel prompt is open.
        /// </summary>
        private void SetDownloadCompletedStatus(List<SystemProductInfo> selectedProductList)
        {
            downloadProgress.Value = 100;
            if (_doSilentDownload)
            {
                _selectedProductInfo.DownloadStatus = "Installing";
                _selectedProductInfo.DownloadStatusText = "Installing...";
                // Asks WPF's CommandManager to re-evaluate CanExecute, so command-bound controls
                // can react to the new status.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                // In dialog mode the labels are set through the dispatcher at Render priority
                // before the one-second pause.
                this.Dispatcher.Invoke(DispatcherPriority.Render, new System.Windows.Forms.MethodInvoker(() =>
                {
                    lblPercentage.Content = downloadProgress.Value.ToString() + "%";
                    lblDownload.Content = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                    lblProgresseta.Content = localizationService.GetString("PFXIU_UI_PreparingInstallation", null);

                }));

                lblPercentage.Dispatcher.Invoke(
             new Action(
               delegate ()
               {
                   lblPercentage.Content = downloadProgress.Value.ToString() + "%";
               }), DispatcherPriority.Render);

                lblDownload.Dispatcher.Invoke(
                new Action(
                  delegate ()
                  {
                      lblDownload.Content = localizationService.GetString("PFXIU_UI_DownloadComplete", null);
                  }), DispatcherPriority.Render);

                lblProgresseta.Dispatcher.Invoke(
               new Action(
                 delegate ()
                 {
                     lblProgresseta.Content = localizationService.GetString("PFXIU_UI_PreparingInstallation", null);
                 }), DispatcherPriority.Render);

                System.Threading.Thread.Sleep(1000);
            }

            List<string> xmlList = new List<string>();
            List<string> variableListXmlList = new List<string>();
            // The environment-specific variable list file name is used for every variable list
            // path collected below; duplicates are filtered with Contains.
            var variableListFileName = IUManagerHelper.GetEnvSpecificVariableListFileName();
            var variableListXmlFilePath = String.Empty;
            if (_isRepair)
            {
                // Repair branch: every selected product is handled, including IU products, which
                // the install branch skips.
                foreach (var productInfo in selectedProductList)
                {
                    string xmlFilePath = string.Empty;

                    string localDownloadFolderPath = CoreLocalSingleton.GetLocalFolderPath(productInfo.SetupFolderUri, productInfo.ShortName, productInfo.PackageCode);

                    if (productInfo.InstalledInSystem)
                    {
                        // For an installed product the XML is written against its MSI
                        // InstallLocation and the repair URI. The XML path then points into the
                        // install folder, while the variable list path still points at the local
                        // download folder.
                        var tier1InstallPath = MsiHelper.GetStringFromProductInfo(productInfo.ProductCode, "InstallLocation");

                        IUManagerHelper.UpdateProductXML(productInfo, tier1InstallPath, _installCacheRootLocation, _repairsetupUri);
                        // Solution products and a fixed set of short names also get the variable
                        // list file and setup.exe copied from this program's folder.
                        if (productInfo.ProductCategory == ProductCategory.Solution || productInfo.ShortName == "FinancialPrep" || productInfo.ShortName == "PracticeManagement" || productInfo.ShortName == "KnowledgeCoach" || productInfo.ShortName == "AutoCheck" || productInfo.ShortName == "Engagement" || productInfo.ShortName == "Validate")//VE-36169 - Hot fix in VF for Practice Management related repair issue.
                        {
                            CopyVariableListXMLtoSDKInstallCache(tier1InstallPath);
                        }
                        xmlFilePath = Path.Combine(tier1InstallPath, productInfo.ShortName + ".xml");

                        variableListXmlFilePath = Path.Combine(localDownloadFolderPath, variableListFileName);
                        if (!variableListXmlList.Contains(variableListXmlFilePath))
                        {
                            variableListXmlList.Add(variableListXmlFilePath);
                        }
                    }
                    else
                    {
                        // A product not installed yet is handled as in the install branch: its XML
                        // and variable list both refer to its local download folder.
                        IUManagerHelper.UpdateProductXML(productInfo, localDownloadFolderPath, _installCacheRootLocation, false);
                        if (productInfo.ProductCategory == ProductCategory.Solution || productInfo.ShortName == "FinancialPrep" || productInfo.ShortName == "PracticeManagement" || productInfo.ShortName == "KnowledgeCoach" || productInfo.ShortName == "AutoCheck" || productInfo.ShortName == "Engagement" || productInfo.ShortName == "Validate")//VE-36169 - Hot fix in VF for Practice Management related repair issue.
                        {
                            CopyVariableListXMLtoSDKInstallCache(localDownloadFolderPath);
                        }
                        xmlFilePath = Path.Combine(localDownloadFolderPath, productInfo.ShortName + ".xml");

                        variableListXmlFilePath = Path.Combine(localDownloadFolderPath, variableListFileName);
                        if (!variableListXmlList.Contains(variableListXmlFilePath))
                        {
                            variableListXmlList.Add(variableListXmlFilePath);
                        }
                    }
                    xmlList.Add(xmlFilePath);
                }

                // The update service saves the combined XML, named AllProductsXML, into the first
                // product's install location, however many products there are.
                if (selectedProductList != null && selectedProductList.Count > 0)
                {
                    UpdateWcfServiceProxy.UpdateWcfServiceClient service = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                    var tier1InstallPath = MsiHelper.GetStringFromProductInfo(selectedProductList[0].ProductCode, "InstallLocation");
                    service.SaveMultiProductXMLs(xmlList, "AllProductsXML", tier1InstallPath);
                    service.Close();
                    // If the Correspondence product is part of the repair and its resource DLL is
                    // missing from the first product's install location, the DLL is copied there
                    // from that product's folder in the install cache.
                    var corrProduct = selectedProductList.FirstOrDefault(a => a.ShortName == "Correspondence");
                    if (corrProduct != null)
                    {
                        string correspondenceDLL = "correspondenceresources.dll";
                        var correspondenceLocalFolderPath = Path.Combine(tier1InstallPath, correspondenceDLL);
                        if (!File.Exists(correspondenceLocalFolderPath))
                        {
                            var uri = Path.Combine(_installCacheRootLocation, Path.Combine(corrProduct.SetupFolderUri, correspondenceDLL));
                            UpdateWcfServiceProxy.UpdateWcfServiceClient uService = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                            Dictionary<string, string> filesList = new Dictionary<string, string>();
                            filesList.Add(uri, correspondenceLocalFolderPath);
                            uService.CopyLocalPacakgeToInstallCache(filesList);              
                            uService.Close();
                        }
                    }
                }
            }
            else
            {
                // Install branch: IU products are skipped. Every other product's XML is updated
                // against its local download folder, and its XML and variable list paths are
                // collected.
                foreach (var productInfo in selectedProductList)
                {
                    if (productInfo.ProductCategory != ProductCategory.IU)
                    {
                        var localDownloadFolderPath = CoreLocalSingleton.GetLocalFolderPath(productInfo.SetupFolderUri, productInfo.ShortName, productInfo.PackageCode);
                        IUManagerHelper.UpdateProductXML(productInfo, localDownloadFolderPath, _installCacheRootLocation, false);
                        //VE-36169 - Hot fix in VF for Practice Management related repair issue.
                        if (productInfo.ProductCategory == ProductCategory.Solution || productInfo.ShortName == "FinancialPrep" || productInfo.ShortName == "PracticeManagement" || productInfo.ShortName == "KnowledgeCoach" || productInfo.ShortName == "AutoCheck" || productInfo.ShortName == "Engagement" || productInfo.ShortName == "Validate")
                        {
                            CopyVariableListXMLtoSDKInstallCache(localDownloadFolderPath);
                        }
                        var xmlFilePath = Path.Combine(localDownloadFolderPath, productInfo.ShortName + ".xml");
                        xmlList.Add(xmlFilePath);

                        variableListXmlFilePath = Path.Combine(localDownloadFolderPath, variableListFileName);
                        if (!variableListXmlList.Contains(variableListXmlFilePath))
                        {
                            LogHelper.LogHelperInstance.WriteTraceLog("DownloadWindow.SetStatus - pod replace file name path : ", variableListXmlFilePath);
                            variableListXmlList.Add(variableListXmlFilePath);
                        }
                    }
                }
                // The components of the first product in the list add their variable list paths
                // too.
                if (selectedProductList != null)
                {
                    var productInfo = selectedProductList[0];
                    if (productInfo != null)
                    {
                        foreach (var comp in productInfo.ProductComponentList)
                        {
                            variableListXmlFilePath = Path.Combine(CoreLocalSingleton.GetLocalFolderPath(comp.SetupFolderUri, comp.ShortName, comp.PackageCode), variableListFileName);
                            if (!variableListXmlList.Contains(variableListXmlFilePath))
                            {
                                variableListXmlList.Add(variableListXmlFilePath);
                            }
                        }
                    }
                }
                // A combined XML is saved only when more than one product was downloaded, into the
                // first product's folder in the install cache. A single product has just its own
                // XML.
                if (selectedProductList != null && selectedProductList.Count > 1)
                {
                    UpdateWcfServiceProxy.UpdateWcfServiceClient service = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                    service.SaveMultiProductXMLs(xmlList, "AllProductsXML", Path.Combine(_installCacheRootLocation, selectedProductList[0].SetupFolderUri));
                    service.Close();
                }
            }
            LogHelper.LogHelperInstance.WriteTraceLog("DownloadWindow.SetStatus", "Start replace pod");
            // UpdatePOD runs only when at least one variable list path was collected, and it is
            // told whether this was a repair.
            if (variableListXmlList.Count > 0)
            {
                LogHelper.LogHelperInstance.WriteTraceLog("DownloadWindow.SetStatus", "Start replace pod variableListXmlList count : " + variableListXmlList.Count.ToString());
                IUManagerHelper.UpdatePOD(variableListXmlList, _isRepair);
            }
            _downloadStarted = false;
            _result = DownloadResultEnum.Completed;
            LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.SetStatus", "Download Completed");
            // With a cancel prompt open, the window stays and only the timer stops.
            // btnCancel_Click then closes the window if the user answers No, because the result is
            // already Completed.
            if (!_isCancelMessageBoxLaunch)
            {
                Close();
            }
            else
            {
                _timer?.Stop();
            }
        }

        /// <summary>
        /// Copies the environment-specific variable list XML and setup.exe from the running
        /// assembly's folder into localDownloadFolderPath, through the update service's copy call.
        /// Keys are the source paths and values the target paths, the same layout the
        /// Correspondence copy uses.
        /// </summary>
        private void CopyVariableListXMLtoSDKInstallCache(string localDownloadFolderPath)
        {
            var variableListXmls = new Dictionary<string, string>();
            string localAssemblyFolderPath = string.Empty;
            localAssemblyFolderPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";
            localAssemblyFolderPath = localAssemblyFolderPath.Substring(6);
            if (!string.IsNullOrEmpty(localAssemblyFolderPath) && !string.IsNullOrEmpty(localDownloadFolderPath))
            {
                var variableListFileName = IUManagerHelper.GetEnvSpecificVariableListFileName();
                string[] dirs = Directory.GetFiles(localAssemblyFolderPath);
                foreach (string s in dirs)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(s);
                    //VE-36169 - Hot fix in VF for Practice Management related repair issue.
                    if (fi.Extension == ".xml" && fi.Name.Equals(variableListFileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Only a file with the .xml extension whose name equals the variable list
                        // name, ignoring case, is copied, and it keeps its name in the target
                        // folder.
                        var localInstallCachePath = Path.Combine(localAssemblyFolderPath, fi.Name);
                        var localPkgBackupPath = Path.Combine(localDownloadFolderPath, variableListFileName);
                        variableListXmls.Add(localInstallCachePath, localPkgBackupPath);
                    }
                }
                // setup.exe is always added, so the service is called whenever both folder paths
                // are non-empty.
                var localInstallCacheSetupExePath = Path.Combine(localAssemblyFolderPath, "setup.exe");
                var localPkgBackupSetupExePath = Path.Combine(localDownloadFolderPath, "setup.exe");
                variableListXmls.Add(localInstallCacheSetupExePath, localPkgBackupSetupExePath);
                if (variableListXmls.Count > 0)
                {
                    UpdateWcfServiceProxy.UpdateWcfServiceClient service = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                    service.CopyLocalPacakgeToInstallCache(variableListXmls);
                    service.Close();
                }
            }
        }

        /// <summary>
        /// Cancel button. The prompt flag stays raised while the question is open, so a tick that
        /// completes the download meanwhile stops the timer instead of closing the window under the
        /// prompt.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _isCancelMessageBoxLaunch = true;
            var messageBoxResult = PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_CancelDownloadQstn", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Error);
            _isCancelMessageBoxLaunch = false;
            // Yes records the cancel and closes. The closing handler then skips its own prompt,
            // stops the timer and cancels the client.
            if (messageBoxResult.resultType == PFXMessageBoxResult.Yes)
            {
                _isCancelClicked = true;
                _result = DownloadResultEnum.Cancel;
                LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.btnCancel_Click", "Cancel button is clicked.");
                Close();
            }
            else
            {
                // No normally leaves the download running, but if it completed while the prompt
                // was up, the window closes now.
                if (_result == DownloadResultEnum.Completed)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Runs for every Close, including the ones this class makes itself. It prompts only if
        /// neither a cancel nor completion has been recorded. Answering No keeps the window open
        /// while the result is Downloading or the timer is still polling.
        /// </summary>
        private void DownloadWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (!_isCancelClicked && _result != DownloadResultEnum.Completed)
                {
                    _isCancelMessageBoxLaunch = true;
                    var messageBoxResult = PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_CancelDownloadQstn", null), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.YesNo, PFXMessageBoxImage.Error);
                    _isCancelMessageBoxLaunch = false;
                    if (messageBoxResult.resultType == PFXMessageBoxResult.Yes)
                    {
                        // Yes stops polling, cancels the client and records Cancel, then waits 100
                        // ms before the close continues.
                        _timer?.Stop();
                        _fileStreamingClient.Cancel();
                        _isCancelClicked = true;
                        _result = DownloadResultEnum.Cancel;
                        Thread.Sleep(100);
                        _downloadStarted = false;
                        LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.DownloadWindow_Closing", "Cross button clicked");
                    }
                    else if (_result == DownloadResultEnum.Downloading || (_timer != null && _timer.IsEnabled))
                    {
                        // Example: after a tick exception has set Cancel and stopped the timer,
                        // neither condition holds, so No still lets the window close.
                        e.Cancel = true;
                    }
                }
                else if (_isCancelMessageBoxLaunch)
                {
                    // The prompt's own handler decides what follows; this close is refused and
                    // polling stops.
                    _timer?.Stop();
                    e.Cancel = true;
                }
                else
                {
                    // A close after a recorded cancel or completion always stops the timer and
                    // cancels the client, including after a successful download.
                    _timer?.Stop();
                    _fileStreamingClient.Cancel();
                    Thread.Sleep(100);
                    _downloadStarted = false;
                    LogHelper.LogHelperInstance.WriteAuditLog("DownloadWindow.DownloadWindow_Closing", "Cross button clicked");
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and the close goes ahead unless e.Cancel was
                // already set.
                LogHelper.LogHelperInstance.WriteErrorLog("DownloadWindow.DownloadWindow_Closing", ex);
            }
        }

        /// <summary>
        /// Gives the labels and the Cancel button their localized texts when the window is built.
        /// The counter label is replaced by LocalizeDownloadWindow right after.
        /// </summary>
        private void LocaliseControls()
        {
            lblDownload.Content = localizationService.GetString("PFXIU_UI_Downloading", null);
            lblProgresseta.Content = localizationService.GetString("PFXIU_UI_TimeRemaining", null);
            btnCancel.Content = localizationService.GetString("PFXIUMCancel", null);
        }
    }
}
