namespace Melrilix.Pfx.ResourceLibrary {
    public partial class FAMCommonMessages {
        
        public static string PERMISSION_UNDEFINED {
            get {
                return ResourceManager.GetString("PERMISSION_UNDEFINED", resourceCulture);
            }
        }
        
        public static string Phonenumber {
            get {
                return ResourceManager.GetString("Phonenumber", resourceCulture);
            }
        }
        
        public static string phonetype {
            get {
                return ResourceManager.GetString("phonetype", resourceCulture);
            }
        }
        
        public static string Pipe {
            get {
                return ResourceManager.GetString("Pipe", resourceCulture);
            }
        }
        
        public static string PlanAdministratorName {
            get {
                return ResourceManager.GetString("PlanAdministratorName", resourceCulture);
            }
        }
        
        public static string PlanAdministratorName_Action {
            get {
                return ResourceManager.GetString("PlanAdministratorName_Action", resourceCulture);
            }
        }
        
        public static string PlanEffectiveDate {
            get {
                return ResourceManager.GetString("PlanEffectiveDate", resourceCulture);
            }
        }
        
        public static string PlanNumber {
            get {
                return ResourceManager.GetString("PlanNumber", resourceCulture);
            }
        }
        
        public static string PMBillingRateReceipients {
            get {
                return ResourceManager.GetString("PMBillingRateReceipients", resourceCulture);
            }
        }
        
        public static string PMRoleReceipients {
            get {
                return ResourceManager.GetString("PMRoleReceipients", resourceCulture);
            }
        }
        
        public static string PMSurchageAssignee {
            get {
                return ResourceManager.GetString("PMSurchageAssignee", resourceCulture);
            }
        }
        
        public static string PMWorkStepsAssignments {
            get {
                return ResourceManager.GetString("PMWorkStepsAssignments", resourceCulture);
            }
        }
        
        public static string Portal {
            get {
                return ResourceManager.GetString("Portal", resourceCulture);
            }
        }
        
        public static string Portals {
            get {
                return ResourceManager.GetString("Portals", resourceCulture);
            }
        }
        
        public static string PositionChangedMsg {
            get {
                return ResourceManager.GetString("PositionChangedMsg", resourceCulture);
            }
        }
        
        public static string PositionInSmall {
            get {
                return ResourceManager.GetString("PositionInSmall", resourceCulture);
            }
        }
        
        public static string Positions {
            get {
                return ResourceManager.GetString("Positions", resourceCulture);
            }
        }
        
        public static string PositionswithSpace {
            get {
                return ResourceManager.GetString("PositionswithSpace", resourceCulture);
            }
        }
        
        public static string PostedBilledWIP {
            get {
                return ResourceManager.GetString("PostedBilledWIP", resourceCulture);
            }
        }
        
        public static string PostedUnbilledWIP {
            get {
                return ResourceManager.GetString("PostedUnbilledWIP", resourceCulture);
            }
        }
        
        public static string PostTransactions {
            get {
                return ResourceManager.GetString("PostTransactions", resourceCulture);
            }
        }
        
        public static string Practice {
            get {
                return ResourceManager.GetString("Practice", resourceCulture);
            }
        }
        
        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        public static string PrevoiusAltP {
            get {
                return ResourceManager.GetString("PrevoiusAltP", resourceCulture);
            }
        }
        
        public static string PrimaryAddress {
            get {
                return ResourceManager.GetString("PrimaryAddress", resourceCulture);
            }
        }
        
        public static string PrimaryClientConformationMsg {
            get {
                return ResourceManager.GetString("PrimaryClientConformationMsg", resourceCulture);
            }
        }
        
        public static string PrimaryEmail {
            get {
                return ResourceManager.GetString("PrimaryEmail", resourceCulture);
            }
        }
        
        public static string PrimaryEmailAddress {
            get {
                return ResourceManager.GetString("PrimaryEmailAddress", resourceCulture);
            }
        }
        
        public static string Primaryphonenumber {
            get {
                return ResourceManager.GetString("Primaryphonenumber", resourceCulture);
            }
        }
        
