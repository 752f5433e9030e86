#pragma warning disable 1591

namespace Melrilix.Pfx.ResourceLibrary {
    public partial class FAMCommonMessages {

        public static string TotalSelectedRecords {
            get {
                return ResourceManager.GetString("TotalSelectedRecords", resourceCulture);
            }
        }

        public static string TotalStaffSelected {
            get {
                return ResourceManager.GetString("TotalStaffSelected", resourceCulture);
            }
        }

        public static string TotalStaffTemplateSelected {
            get {
                return ResourceManager.GetString("TotalStaffTemplateSelected", resourceCulture);
            }
        }

        public static string TotalTeamsSelected {
            get {
                return ResourceManager.GetString("TotalTeamsSelected", resourceCulture);
            }
        }

        public static string TransferOrCorrectWIPTransactions {
            get {
                return ResourceManager.GetString("TransferOrCorrectWIPTransactions", resourceCulture);
            }
        }

        public static string TreeViewInplaceErrorMsg {
            get {
                return ResourceManager.GetString("TreeViewInplaceErrorMsg", resourceCulture);
            }
        }

        public static string TreeViewInplaceErrorStr {
            get {
                return ResourceManager.GetString("TreeViewInplaceErrorStr", resourceCulture);
            }
        }

        public static string TutorialCannotBeLaunched {
            get {
                return ResourceManager.GetString("TutorialCannotBeLaunched", resourceCulture);
            }
        }

        public static string TxtCRS {
            get {
                return ResourceManager.GetString("TxtCRS", resourceCulture);
            }
        }
        
        public static string TxtEmail {
            get {
                return ResourceManager.GetString("TxtEmail", resourceCulture);
            }
        }
        
        public static string TxtHigh {
            get {
                return ResourceManager.GetString("TxtHigh", resourceCulture);
            }
        }
        
        public static string TxtLow {
            get {
                return ResourceManager.GetString("TxtLow", resourceCulture);
            }
        }
        
        public static string TxtMedium {
            get {
                return ResourceManager.GetString("TxtMedium", resourceCulture);
            }
        }
        
        public static string TxtMultiple {
            get {
                return ResourceManager.GetString("TxtMultiple", resourceCulture);
            }
        }
        
        public static string TxtNoLongerExistsMsg {
            get {
                return ResourceManager.GetString("TxtNoLongerExistsMsg", resourceCulture);
            }
        }
        
        public static string txtPara1_Condition1 {
            get {
                return ResourceManager.GetString("txtPara1_Condition1", resourceCulture);
            }
        }
        
        public static string txtPara1_Condition2 {
            get {
                return ResourceManager.GetString("txtPara1_Condition2", resourceCulture);
            }
        }
        
        public static string txtPara2_Condition1 {
            get {
                return ResourceManager.GetString("txtPara2_Condition1", resourceCulture);
            }
        }
        
        public static string txtPara2_Condition2 {
            get {
                return ResourceManager.GetString("txtPara2_Condition2", resourceCulture);
            }
        }
        
        public static string txtPara3_Condition1 {
            get {
                return ResourceManager.GetString("txtPara3_Condition1", resourceCulture);
            }
        }
        
        public static string txtPara3_Condition2 {
            get {
                return ResourceManager.GetString("txtPara3_Condition2", resourceCulture);
            }
        }
        
        public static string TxtProblemExistsMsg {
            get {
                return ResourceManager.GetString("TxtProblemExistsMsg", resourceCulture);
            }
        }
        
        public static string TxtResolveProblemsMsg {
            get {
                return ResourceManager.GetString("TxtResolveProblemsMsg", resourceCulture);
            }
        }
        
        public static string TxtSave {
            get {
                return ResourceManager.GetString("TxtSave", resourceCulture);
            }
        }
        
        public static string TxtStaff {
            get {
                return ResourceManager.GetString("TxtStaff", resourceCulture);
            }
        }
        
