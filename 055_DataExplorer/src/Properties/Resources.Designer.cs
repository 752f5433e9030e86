namespace DataExplorer.Properties {
/// <summary>
///   Højtstående klasse til strengressourceopslag og lign., der er stærkt indtastet.
/// </summary>
// Denne klasse blev automatisk genereret af klassen StronglyTypedResourceBuilder,
// der blev genereret via et værktøj som f.eks. ResGen eller Visual Studio.
// Hvis du vil tilføje eller fjerne medlemmer, skal du redigere .ResX-filen og derefter
// køre ResGen med /str-indstillingen eller genopbygge dit VS-projekt.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returnerer den cachelagrede ResourceManager-forekomst, der bruges af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataExplorer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter CurrentUICulture-egenskaben for den aktuelle tråd for alle
        ///   ressourceopslag ved hjælp af denne stærkt indtastede ressourceklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Command_About {
            get {
                return ResourceManager.GetString("Command_About", resourceCulture);
            }
        }
        
        public static string Command_Add {
            get {
                return ResourceManager.GetString("Command_Add", resourceCulture);
            }
        }
        
        public static string Command_Advanced {
            get {
                return ResourceManager.GetString("Command_Advanced", resourceCulture);
            }
        }
        
        public static string Command_ApplyDefaultMarkerBasedCorrection {
            get {
                return ResourceManager.GetString("Command_ApplyDefaultMarkerBasedCorrection", resourceCulture);
            }
        }
        
        public static string Command_ApplyDefaultPeriods {
            get {
                return ResourceManager.GetString("Command_ApplyDefaultPeriods", resourceCulture);
            }
        }
        
        public static string Command_ApplyDefaultTimeIntervalBasedCorrection {
            get {
                return ResourceManager.GetString("Command_ApplyDefaultTimeIntervalBasedCorrection", resourceCulture);
            }
        }
        
        public static string Command_Browse {
            get {
                return ResourceManager.GetString("Command_Browse", resourceCulture);
            }
        }
        
        public static string Command_Cancel {
            get {
                return ResourceManager.GetString("Command_Cancel", resourceCulture);
            }
        }
        
        public static string Command_Chart {
            get {
                return ResourceManager.GetString("Command_Chart", resourceCulture);
            }
        }
        
        public static string Command_ChartsView {
            get {
                return ResourceManager.GetString("Command_ChartsView", resourceCulture);
            }
        }
        
        public static string Command_CheckForUpdates {
            get {
                return ResourceManager.GetString("Command_CheckForUpdates", resourceCulture);
            }
        }
        
        public static string Command_Close {
            get {
                return ResourceManager.GetString("Command_Close", resourceCulture);
            }
        }
        
        public static string Command_CopyTo {
            get {
                return ResourceManager.GetString("Command_CopyTo", resourceCulture);
            }
        }
        
        public static string Command_DayNightLevel {
            get {
                return ResourceManager.GetString("Command_DayNightLevel", resourceCulture);
            }
        }
        
        public static string Command_Delete {
            get {
                return ResourceManager.GetString("Command_Delete", resourceCulture);
            }
        }
        
        public static string Command_DeleteAll {
            get {
                return ResourceManager.GetString("Command_DeleteAll", resourceCulture);
            }
        }
        
        public static string Command_DeleteExistingMarkersBeforeAdding {
            get {
                return ResourceManager.GetString("Command_DeleteExistingMarkersBeforeAdding", resourceCulture);
            }
        }
        
        public static string Command_DeselectAllDt {
            get {
                return ResourceManager.GetString("Command_DeselectAllDt", resourceCulture);
            }
        }
        
        public static string Command_Down {
            get {
                return ResourceManager.GetString("Command_Down", resourceCulture);
            }
        }
        
        public static string Command_Download {
            get {
                return ResourceManager.GetString("Command_Download", resourceCulture);
            }
        }
        
        public static string Command_DownloadDemoData {
            get {
                return ResourceManager.GetString("Command_DownloadDemoData", resourceCulture);
            }
        }
        
        public static string Command_Edit {
            get {
                return ResourceManager.GetString("Command_Edit", resourceCulture);
            }
        }
        
        public static string Command_EditLn {
            get {
                return ResourceManager.GetString("Command_EditLn", resourceCulture);
            }
        }
        
        public static string Command_Exit {
            get {
                return ResourceManager.GetString("Command_Exit", resourceCulture);
            }
        }
        
        public static string Command_File {
            get {
                return ResourceManager.GetString("Command_File", resourceCulture);
            }
        }
        
        public static string Command_General {
            get {
                return ResourceManager.GetString("Command_General", resourceCulture);
            }
        }
        
        public static string Command_Help {
            get {
                return ResourceManager.GetString("Command_Help", resourceCulture);
            }
        }
        
        public static string Command_Import {
            get {
                return ResourceManager.GetString("Command_Import", resourceCulture);
            }
        }
        
        public static string Command_ImportFile {
            get {
                return ResourceManager.GetString("Command_ImportFile", resourceCulture);
            }
        }
        
        public static string Command_ImportFolder {
            get {
                return ResourceManager.GetString("Command_ImportFolder", resourceCulture);
            }
        }
        
        public static string Command_ImpulsiveSound {
            get {
                return ResourceManager.GetString("Command_ImpulsiveSound", resourceCulture);
            }
        }
        
        public static string Command_Level {
            get {
                return ResourceManager.GetString("Command_Level", resourceCulture);
            }
        }
        
        public static string Command_LevelSelector {
            get {
                return ResourceManager.GetString("Command_LevelSelector", resourceCulture);
            }
        }
        
        public static string Command_LevelStatistics {
            get {
                return ResourceManager.GetString("Command_LevelStatistics", resourceCulture);
            }
        }
        
        public static string Command_Ln {
            get {
                return ResourceManager.GetString("Command_Ln", resourceCulture);
            }
        }
        
        public static string Command_LnValue {
            get {
                return ResourceManager.GetString("Command_LnValue", resourceCulture);
            }
        }
        
        public static string Command_Lock {
            get {
                return ResourceManager.GetString("Command_Lock", resourceCulture);
            }
        }
        
        public static string Command_LockAllOfType {
            get {
                return ResourceManager.GetString("Command_LockAllOfType", resourceCulture);
            }
        }
        
        public static string Command_Markers {
            get {
                return ResourceManager.GetString("Command_Markers", resourceCulture);
            }
        }
        
        public static string Command_MarkerTypes {
            get {
                return ResourceManager.GetString("Command_MarkerTypes", resourceCulture);
            }
        }
        
        public static string Command_Math {
            get {
                return ResourceManager.GetString("Command_Math", resourceCulture);
            }
        }
        
        public static string Command_New {
            get {
                return ResourceManager.GetString("Command_New", resourceCulture);
            }
        }
        
        public static string Command_NL {
            get {
                return ResourceManager.GetString("Command_NL", resourceCulture);
            }
        }
        
        public static string Command_NoiseLocator {
            get {
                return ResourceManager.GetString("Command_NoiseLocator", resourceCulture);
            }
        }
        
        public static string Command_Notes {
            get {
                return ResourceManager.GetString("Command_Notes", resourceCulture);
            }
        }
        
        public static string Command_Open {
            get {
                return ResourceManager.GetString("Command_Open", resourceCulture);
            }
        }
        
        public static string Command_Preferences {
            get {
                return ResourceManager.GetString("Command_Preferences", resourceCulture);
            }
        }
        
        public static string Command_PureTone {
            get {
                return ResourceManager.GetString("Command_PureTone", resourceCulture);
            }
        }
        
        public static string Command_RatingLevel {
            get {
                return ResourceManager.GetString("Command_RatingLevel", resourceCulture);
            }
        }
        
        public static string Command_Rename {
            get {
                return ResourceManager.GetString("Command_Rename", resourceCulture);
            }
        }
        
        public static string Command_Result {
            get {
                return ResourceManager.GetString("Command_Result", resourceCulture);
            }
        }
        
        public static string Command_ResultsView {
            get {
                return ResourceManager.GetString("Command_ResultsView", resourceCulture);
            }
        }
        
        public static string Command_Rta {
            get {
                return ResourceManager.GetString("Command_Rta", resourceCulture);
            }
        }
        
        public static string Command_Rta2 {
            get {
                return ResourceManager.GetString("Command_Rta2", resourceCulture);
            }
        }
        
        public static string Command_SelectAllDt {
            get {
                return ResourceManager.GetString("Command_SelectAllDt", resourceCulture);
            }
        }
        
        public static string Command_SelectFolder {
            get {
                return ResourceManager.GetString("Command_SelectFolder", resourceCulture);
            }
        }
        
        public static string Command_SlMeter {
            get {
                return ResourceManager.GetString("Command_SlMeter", resourceCulture);
            }
        }
        
        public static string Command_SlMeter2 {
            get {
                return ResourceManager.GetString("Command_SlMeter2", resourceCulture);
            }
        }
        
        public static string Command_Time {
            get {
                return ResourceManager.GetString("Command_Time", resourceCulture);
            }
        }
        
        public static string Command_Tools {
            get {
                return ResourceManager.GetString("Command_Tools", resourceCulture);
            }
        }
        
        public static string Command_Up {
            get {
                return ResourceManager.GetString("Command_Up", resourceCulture);
            }
        }
        
        public static string Command_View {
            get {
                return ResourceManager.GetString("Command_View", resourceCulture);
            }
        }
        
        public static string Command_ViewHelp {
            get {
                return ResourceManager.GetString("Command_ViewHelp", resourceCulture);
            }
        }
        
        public static string Command_Weather {
            get {
                return ResourceManager.GetString("Command_Weather", resourceCulture);
            }
        }
        
        public static string DayPointResultDateTimeFormat {
            get {
                return ResourceManager.GetString("DayPointResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string DaySlashResultDateTimeFormat {
            get {
                return ResourceManager.GetString("DaySlashResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Error_ApplicationWillClose {
            get {
                return ResourceManager.GetString("Error_ApplicationWillClose", resourceCulture);
            }
        }
        
        public static string Error_CheckForDataExplorerUpdate {
            get {
                return ResourceManager.GetString("Error_CheckForDataExplorerUpdate", resourceCulture);
            }
        }
        
        public static string Error_ConflictWithExistingMarkerType {
            get {
                return ResourceManager.GetString("Error_ConflictWithExistingMarkerType", resourceCulture);
            }
        }
        
        public static string Error_CouldNotCreateShellObject {
            get {
                return ResourceManager.GetString("Error_CouldNotCreateShellObject", resourceCulture);
            }
        }
        
        public static string Error_CouldNotFindFile {
            get {
                return ResourceManager.GetString("Error_CouldNotFindFile", resourceCulture);
            }
        }
        
        public static string Error_CriticalErrorOccurred {
            get {
                return ResourceManager.GetString("Error_CriticalErrorOccurred", resourceCulture);
            }
        }
        
        public static string Error_DataImportNotSupported {
            get {
                return ResourceManager.GetString("Error_DataImportNotSupported", resourceCulture);
            }
        }
        
        public static string Error_DatesOverlapping {
            get {
                return ResourceManager.GetString("Error_DatesOverlapping", resourceCulture);
            }
        }
        
        public static string Error_FileAlreadyExistsOverride {
            get {
                return ResourceManager.GetString("Error_FileAlreadyExistsOverride", resourceCulture);
            }
        }
        
        public static string Error_FileContainsNoLogData {
            get {
                return ResourceManager.GetString("Error_FileContainsNoLogData", resourceCulture);
            }
        }
        
        public static string Error_FileIsNotASoundLevelMeter {
            get {
                return ResourceManager.GetString("Error_FileIsNotASoundLevelMeter", resourceCulture);
            }
        }
        
        public static string Error_FileNameDoesNotExist {
            get {
                return ResourceManager.GetString("Error_FileNameDoesNotExist", resourceCulture);
            }
        }
        
        public static string Error_FolderAlreadyExists {
            get {
                return ResourceManager.GetString("Error_FolderAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_Import {
            get {
                return ResourceManager.GetString("Error_Import", resourceCulture);
            }
        }
        
        public static string Error_LevelsNotMatching {
            get {
                return ResourceManager.GetString("Error_LevelsNotMatching", resourceCulture);
            }
        }
        
        public static string Error_Licensing {
            get {
                return ResourceManager.GetString("Error_Licensing", resourceCulture);
            }
        }
        
        public static string Error_LogIntervalsNotMatching {
            get {
                return ResourceManager.GetString("Error_LogIntervalsNotMatching", resourceCulture);
            }
        }
        
        public static string Error_MacFormatCorrupted {
            get {
                return ResourceManager.GetString("Error_MacFormatCorrupted", resourceCulture);
            }
        }
        
        public static string Error_MinimumMeasurementDuration {
            get {
                return ResourceManager.GetString("Error_MinimumMeasurementDuration", resourceCulture);
            }
        }
        
        public static string Error_NewFolderAlreadyExists {
            get {
                return ResourceManager.GetString("Error_NewFolderAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_NewProjectAlreadyExists {
            get {
                return ResourceManager.GetString("Error_NewProjectAlreadyExists", resourceCulture);
            }
        }
        
        public static string Error_NoDataExplorerOption {
            get {
                return ResourceManager.GetString("Error_NoDataExplorerOption", resourceCulture);
            }
        }
        
        public static string Error_NoDataExplorerOptionInstalled {
            get {
                return ResourceManager.GetString("Error_NoDataExplorerOptionInstalled", resourceCulture);
            }
        }
        
        public static string Error_NoProjectWasExported {
            get {
                return ResourceManager.GetString("Error_NoProjectWasExported", resourceCulture);
            }
        }
        
        public static string Error_NotAZipFile {
            get {
                return ResourceManager.GetString("Error_NotAZipFile", resourceCulture);
            }
        }
        
        public static string Error_NoValidFiles {
            get {
                return ResourceManager.GetString("Error_NoValidFiles", resourceCulture);
            }
        }
        
        public static string Error_NoValidLicenseFound {
            get {
                return ResourceManager.GetString("Error_NoValidLicenseFound", resourceCulture);
            }
        }
        
        public static string Error_Occurred {
            get {
                return ResourceManager.GetString("Error_Occurred", resourceCulture);
            }
        }
        
        public static string Error_Overwrite {
            get {
                return ResourceManager.GetString("Error_Overwrite", resourceCulture);
            }
        }
        
        public static string Error_PreventOverwritingOfImportFiles {
            get {
                return ResourceManager.GetString("Error_PreventOverwritingOfImportFiles", resourceCulture);
            }
        }
        
        public static string Error_ResolutionsNotMatching {
            get {
                return ResourceManager.GetString("Error_ResolutionsNotMatching", resourceCulture);
            }
        }
        
        public static string Error_SelectedFileDoesNotContainWeatherData {
            get {
                return ResourceManager.GetString("Error_SelectedFileDoesNotContainWeatherData", resourceCulture);
            }
        }
        
        public static string Error_SelectedFileIsNotAvailable {
            get {
                return ResourceManager.GetString("Error_SelectedFileIsNotAvailable", resourceCulture);
            }
        }
        
        public static string Error_SelectedFolderIsNotAvailable {
            get {
                return ResourceManager.GetString("Error_SelectedFolderIsNotAvailable", resourceCulture);
            }
        }
        
        public static string Error_SerialNumbersNotMatching {
            get {
                return ResourceManager.GetString("Error_SerialNumbersNotMatching", resourceCulture);
            }
        }
        
        public static string Error_TrialPeriodExpired {
            get {
                return ResourceManager.GetString("Error_TrialPeriodExpired", resourceCulture);
            }
        }
        
        public static string Error_TrialPeriodExpiredFor {
            get {
                return ResourceManager.GetString("Error_TrialPeriodExpiredFor", resourceCulture);
            }
        }
        
        public static string Error_UnableToConnectMyTordeZo {
            get {
                return ResourceManager.GetString("Error_UnableToConnectMyTordeZo", resourceCulture);
            }
        }
        
        public static string Error_UnableToFindLogFile {
            get {
                return ResourceManager.GetString("Error_UnableToFindLogFile", resourceCulture);
            }
        }
        
        public static string Error_UnableToImportMarkers {
            get {
                return ResourceManager.GetString("Error_UnableToImportMarkers", resourceCulture);
            }
        }
        
        public static string Error_UnableToReadImage {
            get {
                return ResourceManager.GetString("Error_UnableToReadImage", resourceCulture);
            }
        }
        
        public static string Error_UnableToValidateDataExplorerOption {
            get {
                return ResourceManager.GetString("Error_UnableToValidateDataExplorerOption", resourceCulture);
            }
        }
        
        public static string Error_UnsupportedLicensing {
            get {
                return ResourceManager.GetString("Error_UnsupportedLicensing", resourceCulture);
            }
        }
        
        public static string Error_ZipFileDoesNotContainSlmTest {
            get {
                return ResourceManager.GetString("Error_ZipFileDoesNotContainSlmTest", resourceCulture);
            }
        }
        
        public static string Filter_AllFiles {
            get {
                return ResourceManager.GetString("Filter_AllFiles", resourceCulture);
            }
        }
        
        public static string Filter_AllImageTypes {
            get {
                return ResourceManager.GetString("Filter_AllImageTypes", resourceCulture);
            }
        }
        
        public static string IsoResultDateTimeFormat {
            get {
                return ResourceManager.GetString("IsoResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Label_AuditIntervals {
            get {
                return ResourceManager.GetString("Label_AuditIntervals", resourceCulture);
            }
        }
        
        public static string Label_Auto {
            get {
                return ResourceManager.GetString("Label_Auto", resourceCulture);
            }
        }
        
        public static string Label_BasedOn {
            get {
                return ResourceManager.GetString("Label_BasedOn", resourceCulture);
            }
        }
        
        public static string Label_Body {
            get {
                return ResourceManager.GetString("Label_Body", resourceCulture);
            }
        }
        
        public static string Label_Broadband {
            get {
                return ResourceManager.GetString("Label_Broadband", resourceCulture);
            }
        }
        
        public static string Label_By {
            get {
                return ResourceManager.GetString("Label_By", resourceCulture);
            }
        }
        
        public static string Label_Calculation {
            get {
                return ResourceManager.GetString("Label_Calculation", resourceCulture);
            }
        }
        
        public static string Label_Conclusion {
            get {
                return ResourceManager.GetString("Label_Conclusion", resourceCulture);
            }
        }
        
        public static string Label_Configuration {
            get {
                return ResourceManager.GetString("Label_Configuration", resourceCulture);
            }
        }
        
        public static string Label_Cumulative {
            get {
                return ResourceManager.GetString("Label_Cumulative", resourceCulture);
            }
        }
        
        public static string Label_DayOfWeek {
            get {
                return ResourceManager.GetString("Label_DayOfWeek", resourceCulture);
            }
        }
        
        public static string Label_DeviceInfo {
            get {
                return ResourceManager.GetString("Label_DeviceInfo", resourceCulture);
            }
        }
        
        public static string Label_DifferencedB {
            get {
                return ResourceManager.GetString("Label_DifferencedB", resourceCulture);
            }
        }
        
        public static string Label_Duration {
            get {
                return ResourceManager.GetString("Label_Duration", resourceCulture);
            }
        }
        
        public static string Label_End {
            get {
                return ResourceManager.GetString("Label_End", resourceCulture);
            }
        }
        
        public static string Label_FileName {
            get {
                return ResourceManager.GetString("Label_FileName", resourceCulture);
            }
        }
        
        public static string Label_FirstBand {
            get {
                return ResourceManager.GetString("Label_FirstBand", resourceCulture);
            }
        }
        
        public static string Label_ForS {
            get {
                return ResourceManager.GetString("Label_ForS", resourceCulture);
            }
        }
        
        public static string Label_FrequencyEnd {
            get {
                return ResourceManager.GetString("Label_FrequencyEnd", resourceCulture);
            }
        }
        
        public static string Label_FrequencyEndShorted {
            get {
                return ResourceManager.GetString("Label_FrequencyEndShorted", resourceCulture);
            }
        }
        
        public static string Label_FrequencyStart {
            get {
                return ResourceManager.GetString("Label_FrequencyStart", resourceCulture);
            }
        }
        
        public static string Label_From {
            get {
                return ResourceManager.GetString("Label_From", resourceCulture);
            }
        }
        
        public static string Label_FromAzimuth {
            get {
                return ResourceManager.GetString("Label_FromAzimuth", resourceCulture);
            }
        }
        
        public static string Label_FromDay {
            get {
                return ResourceManager.GetString("Label_FromDay", resourceCulture);
            }
        }
        
        public static string Label_FromElevation {
            get {
                return ResourceManager.GetString("Label_FromElevation", resourceCulture);
            }
        }
        
        public static string Label_FromTime {
            get {
                return ResourceManager.GetString("Label_FromTime", resourceCulture);
            }
        }
        
        public static string Label_GreaterThan_dB {
            get {
                return ResourceManager.GetString("Label_GreaterThan_dB", resourceCulture);
            }
        }
        
        public static string Label_Image {
            get {
                return ResourceManager.GetString("Label_Image", resourceCulture);
            }
        }
        
        public static string Label_ImpulsePenalty {
            get {
                return ResourceManager.GetString("Label_ImpulsePenalty", resourceCulture);
            }
        }
        
        public static string Label_IncludeAudio {
            get {
                return ResourceManager.GetString("Label_IncludeAudio", resourceCulture);
            }
        }
        
        public static string Label_Introduction {
            get {
                return ResourceManager.GetString("Label_Introduction", resourceCulture);
            }
        }
        
        public static string Label_K1 {
            get {
                return ResourceManager.GetString("Label_K1", resourceCulture);
            }
        }
        
        public static string Label_K1Colon {
            get {
                return ResourceManager.GetString("Label_K1Colon", resourceCulture);
            }
        }
        
        public static string Label_K2 {
            get {
                return ResourceManager.GetString("Label_K2", resourceCulture);
            }
        }
        
        public static string Label_K2Colon {
            get {
                return ResourceManager.GetString("Label_K2Colon", resourceCulture);
            }
        }
        
        public static string Label_K3 {
            get {
                return ResourceManager.GetString("Label_K3", resourceCulture);
            }
        }
        
        public static string Label_K3Colon {
            get {
                return ResourceManager.GetString("Label_K3Colon", resourceCulture);
            }
        }
        
        public static string Label_KsetDate {
            get {
                return ResourceManager.GetString("Label_KsetDate", resourceCulture);
            }
        }
        
        public static string Label_LastBand {
            get {
                return ResourceManager.GetString("Label_LastBand", resourceCulture);
            }
        }
        
        public static string Label_LessThan_dB {
            get {
                return ResourceManager.GetString("Label_LessThan_dB", resourceCulture);
            }
        }
        
        public static string Label_Level {
            get {
                return ResourceManager.GetString("Label_Level", resourceCulture);
            }
        }
        
        public static string Label_LineDistance {
            get {
                return ResourceManager.GetString("Label_LineDistance", resourceCulture);
            }
        }
        
        public static string Label_LogInterval {
            get {
                return ResourceManager.GetString("Label_LogInterval", resourceCulture);
            }
        }
        
        public static string Label_Logo {
            get {
                return ResourceManager.GetString("Label_Logo", resourceCulture);
            }
        }
        
        public static string Label_MarkersFeature {
            get {
                return ResourceManager.GetString("Label_MarkersFeature", resourceCulture);
            }
        }
        
        public static string LabeL_MarkerType {
            get {
                return ResourceManager.GetString("LabeL_MarkerType", resourceCulture);
            }
        }
        
        public static string Label_Max {
            get {
                return ResourceManager.GetString("Label_Max", resourceCulture);
            }
        }
        
        public static string Label_MaxDpi {
            get {
                return ResourceManager.GetString("Label_MaxDpi", resourceCulture);
            }
        }
        
        public static string Label_MaxX {
            get {
                return ResourceManager.GetString("Label_MaxX", resourceCulture);
            }
        }
        
        public static string Label_MaxY {
            get {
                return ResourceManager.GetString("Label_MaxY", resourceCulture);
            }
        }
        
        public static string Label_MicSensitivity {
            get {
                return ResourceManager.GetString("Label_MicSensitivity", resourceCulture);
            }
        }
        
        public static string Label_MicType {
            get {
                return ResourceManager.GetString("Label_MicType", resourceCulture);
            }
        }
        
        public static string Label_Min {
            get {
                return ResourceManager.GetString("Label_Min", resourceCulture);
            }
        }
        
        public static string Label_MinDurationS {
            get {
                return ResourceManager.GetString("Label_MinDurationS", resourceCulture);
            }
        }
        
        public static string Label_MinX {
            get {
                return ResourceManager.GetString("Label_MinX", resourceCulture);
            }
        }
        
        public static string Label_Name {
            get {
                return ResourceManager.GetString("Label_Name", resourceCulture);
            }
        }
        
        public static string Label_PenaltydB {
            get {
                return ResourceManager.GetString("Label_PenaltydB", resourceCulture);
            }
        }
        
        public static string Label_PostTriggerS {
            get {
                return ResourceManager.GetString("Label_PostTriggerS", resourceCulture);
            }
        }
        
        public static string Label_PostWeighting {
            get {
                return ResourceManager.GetString("Label_PostWeighting", resourceCulture);
            }
        }
        
        public static string Label_PreTriggerS {
            get {
                return ResourceManager.GetString("Label_PreTriggerS", resourceCulture);
            }
        }
        
        public static string Label_Probability {
            get {
                return ResourceManager.GetString("Label_Probability", resourceCulture);
            }
        }
        
        public static string Label_Profile {
            get {
                return ResourceManager.GetString("Label_Profile", resourceCulture);
            }
        }
        
        public static string Label_ProjectName {
            get {
                return ResourceManager.GetString("Label_ProjectName", resourceCulture);
            }
        }
        
        public static string Label_Range {
            get {
                return ResourceManager.GetString("Label_Range", resourceCulture);
            }
        }
        
        public static string Label_RecordedRta {
            get {
                return ResourceManager.GetString("Label_RecordedRta", resourceCulture);
            }
        }
        
        public static string Label_RecordedRtaUnit {
            get {
                return ResourceManager.GetString("Label_RecordedRtaUnit", resourceCulture);
            }
        }
        
        public static string Label_Resolution {
            get {
                return ResourceManager.GetString("Label_Resolution", resourceCulture);
            }
        }
        
        public static string Label_Samples {
            get {
                return ResourceManager.GetString("Label_Samples", resourceCulture);
            }
        }
        
        public static string Label_Start {
            get {
                return ResourceManager.GetString("Label_Start", resourceCulture);
            }
        }
        
        public static string Label_StartdB {
            get {
                return ResourceManager.GetString("Label_StartdB", resourceCulture);
            }
        }
        
        public static string Label_StopdB {
            get {
                return ResourceManager.GetString("Label_StopdB", resourceCulture);
            }
        }
        
        public static string Label_TimeInterval {
            get {
                return ResourceManager.GetString("Label_TimeInterval", resourceCulture);
            }
        }
        
        public static string Label_TimerMode {
            get {
                return ResourceManager.GetString("Label_TimerMode", resourceCulture);
            }
        }
        
        public static string Label_TimerSet {
            get {
                return ResourceManager.GetString("Label_TimerSet", resourceCulture);
            }
        }
        
        public static string Label_Title {
            get {
                return ResourceManager.GetString("Label_Title", resourceCulture);
            }
        }
        
        public static string Label_To {
            get {
                return ResourceManager.GetString("Label_To", resourceCulture);
            }
        }
        
        public static string Label_ToAzimuth {
            get {
                return ResourceManager.GetString("Label_ToAzimuth", resourceCulture);
            }
        }
        
        public static string Label_ToDay {
            get {
                return ResourceManager.GetString("Label_ToDay", resourceCulture);
            }
        }
        
        public static string Label_TodB {
            get {
                return ResourceManager.GetString("Label_TodB", resourceCulture);
            }
        }
        
        public static string Label_ToElevation {
            get {
                return ResourceManager.GetString("Label_ToElevation", resourceCulture);
            }
        }
        
        public static string Label_ToneSeekCritetion {
            get {
                return ResourceManager.GetString("Label_ToneSeekCritetion", resourceCulture);
            }
        }
        
        public static string Label_ToTime {
            get {
                return ResourceManager.GetString("Label_ToTime", resourceCulture);
            }
        }
        
        public static string Label_Type {
            get {
                return ResourceManager.GetString("Label_Type", resourceCulture);
            }
        }
        
        public static string Label_UnabridgedEnd {
            get {
                return ResourceManager.GetString("Label_UnabridgedEnd", resourceCulture);
            }
        }
        
        public static string Label_Value {
            get {
                return ResourceManager.GetString("Label_Value", resourceCulture);
            }
        }
        
        public static string Label_WeatherData {
            get {
                return ResourceManager.GetString("Label_WeatherData", resourceCulture);
            }
        }
        
        public static string MonthSlashResultDateTimeFormat {
            get {
                return ResourceManager.GetString("MonthSlashResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Shortcut_AltUpArrow {
            get {
                return ResourceManager.GetString("Shortcut_AltUpArrow", resourceCulture);
            }
        }
        
        public static string Shortcut_CtrlL {
            get {
                return ResourceManager.GetString("Shortcut_CtrlL", resourceCulture);
            }
        }
        
        public static string Shortcut_DoubleClick {
            get {
                return ResourceManager.GetString("Shortcut_DoubleClick", resourceCulture);
            }
        }
        
        public static string Shortcut_LeftArrow {
            get {
                return ResourceManager.GetString("Shortcut_LeftArrow", resourceCulture);
            }
        }
        
        public static string Shortcut_RightArrow {
            get {
                return ResourceManager.GetString("Shortcut_RightArrow", resourceCulture);
            }
        }
        
        public static string Shortcut_WheelIn {
            get {
                return ResourceManager.GetString("Shortcut_WheelIn", resourceCulture);
            }
        }
        
        public static string Shortcut_WheelOut {
            get {
                return ResourceManager.GetString("Shortcut_WheelOut", resourceCulture);
            }
        }
        
        public static string ShortIsoResultDateTimeFormat {
            get {
                return ResourceManager.GetString("ShortIsoResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Text_About {
            get {
                return ResourceManager.GetString("Text_About", resourceCulture);
            }
        }
        
        public static string Text_AddMarker {
            get {
                return ResourceManager.GetString("Text_AddMarker", resourceCulture);
            }
        }
        
        public static string Text_AddMarkers {
            get {
                return ResourceManager.GetString("Text_AddMarkers", resourceCulture);
            }
        }
        
        public static string Text_AddOneOctaveAtImport {
            get {
                return ResourceManager.GetString("Text_AddOneOctaveAtImport", resourceCulture);
            }
        }
        
        public static string Text_AddTaktMaxLevelsAtImportBasedOnLAFmax {
            get {
                return ResourceManager.GetString("Text_AddTaktMaxLevelsAtImportBasedOnLAFmax", resourceCulture);
            }
        }
        
        public static string Text_Agc {
            get {
                return ResourceManager.GetString("Text_Agc", resourceCulture);
            }
        }
        
        public static string Text_AllRightReserved {
            get {
                return ResourceManager.GetString("Text_AllRightReserved", resourceCulture);
            }
        }
        
        public static string Text_ANewVersionIsAvailable {
            get {
                return ResourceManager.GetString("Text_ANewVersionIsAvailable", resourceCulture);
            }
        }
        
        public static string Text_ApplicationMustBeRestarted {
            get {
                return ResourceManager.GetString("Text_ApplicationMustBeRestarted", resourceCulture);
            }
        }
        
        public static string Text_ApplyDefault {
            get {
                return ResourceManager.GetString("Text_ApplyDefault", resourceCulture);
            }
        }
        
        public static string Text_ApplyRtaAxisDefault {
            get {
                return ResourceManager.GetString("Text_ApplyRtaAxisDefault", resourceCulture);
            }
        }
        
        public static string Text_ApplyYAxysDefault {
            get {
                return ResourceManager.GetString("Text_ApplyYAxysDefault", resourceCulture);
            }
        }
        
        public static string Text_AreYouSureToDeleteFolder {
            get {
                return ResourceManager.GetString("Text_AreYouSureToDeleteFolder", resourceCulture);
            }
        }
        
        public static string Text_AreYouSureToDeleteProject {
            get {
                return ResourceManager.GetString("Text_AreYouSureToDeleteProject", resourceCulture);
            }
        }
        
        public static string Text_AreYouSureWantToDeleteSelectedMarkers {
            get {
                return ResourceManager.GetString("Text_AreYouSureWantToDeleteSelectedMarkers", resourceCulture);
            }
        }
        
        public static string Text_AudibilityDeltaL {
            get {
                return ResourceManager.GetString("Text_AudibilityDeltaL", resourceCulture);
            }
        }
        
        public static string Text_AudibilityDeltaLta {
            get {
                return ResourceManager.GetString("Text_AudibilityDeltaLta", resourceCulture);
            }
        }
        
        public static string Text_Audio {
            get {
                return ResourceManager.GetString("Text_Audio", resourceCulture);
            }
        }
        
        public static string Text_AudioChart {
            get {
                return ResourceManager.GetString("Text_AudioChart", resourceCulture);
            }
        }
        
        public static string Text_AuditInterval {
            get {
                return ResourceManager.GetString("Text_AuditInterval", resourceCulture);
            }
        }
        
        public static string Text_AuditIntervalIsNone {
            get {
                return ResourceManager.GetString("Text_AuditIntervalIsNone", resourceCulture);
            }
        }
        
        public static string Text_AuditIntervalRta {
            get {
                return ResourceManager.GetString("Text_AuditIntervalRta", resourceCulture);
            }
        }
        
        public static string Text_AuditIntervals {
            get {
                return ResourceManager.GetString("Text_AuditIntervals", resourceCulture);
            }
        }
        
        public static string Text_Auto {
            get {
                return ResourceManager.GetString("Text_Auto", resourceCulture);
            }
        }
        
        public static string Text_AutomaticGainControl {
            get {
                return ResourceManager.GetString("Text_AutomaticGainControl", resourceCulture);
            }
        }
        
        public static string Text_AutomaticMarkerGenerator {
            get {
                return ResourceManager.GetString("Text_AutomaticMarkerGenerator", resourceCulture);
            }
        }
        
        public static string Text_AutomaticMarkerGeneratorDotDotDot {
            get {
                return ResourceManager.GetString("Text_AutomaticMarkerGeneratorDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_AutomaticUpgradeNotAvailableWhenReadOnly {
            get {
                return ResourceManager.GetString("Text_AutomaticUpgradeNotAvailableWhenReadOnly", resourceCulture);
            }
        }
        
        public static string Text_AWeighting {
            get {
                return ResourceManager.GetString("Text_AWeighting", resourceCulture);
            }
        }
        
        public static string Text_Browse {
            get {
                return ResourceManager.GetString("Text_Browse", resourceCulture);
            }
        }
        
        public static string Text_BrowseToWav {
            get {
                return ResourceManager.GetString("Text_BrowseToWav", resourceCulture);
            }
        }
        
        public static string Text_Calculate {
            get {
                return ResourceManager.GetString("Text_Calculate", resourceCulture);
            }
        }
        
        public static string Text_CalculatingEscToCancel {
            get {
                return ResourceManager.GetString("Text_CalculatingEscToCancel", resourceCulture);
            }
        }
        
        public static string Text_CalculatingXMarkersPressEscToCancel {
            get {
                return ResourceManager.GetString("Text_CalculatingXMarkersPressEscToCancel", resourceCulture);
            }
        }
        
        public static string Text_Cancel {
            get {
                return ResourceManager.GetString("Text_Cancel", resourceCulture);
            }
        }
        
        public static string Text_CancellingDotDotDot {
            get {
                return ResourceManager.GetString("Text_CancellingDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_CbEnd {
            get {
                return ResourceManager.GetString("Text_CbEnd", resourceCulture);
            }
        }
        
        public static string Text_CbStart {
            get {
                return ResourceManager.GetString("Text_CbStart", resourceCulture);
            }
        }
        
        public static string Text_Change {
            get {
                return ResourceManager.GetString("Text_Change", resourceCulture);
            }
        }
        
        public static string Text_ChangeLayout {
            get {
                return ResourceManager.GetString("Text_ChangeLayout", resourceCulture);
            }
        }
        
        public static string Text_ChangeWorkingFolder {
            get {
                return ResourceManager.GetString("Text_ChangeWorkingFolder", resourceCulture);
            }
        }
        
        public static string Text_ChangingTheUiLanguage {
            get {
                return ResourceManager.GetString("Text_ChangingTheUiLanguage", resourceCulture);
            }
        }
        
        public static string Text_Charts {
            get {
                return ResourceManager.GetString("Text_Charts", resourceCulture);
            }
        }
        
        public static string Text_ChartsRatio {
            get {
                return ResourceManager.GetString("Text_ChartsRatio", resourceCulture);
            }
        }
        
        public static string Text_CheckForUpdates {
            get {
                return ResourceManager.GetString("Text_CheckForUpdates", resourceCulture);
            }
        }
        
        public static string Text_CheckForUpdatesAtStartUp {
            get {
                return ResourceManager.GetString("Text_CheckForUpdatesAtStartUp", resourceCulture);
            }
        }
        
        public static string Text_CheckingForUpdatesDotDotDot {
            get {
                return ResourceManager.GetString("Text_CheckingForUpdatesDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_CheckingMyTordeZoForLicense {
            get {
                return ResourceManager.GetString("Text_CheckingMyTordeZoForLicense", resourceCulture);
            }
        }
        
        public static string Text_ClosePreview {
            get {
                return ResourceManager.GetString("Text_ClosePreview", resourceCulture);
            }
        }
        
        public static string Text_CollapseAll {
            get {
                return ResourceManager.GetString("Text_CollapseAll", resourceCulture);
            }
        }
        
        public static string Text_Color {
            get {
                return ResourceManager.GetString("Text_Color", resourceCulture);
            }
        }
        
        public static string Text_Configuration {
            get {
                return ResourceManager.GetString("Text_Configuration", resourceCulture);
            }
        }
        
        public static string Text_ConstantLineNumber {
            get {
                return ResourceManager.GetString("Text_ConstantLineNumber", resourceCulture);
            }
        }
        
        public static string Text_ConstantLines {
            get {
                return ResourceManager.GetString("Text_ConstantLines", resourceCulture);
            }
        }
        
        public static string Text_Continue {
            get {
                return ResourceManager.GetString("Text_Continue", resourceCulture);
            }
        }
        
        public static string Text_CopyAllRows {
            get {
                return ResourceManager.GetString("Text_CopyAllRows", resourceCulture);
            }
        }
        
        public static string Text_CopyBitmap {
            get {
                return ResourceManager.GetString("Text_CopyBitmap", resourceCulture);
            }
        }
        
        public static string Text_CopyCompletedSuccessfully {
            get {
                return ResourceManager.GetString("Text_CopyCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string Text_CopyData {
            get {
                return ResourceManager.GetString("Text_CopyData", resourceCulture);
            }
        }
        
        public static string Text_Copying {
            get {
                return ResourceManager.GetString("Text_Copying", resourceCulture);
            }
        }
        
        public static string Text_CopyingProject {
            get {
                return ResourceManager.GetString("Text_CopyingProject", resourceCulture);
            }
        }
        
        public static string Text_CopyrightWarning {
            get {
                return ResourceManager.GetString("Text_CopyrightWarning", resourceCulture);
            }
        }
        
        public static string Text_CopySelectedRows {
            get {
                return ResourceManager.GetString("Text_CopySelectedRows", resourceCulture);
            }
        }
        
        public static string Text_Counter {
            get {
                return ResourceManager.GetString("Text_Counter", resourceCulture);
            }
        }
        
        public static string Text_CounterDuration {
            get {
                return ResourceManager.GetString("Text_CounterDuration", resourceCulture);
            }
        }
        
        public static string Text_Create {
            get {
                return ResourceManager.GetString("Text_Create", resourceCulture);
            }
        }
        
        public static string Text_Cursor {
            get {
                return ResourceManager.GetString("Text_Cursor", resourceCulture);
            }
        }
        
        public static string Text_CursorRta {
            get {
                return ResourceManager.GetString("Text_CursorRta", resourceCulture);
            }
        }
        
        public static string Text_CWeighting {
            get {
                return ResourceManager.GetString("Text_CWeighting", resourceCulture);
            }
        }
        
        public static string Text_Data {
            get {
                return ResourceManager.GetString("Text_Data", resourceCulture);
            }
        }
        
        public static string Text_DateAndTime {
            get {
                return ResourceManager.GetString("Text_DateAndTime", resourceCulture);
            }
        }
        
        public static string Text_DateAndTimeFormat {
            get {
                return ResourceManager.GetString("Text_DateAndTimeFormat", resourceCulture);
            }
        }
        
        public static string Text_DateCreated {
            get {
                return ResourceManager.GetString("Text_DateCreated", resourceCulture);
            }
        }
        
        public static string Text_DateModified {
            get {
                return ResourceManager.GetString("Text_DateModified", resourceCulture);
            }
        }
        
        public static string Text_Day {
            get {
                return ResourceManager.GetString("Text_Day", resourceCulture);
            }
        }
        
        public static string Text_DayNightCalculation {
            get {
                return ResourceManager.GetString("Text_DayNightCalculation", resourceCulture);
            }
        }
        
        public static string Text_DayNightLevel {
            get {
                return ResourceManager.GetString("Text_DayNightLevel", resourceCulture);
            }
        }
        
        public static string Text_DayNightLevelDotDotDot {
            get {
                return ResourceManager.GetString("Text_DayNightLevelDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_DayNightLevelNotAvailable {
            get {
                return ResourceManager.GetString("Text_DayNightLevelNotAvailable", resourceCulture);
            }
        }
        
        public static string Text_DayOfWeek {
            get {
                return ResourceManager.GetString("Text_DayOfWeek", resourceCulture);
            }
        }
        
        public static string Text_DecreaseZoom {
            get {
                return ResourceManager.GetString("Text_DecreaseZoom", resourceCulture);
            }
        }
        
        public static string Text_Default {
            get {
                return ResourceManager.GetString("Text_Default", resourceCulture);
            }
        }
        
        public static string Text_Default_RtaAxis {
            get {
                return ResourceManager.GetString("Text_Default_RtaAxis", resourceCulture);
            }
        }
        
        public static string Text_DefaultConstantLineNumber {
            get {
                return ResourceManager.GetString("Text_DefaultConstantLineNumber", resourceCulture);
            }
        }
        
        public static string Text_DefaultPercentiles {
            get {
                return ResourceManager.GetString("Text_DefaultPercentiles", resourceCulture);
            }
        }
        
        public static string Text_DefaultPreferences {
            get {
                return ResourceManager.GetString("Text_DefaultPreferences", resourceCulture);
            }
        }
        
        public static string Text_DefaultProbabilityAxes {
            get {
                return ResourceManager.GetString("Text_DefaultProbabilityAxes", resourceCulture);
            }
        }
        
        public static string Text_DefaultReportLogo {
            get {
                return ResourceManager.GetString("Text_DefaultReportLogo", resourceCulture);
            }
        }
        
        public static string Text_DefaultView {
            get {
                return ResourceManager.GetString("Text_DefaultView", resourceCulture);
            }
        }
        
        public static string Text_DefaultYAxis {
            get {
                return ResourceManager.GetString("Text_DefaultYAxis", resourceCulture);
            }
        }
        
        public static string Text_DefineMarkerTypes {
            get {
                return ResourceManager.GetString("Text_DefineMarkerTypes", resourceCulture);
            }
        }
        
        public static string Text_DefineMarkerTypesDotDotDot {
            get {
                return ResourceManager.GetString("Text_DefineMarkerTypesDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_DeleteFolder {
            get {
                return ResourceManager.GetString("Text_DeleteFolder", resourceCulture);
            }
        }
        
        public static string Text_DeleteMarkers {
            get {
                return ResourceManager.GetString("Text_DeleteMarkers", resourceCulture);
            }
        }
        
        public static string Text_DeleteProject {
            get {
                return ResourceManager.GetString("Text_DeleteProject", resourceCulture);
            }
        }
        
        public static string Text_DeleteSelectedMarkers {
            get {
                return ResourceManager.GetString("Text_DeleteSelectedMarkers", resourceCulture);
            }
        }
        
        public static string Text_DemoDataStateDownload {
            get {
                return ResourceManager.GetString("Text_DemoDataStateDownload", resourceCulture);
            }
        }
        
        public static string Text_DemoDataStateError {
            get {
                return ResourceManager.GetString("Text_DemoDataStateError", resourceCulture);
            }
        }
        
        public static string Text_DemoDataStateSuccess {
            get {
                return ResourceManager.GetString("Text_DemoDataStateSuccess", resourceCulture);
            }
        }
        
        public static string Text_DemoDataStateUnzip {
            get {
                return ResourceManager.GetString("Text_DemoDataStateUnzip", resourceCulture);
            }
        }
        
        public static string Text_Description {
            get {
                return ResourceManager.GetString("Text_Description", resourceCulture);
            }
        }
        
        public static string Text_DestinationProjectAlreadyExistsOverwrite {
            get {
                return ResourceManager.GetString("Text_DestinationProjectAlreadyExistsOverwrite", resourceCulture);
            }
        }
        
        public static string Text_Disabled {
            get {
                return ResourceManager.GetString("Text_Disabled", resourceCulture);
            }
        }
        
        public static string Text_Distribution {
            get {
                return ResourceManager.GetString("Text_Distribution", resourceCulture);
            }
        }
        
        public static string Text_DownloadDemoData {
            get {
                return ResourceManager.GetString("Text_DownloadDemoData", resourceCulture);
            }
        }
        
        public static string Text_DropMeasurement {
            get {
                return ResourceManager.GetString("Text_DropMeasurement", resourceCulture);
            }
        }
        
        public static string Text_Duration {
            get {
                return ResourceManager.GetString("Text_Duration", resourceCulture);
            }
        }
        
        public static string Text_DurationTooltip {
            get {
                return ResourceManager.GetString("Text_DurationTooltip", resourceCulture);
            }
        }
        
        public static string Text_Edit {
            get {
                return ResourceManager.GetString("Text_Edit", resourceCulture);
            }
        }
        
        public static string Text_EditLn {
            get {
                return ResourceManager.GetString("Text_EditLn", resourceCulture);
            }
        }
        
        public static string Text_EmptyStringIsNotAValidNumber {
            get {
                return ResourceManager.GetString("Text_EmptyStringIsNotAValidNumber", resourceCulture);
            }
        }
        
        public static string Text_Enabled {
            get {
                return ResourceManager.GetString("Text_Enabled", resourceCulture);
            }
        }
        
        public static string Text_End {
            get {
                return ResourceManager.GetString("Text_End", resourceCulture);
            }
        }
        
        public static string Text_EndColon {
            get {
                return ResourceManager.GetString("Text_EndColon", resourceCulture);
            }
        }
        
        public static string Text_EndDate {
            get {
                return ResourceManager.GetString("Text_EndDate", resourceCulture);
            }
        }
        
        public static string Text_Error {
            get {
                return ResourceManager.GetString("Text_Error", resourceCulture);
            }
        }
        
        public static string Text_Evening {
            get {
                return ResourceManager.GetString("Text_Evening", resourceCulture);
            }
        }
        
        public static string Text_EveningCanBeEnabledOnlyIfNightIsEnabled {
            get {
                return ResourceManager.GetString("Text_EveningCanBeEnabledOnlyIfNightIsEnabled", resourceCulture);
            }
        }
        
        public static string Text_Excluded {
            get {
                return ResourceManager.GetString("Text_Excluded", resourceCulture);
            }
        }
        
        public static string Text_ExpandAll {
            get {
                return ResourceManager.GetString("Text_ExpandAll", resourceCulture);
            }
        }
        
        public static string Text_Export {
            get {
                return ResourceManager.GetString("Text_Export", resourceCulture);
            }
        }
        
        public static string Text_ExportAsNewProject {
            get {
                return ResourceManager.GetString("Text_ExportAsNewProject", resourceCulture);
            }
        }
        
        public static string Text_ExportCompleted {
            get {
                return ResourceManager.GetString("Text_ExportCompleted", resourceCulture);
            }
        }
        
        public static string Text_ExportingAudioEscToCancel {
            get {
                return ResourceManager.GetString("Text_ExportingAudioEscToCancel", resourceCulture);
            }
        }
        
        public static string Text_ExportingDataEscToCancel {
            get {
                return ResourceManager.GetString("Text_ExportingDataEscToCancel", resourceCulture);
            }
        }
        
        public static string Text_ExportLogToCsv {
            get {
                return ResourceManager.GetString("Text_ExportLogToCsv", resourceCulture);
            }
        }
        
        public static string Text_ExportMarkers {
            get {
                return ResourceManager.GetString("Text_ExportMarkers", resourceCulture);
            }
        }
        
        public static string Text_ExportMarkerTypes {
            get {
                return ResourceManager.GetString("Text_ExportMarkerTypes", resourceCulture);
            }
        }
        
        public static string Text_ExportToExcel {
            get {
                return ResourceManager.GetString("Text_ExportToExcel", resourceCulture);
            }
        }
        
        public static string Text_File {
            get {
                return ResourceManager.GetString("Text_File", resourceCulture);
            }
        }
        
        public static string Text_FileRta {
            get {
                return ResourceManager.GetString("Text_FileRta", resourceCulture);
            }
        }
        
        public static string Text_Folder {
            get {
                return ResourceManager.GetString("Text_Folder", resourceCulture);
            }
        }
        
        public static string Text_ForIndividualSettingsGotoSetupLevels {
            get {
                return ResourceManager.GetString("Text_ForIndividualSettingsGotoSetupLevels", resourceCulture);
            }
        }
        
        public static string Text_Format {
            get {
                return ResourceManager.GetString("Text_Format", resourceCulture);
            }
        }
        
        public static string Text_Frequency {
            get {
                return ResourceManager.GetString("Text_Frequency", resourceCulture);
            }
        }
        
        public static string Text_From {
            get {
                return ResourceManager.GetString("Text_From", resourceCulture);
            }
        }
        
        public static string Text_FromLogFile {
            get {
                return ResourceManager.GetString("Text_FromLogFile", resourceCulture);
            }
        }
        
        public static string Text_FttAndToneAnalysis {
            get {
                return ResourceManager.GetString("Text_FttAndToneAnalysis", resourceCulture);
            }
        }
        
        public static string Text_FullScalePeakLevel {
            get {
                return ResourceManager.GetString("Text_FullScalePeakLevel", resourceCulture);
            }
        }
        
        public static string Text_GetTheDataExplorerOption {
            get {
                return ResourceManager.GetString("Text_GetTheDataExplorerOption", resourceCulture);
            }
        }
        
        public static string Text_GlidingInterval {
            get {
                return ResourceManager.GetString("Text_GlidingInterval", resourceCulture);
            }
        }
        
        public static string Text_HelpOnThisTopic {
            get {
                return ResourceManager.GetString("Text_HelpOnThisTopic", resourceCulture);
            }
        }
        
        public static string Text_HideAudioChart {
            get {
                return ResourceManager.GetString("Text_HideAudioChart", resourceCulture);
            }
        }
        
        public static string Text_HideDetails {
            get {
                return ResourceManager.GetString("Text_HideDetails", resourceCulture);
            }
        }
        
        public static string Text_HighlightCurveInMainChart {
            get {
                return ResourceManager.GetString("Text_HighlightCurveInMainChart", resourceCulture);
            }
        }
        
        public static string Text_Identifier {
            get {
                return ResourceManager.GetString("Text_Identifier", resourceCulture);
            }
        }
        
        public static string Text_ImportFile {
            get {
                return ResourceManager.GetString("Text_ImportFile", resourceCulture);
            }
        }
        
        public static string Text_ImportFolder {
            get {
                return ResourceManager.GetString("Text_ImportFolder", resourceCulture);
            }
        }
        
        public static string Text_ImportMarkers {
            get {
                return ResourceManager.GetString("Text_ImportMarkers", resourceCulture);
            }
        }
        
        public static string Text_ImportMarkerTypes {
            get {
                return ResourceManager.GetString("Text_ImportMarkerTypes", resourceCulture);
            }
        }
        
        public static string Text_ImportModeCreateOneProjectPerFile {
            get {
                return ResourceManager.GetString("Text_ImportModeCreateOneProjectPerFile", resourceCulture);
            }
        }
        
        public static string Text_ImportModeCreateOneSingleProject {
            get {
                return ResourceManager.GetString("Text_ImportModeCreateOneSingleProject", resourceCulture);
            }
        }
        
        public static string Text_ImportStep1Of1 {
            get {
                return ResourceManager.GetString("Text_ImportStep1Of1", resourceCulture);
            }
        }
        
        public static string Text_ImportStep1Of2 {
            get {
                return ResourceManager.GetString("Text_ImportStep1Of2", resourceCulture);
            }
        }
        
        public static string Text_ImportStep2Of2 {
            get {
                return ResourceManager.GetString("Text_ImportStep2Of2", resourceCulture);
            }
        }
        
        public static string Text_ImpulseNewLinePenalty {
            get {
                return ResourceManager.GetString("Text_ImpulseNewLinePenalty", resourceCulture);
            }
        }
        
        public static string Text_ImpulsePenalty {
            get {
                return ResourceManager.GetString("Text_ImpulsePenalty", resourceCulture);
            }
        }
        
        public static string Text_IncreaseZoom {
            get {
                return ResourceManager.GetString("Text_IncreaseZoom", resourceCulture);
            }
        }
        
        public static string Text_Information {
            get {
                return ResourceManager.GetString("Text_Information", resourceCulture);
            }
        }
        
        public static string Text_InvalidGlidingOnDb {
            get {
                return ResourceManager.GetString("Text_InvalidGlidingOnDb", resourceCulture);
            }
        }
        
        public static string Text_InvalidRtaMathOnDb {
            get {
                return ResourceManager.GetString("Text_InvalidRtaMathOnDb", resourceCulture);
            }
        }
        
        public static string Text_K1 {
            get {
                return ResourceManager.GetString("Text_K1", resourceCulture);
            }
        }
        
        public static string Text_K2 {
            get {
                return ResourceManager.GetString("Text_K2", resourceCulture);
            }
        }
        
        public static string Text_K3 {
            get {
                return ResourceManager.GetString("Text_K3", resourceCulture);
            }
        }
        
        public static string Text_LAeq {
            get {
                return ResourceManager.GetString("Text_LAeq", resourceCulture);
            }
        }
        
        public static string Text_LAeqDuration {
            get {
                return ResourceManager.GetString("Text_LAeqDuration", resourceCulture);
            }
        }
        
        public static string Text_LAeqNewLinedB {
            get {
                return ResourceManager.GetString("Text_LAeqNewLinedB", resourceCulture);
            }
        }
        
        public static string Text_Language {
            get {
                return ResourceManager.GetString("Text_Language", resourceCulture);
            }
        }
        
        public static string Text_Layout {
            get {
                return ResourceManager.GetString("Text_Layout", resourceCulture);
            }
        }
        
        public static string Text_LeqMinusMax {
            get {
                return ResourceManager.GetString("Text_LeqMinusMax", resourceCulture);
            }
        }
        
        public static string Text_LeqMinusMean {
            get {
                return ResourceManager.GetString("Text_LeqMinusMean", resourceCulture);
            }
        }
        
        public static string Text_Level {
            get {
                return ResourceManager.GetString("Text_Level", resourceCulture);
            }
        }
        
        public static string Text_LevelRange {
            get {
                return ResourceManager.GetString("Text_LevelRange", resourceCulture);
            }
        }
        
        public static string Text_LevelSelector {
            get {
                return ResourceManager.GetString("Text_LevelSelector", resourceCulture);
            }
        }
        
        public static string Text_LevelStatistics {
            get {
                return ResourceManager.GetString("Text_LevelStatistics", resourceCulture);
            }
        }
        
        public static string Text_LevelStatisticsDataNotCalculatedDoYouWantToContinue {
            get {
                return ResourceManager.GetString("Text_LevelStatisticsDataNotCalculatedDoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string Text_Ln {
            get {
                return ResourceManager.GetString("Text_Ln", resourceCulture);
            }
        }
        
        public static string Text_LnAreDefinedAndCalculatedThroughLevelStatisticsTool {
            get {
                return ResourceManager.GetString("Text_LnAreDefinedAndCalculatedThroughLevelStatisticsTool", resourceCulture);
            }
        }
        
        public static string Text_LnBasedOnColon {
            get {
                return ResourceManager.GetString("Text_LnBasedOnColon", resourceCulture);
            }
        }
        
        public static string Text_LnLevel {
            get {
                return ResourceManager.GetString("Text_LnLevel", resourceCulture);
            }
        }
        
        public static string Text_Loading {
            get {
                return ResourceManager.GetString("Text_Loading", resourceCulture);
            }
        }
        
        public static string Text_Lock {
            get {
                return ResourceManager.GetString("Text_Lock", resourceCulture);
            }
        }
        
        public static string Text_LockCursor {
            get {
                return ResourceManager.GetString("Text_LockCursor", resourceCulture);
            }
        }
        
        public static string Text_LogIntervalError {
            get {
                return ResourceManager.GetString("Text_LogIntervalError", resourceCulture);
            }
        }
        
        public static string Text_LrNewLinedB {
            get {
                return ResourceManager.GetString("Text_LrNewLinedB", resourceCulture);
            }
        }
        
        public static string Text_Marker {
            get {
                return ResourceManager.GetString("Text_Marker", resourceCulture);
            }
        }
        
        public static string Text_MarkerBasedCorrection {
            get {
                return ResourceManager.GetString("Text_MarkerBasedCorrection", resourceCulture);
            }
        }
        
        public static string Text_MarkerName {
            get {
                return ResourceManager.GetString("Text_MarkerName", resourceCulture);
            }
        }
        
        public static string Text_MarkerRta {
            get {
                return ResourceManager.GetString("Text_MarkerRta", resourceCulture);
            }
        }
        
        public static string Text_Markers {
            get {
                return ResourceManager.GetString("Text_Markers", resourceCulture);
            }
        }
        
        public static string Text_MarkersNewLinePenalty {
            get {
                return ResourceManager.GetString("Text_MarkersNewLinePenalty", resourceCulture);
            }
        }
        
        public static string Text_MarkersPenalty {
            get {
                return ResourceManager.GetString("Text_MarkersPenalty", resourceCulture);
            }
        }
        
        public static string Text_MarkerType {
            get {
                return ResourceManager.GetString("Text_MarkerType", resourceCulture);
            }
        }
        
        public static string Text_MarkerTypeRta {
            get {
                return ResourceManager.GetString("Text_MarkerTypeRta", resourceCulture);
            }
        }
        
        public static string Text_MarkerTypes {
            get {
                return ResourceManager.GetString("Text_MarkerTypes", resourceCulture);
            }
        }
        
        public static string Text_MarkingMethod {
            get {
                return ResourceManager.GetString("Text_MarkingMethod", resourceCulture);
            }
        }
        
        public static string Text_MaximumValue {
            get {
                return ResourceManager.GetString("Text_MaximumValue", resourceCulture);
            }
        }
        
        public static string Text_MeasurementDuration {
            get {
                return ResourceManager.GetString("Text_MeasurementDuration", resourceCulture);
            }
        }
        
        public static string Text_MeasurementNewLineDuration {
            get {
                return ResourceManager.GetString("Text_MeasurementNewLineDuration", resourceCulture);
            }
        }
        
        public static string Text_MinimumValue {
            get {
                return ResourceManager.GetString("Text_MinimumValue", resourceCulture);
            }
        }
        
        public static string Text_More {
            get {
                return ResourceManager.GetString("Text_More", resourceCulture);
            }
        }
        
        public static string Text_Name {
            get {
                return ResourceManager.GetString("Text_Name", resourceCulture);
            }
        }
        
        public static string Text_NeedFirstToRecalculateGlidingOnDb {
            get {
                return ResourceManager.GetString("Text_NeedFirstToRecalculateGlidingOnDb", resourceCulture);
            }
        }
        
        public static string Text_NeedFirstToRecalculateRtaMathOnDb {
            get {
                return ResourceManager.GetString("Text_NeedFirstToRecalculateRtaMathOnDb", resourceCulture);
            }
        }
        
        public static string Text_NegativeNumbersAreNotAllowed {
            get {
                return ResourceManager.GetString("Text_NegativeNumbersAreNotAllowed", resourceCulture);
            }
        }
        
        public static string Text_NewFolder {
            get {
                return ResourceManager.GetString("Text_NewFolder", resourceCulture);
            }
        }
        
        public static string Text_NewName {
            get {
                return ResourceManager.GetString("Text_NewName", resourceCulture);
            }
        }
        
        public static string Text_NewProject {
            get {
                return ResourceManager.GetString("Text_NewProject", resourceCulture);
            }
        }
        
        public static string Text_Night {
            get {
                return ResourceManager.GetString("Text_Night", resourceCulture);
            }
        }
        
        public static string Text_No {
            get {
                return ResourceManager.GetString("Text_No", resourceCulture);
            }
        }
        
        public static string Text_NoItems {
            get {
                return ResourceManager.GetString("Text_NoItems", resourceCulture);
            }
        }
        
        public static string Text_NoMarkersFound {
            get {
                return ResourceManager.GetString("Text_NoMarkersFound", resourceCulture);
            }
        }
        
        public static string Text_None {
            get {
                return ResourceManager.GetString("Text_None", resourceCulture);
            }
        }
        
        public static string Text_Notes {
            get {
                return ResourceManager.GetString("Text_Notes", resourceCulture);
            }
        }
        
        public static string Text_NoTonesFound {
            get {
                return ResourceManager.GetString("Text_NoTonesFound", resourceCulture);
            }
        }
        
        public static string Text_NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("Text_NoUpdatesAvailable", resourceCulture);
            }
        }
        
        public static string Text_NTones {
            get {
                return ResourceManager.GetString("Text_NTones", resourceCulture);
            }
        }
        
        public static string Text_NumberOfDataPointsInTheChart {
            get {
                return ResourceManager.GetString("Text_NumberOfDataPointsInTheChart", resourceCulture);
            }
        }
        
        public static string Text_NumberOfDataPointsInTheLog {
            get {
                return ResourceManager.GetString("Text_NumberOfDataPointsInTheLog", resourceCulture);
            }
        }
        
        public static string Text_Offset {
            get {
                return ResourceManager.GetString("Text_Offset", resourceCulture);
            }
        }
        
        public static string Text_OK {
            get {
                return ResourceManager.GetString("Text_OK", resourceCulture);
            }
        }
        
        public static string Text_OneOctave {
            get {
                return ResourceManager.GetString("Text_OneOctave", resourceCulture);
            }
        }
        
        public static string Text_OneProjectPerFile {
            get {
                return ResourceManager.GetString("Text_OneProjectPerFile", resourceCulture);
            }
        }
        
        public static string Text_OneSingleProject {
            get {
                return ResourceManager.GetString("Text_OneSingleProject", resourceCulture);
            }
        }
        
        public static string Text_OneThirdOctave {
            get {
                return ResourceManager.GetString("Text_OneThirdOctave", resourceCulture);
            }
        }
        
        public static string Text_OnlyAPartOfTheProjectHasBeenImported {
            get {
                return ResourceManager.GetString("Text_OnlyAPartOfTheProjectHasBeenImported", resourceCulture);
            }
        }
        
        public static string Text_OpenAnotherInstance {
            get {
                return ResourceManager.GetString("Text_OpenAnotherInstance", resourceCulture);
            }
        }
        
        public static string Text_OpenAnotherProject {
            get {
                return ResourceManager.GetString("Text_OpenAnotherProject", resourceCulture);
            }
        }
        
        public static string Text_OpeningProject {
            get {
                return ResourceManager.GetString("Text_OpeningProject", resourceCulture);
            }
        }
        
        public static string Text_OperationCancelled {
            get {
                return ResourceManager.GetString("Text_OperationCancelled", resourceCulture);
            }
        }
        
        public static string Text_PageWidth {
            get {
                return ResourceManager.GetString("Text_PageWidth", resourceCulture);
            }
        }
        
        public static string Text_PanLeft {
            get {
                return ResourceManager.GetString("Text_PanLeft", resourceCulture);
            }
        }
        
        public static string Text_PanRight {
            get {
                return ResourceManager.GetString("Text_PanRight", resourceCulture);
            }
        }
        
        public static string Text_Parameters {
            get {
                return ResourceManager.GetString("Text_Parameters", resourceCulture);
            }
        }
        
        public static string Text_Pause {
            get {
                return ResourceManager.GetString("Text_Pause", resourceCulture);
            }
        }
        
        public static string Text_Penalty {
            get {
                return ResourceManager.GetString("Text_Penalty", resourceCulture);
            }
        }
        
        public static string Text_PenaltyNewLinedB {
            get {
                return ResourceManager.GetString("Text_PenaltyNewLinedB", resourceCulture);
            }
        }
        
        public static string Text_Percentiles {
            get {
                return ResourceManager.GetString("Text_Percentiles", resourceCulture);
            }
        }
        
        public static string Text_Period {
            get {
                return ResourceManager.GetString("Text_Period", resourceCulture);
            }
        }
        
        public static string Text_Periods {
            get {
                return ResourceManager.GetString("Text_Periods", resourceCulture);
            }
        }
        
        public static string Text_PlayFromHere {
            get {
                return ResourceManager.GetString("Text_PlayFromHere", resourceCulture);
            }
        }
        
        public static string Text_PlayVoicenote {
            get {
                return ResourceManager.GetString("Text_PlayVoicenote", resourceCulture);
            }
        }
        
        public static string Text_PleaseCancelCalculationBeforeClosing {
            get {
                return ResourceManager.GetString("Text_PleaseCancelCalculationBeforeClosing", resourceCulture);
            }
        }
        
        public static string Text_PleaseUpgradeApplication {
            get {
                return ResourceManager.GetString("Text_PleaseUpgradeApplication", resourceCulture);
            }
        }
        
        public static string Text_Position {
            get {
                return ResourceManager.GetString("Text_Position", resourceCulture);
            }
        }
        
        public static string Text_Preferences {
            get {
                return ResourceManager.GetString("Text_Preferences", resourceCulture);
            }
        }
        
        public static string Text_PressF1ForMoreHelp {
            get {
                return ResourceManager.GetString("Text_PressF1ForMoreHelp", resourceCulture);
            }
        }
        
        public static string Text_Print {
            get {
                return ResourceManager.GetString("Text_Print", resourceCulture);
            }
        }
        
        public static string Text_PrintConclusionInReport {
            get {
                return ResourceManager.GetString("Text_PrintConclusionInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintImageInReport {
            get {
                return ResourceManager.GetString("Text_PrintImageInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintIntroductionInReport {
            get {
                return ResourceManager.GetString("Text_PrintIntroductionInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintLogoInReport {
            get {
                return ResourceManager.GetString("Text_PrintLogoInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintPreview {
            get {
                return ResourceManager.GetString("Text_PrintPreview", resourceCulture);
            }
        }
        
        public static string Text_PrintResultsInReport {
            get {
                return ResourceManager.GetString("Text_PrintResultsInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintStartAndEndDateInReport {
            get {
                return ResourceManager.GetString("Text_PrintStartAndEndDateInReport", resourceCulture);
            }
        }
        
        public static string Text_PrintTitleInReport {
            get {
                return ResourceManager.GetString("Text_PrintTitleInReport", resourceCulture);
            }
        }
        
        public static string Text_ProbabilityAxes {
            get {
                return ResourceManager.GetString("Text_ProbabilityAxes", resourceCulture);
            }
        }
        
        public static string Text_ProjectAlreadyExists {
            get {
                return ResourceManager.GetString("Text_ProjectAlreadyExists", resourceCulture);
            }
        }
        
        public static string Text_ProjectAlreadyExistsOverwrite {
            get {
                return ResourceManager.GetString("Text_ProjectAlreadyExistsOverwrite", resourceCulture);
            }
        }
        
        public static string Text_ProjectInfo {
            get {
                return ResourceManager.GetString("Text_ProjectInfo", resourceCulture);
            }
        }
        
        public static string Text_ProjectNotCompatible {
            get {
                return ResourceManager.GetString("Text_ProjectNotCompatible", resourceCulture);
            }
        }
        
        public static string Text_ProjectResult {
            get {
                return ResourceManager.GetString("Text_ProjectResult", resourceCulture);
            }
        }
        
        public static string Text_ProjectResultRta {
            get {
                return ResourceManager.GetString("Text_ProjectResultRta", resourceCulture);
            }
        }
        
        public static string Text_Question {
            get {
                return ResourceManager.GetString("Text_Question", resourceCulture);
            }
        }
        
        public static string Text_RatingLevel {
            get {
                return ResourceManager.GetString("Text_RatingLevel", resourceCulture);
            }
        }
        
        public static string Text_RatingLevelCalculation {
            get {
                return ResourceManager.GetString("Text_RatingLevelCalculation", resourceCulture);
            }
        }
        
        public static string Text_RatingLevelDotDotDot {
            get {
                return ResourceManager.GetString("Text_RatingLevelDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_RatingLevelNotAvailable {
            get {
                return ResourceManager.GetString("Text_RatingLevelNotAvailable", resourceCulture);
            }
        }
        
        public static string Text_ReadOnly {
            get {
                return ResourceManager.GetString("Text_ReadOnly", resourceCulture);
            }
        }
        
        public static string Text_Recorded {
            get {
                return ResourceManager.GetString("Text_Recorded", resourceCulture);
            }
        }
        
        public static string Text_Refresh {
            get {
                return ResourceManager.GetString("Text_Refresh", resourceCulture);
            }
        }
        
        public static string Text_Region {
            get {
                return ResourceManager.GetString("Text_Region", resourceCulture);
            }
        }
        
        public static string Text_Rename {
            get {
                return ResourceManager.GetString("Text_Rename", resourceCulture);
            }
        }
        
        public static string Text_ReportProperties {
            get {
                return ResourceManager.GetString("Text_ReportProperties", resourceCulture);
            }
        }
        
        public static string Text_ReportPropertiesDotDotDot {
            get {
                return ResourceManager.GetString("Text_ReportPropertiesDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_RestartNow {
            get {
                return ResourceManager.GetString("Text_RestartNow", resourceCulture);
            }
        }
        
        public static string Text_Result {
            get {
                return ResourceManager.GetString("Text_Result", resourceCulture);
            }
        }
        
        public static string Text_ResultNewLinedB {
            get {
                return ResourceManager.GetString("Text_ResultNewLinedB", resourceCulture);
            }
        }
        
        public static string Text_Results {
            get {
                return ResourceManager.GetString("Text_Results", resourceCulture);
            }
        }
        
        public static string Text_Rta {
            get {
                return ResourceManager.GetString("Text_Rta", resourceCulture);
            }
        }
        
        public static string Text_RtaAxis {
            get {
                return ResourceManager.GetString("Text_RtaAxis", resourceCulture);
            }
        }
        
        public static string Text_RtaBasedOn {
            get {
                return ResourceManager.GetString("Text_RtaBasedOn", resourceCulture);
            }
        }
        
        public static string Text_RtaNone {
            get {
                return ResourceManager.GetString("Text_RtaNone", resourceCulture);
            }
        }
        
        public static string Text_RtaResolution {
            get {
                return ResourceManager.GetString("Text_RtaResolution", resourceCulture);
            }
        }
        
        public static string Text_RtaStatistics {
            get {
                return ResourceManager.GetString("Text_RtaStatistics", resourceCulture);
            }
        }
        
        public static string Text_RtaWeighting {
            get {
                return ResourceManager.GetString("Text_RtaWeighting", resourceCulture);
            }
        }
        
        public static string Text_SelectAll {
            get {
                return ResourceManager.GetString("Text_SelectAll", resourceCulture);
            }
        }
        
        public static string Text_SelectAllBrackets {
            get {
                return ResourceManager.GetString("Text_SelectAllBrackets", resourceCulture);
            }
        }
        
        public static string Text_SelectedType {
            get {
                return ResourceManager.GetString("Text_SelectedType", resourceCulture);
            }
        }
        
        public static string Text_SelectNone {
            get {
                return ResourceManager.GetString("Text_SelectNone", resourceCulture);
            }
        }
        
        public static string Text_SerialNumber {
            get {
                return ResourceManager.GetString("Text_SerialNumber", resourceCulture);
            }
        }
        
        public static string Text_Settings {
            get {
                return ResourceManager.GetString("Text_Settings", resourceCulture);
            }
        }
        
        public static string Text_ShortcutInChart {
            get {
                return ResourceManager.GetString("Text_ShortcutInChart", resourceCulture);
            }
        }
        
        public static string Text_ShowDetails {
            get {
                return ResourceManager.GetString("Text_ShowDetails", resourceCulture);
            }
        }
        
        public static string Text_ShowHearingThreshold {
            get {
                return ResourceManager.GetString("Text_ShowHearingThreshold", resourceCulture);
            }
        }
        
        public static string Text_ShowIn {
            get {
                return ResourceManager.GetString("Text_ShowIn", resourceCulture);
            }
        }
        
        public static string Text_ShowInResults {
            get {
                return ResourceManager.GetString("Text_ShowInResults", resourceCulture);
            }
        }
        
        public static string Text_ShowLegend {
            get {
                return ResourceManager.GetString("Text_ShowLegend", resourceCulture);
            }
        }
        
        public static string Text_ShowNotes {
            get {
                return ResourceManager.GetString("Text_ShowNotes", resourceCulture);
            }
        }
        
        public static string Text_ShowTones {
            get {
                return ResourceManager.GetString("Text_ShowTones", resourceCulture);
            }
        }
        
        public static string Text_ShowTonesInSpectrum {
            get {
                return ResourceManager.GetString("Text_ShowTonesInSpectrum", resourceCulture);
            }
        }
        
        public static string Text_Signature {
            get {
                return ResourceManager.GetString("Text_Signature", resourceCulture);
            }
        }
        
        public static string Text_SimplifiedMarkerCalculations {
            get {
                return ResourceManager.GetString("Text_SimplifiedMarkerCalculations", resourceCulture);
            }
        }
        
        public static string Text_SimplifiedMarkerMessage {
            get {
                return ResourceManager.GetString("Text_SimplifiedMarkerMessage", resourceCulture);
            }
        }
        
        public static string Text_SimplifiedMarkerNotPossible {
            get {
                return ResourceManager.GetString("Text_SimplifiedMarkerNotPossible", resourceCulture);
            }
        }
        
        public static string Text_SimplifiedMarkerWantToApply {
            get {
                return ResourceManager.GetString("Text_SimplifiedMarkerWantToApply", resourceCulture);
            }
        }
        
        public static string Text_Size {
            get {
                return ResourceManager.GetString("Text_Size", resourceCulture);
            }
        }
        
        public static string Text_Spectrogram {
            get {
                return ResourceManager.GetString("Text_Spectrogram", resourceCulture);
            }
        }
        
        public static string Text_SpectrogramAndSpectrum {
            get {
                return ResourceManager.GetString("Text_SpectrogramAndSpectrum", resourceCulture);
            }
        }
        
        public static string Text_SpectrogramNotSupported {
            get {
                return ResourceManager.GetString("Text_SpectrogramNotSupported", resourceCulture);
            }
        }
        
        public static string Text_Spectrum {
            get {
                return ResourceManager.GetString("Text_Spectrum", resourceCulture);
            }
        }
        
        public static string Text_SplitAtMidnight {
            get {
                return ResourceManager.GetString("Text_SplitAtMidnight", resourceCulture);
            }
        }
        
        public static string Text_SplitAtMidnightToolTip {
            get {
                return ResourceManager.GetString("Text_SplitAtMidnightToolTip", resourceCulture);
            }
        }
        
        public static string Text_Start {
            get {
                return ResourceManager.GetString("Text_Start", resourceCulture);
            }
        }
        
        public static string Text_StartAndEndDate {
            get {
                return ResourceManager.GetString("Text_StartAndEndDate", resourceCulture);
            }
        }
        
        public static string Text_StartColon {
            get {
                return ResourceManager.GetString("Text_StartColon", resourceCulture);
            }
        }
        
        public static string Text_StartDate {
            get {
                return ResourceManager.GetString("Text_StartDate", resourceCulture);
            }
        }
        
        public static string Text_StartDateAndTime {
            get {
                return ResourceManager.GetString("Text_StartDateAndTime", resourceCulture);
            }
        }
        
        public static string Text_StatsSingleMarker {
            get {
                return ResourceManager.GetString("Text_StatsSingleMarker", resourceCulture);
            }
        }
        
        public static string Text_Stop {
            get {
                return ResourceManager.GetString("Text_Stop", resourceCulture);
            }
        }
        
        public static string Text_StopVoicenote {
            get {
                return ResourceManager.GetString("Text_StopVoicenote", resourceCulture);
            }
        }
        
        public static string Text_TheValueMustBeBetween {
            get {
                return ResourceManager.GetString("Text_TheValueMustBeBetween", resourceCulture);
            }
        }
        
        public static string Text_ThisIsNotAValidValue {
            get {
                return ResourceManager.GetString("Text_ThisIsNotAValidValue", resourceCulture);
            }
        }
        
        public static string Text_Thumbnails {
            get {
                return ResourceManager.GetString("Text_Thumbnails", resourceCulture);
            }
        }
        
        public static string Text_TimeInterval {
            get {
                return ResourceManager.GetString("Text_TimeInterval", resourceCulture);
            }
        }
        
        public static string Text_TimeIntervalBasedCorrection {
            get {
                return ResourceManager.GetString("Text_TimeIntervalBasedCorrection", resourceCulture);
            }
        }
        
        public static string Text_TimeResolution {
            get {
                return ResourceManager.GetString("Text_TimeResolution", resourceCulture);
            }
        }
        
        public static string Text_To {
            get {
                return ResourceManager.GetString("Text_To", resourceCulture);
            }
        }
        
        public static string Text_ToneFrequency {
            get {
                return ResourceManager.GetString("Text_ToneFrequency", resourceCulture);
            }
        }
        
        public static string Text_Tones {
            get {
                return ResourceManager.GetString("Text_Tones", resourceCulture);
            }
        }
        
        public static string Text_ToneStandard {
            get {
                return ResourceManager.GetString("Text_ToneStandard", resourceCulture);
            }
        }
        
        public static string Text_TransposeExportToExcel {
            get {
                return ResourceManager.GetString("Text_TransposeExportToExcel", resourceCulture);
            }
        }
        
        public static string Text_TrialPeriod {
            get {
                return ResourceManager.GetString("Text_TrialPeriod", resourceCulture);
            }
        }
        
        public static string Text_TrialPeriodWillExpireIn {
            get {
                return ResourceManager.GetString("Text_TrialPeriodWillExpireIn", resourceCulture);
            }
        }
        
        public static string Text_TwoPages {
            get {
                return ResourceManager.GetString("Text_TwoPages", resourceCulture);
            }
        }
        
        public static string Text_Type {
            get {
                return ResourceManager.GetString("Text_Type", resourceCulture);
            }
        }
        
        public static string Text_UnableToCheckForUpdates {
            get {
                return ResourceManager.GetString("Text_UnableToCheckForUpdates", resourceCulture);
            }
        }
        
        public static string Text_UnableToCloseApplication {
            get {
                return ResourceManager.GetString("Text_UnableToCloseApplication", resourceCulture);
            }
        }
        
        public static string Text_UnableToDeleteFolder {
            get {
                return ResourceManager.GetString("Text_UnableToDeleteFolder", resourceCulture);
            }
        }
        
        public static string Text_Unlock {
            get {
                return ResourceManager.GetString("Text_Unlock", resourceCulture);
            }
        }
        
        public static string Text_Unmarked {
            get {
                return ResourceManager.GetString("Text_Unmarked", resourceCulture);
            }
        }
        
        public static string Text_Unzipping {
            get {
                return ResourceManager.GetString("Text_Unzipping", resourceCulture);
            }
        }
        
        public static string Text_UpOneLevel {
            get {
                return ResourceManager.GetString("Text_UpOneLevel", resourceCulture);
            }
        }
        
        public static string Text_ValidationErrorFieldImputRequired {
            get {
                return ResourceManager.GetString("Text_ValidationErrorFieldImputRequired", resourceCulture);
            }
        }
        
        public static string Text_ValidLicenseFoundImporting {
            get {
                return ResourceManager.GetString("Text_ValidLicenseFoundImporting", resourceCulture);
            }
        }
        
        public static string Text_ValidLicenseFoundImportingIt {
            get {
                return ResourceManager.GetString("Text_ValidLicenseFoundImportingIt", resourceCulture);
            }
        }
        
        public static string Text_Value {
            get {
                return ResourceManager.GetString("Text_Value", resourceCulture);
            }
        }
        
        public static string Text_Version {
            get {
                return ResourceManager.GetString("Text_Version", resourceCulture);
            }
        }
        
        public static string Text_Voicenote {
            get {
                return ResourceManager.GetString("Text_Voicenote", resourceCulture);
            }
        }
        
        public static string Text_Warning {
            get {
                return ResourceManager.GetString("Text_Warning", resourceCulture);
            }
        }
        
        public static string Text_WarningAudioFileIsCompressed {
            get {
                return ResourceManager.GetString("Text_WarningAudioFileIsCompressed", resourceCulture);
            }
        }
        
        public static string Text_WeatherStartEndDoNotMatchProjectStartEnd {
            get {
                return ResourceManager.GetString("Text_WeatherStartEndDoNotMatchProjectStartEnd", resourceCulture);
            }
        }
        
        public static string Text_WeightingDuration {
            get {
                return ResourceManager.GetString("Text_WeightingDuration", resourceCulture);
            }
        }
        
        public static string Text_WeightingNewLineDuration {
            get {
                return ResourceManager.GetString("Text_WeightingNewLineDuration", resourceCulture);
            }
        }
        
        public static string Text_WholePage {
            get {
                return ResourceManager.GetString("Text_WholePage", resourceCulture);
            }
        }
        
        public static string Text_WorkingFolder {
            get {
                return ResourceManager.GetString("Text_WorkingFolder", resourceCulture);
            }
        }
        
        public static string Text_XAxis {
            get {
                return ResourceManager.GetString("Text_XAxis", resourceCulture);
            }
        }
        
        public static string Text_XIsNotAValidNumber {
            get {
                return ResourceManager.GetString("Text_XIsNotAValidNumber", resourceCulture);
            }
        }
        
        public static string Text_XMarkersFoundContinue {
            get {
                return ResourceManager.GetString("Text_XMarkersFoundContinue", resourceCulture);
            }
        }
        
        public static string Text_YAxis {
            get {
                return ResourceManager.GetString("Text_YAxis", resourceCulture);
            }
        }
        
        public static string Text_Yes {
            get {
                return ResourceManager.GetString("Text_Yes", resourceCulture);
            }
        }
        
        public static string Text_Zoom {
            get {
                return ResourceManager.GetString("Text_Zoom", resourceCulture);
            }
        }
        
        public static string Text_ZoomAllOut {
            get {
                return ResourceManager.GetString("Text_ZoomAllOut", resourceCulture);
            }
        }
        
        public static string Text_ZoomDotDotDot {
            get {
                return ResourceManager.GetString("Text_ZoomDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_ZoomIn {
            get {
                return ResourceManager.GetString("Text_ZoomIn", resourceCulture);
            }
        }
        
        public static string Text_ZoomOut {
            get {
                return ResourceManager.GetString("Text_ZoomOut", resourceCulture);
            }
        }
        
        public static string Text_ZoomPages {
            get {
                return ResourceManager.GetString("Text_ZoomPages", resourceCulture);
            }
        }
        
        public static string Text_ZWeighting {
            get {
                return ResourceManager.GetString("Text_ZWeighting", resourceCulture);
            }
        }
        
        public static string TimeOnlyResultDateTimeFormat {
            get {
                return ResourceManager.GetString("TimeOnlyResultDateTimeFormat", resourceCulture);
            }
        }
        
        public static string Title_ExportRegion {
            get {
                return ResourceManager.GetString("Title_ExportRegion", resourceCulture);
            }
        }
        
        public static string Command_Ok {
            get {
                return ResourceManager.GetString("Command_Ok", resourceCulture);
            }
        }
        
        public static string Heading_Audio {
            get {
                return ResourceManager.GetString("Heading_Audio", resourceCulture);
            }
        }
        
        public static string Heading_Range {
            get {
                return ResourceManager.GetString("Heading_Range", resourceCulture);
            }
        }
        
        public static string Heading_Settings {
            get {
                return ResourceManager.GetString("Heading_Settings", resourceCulture);
            }
        }
        
        public static string Text_CancelledDotDotDot {
            get {
                return ResourceManager.GetString("Text_CancelledDotDotDot", resourceCulture);
            }
        }
        
        public static string Text_IncludeAudio {
            get {
                return ResourceManager.GetString("Text_IncludeAudio", resourceCulture);
            }
        }
        
        public static string Text_TimeShiftInMilliseconds {
            get {
                return ResourceManager.GetString("Text_TimeShiftInMilliseconds", resourceCulture);
            }
        }
        
        public static string Tooltip_ForRecordingsWithShortIntervalsTimeWillBeTruncatedToNextSample {
            get {
                return ResourceManager.GetString("Tooltip_ForRecordingsWithShortIntervalsTimeWillBeTruncatedToNextSample", resourceCulture);
            }
        }
        
        public static string Tooltip_InvalidValuePleaseFix {
            get {
                return ResourceManager.GetString("Tooltip_InvalidValuePleaseFix", resourceCulture);
            }
        }
        
        public static string Tooltip_TimeShiftOnlyWorksForLongIntervalsRecordings {
            get {
                return ResourceManager.GetString("Tooltip_TimeShiftOnlyWorksForLongIntervalsRecordings", resourceCulture);
            }
        }
        
        public static string Url_GetLicense {
            get {
                return ResourceManager.GetString("Url_GetLicense", resourceCulture);
            }
        }
    }
}
