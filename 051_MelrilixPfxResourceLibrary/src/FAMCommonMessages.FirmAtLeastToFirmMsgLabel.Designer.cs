#pragma warning disable 1591

namespace Melrilix.Pfx.ResourceLibrary {
    
    
    public partial class FAMCommonMessages {
        
        public static string Firm_AtLeastOneBusinessUnit {
            get {
                return ResourceManager.GetString("Firm_AtLeastOneBusinessUnit", resourceCulture);
            }
        }

        public static string Firm_Attest {
            get {
                return ResourceManager.GetString("Firm_Attest", resourceCulture);
            }
        }
        
        public static string Firm_AVal {
            get {
                return ResourceManager.GetString("Firm_AVal", resourceCulture);
            }
        }
        
        public static string Firm_blInvoiceName {
            get {
                return ResourceManager.GetString("Firm_blInvoiceName", resourceCulture);
            }
        }
        
        public static string Firm_BusinessUnit {
            get {
                return ResourceManager.GetString("Firm_BusinessUnit", resourceCulture);
            }
        }

        public static string Firm_BusinessUnit1 {
            get {
                return ResourceManager.GetString("Firm_BusinessUnit1", resourceCulture);
            }
        }

        public static string Firm_CancelMsg {
            get {
                return ResourceManager.GetString("Firm_CancelMsg", resourceCulture);
            }
        }

        public static string Firm_ChartBusniessUnit {
            get {
                return ResourceManager.GetString("Firm_ChartBusniessUnit", resourceCulture);
            }
        }

        public static string Firm_ClickRefresh1 {
            get {
                return ResourceManager.GetString("Firm_ClickRefresh1", resourceCulture);
            }
        }

        public static string Firm_ClickRefresh2 {
            get {
                return ResourceManager.GetString("Firm_ClickRefresh2", resourceCulture);
            }
        }

        public static string Firm_ComboPhoneMask1 {
            get {
                return ResourceManager.GetString("Firm_ComboPhoneMask1", resourceCulture);
            }
        }

        public static string Firm_ComboPhoneMask2 {
            get {
                return ResourceManager.GetString("Firm_ComboPhoneMask2", resourceCulture);
            }
        }

        public static string Firm_ComboPhoneMask3 {
            get {
                return ResourceManager.GetString("Firm_ComboPhoneMask3", resourceCulture);
            }
        }

        public static string Firm_ComboPhoneMask4 {
            get {
                return ResourceManager.GetString("Firm_ComboPhoneMask4", resourceCulture);
            }
        }

        public static string Firm_ComboPhoneMask5 {
            get {
                return ResourceManager.GetString("Firm_ComboPhoneMask5", resourceCulture);
            }
        }

        public static string Firm_CommitAssignments {
            get {
                return ResourceManager.GetString("Firm_CommitAssignments", resourceCulture);
            }
        }

        public static string Firm_CreatedBy {
            get {
                return ResourceManager.GetString("Firm_CreatedBy", resourceCulture);
            }
        }

        public static string Firm_CreatedDateTime {
            get {
                return ResourceManager.GetString("Firm_CreatedDateTime", resourceCulture);
            }
        }

        public static string Firm_Decatur {
            get {
                return ResourceManager.GetString("Firm_Decatur", resourceCulture);
            }
        }

        public static string Firm_Description {
            get {
                return ResourceManager.GetString("Firm_Description", resourceCulture);
            }
        }

        public static string Firm_DFCClientAssociates {
            get {
                return ResourceManager.GetString("Firm_DFCClientAssociates", resourceCulture);
            }
        }

        public static string Firm_DFSAssociateContacts {
            get {
                return ResourceManager.GetString("Firm_DFSAssociateContacts", resourceCulture);
            }
        }

        public static string Firm_DFSClient_Group {
            get {
                return ResourceManager.GetString("Firm_DFSClient_Group", resourceCulture);
            }
        }

        public static string Firm_DFSClientAccessGroup {
            get {
                return ResourceManager.GetString("Firm_DFSClientAccessGroup", resourceCulture);
            }
        }

        public static string Firm_DFSClientContacts {
            get {
                return ResourceManager.GetString("Firm_DFSClientContacts", resourceCulture);
            }
        }

