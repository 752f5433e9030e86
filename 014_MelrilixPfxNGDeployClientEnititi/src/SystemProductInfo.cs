/*
 * Builds a bindable view of one product for the install and download screens, on top of the base
 * ProductInfo. The copying constructor takes catalog data from a ProductInfo and picks an install
 * type from the product level and the configured client type. It then asks the MSI helper whether
 * the product code is installed, classifies a ProductType from the title, and maps cache folders
 * for the product and its components. The other properties hold install and download progress
 * text, flags and tooltips that callers set later, and most setters raise PropertyChanged only on
 * a real change. The client-type setting and the install-cache root are read once into static
 * fields.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Melrilix.Pfx.NGDeploy.Client.Enitities
{
    /// <summary>
    /// SystemProductInfo class. Use this class to ger product related information.
    /// </summary>
    public class SystemProductInfo : ProductInfo, INotifyPropertyChanged
    {
        #region FIelds

        /// <summary>
        /// These defaults show on any new instance, including one made by the parameterless
        /// constructor, until a caller replaces them.
        /// </summary>
        private string _installedStatus = "Not Installed";
        private string _downloadStatusText = "Unknown";
        private string _currentMode = "Install";
        private string _downloadStatus = "Unknown";
        /// <summary>
        /// Starts as an empty string, as do the install version, the installed release group and
        /// the error message, so these read as "" rather than null on a new instance.
        /// </summary>
        private string _folderPath = string.Empty;
        private bool _installedInSystem;
        private string _installVersion = string.Empty;
        private string _installReleaseGroup = string.Empty;
        /// <summary>
        /// Starts true, unlike the other flags, so a new entry reports the server product as
        /// installed until it is told otherwise.
        /// </summary>
        private bool _isserverProductInstalled = true;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// The download flag and the percentage start at false and 0 until they are set.
        /// </summary>
        private bool _downloadStarted;
        private double _downloadPencentage;
        /// <summary>
        /// Read once per process when the type initializes; the app settings must contain this key,
        /// because a missing key yields null and calling ToString on null throws, which surfaces as
        /// a TypeInitializationException on first use of the class.
        /// </summary>
        private static readonly string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        /// <summary>
        /// This is the root under the common application-data folder that GetDownloadFolderList
        /// combines with each setup folder; it ends in a backslash, so Path.Combine appends
        /// relative folders directly beneath it.
        /// </summary>
        private static string _installCacheLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ELDETEC\\" + IUManagerFields.InstallCacheFolder + "\\InstallCache\\";
        private string downloadingStatus;
        private string downloadCompletedStatus;
        /// <summary>
        /// Nullable, so an unset order (null) stays distinct from 0; it starts null.
        /// </summary>
        private int? _downloadorder = null;
        private string _productType;
        private IUProductInstallType _iuProductInstallType;
        /// <summary>
        /// Keys are absolute cache paths and values are the relative setup folders they came from;
        /// GetDownloadFolderList fills it.
        /// </summary>
        private Dictionary<string, string> _localTargetFolderMapping;
        private string _releaseGroup;
        private bool _isSelected;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets IsInstalled property.
        /// </summary>
        public bool InstalledInSystem
        {
            get { return _installedInSystem; }
            set
            {
                // Most setters here follow the same pattern: skip when the value is equal, store
                // it, then raise the event named after the property.
                if (_installedInSystem != value)
                {
                    _installedInSystem = value;
                    this.OnPropertyChanged("InstalledInSystem");
                }
            }
        }

        /// <summary>
        /// Gets or sets IsServerProductInstalled property.
        /// </summary>
        public bool IsServerProductInstalled
        {
            get { return _isserverProductInstalled; }
            set
            {
                if (_isserverProductInstalled != value)
                {
                    _isserverProductInstalled = value;
                    this.OnPropertyChanged("IsServerProductInstalled");
                }
            }
        }

        /// <summary>
        /// Gets or sets ErrorMessage property.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets InstalledStatus property.
        /// </summary>
        public string InstalledStatus
        {
            get { return _installedStatus; }
            set
            {
                if (_installedStatus != value)
                {
                    _installedStatus = value;
                    this.OnPropertyChanged("InstalledStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets InstalledVersion property.
        /// </summary>
        public string InstallVersion
        {
            get { return _installVersion; }
            set
            {
                // Unlike most setters, this one and ProductInstallType raise on every assignment,
                // even with the same value.
                _installVersion = value;
                this.OnPropertyChanged("InstallVersion");
            }
        }

        /// <summary>
        /// Gets or sets IUType property. If it is client, service or all(server)
        /// </summary>
        public IUProductInstallType ProductInstallType { get => _iuProductInstallType; set { _iuProductInstallType = value; this.OnPropertyChanged("ProductInstallType"); } }

        /// <summary>
        /// Gets or sets CurrentMode property.
        /// </summary>
        public string CurrentMode
        {
            get { return _currentMode; }
            set
            {
                if (_currentMode != value)
                {
                    _currentMode = value;
                    this.OnPropertyChanged("CurrentMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets ProductType property.
        /// </summary>
        public string ProductType
        {
            get { return _productType; }
            set
            {
                if (_productType != value)
                {
                    _productType = value;
                    this.OnPropertyChanged("ProductType");
                }
            }
        }

        /// <summary>
        /// Gets or sets DownloadStarted property.
        /// </summary>
        public bool DownloadStarted
        {
            get { return _downloadStarted; }
            set
            {
                if (_downloadStarted != value)
                {
                    _downloadStarted = value;
                    this.OnPropertyChanged("DownloadStarted");
                }
            }
        }

        /// <summary>
        /// Gets or sets DownloadStatus property.
        /// </summary>
        public string DownloadStatus
        {
            get { return _downloadStatus; }
            set
            {
                if (_downloadStatus != value)
                {
                    _downloadStatus = value;
                    this.OnPropertyChanged("DownloadStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets DownloadStatusText property.
        /// </summary>
        public string DownloadStatusText
        {
            get { return this._downloadStatusText; }
            set
            {
                if (this._downloadStatusText != value)
                {
                    this._downloadStatusText = value;
                    this.OnPropertyChanged("DownloadStatusText");
                }
            }
        }

        /// <summary>
        /// Gets or sets FolderPath property.
        /// </summary>
        public string FolderPath
        {
            get { return this._folderPath; }
            set
            {
                // FolderPath starts empty, so setting it to null counts as a change and raises the
                // event.
                if (this._folderPath != value)
                {
                    this._folderPath = value;
                    this.OnPropertyChanged("FolderPath");
                }
            }
        }

        /// <summary>
        /// Gets or sets Product ReleaseGroupName.
        /// </summary>
        public string ReleaseGroupName
        {
            get { return _releaseGroup; }
            set
            {
                if (_releaseGroup != value)
                {
                    _releaseGroup = value;
                    this.OnPropertyChanged("ReleaseGroupName");
                }
            }
        }

        /// <summary>
        /// Gets or sets InstalledReleaseGroup property.
        /// </summary>
        public string InstalledReleaseGroup
        {
            get { return this._installReleaseGroup; }
            set
            {
                if (this._installReleaseGroup != value)
                {
                    this._installReleaseGroup = value;
                    this.OnPropertyChanged("InstalledReleaseGroup");
                }
            }
        }

        /// <summary>
        /// Gets or sets DownloadOrder property.
        /// </summary>
        public int? DownloadOrder
        {
            get { return this._downloadorder; }
            set
            {
                // Lifted comparison treats null and any number as different, so going from null to
                // 3 raises the event, while assigning null again raises nothing.
                if (this._downloadorder != value)
                {
                    this._downloadorder = value;
                    this.OnPropertyChanged("DownloadOrder");
                }
            }
        }


        /// <summary>
        /// Gets or sets DownloadPercentage property.
        /// </summary>
        public double DownloadPercentage
        {
            get { return this._downloadPencentage; }
            set
            {
                // Doubles are compared exactly, so going from 49.999 to 50.0 raises a change while
                // repeating 50.0 does not.
                if (this._downloadPencentage != value)
                {
                    this._downloadPencentage = value;
                    this.OnPropertyChanged("DownloadPercentage");
                }
            }
        }

        /// <summary>
        /// Gets the local taget folder for every child product
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> LocalTargetFolderMapping
        {
            get => _localTargetFolderMapping;
            set
            {
                // The comparison is by reference, so assigning a freshly built dictionary always
                // raises the event, even when its contents are identical.
                if (_localTargetFolderMapping != value)
                {
                    _localTargetFolderMapping = value;
                    this.OnPropertyChanged(nameof(this.LocalTargetFolderMapping));
                }
            }
        }

        /// <summary>
        /// Gets or sets Description
        /// html.
        /// </summary>
        public string DescriptionHtml { get; set; }

        /// <summary>
        /// Gets or sets Pause Tool tip
        /// </summary>
        public string PauseToolTip { get; set; }

        /// <summary>
        /// Gets or sets Resume tool tip
        /// </summary>
        public string ResumeToolTip { get; set; }

        /// <summary>
        /// Gets or sets Stop downloading tool tip
        /// </summary>
        public string StopDownloadingToolTip { get; set; }

        /// <summary>
        /// Gets or sets Download completed tool tip
        /// </summary>
        public string DownloadCompletedToolTip { get; set; }

        /// <summary>
        /// Gets or sets Download completed status
        /// </summary>
        public string DownloadCompletedStatus
        {
            get { return downloadCompletedStatus; }
            set
            {
                if (downloadCompletedStatus != value)
                {
                    downloadCompletedStatus = value;
                    this.OnPropertyChanged("DownloadCompletedStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets Downloading Status
        /// </summary>
        public string DownloadingStatus
        {
            get { return downloadingStatus; }
            set
            {
                // DownloadingStatus and DownloadCompletedStatus raise on change, while the other
                // status and tooltip texts are auto-properties that raise nothing.
                if (downloadingStatus != value)
                {
                    downloadingStatus = value;
                    this.OnPropertyChanged("DownloadingStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets Stopped downloading status
        /// </summary>
        public string StoppedDownloadingStatus { get; set; }

        /// <summary>
        /// Gets or sets paused downloading status
        /// </summary>
        public string PausedDownloadingStatus { get; set; }

        /// <summary>
        /// Gets or sets Pending download status
        /// </summary>
        public string PendingDownloadStatus { get; set; }

        /// <summary>
        /// Set only when the source depends on other products, and then it gets the same value as
        /// the base ProductsItDependsOnList; otherwise it stays null.
        /// </summary>
        public List<ProductInfo> DependentProductInfoList { get; set; }

        /// <summary>
        /// Holds the catalog version as text; for the DLMDownLoadClient client type it is replaced
        /// by the source's DisplayVersion.
        /// </summary>
        public string AvaialableVersion { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    // Selection flag for list views; it raises IsSelected only when toggled.
                    _isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SystemProductInfo()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="productInfo">productInfo</param>
        public SystemProductInfo(ProductInfo productInfo)
        {
            // Properties in this class that raise events do so during these assignments, but no
            // handler can be subscribed yet.
            this.ProductCode = productInfo.ProductCode;
            this.ProductVersion = productInfo.ProductVersion;
            this.ServerState = productInfo.ServerState;
            this.ShortName = productInfo.ShortName;
            this.Title = productInfo.Title;
            this.ProductToken = productInfo.ProductToken;
            this.ReleaseNoteUrl = productInfo.ReleaseNoteUrl;
            this.ProductLevel = productInfo.ProductLevel;
            this.ProductCategory = productInfo.ProductCategory;
            this.InstallReady = productInfo.InstallReady;
            // Chained assignment: the base ReleaseGroup and this class's ReleaseGroupName both
            // receive the same value.
            this.ReleaseGroupName =this.ReleaseGroup = productInfo.ReleaseGroup;
            this.VisibleForInstallation = productInfo.VisibleForInstallation;
            // Copied directly here, unlike SyncUpdateProductInfo, which derives the key from the
            // token.
            this.ProductKey = productInfo.ProductKey;
            this.PrerequsiteProductList = productInfo.PrerequsiteProductList;
            // GetDownloadFolderList checks the source's component list but iterates this
            // instance's, so this assignment must run before that call.
            this.ProductComponentList = productInfo.ProductComponentList;
            this.SetupFolderUri = productInfo.SetupFolderUri;
            this.SetupFileName = productInfo.SetupFileName;
            this.OfficeFrameWorkPluginVersion = productInfo.OfficeFrameWorkPluginVersion;
            // IU Install type (server or client or saas)
            switch (this.ProductLevel)
            {
                // ProductMaster always maps to IUMaster, whatever the configured client type.
                case ProductLevel.ProductMaster:
                    this.ProductInstallType = IUProductInstallType.IUMaster;
                    break;
                case ProductLevel.ProductClientServer:
                    // For ProductClientServer, a setting of "OpServer" or "OpClient" gives
                    // ServerClient, "SAASClient" gives Saas, and any other value gives Client.
                    // Product levels with no case leave ProductInstallType at its default.
                    if (_IUClientType == "OpServer" || _IUClientType == "OpClient")
                    {
                        this.ProductInstallType = IUProductInstallType.ServerClient;
                    }
                    else
                    {
                        // These comparisons are exact and case-sensitive, so "saasclient" falls
                        // through to Client.
                        if (_IUClientType == "SAASClient")
                        {
                            this.ProductInstallType = IUProductInstallType.Saas;
                        }
                        else
                        {
                            this.ProductInstallType = IUProductInstallType.Client;
                        }
                    }
                    break;
            }

            // Check whether the product is installed already
            this.InstalledInSystem = Melrilix.Pfx.NGDeploy.Shared.Helper.Msi.MsiHelper.IsProductInstalled(this.ProductCode);
            //Product features / types identification
            //CS,CS Batch,WS, Tax,Tax Batch,Doc, Integration Workstream,PWPM Management,PWPM,Doc SAAS, SDk, DataScan,Report,FinancialPrep,KC,AutoCheck,Engagement and Validate            
            if (Title != null)
            {
                //Feature : Tax, Tax Batch
                if (Title.Contains("Tax"))
                {
                    // Title checks run top to bottom and the first match wins, using
                    // case-sensitive Contains: a title holding both "Tax" and "Document" becomes
                    // "Tax", and a title matching nothing leaves ProductType null.
                    this.ProductType = "Tax";
                }
                //Feature : Document, Doc SaaS
                else if (Title.Contains("Document"))
                {
                    // This depends on the ProductInstallType chosen by the switch above, so the
                    // switch must stay before this classification.
                    if(ProductInstallType == IUProductInstallType.Saas)
                    {
                        this.ProductType = "DocumentSAAS";
                    }else
                    {
                        this.ProductType = "Document";
                    }
                    
                }
                //Feature : Workstream
                else if (Title.Contains("Workstream"))
                {
                    this.ProductType = "Workstream";
                }
                //Feature : Practice
                else if (Title.Contains("Practice") && !Title.Contains("Management"))
                {
                    // A title with "Practice" but not "Management" is Practice, and one with both
                    // words falls to the next branch as PracticeManagement, so the two tests never
                    // overlap.
                    this.ProductType = "Practice";
                }
                //Feature : Practice Management
                else if (Title.Contains("Practice") && Title.Contains("Management"))
                {
                    this.ProductType = "PracticeManagement";
                }
                //Feature : SDK
                else if (Title.Contains("Integration"))
                {
                    // Titles containing "Integration" map to SDK, but because "Workstream" is
                    // tested earlier, a title containing both words becomes Workstream.
                    this.ProductType = "SDK";
                }
                //Feature : Report Server
                else if (Title.Contains("Report"))
                {
                    this.ProductType = "Report";
                }
                //Feature: DataScan
                else if (Title.Contains("DataScan"))
                {
                    this.ProductType = "DataScan";
                }
                //Feature : Financial Prep
                else if (Title.Contains("Financial Prep"))
                {
                    this.ProductType = "FinancialPrep";
                }
                //Feature : Knowledge Coach
                else if (Title.Contains("Knowledge Coach"))
                {
                    this.ProductType = "KnowledgeCoach";
                }
                //Feature : Auto Check
                else if (Title.Contains("AutoCheck"))
                {
                    this.ProductType = "AutoCheck";
                }
                //Feature : Engagement
                else if (Title.Contains("Engagement"))
                {
                    this.ProductType = "Engagement";
                }
                //Feature : Validate
                else if (Title.Contains("Validate"))
                {
                    this.ProductType = "Validate";
                }
                // Logged whenever Title is non-null, including when no branch matched; in that
                // case the ProductType part of the message is blank.
                LogHelper.LogHelperInstance.WriteAuditLog("SystemProductInfo.SystemProductInfo", "Title:" + Title + " ProductType: " + ProductType);
            }
            // InstallType, like ProductTier below, is copied after classification and plays no
            // part in choosing ProductType.
            this.InstallType = productInfo.InstallType;

            //Get the product tier(productTier)
            this.ProductTier = productInfo.ProductTier;

            //Populate the target folder for every child product which is already downloaded
            this.LocalTargetFolderMapping = GetDownloadFolderList(productInfo);

            //Populate product(Depended Product) related details for all dependent products
            if (productInfo.IsDependsOnProduct)
            {
                // The IsDependsOnProduct flag gates this copy; when it is false,
                // DependentProductInfoList stays null and the base dependency list keeps whatever
                // it held.
                this.DependentProductInfoList = productInfo.ProductsItDependsOnList;
                this.ProductsItDependsOnList = productInfo.ProductsItDependsOnList;
            }

            this.ReleaseNoteUrl = productInfo.ReleaseNoteUrl;

            //Add Product Description
            this.Description = productInfo.Description;

            //Product Year
            this.Year = productInfo.Year;

            //Available Product version
            this.AvaialableVersion = productInfo.ProductVersion.ToString();

            this.ReleaseDate = productInfo.ReleaseDate;

            // Only for the DLMDownLoadClient setting are license codes copied and the shown
            // version swapped for DisplayVersion; every other setting keeps the ProductVersion
            // text.
            if (_IUClientType == "DLMDownLoadClient")
            {
                this.LicenseCodes = productInfo.LicenseCodes;
                this.AvaialableVersion = productInfo.DisplayVersion;
            }
        }

        /// <summary>
        /// Gets folder  list for all the depnded products
        /// </summary>
        /// <param name="productInfo"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetDownloadFolderList(ProductInfo productInfo)
        {
            // Returns an empty dictionary when the source or its component list is null, so
            // callers never receive null.
            Dictionary<string, string> downloadDictionary = new Dictionary<string, string>();
            if (productInfo != null && productInfo.ProductComponentList != null)
            {
                // With an empty component list, the loop and the preference read are skipped, but
                // the parent and IUIntegration entries are still added.
                if (productInfo.ProductComponentList.Count > 0)
                {
                    // Preferences are loaded before the keys are built; this method triggers the
                    // load but does not use its result.
                    PreferenceManager.ReadPreferences();

                    string downloadKey = string.Empty;
                    // Each component is a ProductInfo whose SetupFolderUri names its folder
                    // relative to the cache root.
                    foreach (ProductInfo dependentProductInfo in this.ProductComponentList)
                    {
                        // For example, a component folder "A\1" gives the cache root plus "A\1" as
                        // the key, while the value stays "A\1". Path.Combine throws on a null
                        // folder and returns the folder alone when it is rooted.
                        downloadKey = Path.Combine(_installCacheLocation, dependentProductInfo.SetupFolderUri);
                        // Components with the same setup folder collapse into one entry.
                        if (!downloadDictionary.ContainsKey(downloadKey))
                        {
                            // The value is the relative folder, so each entry pairs a local path
                            // with its relative setup folder.
                            downloadDictionary.Add(downloadKey, dependentProductInfo.SetupFolderUri);
                        }
                    }
                }
                //Add Parent product download folder, unless a component shares it
                string parentKey = Path.Combine(_installCacheLocation, productInfo.SetupFolderUri);
                // The parent's folder is skipped when a component already added the same key,
                // which avoids a duplicate-key exception from Add.
                if (!downloadDictionary.ContainsKey(parentKey))
                {
                    downloadDictionary.Add(parentKey, productInfo.SetupFolderUri);
                }

                //Add IUIntegration Directory
                string downloadValue = Melrilix.Pfx.NGDeploy.Client.Common.Helper.IUInfo.IUComponentType.ToString() + "\\" + Melrilix.Pfx.NGDeploy.Client.Common.Helper.IUInfo.IUComponentVersion?.ToString() + "\\IUIntegration";
                // The value is "<component type>\<version>\IUIntegration", built from the shared
                // IU info; a null version becomes an empty segment, giving two adjacent
                // backslashes. Unlike the entries above, this key is added without a presence
                // check, so an existing equal key makes Add throw ArgumentException.
                downloadDictionary.Add(Path.Combine(_installCacheLocation, productInfo.SetupFolderUri + "\\IUIntegration"), downloadValue);
            }

            return downloadDictionary;
        }

        #endregion

        #region Methods

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Methods

        /// <summary>
        /// Raise an event if business action is completed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