        public static string PrimaryPhoneType {
            get {
                return ResourceManager.GetString("PrimaryPhoneType", resourceCulture);
            }
        }
        
        public static string PrimaryService {
            get {
                return ResourceManager.GetString("PrimaryService", resourceCulture);
            }
        }
        
        public static string PrimaryServiceType {
            get {
                return ResourceManager.GetString("PrimaryServiceType", resourceCulture);
            }
        }
        
        public static string PrincipalBusinessActivity {
            get {
                return ResourceManager.GetString("PrincipalBusinessActivity", resourceCulture);
            }
        }
        
        public static string PrincipalProductOrService {
            get {
                return ResourceManager.GetString("PrincipalProductOrService", resourceCulture);
            }
        }
        
        public static string PrintAltO {
            get {
                return ResourceManager.GetString("PrintAltO", resourceCulture);
            }
        }
        
        public static string PrintClientAssociate {
            get {
                return ResourceManager.GetString("PrintClientAssociate", resourceCulture);
            }
        }
        
        public static string PrintInputGestureText {
            get {
                return ResourceManager.GetString("PrintInputGestureText", resourceCulture);
            }
        }
        
        public static string PrintLabels {
            get {
                return ResourceManager.GetString("PrintLabels", resourceCulture);
            }
        }
        
        public static string PrintStatements {
            get {
                return ResourceManager.GetString("PrintStatements", resourceCulture);
            }
        }
        
        public static string PrintView {
            get {
                return ResourceManager.GetString("PrintView", resourceCulture);
            }
        }
        
        public static string ProductivityGoalsOpenSubText {
            get {
                return ResourceManager.GetString("ProductivityGoalsOpenSubText", resourceCulture);
            }
        }
        
        public static string ProductivityGoalsSubText {
            get {
                return ResourceManager.GetString("ProductivityGoalsSubText", resourceCulture);
            }
        }
        
        public static string ProductivityGoalsSuperText {
            get {
                return ResourceManager.GetString("ProductivityGoalsSuperText", resourceCulture);
            }
        }
        
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        public static string ProfileOverwriteMsg {
            get {
                return ResourceManager.GetString("ProfileOverwriteMsg", resourceCulture);
            }
        }
        
        public static string ProjectAccessGroupAltP {
            get {
                return ResourceManager.GetString("ProjectAccessGroupAltP", resourceCulture);
            }
        }
        
        public static string ProjectAccessGroups {
            get {
                return ResourceManager.GetString("ProjectAccessGroups", resourceCulture);
            }
        }
        
        public static string ProjectAttributes {
            get {
                return ResourceManager.GetString("ProjectAttributes", resourceCulture);
            }
        }
        
        public static string ProjectSecAltO {
            get {
                return ResourceManager.GetString("ProjectSecAltO", resourceCulture);
            }
        }
        
        public static string ProspectClass {
            get {
                return ResourceManager.GetString("ProspectClass", resourceCulture);
            }
        }
        
        public static string ProSystemfxCheckedMsg {
            get {
                return ResourceManager.GetString("ProSystemfxCheckedMsg", resourceCulture);
            }
        }
        
        public static string ProSystemLogin {
            get {
                return ResourceManager.GetString("ProSystemLogin", resourceCulture);
            }
        }
        
        public static string Provider {
            get {
                return ResourceManager.GetString("Provider", resourceCulture);
            }
        }
        
        public static string ProvisionalClass {
            get {
                return ResourceManager.GetString("ProvisionalClass", resourceCulture);
            }
        }
        
        public static string PubliclyTraded {
            get {
                return ResourceManager.GetString("PubliclyTraded", resourceCulture);
            }
        }
        
        public static string QuestionMark {
            get {
                return ResourceManager.GetString("QuestionMark", resourceCulture);
            }
        }
        
        public static string QuestionMark1 {
            get {
                return ResourceManager.GetString("QuestionMark1", resourceCulture);
            }
        }
        
        public static string Reason {
            get {
                return ResourceManager.GetString("Reason", resourceCulture);
            }
        }
        
        public static string ReasonAR {
            get {
                return ResourceManager.GetString("ReasonAR", resourceCulture);
            }
        }
        