        public static string Firm_DFSClients {
            get {
                return ResourceManager.GetString("Firm_DFSClients", resourceCulture);
            }
        }

        public static string Firm_DFSCustomFields {
            get {
                return ResourceManager.GetString("Firm_DFSCustomFields", resourceCulture);
            }
        }

        public static string Firm_DFSOffice {
            get {
                return ResourceManager.GetString("Firm_DFSOffice", resourceCulture);
            }
        }

        public static string Firm_DFSProjectAccessGroup {
            get {
                return ResourceManager.GetString("Firm_DFSProjectAccessGroup", resourceCulture);
            }
        }

        public static string Firm_DFSSecurityGroup {
            get {
                return ResourceManager.GetString("Firm_DFSSecurityGroup", resourceCulture);
            }
        }

        public static string Firm_DFSStaff {
            get {
                return ResourceManager.GetString("Firm_DFSStaff", resourceCulture);
            }
        }

        public static string Firm_DFSStaffAccessGroup {
            get {
                return ResourceManager.GetString("Firm_DFSStaffAccessGroup", resourceCulture);
            }
        }

        public static string Firm_DFSStaffTemplates {
            get {
                return ResourceManager.GetString("Firm_DFSStaffTemplates", resourceCulture);
            }
        }

        public static string Firm_DFSTeam {
            get {
                return ResourceManager.GetString("Firm_DFSTeam", resourceCulture);
            }
        }

        public static string Firm_DFSTeam_References {
            get {
                return ResourceManager.GetString("Firm_DFSTeam_References", resourceCulture);
            }
        }

        public static string Firm_Email {
            get {
                return ResourceManager.GetString("Firm_Email", resourceCulture);
            }
        }
        
        public static string Firm_EmailLabel {
            get {
                return ResourceManager.GetString("Firm_EmailLabel", resourceCulture);
            }
        }

        public static string Firm_EmailMessageBody {
            get {
                return ResourceManager.GetString("Firm_EmailMessageBody", resourceCulture);
            }
        }

        public static string Firm_EmailMessageFromAddress {
            get {
                return ResourceManager.GetString("Firm_EmailMessageFromAddress", resourceCulture);
            }
        }
        
        public static string Firm_EmailMessageHost {
            get {
                return ResourceManager.GetString("Firm_EmailMessageHost", resourceCulture);
            }
        }

        public static string Firm_EmailMessageSubject {
            get {
                return ResourceManager.GetString("Firm_EmailMessageSubject", resourceCulture);
            }
        }

        public static string Firm_EmailSentMessage {
            get {
                return ResourceManager.GetString("Firm_EmailSentMessage", resourceCulture);
            }
        }
        
        public static string Firm_EmailSettingsHaveChanged {
            get {
                return ResourceManager.GetString("Firm_EmailSettingsHaveChanged", resourceCulture);
            }
        }
        
        public static string Firm_EmailType {
            get {
                return ResourceManager.GetString("Firm_EmailType", resourceCulture);
            }
        }

        public static string Firm_EmailType1 {
            get {
                return ResourceManager.GetString("Firm_EmailType1", resourceCulture);
            }
        }

        public static string Firm_EmailTypeName {
            get {
                return ResourceManager.GetString("Firm_EmailTypeName", resourceCulture);
            }
        }
        
        public static string Firm_EmptyFirmName {
            get {
                return ResourceManager.GetString("Firm_EmptyFirmName", resourceCulture);
            }
        }
        
        public static string Firm_EmptyFirmNameHeader {
            get {
                return ResourceManager.GetString("Firm_EmptyFirmNameHeader", resourceCulture);
            }
        }

        public static string Firm_EmptyPassword {
            get {
                return ResourceManager.GetString("Firm_EmptyPassword", resourceCulture);
            }
        }
        
        public static string Firm_EmptyServerAddress {
            get {
                return ResourceManager.GetString("Firm_EmptyServerAddress", resourceCulture);
            }
        }

        public static string Firm_EmptyUserName {
            get {
                return ResourceManager.GetString("Firm_EmptyUserName", resourceCulture);
            }
        }

