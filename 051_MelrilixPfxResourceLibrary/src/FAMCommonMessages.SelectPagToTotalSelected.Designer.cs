namespace Melrilix.Pfx.ResourceLibrary {
    public partial class FAMCommonMessages {
        
        public static string SelectPAG {
            get {
                return ResourceManager.GetString("SelectPAG", resourceCulture);
            }
        }
        
        public static string SelectSecurityGroup {
            get {
                return ResourceManager.GetString("SelectSecurityGroup", resourceCulture);
            }
        }
        
        public static string SelectStaff {
            get {
                return ResourceManager.GetString("SelectStaff", resourceCulture);
            }
        }
        
        public static string SelectStaffPosition {
            get {
                return ResourceManager.GetString("SelectStaffPosition", resourceCulture);
            }
        }
        
        public static string SelectStaffValue1 {
            get {
                return ResourceManager.GetString("SelectStaffValue1", resourceCulture);
            }
        }
        
        public static string SelectStaffValue2 {
            get {
                return ResourceManager.GetString("SelectStaffValue2", resourceCulture);
            }
        }
        
        public static string SelectString1 {
            get {
                return ResourceManager.GetString("SelectString1", resourceCulture);
            }
        }
        
        public static string SelectString2 {
            get {
                return ResourceManager.GetString("SelectString2", resourceCulture);
            }
        }
        
        public static string SelectTemplateMsg {
            get {
                return ResourceManager.GetString("SelectTemplateMsg", resourceCulture);
            }
        }
        
        public static string SelectValueFromAvaList {
            get {
                return ResourceManager.GetString("SelectValueFromAvaList", resourceCulture);
            }
        }
        
        public static string SendNewUserInstructions {
            get {
                return ResourceManager.GetString("SendNewUserInstructions", resourceCulture);
            }
        }
        
        public static string service {
            get {
                return ResourceManager.GetString("service", resourceCulture);
            }
        }
        
        public static string Service_Update_ErrMsg {
            get {
                return ResourceManager.GetString("Service_Update_ErrMsg", resourceCulture);
            }
        }
        
        public static string SetTheReconciliationDate {
            get {
                return ResourceManager.GetString("SetTheReconciliationDate", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsForDocumentToolTip {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsForDocumentToolTip", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsForPortalToolTip {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsForPortalToolTip", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsForPracticeToolTip {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsForPracticeToolTip", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsForTaxToolTip {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsForTaxToolTip", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsLink {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsLink", resourceCulture);
            }
        }
        
        public static string SettingsAndDefaultsToolTip {
            get {
                return ResourceManager.GetString("SettingsAndDefaultsToolTip", resourceCulture);
            }
        }
        
        public static string SetTo {
            get {
                return ResourceManager.GetString("SetTo", resourceCulture);
            }
        }
        
        public static string SGAssignmentAltO {
            get {
                return ResourceManager.GetString("SGAssignmentAltO", resourceCulture);
            }
        }
        
        public static string SGCharacterChecking {
            get {
                return ResourceManager.GetString("SGCharacterChecking", resourceCulture);
            }
        }
        
        public static string SGProfile {
            get {
                return ResourceManager.GetString("SGProfile", resourceCulture);
            }
        }
        
        public static string SGProfileTitle {
            get {
                return ResourceManager.GetString("SGProfileTitle", resourceCulture);
            }
        }
        
        public static string SGText {
            get {
                return ResourceManager.GetString("SGText", resourceCulture);
            }
        }
        
        public static string SGTitle {
            get {
                return ResourceManager.GetString("SGTitle", resourceCulture);
            }
        }
        
        public static string Shareable {
            get {
                return ResourceManager.GetString("Shareable", resourceCulture);
            }
        }
        
        public static string ShortCutAddress {
            get {
                return ResourceManager.GetString("ShortCutAddress", resourceCulture);
            }
        }
        
        public static string ShortCutExcel {
            get {
                return ResourceManager.GetString("ShortCutExcel", resourceCulture);
            }
        }
        
        public static string ShortCutGroupName {
            get {
                return ResourceManager.GetString("ShortCutGroupName", resourceCulture);
            }
        }
        
        public static string ShortcutGroupTooltip {
            get {
                return ResourceManager.GetString("ShortcutGroupTooltip", resourceCulture);
            }
        }
        
        public static string ShortcutTooltip {
            get {
                return ResourceManager.GetString("ShortcutTooltip", resourceCulture);
            }
        }
        
        public static string ShouldTakeItemAdapterParameter {
            get {
                return ResourceManager.GetString("ShouldTakeItemAdapterParameter", resourceCulture);
            }
        }
        
        public static string ShowAllAssignedTooltipForCAG {
            get {
                return ResourceManager.GetString("ShowAllAssignedTooltipForCAG", resourceCulture);
            }
        }
        
        public static string ShowAllAssociatesAssigned {
            get {
                return ResourceManager.GetString("ShowAllAssociatesAssigned", resourceCulture);
            }
        }
        
        public static string ShowAllCAGAssociatesAssigned {
            get {
                return ResourceManager.GetString("ShowAllCAGAssociatesAssigned", resourceCulture);
            }
        }
        
        public static string ShowAllCGAssociatesAssigned {
            get {
                return ResourceManager.GetString("ShowAllCGAssociatesAssigned", resourceCulture);
            }
        }
        
        public static string ShowAssignedClientAccessGroupGridHeader {
            get {
                return ResourceManager.GetString("ShowAssignedClientAccessGroupGridHeader", resourceCulture);
            }
        }
        
        public static string OpenGroup {
            get {
                return ResourceManager.GetString("OpenGroup", resourceCulture);
            }
        }
        
        public static string ShowAssignedClientAccessGroupTitle {
            get {
                return ResourceManager.GetString("ShowAssignedClientAccessGroupTitle", resourceCulture);
            }
        }
        
        public static string ShowDashboardEveryTime {
            get {
                return ResourceManager.GetString("ShowDashboardEveryTime", resourceCulture);
            }
        }
        
        public static string SIPNumber {
            get {
                return ResourceManager.GetString("SIPNumber", resourceCulture);
            }
        }
        
        public static string Sort {
            get {
                return ResourceManager.GetString("Sort", resourceCulture);
            }
        }
        
        public static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        public static string SpecificClients {
            get {
                return ResourceManager.GetString("SpecificClients", resourceCulture);
            }
        }
        
        public static string SpecificSecuredStaff {
            get {
                return ResourceManager.GetString("SpecificSecuredStaff", resourceCulture);
            }
        }
        
        public static string Specificselection {
            get {
                return ResourceManager.GetString("Specificselection", resourceCulture);
            }
        }
        
        public static string SpecificStaff {
            get {
                return ResourceManager.GetString("SpecificStaff", resourceCulture);
            }
        }
        
        public static string SponsorBusinessCode {
            get {
                return ResourceManager.GetString("SponsorBusinessCode", resourceCulture);
            }
        }
        
        public static string SpouceDeceasedDate {
            get {
                return ResourceManager.GetString("SpouceDeceasedDate", resourceCulture);
            }
        }
        
        public static string SpouseBirthDate {
            get {
                return ResourceManager.GetString("SpouseBirthDate", resourceCulture);
            }
        }
        
        public static string SpouseFirstName {
            get {
                return ResourceManager.GetString("SpouseFirstName", resourceCulture);
            }
        }
        
        public static string SpouseLirstName {
            get {
                return ResourceManager.GetString("SpouseLirstName", resourceCulture);
            }
        }
        
        public static string SpouseOccupation {
            get {
                return ResourceManager.GetString("SpouseOccupation", resourceCulture);
            }
        }
        
        public static string Staff {
            get {
                return ResourceManager.GetString("Staff", resourceCulture);
            }
        }
        
        public static string Staff_Attributes {
            get {
                return ResourceManager.GetString("Staff_Attributes", resourceCulture);
            }
        }
        
        public static string STAFF_CUSTOM_FIELDS {
            get {
                return ResourceManager.GetString("STAFF_CUSTOM_FIELDS", resourceCulture);
            }
        }
        
        public static string Staff_ID {
            get {
                return ResourceManager.GetString("Staff_ID", resourceCulture);
            }
        }
        
        public static string StaffAccessGroups {
            get {
                return ResourceManager.GetString("StaffAccessGroups", resourceCulture);
            }
        }
        
        public static string StaffAccessProfile {
            get {
                return ResourceManager.GetString("StaffAccessProfile", resourceCulture);
            }
        }
        
        public static string StaffAltO {
            get {
                return ResourceManager.GetString("StaffAltO", resourceCulture);
            }
        }
        
        public static string StaffAssigned {
            get {
                return ResourceManager.GetString("StaffAssigned", resourceCulture);
            }
        }
        
        public static string Staffattributes {
            get {
                return ResourceManager.GetString("Staffattributes", resourceCulture);
            }
        }
        
        public static string StaffCopySubText {
            get {
                return ResourceManager.GetString("StaffCopySubText", resourceCulture);
            }
        }
        
        public static string StaffDeleteSubText {
            get {
                return ResourceManager.GetString("StaffDeleteSubText", resourceCulture);
            }
        }
        
        public static string StaffDeleteSuperText {
            get {
                return ResourceManager.GetString("StaffDeleteSuperText", resourceCulture);
            }
        }
        
        public static string StaffEditTitle {
            get {
                return ResourceManager.GetString("StaffEditTitle", resourceCulture);
            }
        }
        
        public static string StaffGroupReference {
            get {
                return ResourceManager.GetString("StaffGroupReference", resourceCulture);
            }
        }
        
        public static string StaffId {
            get {
                return ResourceManager.GetString("StaffId", resourceCulture);
            }
        }
        
        public static string StaffID1 {
            get {
                return ResourceManager.GetString("StaffID1", resourceCulture);
            }
        }
        
        public static string StaffIDInvalidCharacterCheck {
            get {
                return ResourceManager.GetString("StaffIDInvalidCharacterCheck", resourceCulture);
            }
        }
        
        public static string StaffIDNullCheck {
            get {
                return ResourceManager.GetString("StaffIDNullCheck", resourceCulture);
            }
        }
        
        public static string StaffImportUtility {
            get {
                return ResourceManager.GetString("StaffImportUtility", resourceCulture);
            }
        }
        
        public static string StaffLink {
            get {
                return ResourceManager.GetString("StaffLink", resourceCulture);
            }
        }
        
        public static string StaffLinkToolTip {
            get {
                return ResourceManager.GetString("StaffLinkToolTip", resourceCulture);
            }
        }
        
        public static string StaffMaintanenceArea {
            get {
                return ResourceManager.GetString("StaffMaintanenceArea", resourceCulture);
            }
        }
        
        public static string StaffManager {
            get {
                return ResourceManager.GetString("StaffManager", resourceCulture);
            }
        }
        
        public static string StaffManagerCommands {
            get {
                return ResourceManager.GetString("StaffManagerCommands", resourceCulture);
            }
        }
        
        public static string StaffManagerOptions {
            get {
                return ResourceManager.GetString("StaffManagerOptions", resourceCulture);
            }
        }
        
        public static string StaffName {
            get {
                return ResourceManager.GetString("StaffName", resourceCulture);
            }
        }
        
        public static string StaffNoteDialogTitle {
            get {
                return ResourceManager.GetString("StaffNoteDialogTitle", resourceCulture);
            }
        }
        
        public static string StaffNotes {
            get {
                return ResourceManager.GetString("StaffNotes", resourceCulture);
            }
        }
        
        public static string StaffOpenAdminSubText {
            get {
                return ResourceManager.GetString("StaffOpenAdminSubText", resourceCulture);
            }
        }
        
        public static string StaffOpenGenSubText {
            get {
                return ResourceManager.GetString("StaffOpenGenSubText", resourceCulture);
            }
        }
        
        public static string StaffOpenSubText {
            get {
                return ResourceManager.GetString("StaffOpenSubText", resourceCulture);
            }
        }
        
        public static string StaffPosition {
            get {
                return ResourceManager.GetString("StaffPosition", resourceCulture);
            }
        }
        
        public static string StaffPositionErrorMessage {
            get {
                return ResourceManager.GetString("StaffPositionErrorMessage", resourceCulture);
            }
        }
        
        public static string StaffPositionWinTitle {
            get {
                return ResourceManager.GetString("StaffPositionWinTitle", resourceCulture);
            }
        }
        
        public static string StaffProfile {
            get {
                return ResourceManager.GetString("StaffProfile", resourceCulture);
            }
        }
        
        public static string StaffProfileSaveConfirmation {
            get {
                return ResourceManager.GetString("StaffProfileSaveConfirmation", resourceCulture);
            }
        }
        
        public static string StaffProfileSymbol {
            get {
                return ResourceManager.GetString("StaffProfileSymbol", resourceCulture);
            }
        }
        
        public static string StaffReference {
            get {
                return ResourceManager.GetString("StaffReference", resourceCulture);
            }
        }
        
        public static string Staffs {
            get {
                return ResourceManager.GetString("Staffs", resourceCulture);
            }
        }
        
        public static string Staffsave {
            get {
                return ResourceManager.GetString("Staffsave", resourceCulture);
            }
        }
        
        public static string StaffSecAltO {
            get {
                return ResourceManager.GetString("StaffSecAltO", resourceCulture);
            }
        }
        
        public static string StaffSubText {
            get {
                return ResourceManager.GetString("StaffSubText", resourceCulture);
            }
        }
        
        public static string StaffSuperText {
            get {
                return ResourceManager.GetString("StaffSuperText", resourceCulture);
            }
        }
        
        public static string StaffTemplate {
            get {
                return ResourceManager.GetString("StaffTemplate", resourceCulture);
            }
        }
        
        public static string StaffTemplateAltO {
            get {
                return ResourceManager.GetString("StaffTemplateAltO", resourceCulture);
            }
        }
        
        public static string StaffTemplates {
            get {
                return ResourceManager.GetString("StaffTemplates", resourceCulture);
            }
        }
        
        public static string StaffViews {
            get {
                return ResourceManager.GetString("StaffViews", resourceCulture);
            }
        }
        
        public static string StaffWithAccessAltA {
            get {
                return ResourceManager.GetString("StaffWithAccessAltA", resourceCulture);
            }
        }
        
        public static string StartANewReturn {
            get {
                return ResourceManager.GetString("StartANewReturn", resourceCulture);
            }
        }
        
        public static string StateID {
            get {
                return ResourceManager.GetString("StateID", resourceCulture);
            }
        }
        
        public static string StateIncorporated {
            get {
                return ResourceManager.GetString("StateIncorporated", resourceCulture);
            }
        }
        
        public static string StateProvince {
            get {
                return ResourceManager.GetString("StateProvince", resourceCulture);
            }
        }
        
        public static string StatetaxID {
            get {
                return ResourceManager.GetString("StatetaxID", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StatusChanged1 {
            get {
                return ResourceManager.GetString("StatusChanged1", resourceCulture);
            }
        }
        
        public static string StatusChanged2 {
            get {
                return ResourceManager.GetString("StatusChanged2", resourceCulture);
            }
        }
        
        public static string StatusTracker {
            get {
                return ResourceManager.GetString("StatusTracker", resourceCulture);
            }
        }
        
        public static string StickyNoteClosedInDashboardMessage {
            get {
                return ResourceManager.GetString("StickyNoteClosedInDashboardMessage", resourceCulture);
            }
        }
        
        public static string StickyNoteClosedInDashboardMessageBoxTitle {
            get {
                return ResourceManager.GetString("StickyNoteClosedInDashboardMessageBoxTitle", resourceCulture);
            }
        }
        
        public static string StickyNoteClosedInDashboardMessageTitle {
            get {
                return ResourceManager.GetString("StickyNoteClosedInDashboardMessageTitle", resourceCulture);
            }
        }
        
        public static string StickyNoteDeletedMessage {
            get {
                return ResourceManager.GetString("StickyNoteDeletedMessage", resourceCulture);
            }
        }
        
        public static string StickyNoteDeletedMessageTitle {
            get {
                return ResourceManager.GetString("StickyNoteDeletedMessageTitle", resourceCulture);
            }
        }
        
        public static string StickyNoteFeatureNotAvailableMessage {
            get {
                return ResourceManager.GetString("StickyNoteFeatureNotAvailableMessage", resourceCulture);
            }
        }
        
        public static string StickyNoteFeatureNotAvailableMessageTitle {
            get {
                return ResourceManager.GetString("StickyNoteFeatureNotAvailableMessageTitle", resourceCulture);
            }
        }
        
        public static string StickyNoteEmpty {
            get {
                return ResourceManager.GetString("StickyNoteEmpty", resourceCulture);
            }
        }
        
        public static string StickyNoteMovedMessage {
            get {
                return ResourceManager.GetString("StickyNoteMovedMessage", resourceCulture);
            }
        }
        
        public static string StickyNoteMovedMessageBoxTitle {
            get {
                return ResourceManager.GetString("StickyNoteMovedMessageBoxTitle", resourceCulture);
            }
        }
        
        public static string StickyNoteMovedMessageTitle {
            get {
                return ResourceManager.GetString("StickyNoteMovedMessageTitle", resourceCulture);
            }
        }
        
        public static string StrConfirmationMessage {
            get {
                return ResourceManager.GetString("StrConfirmationMessage", resourceCulture);
            }
        }
        
        public static string StrDeletedMultipleClientAssociateContactNoteError {
            get {
                return ResourceManager.GetString("StrDeletedMultipleClientAssociateContactNoteError", resourceCulture);
            }
        }
        
        public static string StrDeletedMultipleClientContactNoteError {
            get {
                return ResourceManager.GetString("StrDeletedMultipleClientContactNoteError", resourceCulture);
            }
        }
        
        public static string StrDeletedMultipleNoteErrorMessage {
            get {
                return ResourceManager.GetString("StrDeletedMultipleNoteErrorMessage", resourceCulture);
            }
        }
        
        public static string StrDeletedSingleClientAssociateContactNoteError {
            get {
                return ResourceManager.GetString("StrDeletedSingleClientAssociateContactNoteError", resourceCulture);
            }
        }
        
        public static string StrDeletedSingleClientContactNoteError {
            get {
                return ResourceManager.GetString("StrDeletedSingleClientContactNoteError", resourceCulture);
            }
        }
        
        public static string StrDeletedSingleNoteErrorMessage {
            get {
                return ResourceManager.GetString("StrDeletedSingleNoteErrorMessage", resourceCulture);
            }
        }
        
        public static string StrDeletedMultipleStaffNoteErrorMessage {
            get {
                return ResourceManager.GetString("StrDeletedMultipleStaffNoteErrorMessage", resourceCulture);
            }
        }
        
        public static string StrDeletedSingleStaffNoteErrorMessage {
            get {
                return ResourceManager.GetString("StrDeletedSingleStaffNoteErrorMessage", resourceCulture);
            }
        }
        
        public static string StrErrorMessage {
            get {
                return ResourceManager.GetString("StrErrorMessage", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        public static string String3 {
            get {
                return ResourceManager.GetString("String3", resourceCulture);
            }
        }
        
        public static string String4 {
            get {
                return ResourceManager.GetString("String4", resourceCulture);
            }
        }
        
        public static string String5 {
            get {
                return ResourceManager.GetString("String5", resourceCulture);
            }
        }
        
        public static string StrMultipleNotesDialogCaption {
            get {
                return ResourceManager.GetString("StrMultipleNotesDialogCaption", resourceCulture);
            }
        }
        
        public static string StrSingleNotesDialogCaption {
            get {
                return ResourceManager.GetString("StrSingleNotesDialogCaption", resourceCulture);
            }
        }
        
        public static string SubID {
            get {
                return ResourceManager.GetString("SubID", resourceCulture);
            }
        }
        
        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        public static string SubType {
            get {
                return ResourceManager.GetString("SubType", resourceCulture);
            }
        }
        
        public static string Suffix {
            get {
                return ResourceManager.GetString("Suffix", resourceCulture);
            }
        }
        
        public static string SystemEmail {
            get {
                return ResourceManager.GetString("SystemEmail", resourceCulture);
            }
        }
        
        public static string SystemEmailBlank {
            get {
                return ResourceManager.GetString("SystemEmailBlank", resourceCulture);
            }
        }
        
        public static string SystemEmailDomainNullCheck {
            get {
                return ResourceManager.GetString("SystemEmailDomainNullCheck", resourceCulture);
            }
        }
        
        public static string SystemEmailDomainNullChk {
            get {
                return ResourceManager.GetString("SystemEmailDomainNullChk", resourceCulture);
            }
        }
        
        public static string SystemEmailEntryRequired {
            get {
                return ResourceManager.GetString("SystemEmailEntryRequired", resourceCulture);
            }
        }
        
        public static string SystemEmailHelpIcon {
            get {
                return ResourceManager.GetString("SystemEmailHelpIcon", resourceCulture);
            }
        }
        
        public static string SystemEmailNullCheck {
            get {
                return ResourceManager.GetString("SystemEmailNullCheck", resourceCulture);
            }
        }
        
        public static string SystemEmailUserIDNullChk {
            get {
                return ResourceManager.GetString("SystemEmailUserIDNullChk", resourceCulture);
            }
        }
        
        public static string Tax {
            get {
                return ResourceManager.GetString("Tax", resourceCulture);
            }
        }
        
        public static string TaxNoteTitle {
            get {
                return ResourceManager.GetString("TaxNoteTitle", resourceCulture);
            }
        }
        
        public static string TaxProcessing {
            get {
                return ResourceManager.GetString("TaxProcessing", resourceCulture);
            }
        }
        
        public static string TaxProcessingToolTip {
            get {
                return ResourceManager.GetString("TaxProcessingToolTip", resourceCulture);
            }
        }
        
        public static string TaxType {
            get {
                return ResourceManager.GetString("TaxType", resourceCulture);
            }
        }
        
        public static string TaxTypeUpperCase {
            get {
                return ResourceManager.GetString("TaxTypeUpperCase", resourceCulture);
            }
        }
        
        public static string Team {
            get {
                return ResourceManager.GetString("Team", resourceCulture);
            }
        }
        
        public static string TeamAltO {
            get {
                return ResourceManager.GetString("TeamAltO", resourceCulture);
            }
        }
        
        public static string TeamAssigmentAltO {
            get {
                return ResourceManager.GetString("TeamAssigmentAltO", resourceCulture);
            }
        }
        
        public static string TeamCopySubText {
            get {
                return ResourceManager.GetString("TeamCopySubText", resourceCulture);
            }
        }
        
        public static string TeamDeleteSubText {
            get {
                return ResourceManager.GetString("TeamDeleteSubText", resourceCulture);
            }
        }
        
        public static string TeamDeleteSuperText {
            get {
                return ResourceManager.GetString("TeamDeleteSuperText", resourceCulture);
            }
        }
        
        public static string TeamOpenAssignsubText {
            get {
                return ResourceManager.GetString("TeamOpenAssignsubText", resourceCulture);
            }
        }
        
        public static string TeamOpenGeneralsubText {
            get {
                return ResourceManager.GetString("TeamOpenGeneralsubText", resourceCulture);
            }
        }
        
        public static string TeamOpenSubText {
            get {
                return ResourceManager.GetString("TeamOpenSubText", resourceCulture);
            }
        }
        
        public static string TeamReference {
            get {
                return ResourceManager.GetString("TeamReference", resourceCulture);
            }
        }
        
        public static string Teams {
            get {
                return ResourceManager.GetString("Teams", resourceCulture);
            }
        }
        
        public static string TeamsLink {
            get {
                return ResourceManager.GetString("TeamsLink", resourceCulture);
            }
        }
        
        public static string TeamsProfile {
            get {
                return ResourceManager.GetString("TeamsProfile", resourceCulture);
            }
        }
        
        public static string TeamSubText {
            get {
                return ResourceManager.GetString("TeamSubText", resourceCulture);
            }
        }
        
        public static string TeamSuperText {
            get {
                return ResourceManager.GetString("TeamSuperText", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string TemplateCopySubText {
            get {
                return ResourceManager.GetString("TemplateCopySubText", resourceCulture);
            }
        }
        
        public static string TemplateDeleted {
            get {
                return ResourceManager.GetString("TemplateDeleted", resourceCulture);
            }
        }
        
        public static string TemplateDeleteSubText {
            get {
                return ResourceManager.GetString("TemplateDeleteSubText", resourceCulture);
            }
        }
        
        public static string TemplateDeleteSuperText {
            get {
                return ResourceManager.GetString("TemplateDeleteSuperText", resourceCulture);
            }
        }
        
        public static string TemplateDetailsAltO {
            get {
                return ResourceManager.GetString("TemplateDetailsAltO", resourceCulture);
            }
        }
        
        public static string TemplateMainTitle {
            get {
                return ResourceManager.GetString("TemplateMainTitle", resourceCulture);
            }
        }
        
        public static string TemplateName {
            get {
                return ResourceManager.GetString("TemplateName", resourceCulture);
            }
        }
        
        public static string TemplateNameInplaceErrorMsg {
            get {
                return ResourceManager.GetString("TemplateNameInplaceErrorMsg", resourceCulture);
            }
        }
        
        public static string TemplateOpenAddrPhoneTabSubText {
            get {
                return ResourceManager.GetString("TemplateOpenAddrPhoneTabSubText", resourceCulture);
            }
        }
        
        public static string TemplateOpenGeneralTabSubText {
            get {
                return ResourceManager.GetString("TemplateOpenGeneralTabSubText", resourceCulture);
            }
        }
        
        public static string TemplateOpenSubText {
            get {
                return ResourceManager.GetString("TemplateOpenSubText", resourceCulture);
            }
        }
        
        public static string Templates {
            get {
                return ResourceManager.GetString("Templates", resourceCulture);
            }
        }
        
        public static string TemplateSaveConfirmation {
            get {
                return ResourceManager.GetString("TemplateSaveConfirmation", resourceCulture);
            }
        }
        
        public static string TemplateSaveConfirmation1 {
            get {
                return ResourceManager.GetString("TemplateSaveConfirmation1", resourceCulture);
            }
        }
        
        public static string TemplateSubText {
            get {
                return ResourceManager.GetString("TemplateSubText", resourceCulture);
            }
        }
        
        public static string TemplateSuperText {
            get {
                return ResourceManager.GetString("TemplateSuperText", resourceCulture);
            }
        }
        
        public static string TemplateTitle {
            get {
                return ResourceManager.GetString("TemplateTitle", resourceCulture);
            }
        }
        
        public static string TemplateTitle2 {
            get {
                return ResourceManager.GetString("TemplateTitle2", resourceCulture);
            }
        }
        
        public static string TemplateValidationTitle {
            get {
                return ResourceManager.GetString("TemplateValidationTitle", resourceCulture);
            }
        }
        
        public static string TemporaryFilter {
            get {
                return ResourceManager.GetString("TemporaryFilter", resourceCulture);
            }
        }
        
        public static string TemporaryFilterValue {
            get {
                return ResourceManager.GetString("TemporaryFilterValue", resourceCulture);
            }
        }
        
        public static string Terminated {
            get {
                return ResourceManager.GetString("Terminated", resourceCulture);
            }
        }
        
        public static string TerminatedStaffMsg {
            get {
                return ResourceManager.GetString("TerminatedStaffMsg", resourceCulture);
            }
        }
        
        public static string TextForAssignedStaffUnderCAG {
            get {
                return ResourceManager.GetString("TextForAssignedStaffUnderCAG", resourceCulture);
            }
        }
        
        public static string TextForAssignedStaffUnderPAG {
            get {
                return ResourceManager.GetString("TextForAssignedStaffUnderPAG", resourceCulture);
            }
        }
        
        public static string TextForAssignedStaffUnderSAG {
            get {
                return ResourceManager.GetString("TextForAssignedStaffUnderSAG", resourceCulture);
            }
        }
        
        public static string TextForAssignedStaffUnderUSG {
            get {
                return ResourceManager.GetString("TextForAssignedStaffUnderUSG", resourceCulture);
            }
        }
        
        public static string TextForSecuredStaffUnderSAG {
            get {
                return ResourceManager.GetString("TextForSecuredStaffUnderSAG", resourceCulture);
            }
        }
        
        public static string The {
            get {
                return ResourceManager.GetString("The", resourceCulture);
            }
        }
        
        public static string The1 {
            get {
                return ResourceManager.GetString("The1", resourceCulture);
            }
        }
        
        public static string TheClientGroupServiceRaisedSomeExceptionsCouldNotRetrieveTheClientGroupData {
            get {
                return ResourceManager.GetString("TheClientGroupServiceRaisedSomeExceptionsCouldNotRetrieveTheClientGroupData", resourceCulture);
            }
        }
        
        public static string TheStaff {
            get {
                return ResourceManager.GetString("TheStaff", resourceCulture);
            }
        }
        
        public static string TimeCapture {
            get {
                return ResourceManager.GetString("TimeCapture", resourceCulture);
            }
        }
        
        public static string TimeCaptureToolTip {
            get {
                return ResourceManager.GetString("TimeCaptureToolTip", resourceCulture);
            }
        }
        
        public static string TimeOutExceptionOccured {
            get {
                return ResourceManager.GetString("TimeOutExceptionOccured", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TitleConcurrency {
            get {
                return ResourceManager.GetString("TitleConcurrency", resourceCulture);
            }
        }
        
        public static string TitleConditionAlreadyAdded {
            get {
                return ResourceManager.GetString("TitleConditionAlreadyAdded", resourceCulture);
            }
        }
        
        public static string TitleDeleteNotification {
            get {
                return ResourceManager.GetString("TitleDeleteNotification", resourceCulture);
            }
        }
        
        public static string TitleNotificationsSave {
            get {
                return ResourceManager.GetString("TitleNotificationsSave", resourceCulture);
            }
        }
        
        public static string TitleSaveConfirmation {
            get {
                return ResourceManager.GetString("TitleSaveConfirmation", resourceCulture);
            }
        }
        
        public static string TitleUpdateClientGroup {
            get {
                return ResourceManager.GetString("TitleUpdateClientGroup", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string TodoFolderName {
            get {
                return ResourceManager.GetString("TodoFolderName", resourceCulture);
            }
        }
        
        public static string TodoViewName {
            get {
                return ResourceManager.GetString("TodoViewName", resourceCulture);
            }
        }
        
        public static string TooltipAddNotification {
            get {
                return ResourceManager.GetString("TooltipAddNotification", resourceCulture);
            }
        }
        
        public static string TooltipAddRecipient {
            get {
                return ResourceManager.GetString("TooltipAddRecipient", resourceCulture);
            }
        }
        
        public static string TooltipCopyCondition {
            get {
                return ResourceManager.GetString("TooltipCopyCondition", resourceCulture);
            }
        }
        
        public static string TooltipRemove {
            get {
                return ResourceManager.GetString("TooltipRemove", resourceCulture);
            }
        }
        
        public static string TotalCAGSelected {
            get {
                return ResourceManager.GetString("TotalCAGSelected", resourceCulture);
            }
        }
        
        public static string TotalPAGSelected {
            get {
                return ResourceManager.GetString("TotalPAGSelected", resourceCulture);
            }
        }
        
        public static string TotalRecords {
            get {
                return ResourceManager.GetString("TotalRecords", resourceCulture);
            }
        }
        
        public static string TotalRolesSelected {
            get {
                return ResourceManager.GetString("TotalRolesSelected", resourceCulture);
            }
        }
        
        public static string TotalSAGSelected {
            get {
                return ResourceManager.GetString("TotalSAGSelected", resourceCulture);
            }
        }
        
        public static string TotalSelected {
            get {
                return ResourceManager.GetString("TotalSelected", resourceCulture);
            }
        }
    }
}
