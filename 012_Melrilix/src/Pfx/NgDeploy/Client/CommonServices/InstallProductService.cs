/*
 * Loads the product list for the current account and drives the install of the selected products.
 * GetAvailableProducts fills two collections of SystemProductInfo rows: InstallData for display,
 * with the imaging products left out, and InstallDataInfo holding every product. InstallProduct
 * reads the IsSelected and InstalledInSystem flags from InstallDataInfo, so the list has to be
 * loaded first. It then checks maintenance, disk space and prerequisites, adds dependent products
 * to the selection and starts the download. After that it either installs at once or hands the
 * setup path to a static 500 ms timer for a silent install. PauseDownload cancels an active file
 * stream and restarts the shared download timer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using MELRILIX.CommonUIFramework.Controls;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
using Melrilix.Pfx.NGDeploy.Shared.HotfixInterface;
using Infrastructure.Interfaces;
using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Its used to get Install Data and Install,download Products.
    /// </summary>
    public partial class InstallProductService : IInstallProductService
    {
        #region Member Variables

        /// <summary>
        /// Is license update success
        /// </summary>
        public bool ISLicenseUpdateSucess = false;
        /// <summary>
        /// public object for localization Service
        /// </summary>
        public static IIULocalizationService localizationService = null;

        /// <summary>
        /// timer Instance for downloads
        /// </summary>
        private static DispatcherTimer _timer;

        /// <summary>
        /// timer for silent installs
        /// </summary>
        private static DispatcherTimer _silentTimer;

        /// <summary>
        /// timer for silent repair installs
        /// </summary>
        private static DispatcherTimer _silentRepairTimer;

        /// <summary>
        /// static instance of SystemProduct Info
        /// </summary>
        private static SystemProductInfo _selectedrecord = null;

        /// <summary>
        /// Observable collection instance of systemproductinfo
        /// </summary>
        private static ObservableCollection<SystemProductInfo> _installDataCol = null;
        
        /// <summary>
        /// private instanceof systemproductinfo
        /// </summary>
        private SystemProductInfo _selectedUpgradeRecord;

        /// <summary>
        /// string Instance to hold the file Path
        /// </summary>
        private static string _selectedUpgradeRecordSetupPath = null;

        /// <summary>
        /// progress value
        /// </summary>
        private int _progressValue;

        /// <summary>
        /// object of preferencemanager
        /// </summary>
        private PreferenceManager _preferences;

        /// <summary>
        /// Boolean to verify weather timer not start
        /// </summary>
        private bool _restartTimer = false;

        /// <summary>
        /// object of view past downloadservice
        /// </summary>
        private IViewPastDownloadsService _viewPastDownloadService;

        /// <summary>
        /// dictioanry instance to hold the file paths
        /// </summary>
        private Dictionary<string, string> copyFileList;

        /// <summary>
        /// dictioanry instance to hold the download file paths
        /// </summary>
        private Dictionary<string, string> downloadFileList;

        /// <summary>
        /// list of install source products
        /// </summary>
        private List<ProductInfo> installSourceProductInfoList;
        #endregion

        #region Events
        public event EventHandler DownloadCompleted;
        #endregion Events

        #region Properties
        /// <summary>
        /// Gets or sets InstallData
        /// </summary>
        public ObservableCollection<SystemProductInfo> InstallData { get; private set; }

        /// <summary>
        /// Gets or sets InstallDataInfo
        /// </summary>
        public ObservableCollection<SystemProductInfo> InstallDataInfo { get; private set; }

        /// <summary>
        /// download status text
        /// </summary>
        private string _downloadStatusText = DownloadStatus.Downloading.ToString();

        /// <summary>
        /// local folder path
        /// </summary>
        private string _localFoderPath = string.Empty;

        public string DownloadFolderPath { get; private set; }

        /// <summary>
        /// Static wrapper around _isHotFixWindowMessageOpen, so the flag is shared by every
        /// instance of the service rather than kept per object.
        /// </summary>
        public static bool ISHotWindowMessageOpen
        {
            get
            {
                return _isHotFixWindowMessageOpen;
            }
            set
            {
                _isHotFixWindowMessageOpen = value;
            }
        }
        /// <summary>
        /// Gets or sets ISOfficeFrameworkPlugInUpdateRequired
        /// </summary>
        public Boolean ISOfficeFrameworkPlugInUpdateRequired { get; private set; }

        /// <summary>
        /// Get localization service instance.
        /// </summary>
        IULocalizationService localizationSvc = new IULocalizationService();
            
        #endregion
        
        #region Constructors

        /// <summary>
        /// Also writes the static localizationService field, so the service passed to the most
        /// recently constructed instance is the one every instance uses, for example for the
        /// disk-full message. The parameterless constructor leaves that static value as it was.
        /// </summary>
        public InstallProductService(IViewPastDownloadsService viewpastDownloadService, IIULocalizationService iIULocalizationService)
        {
            _viewPastDownloadService = viewpastDownloadService;
            localizationService = iIULocalizationService;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallProductService"/> class.
        /// </summary>
        public InstallProductService()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// get product which are available in system
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<SystemProductInfo> GetAvailableProducts()
        {
            try
            {
                // The empty list is replaced by the service result on success; if the call throws
                // anything other than RetryRequiredException, control jumps to the outer catches
                // and the list is never used.
                List<ProductInfo> productslist = new List<ProductInfo>();
                var retryRequired = false;
                // The call is repeated for as long as GetProductList raises
                // RetryRequiredException, with no delay or attempt limit in this loop; any other
                // exception ends the loop.
                do
                {
                    try
                    {
                        productslist = CoreLocalSingleton.Instance.GetProductList(IUManagerHelper.AccountNo);
                        retryRequired = false;
                    }
                    catch (RetryRequiredException)
                    {
                        retryRequired = true;
                    }
                } while (retryRequired);

                // The first successful load creates both collections; later loads clear and refill
                // the same instances, so anything bound to InstallData or InstallDataInfo keeps
                // its reference.
                if (InstallData == null)
                {
                    InstallData = new ObservableCollection<SystemProductInfo>();
                    this.InstallDataInfo = new ObservableCollection<SystemProductInfo>();
                }
                else
                {
                    InstallData.Clear();
                    InstallDataInfo.Clear();
                }


                foreach (var productInfo in productslist)
                {
                    SystemProductInfo systemProductInfo = new SystemProductInfo(productInfo);
                    // The same SystemProductInfo object goes into both collections, so a selection
                    // made through InstallData is seen in InstallDataInfo. For example, five
                    // products including one ClientImaging product give InstallData four rows and
                    // InstallDataInfo five.
                    if (systemProductInfo.ProductKey != IUProductKeyEnum.ClientImaging && systemProductInfo.ProductKey != IUProductKeyEnum.IntellidexUniversalImaging)
                        InstallData.Add(systemProductInfo);
                    InstallDataInfo.Add(systemProductInfo);
                }
                // error should appear once.
                IsErrorDisplayed = false;
            }
            catch (EndpointNotFoundException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableProducts.EndpointNotFoundException", ex);
                // Each failure is logged, but the message is shown only while IsErrorDisplayed is
                // false; a later successful load resets it, so the next failure shows the message
                // again.
                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableProducts.CommunicationException", ex);
                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (System.TimeoutException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableProducts.TimeoutException", ex);
                if (!IsErrorDisplayed)
                {
                    ShowErrorMessage();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.GetAvailableProducts", ex);

                // When the "UI Policy" exception policy asks for a rethrow, the original exception
                // propagates with its stack; otherwise it is handled like the communication
                // failures above.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }
                else
                {
                    if (!IsErrorDisplayed)
                    {
                        ShowErrorMessage();
                    }
                }
            }
            // On failure the previous contents are returned unchanged, or null if no load has ever
            // succeeded, because the collections are created only after the product list arrives.
            return InstallData;
        }
        
        /// <summary>
        /// Install the product
        /// </summary>
        /// <returns>returns the install result</returns>
        public bool InstallProduct(bool doSilentDownload)
        {
            // isSuccess becomes true only through the interactive Install call; the silent path
            // and every early exit return false.
            bool isSuccess = false;
            IsInProgress = true;
            // Computed before the try block so the catch handlers can reach selectedProducts[0];
            // it holds only ticked products that are not yet installed.
            List<SystemProductInfo> selectedProducts = InstallDataInfo.Where(a => a.IsSelected && !a.InstalledInSystem).ToList();
                       
            string setupFilePathLocal;
            DownloadResultEnum result;
        
            try
            {
                // Block operation if SAAS or UDT database maintenance error is found.
                if (!IUManagerUpdateHelper.CheckforSAASMaintenance(!doSilentDownload))
                {

                    #region Free Disk Space check
                    //initially free disk space of 1 GB is there.
                    if (GetFreeSpace(Environment.ExpandEnvironmentVariables("%SYSTEMDRIVE%")) > 1)
                    {                    
                        // Every selected product is checked for report manager, so its
                        // prerequisites are verified wherever it appears in the selection.
                        if (selectedProducts.Any(p => p.ProductKey == IUProductKeyEnum.IntellidexReportManager))
                        {
                            // The whole InstallData list is scanned for the DocumentServer entry,
                            // whether or not it is selected. If none is found,
                            // IsDocServerInstalled keeps whatever value it had before.
                            foreach (var installData in InstallData)
                            {
                                if (installData.ProductKey== IUProductKeyEnum.DocumentServer)
                                    IsDocServerInstalled = DatabaseAccessHelper.IsDocumentServerInstalled(((ProductInfo)installData).ProductCode);
                            }
                            bool skipSQLChecks = false;
                            try
                            {
                                // A missing key yields null, which Convert.ToBoolean turns into
                                // false. Text that is not a boolean throws FormatException, which
                                // the catch also maps to false.
                                skipSQLChecks = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["SkipRptMgrSQLChecks"]);
                            }
                            catch 
                            {
                                skipSQLChecks = false;
                            }
                            // Skipping the SQL checks forces both SQL flags to true, so only the
                            // document server check can still block the report manager.
                            if (skipSQLChecks)
                            {
                                IsSQLServer2008Installed = true;
                                IsSSRS2008Installed = true;
                            }
                            else
                            {
                                IsSQLServer2008Installed = DatabaseAccessHelper.IsSQL2008Installed();
                                IsSSRS2008Installed = DatabaseAccessHelper.CheckSSRSServiceRunning();
                            }

                            LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.cs: InstallProduct()", "IsDocServerInstalled = " + IsDocServerInstalled.ToString() + ". IsSQLServer2008Installed = " + IsSQLServer2008Installed.ToString() + ". IsSSRS2008Installed = " + IsSSRS2008Installed.ToString());
                            
                            // All three prerequisites must hold. An interactive run shows the SSRS
                            // message and clears IsInProgress; a silent run returns false without
                            // a message and without resetting IsInProgress here.
                            if (!(IsDocServerInstalled && IsSQLServer2008Installed && IsSSRS2008Installed))
                            {
                                if (!doSilentDownload)
                                {
                                    ShowSSRSErrorMessage();
                                    IsInProgress = false;
                                }
                                return false;
                            }
                        }

                        // Check for Tax parent
                        foreach (var product in selectedProducts)
                        {
                            // Each dependent product of a selected product must already be
                            // installed, judged by its MSI product code, or be in the current
                            // selection, matched by ShortName. The first one that is neither stops
                            // the whole install.
                            if (product.DependentProductInfoList != null && product.DependentProductInfoList.Count > 0)
                            {
                                foreach (ProductInfo parentProduct in product.DependentProductInfoList)
                                {
                                    if (!MsiHelper.IsProductInstalled(parentProduct.ProductCode)
                                        && !selectedProducts.Any(a => a.ShortName == parentProduct.ShortName))
                                    {
                                        // Open the user about dependant product not installed
                                        ShowTaxNotInstalledMessage();
                                        IsInProgress = false;
                                        return false;
                                    }
                                }
                            }
                        }

                        // Any product whose DependentProductInfoList names a selected product is
                        // itself marked selected. This is matched only against the selection made
                        // before this loop, so products selected here do not pull in further
                        // products.
                        foreach (var product in InstallDataInfo)
                        {
                            if (product.DependentProductInfoList != null)
                            {
                                foreach (SystemProductInfo sysInfo in selectedProducts)
                                {
                                    ProductInfo info = product.DependentProductInfoList.Find(a => a.ShortName == sysInfo.ShortName);
                                    if (info != null)
                                    {
                                        product.IsSelected = true;
                                    }
                                }
                            }
                        }
                        // Add Tax dependent products

                        // start download.
                        selectedProducts = InstallDataInfo.Where(a => a.IsSelected && !a.InstalledInSystem).ToList();
                        // More than one product left after the dependency pass sets
                        // _isMultiProduct, which is shared state for the rest of the install flow.
                        if (selectedProducts.Count > 1)
                        {
                            _isMultiProduct = true;
                        }
                        else
                        {
                            _isMultiProduct = false;
                        }
                        // StartDownload receives the final selection and the silent flag, and
                        // returns both the result and, through the out parameter, the local setup
                        // file path.
                        result = DownloadWindow.StartDownload(selectedProducts, doSilentDownload, out setupFilePathLocal);
                        if (result == DownloadResultEnum.Error)
                        {
                            IsInProgress = false;
                            // The Error result is turned into an exception so the generic catch
                            // below handles logging, messages and the silent-failure state in one
                            // place.
                            throw new Exception("Error occured in Filestreaming client.");
                        }
                        LogHelper.LogHelperInstance.WriteAuditLog("InstallProductService.InstallProduct", "Downloaded Product Successfully. <setupFilePathLocal>: " + setupFilePathLocal + " <downloadResult>: " + result.ToString());
                     
                        // In an interactive run only a Completed download leads to Install, which
                        // receives the first selected product and the downloaded setup path. Any
                        // other result leaves isSuccess false.
                        if (!doSilentDownload)
                        {
                            if (result == DownloadResultEnum.Completed)
                            {
                                isSuccess = Install(selectedProducts[0], doSilentDownload, isSuccess, setupFilePathLocal);
                            }
                            IsInProgress = false;
                        }
                        else
                        {
                            // The silent path stores the record and setup path in fields, resets
                            // the started and completed flags, and leaves the install to
                            // SilentTimer_Tick, so this method returns before anything is
                            // installed.
                            _selectedUpgradeRecord = selectedProducts[0];
                            _isSlientInstallStarted = false;
                            _isSlientInstallCompleted = false;
                            _selectedUpgradeRecordSetupPath = setupFilePathLocal;

                            // The static timer and its Tick handler are created only once, so
                            // repeated silent installs restart the same timer without attaching a
                            // second handler.
                            if (_silentTimer == null)
                            {
                                _silentTimer = new DispatcherTimer();
                                _silentTimer.Interval = TimeSpan.FromMilliseconds(500);
                                _silentTimer.Tick += (SilentTimer_Tick);
                            }
                            _silentTimer.Start();
                        }
                    }
                    else
                    {
                        // The disk-full text comes from the static localizationService set by the
                        // constructor that takes a localization service.
                        PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_DiskFull"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.Ok, PFXMessageBoxImage.Error);
                    }
                }
                else
                {
                    // A maintenance condition reported by CheckforSAASMaintenance shuts the
                    // application down, and the method returns false.
                    IUManagerHelper.ApplicationShutDown();
                }
                #endregion
            }
            catch (EndpointNotFoundException ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.InstallProduct.EndpointNotFoundException", ex);
                isSuccess = false;
                // InvalidateRequerySuggested makes WPF re-evaluate CanExecute on its commands, so
                // buttons reflect the failed state.
                CommandManager.InvalidateRequerySuggested();
                ShowErrorMessage(selectedProducts[0], doSilentDownload);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                isSuccess = false;
                // Only these two exact message codes, compared without regard to case, close the
                // progress window and show the raw exception text. Every other communication
                // failure is handled the same way as an unreachable endpoint.
                if (ex.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase) || ex.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase))
                {
                    HotFixCheckProgressWindow.CloseInProgressWindow();
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.InstallProduct.CommunicationException", ex);
                    PFXMessageBoxN.Show("Unexpected communication exception occurred.\r\n Details :" + ex.Message);
                }
                else
                {
                    CommandManager.InvalidateRequerySuggested();
                    ShowErrorMessage(selectedProducts[0], doSilentDownload);
                }                
            }
            catch (Exception ex)
            {
                isSuccess = false;
                // Setting IsErrorDisplayed also stops GetAvailableProducts from showing its
                // connection message until a later successful load clears the flag.
                IsErrorDisplayed = true;
                HotFixCheckProgressWindow.CloseInProgressWindow();
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.InstallProduct", ex);
                if (doSilentDownload)
                {
                    IsInstallInProgress = false;
                    IsInProgress = false;
                    InstallProductService.IsSilentErrorDisplayed = true;
                    // The force-upgrade run message is set to -2 only on a silent failure.
                    // Interactive failures clear the busy state and show an error message.
                    ForceUpgradeManager.SetRunAppMessage("ForceUpgradeRunApp: -2");
                }
                else
                {
                    IsInProgress = false;
                    ShowErrorMessage();
                }
            }

            // Returns true only when the interactive Install call reported success.
            return isSuccess;
        }

        /// <summary>
        /// method to pause the download
        /// </summary>
        /// <param name="systemProductInfo">object of systemproductinfo</param>
        public void PauseDownload(SystemProductInfo systemProductInfo)
        {
            // A null product is ignored and its status is left untouched.
            if (systemProductInfo != null)
            {
                // Only an active download cancels the file stream. Stopping and starting _timer
                // restarts its interval countdown, and the 100 ms sleep blocks the calling thread
                // between the two calls.
                if (systemProductInfo.DownloadStatus == DownloadStatus.Downloading.ToString())
                {
                    FileStreamClient.Instance.Cancel();
                    _timer.Stop();
                    System.Threading.Thread.Sleep(100);
                    _timer.Start();
                }

                // The status and its text become Paused in every non-null case, including a
                // product that was not downloading.
                systemProductInfo.DownloadStatusText = DownloadStatus.Paused.ToString();
                systemProductInfo.DownloadStatus = DownloadStatus.Paused.ToString();
            }
        }

        
        #endregion
    }
}