        public static string Firm_EnableLanguageToolTip {
            get {
                return ResourceManager.GetString("Firm_EnableLanguageToolTip", resourceCulture);
            }
        }
        
        public static string Firm_EnterTerminology {
            get {
                return ResourceManager.GetString("Firm_EnterTerminology", resourceCulture);
            }
        }

        public static string Firm_EnterUniqueLabelErrorMessage {
            get {
                return ResourceManager.GetString("Firm_EnterUniqueLabelErrorMessage", resourceCulture);
            }
        }
        
        public static string Firm_ErrorEditingDefaultLabel {
            get {
                return ResourceManager.GetString("Firm_ErrorEditingDefaultLabel", resourceCulture);
            }
        }

        public static string Firm_ErrorEditingInstantMessengerTypes {
            get {
                return ResourceManager.GetString("Firm_ErrorEditingInstantMessengerTypes", resourceCulture);
            }
        }

        public static string Firm_ErrorEditingTerminology {
            get {
                return ResourceManager.GetString("Firm_ErrorEditingTerminology", resourceCulture);
            }
        }

        public static string Firm_ErrorGetAddressTypes {
            get {
                return ResourceManager.GetString("Firm_ErrorGetAddressTypes", resourceCulture);
            }
        }

        public static string Firm_ErrorGetEmailTypes {
            get {
                return ResourceManager.GetString("Firm_ErrorGetEmailTypes", resourceCulture);
            }
        }

        public static string Firm_ErrorGetInstantMessengerTypes {
            get {
                return ResourceManager.GetString("Firm_ErrorGetInstantMessengerTypes", resourceCulture);
            }
        }
        
        public static string Firm_ErrorGetPhoneTypes {
            get {
                return ResourceManager.GetString("Firm_ErrorGetPhoneTypes", resourceCulture);
            }
        }

        public static string Firm_ErrorIncorrectInputCharacter {
            get {
                return ResourceManager.GetString("Firm_ErrorIncorrectInputCharacter", resourceCulture);
            }
        }
        
        public static string Firm_ErrorLoadingTerminologyScreen {
            get {
                return ResourceManager.GetString("Firm_ErrorLoadingTerminologyScreen", resourceCulture);
            }
        }

        public static string Firm_ErrorMsg {
            get {
                return ResourceManager.GetString("Firm_ErrorMsg", resourceCulture);
            }
        }

        public static string Firm_ErrorMsg1 {
            get {
                return ResourceManager.GetString("Firm_ErrorMsg1", resourceCulture);
            }
        }

        public static string Firm_ErrorMsg2 {
            get {
                return ResourceManager.GetString("Firm_ErrorMsg2", resourceCulture);
            }
        }
        
        public static string Firm_ErrorPhoneMinLabelCount {
            get {
                return ResourceManager.GetString("Firm_ErrorPhoneMinLabelCount", resourceCulture);
            }
        }

        public static string Firm_ErrorPopulatingTerminologyObj {
            get {
                return ResourceManager.GetString("Firm_ErrorPopulatingTerminologyObj", resourceCulture);
            }
        }
        
        public static string Firm_ErrorTitle {
            get {
                return ResourceManager.GetString("Firm_ErrorTitle", resourceCulture);
            }
        }

        public static string Firm_ExtensionData {
            get {
                return ResourceManager.GetString("Firm_ExtensionData", resourceCulture);
            }
        }
        
        public static string Firm_ExtMask1 {
            get {
                return ResourceManager.GetString("Firm_ExtMask1", resourceCulture);
            }
        }

        public static string Firm_ExtMask2 {
            get {
                return ResourceManager.GetString("Firm_ExtMask2", resourceCulture);
            }
        }

        public static string Firm_ExtMask3 {
            get {
                return ResourceManager.GetString("Firm_ExtMask3", resourceCulture);
            }
        }
        
        public static string Firm_FirmSaveTitle {
            get {
                return ResourceManager.GetString("Firm_FirmSaveTitle", resourceCulture);
            }
        }
        
        public static string Firm_FirmSetUpEmailConfigError {
            get {
                return ResourceManager.GetString("Firm_FirmSetUpEmailConfigError", resourceCulture);
            }
        }