        public static string ReasonBA {
            get {
                return ResourceManager.GetString("ReasonBA", resourceCulture);
            }
        }
        
        public static string ReasonInvoice {
            get {
                return ResourceManager.GetString("ReasonInvoice", resourceCulture);
            }
        }
        
        public static string ReasonRateOverride {
            get {
                return ResourceManager.GetString("ReasonRateOverride", resourceCulture);
            }
        }
        
        public static string ReasonRevInvoice {
            get {
                return ResourceManager.GetString("ReasonRevInvoice", resourceCulture);
            }
        }
        
        public static string ReasonViewMessage {
            get {
                return ResourceManager.GetString("ReasonViewMessage", resourceCulture);
            }
        }
        
        public static string RecalculateWIPTEAmounts {
            get {
                return ResourceManager.GetString("RecalculateWIPTEAmounts", resourceCulture);
            }
        }
        
        public static string RecipientEmailAddress {
            get {
                return ResourceManager.GetString("RecipientEmailAddress", resourceCulture);
            }
        }
        
        public static string Recipients {
            get {
                return ResourceManager.GetString("Recipients", resourceCulture);
            }
        }
        
        public static string referenceAMClient {
            get {
                return ResourceManager.GetString("referenceAMClient", resourceCulture);
            }
        }
        
