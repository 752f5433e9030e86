/*
 * Collects the string names of configuration entries as public constants, so callers share one
 * spelling instead of repeating literals. Being const, each value is copied into every assembly
 * that references it at compile time, so a changed value reaches those assemblies only after they
 * are rebuilt. Most values are the member name in upper case, sometimes with underscores, but
 * several differ from their member name and a few keep mixed case, so each value has to be read as
 * written.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public static class ConfigurationNames
	{
		/// <summary>
		/// Four SERVICE_ entries side by side: thresholds by days, percent and value, and an e-mail
		/// entry.
		/// </summary>
		public const string ServiceThresholdDays = "SERVICE_THRESHOLD_DAYS";
		public const string ServiceThresholdPercent = "SERVICE_THRESHOLD_PERCENT";
		public const string ServiceThresholdValue = "SERVICE_THRESHOLD_VALUE";
		public const string ServiceEmail = "SERVICE_EMAIL";

		/// <summary>
		/// Location mode, client version, upload resolution, geofence and SMTP names; the geofence
		/// group has an enable flag, a country list, polygons and a warning e-mail entry.
		/// </summary>
		public const string AutomaticLocationModeMinAccuracy = "AUTOMATICLOCATIONMODEMINACCURACY";
		public const string AutomaticLocationMode = "AUTOMATICLOCATIONMODE";
		public const string VersionType = "VERSIONTYPE";
		public const string AvailableClientVersion = "AVAILABLE_CLIENT_VERSION";
		public const string ClientInstaller = "CLIENT_INSTALLER";
		public const string MaxUploadResolution = "MAX_UPLOAD_RESOLUTION";
		public const string EnableCountryGeofenceCheck = "ENABLE_COUNTRY_GEOFENCE_CHECK";
		public const string CountryListForGeofenceCheck = "COUNTRY_LIST_FOR_GEOFENCE_CHECK";
		public const string PolygonsForGeofenceCheck = "POLYGONS_FOR_GEOFENCE_CHECK";
		public const string EmailForGeofenceWarning = "EMAIL_FOR_GEOFENCE_WARNING";
		public const string SMTPConfig = "SMTP_CONFIG";

		/// <summary>
		/// DeliveryNumberScheme maps to DNOTENUMBERSCHEME, not to a string built from its member
		/// name.
		/// </summary>
		public const string ServerSendsDamageReport = "SERVER_SENDS_DAMAGE_REPORT";
		public const string ServiceTicketScheme = "SERVICETICKETSCHEME";
		public const string DeliveryNumberScheme = "DNOTENUMBERSCHEME";
		public const string OrderNumberScheme = "ORDERNUMBERSCHEME";

		/// <summary>
		/// ERPMask and ERPMaskHelp keep mixed case in their values, as do DaysToDelivery and
		/// DaysToPicking below, unlike the upper-case entries around them.
		/// </summary>
		public const string DeleteHistoryAfter = "DELETE_HISTORY_AFTER";
		public const string FinalDeleteOfEntitiesAfter = "FINAL_DELETE_OF_ENTITIES_AFTER";
		public const string ERPMask = "ERPMask";
		public const string ERPMaskHelp = "ERPMaskHelp";
		public const string InitialLocationHasRadius = "INITIALLOCATIONHASRADIUS";
		public const string InitialLocationRadius = "INITIALLOCATIONRADIUS";
		public const string Clip2OPH = "CLIP2OPH";
		public const string ShowTrackerTimestampAttributes = "SHOWTRACKERTIMESTAMPATTRIBUTES";
		public const string QrTemplates = "QRTEMPLATES";
		public const string BuiltInQrTemplates = "BUILTIN_QRTEMPLATES";
		public const string CustomerReportLogo = "CUSTOMERREPORTLOGO";
		public const string VirtualFolderForDamageReport = "VIRTUALFOLDERFORDAMAGEREPORT";
		public const string PredefinedVirtualFolders = "PREDEFINEDVIRTUALFOLDERS";
		public const string DailyRateStartTime = "DAILYRATESTARTTIME";
		public const string LowPowerLevel = "LOWPOWERLEVEL";
		public const string DaysToDelivery = "DaysToDelivery";
		public const string DaysToPicking = "DaysToPicking";

		public const string DefaultLocationID = "DEFAULTLOCATIONID";

		/// <summary>
		/// IDispoHelper exposes ImmediatePickup, PickupAfter and DefaultPickupLocationID as
		/// properties with the same names as these entries.
		/// </summary>
		public const string ImmediatePickup = "IMMEDIATEPICKUP";
		public const string PickupAfter = "PICKUPAFTER";
		public const string DefaultPickupLocationID = "DEFAULTPICKUPLOCATIONID";
		public const string ShowOnlyMyLocations = "SHOWONLYMYLOCATIONS";

		public const string AllowExpertMode = "ALLOW_EXPERTMODE";

		public const string DeleteAssetPositionsAfterDays = "DELETEASSETPOSITIONSAFTERDAYS";

		/// <summary>
		/// Two employee planning limits: a minimum length and a maximum number of days in the past.
		/// </summary>
		public const string EmployeePlanningMinimumLength = "EMPLOYEEPLANNING_MINIMUMLENGTH";
		public const string EmployeePlanningMaximumDaysInPast = "EMPLOYEEPLANNING_MAXIMUMDAYSINPAST";
		public const string ServerUpdateStage = "SERVERUPDATESTAGE";
		public const string InfoConfig = "INFO_CONFIG";
		public const string DisableTransfer = "DISABLETRANSFER";
		public const string ShowMenuText = "SHOWMENUTEXT";
		public const string ShowServer = "SHOWSERVER";
		public const string FontSize = "FONTSIZE";
		public const string TrackerTimeFrameSize = "TRACKERTIMEFRAMESIZE";
		public const string TrackerTimeFrameStart = "TRACKERTIMEFRAMESTART";
		public const string TrackerTimeFrameEnd = "TRACKERTIMEFRAMEEND";
		public const string TableControlSortAll = "TABLECONTROLSORTALL";
		/// <summary>
		/// Yellow and red pairs follow: days since a QR scan and hours without GNSS, each with two
		/// levels.
		/// </summary>
		public const string OrderAssetsByName = "ORDERASSETSBYNAME";
		public const string DaysQRScanYellow = "DAYSQRSCANYELLOW";
		public const string DaysQRScanRed = "DAYSQRSCANRED";
		public const string HoursNoGNSSYellow = "HOURSNOGNSSYELLOW";
		public const string HoursNoGNSSRed = "HOURSNOGNSSRED";
		public const string QRArrangement = "QRARRANGEMENT";
		public const string EditNewAsset = "EDITNEWASSET";
		public const string EditNewAssetType = "EDITNEWASSETTYPE";
		public const string HideCompletedDNotes = "HIDECOMPLETEDDNOTES";
		/// <summary>
		/// Six HIDECATTREE entries, ending in icon, state, ERP, name, type and serial.
		/// </summary>
		public const string HideCatTreeIcon = "HIDECATTREEICON";
		public const string HideCatTreeState = "HIDECATTREESTATE";
		public const string HideCatTreeERP = "HIDECATTREEERP";
		public const string HideCatTreeName = "HIDECATTREENAME";
		public const string HideCatTreeType = "HIDECATTREETYPE";
		public const string HideCatTreeSerial = "HIDECATTREESERIAL";
		public const string SelectedQrTemplateName = "SELECTEDQRTEMPLATENAME";
		/// <summary>
		/// Four evaluation settings share the EVALUATIONSETTINGS_ prefix: costs, operation time,
		/// costs per asset and operation check.
		/// </summary>
		public const string EvaluationSettings_Costs = "EVALUATIONSETTINGS_COSTS";
		public const string EvaluationSettings_OperationTime = "EVALUATIONSETTINGS_OPERATIONTIME";
		public const string EvaluationSettings_CostsPerAsset = "EVALUATIONSETTINGS_COSTSPERASSET";
		public const string EvaluationSettings_OperationCheck = "EVALUATIONSETTINGS_OPERATIONCHECK";
		public const string DocumentThumbnailSize = "DOCUMENTTHUMBNAILSIZE";
		public const string EditPicture_PenColor = "EDITPICTURE_PENCOLOR";
		public const string EditPicture_PenWidth = "EDITPICTURE_PENWIDTH";
		/// <summary>
		/// The member name is plural but the value EVALUATION_COLUMNWIDTH is singular; the value,
		/// not the member name, is the text used.
		/// </summary>
		public const string Evaluation_ColumnWidths = "EVALUATION_COLUMNWIDTH";
		public const string ShowSubMenuIcons = "SHOWSUBMENUICONS";
		public const string SyncDispo = "SYNCDISPO";
		public const string ClearLocationOnNew = "CLEARLOCATIONONNEW";
		public const string OpenMax2Menus = "OPENMAX2MENUS";
		/// <summary>
		/// DispoConfig here is a constant name that matches the Config.DispoConfig class, which
		/// also has its own SnapTo property.
		/// </summary>
		public const string DispoSnapToType = "DISPO_SNAPTOTYPE";
		public const string DispoConfig = "DISPO_CONFIG";
	}
}