        public static string Firm_FirmSetUpEmailScreenName {
            get {
                return ResourceManager.GetString("Firm_FirmSetUpEmailScreenName", resourceCulture);
            }
        }
        
        public static string Firm_FirmSetupGeneralScreenName {
            get {
                return ResourceManager.GetString("Firm_FirmSetupGeneralScreenName", resourceCulture);
            }
        }
        
        public static string Firm_FirmTitle {
            get {
                return ResourceManager.GetString("Firm_FirmTitle", resourceCulture);
            }
        }
        
        public static string Firm_FirmUpdateTitle {
            get {
                return ResourceManager.GetString("Firm_FirmUpdateTitle", resourceCulture);
            }
        }
        
        public static string Firm_Florida {
            get {
                return ResourceManager.GetString("Firm_Florida", resourceCulture);
            }
        }

        public static string Firm_FortLauderdale {
            get {
                return ResourceManager.GetString("Firm_FortLauderdale", resourceCulture);
            }
        }

        public static string Firm_Georgia {
            get {
                return ResourceManager.GetString("Firm_Georgia", resourceCulture);
            }
        }

        public static string Firm_Guid {
            get {
                return ResourceManager.GetString("Firm_Guid", resourceCulture);
            }
        }

        public static string Firm_HasChanged {
            get {
                return ResourceManager.GetString("Firm_HasChanged", resourceCulture);
            }
        }

        public static string Firm_Header_Delete {
            get {
                return ResourceManager.GetString("Firm_Header_Delete", resourceCulture);
            }
        }

        public static string Firm_Header_Edit {
            get {
                return ResourceManager.GetString("Firm_Header_Edit", resourceCulture);
            }
        }
        
        public static string Firm_Header_New {
            get {
                return ResourceManager.GetString("Firm_Header_New", resourceCulture);
            }
        }

        public static string Firm_Header_Open {
            get {
                return ResourceManager.GetString("Firm_Header_Open", resourceCulture);
            }
        }

        public static string Firm_Header_Print {
            get {
                return ResourceManager.GetString("Firm_Header_Print", resourceCulture);
            }
        }

        public static string Firm_Header_SelectAll {
            get {
                return ResourceManager.GetString("Firm_Header_SelectAll", resourceCulture);
            }
        }

        public static string Firm_Header_SelectColumns {
            get {
                return ResourceManager.GetString("Firm_Header_SelectColumns", resourceCulture);
            }
        }

        public static string Firm_Header_Sort {
            get {
                return ResourceManager.GetString("Firm_Header_Sort", resourceCulture);
            }
        }

        public static string Firm_Header_SortAscending {
            get {
                return ResourceManager.GetString("Firm_Header_SortAscending", resourceCulture);
            }
        }

        public static string Firm_Header_SortDescending {
            get {
                return ResourceManager.GetString("Firm_Header_SortDescending", resourceCulture);
            }
        }

        public static string Firm_HumanResources {
            get {
                return ResourceManager.GetString("Firm_HumanResources", resourceCulture);
            }
        }
        
        public static string Firm_IM {
            get {
                return ResourceManager.GetString("Firm_IM", resourceCulture);
            }
        }
        
        public static string Firm_IMLabel {
            get {
                return ResourceManager.GetString("Firm_IMLabel", resourceCulture);
            }
        }
        
        public static string Firm_IMType {
            get {
                return ResourceManager.GetString("Firm_IMType", resourceCulture);
            }
        }
        
        public static string Firm_IMType1 {
            get {
                return ResourceManager.GetString("Firm_IMType1", resourceCulture);
            }
        }
        
        public static string Firm_IMTypeName {
            get {
                return ResourceManager.GetString("Firm_IMTypeName", resourceCulture);
            }
        }
        
        public static string Firm_InplaceErrorMsg {
            get {
                return ResourceManager.GetString("Firm_InplaceErrorMsg", resourceCulture);
            }
        }

        public static string Firm_InvalidAddressCountry {
            get {
                return ResourceManager.GetString("Firm_InvalidAddressCountry", resourceCulture);
            }
        }