        public static string referenceProject {
            get {
                return ResourceManager.GetString("referenceProject", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string RefreshAssignedClientAccessGroupList {
            get {
                return ResourceManager.GetString("RefreshAssignedClientAccessGroupList", resourceCulture);
            }
        }
        
        public static string RefreshCustomClientTypeMsg {
            get {
                return ResourceManager.GetString("RefreshCustomClientTypeMsg", resourceCulture);
            }
        }
        
        public static string RefreshStaffMsg {
            get {
                return ResourceManager.GetString("RefreshStaffMsg", resourceCulture);
            }
        }
        
        public static string RefreshTeamMessage {
            get {
                return ResourceManager.GetString("RefreshTeamMessage", resourceCulture);
            }
        }
        
        public static string Region {
            get {
                return ResourceManager.GetString("Region", resourceCulture);
            }
        }
        
        public static string RemainActive {
            get {
                return ResourceManager.GetString("RemainActive", resourceCulture);
            }
        }
        
        public static string RemoveChildNotification {
            get {
                return ResourceManager.GetString("RemoveChildNotification", resourceCulture);
            }
        }
        
        public static string RemoveParentNotification {
            get {
                return ResourceManager.GetString("RemoveParentNotification", resourceCulture);
            }
        }
        
        public static string RenameItem {
            get {
                return ResourceManager.GetString("RenameItem", resourceCulture);
            }
        }
        
        public static string RenameItemError {
            get {
                return ResourceManager.GetString("RenameItemError", resourceCulture);
            }
        }
        
        public static string Report_Name {
            get {
                return ResourceManager.GetString("Report_Name", resourceCulture);
            }
        }
        
        public static string ReportingManager {
            get {
                return ResourceManager.GetString("ReportingManager", resourceCulture);
            }
        }
        
        public static string ReportingManagerLabel {
            get {
                return ResourceManager.GetString("ReportingManagerLabel", resourceCulture);
            }
        }
        
        public static string ReportingManagerStatusChanged {
            get {
                return ResourceManager.GetString("ReportingManagerStatusChanged", resourceCulture);
            }
        }
        
        public static string ReportManagerErrorText {
            get {
                return ResourceManager.GetString("ReportManagerErrorText", resourceCulture);
            }
        }
        
        public static string ReportName {
            get {
                return ResourceManager.GetString("ReportName", resourceCulture);
            }
        }
        
        public static string ReportNameNullCheck {
            get {
                return ResourceManager.GetString("ReportNameNullCheck", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string ReportsToolTip {
            get {
                return ResourceManager.GetString("ReportsToolTip", resourceCulture);
            }
        }
        
        public static string RequestActionFailed {
            get {
                return ResourceManager.GetString("RequestActionFailed", resourceCulture);
            }
        }
        
        public static string RequestActionFailed1 {
            get {
                return ResourceManager.GetString("RequestActionFailed1", resourceCulture);
            }
        }
        
        public static string RequiredFieldTxt {
            get {
                return ResourceManager.GetString("RequiredFieldTxt", resourceCulture);
            }
        }
        
        public static string RequiredResolution {
            get {
                return ResourceManager.GetString("RequiredResolution", resourceCulture);
            }
        }
        
        public static string ResponsibleStaff {
            get {
                return ResourceManager.GetString("ResponsibleStaff", resourceCulture);
            }
        }
        
        public static string ResponsibleStaffLabel {
            get {
                return ResourceManager.GetString("ResponsibleStaffLabel", resourceCulture);
            }
        }
        
        public static string ResponsiblestaffWithComment {
            get {
                return ResourceManager.GetString("ResponsiblestaffWithComment", resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        public static string Retention {
            get {
                return ResourceManager.GetString("Retention", resourceCulture);
            }
        }
        
        public static string ReturnConfigurationSetsLink {
            get {
                return ResourceManager.GetString("ReturnConfigurationSetsLink", resourceCulture);
            }
        }
        
        public static string ReturnGroupsLink {
            get {
                return ResourceManager.GetString("ReturnGroupsLink", resourceCulture);
            }
        }
        
        public static string ReturnPrintSetsLink {
            get {
                return ResourceManager.GetString("ReturnPrintSetsLink", resourceCulture);
            }
        }
        
        public static string Returns {
            get {
                return ResourceManager.GetString("Returns", resourceCulture);
            }
        }
        
        public static string ReviewOrPostTransactions {
            get {
                return ResourceManager.GetString("ReviewOrPostTransactions", resourceCulture);
            }
        }
        
        public static string RightBrases {
            get {
                return ResourceManager.GetString("RightBrases", resourceCulture);
            }
        }
        
        public static string RightMostColumnCannotBeNull {
            get {
                return ResourceManager.GetString("RightMostColumnCannotBeNull", resourceCulture);
            }
        }
        
        public static string RightSqBraces {
            get {
                return ResourceManager.GetString("RightSqBraces", resourceCulture);
            }
        }
        
        public static string RightSqBraces1 {
            get {
                return ResourceManager.GetString("RightSqBraces1", resourceCulture);
            }
        }
        
        public static string role {
            get {
                return ResourceManager.GetString("role", resourceCulture);
            }
        }
        
        public static string RoleAltR {
            get {
                return ResourceManager.GetString("RoleAltR", resourceCulture);
            }
        }
        
        public static string RoleHeader {
            get {
                return ResourceManager.GetString("RoleHeader", resourceCulture);
            }
        }
        
        public static string RoleRelated {
            get {
                return ResourceManager.GetString("RoleRelated", resourceCulture);
            }
        }
        
        public static string RolesLink {
            get {
                return ResourceManager.GetString("RolesLink", resourceCulture);
            }
        }
        
        public static string RSCopySubText {
            get {
                return ResourceManager.GetString("RSCopySubText", resourceCulture);
            }
        }
        
        public static string RSDeleteSubText {
            get {
                return ResourceManager.GetString("RSDeleteSubText", resourceCulture);
            }
        }
        
        public static string RSDeleteSupText {
            get {
                return ResourceManager.GetString("RSDeleteSupText", resourceCulture);
            }
        }
        
        public static string RSNewSubText {
            get {
                return ResourceManager.GetString("RSNewSubText", resourceCulture);
            }
        }
        
        public static string RSNewSupText {
            get {
                return ResourceManager.GetString("RSNewSupText", resourceCulture);
            }
        }
        
        public static string RSOpenGenText {
            get {
                return ResourceManager.GetString("RSOpenGenText", resourceCulture);
            }
        }
        
        public static string RSOpenSecClientText {
            get {
                return ResourceManager.GetString("RSOpenSecClientText", resourceCulture);
            }
        }
        
        public static string RSOpenStaffWithAccessText {
            get {
                return ResourceManager.GetString("RSOpenStaffWithAccessText", resourceCulture);
            }
        }
        
        public static string RSOpenSubText {
            get {
                return ResourceManager.GetString("RSOpenSubText", resourceCulture);
            }
        }
        
        public static string RunADocumentReport {
            get {
                return ResourceManager.GetString("RunADocumentReport", resourceCulture);
            }
        }
        
        public static string RunAReport {
            get {
                return ResourceManager.GetString("RunAReport", resourceCulture);
            }
        }
        
        public static string RunCriteria {
            get {
                return ResourceManager.GetString("RunCriteria", resourceCulture);
            }
        }
        
        public static string RunUtilities {
            get {
                return ResourceManager.GetString("RunUtilities", resourceCulture);
            }
        }
        
        public static string RunYearEndProcedures {
            get {
                return ResourceManager.GetString("RunYearEndProcedures", resourceCulture);
            }
        }
        
        public static string SACopySubText {
            get {
                return ResourceManager.GetString("SACopySubText", resourceCulture);
            }
        }
        
        public static string SADeleteSubText {
            get {
                return ResourceManager.GetString("SADeleteSubText", resourceCulture);
            }
        }
        
        public static string SADeleteSupText {
            get {
                return ResourceManager.GetString("SADeleteSupText", resourceCulture);
            }
        }
        
        public static string SAG {
            get {
                return ResourceManager.GetString("SAG", resourceCulture);
            }
        }
        
        public static string SAGAssignmentAltO {
            get {
                return ResourceManager.GetString("SAGAssignmentAltO", resourceCulture);
            }
        }
        
        public static string SAGCharacterChecking {
            get {
                return ResourceManager.GetString("SAGCharacterChecking", resourceCulture);
            }
        }
        
        public static string SAGGridTitlebar {
            get {
                return ResourceManager.GetString("SAGGridTitlebar", resourceCulture);
            }
        }
        
        public static string SAGProfile {
            get {
                return ResourceManager.GetString("SAGProfile", resourceCulture);
            }
        }
        
        public static string SAGProfileHeader {
            get {
                return ResourceManager.GetString("SAGProfileHeader", resourceCulture);
            }
        }
        
        public static string SAGrpOpenGenText {
            get {
                return ResourceManager.GetString("SAGrpOpenGenText", resourceCulture);
            }
        }
        
        public static string SAGrpOpenSecStaffText {
            get {
                return ResourceManager.GetString("SAGrpOpenSecStaffText", resourceCulture);
            }
        }
        
        public static string SAGrpOpenStaffWithAccessText {
            get {
                return ResourceManager.GetString("SAGrpOpenStaffWithAccessText", resourceCulture);
            }
        }
        
        public static string SAGrpOpenSubText {
            get {
                return ResourceManager.GetString("SAGrpOpenSubText", resourceCulture);
            }
        }
        
        public static string SAGSaveConfirmation {
            get {
                return ResourceManager.GetString("SAGSaveConfirmation", resourceCulture);
            }
        }
        
        public static string SAGTitle {
            get {
                return ResourceManager.GetString("SAGTitle", resourceCulture);
            }
        }
        
        public static string SANewSubText {
            get {
                return ResourceManager.GetString("SANewSubText", resourceCulture);
            }
        }
        
        public static string SANewSupText {
            get {
                return ResourceManager.GetString("SANewSupText", resourceCulture);
            }
        }
        
        public static string SaveAndClose {
            get {
                return ResourceManager.GetString("SaveAndClose", resourceCulture);
            }
        }
        
        public static string SaveandCloseUM1 {
            get {
                return ResourceManager.GetString("SaveandCloseUM1", resourceCulture);
            }
        }
        
        public static string SaveAndNew {
            get {
                return ResourceManager.GetString("SaveAndNew", resourceCulture);
            }
        }
        
        public static string SaveandNewButton {
            get {
                return ResourceManager.GetString("SaveandNewButton", resourceCulture);
            }
        }
        
        public static string SaveandNewButton1 {
            get {
                return ResourceManager.GetString("SaveandNewButton1", resourceCulture);
            }
        }
        
        public static string SaveandNext {
            get {
                return ResourceManager.GetString("SaveandNext", resourceCulture);
            }
        }
        
        public static string SaveandPrevious {
            get {
                return ResourceManager.GetString("SaveandPrevious", resourceCulture);
            }
        }
        
        public static string SaveBtn {
            get {
                return ResourceManager.GetString("SaveBtn", resourceCulture);
            }
        }
        
        public static string SaveButton {
            get {
                return ResourceManager.GetString("SaveButton", resourceCulture);
            }
        }
        
        public static string SaveButtoon {
            get {
                return ResourceManager.GetString("SaveButtoon", resourceCulture);
            }
        }
        
        public static string SaveCAGProfile {
            get {
                return ResourceManager.GetString("SaveCAGProfile", resourceCulture);
            }
        }
        
        public static string SaveCAGTitle {
            get {
                return ResourceManager.GetString("SaveCAGTitle", resourceCulture);
            }
        }
        
        public static string SaveChangesMsg {
            get {
                return ResourceManager.GetString("SaveChangesMsg", resourceCulture);
            }
        }
        
        public static string SaveClientAssociateProfile {
            get {
                return ResourceManager.GetString("SaveClientAssociateProfile", resourceCulture);
            }
        }
        
        public static string SaveClientGroupTitle {
            get {
                return ResourceManager.GetString("SaveClientGroupTitle", resourceCulture);
            }
        }
        
        public static string SaveClientProfile {
            get {
                return ResourceManager.GetString("SaveClientProfile", resourceCulture);
            }
        }
        
        public static string SaveCloseTeamProfile {
            get {
                return ResourceManager.GetString("SaveCloseTeamProfile", resourceCulture);
            }
        }
        
        public static string SaveConfirmation {
            get {
                return ResourceManager.GetString("SaveConfirmation", resourceCulture);
            }
        }
        
        public static string SaveConfirmationCustomFields {
            get {
                return ResourceManager.GetString("SaveConfirmationCustomFields", resourceCulture);
            }
        }
        
        public static string SaveConfirmationForRole {
            get {
                return ResourceManager.GetString("SaveConfirmationForRole", resourceCulture);
            }
        }
        
        public static string SaveConfirmationMsg {
            get {
                return ResourceManager.GetString("SaveConfirmationMsg", resourceCulture);
            }
        }
        
        public static string SaveConformation {
            get {
                return ResourceManager.GetString("SaveConformation", resourceCulture);
            }
        }
        
        public static string SaveConformationClientGrp {
            get {
                return ResourceManager.GetString("SaveConformationClientGrp", resourceCulture);
            }
        }
        
        public static string SaveEnd {
            get {
                return ResourceManager.GetString("SaveEnd", resourceCulture);
            }
        }
        
        public static string SaveGroupError {
            get {
                return ResourceManager.GetString("SaveGroupError", resourceCulture);
            }
        }
        
        public static string Saveinformationtext {
            get {
                return ResourceManager.GetString("Saveinformationtext", resourceCulture);
            }
        }
        
        public static string SaveLicenseConfirmation {
            get {
                return ResourceManager.GetString("SaveLicenseConfirmation", resourceCulture);
            }
        }
        
        public static string SaveMainErrortext {
            get {
                return ResourceManager.GetString("SaveMainErrortext", resourceCulture);
            }
        }
        
        public static string SavePAG {
            get {
                return ResourceManager.GetString("SavePAG", resourceCulture);
            }
        }
        
        public static string SaveRoleProfile {
            get {
                return ResourceManager.GetString("SaveRoleProfile", resourceCulture);
            }
        }
        
        public static string SaveSAG {
            get {
                return ResourceManager.GetString("SaveSAG", resourceCulture);
            }
        }
        
        public static string SaveSecurityGroup {
            get {
                return ResourceManager.GetString("SaveSecurityGroup", resourceCulture);
            }
        }
        
        public static string SaveShortcutError {
            get {
                return ResourceManager.GetString("SaveShortcutError", resourceCulture);
            }
        }
        
        public static string SaveStaffConfirmation {
            get {
                return ResourceManager.GetString("SaveStaffConfirmation", resourceCulture);
            }
        }
        
        public static string SaveStaffTemplateTitle {
            get {
                return ResourceManager.GetString("SaveStaffTemplateTitle", resourceCulture);
            }
        }
        
        public static string SaveTeamProfile {
            get {
                return ResourceManager.GetString("SaveTeamProfile", resourceCulture);
            }
        }
        
        public static string SaveTitle {
            get {
                return ResourceManager.GetString("SaveTitle", resourceCulture);
            }
        }
        
        public static string SaveViewChangesConfirmation {
            get {
                return ResourceManager.GetString("SaveViewChangesConfirmation", resourceCulture);
            }
        }
        
        public static string SavingDashboardLayout {
            get {
                return ResourceManager.GetString("SavingDashboardLayout", resourceCulture);
            }
        }
        
        public static string SCOPE_ATTRIBUTE {
            get {
                return ResourceManager.GetString("SCOPE_ATTRIBUTE", resourceCulture);
            }
        }
        
        public static string ScreenTitleAssignLicense {
            get {
                return ResourceManager.GetString("ScreenTitleAssignLicense", resourceCulture);
            }
        }
        
        public static string SearchByCategory {
            get {
                return ResourceManager.GetString("SearchByCategory", resourceCulture);
            }
        }
        
        public static string SearchByClientID {
            get {
                return ResourceManager.GetString("SearchByClientID", resourceCulture);
            }
        }
        
        public static string SearchByClientName {
            get {
                return ResourceManager.GetString("SearchByClientName", resourceCulture);
            }
        }
        
        public static string SearchByCode {
            get {
                return ResourceManager.GetString("SearchByCode", resourceCulture);
            }
        }
        
        public static string SearchByDescription {
            get {
                return ResourceManager.GetString("SearchByDescription", resourceCulture);
            }
        }
        
        public static string SearchInDocument {
            get {
                return ResourceManager.GetString("SearchInDocument", resourceCulture);
            }
        }
        
        public static string SecDeleteSubText {
            get {
                return ResourceManager.GetString("SecDeleteSubText", resourceCulture);
            }
        }
        
        public static string SecDelSupText {
            get {
                return ResourceManager.GetString("SecDelSupText", resourceCulture);
            }
        }
        
        public static string SecGrpCopySubText {
            get {
                return ResourceManager.GetString("SecGrpCopySubText", resourceCulture);
            }
        }
        
        public static string SecGrpNewSubText {
            get {
                return ResourceManager.GetString("SecGrpNewSubText", resourceCulture);
            }
        }
        
        public static string SecGrpNewSupText {
            get {
                return ResourceManager.GetString("SecGrpNewSupText", resourceCulture);
            }
        }
        
        public static string SecGrpOpenGenText {
            get {
                return ResourceManager.GetString("SecGrpOpenGenText", resourceCulture);
            }
        }
        
        public static string SecGrpOpenSubText {
            get {
                return ResourceManager.GetString("SecGrpOpenSubText", resourceCulture);
            }
        }
        
        public static string SectionNameNullError {
            get {
                return ResourceManager.GetString("SectionNameNullError", resourceCulture);
            }
        }
        
        public static string SecuredClientAltU {
            get {
                return ResourceManager.GetString("SecuredClientAltU", resourceCulture);
            }
        }
        
        public static string SecuredProjectsAltU {
            get {
                return ResourceManager.GetString("SecuredProjectsAltU", resourceCulture);
            }
        }
        
        public static string SecuredStaff_BusinessUnitName {
            get {
                return ResourceManager.GetString("SecuredStaff_BusinessUnitName", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Department {
            get {
                return ResourceManager.GetString("SecuredStaff_Department", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Manager {
            get {
                return ResourceManager.GetString("SecuredStaff_Manager", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Name {
            get {
                return ResourceManager.GetString("SecuredStaff_Name", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Office {
            get {
                return ResourceManager.GetString("SecuredStaff_Office", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Position {
            get {
                return ResourceManager.GetString("SecuredStaff_Position", resourceCulture);
            }
        }
        
        public static string SecuredStaff_StaffID {
            get {
                return ResourceManager.GetString("SecuredStaff_StaffID", resourceCulture);
            }
        }
        
        public static string SecuredStaff_Status {
            get {
                return ResourceManager.GetString("SecuredStaff_Status", resourceCulture);
            }
        }
        
        public static string SecuredStaffAltU {
            get {
                return ResourceManager.GetString("SecuredStaffAltU", resourceCulture);
            }
        }
        
        public static string SecuredStaffAttributes {
            get {
                return ResourceManager.GetString("SecuredStaffAttributes", resourceCulture);
            }
        }
        
        public static string Security {
            get {
                return ResourceManager.GetString("Security", resourceCulture);
            }
        }
        
        public static string SecurityGroupAltU {
            get {
                return ResourceManager.GetString("SecurityGroupAltU", resourceCulture);
            }
        }
        
        public static string SecurityGroupProfile {
            get {
                return ResourceManager.GetString("SecurityGroupProfile", resourceCulture);
            }
        }
        
        public static string SecurityGroups {
            get {
                return ResourceManager.GetString("SecurityGroups", resourceCulture);
            }
        }
        
        public static string SecurityGroupsLink {
            get {
                return ResourceManager.GetString("SecurityGroupsLink", resourceCulture);
            }
        }
        
        public static string SecurityGroupsLinkToolTip {
            get {
                return ResourceManager.GetString("SecurityGroupsLinkToolTip", resourceCulture);
            }
        }
        
        public static string Select_Atleast_One_Value {
            get {
                return ResourceManager.GetString("Select_Atleast_One_Value", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SelectAllKeyGesture {
            get {
                return ResourceManager.GetString("SelectAllKeyGesture", resourceCulture);
            }
        }
        
        public static string SelectAnotherCAG {
            get {
                return ResourceManager.GetString("SelectAnotherCAG", resourceCulture);
            }
        }
        
        public static string SelectAPage {
            get {
                return ResourceManager.GetString("SelectAPage", resourceCulture);
            }
        }
        
        public static string SelectBy {
            get {
                return ResourceManager.GetString("SelectBy", resourceCulture);
            }
        }
        
        public static string SelectCAG {
            get {
                return ResourceManager.GetString("SelectCAG", resourceCulture);
            }
        }
        
        public static string SelectClientForClientInquiry {
            get {
                return ResourceManager.GetString("SelectClientForClientInquiry", resourceCulture);
            }
        }
        
        public static string SelectColumns {
            get {
                return ResourceManager.GetString("SelectColumns", resourceCulture);
            }
        }
        
        public static string SelectCustonField {
            get {
                return ResourceManager.GetString("SelectCustonField", resourceCulture);
            }
        }
        
        public static string SelectDefaultTemplate {
            get {
                return ResourceManager.GetString("SelectDefaultTemplate", resourceCulture);
            }
        }
        
        public static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        public static string SelectedMoreProfilesMsg {
            get {
                return ResourceManager.GetString("SelectedMoreProfilesMsg", resourceCulture);
            }
        }
        
        public static string SelectFromAvaList {
            get {
                return ResourceManager.GetString("SelectFromAvaList", resourceCulture);
            }
        }
        
        public static string SelectionIsEmpty {
            get {
                return ResourceManager.GetString("SelectionIsEmpty", resourceCulture);
            }
        }
        
        public static string SelectLevelMessage {
            get {
                return ResourceManager.GetString("SelectLevelMessage", resourceCulture);
            }
        }
        
        public static string SelectManagement {
            get {
                return ResourceManager.GetString("SelectManagement", resourceCulture);
            }
        }
        
        public static string SelectOneProductModule {
            get {
                return ResourceManager.GetString("SelectOneProductModule", resourceCulture);
            }
        }
        
        public static string SelectOrCreatePage {
            get {
                return ResourceManager.GetString("SelectOrCreatePage", resourceCulture);
            }
        }
        
        public static string SelectOrgSecuredByPAG {
            get {
                return ResourceManager.GetString("SelectOrgSecuredByPAG", resourceCulture);
            }
        }
        
        public static string SelectOrgUnit {
            get {
                return ResourceManager.GetString("SelectOrgUnit", resourceCulture);
            }
        }
    }
}
