namespace DataExplorer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MinusPrefixForExcluded {
            get {
                return ((bool)(this["MinusPrefixForExcluded"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartUpCheck {
            get {
                return ((bool)(this["StartUpCheck"]));
            }
            set {
                this["StartUpCheck"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastImportFolder {
            get {
                return ((string)(this["LastImportFolder"]));
            }
            set {
                this["LastImportFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://updates.example/support/DataExplorer/UpdaterData/")]
        public string UrlUpdates {
            get {
                return ((string)(this["UrlUpdates"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://downloads.example/support/products/download/Demo-Data-for-Data-Explorer.zip")]
        public string UrlDemoData {
            get {
                return ((string)(this["UrlDemoData"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WorkingFolder {
            get {
                return ((string)(this["WorkingFolder"]));
            }
            set {
                this["WorkingFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool YAuto {
            get {
                return ((bool)(this["YAuto"]));
            }
            set {
                this["YAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double YManualMin {
            get {
                return ((double)(this["YManualMin"]));
            }
            set {
                this["YManualMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("130")]
        public double YManualMax {
            get {
                return ((double)(this["YManualMax"]));
            }
            set {
                this["YManualMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList Ln {
            get {
                return ((global::System.Collections.ArrayList)(this["Ln"]));
            }
            set {
                this["Ln"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] BbMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["BbMids"]));
            }
            set {
                this["BbMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] RtaMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["RtaMids"]));
            }
            set {
                this["RtaMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] MathBbMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["MathBbMids"]));
            }
            set {
                this["MathBbMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] MathRtaMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["MathRtaMids"]));
            }
            set {
                this["MathRtaMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.DAL.PeriodDefinition[] PeriodDefinitions {
            get {
                return ((global::DataExplorer.DAL.PeriodDefinition[])(this["PeriodDefinitions"]));
            }
            set {
                this["PeriodDefinitions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.HeaderColumnInfo[] HeaderColumnsInfo {
            get {
                return ((global::DataExplorer.HeaderColumnInfo[])(this["HeaderColumnsInfo"]));
            }
            set {
                this["HeaderColumnsInfo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int HeaderColumnSorted {
            get {
                return ((int)(this["HeaderColumnSorted"]));
            }
            set {
                this["HeaderColumnSorted"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ascending")]
        public global::System.ComponentModel.ListSortDirection HeaderColumnSortDirection {
            get {
                return ((global::System.ComponentModel.ListSortDirection)(this["HeaderColumnSortDirection"]));
            }
            set {
                this["HeaderColumnSortDirection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SplitNight {
            get {
                return ((bool)(this["SplitNight"]));
            }
            set {
                this["SplitNight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RtaAuto {
            get {
                return ((bool)(this["RtaAuto"]));
            }
            set {
                this["RtaAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RtaManualMin {
            get {
                return ((double)(this["RtaManualMin"]));
            }
            set {
                this["RtaManualMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("130")]
        public double RtaManualMax {
            get {
                return ((double)(this["RtaManualMax"]));
            }
            set {
                this["RtaManualMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StatsAuto {
            get {
                return ((bool)(this["StatsAuto"]));
            }
            set {
                this["StatsAuto"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double StatsXManualMin {
            get {
                return ((double)(this["StatsXManualMin"]));
            }
            set {
                this["StatsXManualMin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("130")]
        public double StatsXManualMax {
            get {
                return ((double)(this["StatsXManualMax"]));
            }
            set {
                this["StatsXManualMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double StatsYManualMax {
            get {
                return ((double)(this["StatsYManualMax"]));
            }
            set {
                this["StatsYManualMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAuditInToolbar {
            get {
                return ((bool)(this["ShowAuditInToolbar"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] StatMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["StatMids"]));
            }
            set {
                this["StatMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.EditableMarkerTypeRow[] MarkerTypes {
            get {
                return ((global::DataExplorer.EditableMarkerTypeRow[])(this["MarkerTypes"]));
            }
            set {
                this["MarkerTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastExportFolder {
            get {
                return ((string)(this["LastExportFolder"]));
            }
            set {
                this["LastExportFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.DAL.RatingPenalty[] RatingPenalties {
            get {
                return ((global::DataExplorer.DAL.RatingPenalty[])(this["RatingPenalties"]));
            }
            set {
                this["RatingPenalties"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::DataExplorer.DAL.ImpulsePenalty ImpulsePenalty {
            get {
                return ((global::DataExplorer.DAL.ImpulsePenalty)(this["ImpulsePenalty"]));
            }
            set {
                this["ImpulsePenalty"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int RatingMarkerId {
            get {
                return ((int)(this["RatingMarkerId"]));
            }
            set {
                this["RatingMarkerId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.DAL.RatingPeriod[] RatingPeriods {
            get {
                return ((global::DataExplorer.DAL.RatingPeriod[])(this["RatingPeriods"]));
            }
            set {
                this["RatingPeriods"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastStatsExportFolder {
            get {
                return ((string)(this["LastStatsExportFolder"]));
            }
            set {
                this["LastStatsExportFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportConfiguration {
            get {
                return ((bool)(this["ExportConfiguration"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AutoPreferD9")]
        public global::LightningChartLib.WPF.Charting.RendererDeviceType ChartDeviceType {
            get {
                return ((global::LightningChartLib.WPF.Charting.RendererDeviceType)(this["ChartDeviceType"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Culture {
            get {
                return ((string)(this["Culture"]));
            }
            set {
                this["Culture"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public byte[] Logo {
            get {
                return ((byte[])(this["Logo"]));
            }
            set {
                this["Logo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddTmpAtImportWhenLAFmax {
            get {
                return ((bool)(this["AddTmpAtImportWhenLAFmax"]));
            }
            set {
                this["AddTmpAtImportWhenLAFmax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OneSingleProject {
            get {
                return ((bool)(this["OneSingleProject"]));
            }
            set {
                this["OneSingleProject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportTitleVisible {
            get {
                return ((bool)(this["ReportTitleVisible"]));
            }
            set {
                this["ReportTitleVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Project Report")]
        public string ReportTitle {
            get {
                return ((string)(this["ReportTitle"]));
            }
            set {
                this["ReportTitle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartEndDateVisible {
            get {
                return ((bool)(this["StartEndDateVisible"]));
            }
            set {
                this["StartEndDateVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportFirstPageCommentVisible {
            get {
                return ((bool)(this["ReportFirstPageCommentVisible"]));
            }
            set {
                this["ReportFirstPageCommentVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportFirstPageComment {
            get {
                return ((string)(this["ReportFirstPageComment"]));
            }
            set {
                this["ReportFirstPageComment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportResultsVisible {
            get {
                return ((bool)(this["ReportResultsVisible"]));
            }
            set {
                this["ReportResultsVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportLastPageCommentVisible {
            get {
                return ((bool)(this["ReportLastPageCommentVisible"]));
            }
            set {
                this["ReportLastPageCommentVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportLastPageComment {
            get {
                return ((string)(this["ReportLastPageComment"]));
            }
            set {
                this["ReportLastPageComment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogoVisible {
            get {
                return ((bool)(this["LogoVisible"]));
            }
            set {
                this["LogoVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConfigurationVisible {
            get {
                return ((bool)(this["ConfigurationVisible"]));
            }
            set {
                this["ConfigurationVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportBodyCommentVisible {
            get {
                return ((bool)(this["ReportBodyCommentVisible"]));
            }
            set {
                this["ReportBodyCommentVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportBodyComment {
            get {
                return ((string)(this["ReportBodyComment"]));
            }
            set {
                this["ReportBodyComment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SignatureVisible {
            get {
                return ((bool)(this["SignatureVisible"]));
            }
            set {
                this["SignatureVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public byte[] Signature {
            get {
                return ((byte[])(this["Signature"]));
            }
            set {
                this["Signature"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double ChartsRatio {
            get {
                return ((double)(this["ChartsRatio"]));
            }
            set {
                this["ChartsRatio"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChartsPaperScaleInReport {
            get {
                return ((bool)(this["ChartsPaperScaleInReport"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SpectrogramAndSpectrum")]
        public global::DataExplorer.SpectralLayout SpectralLayout {
            get {
                return ((global::DataExplorer.SpectralLayout)(this["SpectralLayout"]));
            }
            set {
                this["SpectralLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportImageVisible {
            get {
                return ((bool)(this["ReportImageVisible"]));
            }
            set {
                this["ReportImageVisible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public byte[] ReportImage {
            get {
                return ((byte[])(this["ReportImage"]));
            }
            set {
                this["ReportImage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] RtaMinMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["RtaMinMids"]));
            }
            set {
                this["RtaMinMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] RtaMaxMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["RtaMaxMids"]));
            }
            set {
                this["RtaMaxMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] RtaInstMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["RtaInstMids"]));
            }
            set {
                this["RtaInstMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::DataExplorer.DAL.MarkersFeature MarkersFeature {
            get {
                return ((global::DataExplorer.DAL.MarkersFeature)(this["MarkersFeature"]));
            }
            set {
                this["MarkersFeature"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddOneOctaveAtImport {
            get {
                return ((bool)(this["AddOneOctaveAtImport"]));
            }
            set {
                this["AddOneOctaveAtImport"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HighlightCurve {
            get {
                return ((bool)(this["HighlightCurve"]));
            }
            set {
                this["HighlightCurve"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.DAL.ConstantLineRow[] ConstantLines {
            get {
                return ((global::DataExplorer.DAL.ConstantLineRow[])(this["ConstantLines"]));
            }
            set {
                this["ConstantLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TransposeExportToExcel {
            get {
                return ((bool)(this["TransposeExportToExcel"]));
            }
            set {
                this["TransposeExportToExcel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SwitchStatsVisibility {
            get {
                return ((bool)(this["SwitchStatsVisibility"]));
            }
            set {
                this["SwitchStatsVisibility"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StatsSingleMarker {
            get {
                return ((bool)(this["StatsSingleMarker"]));
            }
            set {
                this["StatsSingleMarker"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6.3")]
        public double RtaStatsFromFrequency {
            get {
                return ((double)(this["RtaStatsFromFrequency"]));
            }
            set {
                this["RtaStatsFromFrequency"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20000.0")]
        public double RtaStatsToFrequency {
            get {
                return ((double)(this["RtaStatsToFrequency"]));
            }
            set {
                this["RtaStatsToFrequency"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::DataExplorer.SettingsMid[] NlMids {
            get {
                return ((global::DataExplorer.SettingsMid[])(this["NlMids"]));
            }
            set {
                this["NlMids"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Last_user_folder {
            get {
                return ((string)(this["Last_user_folder"]));
            }
            set {
                this["Last_user_folder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Last_install_folder {
            get {
                return ((string)(this["Last_install_folder"]));
            }
            set {
                this["Last_install_folder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogDir {
            get {
                return ((string)(this["LogDir"]));
            }
            set {
                this["LogDir"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double DefaultCurveWidth {
            get {
                return ((double)(this["DefaultCurveWidth"]));
            }
            set {
                this["DefaultCurveWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public double HighlightCurveWidth {
            get {
                return ((double)(this["HighlightCurveWidth"]));
            }
            set {
                this["HighlightCurveWidth"] = value;
            }
        }
    }
}
