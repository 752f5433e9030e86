namespace Melrilix.Pfx.ResourceLibrary {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class FAMCommonMessages {

        public static string CommandLineNotFound {
            get {
                return ResourceManager.GetString("CommandLineNotFound", resourceCulture);
            }
        }
        
        public static string COMMON_MESSAGE_HEADER {
            get {
                return ResourceManager.GetString("COMMON_MESSAGE_HEADER", resourceCulture);
            }
        }
        
        public static string CommunicationException {
            get {
                return ResourceManager.GetString("CommunicationException", resourceCulture);
            }
        }
        
        public static string ConCur_Msg {
            get {
                return ResourceManager.GetString("ConCur_Msg", resourceCulture);
            }
        }
        
        public static string CONCURR_CREATE_TITLE {
            get {
                return ResourceManager.GetString("CONCURR_CREATE_TITLE", resourceCulture);
            }
        }
        
        public static string CONCURR_UPDATE_TITLE {
            get {
                return ResourceManager.GetString("CONCURR_UPDATE_TITLE", resourceCulture);
            }
        }
        
        public static string ConcurrencyError {
            get {
                return ResourceManager.GetString("ConcurrencyError", resourceCulture);
            }
        }
        
        public static string ConcurrencyMsg1 {
            get {
                return ResourceManager.GetString("ConcurrencyMsg1", resourceCulture);
            }
        }
        
        public static string ConcurrencyObject {
            get {
                return ResourceManager.GetString("ConcurrencyObject", resourceCulture);
            }
        }
        
        public static string ConcurrenyClientContactTitle {
            get {
                return ResourceManager.GetString("ConcurrenyClientContactTitle", resourceCulture);
            }
        }
        
        public static string ConcurrenyID {
            get {
                return ResourceManager.GetString("ConcurrenyID", resourceCulture);
            }
        }
        
        public static string Condition {
            get {
                return ResourceManager.GetString("Condition", resourceCulture);
            }
        }
        
        public static string ConditionAlreadyAddedMessage {
            get {
                return ResourceManager.GetString("ConditionAlreadyAddedMessage", resourceCulture);
            }
        }
        
        public static string ConditionSkipMessage {
            get {
                return ResourceManager.GetString("ConditionSkipMessage", resourceCulture);
            }
        }
        
        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        public static string ConfigureNotifications {
            get {
                return ResourceManager.GetString("ConfigureNotifications", resourceCulture);
            }
        }
        
        public static string ContactCategory {
            get {
                return ResourceManager.GetString("ContactCategory", resourceCulture);
            }
        }
        
        public static string ContactMsg {
            get {
                return ResourceManager.GetString("ContactMsg", resourceCulture);
            }
        }
        
        public static string ContactNoteReference {
            get {
                return ResourceManager.GetString("ContactNoteReference", resourceCulture);
            }
        }
        
        public static string ContactNotesGridTitle {
            get {
                return ResourceManager.GetString("ContactNotesGridTitle", resourceCulture);
            }
        }
        
        public static string ContactProfielSaveTitle {
            get {
                return ResourceManager.GetString("ContactProfielSaveTitle", resourceCulture);
            }
        }
        
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        public static string ContactSaveConfirmationMsg {
            get {
                return ResourceManager.GetString("ContactSaveConfirmationMsg", resourceCulture);
            }
        }
        
        public static string ContactSaveTitle {
            get {
                return ResourceManager.GetString("ContactSaveTitle", resourceCulture);
            }
        }
        
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        public static string ContinueClicked {
            get {
                return ResourceManager.GetString("ContinueClicked", resourceCulture);
            }
        }
        
        public static string ConvertReturnsFromAnotherVendor {
            get {
                return ResourceManager.GetString("ConvertReturnsFromAnotherVendor", resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        public static string CopyClientAssociate {
            get {
                return ResourceManager.GetString("CopyClientAssociate", resourceCulture);
            }
        }
        
        public static string CopyClientContact {
            get {
                return ResourceManager.GetString("CopyClientContact", resourceCulture);
            }
        }
        
        public static string CopyStaff {
            get {
                return ResourceManager.GetString("CopyStaff", resourceCulture);
            }
        }
        
        public static string CopyValidate {
            get {
                return ResourceManager.GetString("CopyValidate", resourceCulture);
            }
        }
        
        public static string CorporationName1 {
            get {
                return ResourceManager.GetString("CorporationName1", resourceCulture);
            }
        }
        
        public static string CorporationName2 {
            get {
                return ResourceManager.GetString("CorporationName2", resourceCulture);
            }
        }
        
        public static string CorrectARTransactions {
            get {
                return ResourceManager.GetString("CorrectARTransactions", resourceCulture);
            }
        }
        
        public static string Corrections {
            get {
                return ResourceManager.GetString("Corrections", resourceCulture);
            }
        }
        
        public static string CorrectionsToolTip {
            get {
                return ResourceManager.GetString("CorrectionsToolTip", resourceCulture);
            }
        }
        
        public static string CorrespondenceManagerLink {
            get {
                return ResourceManager.GetString("CorrespondenceManagerLink", resourceCulture);
            }
        }
        
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }
        
        public static string CountryRegion {
            get {
                return ResourceManager.GetString("CountryRegion", resourceCulture);
            }
        }
        
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        public static string CreateANewView {
            get {
                return ResourceManager.GetString("CreateANewView", resourceCulture);
            }
        }
        
        public static string CreateAProject {
            get {
                return ResourceManager.GetString("CreateAProject", resourceCulture);
            }
        }
        
        public static string CreateClientAccessGroupToolTip {
            get {
                return ResourceManager.GetString("CreateClientAccessGroupToolTip", resourceCulture);
            }
        }
        
        public static string CreateClientAssociate {
            get {
                return ResourceManager.GetString("CreateClientAssociate", resourceCulture);
            }
        }
        
        public static string CreateClientContact {
            get {
                return ResourceManager.GetString("CreateClientContact", resourceCulture);
            }
        }
        
        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }
        
        public static string CreatedOn {
            get {
                return ResourceManager.GetString("CreatedOn", resourceCulture);
            }
        }
        
        public static string CreateNoteErrorTitle {
            get {
                return ResourceManager.GetString("CreateNoteErrorTitle", resourceCulture);
            }
        }
        
        public static string CreateTemplate {
            get {
                return ResourceManager.GetString("CreateTemplate", resourceCulture);
            }
        }
        
        public static string Criteria_Delete_Msg {
            get {
                return ResourceManager.GetString("Criteria_Delete_Msg", resourceCulture);
            }
        }
        
        public static string CriteriaMsg {
            get {
                return ResourceManager.GetString("CriteriaMsg", resourceCulture);
            }
        }
        
        public static string CurrentSalary {
            get {
                return ResourceManager.GetString("CurrentSalary", resourceCulture);
            }
        }
        
        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        public static string CustomClientName1 {
            get {
                return ResourceManager.GetString("CustomClientName1", resourceCulture);
            }
        }
        
        public static string CustomClientName2 {
            get {
                return ResourceManager.GetString("CustomClientName2", resourceCulture);
            }
        }
        
        public static string CustomClientSubTypeDesInvalid {
            get {
                return ResourceManager.GetString("CustomClientSubTypeDesInvalid", resourceCulture);
            }
        }
        
        public static string CustomClientType {
            get {
                return ResourceManager.GetString("CustomClientType", resourceCulture);
            }
        }
        
        public static string CustomClientTypeDesInvalid {
            get {
                return ResourceManager.GetString("CustomClientTypeDesInvalid", resourceCulture);
            }
        }
        
        public static string CustomClientTypeErrorMessage {
            get {
                return ResourceManager.GetString("CustomClientTypeErrorMessage", resourceCulture);
            }
        }
        
        public static string CustomFieldLayoutDefaultValue {
            get {
                return ResourceManager.GetString("CustomFieldLayoutDefaultValue", resourceCulture);
            }
        }
        
        public static string CustomFieldLayoutLabel {
            get {
                return ResourceManager.GetString("CustomFieldLayoutLabel", resourceCulture);
            }
        }
        
        public static string CustomFieldReference {
            get {
                return ResourceManager.GetString("CustomFieldReference", resourceCulture);
            }
        }
        
        public static string CustomFields {
            get {
                return ResourceManager.GetString("CustomFields", resourceCulture);
            }
        }
        
        public static string CustomFieldsCancelMsg {
            get {
                return ResourceManager.GetString("CustomFieldsCancelMsg", resourceCulture);
            }
        }
        
        public static string CustomFieldsText {
            get {
                return ResourceManager.GetString("CustomFieldsText", resourceCulture);
            }
        }
        
        public static string CustomFieldTextMaxLenValidation {
            get {
                return ResourceManager.GetString("CustomFieldTextMaxLenValidation", resourceCulture);
            }
        }
        
        public static string CustomFieldTitle {
            get {
                return ResourceManager.GetString("CustomFieldTitle", resourceCulture);
            }
        }
        
        public static string CustomFieldValidDateFormatMsg {
            get {
                return ResourceManager.GetString("CustomFieldValidDateFormatMsg", resourceCulture);
            }
        }
        
        public static string CustomFieldValuesAdminstrative {
            get {
                return ResourceManager.GetString("CustomFieldValuesAdminstrative", resourceCulture);
            }
        }
        
        public static string CustomFieldValuesGeneral {
            get {
                return ResourceManager.GetString("CustomFieldValuesGeneral", resourceCulture);
            }
        }
        
        public static string CustomFileds {
            get {
                return ResourceManager.GetString("CustomFileds", resourceCulture);
            }
        }
        
        public static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        public static string CustomSecurityLevel {
            get {
                return ResourceManager.GetString("CustomSecurityLevel", resourceCulture);
            }
        }
        
        public static string CustomStaffRates {
            get {
                return ResourceManager.GetString("CustomStaffRates", resourceCulture);
            }
        }
        
        public static string CustomSubClientType {
            get {
                return ResourceManager.GetString("CustomSubClientType", resourceCulture);
            }
        }
        
        public static string DashboardLayoutSaveSuccessfully {
            get {
                return ResourceManager.GetString("DashboardLayoutSaveSuccessfully", resourceCulture);
            }
        }
        
        public static string Dateacquired {
            get {
                return ResourceManager.GetString("Dateacquired", resourceCulture);
            }
        }
        
        public static string DateCleared {
            get {
                return ResourceManager.GetString("DateCleared", resourceCulture);
            }
        }
        
        public static string DateCreated {
            get {
                return ResourceManager.GetString("DateCreated", resourceCulture);
            }
        }
        
        public static string DateEntityCreated {
            get {
                return ResourceManager.GetString("DateEntityCreated", resourceCulture);
            }
        }
        
        public static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }
        
        public static string DateFormat1 {
            get {
                return ResourceManager.GetString("DateFormat1", resourceCulture);
            }
        }
        
        public static string DateIncorporate {
            get {
                return ResourceManager.GetString("DateIncorporate", resourceCulture);
            }
        }
        
        public static string DateIncorporated {
            get {
                return ResourceManager.GetString("DateIncorporated", resourceCulture);
            }
        }
        
        public static string DBoardLayoutCannotBeNull {
            get {
                return ResourceManager.GetString("DBoardLayoutCannotBeNull", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string DEFAULT_SELECTION_TEXT {
            get {
                return ResourceManager.GetString("DEFAULT_SELECTION_TEXT", resourceCulture);
            }
        }
        
        public static string DefaultSelection {
            get {
                return ResourceManager.GetString("DefaultSelection", resourceCulture);
            }
        }
        
        public static string DefaultTemplate {
            get {
                return ResourceManager.GetString("DefaultTemplate", resourceCulture);
            }
        }
        
        public static string DefaultTransactionReviews {
            get {
                return ResourceManager.GetString("DefaultTransactionReviews", resourceCulture);
            }
        }
        
        public static string DefineStatusTrackerStatusTitle {
            get {
                return ResourceManager.GetString("DefineStatusTrackerStatusTitle", resourceCulture);
            }
        }
        
        public static string DefineWorkstreamlists {
            get {
                return ResourceManager.GetString("DefineWorkstreamlists", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeleteCAG {
            get {
                return ResourceManager.GetString("DeleteCAG", resourceCulture);
            }
        }
        
        public static string DeleteClientAssociateContactNote {
            get {
                return ResourceManager.GetString("DeleteClientAssociateContactNote", resourceCulture);
            }
        }
        
        public static string DeleteClientContactNote {
            get {
                return ResourceManager.GetString("DeleteClientContactNote", resourceCulture);
            }
        }
        
        public static string DeleteClientContactTitle {
            get {
                return ResourceManager.GetString("DeleteClientContactTitle", resourceCulture);
            }
        }
        
        public static string DeleteClientNote {
            get {
                return ResourceManager.GetString("DeleteClientNote", resourceCulture);
            }
        }
        
        public static string DeleteClientNotes {
            get {
                return ResourceManager.GetString("DeleteClientNotes", resourceCulture);
            }
        }
        
        public static string DeleteConfirmationMsg1 {
            get {
                return ResourceManager.GetString("DeleteConfirmationMsg1", resourceCulture);
            }
        }
        
        public static string DeleteConfirmationMsg2 {
            get {
                return ResourceManager.GetString("DeleteConfirmationMsg2", resourceCulture);
            }
        }
        
        public static string DeleteConfirmationMsg3 {
            get {
                return ResourceManager.GetString("DeleteConfirmationMsg3", resourceCulture);
            }
        }
        
        public static string DeleteCustomClientType {
            get {
                return ResourceManager.GetString("DeleteCustomClientType", resourceCulture);
            }
        }
        
        public static string DeletedMsgText1 {
            get {
                return ResourceManager.GetString("DeletedMsgText1", resourceCulture);
            }
        }
        
        public static string DeleteFilters {
            get {
                return ResourceManager.GetString("DeleteFilters", resourceCulture);
            }
        }
        
        public static string DeleteFiltersMsg {
            get {
                return ResourceManager.GetString("DeleteFiltersMsg", resourceCulture);
            }
        }
        
        public static string DeleteMsg {
            get {
                return ResourceManager.GetString("DeleteMsg", resourceCulture);
            }
        }
        
        public static string DeleteMsg1 {
            get {
                return ResourceManager.GetString("DeleteMsg1", resourceCulture);
            }
        }
        
        public static string DeletePAG {
            get {
                return ResourceManager.GetString("DeletePAG", resourceCulture);
            }
        }
        
        public static string DeleteReferenceMsg1 {
            get {
                return ResourceManager.GetString("DeleteReferenceMsg1", resourceCulture);
            }
        }
        
        public static string DeleteReferenceMsg2 {
            get {
                return ResourceManager.GetString("DeleteReferenceMsg2", resourceCulture);
            }
        }
        
        public static string DeleteReferenceMsg3 {
            get {
                return ResourceManager.GetString("DeleteReferenceMsg3", resourceCulture);
            }
        }
        
        public static string DeleteRole {
            get {
                return ResourceManager.GetString("DeleteRole", resourceCulture);
            }
        }
        
        public static string RoleEntity {
            get {
                return ResourceManager.GetString("RoleEntity", resourceCulture);
            }
        }
        
        public static string DeleteSAG {
            get {
                return ResourceManager.GetString("DeleteSAG", resourceCulture);
            }
        }
        
        public static string DeleteStaff {
            get {
                return ResourceManager.GetString("DeleteStaff", resourceCulture);
            }
        }
        
        public static string DeleteStaffNotesDialogTitle {
            get {
                return ResourceManager.GetString("DeleteStaffNotesDialogTitle", resourceCulture);
            }
        }
        
        public static string DeleteStaffNotesMsg {
            get {
                return ResourceManager.GetString("DeleteStaffNotesMsg", resourceCulture);
            }
        }
        
        public static string DeleteStaffSkills {
            get {
                return ResourceManager.GetString("DeleteStaffSkills", resourceCulture);
            }
        }
        
        public static string DeleteStaffTemplate {
            get {
                return ResourceManager.GetString("DeleteStaffTemplate", resourceCulture);
            }
        }
        
        public static string DeleteSubClientType {
            get {
                return ResourceManager.GetString("DeleteSubClientType", resourceCulture);
            }
        }
        
        public static string DeleteSuccessMsg {
            get {
                return ResourceManager.GetString("DeleteSuccessMsg", resourceCulture);
            }
        }
        
        public static string DeleteValidate {
            get {
                return ResourceManager.GetString("DeleteValidate", resourceCulture);
            }
        }
        
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        public static string DepartmentErrorText {
            get {
                return ResourceManager.GetString("DepartmentErrorText", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DisconnectedPaneLabel {
            get {
                return ResourceManager.GetString("DisconnectedPaneLabel", resourceCulture);
            }
        }
        
        public static string DisplaySequenceNumber {
            get {
                return ResourceManager.GetString("DisplaySequenceNumber", resourceCulture);
            }
        }
        
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        public static string DocumentAudits {
            get {
                return ResourceManager.GetString("DocumentAudits", resourceCulture);
            }
        }
        
        public static string DocumentToolTip {
            get {
                return ResourceManager.GetString("DocumentToolTip", resourceCulture);
            }
        }
        
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        public static string DoubleQuotes {
            get {
                return ResourceManager.GetString("DoubleQuotes", resourceCulture);
            }
        }
        
        public static string DuplicateCAGName {
            get {
                return ResourceManager.GetString("DuplicateCAGName", resourceCulture);
            }
        }
        
        public static string DuplicatePAGName {
            get {
                return ResourceManager.GetString("DuplicatePAGName", resourceCulture);
            }
        }
        
        public static string DuplicateSAGName {
            get {
                return ResourceManager.GetString("DuplicateSAGName", resourceCulture);
            }
        }
        
        public static string DuplicateSGName {
            get {
                return ResourceManager.GetString("DuplicateSGName", resourceCulture);
            }
        }
        
        public static string DuplicateSubtype {
            get {
                return ResourceManager.GetString("DuplicateSubtype", resourceCulture);
            }
        }
        
        public static string DuplicateTemplateId {
            get {
                return ResourceManager.GetString("DuplicateTemplateId", resourceCulture);
            }
        }
        
        public static string DuplicateTemplateMessage {
            get {
                return ResourceManager.GetString("DuplicateTemplateMessage", resourceCulture);
            }
        }
        
        public static string DuplicateValue {
            get {
                return ResourceManager.GetString("DuplicateValue", resourceCulture);
            }
        }
        
        public static string EditSG {
            get {
                return ResourceManager.GetString("EditSG", resourceCulture);
            }
        }
        
        public static string EditTemplate {
            get {
                return ResourceManager.GetString("EditTemplate", resourceCulture);
            }
        }

        public static string EditTemplateMsg {
            get {
                return ResourceManager.GetString("EditTemplateMsg", resourceCulture);
            }
        }
        
        public static string Email_Address {
            get {
                return ResourceManager.GetString("Email_Address", resourceCulture);
            }
        }
        
        public static string Emailaddress {
            get {
                return ResourceManager.GetString("Emailaddress", resourceCulture);
            }
        }
        
        public static string EmailControl {
            get {
                return ResourceManager.GetString("EmailControl", resourceCulture);
            }
        }
        
        public static string EmailFolderName {
            get {
                return ResourceManager.GetString("EmailFolderName", resourceCulture);
            }
        }
        
        public static string EmployeePlanName1 {
            get {
                return ResourceManager.GetString("EmployeePlanName1", resourceCulture);
            }
        }
        
        public static string EmployeePlanName2 {
            get {
                return ResourceManager.GetString("EmployeePlanName2", resourceCulture);
            }
        }
        
        public static string EmployeePlanNameLine1 {
            get {
                return ResourceManager.GetString("EmployeePlanNameLine1", resourceCulture);
            }
        }
        
        public static string EmployeePlanNameLine2 {
            get {
                return ResourceManager.GetString("EmployeePlanNameLine2", resourceCulture);
            }
        }
        
        public static string EmployePlan_TaxInfo_FedId {
            get {
                return ResourceManager.GetString("EmployePlan_TaxInfo_FedId", resourceCulture);
            }
        }
        
        public static string EmployePlan_TaxInfo_SponsorFedId {
            get {
                return ResourceManager.GetString("EmployePlan_TaxInfo_SponsorFedId", resourceCulture);
            }
        }
        
        public static string EmptyCriteria {
            get {
                return ResourceManager.GetString("EmptyCriteria", resourceCulture);
            }
        }
        
        public static string EmptySpace {
            get {
                return ResourceManager.GetString("EmptySpace", resourceCulture);
            }
        }
        
        public static string EmptySpace1 {
            get {
                return ResourceManager.GetString("EmptySpace1", resourceCulture);
            }
        }
        
        public static string EndPointNotFound {
            get {
                return ResourceManager.GetString("EndPointNotFound", resourceCulture);
            }
        }
        
        public static string EndPointNotFoundException {
            get {
                return ResourceManager.GetString("EndPointNotFoundException", resourceCulture);
            }
        }
        
        public static string EnterPAGName {
            get {
                return ResourceManager.GetString("EnterPAGName", resourceCulture);
            }
        }
        
        public static string EnterReportName {
            get {
                return ResourceManager.GetString("EnterReportName", resourceCulture);
            }
        }
        
        public static string EnterRoleName {
            get {
                return ResourceManager.GetString("EnterRoleName", resourceCulture);
            }
        }
        
        public static string EnterSGNameToSave {
            get {
                return ResourceManager.GetString("EnterSGNameToSave", resourceCulture);
            }
        }
        
        public static string EnterStaffId {
            get {
                return ResourceManager.GetString("EnterStaffId", resourceCulture);
            }
        }
        
        public static string EnterTransactions {
            get {
                return ResourceManager.GetString("EnterTransactions", resourceCulture);
            }
        }
        
        public static string EnterTxt {
            get {
                return ResourceManager.GetString("EnterTxt", resourceCulture);
            }
        }
        
        public static string EnterUniquePageLayoutName {
            get {
                return ResourceManager.GetString("EnterUniquePageLayoutName", resourceCulture);
            }
        }
        
        public static string EnterUniquePageName {
            get {
                return ResourceManager.GetString("EnterUniquePageName", resourceCulture);
            }
        }
        
        public static string EnterUniqueRoleName {
            get {
                return ResourceManager.GetString("EnterUniqueRoleName", resourceCulture);
            }
        }
        
        public static string EnterValidLayoutName {
            get {
                return ResourceManager.GetString("EnterValidLayoutName", resourceCulture);
            }
        }
        
        public static string EqualOperator {
            get {
                return ResourceManager.GetString("EqualOperator", resourceCulture);
            }
        }
        
        public static string ErrMsgCustomControls {
            get {
                return ResourceManager.GetString("ErrMsgCustomControls", resourceCulture);
            }
        }
        
        public static string ErrMsgProblemExists {
            get {
                return ResourceManager.GetString("ErrMsgProblemExists", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Error_Msg_Operator {
            get {
                return ResourceManager.GetString("Error_Msg_Operator", resourceCulture);
            }
        }
        
        public static string Error_Runnig_Service_ClientAssignments {
            get {
                return ResourceManager.GetString("Error_Runnig_Service_ClientAssignments", resourceCulture);
            }
        }
        
        public static string ErrorAssignLicenseAvailableCnt {
            get {
                return ResourceManager.GetString("ErrorAssignLicenseAvailableCnt", resourceCulture);
            }
        }
        
        public static string ErrorGettingDashboardLayout {
            get {
                return ResourceManager.GetString("ErrorGettingDashboardLayout", resourceCulture);
            }
        }
        
        public static string ErrorInCreatingDashboardLayout {
            get {
                return ResourceManager.GetString("ErrorInCreatingDashboardLayout", resourceCulture);
            }
        }
        
        public static string ErrorInSavingDashboardLayout {
            get {
                return ResourceManager.GetString("ErrorInSavingDashboardLayout", resourceCulture);
            }
        }
        
        public static string ErrorMoveDown {
            get {
                return ResourceManager.GetString("ErrorMoveDown", resourceCulture);
            }
        }
        
        public static string ErrorMoveUp {
            get {
                return ResourceManager.GetString("ErrorMoveUp", resourceCulture);
            }
        }
        
        public static string ErrorMsgFutureDate {
            get {
                return ResourceManager.GetString("ErrorMsgFutureDate", resourceCulture);
            }
        }
        
        public static string ErrorReadingFile {
            get {
                return ResourceManager.GetString("ErrorReadingFile", resourceCulture);
            }
        }
        
        public static string ErrorRenamingTab {
            get {
                return ResourceManager.GetString("ErrorRenamingTab", resourceCulture);
            }
        }
        
        public static string ErrorSavingClientGroup {
            get {
                return ResourceManager.GetString("ErrorSavingClientGroup", resourceCulture);
            }
        }
        
        public static string ErrorSelectAnItem {
            get {
                return ResourceManager.GetString("ErrorSelectAnItem", resourceCulture);
            }
        }
        
        public static string ErrorSelectingOffice {
            get {
                return ResourceManager.GetString("ErrorSelectingOffice", resourceCulture);
            }
        }
        
        public static string ErrorUniqueDescription {
            get {
                return ResourceManager.GetString("ErrorUniqueDescription", resourceCulture);
            }
        }
        
        public static string ErrorValidationCategoryField {
            get {
                return ResourceManager.GetString("ErrorValidationCategoryField", resourceCulture);
            }
        }
        
        public static string ErrorValidationClientTypeField {
            get {
                return ResourceManager.GetString("ErrorValidationClientTypeField", resourceCulture);
            }
        }
        
        public static string ErrorValidationCustomField {
            get {
                return ResourceManager.GetString("ErrorValidationCustomField", resourceCulture);
            }
        }
        
        public static string ErrorValidationMinMax {
            get {
                return ResourceManager.GetString("ErrorValidationMinMax", resourceCulture);
            }
        }
        
        public static string ErrorValidationNumberRange {
            get {
                return ResourceManager.GetString("ErrorValidationNumberRange", resourceCulture);
            }
        }
        
        public static string ErrorValidationTypeField {
            get {
                return ResourceManager.GetString("ErrorValidationTypeField", resourceCulture);
            }
        }
        
        public static string ExceptionThrown {
            get {
                return ResourceManager.GetString("ExceptionThrown", resourceCulture);
            }
        }
        
        public static string Exclude {
            get {
                return ResourceManager.GetString("Exclude", resourceCulture);
            }
        }
        
        public static string ExcludeOrganizationalteam {
            get {
                return ResourceManager.GetString("ExcludeOrganizationalteam", resourceCulture);
            }
        }
        
        public static string ExcludeOrgTeam {
            get {
                return ResourceManager.GetString("ExcludeOrgTeam", resourceCulture);
            }
        }
        
        public static string ExistingClient {
            get {
                return ResourceManager.GetString("ExistingClient", resourceCulture);
            }
        }
        
        public static string ExistingStaff {
            get {
                return ResourceManager.GetString("ExistingStaff", resourceCulture);
            }
        }
        
        public static string ExportClientAssociate {
            get {
                return ResourceManager.GetString("ExportClientAssociate", resourceCulture);
            }
        }
        
        public static string ExportKeyGesture {
            get {
                return ResourceManager.GetString("ExportKeyGesture", resourceCulture);
            }
        }
        
        public static string Extension {
            get {
                return ResourceManager.GetString("Extension", resourceCulture);
            }
        }
        
        public static string FailedCAG {
            get {
                return ResourceManager.GetString("FailedCAG", resourceCulture);
            }
        }
        
        public static string FailedToUpdateSG {
            get {
                return ResourceManager.GetString("FailedToUpdateSG", resourceCulture);
            }
        }
        
        public static string FAMList {
            get {
                return ResourceManager.GetString("FAMList", resourceCulture);
            }
        }
        
        public static string FederalID {
            get {
                return ResourceManager.GetString("FederalID", resourceCulture);
            }
        }
        
        public static string FederaltaxID {
            get {
                return ResourceManager.GetString("FederaltaxID", resourceCulture);
            }
        }
        
        public static string Fiduciary_FedId {
            get {
                return ResourceManager.GetString("Fiduciary_FedId", resourceCulture);
            }
        }
        
        public static string Fiduciary_TrustFedId {
            get {
                return ResourceManager.GetString("Fiduciary_TrustFedId", resourceCulture);
            }
        }
        
        public static string FiduciaryName1 {
            get {
                return ResourceManager.GetString("FiduciaryName1", resourceCulture);
            }
        }
        
        public static string FiduciaryName2 {
            get {
                return ResourceManager.GetString("FiduciaryName2", resourceCulture);
            }
        }
        
        public static string FiduciaryNameTitle {
            get {
                return ResourceManager.GetString("FiduciaryNameTitle", resourceCulture);
            }
        }
        
        public static string Field {
            get {
                return ResourceManager.GetString("Field", resourceCulture);
            }
        }
        
        public static string FieldName_Operator_Required {
            get {
                return ResourceManager.GetString("FieldName_Operator_Required", resourceCulture);
            }
        }
        
        public static string FilePathIsEmpty {
            get {
                return ResourceManager.GetString("FilePathIsEmpty", resourceCulture);
            }
        }
        
        public static string Files {
            get {
                return ResourceManager.GetString("Files", resourceCulture);
            }
        }
        
        public static string FindKeyGesture {
            get {
                return ResourceManager.GetString("FindKeyGesture", resourceCulture);
            }
        }
        
        public static string Firm {
            get {
                return ResourceManager.GetString("Firm", resourceCulture);
            }
        }
        
        public static string Firm_Address {
            get {
                return ResourceManager.GetString("Firm_Address", resourceCulture);
            }
        }
        
        public static string Firm_AddressLabel {
            get {
                return ResourceManager.GetString("Firm_AddressLabel", resourceCulture);
            }
        }
        
        public static string Firm_AddressType {
            get {
                return ResourceManager.GetString("Firm_AddressType", resourceCulture);
            }
        }
        
        public static string Firm_AddressType1 {
            get {
                return ResourceManager.GetString("Firm_AddressType1", resourceCulture);
            }
        }
        
        public static string Firm_AddressTypeName {
            get {
                return ResourceManager.GetString("Firm_AddressTypeName", resourceCulture);
            }
        }
        
        public static string Firm_AlphabetA {
            get {
                return ResourceManager.GetString("Firm_AlphabetA", resourceCulture);
            }
        }
        
        public static string Firm_AlreadyExists {
            get {
                return ResourceManager.GetString("Firm_AlreadyExists", resourceCulture);
            }
        }
        
        public static string Firm_AltD {
            get {
                return ResourceManager.GetString("Firm_AltD", resourceCulture);
            }
        }
        
        public static string Firm_AltU {
            get {
                return ResourceManager.GetString("Firm_AltU", resourceCulture);
            }
        }
        
        public static string Firm_AMCAccounting {
            get {
                return ResourceManager.GetString("Firm_AMCAccounting", resourceCulture);
            }
        }
        
        public static string Firm_AMCBU {
            get {
                return ResourceManager.GetString("Firm_AMCBU", resourceCulture);
            }
        }
        
        public static string Firm_AssignBU {
            get {
                return ResourceManager.GetString("Firm_AssignBU", resourceCulture);
            }
        }
        
        public static string Firm_Atlanta {
            get {
                return ResourceManager.GetString("Firm_Atlanta", resourceCulture);
            }
        }
    }
}
