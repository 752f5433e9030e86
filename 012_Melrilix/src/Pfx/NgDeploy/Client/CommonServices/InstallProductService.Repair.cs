/*
 * Reloads the product catalogue and repairs installed products. Refresh fetches a product list
 * from a source chosen by _IUClientType and drops products with no known product key. It wraps
 * each product in a SystemProductInfo carrying localized text and its MSI install state, merges it
 * into any entry that already exists, and rebuilds InstallData (visible products only) and
 * InstallDataInfo (all products). Repair calls Refresh first and then reads the IsSelected flags
 * in InstallDataInfo. It copies or downloads missing sources through copyFileList and
 * downloadFileList, then launches the first selected product's setup.exe, or in silent mode starts
 * a 500 ms timer. GetProductTypeFromTitle maps a title to a product type string by substring.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    using MELRILIX.CommonUIFramework.Controls;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;
    using Melrilix.Pfx.NGDeploy.Shared.Helper.Msi;
    using Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    /// <summary>An install product service.</summary>
    public partial class InstallProductService
    {
        /// <summary>Reloads the product information from the server and rebuilds the product lists.</summary>
        /// <returns>true if it succeeds, false if it fails.</returns>
        public bool Refresh()
        {
            // Set to true only as the last step of a full rebuild, so every exception path below
            // ends up returning false.
            bool isRefreshed = false;
            try
            {
                List<ProductInfo> productList = null;
                bool retryRequired = false;
                // A RetryRequiredException thrown anywhere in the fetch or build below restarts
                // the whole fetch. The loop repeats for as long as that exception keeps being
                // thrown; any other exception leaves it and is handled by the outer catches.
                do
                {
                    try
                    {
                        // The download client gets its own product list. OpServer gets the
                        // available list, and every other client type gets the list for the
                        // current account number.
                        if (_IUClientType == "DLMDownLoadClient")
                        {
                            productList = CoreLocalSingleton.Instance.GetAvailableDLMProductList();
                        }
                        else
                        {
                            productList = _IUClientType == "OpServer"
                                ? CoreLocalSingleton.Instance.GetAvailableProductList()
                                : CoreLocalSingleton.Instance.GetProductList(IUManagerHelper.AccountNo);
                        }

                        var knownProducts = new List<ProductInfo>();
                        foreach (var product in productList)
                        {
                            // The product key is derived from the token. Products whose token maps
                            // to IUProductKeyEnum.None are left out of every list built below.
                            product.ProductKey = ProductTokenHelper.GetProductKey(product.ProductToken);
                            if (product.ProductKey != IUProductKeyEnum.None)
                            {
                                knownProducts.Add(product);
                            }
                        }

                        // The download client only sorts newest release first. The other client
                        // types sort by ascending ProductTier, store the sorted list as the
                        // install source list, load installed details from it and create the
                        // install source from those details.
                        if (_IUClientType == "DLMDownLoadClient")
                        {
                            productList = new List<ProductInfo>(knownProducts.OrderByDescending(a => a.ReleaseDate));
                        }
                        else
                        {
                            productList = new List<ProductInfo>(knownProducts.OrderBy(a => a.ProductTier));
                            this.installSourceProductInfoList = productList;
                            _installedProductsInfoList = this.LoadInstalledProductDetails(productList);
                            InstallSourceManager.CreateInstallSource(_installedProductsInfoList);
                        }

                        // Cleared on success so that a retry set in an earlier pass does not loop
                        // again.
                        retryRequired = false;
                    }
                    catch (RetryRequiredException)
                    {
                        retryRequired = true;
                    }
                }
                while (retryRequired);

                // The office node release sync runs only while this flag is false. The flag is
                // then forced to true, so later refreshes on the same instance skip the sync
                // whatever it returned.
                if (!sycnedOfficeNodeRelease)
                {
                    var managerHelper = new IUManagerHelper();
                    sycnedOfficeNodeRelease = managerHelper.SyncOfficeNodeRelease(productList);
                    sycnedOfficeNodeRelease = true;
                }

                // The rebuild runs only when a product list was obtained; otherwise the method
                // falls through and returns false.
                if (productList != null)
                {
                    // The existing collection is cleared rather than replaced, so anything holding
                    // a reference to it sees the new contents.
                    if (_installDataCol == null)
                    {
                        _installDataCol = new ObservableCollection<SystemProductInfo>();
                    }
                    else
                    {
                        _installDataCol.Clear();
                    }

                    foreach (var product in productList)
                    {
                        var systemProduct = new SystemProductInfo(product);
                        // The service's own localizationSvc is used only in download mode when
                        // localizationService is null; otherwise localizationService is used. The
                        // title below always comes from localizationSvc.
                        bool useLocalService = SystemTrayHelper.SystemTrayHelperInstance.DownloadMode && localizationService == null;
                        Func<string, string> getString;
                        if (useLocalService)
                        {
                            getString = key => this.localizationSvc.GetString(key, null);
                        }
                        else
                        {
                            getString = key => localizationService.GetString(key);
                        }

                        var productTitle = this.localizationSvc.GetProductTitle(product.ProductKey);
                        // Falls back to the product's ShortName when no localized title exists.
                        systemProduct.Title = !string.IsNullOrEmpty(productTitle) ? productTitle : product.ShortName;
                        systemProduct.DescriptionHtml = useLocalService
                            ? this.localizationSvc.GetProductDescription(product.ProductKey)
                            : localizationService.GetProductDescription(product.ProductKey);

                        // Install state comes from MSI by ProductCode. An installed product is
                        // offered for Uninstall with its MSI VersionString; a product that is not
                        // installed is offered for Install with a "not available" version text.
                        systemProduct.InstalledInSystem = MsiHelper.IsProductInstalled(systemProduct.ProductCode);
                        if (systemProduct.InstalledInSystem)
                        {
                            systemProduct.CurrentMode = "Uninstall";
                            systemProduct.InstalledStatus = getString("PFXIUM_Installed");
                            systemProduct.InstallVersion = MsiHelper.GetVersionFromProductInfo(systemProduct.ProductCode, "VersionString").ToString();
                        }
                        else
                        {
                            systemProduct.CurrentMode = "Install";
                            systemProduct.InstalledStatus = getString("PFXIUM_NotInstalled");
                            systemProduct.InstallVersion = getString("PFXIUM_NotAvailable");
                        }

                        // An empty or whitespace release group is shown as the localized "not
                        // available" text instead of a blank.
                        if (string.IsNullOrWhiteSpace(systemProduct.InstalledReleaseGroup))
                        {
                            systemProduct.InstalledReleaseGroup = getString("PFXIUM_NotAvailable");
                        }

                        systemProduct.PauseToolTip = getString("IU_UI_Pause");
                        systemProduct.ResumeToolTip = getString("IU_UI_Resume");
                        systemProduct.StopDownloadingToolTip = getString("IU_UI_StopDownloading");
                        systemProduct.DownloadCompletedToolTip = getString("IU_UI_DownloadCompleted");
                        systemProduct.DownloadCompletedStatus = getString("IUOPW_DBStatus2");
                        systemProduct.DownloadingStatus = getString("PFXIUM_Downloading");
                        systemProduct.StoppedDownloadingStatus = getString("IU_UI_Stopped");
                        systemProduct.PausedDownloadingStatus = getString("IU_UI_Paused");
                        systemProduct.PendingDownloadStatus = getString("IUOPW_DBStatus3");

                        // When an entry for this product already exists, the fresh values are
                        // copied onto that object and the object itself is kept in the list.
                        var existingProduct = this.VerifyIsExits(systemProduct);
                        if (existingProduct != null)
                        {
                            existingProduct.ProductCode = systemProduct.ProductCode;
                            existingProduct.ProductVersion = systemProduct.ProductVersion;
                            existingProduct.ServerState = systemProduct.ServerState;
                            existingProduct.ProductInstallType = systemProduct.ProductInstallType;
                            existingProduct.InstalledInSystem = systemProduct.InstalledInSystem;
                            existingProduct.InstallReady = systemProduct.InstallReady;
                            // The chained assignment sets both ReleaseGroupName and ReleaseGroup
                            // to the newly fetched ReleaseGroup.
                            existingProduct.ReleaseGroupName = existingProduct.ReleaseGroup = systemProduct.ReleaseGroup;
                            existingProduct.InstalledReleaseGroup = systemProduct.InstalledReleaseGroup;
                            existingProduct.ShortName = systemProduct.ShortName;
                            existingProduct.ProductTier = systemProduct.ProductTier;
                            existingProduct.SetupFolderUri = systemProduct.SetupFolderUri;
                            existingProduct.LocalTargetFolderMapping = systemProduct.LocalTargetFolderMapping;
                            existingProduct.PrerequsiteProductList = systemProduct.PrerequsiteProductList;
                            existingProduct.ProductComponentList = systemProduct.ProductComponentList;
                            existingProduct.ErrorMessage = systemProduct.ErrorMessage;
                            existingProduct.VisibleForInstallation = systemProduct.VisibleForInstallation;
                            existingProduct.ProductCategory = systemProduct.ProductCategory;
                            existingProduct.InstalledStatus = systemProduct.InstalledStatus;
                            if (existingProduct.InstalledInSystem)
                            {
                                // The installed version is read again from MSI rather than copied,
                                // so it matches the product code that was just assigned.
                                existingProduct.InstallVersion = MsiHelper.GetVersionFromProductInfo(existingProduct.ProductCode, "VersionString").ToString();
                            }

                            if (systemProduct.Title != null)
                            {
                                // The type is looked up from the existing entry's title. A null
                                // result leaves the current ProductType unchanged.
                                var productType = GetProductTypeFromTitle(existingProduct.Title);
                                if (productType != null)
                                {
                                    existingProduct.ProductType = productType;
                                }

                                LogHelper.LogHelperInstance.WriteAuditLog("InstalProductService.Refresh", "Title: " + systemProduct.Title + " ProductType: " + systemProduct.ProductType);
                            }

                            // Keep the download state of products that are already listed.
                            foreach (var listedProduct in this.InstallData)
                            {
                                // InstallData still holds the previous refresh's items at this
                                // point, because it is cleared only after this loop. That is how
                                // the download status, its text and the download order survive a
                                // refresh. Example: a product that was mid-download keeps its
                                // status when the list is rebuilt.
                                if (listedProduct.ProductToken == existingProduct.ProductToken)
                                {
                                    existingProduct.DownloadStatus = listedProduct.DownloadStatus;
                                    existingProduct.DownloadStatusText = listedProduct.DownloadStatusText;
                                    existingProduct.DownloadOrder = listedProduct.DownloadOrder;
                                }
                            }

                            // The reused existing object is added, not the freshly built
                            // systemProduct.
                            _installDataCol.Add(existingProduct);
                        }
                        else
                        {
                            _installDataCol.Add(systemProduct);
                        }
                    }

                    // Both public lists are reset only after the merge above has finished reading
                    // InstallData.
                    if (this.InstallData == null)
                    {
                        this.InstallData = new ObservableCollection<SystemProductInfo>();
                    }
                    else
                    {
                        this.InstallData.Clear();
                    }

                    if (this.InstallDataInfo == null)
                    {
                        this.InstallDataInfo = new ObservableCollection<SystemProductInfo>();
                    }
                    else
                    {
                        this.InstallDataInfo.Clear();
                    }

                    // Release group information is loaded only when at least one product was
                    // built.
                    if (_installDataCol != null && _installDataCol.Count > 0)
                    {
                        GetReleaseGroupInfo();
                    }

                    // Both lists keep the sort order set above. Products with
                    // VisibleForInstallation false appear only in InstallDataInfo.
                    foreach (var installItem in _installDataCol)
                    {
                        if (installItem.VisibleForInstallation)
                        {
                            this.InstallData.Add(installItem);
                        }

                        this.InstallDataInfo.Add(installItem);
                    }

                    // Install locations are set for all products, including the hidden ones.
                    this.SetInstallLocation(this.InstallDataInfo);
                    this.UpdateOfficeFrameWorkPluginFramwork();
                    isRefreshed = true;
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException endExcep)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Refresh.EndpointNotFoundException", endExcep);
                // In download mode the error goes to the console and no dialog is shown. Otherwise
                // ShowErrorMessage runs, and the method returns false whatever that call returns.
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("EndpointNotFoundException occured during retrieving product information from server");
                    return false;
                }

                if (this.ShowErrorMessage())
                {
                    return false;
                }
            }
            catch (System.ServiceModel.CommunicationException communicationExcep)
            {
                // Communication errors other than the two listed message codes go to the generic
                // error message without being logged. The two listed codes are logged and shown in
                // a message box that includes the exception message.
                if (!communicationExcep.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase) && !communicationExcep.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase))
                {
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        Console.WriteLine("CommunicationException occured during retrieving product information from server");
                        return false;
                    }

                    if (this.ShowErrorMessage())
                    {
                        return false;
                    }
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Refresh.CommunicationException", communicationExcep);
                    if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                    {
                        Console.WriteLine("CommunicationException occured during retrieving product information from server");
                        return false;
                    }

                    PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_UnexpectedCommunicationError") + "\r\n" + localizationService.GetString("PFXIUM_Details") + communicationExcep.Message, IUManagerFields.IUM_ApplicationTitle);
                }
            }
            catch (TimeoutException timeoutExcep)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Refresh.TimeoutException", timeoutExcep);
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("TimeoutException occured during retrieving product information from server");
                    return false;
                }

                if (this.ShowErrorMessage())
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Refresh", ex);
                if (SystemTrayHelper.SystemTrayHelperInstance.DownloadMode)
                {
                    Console.WriteLine("Exception occured during retrieving product information from server");
                    return false;
                }

                // Enterprise Library returns true when the "UI Policy" recommends a rethrow, in
                // which case the original exception propagates to the caller. Otherwise the
                // failure is recorded through UpdateError and Refresh returns false.
                if (ExceptionPolicy.HandleException(ex, "UI Policy"))
                {
                    throw;
                }

                UpdateError("InstallProductService.Refresh", null, null, false, 0, ex.ToString());
            }

            return isRefreshed;
        }

        /// <summary>Repairs this object.</summary>
        /// <param name="doSilentDownload">true to do silent download.</param>
        /// <returns>true if it succeeds, false if it fails.</returns>
        public Boolean Repair(bool doSilentDownload)
        {
            // Repair depends on the IsSelected flags that exist after Refresh rebuilds
            // InstallDataInfo. The return value is true only when a non-silent run gets through
            // without an exception and without a maintenance shutdown.
            string calledFrom = "InstallProductService.Repair";
            int setupExitCode = 0;
            var IUMIsMinimized = false;

            this.Refresh();
            // When the POD has changed and a repair plug-in name is set, the product whose
            // ShortName matches that name is marked selected before the selection below is taken.
            if (IUManagerHelper.IsPODChanged && !string.IsNullOrEmpty(ReConfigureService.CurrentRepairPlugIn))
            {
                LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.Repair", "ReConfigureService.CurrentRepairPlugIn :" + ReConfigureService.CurrentRepairPlugIn);
                InstallDataInfo.FirstOrDefault(a => a.ShortName == ReConfigureService.CurrentRepairPlugIn).IsSelected = true;
            }

            // Only products that are both selected and installed can be repaired.
            var selectedProducts = this.InstallDataInfo.Where(a => a.IsSelected == true && a.InstalledInSystem == true).ToList();

            if (selectedProducts.Any(a => a.IsSelected && a.InstalledInSystem && a.ShortName == "Tax"))
            {
                // Call correspondence after tax only if it is selected
                var correspondence = this.InstallDataInfo.FirstOrDefault(p => p.ShortName == "Correspondence");
                // Correspondence is appended after Tax, so the first entry stays first. Example: a
                // selection of [Tax] with Correspondence installed but not selected becomes [Tax,
                // Correspondence].
                if (correspondence != null && correspondence.InstalledInSystem && !selectedProducts.Contains(correspondence))
                {
                    correspondence.IsSelected = true;
                    selectedProducts.Add(correspondence);
                }
            }

            try
            {
                // Passes !doSilentDownload into the maintenance check. When the check returns
                // true, the application is shut down instead of repairing.
                if (!IUManagerUpdateHelper.CheckforSAASMaintenance(!doSilentDownload))
                {
                    // The progress flags stay set in silent mode. They are cleared below only for
                    // non-silent runs and in the catch blocks.
                    IsInProgress = true;
                    IsInstallInProgress = true;

                    if (selectedProducts != null && selectedProducts.Count > 0)
                    {
                        // Only the first selected product's MSI InstallLocation is checked for
                        // setup.exe. That single setup launch, with the AllProductsXML.xml option,
                        // handles the repair.
                        var installedLocation = MsiHelper.GetStringFromProductInfo(selectedProducts[0].ProductCode, "InstallLocation");
                        LogHelper.LogHelperInstance.WriteTraceLog("InstallProductService.Repair", "LaunchSetup: The product installed folder is :" + installedLocation);
                        if (File.Exists(Path.Combine(installedLocation, "setup.exe")))
                        {
                            // copyFileList and downloadFileList are read right after this call to
                            // decide whether a local copy or a download is needed before setup
                            // runs.
                            PrepareMissingSourceList(selectedProducts);

                            // Execute local copy process.
                            if (this.copyFileList != null && this.copyFileList.Count > 0)
                            {
                                // Local packages are copied to the install cache through the
                                // update service. The list is cleared afterwards so a later repair
                                // does not copy the same files again.
                                var updateWcfServiceClient = new UpdateWcfServiceProxy.UpdateWcfServiceClient();
                                updateWcfServiceClient.CopyLocalPacakgeToInstallCache(this.copyFileList);
                                this.copyFileList.Clear();
                                updateWcfServiceClient.Close();
                            }

                            // Execute download process.
                            if (this.downloadFileList != null)
                            {
                                if (this.downloadFileList.Count > 0)
                                {
                                    // The list is cleared after the download so a later repair
                                    // starts with an empty list.
                                    DownloadResultEnum doDownload = DownloadWindow.StartDownLoadMissingSource(selectedProducts, this.downloadFileList, doSilentDownload);
                                    this.downloadFileList.Clear();

                                    if (doSilentDownload)
                                    {
                                        // In silent mode setup is not launched here. The first
                                        // selected product is stored and the started/completed
                                        // flags are reset for SilentRepairTimer_Tick, which then
                                        // runs every 500 ms.
                                        this._selectedUpgradeRecord = selectedProducts[0];
                                        _isSlientInstallStarted = false;
                                        _isSlientInstallCompleted = false;
                                        // The timer is created only once, so the Tick handler is
                                        // attached only once across repeated repairs.
                                        if (_silentRepairTimer == null)
                                        {
                                            _silentRepairTimer = new System.Windows.Threading.DispatcherTimer();
                                            _silentRepairTimer.Interval = TimeSpan.FromMilliseconds(500);
                                            _silentRepairTimer.Tick += new EventHandler(this.SilentRepairTimer_Tick);
                                        }

                                        _silentRepairTimer.Start();
                                    }
                                    else
                                    {
                                        // Setup runs only when the download completed. For any
                                        // other result setupExitCode stays 0 and the environment
                                        // key is reset below.
                                        if (doDownload == DownloadResultEnum.Completed)
                                        {
                                            string options = "/r AllProductsXML.xml";
                                            setupExitCode = LaunchSetupForRepair(selectedProducts[0], options);
                                        }
                                    }
                                }
                                else
                                {
                                    string options = "/r AllProductsXML.xml";
                                    if (doSilentDownload)
                                    {
                                        // With the silent prefix the options become "/q/r
                                        // AllProductsXML.xml".
                                        options = "/q" + options;
                                    }

                                    setupExitCode = LaunchSetupForRepair(selectedProducts[0], options);
                                }
                            }
                            else
                            {
                                string options = "/r AllProductsXML.xml";
                                if (doSilentDownload)
                                {
                                    options = "/q" + options;
                                }

                                setupExitCode = LaunchSetupForRepair(selectedProducts[0], options);
                            }

                            // A non-zero setup exit code is passed to UpdateError for the first
                            // product. Exit code 0 resets the product install environment key, and
                            // this also happens when setup was never launched.
                            if (setupExitCode != 0)
                            {
                                UpdateError(calledFrom, selectedProducts[0], null, true, setupExitCode, null);
                            }
                            else
                            {
                                IUManagerHelper.SetProductInstallEnvironmentKey(false);
                            }
                        }
                        else
                        {
                            // Shown when setup.exe is missing from the install location, then
                            // recorded as an error for the first selected product.
                            PFXMessageBoxN.Show(localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING"), IUManagerFields.IUM_ApplicationTitle, PFXMessageBoxButtons.OK, PFXMessageBoxImage.Warning);
                            UpdateError(calledFrom, selectedProducts[0], null, false, 0, localizationService.GetString("PFXIUM_INSTALLED_LOCATION_MISSING"));
                        }
                    }

                    // Only a non-silent run clears the progress flags here and returns true.
                    if (!doSilentDownload)
                    {
                        IsInProgress = false;
                        IsInstallInProgress = false;
                        IUMIsMinimized = true;
                    }
                }
                else
                {
                    IUManagerHelper.ApplicationShutDown();
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException endExcep)
            {
                // This and the two following catches clear the progress flags, because the normal
                // reset above is skipped. None of them rethrows, so Repair returns false.
                LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Repair.EndpointNotFoundException", endExcep);
                IsInProgress = false;
                IsInstallInProgress = false;

                this.ShowErrorMessage();
            }
            catch (System.ServiceModel.CommunicationException communicationExcep)
            {
                IsInProgress = false;
                IsInstallInProgress = false;

                // Errors thrown by wcf service for NLS message
                if (!communicationExcep.Message.Equals("PFXLIC18504", StringComparison.OrdinalIgnoreCase) && !communicationExcep.Message.Equals("PFXNGD10001", StringComparison.OrdinalIgnoreCase))
                {
                    this.ShowErrorMessage();
                }
                else
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Repair.CommunicationException", communicationExcep);
                }
            }
            catch (Exception ex)
            {
                IsInProgress = false;
                IsInstallInProgress = false;

                // The error is logged and recorded against the first selected product. When
                // nothing was selected, the exception is discarded without a log entry.
                if (selectedProducts != null && selectedProducts.Count > 0)
                {
                    LogHelper.LogHelperInstance.WriteErrorLog("InstallProductService.Repair." + selectedProducts[0].Title, ex.ToString());
                    UpdateError(calledFrom, selectedProducts[0], null, false, 0, ex.ToString());
                }
            }

            return IUMIsMinimized;
        }

        /// <summary>Gets the product type that matches a product title.</summary>
        /// <param name="title">The product title.</param>
        /// <returns>The product type, or null if no type matches.</returns>
        private static string GetProductTypeFromTitle(string title)
        {
            // Checks run in a fixed order and the first match wins, using ordinal, case-sensitive
            // substring tests; title must not be null. Example: "Tax Document" returns "Tax".
            if (title.Contains("Tax"))
            {
                return "Tax";
            }

            if (title.Contains("Document"))
            {
                // Only the OpServer and OpClient client types get "Document"; every other client
                // type gets "DocumentSAAS".
                return (_IUClientType == "OpServer" || _IUClientType == "OpClient") ? "Document" : "DocumentSAAS";
            }

            if (title.Contains("Workstream"))
            {
                return "Workstream";
            }

            if (title.Contains("Practice"))
            {
                // Example: "Practice Management" returns "PracticeManagement", while a title with
                // "Practice" but no "Management" returns "Practice".
                return title.Contains("Management") ? "PracticeManagement" : "Practice";
            }

            if (title.Contains("Integration"))
            {
                return "SDK";
            }

            if (title.Contains("Report"))
            {
                return "Report";
            }

            if (title.Contains("DataScan"))
            {
                return "DataScan";
            }

            if (title.Contains("Financial Prep"))
            {
                return "FinancialPrep";
            }

            if (title.Contains("Knowledge Coach"))
            {
                return "KnowledgeCoach";
            }

            if (title.Contains("Engagement"))
            {
                return "Engagement";
            }

            if (title.Contains("Validate"))
            {
                return "Validate";
            }

            if (title.Contains("Client Collaboration"))
            {
                return "ClientCollaboration";
            }

            // No match returns null, and Refresh then leaves the existing ProductType unchanged.
            return null;
        }
    }
}
