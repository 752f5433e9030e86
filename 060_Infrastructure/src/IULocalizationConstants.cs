/*
 * Defines a single class that holds nothing but public string constants, and every constant's
 * value is exactly the text of its own identifier. No method, field or property reads or changes
 * these values here, so the class has no shared state and no required order of calls. Any code
 * that uses one of these members receives a fixed string. C# copies each such string into the
 * calling assembly when that assembly is compiled. Every value is spelled out literally, so the
 * text can also be searched for directly across the codebase.
 */
namespace Infrastructure
{
    /// <summary>
    /// Only const members are declared here, and C# treats those as implicitly static, so callers
    /// write IULocalizationConstants.Name and never need an instance. The class is still public,
    /// non-static and unsealed, so `new IULocalizationConstants()` compiles and yields an object
    /// with no instance members. Each value equals its own identifier, and C# forbids two members
    /// with one name in a class, so no two constants here share a value. A lookup keyed by one of
    /// these strings can therefore never collide with another entry of this class.
    /// </summary>
    public class IULocalizationConstants
    {
        /// <summary>
        /// Because these are const rather than static readonly, the compiler copies the literal
        /// into every assembly that references it. If a value here is edited, assemblies built
        /// against the old value keep the old text until they are recompiled. Renaming an
        /// identifier while keeping its string leaves the runtime text unchanged. Changing the
        /// string while keeping the identifier changes what every recompiled caller passes.
        /// </summary>
        public const string PFXIU_UI_AccountNo = "PFXIU_UI_AccountNo";
        public const string PFXIU_UI_AdminPwd = "PFXIU_UI_AdminPwd";
        public const string PFXIU_UI_AdminUsername = "PFXIU_UI_AdminUsername";
        public const string PFXIU_UI_AdvancedSettings = "PFXIU_UI_AdvancedSettings";
        public const string PFXIU_UI_AdvancedSettings_OP = "PFXIU_UI_AdvancedSettings_OP";
        public const string PFXIU_UI_AdvancedSettingsText1 = "PFXIU_UI_AdvancedSettingsText1";
        public const string PFXIU_UI_AdvancedSettingsText2 = "PFXIU_UI_AdvancedSettingsText2";
        public const string PFXIU_UI_AdvancedSettingsText3 = "PFXIU_UI_AdvancedSettingsText3";
        public const string PFXIU_UI_AdvancedSettingsText4 = "PFXIU_UI_AdvancedSettingsText4";
        public const string PFXIU_UI_AdvancedSettingsText5 = "PFXIU_UI_AdvancedSettingsText5";
        public const string PFXIU_UI_AdvancedSettingsText6 = "PFXIU_UI_AdvancedSettingsText6";
        public const string PFXIU_UI_AdvancedSettingsText7 = "PFXIU_UI_AdvancedSettingsText7";
        public const string PFXIU_UI_AdvancedSettingsText8 = "PFXIU_UI_AdvancedSettingsText8";
        public const string PFXIU_UI_Apply = "PFXIU_UI_Apply";
        /// <summary>
        /// Apply and ApplyButton are separate keys with different strings. Comparing them with ==
        /// or string.Equals uses ordinal, case-sensitive equality, so one never matches the other.
        /// </summary>
        public const string PFXIU_UI_ApplyButton = "PFXIU_UI_ApplyButton";
        public const string PFXIU_UI_CancelUpdate = "PFXIU_UI_CancelUpdate";
        public const string PFXIU_UI_ChangeAcNo = "PFXIU_UI_ChangeAcNo";
        public const string PFXIU_UI_CheckUpdateText1 = "PFXIU_UI_CheckUpdateText1";
        public const string PFXIU_UI_CheckUpdateText2 = "PFXIU_UI_CheckUpdateText2";
        public const string PFXIU_UI_CheckUpdateText3 = "PFXIU_UI_CheckUpdateText3";
        public const string PFXIU_UI_CheckUpdateText4 = "PFXIU_UI_CheckUpdateText4";
        public const string PFXIU_UI_CheckUpdateText5 = "PFXIU_UI_CheckUpdateText5";
        public const string PFXIU_UI_CheckUpdateText6 = "PFXIU_UI_CheckUpdateText6";
        public const string PFXIU_UI_CheckUpdateText7 = "PFXIU_UI_CheckUpdateText7";
        public const string PFXIU_UI_CheckUpdtBtnContent = "PFXIU_UI_CheckUpdtBtnContent";
        public const string PFXIU_UI_Client = "PFXIU_UI_Client";
        public const string PFXIU_UI_Close = "PFXIU_UI_Close";
        public const string PFXIU_UI_Delete = "PFXIU_UI_Delete";
        public const string PFXIU_UI_Downloading = "PFXIU_UI_Downloading";
        public const string PFXIU_UI_EnterAccountNo = "PFXIU_UI_EnterAccountNo";
        public const string PFXIU_UI_ErrorDownloading = "PFXIU_UI_ErrorDownloading";
        public const string PFXIU_UI_InstallUIText1 = "PFXIU_UI_InstallUIText1";
        /// <summary>
        /// Declaration order has no effect on const fields, so InstallUIText10 through 14 sitting
        /// ahead of InstallUIText3 changes nothing at runtime. A new constant can be added anywhere
        /// in the class body.
        /// </summary>
        public const string PFXIU_UI_InstallUIText10 = "PFXIU_UI_InstallUIText10";
        public const string PFXIU_UI_InstallUIText11 = "PFXIU_UI_InstallUIText11";
        public const string PFXIU_UI_InstallUIText12 = "PFXIU_UI_InstallUIText12";
        public const string PFXIU_UI_InstallUIText13 = "PFXIU_UI_InstallUIText13";
        public const string PFXIU_UI_InstallUIText14 = "PFXIU_UI_InstallUIText14";
        /// <summary>
        /// The value "PFXIU_UI_fx" uses lowercase letters. Any case-sensitive comparison must use
        /// exactly this casing to match it.
        /// </summary>
        public const string PFXIU_UI_fx = "PFXIU_UI_fx";
        public const string PFXIU_UI_InstallUIText3 = "PFXIU_UI_InstallUIText3";
        public const string PFXIU_UI_InstallUIText4 = "PFXIU_UI_InstallUIText4";
        public const string PFXIU_UI_InstallUIText5 = "PFXIU_UI_InstallUIText5";
        public const string PFXIU_UI_InstallUIText7 = "PFXIU_UI_InstallUIText7";
        public const string PFXIU_UI_InstallUIText8 = "PFXIU_UI_InstallUIText8";
        public const string PFXIU_UI_InstallUIText9 = "PFXIU_UI_InstallUIText9";
        public const string PFXIU_UI_ISAUserCredential_Text1 = "PFXIU_UI_ISAUserCredential_Text1";
        public const string PFXIU_UI_LicensedProducts = "PFXIU_UI_LicensedProducts";
        public const string PFXIU_UI_NetworkDomain = "PFXIU_UI_NetworkDomain";
        public const string PFXIU_UI_OkBtnContent = "PFXIU_UI_OkBtnContent";
        public const string PFXIU_UI_OPInstallServerUIText1 = "PFXIU_UI_OPInstallServerUIText1";
        public const string PFXIU_UI_OPInstallServerUIText2 = "PFXIU_UI_OPInstallServerUIText2";
        public const string PFXIU_UI_OPInstallServerUIText3 = "PFXIU_UI_OPInstallServerUIText3";
        public const string PFXIU_UI_OPInstallServerUIText4 = "PFXIU_UI_OPInstallServerUIText4";
        public const string PFXIU_UI_Optional = "PFXIU_UI_Optional";
        public const string PFXIU_UI_OPUpdateSrvrText1 = "PFXIU_UI_OPUpdateSrvrText1";
        public const string PFXIU_UI_OPUpdateSrvrText2 = "PFXIU_UI_OPUpdateSrvrText2";
        public const string PFXIU_UI_Preference_Text1 = "PFXIU_UI_Preference_Text1";
        public const string PFXIU_UI_Preference_Text10 = "PFXIU_UI_Preference_Text10";
        public const string PFXIU_UI_Preference_Text11 = "PFXIU_UI_Preference_Text11";
        public const string PFXIU_UI_Preference_Text12 = "PFXIU_UI_Preference_Text12";
        public const string PFXIU_UI_Preference_Text13 = "PFXIU_UI_Preference_Text13";
        public const string PFXIU_UI_Preference_Text14 = "PFXIU_UI_Preference_Text14";
        public const string PFXIU_UI_Preference_Text15 = "PFXIU_UI_Preference_Text15";
        public const string PFXIU_UI_Preference_Text16 = "PFXIU_UI_Preference_Text16";
        public const string PFXIU_UI_Preference_Text17 = "PFXIU_UI_Preference_Text17";
        public const string PFXIU_UI_Preference_Text18 = "PFXIU_UI_Preference_Text18";
        public const string PFXIU_UI_Preference_Text19 = "PFXIU_UI_Preference_Text19";
        public const string PFXIU_UI_Preference_Text20 = "PFXIU_UI_Preference_Text20";
        public const string PFXIU_UI_Preference_Text21 = "PFXIU_UI_Preference_Text21";
        public const string PFXIU_UI_Preference_Text22 = "PFXIU_UI_Preference_Text22";
        public const string PFXIU_UI_Preference_Text23 = "PFXIU_UI_Preference_Text23";
        public const string PFXIU_UI_Preference_Text24 = "PFXIU_UI_Preference_Text24";
        public const string PFXIU_UI_Preference_Text25 = "PFXIU_UI_Preference_Text25";
        public const string PFXIU_UI_Preference_Text26 = "PFXIU_UI_Preference_Text26";
        public const string PFXIU_UI_Preference_Text27 = "PFXIU_UI_Preference_Text27";
        public const string PFXIU_UI_Preference_Text28 = "PFXIU_UI_Preference_Text28";
        public const string PFXIU_UI_Preference_Text29 = "PFXIU_UI_Preference_Text29";
        public const string PFXIU_UI_Preference_Text30 = "PFXIU_UI_Preference_Text30";
        public const string PFXIU_UI_ADI_Title = "PFXIU_UI_ADI_Title";
        public const string PFXIU_UI_ADI_Update_Failure = "PFXIU_UI_ADI_Update_Failure";
        public const string PFXIU_UI_Preference_Text2 = "PFXIU_UI_Preference_Text2";
        public const string PFXIU_UI_Preference_Text3 = "PFXIU_UI_Preference_Text3";
        public const string PFXIU_UI_Preference_Text4 = "PFXIU_UI_Preference_Text4";
        public const string PFXIU_UI_Preference_Text5 = "PFXIU_UI_Preference_Text5";
        public const string PFXIU_UI_Preference_Text6 = "PFXIU_UI_Preference_Text6";
        public const string PFXIU_UI_Preference_Text7 = "PFXIU_UI_Preference_Text7";
        public const string PFXIU_UI_Preference_Text8 = "PFXIU_UI_Preference_Text8";
        public const string PFXIU_UI_Preference_Text9 = "PFXIU_UI_Preference_Text9";
        public const string PFXIU_UI_ProxySettingsApplied = "PFXIU_UI_ProxySettingsApplied";
        public const string PFXIU_UI_Refresh = "PFXIU_UI_Refresh";
        public const string PFXIU_UI_Repair = "PFXIU_UI_Repair";
        public const string PFXIU_UI_Save = "PFXIU_UI_Save";
        public const string PFXIU_UI_Server = "PFXIU_UI_Server";
        /// <summary>
        /// The PFXIU_UI_ prefix and the PFXIUM_ prefix further down produce different strings even
        /// when the rest of the name matches. For example, PFXIU_UI_Downloading and
        /// PFXIUM_Downloading are two distinct values.
        /// </summary>
        public const string PFXIU_UI_StartUpdateBtnContent = "PFXIU_UI_StartUpdateBtnContent";
        public const string PFXIU_UI_TimeRemaining = "PFXIU_UI_TimeRemaining";
        public const string PFXIU_UI_Uninstall = "PFXIU_UI_Uninstall";
        public const string PFXIU_UI_Update = "PFXIU_UI_Update";
        public const string PFXIU_UI_UpdateText1 = "PFXIU_UI_UpdateText1";
        public const string PFXIU_UI_UpdateText10 = "PFXIU_UI_UpdateText10";
        public const string PFXIU_UI_UpdateText2 = "PFXIU_UI_UpdateText2";
        public const string PFXIU_UI_UpdateText3 = "PFXIU_UI_UpdateText3";
        public const string PFXIU_UI_UpdateText4 = "PFXIU_UI_UpdateText4";
        public const string PFXIU_UI_UpdateText5 = "PFXIU_UI_UpdateText5";
        public const string PFXIU_UI_UpdateText6 = "PFXIU_UI_UpdateText6";
        public const string PFXIU_UI_UpdateText7 = "PFXIU_UI_UpdateText7";
        public const string PFXIU_UI_UpdateText8 = "PFXIU_UI_UpdateText8";
        public const string PFXIU_UI_UpdateText9 = "PFXIU_UI_UpdateText9";
        public const string PFXIU_UI_UpdateWindowText1 = "PFXIU_UI_UpdateWindowText1";
        public const string PFXIU_UI_UpdateWindowText2 = "PFXIU_UI_UpdateWindowText2";
        public const string PFXIU_UI_UpdateWindowText3 = "PFXIU_UI_UpdateWindowText3";
        public const string PFXIU_UI_UpdateWindowText4 = "PFXIU_UI_UpdateWindowText4";
        public const string PFXIU_UI_UserCredential_Text = "PFXIU_UI_UserCredential_Text";
        public const string PFXIU_UI_ViewCurrentUpdates = "PFXIU_UI_ViewCurrentUpdates";
        public const string PFXIU_UI_ViewPastDownload = "PFXIU_UI_ViewPastDownload";
        public const string PFXIU_UI_ViewPastUpdtBtnContent = "PFXIU_UI_ViewPastUpdtBtnContent";
        public const string PFXIU_UI_WinPassword = "PFXIU_UI_WinPassword";
        public const string PFXIU_UI_WinUsername = "PFXIU_UI_WinUsername";
        public const string PFXIUM_AdvSettingsSave = "PFXIUM_AdvSettingsSave";
        public const string PFXIUM_AllPfx = "PFXIUM_AllPfx";
        public const string PFXIUM_InstallationText = "PFXIUM_InstallationText";
        public const string PFXIUM_ApplyUpdate = "PFXIUM_ApplyUpdate";
        public const string PFXIUM_ApplyUpdate_Text1 = "PFXIUM_ApplyUpdate_Text1";
        public const string PFXIUM_ApplyUpdate_Text2 = "PFXIUM_ApplyUpdate_Text2";
        public const string PFXIUM_AppRunningCheck = "PFXIUM_AppRunningCheck";
        public const string PFXIUM_AppsInUse = "PFXIUM_AppsInUse";
        public const string PFXIUM_AutomaticlRadio_Desc = "PFXIUM_AutomaticlRadio_Desc";
        public const string PFXIUM_AutoSync = "PFXIUM_AutoSync";
        public const string PFXIUM_CancelDownloadQstn = "PFXIUM_CancelDownloadQstn";
        public const string PFXIUM_CertErrorLog_Text1 = "PFXIUM_CertErrorLog_Text1";
        public const string PFXIUM_CertErrorLog_Text2 = "PFXIUM_CertErrorLog_Text2";
        public const string PFXIUM_CertificateError = "PFXIUM_CertificateError";
        public const string PFXIUM_CertificateName = "PFXIUM_CertificateName";
        public const string PFXIUM_CertInstallCompleteDesc = "PFXIUM_CertInstallCompleteDesc";
        public const string PFXIUM_CertInstallErr = "PFXIUM_CertInstallErr";
        public const string PFXIUM_CertLogFile = "PFXIUM_CertLogFile";
        public const string PFXIUM_CheckingUpdates = "PFXIUM_CheckingUpdates";
        public const string PFXIUM_CheckInternetRetry = "PFXIUM_CheckInternetRetry";
        public const string PFXIUM_CheckInternetRetryDownload = "PFXIUM_CheckInternetRetryDownload";
        public const string PFXIUM_CheckInternetRetryMSUpdate = "PFXIUM_CheckInternetRetryMSUpdate";
        public const string PFXIUM_CheckInternetRetryUpdate = "PFXIUM_CheckInternetRetryUpdate";
        public const string PFXIUM_CompleteDocSrvrConfig = "PFXIUM_CompleteDocSrvrConfig";
        public const string PFXIUM_CompleteNewRepConfig = "PFXIUM_CompleteNewRepConfig";
        public const string PFXIUM_Default_ERROR = "PFXIUM_Default_ERROR";
        public const string PFXIUM_DefaultAdminEmailSuccess = "PFXIUM_DefaultAdminEmailSuccess";
        public const string PFXIUM_DeleteProductQstn = "PFXIUM_DeleteProductQstn";
        public const string PFXIUM_Details = "PFXIUM_Details";
        public const string PFXIUM_DetectedIUUpdate = "PFXIUM_DetectedIUUpdate";
        public const string PFXIUM_DiskFull = "PFXIUM_DiskFull";
        public const string PFXIUM_DownLoad_Title = "PFXIUM_DownLoad_Title";
        public const string PFXIUM_SDKDownLoad_Title = "PFXIUM_SDKDownLoad_Title";
        public const string PFXIUM_DownloadException = "PFXIUM_DownloadException";
        public const string PFXIUM_Downloading = "PFXIUM_Downloading";
        public const string PFXIUM_DOWNLOADUPDATE = "PFXIUM_DOWNLOADUPDATE";
        public const string PFXIUM_EMAILVALIDATION = "PFXIUM_EMAILVALIDATION";
        public const string PFXIUM_Err_Msg_UninstallServerProduct = "PFXIUM_Err_Msg_UninstallServerProduct";
        public const string PFXIUM_Error = "PFXIUM_Error";
        public const string PFXIUM_ExitMaintenance = "PFXIUM_ExitMaintenance";
        public const string PFXIUM_ExitMaintenance_Text1 = "PFXIUM_ExitMaintenance_Text1";
        public const string PFXIUM_ExitMaintenance_Text2 = "PFXIUM_ExitMaintenance_Text2";
        public const string PFXIUM_ExitMaintenance_Text3 = "PFXIUM_ExitMaintenance_Text3";
        public const string PFXIUM_FolderPathNotFound = "PFXIUM_FolderPathNotFound";
        public const string PFXIUM_HOTFIX_CHECKING = "PFXIUM_HOTFIX_CHECKING";
        public const string PFXIUM_HOTFIX_FAILURE = "PFXIUM_HOTFIX_FAILURE";
        public const string PFXIUM_HotFix_Installing = "PFXIUM_HotFix_Installing";
        public const string PFXIUM_HOTFIX_Notification_Body_U1 = "PFXIUM_HOTFIX_Notification_Body_U1";
        public const string PFXIUM_HOTFIX_Notification_Body_U2 = "PFXIUM_HOTFIX_Notification_Body_U2";
        public const string PFXIUM_HOTFIX_Notification_Body_U3 = "PFXIUM_HOTFIX_Notification_Body_U3";
        public const string PFXIUM_HOTFIX_Notification_Body_U4 = "PFXIUM_HOTFIX_Notification_Body_U4";
        public const string PFXIUM_HOTFIX_Notification_Header = "PFXIUM_HOTFIX_Notification_Header";
        public const string PFXIUM_HOTFIX_Notification_Notify = "PFXIUM_HOTFIX_Notification_Notify";
        public const string PFXIUM_HOTFIX_REBOOT_REQD = "PFXIUM_HOTFIX_REBOOT_REQD";
        public const string PFXIUM_Install = "PFXIUM_Install";
        public const string PFXIUM_Installation = "PFXIUM_Installation";
        public const string PFXIUM_InstallComplete = "PFXIUM_InstallComplete";
        public const string PFXIUM_Installed = "PFXIUM_Installed";
        public const string PFXIUM_INSTALLED_LOCATION_MISSING = "PFXIUM_INSTALLED_LOCATION_MISSING";
        public const string PFXIUM_Installing = "PFXIUM_Installing";
        public const string PFXIUM_InstallSecurityCert = "PFXIUM_InstallSecurityCert";
        public const string PFXIUM_Invalid_Credentials = "PFXIUM_Invalid_Credentials";
        public const string PFXIUM_IsUserNotAdmin = "PFXIUM_IsUserNotAdmin";
        public const string PFXIUM_LicenseErrorEmail = "PFXIUM_LicenseErrorEmail";
        public const string PFXIUM_LicenseUpdated = "PFXIUM_LicenseUpdated";
        public const string PFXIUM_Licensing_Failure_Email = "PFXIUM_Licensing_Failure_Email";
        public const string PFXIUM_NewRepository_Failure = "PFXIUM_NewRepository_Failure";
        public const string PFXIUM_Manually = "PFXIUM_Manually";
        public const string PFXIUM_Msg_Client_Closing = "PFXIUM_Msg_Client_Closing";
        public const string PFXIUM_MSHotfix = "PFXIUM_MSHotfix";
        public const string PFXIUM_DocPIAHotfix = "PFXIUM_DocPIAHotfix";
        public const string PFXIUM_VSTOHotfix = "PFXIUM_VSTOHotfix";
        public const string PFXIUM_MSOutlook = "PFXIUM_MSOutlook";
        public const string PFXIUM_MSWord = "PFXIUM_MSWord";
        public const string PFXIUM_Powerpoint = "PFXIUM_Powerpoint";
        public const string PFXIUM_MSExcel = "PFXIUM_MSExcel";
        public const string PFXIUM_Acrobat = "PFXIUM_Acrobat";
        public const string PFXIUM_NoConfigFile = "PFXIUM_NoConfigFile";
        public const string PFXIUM_NoLicenseProducts = "PFXIUM_NoLicenseProducts";
        public const string PFXIUM_NotAttempted = "PFXIUM_NotAttempted";
        public const string PFXIUM_NotAvailable = "PFXIUM_NotAvailable";
        public const string PFXIUM_NotifyRadio_Desc = "PFXIUM_NotifyRadio_Desc";
        public const string PFXIUM_NotInstalled = "PFXIUM_NotInstalled";
        public const string PFXIUM_OverwritePayload = "PFXIUM_OverwritePayload";
        public const string PFXIUM_PasswordMandatory = "PFXIUM_PasswordMandatory";
        public const string PFXIUM_PleaseWait = "PFXIUM_PleaseWait";
        public const string PFXIUM_PreferencesNull = "PFXIUM_PreferencesNull";
        public const string PFXIUM_ProdRepairError = "PFXIUM_ProdRepairError";
        public const string PFXIUM_ProdRepairErrorDesc = "PFXIUM_ProdRepairErrorDesc";
        public const string PFXIUM_Product_Desc = "PFXIUM_Product_Desc";
        public const string PFXIUM_PublishUpdate = "PFXIUM_PublishUpdate";
        public const string PFXIUM_IUDBBackup = "PFXIUM_IUDBBackup";
        public const string PFXIUM_IUDBUpdate = "PFXIUM_IUDBUpdate";
        public const string PFXIUM_IUUpdateTitle = "PFXIUM_IUUpdateTitle";
        public const string PFXIUM_DBBackupTitle = "PFXIUM_DBBackupTitle";
        public const string PFXIUM_IUUpdate = "PFXIUM_IUUpdate";
        public const string PFXIUM_PublishUpdate_Text1 = "PFXIUM_PublishUpdate_Text1";
        public const string PFXIUM_PublishUpdate_Text2 = "PFXIUM_PublishUpdate_Text2";
        public const string PFXIUM_PublishUpdate_Text3 = "PFXIUM_PublishUpdate_Text3";
        public const string PFXIUM_RebootRequired = "PFXIUM_RebootRequired";
        public const string PFXIUM_RebootRequired_Grid = "PFXIUM_RebootRequired_Grid";
        public const string PFXIUM_Release = "PFXIUM_Release";
        public const string PFXIUM_ReleaseREL = "PFXIUM_ReleaseREL";
        public const string PFXIUM_REMOTE_EMAIL_FAIL = "PFXIUM_REMOTE_EMAIL_FAIL";
        public const string PFXIUM_RemoteSrvrEmailSuccess = "PFXIUM_RemoteSrvrEmailSuccess";
        public const string PFXIUM_RetryCancelExit = "PFXIUM_RetryCancelExit";
        public const string PFXIUM_RetryCancelSkip = "PFXIUM_RetryCancelSkip";
        public const string PFXIUM_Running = "PFXIUM_Running";
        public const string PFXIUM_SharedFolderDownloadDesc = "PFXIUM_SharedFolderDownloadDesc";
        public const string PFXIUM_ShowProdListError = "PFXIUM_ShowProdListError";
        public const string PFXIUM_Success = "PFXIUM_Success";
        public const string PFXIUM_SYNC_MSGHEADER = "PFXIUM_SYNC_MSGHEADER";
        public const string PFXIUM_SYNC_MSGINFO = "PFXIUM_SYNC_MSGINFO";
        public const string PFXIUM_Title = "PFXIUM_Title";
        public const string PFXIUM_SaaS_Title = "PFXIUM_SaaS_Title";
        public const string PFXIUM_OPClient_Title = "PFXIUM_OPClient_Title";
        public const string PFXIUM_OPServer_Title = "PFXIUM_OPServer_Title";
        public const string PFXIUM_Tray_Text_available = "PFXIUM_Tray_Text_available";
        public const string PFXIUM_Tray_Text_Checking = "PFXIUM_Tray_Text_Checking";
        public const string PFXIUM_Tray_Text_installed = "PFXIUM_Tray_Text_installed";
        public const string PFXIUM_Tray_Text_NoConn = "PFXIUM_Tray_Text_NoConn";
        public const string PFXIUM_Tray_Text_Notall = "PFXIUM_Tray_Text_Notall";
        public const string PFXIUM_Tray_Title_available = "PFXIUM_Tray_Title_available";
        public const string PFXIUM_Tray_Text_DownloadRelease = "PFXIUM_Tray_Text_DownloadRelease";
        public const string PFXIUM_Tray_Title_DownloadRelease = "PFXIUM_Tray_Title_DownloadRelease";
        public const string PFXIUM_Tray_Title_DownloadComplete = "PFXIUM_Tray_Title_DownloadComplete";
        public const string PFXIUM_Tray_Text_DownloadComplete = "PFXIUM_Tray_Text_DownloadComplete";
        public const string PFXIUM_Tray_Title_Installed = "PFXIUM_Tray_Title_Installed";
        public const string PFXIUM_Tray_Title_NoConn = "PFXIUM_Tray_Title_NoConn";
        public const string PFXIUM_Tray_Title_Notall = "PFXIUM_Tray_Title_Notall";
        public const string PFXIUM_TrayTitleChecking = "PFXIUM_TrayTitleChecking";
        public const string PFXIUM_TypeNotSupported = "PFXIUM_TypeNotSupported";
        public const string PFXIUM_UnexpectedCommunicationError = "PFXIUM_UnexpectedCommunicationError";
        public const string PFXIUM_UniInstall_Confirmation = "PFXIUM_UniInstall_Confirmation";
        public const string PFXIUM_UnknownError = "PFXIUM_UnknownError";
        public const string PFXIUM_UPDATE_REQUIRED_MESSAGE = "PFXIUM_UPDATE_REQUIRED_MESSAGE";
        public const string PFXIUM_UpdatesInProgressQstn = "PFXIUM_UpdatesInProgressQstn";
        public const string PFXIUM_UsernameMandatory = "PFXIUM_UsernameMandatory";
        /// <summary>
        /// These names end in digits, but the value is still the whole identifier text, such as
        /// "PFXIUM71002". No number is parsed or computed from them.
        /// </summary>
        public const string PFXIUM71002 = "PFXIUM71002";
        public const string PFXIUM71101 = "PFXIUM71101";
        public const string PFXIUM71102 = "PFXIUM71102";
        public const string PFXIUM71103 = "PFXIUM71103";
        public const string PFXIUM71104 = "PFXIUM71104";
        public const string PFXIUM71105 = "PFXIUM71105";
        public const string PFXIUM71106 = "PFXIUM71106";
        public const string PFXIUM71201 = "PFXIUM71201";
        public const string PFXIUM71202 = "PFXIUM71202";
        public const string PFXIUM71203 = "PFXIUM71203";
        public const string PFXIUM71204 = "PFXIUM71204";
        public const string PFXIUM71205 = "PFXIUM71205";
        public const string PFXIUMCancel = "PFXIUMCancel";
        public const string PFXIUMRetry = "PFXIUMRetry";
        /// <summary>
        /// The SM501xx values are plain strings like the others. Ordering or comparing them as text
        /// does not give numeric order past equal-length cases, so "SM50110" sorts after "SM50109"
        /// only because both have the same length.
        /// </summary>
        public const string SM50100 = "SM50100";
        public const string SM50101 = "SM50101";
        public const string SM50102 = "SM50102";
        public const string SM50103 = "SM50103";
        public const string SM50104 = "SM50104";
        public const string SM50105 = "SM50105";
        public const string SM50106 = "SM50106";
        public const string SM50107 = "SM50107";
        public const string SM50108 = "SM50108";
        public const string SM50109 = "SM50109";
        public const string SM50110 = "SM50110";
        public const string SM50111 = "SM50111";
        public const string SM50112 = "SM50112";
        public const string SM50113 = "SM50113";
        public const string SM50114 = "SM50114";
        public const string SM50115 = "SM50115";
        public const string SM50116 = "SM50116";
        /// <summary>
        /// This value begins "PXMIUM_", not "PFXIUM_". A comparison or lookup must use this exact
        /// spelling, because the two prefixes are different strings.
        /// </summary>
        public const string PXMIUM_NoConnectSrvr = "PXMIUM_NoConnectSrvr";
        public const string PXMIUM_NoConnectUpdateSrvr = "PXMIUM_NoConnectUpdateSrvr";
        public const string PFXIU_UI_DownloadComplete = "PFXIU_UI_DownloadComplete";
        public const string PFXIUM_UI_UpgradeNotification = "PFXIUM_UI_UpgradeNotification";
        public const string PFXIUM_UI_UpgradeRestartNotification = "PFXIUM_UI_UpgradeRestartNotification";
        public const string PFXIU_UI_UpgradeUtility = "PFXIU_UI_UpgradeUtility";
        public const string PFXIU_UI_UpgradeUnInstallMain1 = "PFXIU_UI_UpgradeUnInstallMain1";
        public const string PFXIU_UI_UpgradeUnInstallMain2 = "PFXIU_UI_UpgradeUnInstallMain2";
        public const string PFXIU_UI_UpgradeUnInstall_InstMain1 = "PFXIU_UI_UpgradeUnInstall_InstMain1";
        public const string PFXIU_UI_UpgradeUnInstall_InstMain2 = "PFXIU_UI_UpgradeUnInstall_InstMain2";
        public const string PFXIU_UI_UpgradeUnInstall = "PFXIU_UI_UpgradeUnInstall";
        public const string PFXIUM_UPGRAGE_RESTART = "PFXIUM_UPGRAGE_RESTART";
        public const string PFXIU_UI_PreparingInstallation = "PFXIU_UI_PreparingInstallation";
        public const string PFXIUM_UPGRAGE_UNINSTALLCOMPLETE = "PFXIUM_UPGRAGE_UNINSTALLCOMPLETE";
        public const string PFXIUM_UPGRADE_INSTALLMAIN1 = "PFXIUM_UPGRADE_INSTALLMAIN1";
        public const string PFXIUM_UPGRADE_INSTALLMAIN2 = "PFXIUM_UPGRADE_INSTALLMAIN2";
        public const string PFXIU_UI_EnterAccountNo_Text2 = "PFXIU_UI_EnterAccountNo_Text2";
        public const string PFX_IU_UI_Click = "PFX_IU_UI_Click";
        public const string PFX_IU_UI_RetryConnecting = "PFX_IU_UI_RetryConnecting";
        public const string PFXIUM_TheProSystem = "PFXIUM_TheProSystem";
        public const string PFXIU_UI_ViewPastUpdate_Text1 = "PFXIU_UI_ViewPastUpdate_Text1";
        public const string PFXIU_UI_ViewPastUpdate_Text3 = "PFXIU_UI_ViewPastUpdate_Text3";
        public const string PFXIU_UI_ProSystem = "PFXIU_UI_ProSystem";
        public const string PFXIU_UI_AdvancedSettingsText9 = "PFXIU_UI_AdvancedSettingsText9";
        public const string PFXIU_UI_AdvancedSettingsText10 = "PFXIU_UI_AdvancedSettingsText10";
        public const string PFXIUM_ProxyCredentialError = "PFXIUM_ProxyCredentialError";
        public const string PFXIU_UI_AdvancedSettings_BtnContent = "PFXIU_UI_AdvancedSettings_BtnContent";
        public const string PFXIUM_Application = "PFXIUM_Application";
        public const string PFXIUM_No = "PFXIUM_No";
        public const string PFXIUM_SaaS = "PFXIUM_SaaS";
        public const string PFXIUM_Completing = "PFXIUM_Completing";
        public const string PFXIUM_All = "PFXIUM_All";
        public const string PFXIUM_Suite = "PFXIUM_Suite";
        public const string PFXIUM_HOTFIX_Notification_Header_Text1 = "PFXIUM_HOTFIX_Notification_Header_Text1";
        public const string PFXIUM_IUManager = "PFXIUM_IUManager";
        public const string PFXIUM_UI_UpgradeNotification_Text1 = "PFXIUM_UI_UpgradeNotification_Text1";
        public const string PFXIU_UI_Products = "PFXIU_UI_Products";
        public const string PFXIU_UI_SDK_DevTool = "PFXIU_UI_SDK_DevTool";
        public const string PFXIU_UI_SDK_Header = "PFXIU_UI_SDK_Header";
        public const string PFXIU_UI_InstallSDKField1 = "PFXIU_UI_InstallSDKField1";
        public const string PFXIU_UI_InstallSDKField2 = "PFXIU_UI_InstallSDKField2";
        public const string PFXIU_UI_InstallSDKField3 = "PFXIU_UI_InstallSDKField3";
        public const string PFXIU_UI_InstallSDKField4 = "PFXIU_UI_InstallSDKField4";
        public const string PFXIU_UI_InstallSDKField5 = "PFXIU_UI_InstallSDKField5";
        public const string PFXIU_UI_InstallSDKField6 = "PFXIU_UI_InstallSDKField6";
        public const string PFXIU_UI_InstallNonSDKField1 = "PFXIU_UI_InstallNonSDKField1";
        public const string PFXIU_UI_InstallNonSDKField2 = "PFXIU_UI_InstallNonSDKField2";
        public const string PFXIU_UI_InstallNonSDKField3 = "PFXIU_UI_InstallNonSDKField3";
        public const string PFXIU_UI_InstallNonSDKField4 = "PFXIU_UI_InstallNonSDKField4";
        public const string PFXIU_UI_InstallNonSDKField5 = "PFXIU_UI_InstallNonSDKField5";
        public const string PFXIU_UI_InstallNonSDKField6 = "PFXIU_UI_InstallNonSDKField6";
        public const string PFXIUM_UnInstallFailure_Text1 = "PFXIUM_UnInstallFailure_Text1";
        public const string PFXIUM_UnInstallFailure_Text2 = "PFXIUM_UnInstallFailure_Text2";
        public const string PFXIUM_UnInstallFailure_Text3 = "PFXIUM_UnInstallFailure_Text3";
        public const string PFXIUM_UPGRADE_Progress = "PFXIUM_UPGRADE_Progress";
        public const string PFXIU_UI_Status_Pending = "PFXIU_UI_Status_Pending";
        public const string PFXIU_UI_Status_NotUnInstalled = "PFXIU_UI_Status_NotUnInstalled";
        public const string PFXIU_UI_Status_Incomplete = "PFXIU_UI_Status_Incomplete";
        public const string PFXIU_UI_Status_ErrorDownloadingMessage = "PFXIU_UI_Status_ErrorDownloadingMessage";
        public const string PFXIU_UI_Status_UnInstalled = "PFXIU_UI_Status_UnInstalled";
        public const string PFXIUM_UnInstallFailure_Text1_0 = "PFXIUM_UnInstallFailure_Text1_0";
        public const string PFXIU_UI_UnInstallFailure_Text4 = "PFXIU_UI_UnInstallFailure_Text4";
        public const string PFXIU_UI_Cancel = "PFXIU_UI_Cancel";
        public const string PFXIU_UI_UnInstallFailure_Text5 = "PFXIU_UI_UnInstallFailure_Text5";
        public const string PFXIU_UI_UpgradeFailure_Text1 = "PFXIU_UI_UpgradeFailure_Text1";
        public const string PFXIU_UI_Finish = "PFXIU_UI_Finish";
        public const string PFXIU_UI_UpgradeFailure_Text2 = "PFXIU_UI_UpgradeFailure_Text2";
        public const string PFXIU_UI_UpgradeFailure_Text3 = "PFXIU_UI_UpgradeFailure_Text3";
        public const string PFXIU_UI_UpgradeStatus = "PFXIU_UI_UpgradeStatus";
        public const string PFXIU_UI_UpgradeSummary = "PFXIU_UI_UpgradeSummary";
        public const string PFXIU_UI_UpgradeDetails = "PFXIU_UI_UpgradeDetails";
        public const string PFXIUM_UI_Upgrade_WelcomeText1 = "PFXIUM_UI_Upgrade_WelcomeText1";
        public const string PFXIUM_UI_Next = "PFXIUM_UI_Next";
        public const string PFXIUM_UI_Upgrade_WelcomeText2 = "PFXIUM_UI_Upgrade_WelcomeText2";
        public const string PFXIUM_UPGRADE_INSTALLMAIN3 = "PFXIUM_UPGRADE_INSTALLMAIN3";
        public const string PFXIU_UI_UpdateUtility = "PFXIU_UI_UpdateUtility";
        public const string IUM_DB_BACKUPLOCATION = "IUM_DB_BACKUPLOCATION";
        public const string IUM_DB_BACKUP_ONTITLE = "IUM_DB_BACKUP_ONTITLE";
        public const string IUM_DB_BACKUP_ValidationText = "IUM_DB_BACKUP_ValidationText";
        public const string IUM_DB_BACKUP_ValidationError1 = "IUM_DB_BACKUP_ValidationError1";
        public const string IUM_DB_BACKUP_ValidationError2 = "IUM_DB_BACKUP_ValidationError2";
        public const string IUM_DB_HOTFIXEXECUTION_ValidationError2 = "IUM_DB_HOTFIXEXECUTION_ValidationError2";
        public const string IUM_DB_HOTFIXEXECUTION_ValidationError3 = "IUM_DB_HOTFIXEXECUTION_ValidationError3";
        public const string IUM_DB_UPGRADE_ONTITLE = "IUM_DB_UPGRADE_ONTITLE";
        public const string IUM_DB_UPGRADE_ValidationError1 = "IUM_DB_UPGRADE_ValidationError1";
        public const string IUM_DB_UPGRADE_ValidationError2 = "IUM_DB_UPGRADE_ValidationError2";
        public const string IUM_DB_UPGRADE_ValidationText = "IUM_DB_UPGRADE_ValidationText";
        public const string PFXIU_UI_Status_UpgradeComplete = "PFXIU_UI_Status_UpgradeComplete";
        public const string PFXIU_UI_Status_Warning = "PFXIU_UI_Status_Warning";
        public const string PFXIU_UI_InstallErrorMsg = "PFXIU_UI_InstallErrorMsg";
        public const string PFXIU_UI_InstallErrorMsgText1 = "PFXIU_UI_InstallErrorMsgText1";
        public const string PFXIU_UI_UpgradeErrorMsg = "PFXIU_UI_UpgradeErrorMsg";
        public const string PFXIU_UI_UpgradeErrorMsgText1 = "PFXIU_UI_UpgradeErrorMsgText1";
        public const string PFXIU_UI_UpgradeErrorMsgText2 = "PFXIU_UI_UpgradeErrorMsgText2";
        public const string PFXIU_UI_ErrorCode = "PFXIU_UI_ErrorCode";
        public const string PFXIU_UI_Status_Finalizing = "PFXIU_UI_Status_Finalizing";
        public const string PFXIU_UI_Preference_General = "PFXIU_UI_Preference_General";
        public const string PFXIU_UI_Preference_Other = "PFXIU_UI_Preference_Other";
        public const string PFX_IU_UI_Retry = "PFX_IU_UI_Retry";
        public const string PFXIUM_LicenseErrorEmail2 = "PFXIUM_LicenseErrorEmail2";
        public const string IU_UI_Upgrade_DB_Backup_Onscreen = "IU_UI_Upgrade_DB_Backup_Onscreen";
        public const string IU_UI_Upgrade_DB_Upgrade_Onscreen = "IU_UI_Upgrade_DB_Upgrade_Onscreen";
        public const string IU_UI_Upgrade_DB_Upgrade_Header1 = "IU_UI_Upgrade_DB_Upgrade_Header1";
        public const string IU_UI_Upgrade_DB_Upgrade_Onscreen2 = "IU_UI_Upgrade_DB_Upgrade_Onscreen2";
        public const string PFXIU_UI_OPUpgrade_WelcomeText1 = "PFXIU_UI_OPUpgrade_WelcomeText1";
        public const string PFXIU_UI_OPUpgrade_WelcomeText2 = "PFXIU_UI_OPUpgrade_WelcomeText2";
        public const string PFXIU_UI_OPUpgrade_WelcomeText3 = "PFXIU_UI_OPUpgrade_WelcomeText3";
        public const string PFXIU_UI_OPUpgrade_WelcomeText4 = "PFXIU_UI_OPUpgrade_WelcomeText4";
        public const string PFXIU_UI_UpdateField1 = "PFXIU_UI_UpdateField1";
        public const string PFXIU_UI_UpdateField2 = "PFXIU_UI_UpdateField2";
        public const string PFXIU_UI_UpdateField3 = "PFXIU_UI_UpdateField3";
        public const string PFXIU_UI_UpdateField4 = "PFXIU_UI_UpdateField4";
        public const string PFXIU_UI_UpdateField5 = "PFXIU_UI_UpdateField5";
        public const string IU_UI_EnterMaintenance = "IU_UI_EnterMaintenance";
        public const string IU_UI_DatabaseUpdate = "IU_UI_DatabaseUpdate";
        public const string PFXIU_UI_ServerTools = "PFXIU_UI_ServerTools";
        public const string PFXIU_UI_SvcMonitoring = "PFXIU_UI_SvcMonitoring";
        public const string PFXIU_UI_SvcMon_HeaderText1 = "PFXIU_UI_SvcMon_HeaderText1";
        public const string PFXIU_UI_SvcMon_HeaderText2 = "PFXIU_UI_SvcMon_HeaderText2";
        public const string PFXIU_UI_SvcMon_Text1 = "PFXIU_UI_SvcMon_Text1";
        public const string PFXIU_UI_SvcMon_GridTitle1 = "PFXIU_UI_SvcMon_GridTitle1";
        public const string PFXIU_UI_SvcMon_GridTitle2 = "PFXIU_UI_SvcMon_GridTitle2";
        public const string PFXIU_UI_SvcMon_GridTitle3 = "PFXIU_UI_SvcMon_GridTitle3";
        public const string PFXIU_UI_SvcMon_GridTitle4 = "PFXIU_UI_SvcMon_GridTitle4";
        public const string PFXIU_UI_SvcMon_GridTitle5 = "PFXIU_UI_SvcMon_GridTitle5";
        public const string PFXIU_UI_Start = "PFXIU_UI_Start";
        public const string PFXIU_UI_Stop = "PFXIU_UI_Stop";
        public const string PFXIU_UI_Restart = "PFXIU_UI_Restart";
        public const string PFXIU_UI_SvcMonitorGridField1 = "PFXIU_UI_SvcMonitorGridField1";
        public const string PFXIU_UI_SvcMonitorGridField2 = "PFXIU_UI_SvcMonitorGridField2";
        public const string PFXIU_UI_SvcMonitorGridField3 = "PFXIU_UI_SvcMonitorGridField3";
        public const string PFXIU_UI_SvcMonitorGridField4 = "PFXIU_UI_SvcMonitorGridField4";
        public const string PFXIU_UI_SvcMonitorGridField5 = "PFXIU_UI_SvcMonitorGridField5";
        public const string PFXIU_UI_OtherPreference = "PFXIU_UI_OtherPreference";
        public const string PFXIU_UI_DownloadLocation = "PFXIU_UI_DownloadLocation";
        public const string PFXIU_UI_OtherPreference_Text1 = "PFXIU_UI_OtherPreference_Text1";
        public const string PFXIU_UI_ElevatedCredentials = "PFXIU_UI_ElevatedCredentials";
        public const string PFXIU_UI_OtherPreference_InstallURL = "PFXIU_UI_OtherPreference_InstallURL";
        public const string PFXIU_UI_OtherPreference_InstallURLNote = "PFXIU_UI_OtherPreference_InstallURLNote";
        public const string PFXIU_UI_OtherPref_RepConfig = "PFXIU_UI_OtherPref_RepConfig";
        public const string PFXIU_UI_OtherPref_RepConfig_Existing = "PFXIU_UI_OtherPref_RepConfig_Existing";
        public const string PFXIU_UI_OtherPref_RepConfig_New = "PFXIU_UI_OtherPref_RepConfig_New";
        public const string PFXIU_UI_OtherPref_OfficeName = "PFXIU_UI_OtherPref_OfficeName";
        public const string FinalPage_Text_4_1 = "FinalPage_Text_4_1";
        public const string FinalPage_Text_4_2 = "FinalPage_Text_4_2";
        public const string PFXIU_UI_ServerMaintenance_HeaderText1 = "PFXIU_UI_ServerMaintenance_HeaderText1";
        public const string PFXIU_UI_ServerMaintenance_HeaderText2 = "PFXIU_UI_ServerMaintenance_HeaderText2";
        public const string PFXIU_UI_ServerMaintenance_GridTitle1 = "PFXIU_UI_ServerMaintenance_GridTitle1";
        public const string PFXIU_UI_ServerMaintenance_GridTitle2 = "PFXIU_UI_ServerMaintenance_GridTitle2";
        public const string PFXIU_UI_ServerMaintenance_GridTitle3 = "PFXIU_UI_ServerMaintenance_GridTitle3";
        public const string PFXIU_UI_ServerMaintenance_GridTitle4 = "PFXIU_UI_ServerMaintenance_GridTitle4";
        public const string PFXIU_UI_ServerMaintenance_GridTitle5 = "PFXIU_UI_ServerMaintenance_GridTitle5";
        public const string PFXIU_UI_ServerMaintenance_GridTitle6 = "PFXIU_UI_ServerMaintenance_GridTitle6";
        public const string PFXIU_UI_ServerMaintenance_New = "PFXIU_UI_ServerMaintenance_New";
        public const string PFXIU_UI_ServerMaintenance_Edit = "PFXIU_UI_ServerMaintenance_Edit";
        public const string PFXIU_UI_ServerMaintenance_UnSchedule = "PFXIU_UI_ServerMaintenance_UnSchedule";
        public const string PFXIU_UI_ServerMaintenance_Delete = "PFXIU_UI_ServerMaintenance_Delete";
        public const string IU_UI_DayOfWeek_Everyday = "IU_UI_DayOfWeek_Everyday";
        public const string IU_UI_DayOfWeek_Monday = "IU_UI_DayOfWeek_Monday";
        public const string IU_UI_DayOfWeek_Tuesday = "IU_UI_DayOfWeek_Tuesday";
        public const string IU_UI_DayOfWeek_Wednesday = "IU_UI_DayOfWeek_Wednesday";
        public const string IU_UI_DayOfWeek_Thursday = "IU_UI_DayOfWeek_Thursday";
        public const string IU_UI_DayOfWeek_Friday = "IU_UI_DayOfWeek_Friday";
        public const string IU_UI_DayOfWeek_Saturday = "IU_UI_DayOfWeek_Saturday";
        public const string IU_UI_DayOfWeek_Sunday = "IU_UI_DayOfWeek_Sunday";
        public const string IU_UI_GeneralPreferences = "IU_UI_GeneralPreferences";
        public const string IU_UI_Automatically = "IU_UI_Automatically";
        public const string IU_UI_RemoteEmailInfo = "IU_UI_RemoteEmailInfo";
        public const string IU_UI_UpdateLicense = "IU_UI_UpdateLicense";
        public const string IU_UI_RestoreDefault = "IU_UI_RestoreDefault";
        public const string IU_UI_AutoDownloadDesc = "IU_UI_AutoDownloadDesc";
        public const string IU_UI_NotifyDownloadDesc = "IU_UI_NotifyDownloadDesc";
        public const string IU_UI_RemoteOfficeEmail = "IU_UI_RemoteOfficeEmail";
        public const string IU_UI_Send = "IU_UI_Send";
        public const string IU_UI_EMail = "IU_UI_EMail";
        public const string IU_UI_CheckUpdateDesc = "IU_UI_CheckUpdateDesc";
        public const string IU_UI_Stopped = "IU_UI_Stopped";
        public const string IU_UI_Paused = "IU_UI_Paused";
        public const string IU_UI_OpenIUMgr = "IU_UI_OpenIUMgr";
        public const string IU_UI_Exit = "IU_UI_Exit";
        public const string PFXIU_UI_UpdateMonitoring_HeaderText1 = "PFXIU_UI_UpdateMonitoring_HeaderText1";
        public const string PFXIU_UI_UpdateMonitoring_HeaderText2 = "PFXIU_UI_UpdateMonitoring_HeaderText2";
        public const string PFXIU_UI_UpdateMonitoring_GridTitle1 = "PFXIU_UI_UpdateMonitoring_GridTitle1";
        public const string PFXIU_UI_UpdateMonitoring_GridTitle2 = "PFXIU_UI_UpdateMonitoring_GridTitle2";
        public const string PFXIU_UI_UpdateMonitoring_GridTitle3 = "PFXIU_UI_UpdateMonitoring_GridTitle3";
        public const string IU_UI_PatchErrorMessage1 = "IU_UI_PatchErrorMessage1";
        public const string IU_UI_PatchErrorMessage2 = "IU_UI_PatchErrorMessage2";
        public const string IU_UI_PatchErrorMessage3 = "IU_UI_PatchErrorMessage3";
        public const string IU_UI_Detail = "IU_UI_Detail";
        public const string IU_UI_PatchErrorMessage4 = "IU_UI_PatchErrorMessage4";
        public const string IU_UI_PatchErrorMessage5 = "IU_UI_PatchErrorMessage5";
        public const string IU_UI_PatchErrorMessage6 = "IU_UI_PatchErrorMessage6";
        public const string PFXIU_UI_ScheduleMaintenance_Instruction = "PFXIU_UI_ScheduleMaintenance_Instruction";
        public const string PFXIU_UI_ScheduleMaintenance_Header = "PFXIU_UI_ScheduleMaintenance_Header";
        public const string PFXIU_UI_ScheduleMaintenance_MaintenanceBeginDate = "PFXIU_UI_ScheduleMaintenance_MaintenanceBeginDate";
        public const string PFXIU_UI_ScheduleMaintenance_AlertBeginDate = "PFXIU_UI_ScheduleMaintenance_AlertBeginDate";
        public const string PFXIU_UI_ScheduleMaintenance_SetTimeZone = "PFXIU_UI_ScheduleMaintenance_SetTimeZone";
        public const string PFXIU_UI_ScheduleMaintenance_AlertBeginTime = "PFXIU_UI_ScheduleMaintenance_AlertBeginTime";
        public const string PFXIU_UI_ScheduleMaintenance_MaintenanceBeginTime = "PFXIU_UI_ScheduleMaintenance_MaintenanceBeginTime";
        public const string PFXIU_UI_ScheduleMaintenance_NotificationMessage = "PFXIU_UI_ScheduleMaintenance_NotificationMessage";
        public const string PFXIU_UI_ScheduleMaintenance_btnOk = "PFXIU_UI_ScheduleMaintenance_btnOk";
        public const string PFXIU_UI_ScheduleMaintenance_btnCancel = "PFXIU_UI_ScheduleMaintenance_btnCancel";
        public const string PFXIU_UI_ScheduleMaintenance_DateValidation = "PFXIU_UI_ScheduleMaintenance_DateValidation";
        public const string PFXIU_UI_ScheduleMaintenance_NotificationTextValidation = "PFXIU_UI_ScheduleMaintenance_NotificationTextValidation";
        public const string PFXIUM_OtherPreferenceErrorText1 = "PFXIUM_OtherPreferenceErrorText1";
        public const string SERIALIZERUNKNOWNNODE = "SERIALIZERUNKNOWNNODE";
        public const string SERIALIZERUNKNOWNATTRIBUTE = "SERIALIZERUNKNOWNATTRIBUTE";
        public const string IUM_DB_BACKUP = "IUM_DB_BACKUP";
        public const string IUM_DB_UPGRADE = "IUM_DB_UPGRADE";
        public const string IUM_UPGRADE = "IUM_UPGRADE";
        public const string IUM_APPLY_UPDATES = "IUM_APPLY_UPDATES";
        public const string IU_UI_ErrorStatus = "IU_UI_ErrorStatus";
        public const string IU_UI_MismatchErrorStatus = "IU_UI_MismatchErrorStatus";
        public const string IU_UI_View = "IU_UI_View";
        public const string IU_UI_Pause = "IU_UI_Pause";
        public const string IU_UI_StopDownloading = "IU_UI_StopDownloading";
        public const string IU_UI_Resume = "IU_UI_Resume";
        public const string IU_UI_DownloadCompleted = "IU_UI_DownloadCompleted";
        public const string IU_UI_Complete = "IU_UI_Complete";
        public const string IU_UI_Source = "IU_UI_Source";
        public const string IU_UI_CompletingUpgrade = "IU_UI_CompletingUpgrade";
        public const string IU_UI_CompletingUpgradeDesc = "IU_UI_CompletingUpgradeDesc";
        public const string IU_UI_ChckForUpdateLine1 = "IU_UI_ChckForUpdateLine1";
        public const string IU_UI_ChckForUpdateLine2 = "IU_UI_ChckForUpdateLine2";
        public const string IU_UI_ChckForUpdateLine3 = "IU_UI_ChckForUpdateLine3";
        public const string IU_UI_ChckForUpdateLine4 = "IU_UI_ChckForUpdateLine4";
        public const string IU_UI_ChckForUpdateLine5 = "IU_UI_ChckForUpdateLine5";
        public const string PFXIU_UI_MELRILIX = "PFXIU_UI_MELRILIX";
        public const string PFXIU_UI_MELRILIXSuite = "PFXIU_UI_MELRILIXSuite";
        public const string SUITE_NAME = "SUITE_NAME";
        public const string PFXIU_UI_SUCCESSFUL = "PFXIU_UI_SUCCESSFUL";
        public const string PFXIU_UI_EnterMaintenance = "PFXIU_UI_EnterMaintenance";
        public const string PFXIU_UI_PublishUpdates = "PFXIU_UI_PublishUpdates";
        public const string PFXIU_UI_INSTALLDBBACKUP = "PFXIU_UI_INSTALLDBBACKUP";
        public const string PFXIU_UI_INSTALLDBRESTORE = "PFXIU_UI_INSTALLDBRESTORE";
        public const string PFXIU_UI_IUMUPDATE = "PFXIU_UI_IUMUPDATE";
        public const string PFXIU_UI_ExitMaintenance = "PFXIU_UI_ExitMaintenance";
        public const string IU_UI_Maintenance = "IU_UI_Maintenance";
        public const string IU_UI_Maintenance_msg1 = "IU_UI_Maintenance_msg1";
        public const string IU_UI_Maintenance_msg2 = "IU_UI_Maintenance_msg2";
        public const string IU_UI_HelpF1 = "IU_UI_HelpF1";
        public const string IU_UI_AvailableUpdates = "IU_UI_AvailableUpdates";
        public const string IUUI_ApplyUpdateText1 = "IUUI_ApplyUpdateText1";
        public const string IUUI_ApplyUpdateText2 = "IUUI_ApplyUpdateText2";
        public const string PFXIU_UI_UpdateRollBackErrorMsgHeader = "PFXIU_UI_UpdateRollBackErrorMsgHeader";
        public const string PFXIU_UI_UpdateRollBackErrorMsgText1 = "PFXIU_UI_UpdateRollBackErrorMsgText1";
        public const string PFXIU_UI_UpdateRollBackErrorMsgText2 = "PFXIU_UI_UpdateRollBackErrorMsgText2";
        public const string PFXIU_UI_UpdateRollBackErrorMsgText3 = "PFXIU_UI_UpdateRollBackErrorMsgText3";
        public const string PFXIU_UI_UpdateRollBackErrorMsgText4 = "PFXIU_UI_UpdateRollBackErrorMsgText4";
        public const string PFXIU_UI_UpdateRollBackErrorMsgText5 = "PFXIU_UI_UpdateRollBackErrorMsgText5";
        public const string PFXIU_UI_Update_Processing_Rollback = "PFXIU_UI_Update_Processing_Rollback";
        public const string PFXIU_UI_Update_Processing_Upgrade = "PFXIU_UI_Update_Processing_Upgrade";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorHeader = "PFXIUM_UI_RptMgrSrvr_ErrorHeader";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorDesc = "PFXIUM_UI_RptMgrSrvr_ErrorDesc";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorItem1 = "PFXIUM_UI_RptMgrSrvr_ErrorItem1";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorItem2 = "PFXIUM_UI_RptMgrSrvr_ErrorItem2";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorItem3_1 = "PFXIUM_UI_RptMgrSrvr_ErrorItem3_1";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorItem3_2 = "PFXIUM_UI_RptMgrSrvr_ErrorItem3_2";
        public const string PFXIUM_UI_RptMgrSrvr_ErrorFooter = "PFXIUM_UI_RptMgrSrvr_ErrorFooter";
        public const string IUM_SAAS_MAINTENANCE = "IUM_SAAS_MAINTENANCE";
        public const string IUM_SAAS_MAINTENANCE1 = "IUM_SAAS_MAINTENANCE1";
        public const string IUM_SAAS_MAINTENANCE2 = "IUM_SAAS_MAINTENANCE2";
        /// <summary>
        /// The value is the literal identifier text "SSO_UI_Format_DateTimeFormat", not a date or
        /// time pattern. Any format string has to come from whatever this key is used to look up.
        /// </summary>
        public const string SSO_UI_Format_DateTimeFormat = "SSO_UI_Format_DateTimeFormat";
        public const string PFXIU_UI_CheckUpdateText8 = "PFXIU_UI_CheckUpdateText8";
        public const string PFXIU_UI_CheckUpdateText9 = "PFXIU_UI_CheckUpdateText9";
        public const string PFXIUMRestartNow = "PFXIUMRestartNow";
        public const string PFXIUMRestartLater = "PFXIUMRestartLater";
        public const string PFXIUMRestart_MessageHeader = "PFXIUMRestart_MessageHeader";
        public const string PFXIUMRestart_Message2 = "PFXIUMRestart_Message2";
        public const string PFXIUMRestart_Message3 = "PFXIUMRestart_Message3";
        public const string PFXIUMRestart_Message4 = "PFXIUMRestart_Message4";
        public const string PFXIUMRestart_Message5 = "PFXIUMRestart_Message5";
        public const string PFXIU_UI_Preference_Text16_ToolTip = "PFXIU_UI_Preference_Text16_ToolTip";
        public const string PFXIUM_UI_TaxNotInstalled_ErrorItem1_1 = "PFXIUM_UI_TaxNotInstalled_ErrorItem1_1";
        public const string PFXIUM_UI_TaxNotInstalled_ErrorItem1_2 = "PFXIUM_UI_TaxNotInstalled_ErrorItem1_2";
        public const string PFXIUM_UI_TaxNotInstalled_ErrorItem1_3 = "PFXIUM_UI_TaxNotInstalled_ErrorItem1_3";
        public const string PFXIUM_UI_ForceUpgradeError1 = "PFXIUM_UI_ForceUpgradeError1";
        public const string PFXIUM_UI_ForceUpgradeError2 = "PFXIUM_UI_ForceUpgradeError2";
        public const string PFXIUM_UI_ForceUpgradeSuccess = "PFXIUM_UI_ForceUpgradeSuccess";
        public const string PFXIUM_UI_ForceUpgradeSuccess1 = "PFXIUM_UI_ForceUpgradeSuccess1";
        public const string PFXIUM_UI_ForceUpgradeFailure = "PFXIUM_UI_ForceUpgradeFailure";
        public const string PFXIUM_UI_ForceUpgradeMaintext = "PFXIUM_UI_ForceUpgradeMaintext";
        public const string PFXIUM_UI_ForceUpgradeSecondarytext = "PFXIUM_UI_ForceUpgradeSecondarytext";
        public const string PFXIU_UI_Status_UpgradeinComplete = "PFXIU_UI_Status_UpgradeinComplete";
        public const string PFXIUMShellLaunchUpdate = "PFXIUMShellLaunchUpdate";
        public const string PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT1 = "PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT1";
        public const string PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT2 = "PFXIU_UI_MAINTENANCE_NOCONNECTIVITY_TEXT2";
        public const string PFXIU_UI_ServerUnderMaintenance = "PFXIU_UI_ServerUnderMaintenance";
        public const string PFXIUM_Pref_Invalid_Credentials = "PFXIUM_Pref_Invalid_Credentials";
        public const string PFXIUM_ReConfigure = "PFXIUM_ReConfigure";
        public const string IUM_Unableto_Continue = "IUM_Unableto_Continue";
        public const string IUM_Unableto_Continue_Open = "IUM_Unableto_Continue_Open";
        public const string IUM_Unableto_Continue_ReStart = "IUM_Unableto_Continue_ReStart";
        public const string PFXIUM_Title_ADI = "PFXIUM_Title_ADI";
        public const string PFXIUM_Title_CommonClient = "PFXIUM_Title_CommonClient";
        public const string PFXIUM_Title_DMClient = "PFXIUM_Title_DMClient";
        public const string PFXIUM_Title_DocClient = "PFXIUM_Title_DocClient";
        public const string PFXIUM_Title_IUMgr = "PFXIUM_Title_IUMgr";
        public const string PFXIUM_Title_OPCommonClient = "PFXIUM_Title_OPCommonClient";
        public const string PFXIUM_Title_OPCommonDB = "PFXIUM_Title_OPCommonDB";
        public const string PFXIUM_Title_OPCommonServer = "PFXIUM_Title_OPCommonServer";
        public const string PFXIUM_Title_OPDMClient = "PFXIUM_Title_OPDMClient";
        public const string PFXIUM_Title_OPDocClient = "PFXIUM_Title_OPDocClient";
        public const string PFXIUM_Title_OPDocServer = "PFXIUM_Title_OPDocServer";
        public const string PFXIUM_Title_OPMDSCommonDB = "PFXIUM_Title_OPMDSCommonDB";
        public const string PFXIUM_Title_OPFTSDOCDB = "PFXIUM_Title_OPFTSDOCDB";
        public const string PFXIUM_Title_OPDocumentPlatformDB = "PFXIUM_Title_OPDocumentPlatformDB";
        public const string PFXIUM_Title_OPReportEngineClient = "PFXIUM_Title_OPReportEngineClient";
        public const string PFXIUM_Title_OPWorkstreamClient = "PFXIUM_Title_OPWorkstreamClient";
        public const string PFXIUM_Title_PracticeClient = "PFXIUM_Title_PracticeClient";
        public const string PFXIUM_Title_SDK = "PFXIUM_Title_SDK";
        public const string PFXIUM_Title_OIK14 = "PFXIUM_Title_OIK14";
        public const string PFXIUM_Title_RptEngineClient = "PFXIUM_Title_RptEngineClient";
        public const string PFXIUM_Title_TaxClient = "PFXIUM_Title_TaxClient";
        public const string PFXIUM_Title_WorkstreamClient = "PFXIUM_Title_WorkstreamClient";
        public const string PFXIUM_Title_StatusTracker = "PFXIUM_Title_StatusTracker";
        public const string PFXIUM_Title_OPStatusTracker = "PFXIUM_Title_OPStatusTracker";
        public const string PFXIUM_Title_OIK15 = "PFXIUM_Title_OIK15";
        public const string PFXIUM_Title_OIK23 = "PFXIUM_Title_OIK23";
        public const string PFXIUM_Title_OIK25 = "PFXIUM_Title_OIK25";
        public const string PFXIUM_Title_OIK35 = "PFXIUM_Title_OIK35";
        public const string PFXIUM_Title_OIK41 = "PFXIUM_Title_OIK41";
        public const string PFXIUM_Title_OIK43 = "PFXIUM_Title_OIK43";
        public const string PFXIUM_Title_OIK45 = "PFXIUM_Title_OIK45";
        public const string PFXIUM_Title_OIK53 = "PFXIUM_Title_OIK53";
        public const string PFXIUM_Title_OIK55 = "PFXIUM_Title_OIK55";
        public const string PFXIUM_Title_OIK63 = "PFXIUM_Title_OIK63";
        public const string PFXIUM_Title_OIK65 = "PFXIUM_Title_OIK65";
        public const string PFXIUM_Title_OIK73 = "PFXIUM_Title_OIK73";
        public const string PFXIUM_Title_OIK75 = "PFXIUM_Title_OIK75";
        public const string PFXIUM_Title_OIK83 = "PFXIUM_Title_OIK83";
        public const string PFXIUM_Title_OIK85 = "PFXIUM_Title_OIK85";
        public const string PFXIUM_Title_OIK93 = "PFXIUM_Title_OIK93";
        public const string PFXIUM_Title_OIK95 = "PFXIUM_Title_OIK95";
        public const string PFXIUM_Title_OIK103 = "PFXIUM_Title_OIK103";
        public const string PFXIUM_Title_OIK105 = "PFXIUM_Title_OIK105";
        public const string PFXIUM_Title_OIK113 = "PFXIUM_Title_OIK113";
        public const string PFXIUM_Title_OIK115 = "PFXIUM_Title_OIK115";
        public const string PFXIUM_Title_OIK123 = "PFXIUM_Title_OIK123";
        public const string PFXIUM_Title_OIK125 = "PFXIUM_Title_OIK125";
        public const string PFXIUM_Title_ClientCollaboration = "PFXIUM_Title_ClientCollaboration";
        public const string PFXIUM_Title_OPReportManagerServer = "PFXIUM_Title_OPReportManagerServer";
        public const string PFXIUM_Title_DataScan = "PFXIUM_Title_DataScan";
        public const string PFXIUM_Title_PracticeManagementClient = "PFXIUM_Title_PracticeManagementClient";
        public const string PFXIUM_Title_CM = "PFXIUM_Title_CM";
        public const string PFXIUM_Title_DSP = "PFXIUM_Title_DSP";
        public const string PFXIUM_Title_OPDSP = "PFXIUM_Title_OPDSP";
        public const string PFXIUM_Title_FinancialPrep = "PFXIUM_Title_FinancialPrep";
        public const string PFXIUM_Title_KnowledgeCoach = "PFXIUM_Title_KnowledgeCoach";
        public const string PFXIUM_Title_AutoCheck = "PFXIUM_Title_AutoCheck";
        public const string PFXIUM_Title_Engagement = "PFXIUM_Title_Engagement";
        public const string PFXIUM_Title_Validate = "PFXIUM_Title_Validate";
        public const string PFXIUM_Desc_ADI = "PFXIUM_Desc_ADI";
        public const string PFXIUM_Desc_CommonClient = "PFXIUM_Desc_CommonClient";
        public const string PFXIUM_Desc_DMClient = "PFXIUM_Desc_DMClient";
        public const string PFXIUM_Desc_DocClient = "PFXIUM_Desc_DocClient";
        public const string PFXIUM_Desc_IUMgr = "PFXIUM_Desc_IUMgr";
        public const string PFXIUM_Desc_SDK = "PFXIUM_Desc_SDK";
        public const string PFXIUM_Desc_SDK15 = "PFXIUM_Desc_SDK15";
        public const string PFXIUM_Desc_ClientCollaboration = "PFXIUM_Desc_ClientCollaboration";
        public const string PFXIUM_Desc_OPCommonClient = "PFXIUM_Desc_OPCommonClient";
        public const string PFXIUM_Desc_OPCommonDB = "PFXIUM_Desc_OPCommonDB";
        public const string PFXIUM_Desc_OPCommonServer = "PFXIUM_Desc_OPCommonServer";
        public const string PFXIUM_Desc_OPDMClient = "PFXIUM_Desc_OPDMClient";
        public const string PFXIUM_Desc_OPDocClient = "PFXIUM_Desc_OPDocClient";
        public const string PFXIUM_Desc_OPDocServer = "PFXIUM_Desc_OPDocServer";
        public const string PFXIUM_Desc_OPMDSCommonDB = "PFXIUM_Desc_OPMDSCommonDB";
        public const string PFXIUM_Desc_OPReportEngineClient = "PFXIUM_Desc_OPReportEngineClient";
        public const string PFXIUM_Desc_OPWorkstreamClient = "PFXIUM_Desc_OPWorkstreamClient";
        public const string PFXIUM_Desc_PracticeClient = "PFXIUM_Desc_PracticeClient";
        public const string PFXIUM_Desc_RptEngineClient = "PFXIUM_Desc_RptEngineClient";
        public const string PFXIUM_Desc_TaxClient = "PFXIUM_Desc_TaxClient";
        public const string PFXIUM_Desc_WorkstreamClient = "PFXIUM_Desc_WorkstreamClient";
        public const string PFXIUM_Desc_StatusTracker = "PFXIUM_Desc_StatusTracker";
        public const string PFXIUM_Desc_OPStatusTracker = "PFXIUM_Desc_OPStatusTracker";
        public const string PFXIUM_Desc_OPReportManagerServer = "PFXIUM_Desc_OPReportManagerServer";
        public const string PFXIUM_Desc_DataScan = "PFXIUM_Desc_DataScan";
        public const string PFXIUM_Desc_PracticeManagementClient = "PFXIUM_Desc_PracticeManagementClient";
        public const string PFXIUM_No_Schedule_Maintenance_Msg = "PFXIUM_No_Schedule_Maintenance_Msg";
        public const string MELRILIX_IUM_Title = "MELRILIX_IUM_Title";
        public const string PFXIU_UI_Preference_InstallAllSAASUpdates = "PFXIU_UI_Preference_InstallAllSAASUpdates";
        public const string PFXIU_UI_Preference_InstallAllOPUpdates = "PFXIU_UI_Preference_InstallAllOPUpdates";
        public const string PFXIU_UI_DownloadProducts = "PFXIU_UI_DownloadProducts";
        public const string PFX_IUM_APPLY_UPDATES = "PFX_IUM_APPLY_UPDATES";
        public const string PFX_IUM_RETRY_UPDATES = "PFX_IUM_RETRY_UPDATES";
        public const string PFX_STORAGE_EXISTING_PATH_ERROR = "PFX_STORAGE_EXISTING_PATH_ERROR";
        public const string PFX_STORAGE_EXISTING_FOLDER_PATH_ERROR = "PFX_STORAGE_EXISTING_FOLDER_PATH_ERROR";
        public const string PFXIUM_Msg_Update_Client_Closing = "PFXIUM_Msg_Update_Client_Closing";
        public const string PFXIUM_Msg_Update_Client_ClosingHeader = "PFXIUM_Msg_Update_Client_ClosingHeader";
        public const string APPLICATION_TITLE = "APPLICATION_TITLE";
        public const string INITIAL_APPLICATION_TITLE = "INITIAL_APPLICATION_TITLE";
        public const string WIZARD_TITLE_BAR = "WIZARD_TITLE_BAR";
        public const string OKBUTTONCONTENT = "OKBUTTONCONTENT";
        public const string RETRYBUTTONCONTENT = "RETRYBUTTONCONTENT";
        public const string NEXTBUTTONCONTENT = "NEXTBUTTONCONTENT";
        public const string FOUNDATION_DB_DEFAULT_INSTANCE = "FOUNDATION_DB_DEFAULT_INSTANCE";
        public const string FOUNDATION_DB_MANDATORY_TABLE = "FOUNDATION_DB_MANDATORY_TABLE";
        public const string Err_Msg_Account_Blank = "Err_Msg_Account_Blank";
        public const string Err_Msg_Invalid_AcNo = "Err_Msg_Invalid_AcNo";
        public const string Err_Msg_SingleSite = "Err_Msg_SingleSite";
        public const string MSG_CHECKING_LICENSE = "MSG_CHECKING_LICENSE";
        public const string MSG_CHECKING_MULTISITE_LICENSE = "MSG_CHECKING_MULTISITE_LICENSE";
        public const string NAVPARENT_TITLE_PS_SETUP = "NAVPARENT_TITLE_PS_SETUP";
        public const string NAVPARENT_TITLE_FIRM_SETUP = "NAVPARENT_TITLE_FIRM_SETUP";
        public const string USERACCOUNT_SCREEN_TEXT_2 = "USERACCOUNT_SCREEN_TEXT_2";
        public const string WELCOME_SCREEN_TEXT_1 = "WELCOME_SCREEN_TEXT_1";
        public const string WELCOME_SCREEN_TEXT_3 = "WELCOME_SCREEN_TEXT_3";
        public const string WELCOME_SCREEN_TEXT_4 = "WELCOME_SCREEN_TEXT_4";
        public const string WELCOME_SCREEN_TEXT_5 = "WELCOME_SCREEN_TEXT_5";
        public const string WELCOME_SCREEN_TEXT_6 = "WELCOME_SCREEN_TEXT_6";
        public const string WELCOME_SCREEN_TEXT_7 = "WELCOME_SCREEN_TEXT_7";
        public const string WELCOME_SCREEN_TEXT_8 = "WELCOME_SCREEN_TEXT_8";
        public const string WELCOME_SCREEN_TEXT_9 = "WELCOME_SCREEN_TEXT_9";
        public const string INSTALLOPTION_SCREEN_TEXT_1 = "INSTALLOPTION_SCREEN_TEXT_1";
        public const string INSTALLOPTION_SCREEN_TEXT_2 = "INSTALLOPTION_SCREEN_TEXT_2";
        public const string INSTALLOPTION_SCREEN_COMMAND_1 = "INSTALLOPTION_SCREEN_COMMAND_1";
        public const string INSTALLOPTION_SCREEN_COMMAND_2 = "INSTALLOPTION_SCREEN_COMMAND_2";
        public const string INSTALLOPTION_SCREEN_TEXT_5 = "INSTALLOPTION_SCREEN_TEXT_5";
        public const string MSR_SCREEN_TEXT_1 = "MSR_SCREEN_TEXT_1";
        public const string MSR_SCREEN_TEXT_2 = "MSR_SCREEN_TEXT_2";
        public const string MSR_SCREEN_TEXT_3 = "MSR_SCREEN_TEXT_3";
        public const string MSR_SCREEN_TEXT_4 = "MSR_SCREEN_TEXT_4";
        public const string MSR_SCREEN_TEXT_5 = "MSR_SCREEN_TEXT_5";
        public const string MSR_SCREEN_TEXT_6 = "MSR_SCREEN_TEXT_6";
        public const string MSR_SCREEN_TEXT_7 = "MSR_SCREEN_TEXT_7";
        public const string MSR_SCREEN_TEXT_8 = "MSR_SCREEN_TEXT_8";
        public const string MSR_SCREEN_TEXT_9 = "MSR_SCREEN_TEXT_9";
        public const string MSR_SCREEN_TEXT_10 = "MSR_SCREEN_TEXT_10";
        public const string MSR_SCREEN_TEXT_11 = "MSR_SCREEN_TEXT_11";
        public const string MSR_SCREEN_TEXT_12 = "MSR_SCREEN_TEXT_12";
        public const string MSR_SCREEN_TEXT_13 = "MSR_SCREEN_TEXT_13";
        public const string MSR_TOOLTIP_1 = "MSR_TOOLTIP_1";
        public const string MSR_TOOLTIP_2 = "MSR_TOOLTIP_2";
        public const string MSR_TOOLTIP_3 = "MSR_TOOLTIP_3";
        public const string MSR_TOOLTIP_4 = "MSR_TOOLTIP_4";
        /// <summary>
        /// The value is only the identifier text, not an address, so nothing here points to a
        /// location.
        /// </summary>
        public const string MSR_Support_Link = "MSR_Support_Link";
        public const string DB_Settings_SCREEN_TEXT_1 = "DB_Settings_SCREEN_TEXT_1";
        public const string DB_Settings_SCREEN_TEXT_2 = "DB_Settings_SCREEN_TEXT_2";
        public const string DB_Settings_SCREEN_TEXT_3 = "DB_Settings_SCREEN_TEXT_3";
        public const string DB_Settings_SCREEN_TEXT_4 = "DB_Settings_SCREEN_TEXT_4";
        public const string DB_Settings_SCREEN_TEXT_5 = "DB_Settings_SCREEN_TEXT_5";
        public const string DB_Settings_SCREEN_TEXT_6 = "DB_Settings_SCREEN_TEXT_6";
        public const string DB_Settings_SCREEN_TEXT_7 = "DB_Settings_SCREEN_TEXT_7";
        public const string DB_Settings_SCREEN_TEXT_8 = "DB_Settings_SCREEN_TEXT_8";
        public const string DB_Settings_SCREEN_TEXT_9 = "DB_Settings_SCREEN_TEXT_9";
        public const string DB_Settings_SCREEN_TEXT_10 = "DB_Settings_SCREEN_TEXT_10";
        public const string DB_Settings_SCREEN_TEXT_11 = "DB_Settings_SCREEN_TEXT_11";
        public const string DB_Settings_SCREEN_TEXT_12 = "DB_Settings_SCREEN_TEXT_12";
        public const string DB_Settings_SCREEN_TEXT_13 = "DB_Settings_SCREEN_TEXT_13";
        public const string DB_Settings_ToolTip_1 = "DB_Settings_ToolTip_1";
        public const string DB_Settings_ToolTip_2 = "DB_Settings_ToolTip_2";
        public const string DB_Settings_ToolTip_3 = "DB_Settings_ToolTip_3";
        public const string DB_Settings_ToolTip_4 = "DB_Settings_ToolTip_4";
        public const string DB_Settings_ToolTip_5 = "DB_Settings_ToolTip_5";
        public const string FoundationDB_SCREEN_TEXT_1 = "FoundationDB_SCREEN_TEXT_1";
        public const string FoundationDB_SCREEN_TEXT_2 = "FoundationDB_SCREEN_TEXT_2";
        public const string DB_EXECUTE_SCREEN_TEXT_2 = "DB_EXECUTE_SCREEN_TEXT_2";
        public const string DB_EXECUTE_SCREEN_TEXT_3 = "DB_EXECUTE_SCREEN_TEXT_3";
        public const string DBCONNECTION_STATUS = "DBCONNECTION_STATUS";
        public const string MSR_STATUS = "MSR_STATUS";
        public const string DBCONNECTION_STATUS_PASS_TEXT = "DBCONNECTION_STATUS_PASS_TEXT";
        public const string DBCONNECTION_STATUS_FAIL_TEXT = "DBCONNECTION_STATUS_FAIL_TEXT";
        public const string DBMSR_STATUS_FAIL_TEXT = "DBMSR_STATUS_FAIL_TEXT";
        public const string PREREQ_DB_FAIL_TEXT = "PREREQ_DB_FAIL_TEXT";
        public const string PREREQ_DB_USER_FAIL_TEXT = "PREREQ_DB_USER_FAIL_TEXT";
        public const string IUDBINSTALL_STATUS = "IUDBINSTALL_STATUS";
        public const string IUDBINSTALL_STATUS_PASS_TEXT = "IUDBINSTALL_STATUS_PASS_TEXT";
        public const string IUDBINSTALL_STATUS_FAIL_TEXT = "IUDBINSTALL_STATUS_FAIL_TEXT";
        public const string PRODDBINSTALL_STATUS = "PRODDBINSTALL_STATUS";
        public const string PRODDBINSTALL_STATUS_PASS_TEXT = "PRODDBINSTALL_STATUS_PASS_TEXT";
        public const string PRODDBINSTALL_STATUS_FAIL_TEXT = "PRODDBINSTALL_STATUS_FAIL_TEXT";
        public const string DBMSR_STATUS = "DBMSR_STATUS";
        public const string MSR_RAM = "MSR_RAM";
        public const string DBDataSource = "DBDataSource";
        public const string DBInitialCatalog = "DBInitialCatalog";
        public const string DB_WindowsAuthentication = "DB_WindowsAuthentication";
        public const string DbTransactionBinding = "DbTransactionBinding";
        public const string DBUserID = "DBUserID";
        /// <summary>
        /// Like DBUserID above it, this constant holds its own name as its value and contains no
        /// credential.
        /// </summary>
        public const string DBPassword = "DBPassword";
        public const string SMTP_SETTINGS_TEXT_1 = "SMTP_SETTINGS_TEXT_1";
        public const string SMTP_SETTINGS_TEXT_2 = "SMTP_SETTINGS_TEXT_2";
        public const string SMTP_SETTINGS_TEXT_3 = "SMTP_SETTINGS_TEXT_3";
        public const string SMTP_SETTINGS_TEXT_4 = "SMTP_SETTINGS_TEXT_4";
        public const string USER_ACCESS_PASS_MSG = "USER_ACCESS_PASS_MSG";
        public const string USER_ACCESS_PASS_FAIL = "USER_ACCESS_PASS_FAIL";
        public const string USER_CREDENTIALS_Text1 = "USER_CREDENTIALS_Text1";
        public const string USER_CREDENTIALS_Text2 = "USER_CREDENTIALS_Text2";
        public const string USER_CREDENTIALS_Text3 = "USER_CREDENTIALS_Text3";
        public const string USER_CREDENTIALS_INVALID_USER_INPUT = "USER_CREDENTIALS_INVALID_USER_INPUT";
        public const string USER_CREDENTIALS_INVALID_USER_INPUT2 = "USER_CREDENTIALS_INVALID_USER_INPUT2";
        public const string USER_CREDENTIALS_INVALID_USER_INPUT3 = "USER_CREDENTIALS_INVALID_USER_INPUT3";
        public const string USER_CREDENTIALS_MANDATORY_1 = "USER_CREDENTIALS_MANDATORY_1";
        public const string USER_CREDENTIALS_MANDATORY_2 = "USER_CREDENTIALS_MANDATORY_2";
        public const string USER_CREDENTIALS_MANDATORY_3 = "USER_CREDENTIALS_MANDATORY_3";
        public const string Firm_Repository_Text_1 = "Firm_Repository_Text_1";
        public const string Firm_Repository_Text_2 = "Firm_Repository_Text_2";
        public const string Firm_Repository_ToolTip_1 = "Firm_Repository_ToolTip_1";
        public const string Product_Repository_Text_1 = "Product_Repository_Text_1";
        public const string Product_Repository_ToolTip_1 = "Product_Repository_ToolTip_1";
        public const string Product_Repository_ToolTip_2 = "Product_Repository_ToolTip_2";
        public const string Product_Repository_ToolTip_3 = "Product_Repository_ToolTip_3";
        public const string Product_Repository_ToolTip_4 = "Product_Repository_ToolTip_4";
        public const string Product_Repository_ToolTip_5 = "Product_Repository_ToolTip_5";
        public const string Firm_Repository_Note_1 = "Firm_Repository_Note_1";
        public const string Firm_Repository_Note_2 = "Firm_Repository_Note_2";
        public const string Product_Storage_Text_1 = "Product_Storage_Text_1";
        public const string Product_Storage_Text_2 = "Product_Storage_Text_2";
        public const string Product_Storage_Text_3 = "Product_Storage_Text_3";
        public const string ADMIN_EMAIL_TEXT_1 = "ADMIN_EMAIL_TEXT_1";
        public const string ADMIN_EMAIL_TEXT_2 = "ADMIN_EMAIL_TEXT_2";
        public const string ADMIN_EMAIL_TEXT_3 = "ADMIN_EMAIL_TEXT_3";
        public const string ADMIN_EMAIL_TEXT_4 = "ADMIN_EMAIL_TEXT_4";
        public const string ADMIN_EMAIL_TEXT_5 = "ADMIN_EMAIL_TEXT_5";
        public const string ADMIN_EMAIL_TEXT_6 = "ADMIN_EMAIL_TEXT_6";
        public const string ADMIN_EMAIL_TEXT_7 = "ADMIN_EMAIL_TEXT_7";
        public const string TEST_EMAIL_TEXT_1 = "TEST_EMAIL_TEXT_1";
        public const string TEST_EMAIL_TEXT_2 = "TEST_EMAIL_TEXT_2";
        public const string ADMIN_EMAIL_TOOLTIP_1 = "ADMIN_EMAIL_TOOLTIP_1";
        public const string FinalPage_Text_1 = "FinalPage_Text_1";
        public const string FinalPage_Text_2 = "FinalPage_Text_2";
        public const string FinalPage_Text_3 = "FinalPage_Text_3";
        public const string FinalPage_Text_4 = "FinalPage_Text_4";
        public const string Storage_UserAccessError = "Storage_UserAccessError";
        public const string Storage_InvalidPathError = "Storage_InvalidPathError";
        public const string Test_Email_Failure_Msg = "Test_Email_Failure_Msg";
        public const string Test_Email_Page_Text1 = "Test_Email_Page_Text1";
        public const string IUOPW_MSR_LinkText1 = "IUOPW_MSR_LinkText1";
        public const string IUOPW_MSR_LinkText2 = "IUOPW_MSR_LinkText2";
        public const string IUOPW_MSR_LinkText3 = "IUOPW_MSR_LinkText3";
        public const string IUOPW_ValidationText1 = "IUOPW_ValidationText1";
        public const string IUOPW_ValidationText2 = "IUOPW_ValidationText2";
        public const string IUOPW_ValidationText3 = "IUOPW_ValidationText3";
        public const string IUOPW_EmailSample = "IUOPW_EmailSample";
        public const string IUOPW_ValidationText4 = "IUOPW_ValidationText4";
        public const string IUOPW_ValidationText5 = "IUOPW_ValidationText5";
        public const string IUOPW_ValidationText6 = "IUOPW_ValidationText6";
        public const string IUOPW_ValidationText7 = "IUOPW_ValidationText7";
        public const string IUOPW_ValidationText8 = "IUOPW_ValidationText8";
        public const string IUOPW_ValidationText9 = "IUOPW_ValidationText9";
        public const string DB_Settings_SCREEN_TEXT_14 = "DB_Settings_SCREEN_TEXT_14";
        public const string IUOPW_DBStatus1 = "IUOPW_DBStatus1";
        public const string IUOPW_DBStatus2 = "IUOPW_DBStatus2";
        public const string IUOPW_DBStatus3 = "IUOPW_DBStatus3";
        public const string IUOPW_DBStatus4 = "IUOPW_DBStatus4";
        public const string IUOPW_DBStatus5 = "IUOPW_DBStatus5";
        public const string IUOPW_DBStatus6 = "IUOPW_DBStatus6";
        public const string IUOPW_DBStatus7 = "IUOPW_DBStatus7";
        public const string IUOPW_DBStatus8 = "IUOPW_DBStatus8";
        public const string IUOPW_DBStatus9 = "IUOPW_DBStatus9";
        public const string IUOPW_DBStatus10 = "IUOPW_DBStatus10";
        public const string IUOPW_DBStatus11 = "IUOPW_DBStatus11";
        public const string IUOPW_ExecuteDBField1 = "IUOPW_ExecuteDBField1";
        public const string IUOPW_ExecuteDBField2 = "IUOPW_ExecuteDBField2";
        public const string IUOPW_DBInstallStatus1 = "IUOPW_DBInstallStatus1";
        public const string IUOPW_DBInstallStatus2 = "IUOPW_DBInstallStatus2";
        public const string IUOPW_DBInstallStatus3 = "IUOPW_DBInstallStatus3";
        public const string IUOPW_DBInstallStatus4 = "IUOPW_DBInstallStatus4";
        public const string IUOPW_DBInstallStatus5 = "IUOPW_DBInstallStatus5";
        public const string IUOPW_FinalPageText = "IUOPW_FinalPageText";
        public const string IUOPW_ProdStorageText1 = "IUOPW_ProdStorageText1";
        public const string IUOPW_ProdStorageText2 = "IUOPW_ProdStorageText2";
        /// <summary>
        /// The value is the text "PFX_IUM_UI_EmailRegexPattern", not a regular expression. Handing
        /// the constant itself to a Regex would match that literal name, not an email address.
        /// </summary>
        public const string PFX_IUM_UI_EmailRegexPattern = "PFX_IUM_UI_EmailRegexPattern";
        public const string PFX_IUM_UI_AddButtonContent = "PFX_IUM_UI_AddButtonContent";
        public const string PFX_IUM_UI_EditButtonContent = "PFX_IUM_UI_EditButtonContent";
        public const string PFX_IUM_UI_DeleteButtonContent = "PFX_IUM_UI_DeleteButtonContent";
        public const string IUOPW_RepStorageText1 = "IUOPW_RepStorageText1";
        public const string IUOPW_SMTPSettingsText1 = "IUOPW_SMTPSettingsText1";
        public const string IUOPW_SMTPSettingsText2 = "IUOPW_SMTPSettingsText2";
        public const string IUOPW_SMTPSettingsText3 = "IUOPW_SMTPSettingsText3";
        public const string IUOPW_SMTPSettingsText4 = "IUOPW_SMTPSettingsText4";
        public const string IUOPW_SMTPSettingsText5 = "IUOPW_SMTPSettingsText5";
        public const string IUOPW_SMTPSettingsText6 = "IUOPW_SMTPSettingsText6";
        public const string IUOPW_ValidationText10 = "IUOPW_ValidationText10";
        public const string IUOPW_ValidationText11 = "IUOPW_ValidationText11";
        public const string IUOPW_ValidationText12 = "IUOPW_ValidationText12";
        public const string IUOPW_ValidationText13 = "IUOPW_ValidationText13";
        public const string IUOPW_UserCredentialText1 = "IUOPW_UserCredentialText1";
        public const string IUOPW_UserCredentialText2 = "IUOPW_UserCredentialText2";
        public const string IUOPW_UserCredentialText3 = "IUOPW_UserCredentialText3";
        public const string IUOPW_UserCredentialText4 = "IUOPW_UserCredentialText4";
        public const string IUOPW_WindowTitleBaseText = "IUOPW_WindowTitleBaseText";
        public const string IUOPW_ApplicationTitleBaseText = "IUOPW_ApplicationTitleBaseText";
        public const string WELCOME_SCREEN_TEXT_6_1 = "WELCOME_SCREEN_TEXT_6_1";
        public const string DB_Settings_SCREEN_TEXT_9_1 = "DB_Settings_SCREEN_TEXT_9_1";
        public const string MSR_SCREEN_TEXT_2_1 = "MSR_SCREEN_TEXT_2_1";
        public const string IUOPW_Document = "IUOPW_Document";
        public const string ADMIN_EMAIL_TEXT_4_1 = "ADMIN_EMAIL_TEXT_4_1";
        public const string FinalPage_Text_2_1 = "FinalPage_Text_2_1";
        public const string FinalPage_Text_2_2 = "FinalPage_Text_2_2";
        public const string FinalPage_Text_3_1 = "FinalPage_Text_3_1";
        public const string Firm_Repository_Text_2_1 = "Firm_Repository_Text_2_1";
        public const string IUOPW_Authentication = "IUOPW_Authentication";
        public const string IUOPW_ProdStorageText3 = "IUOPW_ProdStorageText3";
        public const string Product_Repository_ToolTip_6 = "Product_Repository_ToolTip_6";
        public const string Product_Storage_Text_2_1 = "Product_Storage_Text_2_1";
        public const string Storage_InvalidHostname = "Storage_InvalidHostname";
        public const string IUOPW_WelcomeWizPageNavTitle = "IUOPW_WelcomeWizPageNavTitle";
        public const string IUOPW_MSRWizPageNavTitle = "IUOPW_MSRWizPageNavTitle";
        public const string IUOPW_DatabaseSettingsWizPageNavTitle = "IUOPW_DatabaseSettingsWizPageNavTitle";
        public const string IUOPW_RepStorageWizPageNavTitle = "IUOPW_RepStorageWizPageNavTitle";
        public const string IUOPW_ProdStorageWizPageNavTitle = "IUOPW_ProdStorageWizPageNavTitle";
        public const string IUOPW_SMTPWizPageNavTitle = "IUOPW_SMTPWizPageNavTitle";
        public const string IUOPW_AdminEmailWizPageNavTitle = "IUOPW_AdminEmailWizPageNavTitle";
        public const string IUOPW_ExecuteDBWizPageNavTitle = "IUOPW_ExecuteDBWizPageNavTitle";
        public const string IUOPW_FinalWizPageNavTitle = "IUOPW_FinalWizPageNavTitle";
        public const string IUOPW_NextButtonText = "IUOPW_NextButtonText";
        public const string IUOPW_BackButtonText = "IUOPW_BackButtonText";
        public const string IUOPW_FirmRepConfig = "IUOPW_FirmRepConfig";
        public const string PFXIU_UI_FinishButton = "PFXIU_UI_FinishButton";
        public const string IUOPW_SendTestEmail = "IUOPW_SendTestEmail";
        public const string PFXIU_UI_DLMInstallUIText1 = "PFXIU_UI_DLMInstallUIText1";
        public const string PFXIUM_Title_DLMTAX = "PFXIUM_Title_DLMTAX";
        public const string PFXIUM_Title_DLMEngagement = "PFXIUM_Title_DLMEngagement";
        public const string PFXIUM_Title_DLMFixedAssets = "PFXIUM_Title_DLMFixedAssets";
        public const string PFXIUM_Title_DLMPracticeManagement = "PFXIUM_Title_DLMPracticeManagement";
        public const string PFXIUM_Title_DLMPlanning = "PFXIUM_Title_DLMPlanning";
        public const string PFXIUM_Title_DLMScan = "PFXIUM_Title_DLMScan";
        public const string PFXIUM_Title_DLMTrialBalance = "PFXIUM_Title_DLMTrialBalance";
        public const string PFXIUM_Title_DLMDocumentClient = "PFXIUM_Title_DLMDocumentClient";
        public const string PFXIUM_Title_DLMCorpSystemFixedAssets = "PFXIUM_Title_DLMCorpSystemFixedAssets";
        public const string PFXIUM_Title_DLMGFXTaxClient = "PFXIUM_Title_DLMGFXTaxClient";
        public const string PFXIUM_Title_DLMPracticeClient = "PFXIUM_Title_DLMPracticeClient";
        public const string PFXIUM_Title_DLMWorkpaperClient = "PFXIUM_Title_DLMWorkpaperClient";
        public const string PFXIUM_Title_DLMFixedAssetsManager = "PFXIUM_Title_DLMFixedAssetsManager";
        /// <summary>
        /// The value is the plain text "PREMKEY", and this class gives it no other meaning.
        /// </summary>
        public const string PREMKEY = "PREMKEY";
        public const string SETTINGS = "SETTINGS";
        public const string PFXIUM_DLM_Title = "PFXIUM_DLM_Title";
        public const string PFXIUM_DLM_CheckingUpdates = "PFXIUM_DLM_CheckingUpdates";
        public const string PFXIUM_DLM_MAIN_Title = "PFXIUM_DLM_MAIN_Title";
        public const string PFXIUM_DLM_SUB_Title1 = "PFXIUM_DLM_SUB_Title1";
        public const string PFXIUM_DLM_SUB_Title2 = "PFXIUM_DLM_SUB_Title2";
        public const string PFXIUM_DLM_SUB_Title3 = "PFXIUM_DLM_SUB_Title3";
        public const string PFXIUM_DLM_SUB_Title4 = "PFXIUM_DLM_SUB_Title4";
        public const string PFXIUM_DLM_SUB_Title5 = "PFXIUM_DLM_SUB_Title5";
        public const string PFXIUM_DLM_SUB_Title6 = "PFXIUM_DLM_SUB_Title6";
        public const string PFXIUM_DLM_SUB_Title7 = "PFXIUM_DLM_SUB_Title7";
        public const string PFXIUM_DLM_ISO_Tooltip = "PFXIUM_DLM_ISO_Tooltip";
        public const string PFXIUM_DLM_SELFExtractExe_Tooltip = "PFXIUM_DLM_SELFExtractExe_Tooltip";
        public const string PFXIUM_DLM_HELPMETOCHOOSE = "PFXIUM_DLM_HELPMETOCHOOSE";
        public const string PFXIU_UI_DLM_Version = "PFXIU_UI_DLM_Version";
        public const string PFXIU_UI_DLM_ReleaseNotes = "PFXIU_UI_DLM_ReleaseNotes";
        public const string PFXIU_UI_DLM_PrefHeader = "PFXIU_UI_DLM_PrefHeader";
        public const string PFXDLM_DetectedIUUpdate = "PFXDLM_DetectedIUUpdate";
        public const string IU_DLM_OpenIUMgr = "IU_DLM_OpenIUMgr";
        public const string PFXIU_UI_DLMDownload = "PFXIU_UI_DLMDownload";
        public const string PFX_IUM_DLM_DownLoad_Updates = "PFX_IUM_DLM_DownLoad_Updates";
        public const string PFXIUM_DLM_No_Permission = "PFXIUM_DLM_No_Permission";
        public const string PFXIUM_DLM_No_Permission_Line2 = "PFXIUM_DLM_No_Permission_Line2";
        public const string PFXIUM_Msg_DLM_Client_Closing = "PFXIUM_Msg_DLM_Client_Closing";
        public const string PFXIUM_PermKeyFolderDownloadDesc = "PFXIUM_PermKeyFolderDownloadDesc";
        public const string DLM_Invalid_Location = "DLM_Invalid_Location";
        public const string DLM_UI_Preference_CheckUpdate = "DLM_UI_Preference_CheckUpdate";
        public const string DLM_UI_Preference_CheckAutoInstall = "DLM_UI_Preference_CheckAutoInstall";
        public const string DLM_UI_Preference_CheckAutoDownload = "DLM_UI_Preference_CheckAutoDownload";
        public const string DLM_UI_Preference_DownloadLocation = "DLM_UI_Preference_DownloadLocation";
        public const string DLM_UI_Preference_NotifyTaxAutoDownload = "DLM_UI_Preference_NotifyTaxAutoDownload";
        public const string DLM_UI_Preference_AUTO_DELETE_LABEL = "DLM_UI_Preference_AUTO_DELETE_LABEL";
        public const string DLM_UI_Preference_AUTO_DELETE_OPTION1 = "DLM_UI_Preference_AUTO_DELETE_OPTION1";
        public const string DLM_UI_Preference_AUTO_DELETE_OPTION2 = "DLM_UI_Preference_AUTO_DELETE_OPTION2";
        public const string DLM_UI_Preference_AUTO_DELETE_OPTION3 = "DLM_UI_Preference_AUTO_DELETE_OPTION3";
        public const string DLM_UI_Preference_AUTO_DELETE_OPTION4 = "DLM_UI_Preference_AUTO_DELETE_OPTION4";
        public const string DLM_UI_Preference_AUTO_DELETE_ASKME = "DLM_UI_Preference_AUTO_DELETE_ASKME";
        public const string DLM_UI_Preference_AUTO_DELETE_MSGBOX_LABEL1 = "DLM_UI_Preference_AUTO_DELETE_MSGBOX_LABEL1";
        public const string DLM_UI_Preference_AUTO_DELETE_MSGBOX_LABEL2 = "DLM_UI_Preference_AUTO_DELETE_MSGBOX_LABEL2";
        public const string DLM_UI_AUTO_DELETE_MYDOWNLOAD_Heading = "DLM_UI_AUTO_DELETE_MYDOWNLOAD_Heading";
        public const string DLM_UI_AUTO_DELETE_MYDOWNLOAD_Title = "DLM_UI_AUTO_DELETE_MYDOWNLOAD_Title";
        public const string DLM_UI_AUTO_DELETE_MYDOWNLOAD_HELP_TEXT = "DLM_UI_AUTO_DELETE_MYDOWNLOAD_HELP_TEXT";
        public const string DLM_UI_AUTO_DELETE_CONFIRM_TEXT = "DLM_UI_AUTO_DELETE_CONFIRM_TEXT";
        public const string DLM_UI_AUTO_DELETE_MSGBOX_CONFIRM_TEXT = "DLM_UI_AUTO_DELETE_MSGBOX_CONFIRM_TEXT";
        public const string DLM_UI_AUTO_DELETE_MYDOWNLOADS_PLACEHOLDER_TEXT = "DLM_UI_AUTO_DELETE_MYDOWNLOADS_PLACEHOLDER_TEXT";
        public const string DLM_UI_Message_OPEN_WINDOWS1 = "DLM_UI_Message_OPEN_WINDOWS1";
        public const string DLM_UI_Message_OPEN_WINDOWS2 = "DLM_UI_Message_OPEN_WINDOWS2";
        public const string DLM_UI_Header_NotifyTaxAutoDownload = "DLM_UI_Header_NotifyTaxAutoDownload";
        public const string DLM_UI_Message_NotifyTaxAutoDownload = "DLM_UI_Message_NotifyTaxAutoDownload";
        public const string IUM_OPEN = "IUM_OPEN";
        public const string DLM_TrayTitleChecking = "DLM_TrayTitleChecking";
        public const string DLM_Tray_Text_Checking = "DLM_Tray_Text_Checking";
        public const string DLM_Tray_Text_installed = "DLM_Tray_Text_installed";
        public const string DLM_Tray_Text_Notall = "DLM_Tray_Text_Notall";
        public const string DLM_Tray_Text_NoConn = "DLM_Tray_Text_NoConn";
        public const string DLM_Tray_Text_available = "DLM_Tray_Text_available";
        public const string DLM_Tray_Text_DownloadRelease = "DLM_Tray_Text_DownloadRelease";
        public const string DLM_Tray_Text_DownloadComplete = "DLM_Tray_Text_DownloadComplete";
        //DLM DISK FULL CHECKING
        public const string PFXDLM_DiskFull = "PFXDLM_DiskFull";
    }
}