        public static string Firm_InvalidAddressState {
            get {
                return ResourceManager.GetString("Firm_InvalidAddressState", resourceCulture);
            }
        }
        
        public static string Firm_InvalidCentralEmailAddress {
            get {
                return ResourceManager.GetString("Firm_InvalidCentralEmailAddress", resourceCulture);
            }
        }

        public static string Firm_InvalidCentralEmailAddressReenter {
            get {
                return ResourceManager.GetString("Firm_InvalidCentralEmailAddressReenter", resourceCulture);
            }
        }

        public static string Firm_InvalidEmailAddress {
            get {
                return ResourceManager.GetString("Firm_InvalidEmailAddress", resourceCulture);
            }
        }

        public static string Firm_InvalidGenPageEmail {
            get {
                return ResourceManager.GetString("Firm_InvalidGenPageEmail", resourceCulture);
            }
        }
        
        public static string Firm_InvalidOfficeEmailHeader {
            get {
                return ResourceManager.GetString("Firm_InvalidOfficeEmailHeader", resourceCulture);
            }
        }

        public static string Firm_InvalidPhoneCountry {
            get {
                return ResourceManager.GetString("Firm_InvalidPhoneCountry", resourceCulture);
            }
        }
        
        public static string Firm_InvalidServerAddress {
            get {
                return ResourceManager.GetString("Firm_InvalidServerAddress", resourceCulture);
            }
        }

        public static string Firm_InvalidServerAddressFormat {
            get {
                return ResourceManager.GetString("Firm_InvalidServerAddressFormat", resourceCulture);
            }
        }
        
        public static string Firm_InvalidServerPortFormat {
            get {
                return ResourceManager.GetString("Firm_InvalidServerPortFormat", resourceCulture);
            }
        }
        
        public static string Firm_InvalidTermEntry {
            get {
                return ResourceManager.GetString("Firm_InvalidTermEntry", resourceCulture);
            }
        }

        public static string Firm_IsDeleted {
            get {
                return ResourceManager.GetString("Firm_IsDeleted", resourceCulture);
            }
        }

        public static string Firm_IsEmailDefault {
            get {
                return ResourceManager.GetString("Firm_IsEmailDefault", resourceCulture);
            }
        }
        
        public static string Firm_IsNew {
            get {
                return ResourceManager.GetString("Firm_IsNew", resourceCulture);
            }
        }

        public static string Firm_ISW_CheckFullName {
            get {
                return ResourceManager.GetString("Firm_ISW_CheckFullName", resourceCulture);
            }
        }
        
        public static string Firm_ISW_ConcurrentMsgBody1 {
            get {
                return ResourceManager.GetString("Firm_ISW_ConcurrentMsgBody1", resourceCulture);
            }
        }

        public static string Firm_ISW_ConcurrentMsgBody2 {
            get {
                return ResourceManager.GetString("Firm_ISW_ConcurrentMsgBody2", resourceCulture);
            }
        }

        public static string Firm_ISW_ConcurrentMsgHeader {
            get {
                return ResourceManager.GetString("Firm_ISW_ConcurrentMsgHeader", resourceCulture);
            }
        }

        public static string Firm_ISW_EnterFirmName {
            get {
                return ResourceManager.GetString("Firm_ISW_EnterFirmName", resourceCulture);
            }
        }

        public static string Firm_ISW_EnterReportName {
            get {
                return ResourceManager.GetString("Firm_ISW_EnterReportName", resourceCulture);
            }
        }
        
        public static string Firm_ISW_EnterStaffID {
            get {
                return ResourceManager.GetString("Firm_ISW_EnterStaffID", resourceCulture);
            }
        }

        public static string Firm_ISW_EnterStaffLastName {
            get {
                return ResourceManager.GetString("Firm_ISW_EnterStaffLastName", resourceCulture);
            }
        }

        public static string Firm_ISW_ErrorPerformingTheOperations {
            get {
                return ResourceManager.GetString("Firm_ISW_ErrorPerformingTheOperations", resourceCulture);
            }
        }

        public static string Firm_ISW_InitialSetup {
            get {
                return ResourceManager.GetString("Firm_ISW_InitialSetup", resourceCulture);
            }
        }