        public static string TxtTeam {
            get {
                return ResourceManager.GetString("TxtTeam", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string TYPE_ATTRIBUTE {
            get {
                return ResourceManager.GetString("TYPE_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string TypeMismatchError {
            get {
                return ResourceManager.GetString("TypeMismatchError", resourceCulture);
            }
        }
        
        public static string TypesLink {
            get {
                return ResourceManager.GetString("TypesLink", resourceCulture);
            }
        }
        
        public static string UnpostedTimeExpense {
            get {
                return ResourceManager.GetString("UnpostedTimeExpense", resourceCulture);
            }
        }
        
        public static string UpdateClientGroup_Title {
            get {
                return ResourceManager.GetString("UpdateClientGroup_Title", resourceCulture);
            }
        }
        
        public static string UpdateCustomClientType {
            get {
                return ResourceManager.GetString("UpdateCustomClientType", resourceCulture);
            }
        }
        
        public static string UpdateCustomClientTypeMsg {
            get {
                return ResourceManager.GetString("UpdateCustomClientTypeMsg", resourceCulture);
            }
        }
        
        public static string updatedcontact {
            get {
                return ResourceManager.GetString("updatedcontact", resourceCulture);
            }
        }
        
        public static string UpdateProfileStaffMsg {
            get {
                return ResourceManager.GetString("UpdateProfileStaffMsg", resourceCulture);
            }
        }
        
        public static string UpdateStaff {
            get {
                return ResourceManager.GetString("UpdateStaff", resourceCulture);
            }
        }
        
        public static string UpdateStaffDetails {
            get {
                return ResourceManager.GetString("UpdateStaffDetails", resourceCulture);
            }
        }
        
        public static string UpdateStaffProfile {
            get {
                return ResourceManager.GetString("UpdateStaffProfile", resourceCulture);
            }
        }
        
        public static string UpdateStaffs {
            get {
                return ResourceManager.GetString("UpdateStaffs", resourceCulture);
            }
        }
        
        public static string UseClientAddresses {
            get {
                return ResourceManager.GetString("UseClientAddresses", resourceCulture);
            }
        }
        
        public static string UseClientPhoneNumbers {
            get {
                return ResourceManager.GetString("UseClientPhoneNumbers", resourceCulture);
            }
        }
        
        public static string UserIDCharacterChecking {
            get {
                return ResourceManager.GetString("UserIDCharacterChecking", resourceCulture);
            }
        }
        
        public static string UserIDCharacterCountChecking {
            get {
                return ResourceManager.GetString("UserIDCharacterCountChecking", resourceCulture);
            }
        }
        
        public static string UserIDHelpIcon {
            get {
                return ResourceManager.GetString("UserIDHelpIcon", resourceCulture);
            }
        }
        
        public static string UserIDNullCheck {
            get {
                return ResourceManager.GetString("UserIDNullCheck", resourceCulture);
            }
        }
        
        public static string UserInterfaceLanguageLabel {
            get {
                return ResourceManager.GetString("UserInterfaceLanguageLabel", resourceCulture);
            }
        }
        
        public static string UserLicensingNProductaccessLink {
            get {
                return ResourceManager.GetString("UserLicensingNProductaccessLink", resourceCulture);
            }
        }
        
        public static string UserPreferences {
            get {
                return ResourceManager.GetString("UserPreferences", resourceCulture);
            }
        }
        
        public static string UserPrefrencesCreationFailed {
            get {
                return ResourceManager.GetString("UserPrefrencesCreationFailed", resourceCulture);
            }
        }
        
        public static string UserPrefrencesSuccessfullyCreated {
            get {
                return ResourceManager.GetString("UserPrefrencesSuccessfullyCreated", resourceCulture);
            }
        }
        
        public static string USGTitlebar {
            get {
                return ResourceManager.GetString("USGTitlebar", resourceCulture);
            }
        }
        
        public static string Utilities {
            get {
                return ResourceManager.GetString("Utilities", resourceCulture);
            }
        }
        
        public static string UtilityToolTip {
            get {
                return ResourceManager.GetString("UtilityToolTip", resourceCulture);
            }
        }
        
        public static string ValidateMsgText1 {
            get {
                return ResourceManager.GetString("ValidateMsgText1", resourceCulture);
            }
        }
        
        public static string ValidateMsgText2 {
            get {
                return ResourceManager.GetString("ValidateMsgText2", resourceCulture);
            }
        }
        
        public static string ValidationMoveFirstItem {
            get {
                return ResourceManager.GetString("ValidationMoveFirstItem", resourceCulture);
            }
        }
        
        public static string ValidationMoveLastItem {
            get {
                return ResourceManager.GetString("ValidationMoveLastItem", resourceCulture);
            }
        }
        
        public static string ValidationString {
            get {
                return ResourceManager.GetString("ValidationString", resourceCulture);
            }
        }
        
        public static string ValidationStringAddOnFly {
            get {
                return ResourceManager.GetString("ValidationStringAddOnFly", resourceCulture);
            }
        }
        
        public static string ValidationTitle {
            get {
                return ResourceManager.GetString("ValidationTitle", resourceCulture);
            }
        }
        
        public static string ValidDate {
            get {
                return ResourceManager.GetString("ValidDate", resourceCulture);
            }
        }
        
        public static string ValidDateFormatMsg {
            get {
                return ResourceManager.GetString("ValidDateFormatMsg", resourceCulture);
            }
        }
        
        public static string ValidEmail {
            get {
                return ResourceManager.GetString("ValidEmail", resourceCulture);
            }
        }
        
        public static string ValidZipCode {
            get {
                return ResourceManager.GetString("ValidZipCode", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage1 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage1", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage2 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage2", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage3 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage3", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage4 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage4", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage5 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage5", resourceCulture);
            }
        }
        
        public static string ZipPostalCodeMessage6 {
            get {
                return ResourceManager.GetString("ZipPostalCodeMessage6", resourceCulture);
            }
        }
        
        public static string ValidPostalCodeExpr {
            get {
                return ResourceManager.GetString("ValidPostalCodeExpr", resourceCulture);
            }
        }
        
        public static string CheckAddress {
            get {
                return ResourceManager.GetString("CheckAddress", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string ValueFieldBlank {
            get {
                return ResourceManager.GetString("ValueFieldBlank", resourceCulture);
            }
        }
        
        public static string ValueText {
            get {
                return ResourceManager.GetString("ValueText", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string VIEW_PRODUCT_ACCESS {
            get {
                return ResourceManager.GetString("VIEW_PRODUCT_ACCESS", resourceCulture);
            }
        }
        
        public static string VIEW_PRODUCT_ACCESS_TITLE_PREFIX {
            get {
                return ResourceManager.GetString("VIEW_PRODUCT_ACCESS_TITLE_PREFIX", resourceCulture);
            }
        }
        
        public static string VIEW_RIGHTS {
            get {
                return ResourceManager.GetString("VIEW_RIGHTS", resourceCulture);
            }
        }
        
        public static string VIEW_RIGHTS_DESCRIPTION {
            get {
                return ResourceManager.GetString("VIEW_RIGHTS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string VIEW_RIGHTS_TITLE_PREFIX {
            get {
                return ResourceManager.GetString("VIEW_RIGHTS_TITLE_PREFIX", resourceCulture);
            }
        }
        
        public static string ViewClientAccessGroupTitle {
            get {
                return ResourceManager.GetString("ViewClientAccessGroupTitle", resourceCulture);
            }
        }
        
        public static string ViewDefinationTitle {
            get {
                return ResourceManager.GetString("ViewDefinationTitle", resourceCulture);
            }
        }
        
        public static string ViewSGProfile {
            get {
                return ResourceManager.GetString("ViewSGProfile", resourceCulture);
            }
        }
        
        public static string ViewsMsg {
            get {
                return ResourceManager.GetString("ViewsMsg", resourceCulture);
            }
        }
        
        public static string WORK_PRODUCT_NODE {
            get {
                return ResourceManager.GetString("WORK_PRODUCT_NODE", resourceCulture);
            }
        }
        
        public static string WorkNoteSectionName {
            get {
                return ResourceManager.GetString("WorkNoteSectionName", resourceCulture);
            }
        }
        
        public static string workProductAM {
            get {
                return ResourceManager.GetString("workProductAM", resourceCulture);
            }
        }
        
        public static string WorkProductDataNullError {
            get {
                return ResourceManager.GetString("WorkProductDataNullError", resourceCulture);
            }
        }
        
        public static string WorkProductDataNullMessage {
            get {
                return ResourceManager.GetString("WorkProductDataNullMessage", resourceCulture);
            }
        }
        
        public static string WorkProductGuidEmptyMessage {
            get {
                return ResourceManager.GetString("WorkProductGuidEmptyMessage", resourceCulture);
            }
        }
        
        public static string WorkProductName {
            get {
                return ResourceManager.GetString("WorkProductName", resourceCulture);
            }
        }
        
        public static string WorkProductNoteDataNullCollection {
            get {
                return ResourceManager.GetString("WorkProductNoteDataNullCollection", resourceCulture);
            }
        }
        
        public static string WorkProductNoteNullCollection {
            get {
                return ResourceManager.GetString("WorkProductNoteNullCollection", resourceCulture);
            }
        }
        
        public static string workProductPractice {
            get {
                return ResourceManager.GetString("workProductPractice", resourceCulture);
            }
        }
        
        public static string WorkstereamToolTip {
            get {
                return ResourceManager.GetString("WorkstereamToolTip", resourceCulture);
            }
        }
        
        public static string Workstream {
            get {
                return ResourceManager.GetString("Workstream", resourceCulture);
            }
        }
        
        public static string WorkWithClocks {
            get {
                return ResourceManager.GetString("WorkWithClocks", resourceCulture);
            }
        }
        
        public static string WorkWithExistingReturns {
            get {
                return ResourceManager.GetString("WorkWithExistingReturns", resourceCulture);
            }
        }
        
        public static string WorkWithFiles {
            get {
                return ResourceManager.GetString("WorkWithFiles", resourceCulture);
            }
        }
        
        public static string WorkWithInvoices {
            get {
                return ResourceManager.GetString("WorkWithInvoices", resourceCulture);
            }
        }
        
        public static string WorkWithProjects {
            get {
                return ResourceManager.GetString("WorkWithProjects", resourceCulture);
            }
        }
        
        public static string WPBillingRateReceipents {
            get {
                return ResourceManager.GetString("WPBillingRateReceipents", resourceCulture);
            }
        }
        
        public static string WPFileHolders {
            get {
                return ResourceManager.GetString("WPFileHolders", resourceCulture);
            }
        }
        
        public static string WPRoleReciepents {
            get {
                return ResourceManager.GetString("WPRoleReciepents", resourceCulture);
            }
        }
        
        public static string WPSurchargeAssignee {
            get {
                return ResourceManager.GetString("WPSurchargeAssignee", resourceCulture);
            }
        }
        
        public static string WPWorkStepsAssignments {
            get {
                return ResourceManager.GetString("WPWorkStepsAssignments", resourceCulture);
            }
        }
        
        public static string YearEnd {
            get {
                return ResourceManager.GetString("YearEnd", resourceCulture);
            }
        }
        
        public static string YesMessage {
            get {
                return ResourceManager.GetString("YesMessage", resourceCulture);
            }
        }
        
        public static string ZipPostalcode {
            get {
                return ResourceManager.GetString("ZipPostalcode", resourceCulture);
            }
        }
        
        public static string ENTITY_NOT_EXISTS {
            get {
                return ResourceManager.GetString("ENTITY_NOT_EXISTS", resourceCulture);
            }
        }
        
        public static string ENTITY_SELECT_ANOTHER {
            get {
                return ResourceManager.GetString("ENTITY_SELECT_ANOTHER", resourceCulture);
            }
        }
        
        public static string MsgUpdateClientContact {
            get {
                return ResourceManager.GetString("MsgUpdateClientContact", resourceCulture);
            }
        }
        
        public static string MsgUpdateClientNote {
            get {
                return ResourceManager.GetString("MsgUpdateClientNote", resourceCulture);
            }
        }
        
        public static string CONCURR_UPDATE {
            get {
                return ResourceManager.GetString("CONCURR_UPDATE", resourceCulture);
            }
        }
        
        public static string CONCURR_CLICK {
            get {
                return ResourceManager.GetString("CONCURR_CLICK", resourceCulture);
            }
        }
        
        public static string CONCURR_REFRESH {
            get {
                return ResourceManager.GetString("CONCURR_REFRESH", resourceCulture);
            }
        }
        
        public static string CONCURR_UPDATE_SUB {
            get {
                return ResourceManager.GetString("CONCURR_UPDATE_SUB", resourceCulture);
            }
        }
        
        public static string SELECTTEAMMAITAINENCE {
            get {
                return ResourceManager.GetString("SELECTTEAMMAITAINENCE", resourceCulture);
            }
        }
        
        public static string SelectAnotherStaff {
            get {
                return ResourceManager.GetString("SelectAnotherStaff", resourceCulture);
            }
        }
        
        public static string TEAMMAINTAINENCE {
            get {
                return ResourceManager.GetString("TEAMMAINTAINENCE", resourceCulture);
            }
        }
        
        public static string SELECTTEMPLATEMAINTANECE {
            get {
                return ResourceManager.GetString("SELECTTEMPLATEMAINTANECE", resourceCulture);
            }
        }
        
        public static string TEMPLATEMAINTAINENCE {
            get {
                return ResourceManager.GetString("TEMPLATEMAINTAINENCE", resourceCulture);
            }
        }
        
        public static string SELECTSTAFFMAINTAINENCE {
            get {
                return ResourceManager.GetString("SELECTSTAFFMAINTAINENCE", resourceCulture);
            }
        }
        
        public static string STAFFMAINTAINENCE {
            get {
                return ResourceManager.GetString("STAFFMAINTAINENCE", resourceCulture);
            }
        }
        
        public static string Staff_ValidationTitle {
            get {
                return ResourceManager.GetString("Staff_ValidationTitle", resourceCulture);
            }
        }
        
        public static string Staff_INPLACEMSGRM {
            get {
                return ResourceManager.GetString("Staff_INPLACEMSGRM", resourceCulture);
            }
        }
        
        public static string Staff_INPLACEMSGBU {
            get {
                return ResourceManager.GetString("Staff_INPLACEMSGBU", resourceCulture);
            }
        }
        
        public static string Staff_INPLACEMSGDEPARTMENT {
            get {
                return ResourceManager.GetString("Staff_INPLACEMSGDEPARTMENT", resourceCulture);
            }
        }
        
        public static string Staff_INPLACEMSGOFFICE {
            get {
                return ResourceManager.GetString("Staff_INPLACEMSGOFFICE", resourceCulture);
            }
        }
        
        public static string Staff_INPLACEMSG {
            get {
                return ResourceManager.GetString("Staff_INPLACEMSG", resourceCulture);
            }
        }
        
        public static string Staff_DUPLICATE_STAFF_TEMPLATE_NAME_MESSAGE {
            get {
                return ResourceManager.GetString("Staff_DUPLICATE_STAFF_TEMPLATE_NAME_MESSAGE", resourceCulture);
            }
        }
        
        public static string Staff_SELECTATTRIBUTE {
            get {
                return ResourceManager.GetString("Staff_SELECTATTRIBUTE", resourceCulture);
            }
        }
        
        public static string Client_TemplateTitle {
            get {
                return ResourceManager.GetString("Client_TemplateTitle", resourceCulture);
            }
        }
        
        public static string Client_EmptyTemplateNameMessage {
            get {
                return ResourceManager.GetString("Client_EmptyTemplateNameMessage", resourceCulture);
            }
        }
        
        public static string Client_DuplicateTemplateIDMessage {
            get {
                return ResourceManager.GetString("Client_DuplicateTemplateIDMessage", resourceCulture);
            }
        }
        
        public static string Client_TreeViewInPlaceErrorMessage {
            get {
                return ResourceManager.GetString("Client_TreeViewInPlaceErrorMessage", resourceCulture);
            }
        }
        
        public static string TemplateMainErrorMessage {
            get {
                return ResourceManager.GetString("TemplateMainErrorMessage", resourceCulture);
            }
        }
        
        public static string SubErrorMessage {
            get {
                return ResourceManager.GetString("SubErrorMessage", resourceCulture);
            }
        }
        
        public static string Client_DefaultTemplate {
            get {
                return ResourceManager.GetString("Client_DefaultTemplate", resourceCulture);
            }
        }
        
        public static string TemplateChangeConfirmation {
            get {
                return ResourceManager.GetString("TemplateChangeConfirmation", resourceCulture);
            }
        }
        
        public static string SaveConfirmationMessageTitle {
            get {
                return ResourceManager.GetString("SaveConfirmationMessageTitle", resourceCulture);
            }
        }
        
        public static string SaveConfirmationMessage {
            get {
                return ResourceManager.GetString("SaveConfirmationMessage", resourceCulture);
            }
        }
        
        public static string ADD_LABEL_CLIENT_TYPE {
            get {
                return ResourceManager.GetString("ADD_LABEL_CLIENT_TYPE", resourceCulture);
            }
        }
        
        public static string INVALID_ENTRY_MESSAGE {
            get {
                return ResourceManager.GetString("INVALID_ENTRY_MESSAGE", resourceCulture);
            }
        }
        
        public static string STAFF_POS_OFFICEVIEW_TITLELASTPART {
            get {
                return ResourceManager.GetString("STAFF_POS_OFFICEVIEW_TITLELASTPART", resourceCulture);
            }
        }
        
        public static string STAFF_POS_TITLE_LAST_PART {
            get {
                return ResourceManager.GetString("STAFF_POS_TITLE_LAST_PART", resourceCulture);
            }
        }
        
        public static string updatedcontacts {
            get {
                return ResourceManager.GetString("updatedcontacts", resourceCulture);
            }
        }
        
        public static string MsgValidateClientSortNameForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientSortNameForNotEmpty", resourceCulture);
            }
        }
        
        public static string UpdateCustomClientAssociateMsg {
            get {
                return ResourceManager.GetString("UpdateCustomClientAssociateMsg", resourceCulture);
            }
        }
        
        public static string ClientCustomClientAssociateTypeConcurMsg {
            get {
                return ResourceManager.GetString("ClientCustomClientAssociateTypeConcurMsg", resourceCulture);
            }
        }
        
        public static string UpdatedProfileMsg {
            get {
                return ResourceManager.GetString("UpdatedProfileMsg", resourceCulture);
            }
        }
        
        public static string SGConcurMsg {
            get {
                return ResourceManager.GetString("SGConcurMsg", resourceCulture);
            }
        }
        
        public static string ClientAssociateTypeConcurMsg {
            get {
                return ResourceManager.GetString("ClientAssociateTypeConcurMsg", resourceCulture);
            }
        }
        
        public static string UpdateClientAssociatetypeHeaderMsg {
            get {
                return ResourceManager.GetString("UpdateClientAssociatetypeHeaderMsg", resourceCulture);
            }
        }
        
        public static string ClientAssociateCustomField {
            get {
                return ResourceManager.GetString("ClientAssociateCustomField", resourceCulture);
            }
        }
        
        public static string UpdateClientAssociateTypeMsg {
            get {
                return ResourceManager.GetString("UpdateClientAssociateTypeMsg", resourceCulture);
            }
        }
        
        public static string StaffNotExistsMsg {
            get {
                return ResourceManager.GetString("StaffNotExistsMsg", resourceCulture);
            }
        }
        
        public static string TemplateNotExistsMsg {
            get {
                return ResourceManager.GetString("TemplateNotExistsMsg", resourceCulture);
            }
        }
        
        public static string NotExistsErrorMsg {
            get {
                return ResourceManager.GetString("NotExistsErrorMsg", resourceCulture);
            }
        }
        
        public static string ClientAssociate {
            get {
                return ResourceManager.GetString("ClientAssociate", resourceCulture);
            }
        }
        
        public static string UpdateCustomFieldsHeader {
            get {
                return ResourceManager.GetString("UpdateCustomFieldsHeader", resourceCulture);
            }
        }
        
        public static string UpdateSGHeader {
            get {
                return ResourceManager.GetString("UpdateSGHeader", resourceCulture);
            }
        }
        
        public static string UpdatePAGHeader {
            get {
                return ResourceManager.GetString("UpdatePAGHeader", resourceCulture);
            }
        }
        
        public static string Null_Value_For_Year_End_To_Save {
            get {
                return ResourceManager.GetString("Null_Value_For_Year_End_To_Save", resourceCulture);
            }
        }
        
        public static string Date_Time_Format_For_Year_End_Date_Picker_To_Display {
            get {
                return ResourceManager.GetString("Date_Time_Format_For_Year_End_Date_Picker_To_Display", resourceCulture);
            }
        }
        
        public static string Date_Time_Format_For_Year_End_Date_To_Save {
            get {
                return ResourceManager.GetString("Date_Time_Format_For_Year_End_Date_To_Save", resourceCulture);
            }
        }
        
        public static string ChangeGroupOwnerTitle {
            get {
                return ResourceManager.GetString("ChangeGroupOwnerTitle", resourceCulture);
            }
        }
        
        public static string MsgStaffStatusLabel {
            get {
                return ResourceManager.GetString("MsgStaffStatusLabel", resourceCulture);
            }
        }
        
        public static string SelectNewOwner {
            get {
                return ResourceManager.GetString("SelectNewOwner", resourceCulture);
            }
        }
        
        public static string MsgValidationInvalidDateFormat {
            get {
                return ResourceManager.GetString("MsgValidationInvalidDateFormat", resourceCulture);
            }
        }
        
        public static string CheckBox {
            get {
                return ResourceManager.GetString("CheckBox", resourceCulture);
            }
        }
        
        public static string Currency {
            get {
                return ResourceManager.GetString("Currency", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        public static string Rate {
            get {
                return ResourceManager.GetString("Rate", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string DropDownList {
            get {
                return ResourceManager.GetString("DropDownList", resourceCulture);
            }
        }
        
        public static string ClientList {
            get {
                return ResourceManager.GetString("ClientList", resourceCulture);
            }
        }
        
        public static string DeptList {
            get {
                return ResourceManager.GetString("DeptList", resourceCulture);
            }
        }
        
        public static string StaffList {
            get {
                return ResourceManager.GetString("StaffList", resourceCulture);
            }
        }
        
        public static string OfficeList {
            get {
                return ResourceManager.GetString("OfficeList", resourceCulture);
            }
        }
        
        public static string TeamErrMsg {
            get {
                return ResourceManager.GetString("TeamErrMsg", resourceCulture);
            }
        }
        
        public static string Jurisdictions {
            get {
                return ResourceManager.GetString("Jurisdictions", resourceCulture);
            }
        }
        
        public static string ValidEmailExpr {
            get {
                return ResourceManager.GetString("ValidEmailExpr", resourceCulture);
            }
        }
        
        public static string ValidUrlExpr1 {
            get {
                return ResourceManager.GetString("ValidUrlExpr1", resourceCulture);
            }
        }
        
        public static string ValidUrlExpr2 {
            get {
                return ResourceManager.GetString("ValidUrlExpr2", resourceCulture);
            }
        }
        
        public static string SelectAnItem {
            get {
                return ResourceManager.GetString("SelectAnItem", resourceCulture);
            }
        }
        
        public static string AddNotificationPrintPreviewTitle {
            get {
                return ResourceManager.GetString("AddNotificationPrintPreviewTitle", resourceCulture);
            }
        }
        
        public static string ConfigureNotificationPrintPreviewTitle {
            get {
                return ResourceManager.GetString("ConfigureNotificationPrintPreviewTitle", resourceCulture);
            }
        }
        
        public static string YouMustSelectAtLeastOneOfficeToSave {
            get {
                return ResourceManager.GetString("YouMustSelectAtLeastOneOfficeToSave", resourceCulture);
            }
        }
        
        public static string Lists_NameOfBusinessUnit {
            get {
                return ResourceManager.GetString("Lists_NameOfBusinessUnit", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string Duplicate {
            get {
                return ResourceManager.GetString("Duplicate", resourceCulture);
            }
        }
        
        public static string Lists_Associates {
            get {
                return ResourceManager.GetString("Lists_Associates", resourceCulture);
            }
        }
        
        public static string ValidateTextPattern {
            get {
                return ResourceManager.GetString("ValidateTextPattern", resourceCulture);
            }
        }
        
        public static string ValidatePhonePattern {
            get {
                return ResourceManager.GetString("ValidatePhonePattern", resourceCulture);
            }
        }
        
        public static string Lists_ValidEmailPattern {
            get {
                return ResourceManager.GetString("Lists_ValidEmailPattern", resourceCulture);
            }
        }
        
        public static string ValidWebAddressPattern {
            get {
                return ResourceManager.GetString("ValidWebAddressPattern", resourceCulture);
            }
        }
        
        public static string ValidWholeNumberPattern {
            get {
                return ResourceManager.GetString("ValidWholeNumberPattern", resourceCulture);
            }
        }
        
        public static string UpdatedtheAreaofExpertiseForThis {
            get {
                return ResourceManager.GetString("UpdatedtheAreaofExpertiseForThis", resourceCulture);
            }
        }
        
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        public static string ToRefreshThe {
            get {
                return ResourceManager.GetString("ToRefreshThe", resourceCulture);
            }
        }
        
        public static string WithTheUpdatedInformation {
            get {
                return ResourceManager.GetString("WithTheUpdatedInformation", resourceCulture);
            }
        }
        
        public static string AllChangesYouHaveMadetoAreaofExpertiseWillBeOverwritten {
            get {
                return ResourceManager.GetString("AllChangesYouHaveMadetoAreaofExpertiseWillBeOverwritten", resourceCulture);
            }
        }
        
        public static string ToAreaofExpertiseMayBeOverwritten {
            get {
                return ResourceManager.GetString("ToAreaofExpertiseMayBeOverwritten", resourceCulture);
            }
        }
        
        public static string UpdateCustomField {
            get {
                return ResourceManager.GetString("UpdateCustomField", resourceCulture);
            }
        }
        
        public static string SortAscending {
            get {
                return ResourceManager.GetString("SortAscending", resourceCulture);
            }
        }
        
        public static string EmailInvalidCharactersPattern {
            get {
                return ResourceManager.GetString("EmailInvalidCharactersPattern", resourceCulture);
            }
        }
        
        public static string ServerAddressPattern {
            get {
                return ResourceManager.GetString("ServerAddressPattern", resourceCulture);
            }
        }
        
        public static string PortNoPattern {
            get {
                return ResourceManager.GetString("PortNoPattern", resourceCulture);
            }
        }
        
        public static string ValidEmailPattern {
            get {
                return ResourceManager.GetString("ValidEmailPattern", resourceCulture);
            }
        }
        
        public static string LastUpdatedByAndDateTime {
            get {
                return ResourceManager.GetString("LastUpdatedByAndDateTime", resourceCulture);
            }
        }
        
        public static string PortalCreated {
            get {
                return ResourceManager.GetString("PortalCreated", resourceCulture);
            }
        }
        
        public static string PortalsView {
            get {
                return ResourceManager.GetString("PortalsView", resourceCulture);
            }
        }
        
        public static string InvalidErrorMsg {
            get {
                return ResourceManager.GetString("InvalidErrorMsg", resourceCulture);
            }
        }
    }
}
