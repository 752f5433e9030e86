namespace Melrilix.Pfx.ResourceLibrary {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class FAMCommonMessages {
        
        public static string MsgCorporation {
            get {
                return ResourceManager.GetString("MsgCorporation", resourceCulture);
            }
        }
        
        public static string MsgCRS {
            get {
                return ResourceManager.GetString("MsgCRS", resourceCulture);
            }
        }
        
        public static string MsgCustomField {
            get {
                return ResourceManager.GetString("MsgCustomField", resourceCulture);
            }
        }
        
        public static string MsgCustomTemplate {
            get {
                return ResourceManager.GetString("MsgCustomTemplate", resourceCulture);
            }
        }
        
        public static string MsgDateFormat {
            get {
                return ResourceManager.GetString("MsgDateFormat", resourceCulture);
            }
        }
        
        public static string MsgDateVal {
            get {
                return ResourceManager.GetString("MsgDateVal", resourceCulture);
            }
        }
        
        public static string MsgDelete {
            get {
                return ResourceManager.GetString("MsgDelete", resourceCulture);
            }
        }
        
        public static string MsgDeleteClient {
            get {
                return ResourceManager.GetString("MsgDeleteClient", resourceCulture);
            }
        }
        
        public static string MsgDeleteClientGroup {
            get {
                return ResourceManager.GetString("MsgDeleteClientGroup", resourceCulture);
            }
        }
        
        public static string MsgDepartmentLabel {
            get {
                return ResourceManager.GetString("MsgDepartmentLabel", resourceCulture);
            }
        }
        
        public static string MsgEditPermission {
            get {
                return ResourceManager.GetString("MsgEditPermission", resourceCulture);
            }
        }
        
        public static string MsgEmailAddress {
            get {
                return ResourceManager.GetString("MsgEmailAddress", resourceCulture);
            }
        }
        
        public static string MsgEmailAddress_1 {
            get {
                return ResourceManager.GetString("MsgEmailAddress_1", resourceCulture);
            }
        }
        
        public static string MsgEmailAddress_2 {
            get {
                return ResourceManager.GetString("MsgEmailAddress_2", resourceCulture);
            }
        }
        
        public static string MsgEmailAddress1 {
            get {
                return ResourceManager.GetString("MsgEmailAddress1", resourceCulture);
            }
        }
        
        public static string MsgEmailPrimary {
            get {
                return ResourceManager.GetString("MsgEmailPrimary", resourceCulture);
            }
        }
        
        public static string MsgEmailPrimary1 {
            get {
                return ResourceManager.GetString("MsgEmailPrimary1", resourceCulture);
            }
        }
        
        public static string MsgEmployeePlan {
            get {
                return ResourceManager.GetString("MsgEmployeePlan", resourceCulture);
            }
        }
        
        public static string MsgEnterClientAssociateName {
            get {
                return ResourceManager.GetString("MsgEnterClientAssociateName", resourceCulture);
            }
        }
        
        public static string MsgEnterClientID {
            get {
                return ResourceManager.GetString("MsgEnterClientID", resourceCulture);
            }
        }
        
        public static string MsgEnterClientSortName {
            get {
                return ResourceManager.GetString("MsgEnterClientSortName", resourceCulture);
            }
        }
        
        public static string MsgEnterContactLastName {
            get {
                return ResourceManager.GetString("MsgEnterContactLastName", resourceCulture);
            }
        }
        
        public static string MsgEnterSortName {
            get {
                return ResourceManager.GetString("MsgEnterSortName", resourceCulture);
            }
        }
        
        public static string MsgErrorAddressControl {
            get {
                return ResourceManager.GetString("MsgErrorAddressControl", resourceCulture);
            }
        }
        
        public static string MsgErrorEamilControl {
            get {
                return ResourceManager.GetString("MsgErrorEamilControl", resourceCulture);
            }
        }
        
        public static string MsgErrorInstantMessangerControl {
            get {
                return ResourceManager.GetString("MsgErrorInstantMessangerControl", resourceCulture);
            }
        }
        
        public static string MsgErrorLoadingGeneralScreen {
            get {
                return ResourceManager.GetString("MsgErrorLoadingGeneralScreen", resourceCulture);
            }
        }
        
        public static string MsgErrorLoadingGeneralScreen1 {
            get {
                return ResourceManager.GetString("MsgErrorLoadingGeneralScreen1", resourceCulture);
            }
        }
        
        public static string MsgErrorOnPage {
            get {
                return ResourceManager.GetString("MsgErrorOnPage", resourceCulture);
            }
        }
        
        public static string MsgErrorOnTab {
            get {
                return ResourceManager.GetString("MsgErrorOnTab", resourceCulture);
            }
        }
        
        public static string MsgErrorSavingGeneralScreen {
            get {
                return ResourceManager.GetString("MsgErrorSavingGeneralScreen", resourceCulture);
            }
        }
        
        public static string MsgErrorSavingGeneralScreen1 {
            get {
                return ResourceManager.GetString("MsgErrorSavingGeneralScreen1", resourceCulture);
            }
        }
        
        public static string MsgException {
            get {
                return ResourceManager.GetString("MsgException", resourceCulture);
            }
        }
        
        public static string MsgExportToExcel {
            get {
                return ResourceManager.GetString("MsgExportToExcel", resourceCulture);
            }
        }
        
        public static string MsgField {
            get {
                return ResourceManager.GetString("MsgField", resourceCulture);
            }
        }
        
        public static string MsgFieldJobTitle {
            get {
                return ResourceManager.GetString("MsgFieldJobTitle", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelBusinessUnit {
            get {
                return ResourceManager.GetString("MsgFieldLabelBusinessUnit", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClass {
            get {
                return ResourceManager.GetString("MsgFieldLabelClass", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClientSortName {
            get {
                return ResourceManager.GetString("MsgFieldLabelClientSortName", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClientSubDescription {
            get {
                return ResourceManager.GetString("MsgFieldLabelClientSubDescription", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClientSubID {
            get {
                return ResourceManager.GetString("MsgFieldLabelClientSubID", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClientType {
            get {
                return ResourceManager.GetString("MsgFieldLabelClientType", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelClientTypeCode {
            get {
                return ResourceManager.GetString("MsgFieldLabelClientTypeCode", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelDefaultTemplate {
            get {
                return ResourceManager.GetString("MsgFieldLabelDefaultTemplate", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelDescription {
            get {
                return ResourceManager.GetString("MsgFieldLabelDescription", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelGuid {
            get {
                return ResourceManager.GetString("MsgFieldLabelGuid", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelLineOfBusiness {
            get {
                return ResourceManager.GetString("MsgFieldLabelLineOfBusiness", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelName {
            get {
                return ResourceManager.GetString("MsgFieldLabelName", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelOffice {
            get {
                return ResourceManager.GetString("MsgFieldLabelOffice", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelPrimaryAddress {
            get {
                return ResourceManager.GetString("MsgFieldLabelPrimaryAddress", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelPrimaryClient {
            get {
                return ResourceManager.GetString("MsgFieldLabelPrimaryClient", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelPrimaryPhone {
            get {
                return ResourceManager.GetString("MsgFieldLabelPrimaryPhone", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelStatus {
            get {
                return ResourceManager.GetString("MsgFieldLabelStatus", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelTimeStamp {
            get {
                return ResourceManager.GetString("MsgFieldLabelTimeStamp", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelWebPageAddress {
            get {
                return ResourceManager.GetString("MsgFieldLabelWebPageAddress", resourceCulture);
            }
        }
        
        public static string MsgFieldLabelYearEnd {
            get {
                return ResourceManager.GetString("MsgFieldLabelYearEnd", resourceCulture);
            }
        }
        
        public static string MsgFieldLayout {
            get {
                return ResourceManager.GetString("MsgFieldLayout", resourceCulture);
            }
        }
        
        public static string MsgFieldOriginatingClient {
            get {
                return ResourceManager.GetString("MsgFieldOriginatingClient", resourceCulture);
            }
        }
        
        public static string MsgFilesS {
            get {
                return ResourceManager.GetString("MsgFilesS", resourceCulture);
            }
        }
        
        public static string MsgForUpdateMultiple {
            get {
                return ResourceManager.GetString("MsgForUpdateMultiple", resourceCulture);
            }
        }
        
        public static string MsgGetAllClientAssociates {
            get {
                return ResourceManager.GetString("MsgGetAllClientAssociates", resourceCulture);
            }
        }
        
        public static string MsgGetAllClientGroups {
            get {
                return ResourceManager.GetString("MsgGetAllClientGroups", resourceCulture);
            }
        }
        
        public static string MsgHeaderAssignedAssociates {
            get {
                return ResourceManager.GetString("MsgHeaderAssignedAssociates", resourceCulture);
            }
        }
        
        public static string MsgHeaderAssignedClients {
            get {
                return ResourceManager.GetString("MsgHeaderAssignedClients", resourceCulture);
            }
        }
        
        public static string MsgHeaderClientAssignedAssociates {
            get {
                return ResourceManager.GetString("MsgHeaderClientAssignedAssociates", resourceCulture);
            }
        }
        
        public static string MsgHeaderClientGroupAssignments {
            get {
                return ResourceManager.GetString("MsgHeaderClientGroupAssignments", resourceCulture);
            }
        }
        
        public static string MsgHeaderClientID {
            get {
                return ResourceManager.GetString("MsgHeaderClientID", resourceCulture);
            }
        }
        
        public static string MsgHeaderSelectClient {
            get {
                return ResourceManager.GetString("MsgHeaderSelectClient", resourceCulture);
            }
        }
        
        public static string MsgHeaderClientName {
            get {
                return ResourceManager.GetString("MsgHeaderClientName", resourceCulture);
            }
        }
        
        public static string MsgHeaderClientSubID {
            get {
                return ResourceManager.GetString("MsgHeaderClientSubID", resourceCulture);
            }
        }
        
        public static string MsgHeaderComments {
            get {
                return ResourceManager.GetString("MsgHeaderComments", resourceCulture);
            }
        }
        
        public static string MsgHeaderCurrentClientType {
            get {
                return ResourceManager.GetString("MsgHeaderCurrentClientType", resourceCulture);
            }
        }
        
        public static string MsgHeaderStatus {
            get {
                return ResourceManager.GetString("MsgHeaderStatus", resourceCulture);
            }
        }
        
        public static string MsgHistClientIdDuplicate {
            get {
                return ResourceManager.GetString("MsgHistClientIdDuplicate", resourceCulture);
            }
        }
        
        public static string MsgHistoricViews {
            get {
                return ResourceManager.GetString("MsgHistoricViews", resourceCulture);
            }
        }
        
        public static string MsgHomeOfficeLabel {
            get {
                return ResourceManager.GetString("MsgHomeOfficeLabel", resourceCulture);
            }
        }
        
        public static string MsgHyphen {
            get {
                return ResourceManager.GetString("MsgHyphen", resourceCulture);
            }
        }
        
        public static string MsgIMAddress {
            get {
                return ResourceManager.GetString("MsgIMAddress", resourceCulture);
            }
        }
        
        public static string MsgIMAddress1 {
            get {
                return ResourceManager.GetString("MsgIMAddress1", resourceCulture);
            }
        }
        
        public static string MsgIMProvider {
            get {
                return ResourceManager.GetString("MsgIMProvider", resourceCulture);
            }
        }
        
        public static string MsgIMProvider1 {
            get {
                return ResourceManager.GetString("MsgIMProvider1", resourceCulture);
            }
        }
        
        public static string MsgInstantMessenger {
            get {
                return ResourceManager.GetString("MsgInstantMessenger", resourceCulture);
            }
        }
        
        public static string MsgInUse {
            get {
                return ResourceManager.GetString("MsgInUse", resourceCulture);
            }
        }
        
        public static string MsgIsClientEligibleForDelete {
            get {
                return ResourceManager.GetString("MsgIsClientEligibleForDelete", resourceCulture);
            }
        }
        
        public static string MsgLabel {
            get {
                return ResourceManager.GetString("MsgLabel", resourceCulture);
            }
        }
        
        public static string MsgLaterDistributionS {
            get {
                return ResourceManager.GetString("MsgLaterDistributionS", resourceCulture);
            }
        }
        
        public static string MsgLOB {
            get {
                return ResourceManager.GetString("MsgLOB", resourceCulture);
            }
        }
        
        public static string MsgMenuAddPhone {
            get {
                return ResourceManager.GetString("MsgMenuAddPhone", resourceCulture);
            }
        }
        
        public static string MsgMenuAddPhone1 {
            get {
                return ResourceManager.GetString("MsgMenuAddPhone1", resourceCulture);
            }
        }
        
        public static string MsgMenuAdmin {
            get {
                return ResourceManager.GetString("MsgMenuAdmin", resourceCulture);
            }
        }
        
        public static string MsgMenuAdmin1 {
            get {
                return ResourceManager.GetString("MsgMenuAdmin1", resourceCulture);
            }
        }
        
        public static string MsgMenuAllSelected {
            get {
                return ResourceManager.GetString("MsgMenuAllSelected", resourceCulture);
            }
        }
        
        public static string MsgMenuAssignedClients {
            get {
                return ResourceManager.GetString("MsgMenuAssignedClients", resourceCulture);
            }
        }
        
        public static string MsgMenuAssignedClients1 {
            get {
                return ResourceManager.GetString("MsgMenuAssignedClients1", resourceCulture);
            }
        }
        
        public static string MsgMenuCAG {
            get {
                return ResourceManager.GetString("MsgMenuCAG", resourceCulture);
            }
        }
        
        public static string MsgMenuCAG1 {
            get {
                return ResourceManager.GetString("MsgMenuCAG1", resourceCulture);
            }
        }
        
        public static string MsgMenuCG {
            get {
                return ResourceManager.GetString("MsgMenuCG", resourceCulture);
            }
        }
        
        public static string MsgMenuCG1 {
            get {
                return ResourceManager.GetString("MsgMenuCG1", resourceCulture);
            }
        }
        
        public static string MsgMenuClient {
            get {
                return ResourceManager.GetString("MsgMenuClient", resourceCulture);
            }
        }
        
        public static string MsgMenuClient1 {
            get {
                return ResourceManager.GetString("MsgMenuClient1", resourceCulture);
            }
        }
        
        public static string MsgMenuClientGroup {
            get {
                return ResourceManager.GetString("MsgMenuClientGroup", resourceCulture);
            }
        }
        
        public static string MsgMenuClientGroup1 {
            get {
                return ResourceManager.GetString("MsgMenuClientGroup1", resourceCulture);
            }
        }
        
        public static string MsgMenuContacts {
            get {
                return ResourceManager.GetString("MsgMenuContacts", resourceCulture);
            }
        }
        
        public static string MsgMenuContacts1 {
            get {
                return ResourceManager.GetString("MsgMenuContacts1", resourceCulture);
            }
        }
        
        public static string MsgMenuCopy {
            get {
                return ResourceManager.GetString("MsgMenuCopy", resourceCulture);
            }
        }
        
        public static string MsgMenuCriteriaSelection {
            get {
                return ResourceManager.GetString("MsgMenuCriteriaSelection", resourceCulture);
            }
        }
        
        public static string MsgMenuCriteriaSelection1 {
            get {
                return ResourceManager.GetString("MsgMenuCriteriaSelection1", resourceCulture);
            }
        }
        
        public static string MsgMenuDelete {
            get {
                return ResourceManager.GetString("MsgMenuDelete", resourceCulture);
            }
        }
        
        public static string MsgMenuExport {
            get {
                return ResourceManager.GetString("MsgMenuExport", resourceCulture);
            }
        }
        
        public static string MsgMenuFind {
            get {
                return ResourceManager.GetString("MsgMenuFind", resourceCulture);
            }
        }
        
        public static string MsgMenuGeneral {
            get {
                return ResourceManager.GetString("MsgMenuGeneral", resourceCulture);
            }
        }
        
        public static string MsgMenuGeneral1 {
            get {
                return ResourceManager.GetString("MsgMenuGeneral1", resourceCulture);
            }
        }
        
        public static string MsgMenuIndividually {
            get {
                return ResourceManager.GetString("MsgMenuIndividually", resourceCulture);
            }
        }
        
        public static string MsgMenuNew {
            get {
                return ResourceManager.GetString("MsgMenuNew", resourceCulture);
            }
        }
        
        public static string MsgMenuNotes {
            get {
                return ResourceManager.GetString("MsgMenuNotes", resourceCulture);
            }
        }
        
        public static string MsgMenuNotes1 {
            get {
                return ResourceManager.GetString("MsgMenuNotes1", resourceCulture);
            }
        }
        
        public static string MsgMenuOpen {
            get {
                return ResourceManager.GetString("MsgMenuOpen", resourceCulture);
            }
        }
        
        public static string MsgMenuPrint {
            get {
                return ResourceManager.GetString("MsgMenuPrint", resourceCulture);
            }
        }
        
        public static string MsgMenuResetView {
            get {
                return ResourceManager.GetString("MsgMenuResetView", resourceCulture);
            }
        }
        
        public static string MsgMenuResetView1 {
            get {
                return ResourceManager.GetString("MsgMenuResetView1", resourceCulture);
            }
        }
        
        public static string MsgMenuSelectAll {
            get {
                return ResourceManager.GetString("MsgMenuSelectAll", resourceCulture);
            }
        }
        
        public static string MsgMenuSort {
            get {
                return ResourceManager.GetString("MsgMenuSort", resourceCulture);
            }
        }
        
        public static string MsgMenuSortAsc {
            get {
                return ResourceManager.GetString("MsgMenuSortAsc", resourceCulture);
            }
        }
        
        public static string MsgMenuSortDesc {
            get {
                return ResourceManager.GetString("MsgMenuSortDesc", resourceCulture);
            }
        }
        
        public static string MsgMenuTemplate {
            get {
                return ResourceManager.GetString("MsgMenuTemplate", resourceCulture);
            }
        }
        
        public static string MsgMenuTemplate1 {
            get {
                return ResourceManager.GetString("MsgMenuTemplate1", resourceCulture);
            }
        }
        
        public static string MsgMenuUpdateMultiple {
            get {
                return ResourceManager.GetString("MsgMenuUpdateMultiple", resourceCulture);
            }
        }
        
        public static string MsgMenuUpdateView {
            get {
                return ResourceManager.GetString("MsgMenuUpdateView", resourceCulture);
            }
        }
        
        public static string MsgMenuUpdateView1 {
            get {
                return ResourceManager.GetString("MsgMenuUpdateView1", resourceCulture);
            }
        }
        
        public static string MsgMenuView {
            get {
                return ResourceManager.GetString("MsgMenuView", resourceCulture);
            }
        }
        
        public static string MsgMenuView1 {
            get {
                return ResourceManager.GetString("MsgMenuView1", resourceCulture);
            }
        }
        
        public static string MsgNameVal {
            get {
                return ResourceManager.GetString("MsgNameVal", resourceCulture);
            }
        }
        
        public static string MsgNoChange {
            get {
                return ResourceManager.GetString("MsgNoChange", resourceCulture);
            }
        }
        
        public static string MsgNoDataExists {
            get {
                return ResourceManager.GetString("MsgNoDataExists", resourceCulture);
            }
        }
        
        public static string MsgNoLongerExists {
            get {
                return ResourceManager.GetString("MsgNoLongerExists", resourceCulture);
            }
        }
        
        public static string MsgNonProfit {
            get {
                return ResourceManager.GetString("MsgNonProfit", resourceCulture);
            }
        }
        
        public static string MsgNoResultsFound {
            get {
                return ResourceManager.GetString("MsgNoResultsFound", resourceCulture);
            }
        }
        
        public static string MsgNoSelection {
            get {
                return ResourceManager.GetString("MsgNoSelection", resourceCulture);
            }
        }
        
        public static string MsgOf {
            get {
                return ResourceManager.GetString("MsgOf", resourceCulture);
            }
        }
        
        public static string MsgOf1 {
            get {
                return ResourceManager.GetString("MsgOf1", resourceCulture);
            }
        }
        
        public static string MsgOffice {
            get {
                return ResourceManager.GetString("MsgOffice", resourceCulture);
            }
        }
        
        public static string MsgOrgTeamLabel {
            get {
                return ResourceManager.GetString("MsgOrgTeamLabel", resourceCulture);
            }
        }
        
        public static string MsgPage {
            get {
                return ResourceManager.GetString("MsgPage", resourceCulture);
            }
        }
        
        public static string MsgPhoneCountry {
            get {
                return ResourceManager.GetString("MsgPhoneCountry", resourceCulture);
            }
        }
        
        public static string MsgPhoneCountry1 {
            get {
                return ResourceManager.GetString("MsgPhoneCountry1", resourceCulture);
            }
        }
        
        public static string MsgPhoneExtension {
            get {
                return ResourceManager.GetString("MsgPhoneExtension", resourceCulture);
            }
        }
        
        public static string MsgPhoneExtension1 {
            get {
                return ResourceManager.GetString("MsgPhoneExtension1", resourceCulture);
            }
        }
        
        public static string MsgPhoneNumber {
            get {
                return ResourceManager.GetString("MsgPhoneNumber", resourceCulture);
            }
        }
        
        public static string MsgPhoneNumber1 {
            get {
                return ResourceManager.GetString("MsgPhoneNumber1", resourceCulture);
            }
        }
        
        public static string MsgPhonePrimary {
            get {
                return ResourceManager.GetString("MsgPhonePrimary", resourceCulture);
            }
        }
        
        public static string MsgPhonePrimary1 {
            get {
                return ResourceManager.GetString("MsgPhonePrimary1", resourceCulture);
            }
        }
        
        public static string MsgPhoneSIP {
            get {
                return ResourceManager.GetString("MsgPhoneSIP", resourceCulture);
            }
        }
        
        public static string MsgPhoneSIP1 {
            get {
                return ResourceManager.GetString("MsgPhoneSIP1", resourceCulture);
            }
        }
        
        public static string MsgPortalS {
            get {
                return ResourceManager.GetString("MsgPortalS", resourceCulture);
            }
        }
        
        public static string MsgPositionLabel {
            get {
                return ResourceManager.GetString("MsgPositionLabel", resourceCulture);
            }
        }
        
        public static string MsgPostedBilledWIPS {
            get {
                return ResourceManager.GetString("MsgPostedBilledWIPS", resourceCulture);
            }
        }
        
        public static string MsgUnpostedInvoices {
            get {
                return ResourceManager.GetString("MsgUnpostedInvoices", resourceCulture);
            }
        }
        
        public static string MsgPostedInvoices {
            get {
                return ResourceManager.GetString("MsgPostedInvoices", resourceCulture);
            }
        }
        
        public static string MsgBillingGroup {
            get {
                return ResourceManager.GetString("MsgBillingGroup", resourceCulture);
            }
        }
        
        public static string MsgPostedDistributedAREntries {
            get {
                return ResourceManager.GetString("MsgPostedDistributedAREntries", resourceCulture);
            }
        }
        
        public static string MsgPreview {
            get {
                return ResourceManager.GetString("MsgPreview", resourceCulture);
            }
        }
        
        public static string MsgProjectS {
            get {
                return ResourceManager.GetString("MsgProjectS", resourceCulture);
            }
        }
        
        public static string MsgPST {
            get {
                return ResourceManager.GetString("MsgPST", resourceCulture);
            }
        }
        
        public static string MsgRecordsInView {
            get {
                return ResourceManager.GetString("MsgRecordsInView", resourceCulture);
            }
        }
        
        public static string MsgRepManagerLabel {
            get {
                return ResourceManager.GetString("MsgRepManagerLabel", resourceCulture);
            }
        }
        
        public static string MsgRequestActionNotComplete {
            get {
                return ResourceManager.GetString("MsgRequestActionNotComplete", resourceCulture);
            }
        }
        
        public static string MsgRequiredFieldSettings {
            get {
                return ResourceManager.GetString("MsgRequiredFieldSettings", resourceCulture);
            }
        }
        
        public static string MsgResolveProblem {
            get {
                return ResourceManager.GetString("MsgResolveProblem", resourceCulture);
            }
        }
        
        public static string MsgRetrieve {
            get {
                return ResourceManager.GetString("MsgRetrieve", resourceCulture);
            }
        }
        
        public static string MsgReturnsS {
            get {
                return ResourceManager.GetString("MsgReturnsS", resourceCulture);
            }
        }
        
        public static string MsgSaveAddClientOnFly {
            get {
                return ResourceManager.GetString("MsgSaveAddClientOnFly", resourceCulture);
            }
        }
        
        public static string MsgSaveChanges {
            get {
                return ResourceManager.GetString("MsgSaveChanges", resourceCulture);
            }
        }
        
        public static string MsgSaveChangesToClientProfile {
            get {
                return ResourceManager.GetString("MsgSaveChangesToClientProfile", resourceCulture);
            }
        }
        
        public static string MsgSaveConfirmationStaffChanges {
            get {
                return ResourceManager.GetString("MsgSaveConfirmationStaffChanges", resourceCulture);
            }
        }
        
        public static string MsgSaveToClientAssociateProfile {
            get {
                return ResourceManager.GetString("MsgSaveToClientAssociateProfile", resourceCulture);
            }
        }
        
        public static string MsgSearch {
            get {
                return ResourceManager.GetString("MsgSearch", resourceCulture);
            }
        }
        
        public static string MsgSelect {
            get {
                return ResourceManager.GetString("MsgSelect", resourceCulture);
            }
        }
        
        public static string MsgSelected {
            get {
                return ResourceManager.GetString("MsgSelected", resourceCulture);
            }
        }
        
        public static string MsgSelectPrimaryAddress {
            get {
                return ResourceManager.GetString("MsgSelectPrimaryAddress", resourceCulture);
            }
        }
        
        public static string MsgSelectPrimaryClient {
            get {
                return ResourceManager.GetString("MsgSelectPrimaryClient", resourceCulture);
            }
        }
        
        public static string MsgSelectValue {
            get {
                return ResourceManager.GetString("MsgSelectValue", resourceCulture);
            }
        }
        
        public static string MsgServiceException {
            get {
                return ResourceManager.GetString("MsgServiceException", resourceCulture);
            }
        }
        
        public static string MsgSetTo {
            get {
                return ResourceManager.GetString("MsgSetTo", resourceCulture);
            }
        }
        
        public static string MsgSlash {
            get {
                return ResourceManager.GetString("MsgSlash", resourceCulture);
            }
        }
        
        public static string MsgSoleProprietorship {
            get {
                return ResourceManager.GetString("MsgSoleProprietorship", resourceCulture);
            }
        }
        
        public static string MsgSortColumnClientId {
            get {
                return ResourceManager.GetString("MsgSortColumnClientId", resourceCulture);
            }
        }
        
        public static string MsgSortName {
            get {
                return ResourceManager.GetString("MsgSortName", resourceCulture);
            }
        }
        
        public static string MsgSortName1 {
            get {
                return ResourceManager.GetString("MsgSortName1", resourceCulture);
            }
        }
        
        public static string MsgStaffEditNotAllowed {
            get {
                return ResourceManager.GetString("MsgStaffEditNotAllowed", resourceCulture);
            }
        }
        
        public static string MsgStaffEntityNoLongerExists {
            get {
                return ResourceManager.GetString("MsgStaffEntityNoLongerExists", resourceCulture);
            }
        }
        
        public static string MsgStaffInUse {
            get {
                return ResourceManager.GetString("MsgStaffInUse", resourceCulture);
            }
        }
        
        public static string MsgStaffNoLongerExists {
            get {
                return ResourceManager.GetString("MsgStaffNoLongerExists", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotal {
            get {
                return ResourceManager.GetString("MsgStatusBarTotal", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotal1 {
            get {
                return ResourceManager.GetString("MsgStatusBarTotal1", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotalClient {
            get {
                return ResourceManager.GetString("MsgStatusBarTotalClient", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotalClient1 {
            get {
                return ResourceManager.GetString("MsgStatusBarTotalClient1", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotalClientGroup {
            get {
                return ResourceManager.GetString("MsgStatusBarTotalClientGroup", resourceCulture);
            }
        }
        
        public static string MsgStatusBarTotalClientGroup1 {
            get {
                return ResourceManager.GetString("MsgStatusBarTotalClientGroup1", resourceCulture);
            }
        }
        
        public static string MsgStatusContactsSelected {
            get {
                return ResourceManager.GetString("MsgStatusContactsSelected", resourceCulture);
            }
        }
        
        public static string MsgSubID {
            get {
                return ResourceManager.GetString("MsgSubID", resourceCulture);
            }
        }
        
        public static string MsgSuccessful {
            get {
                return ResourceManager.GetString("MsgSuccessful", resourceCulture);
            }
        }
        
        public static string MsgTemplate {
            get {
                return ResourceManager.GetString("MsgTemplate", resourceCulture);
            }
        }
        
        public static string MsgTimeCaptureWIPS {
            get {
                return ResourceManager.GetString("MsgTimeCaptureWIPS", resourceCulture);
            }
        }
        
        public static string MsgTotalSelectedRecords {
            get {
                return ResourceManager.GetString("MsgTotalSelectedRecords", resourceCulture);
            }
        }
        
        public static string MsgTryAgain {
            get {
                return ResourceManager.GetString("MsgTryAgain", resourceCulture);
            }
        }
        
        public static string MsgTryAgain1 {
            get {
                return ResourceManager.GetString("MsgTryAgain1", resourceCulture);
            }
        }
        
        public static string MsgUnableToDelete {
            get {
                return ResourceManager.GetString("MsgUnableToDelete", resourceCulture);
            }
        }
        
        public static string MsgUpdateClient {
            get {
                return ResourceManager.GetString("MsgUpdateClient", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultiple {
            get {
                return ResourceManager.GetString("MsgUpdateMultiple", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogComments {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogComments", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogFirstName {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogFirstName", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogLastName {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogLastName", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogMiddleName {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogMiddleName", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogStaffID {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogStaffID", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleAllLogStatus {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleAllLogStatus", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleConfirmation {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleConfirmation", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleConfirmationTitle {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleConfirmationTitle", resourceCulture);
            }
        }
        
        public static string MsgUpdateMultipleTitle {
            get {
                return ResourceManager.GetString("MsgUpdateMultipleTitle", resourceCulture);
            }
        }
    }
}