        public static string Firm_ISW_InitialSetupWizard {
            get {
                return ResourceManager.GetString("Firm_ISW_InitialSetupWizard", resourceCulture);
            }
        }

        public static string Firm_ISW_InvalidData {
            get {
                return ResourceManager.GetString("Firm_ISW_InvalidData", resourceCulture);
            }
        }

        public static string Firm_ISW_LargeOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_LargeOrgStructure", resourceCulture);
            }
        }

        public static string Firm_ISW_LargeSampleOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_LargeSampleOrgStructure", resourceCulture);
            }
        }

        public static string Firm_ISW_LastNameRequired {
            get {
                return ResourceManager.GetString("Firm_ISW_LastNameRequired", resourceCulture);
            }
        }

        public static string Firm_ISW_MediumOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_MediumOrgStructure", resourceCulture);
            }
        }

        public static string Firm_ISW_MediumSampleOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_MediumSampleOrgStructure", resourceCulture);
            }
        }

        public static string Firm_ISW_SampleOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_SampleOrgStructure", resourceCulture);
            }
        }

        public static string Firm_ISW_SmallFirmOrgStructure {
            get {
                return ResourceManager.GetString("Firm_ISW_SmallFirmOrgStructure", resourceCulture);
            }
        }
        
        public static string Firm_ISW_StaffIDMessage {
            get {
                return ResourceManager.GetString("Firm_ISW_StaffIDMessage", resourceCulture);
            }
        }
        
        public static string Firm_ISW_Temporary {
            get {
                return ResourceManager.GetString("Firm_ISW_Temporary", resourceCulture);
            }
        }

        public static string Firm_ISW_UnableToContactServices {
            get {
                return ResourceManager.GetString("Firm_ISW_UnableToContactServices", resourceCulture);
            }
        }

        public static string Firm_ISW_ValidEmailFormat {
            get {
                return ResourceManager.GetString("Firm_ISW_ValidEmailFormat", resourceCulture);
            }
        }

        public static string Firm_ISW_ValidWebAddress {
            get {
                return ResourceManager.GetString("Firm_ISW_ValidWebAddress", resourceCulture);
            }
        }

        public static string Firm_ISW_WizardCloseMessage {
            get {
                return ResourceManager.GetString("Firm_ISW_WizardCloseMessage", resourceCulture);
            }
        }

        public static string Firm_KansasCity {
            get {
                return ResourceManager.GetString("Firm_KansasCity", resourceCulture);
            }
        }
        
        public static string Firm_KeyTerm {
            get {
                return ResourceManager.GetString("Firm_KeyTerm", resourceCulture);
            }
        }
        
        public static string Firm_KeyTermIntID {
            get {
                return ResourceManager.GetString("Firm_KeyTermIntID", resourceCulture);
            }
        }
        
        public static string Firm_Languages {
            get {
                return ResourceManager.GetString("Firm_Languages", resourceCulture);
            }
        }

        public static string Firm_LargeFirm {
            get {
                return ResourceManager.GetString("Firm_LargeFirm", resourceCulture);
            }
        }

        public static string Firm_LargeFirmDescription {
            get {
                return ResourceManager.GetString("Firm_LargeFirmDescription", resourceCulture);
            }
        }

        public static string Firm_LargeFirmDescriptionMain {
            get {
                return ResourceManager.GetString("Firm_LargeFirmDescriptionMain", resourceCulture);
            }
        }

        public static string Firm_LargeFirmOrganizationalStructure {
            get {
                return ResourceManager.GetString("Firm_LargeFirmOrganizationalStructure", resourceCulture);
            }
        }
        
        public static string Firm_LastUpdatedBy {
            get {
                return ResourceManager.GetString("Firm_LastUpdatedBy", resourceCulture);
            }
        }
        
        public static string Firm_LastUpdatedDateTime {
            get {
                return ResourceManager.GetString("Firm_LastUpdatedDateTime", resourceCulture);
            }
        }

        public static string Firm_lblAddress {
            get {
                return ResourceManager.GetString("Firm_lblAddress", resourceCulture);
            }
        }
        
        public static string Firm_lblAddressType {
            get {
                return ResourceManager.GetString("Firm_lblAddressType", resourceCulture);
            }
        }
        
        public static string Firm_lblApt {
            get {
                return ResourceManager.GetString("Firm_lblApt", resourceCulture);
            }
        }

        public static string Firm_lblAssignedOffices {
            get {
                return ResourceManager.GetString("Firm_lblAssignedOffices", resourceCulture);
            }
        }

        public static string Firm_lblBusinessUnit {
            get {
                return ResourceManager.GetString("Firm_lblBusinessUnit", resourceCulture);
            }
        }

        public static string Firm_lblBusinessUnitGuid {
            get {
                return ResourceManager.GetString("Firm_lblBusinessUnitGuid", resourceCulture);
            }
        }

        public static string Firm_lblBusinessUnits {
            get {
                return ResourceManager.GetString("Firm_lblBusinessUnits", resourceCulture);
            }
        }
        
        public static string Firm_lblCity {
            get {
                return ResourceManager.GetString("Firm_lblCity", resourceCulture);
            }
        }
        
        public static string Firm_lblCountry {
            get {
                return ResourceManager.GetString("Firm_lblCountry", resourceCulture);
            }
        }
        
        public static string Firm_lblDefault {
            get {
                return ResourceManager.GetString("Firm_lblDefault", resourceCulture);
            }
        }
        
        public static string Firm_lblDescription {
            get {
                return ResourceManager.GetString("Firm_lblDescription", resourceCulture);
            }
        }

        public static string Firm_lblEmailAddress {
            get {
                return ResourceManager.GetString("Firm_lblEmailAddress", resourceCulture);
            }
        }
        
        public static string Firm_lblExtension {
            get {
                return ResourceManager.GetString("Firm_lblExtension", resourceCulture);
            }
        }
        
        public static string Firm_lblIsMailing {
            get {
                return ResourceManager.GetString("Firm_lblIsMailing", resourceCulture);
            }
        }

        public static string Firm_lblIsPrimary {
            get {
                return ResourceManager.GetString("Firm_lblIsPrimary", resourceCulture);
            }
        }

        public static string Firm_lblIsSIPNumber {
            get {
                return ResourceManager.GetString("Firm_lblIsSIPNumber", resourceCulture);
            }
        }

        public static string Firm_lblLine1 {
            get {
                return ResourceManager.GetString("Firm_lblLine1", resourceCulture);
            }
        }

        public static string Firm_lblLine2 {
            get {
                return ResourceManager.GetString("Firm_lblLine2", resourceCulture);
            }
        }

        public static string Firm_lblLine3 {
            get {
                return ResourceManager.GetString("Firm_lblLine3", resourceCulture);
            }
        }

        public static string Firm_lblMainOffice {
            get {
                return ResourceManager.GetString("Firm_lblMainOffice", resourceCulture);
            }
        }

        public static string Firm_lblNumber {
            get {
                return ResourceManager.GetString("Firm_lblNumber", resourceCulture);
            }
        }

        public static string Firm_lblOffice {
            get {
                return ResourceManager.GetString("Firm_lblOffice", resourceCulture);
            }
        }

        public static string Firm_lblOfficeGuid {
            get {
                return ResourceManager.GetString("Firm_lblOfficeGuid", resourceCulture);
            }
        }

        public static string Firm_lblOffices {
            get {
                return ResourceManager.GetString("Firm_lblOffices", resourceCulture);
            }
        }

        public static string Firm_lblPhones {
            get {
                return ResourceManager.GetString("Firm_lblPhones", resourceCulture);
            }
        }

        public static string Firm_lblPhoneType {
            get {
                return ResourceManager.GetString("Firm_lblPhoneType", resourceCulture);
            }
        }
        
        public static string Firm_lblPostalCode {
            get {
                return ResourceManager.GetString("Firm_lblPostalCode", resourceCulture);
            }
        }

        public static string Firm_lblRegion {
            get {
                return ResourceManager.GetString("Firm_lblRegion", resourceCulture);
            }
        }
        
        public static string Firm_lblRegionDisplaySeqNo {
            get {
                return ResourceManager.GetString("Firm_lblRegionDisplaySeqNo", resourceCulture);
            }
        }
        
        public static string Firm_lblRegionGuid {
            get {
                return ResourceManager.GetString("Firm_lblRegionGuid", resourceCulture);
            }
        }
        
        public static string Firm_lblRegionName {
            get {
                return ResourceManager.GetString("Firm_lblRegionName", resourceCulture);
            }
        }
        
        public static string Firm_lblState {
            get {
                return ResourceManager.GetString("Firm_lblState", resourceCulture);
            }
        }

        public static string Firm_lblWebPage {
            get {
                return ResourceManager.GetString("Firm_lblWebPage", resourceCulture);
            }
        }
        
        public static string Firm_LongFirmNameHeader {
            get {
                return ResourceManager.GetString("Firm_LongFirmNameHeader", resourceCulture);
            }
        }

        public static string Firm_LongFirmURLHeader {
            get {
                return ResourceManager.GetString("Firm_LongFirmURLHeader", resourceCulture);
            }
        }
        
        public static string Firm_LongOfficeEmailHeader {
            get {
                return ResourceManager.GetString("Firm_LongOfficeEmailHeader", resourceCulture);
            }
        }
        
        public static string Firm_MainWindow_Title {
            get {
                return ResourceManager.GetString("Firm_MainWindow_Title", resourceCulture);
            }
        }

        public static string Firm_MediumFirm {
            get {
                return ResourceManager.GetString("Firm_MediumFirm", resourceCulture);
            }
        }

        public static string Firm_MediumFirmDescription {
            get {
                return ResourceManager.GetString("Firm_MediumFirmDescription", resourceCulture);
            }
        }

        public static string Firm_MediumFirmDescriptionMain {
            get {
                return ResourceManager.GetString("Firm_MediumFirmDescriptionMain", resourceCulture);
            }
        }

        public static string Firm_MediumFirmOrganizationalStructure {
            get {
                return ResourceManager.GetString("Firm_MediumFirmOrganizationalStructure", resourceCulture);
            }
        }

        public static string Firm_MessageBoxHeader {
            get {
                return ResourceManager.GetString("Firm_MessageBoxHeader", resourceCulture);
            }
        }

        public static string Firm_Midwest {
            get {
                return ResourceManager.GetString("Firm_Midwest", resourceCulture);
            }
        }
        
        public static string Firm_MsgDeleteBU {
            get {
                return ResourceManager.GetString("Firm_MsgDeleteBU", resourceCulture);
            }
        }

        public static string Firm_MsgDeleteConfirm {
            get {
                return ResourceManager.GetString("Firm_MsgDeleteConfirm", resourceCulture);
            }
        }

        public static string Firm_MSGDeleteDefaultBU {
            get {
                return ResourceManager.GetString("Firm_MSGDeleteDefaultBU", resourceCulture);
            }
        }

        public static string Firm_MsgDeleteDefaultOffice {
            get {
                return ResourceManager.GetString("Firm_MsgDeleteDefaultOffice", resourceCulture);
            }
        }

        public static string Firm_MsgDeleteOffice {
            get {
                return ResourceManager.GetString("Firm_MsgDeleteOffice", resourceCulture);
            }
        }

        public static string Firm_MsgDeleteTitle {
            get {
                return ResourceManager.GetString("Firm_MsgDeleteTitle", resourceCulture);
            }
        }
        
        public static string Firm_MsgEmailValidation {
            get {
                return ResourceManager.GetString("Firm_MsgEmailValidation", resourceCulture);
            }
        }

        public static string Firm_MsgErrorClientIDStructure {
            get {
                return ResourceManager.GetString("Firm_MsgErrorClientIDStructure", resourceCulture);
            }
        }

        public static string Firm_MsgLabelEmailTitle {
            get {
                return ResourceManager.GetString("Firm_MsgLabelEmailTitle", resourceCulture);
            }
        }

        public static string Firm_MsgLabelSystemEmailLine1 {
            get {
                return ResourceManager.GetString("Firm_MsgLabelSystemEmailLine1", resourceCulture);
            }
        }

        public static string Firm_MsgLabelSystemEmailLine2 {
            get {
                return ResourceManager.GetString("Firm_MsgLabelSystemEmailLine2", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
