namespace Melrilix.Pfx.ResourceLibrary {
    public partial class FAMCommonMessages {

        public static string MsgValidateClientBusinessUnitForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientBusinessUnitForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientBusinessUnitForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientBusinessUnitForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientFirstNameForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientFirstNameForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientFirstNameForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientFirstNameForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientIdForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientIdForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientIdForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientIdForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientLastNameForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientLastNameForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientLastNameForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientLastNameForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientOfficeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientOfficeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientOfficeForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientOfficeForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientSubIdForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientSubIdForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientSubIdForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientSubIdForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateClientTypeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidateClientTypeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidateClientTypeForNotEmpty1 {
            get {
                return ResourceManager.GetString("MsgValidateClientTypeForNotEmpty1", resourceCulture);
            }
        }

        public static string MsgValidateDateAcquiredForNonEmpty {
            get {
                return ResourceManager.GetString("MsgValidateDateAcquiredForNonEmpty", resourceCulture);
            }
        }

        public static string MsgValidateName2ForNonEmpty {
            get {
                return ResourceManager.GetString("MsgValidateName2ForNonEmpty", resourceCulture);
            }
        }

        public static string MsgValidationAttentionForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationAttentionForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationBusinessCodeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationBusinessCodeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationBusinessStartDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationBusinessStartDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationClientBirthDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationClientBirthDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationClientDeceasedDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationClientDeceasedDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationClientOccupationForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationClientOccupationForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationClientSubDescForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationClientSubDescForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationCorpFederalTaxId {
            get {
                return ResourceManager.GetString("MsgValidationCorpFederalTaxId", resourceCulture);
            }
        }

        public static string MsgValidationCorpLocalTaxId {
            get {
                return ResourceManager.GetString("MsgValidationCorpLocalTaxId", resourceCulture);
            }
        }

        public static string MsgValidationCorpStateTaxId {
            get {
                return ResourceManager.GetString("MsgValidationCorpStateTaxId", resourceCulture);
            }
        }

        public static string MsgValidationCustomIDNumber {
            get {
                return ResourceManager.GetString("MsgValidationCustomIDNumber", resourceCulture);
            }
        }

        public static string MsgValidationCustomOtherTaxId {
            get {
                return ResourceManager.GetString("MsgValidationCustomOtherTaxId", resourceCulture);
            }
        }

        public static string MsgValidationCustomTaxId {
            get {
                return ResourceManager.GetString("MsgValidationCustomTaxId", resourceCulture);
            }
        }

        public static string MsgValidationDateEntityCreatedForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationDateEntityCreatedForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationDateIncorporatedForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationDateIncorporatedForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationEmpAdditionalName1ForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationEmpAdditionalName1ForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationEmpAdditionalName2ForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationEmpAdditionalName2ForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationEmpAdditionalNameForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationEmpAdditionalNameForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationEmpPlanPaFederalId {
            get {
                return ResourceManager.GetString("MsgValidationEmpPlanPaFederalId", resourceCulture);
            }
        }

        public static string MsgValidationEmpPlanSeFederalId {
            get {
                return ResourceManager.GetString("MsgValidationEmpPlanSeFederalId", resourceCulture);
            }
        }

        public static string MsgValidationFiduciaryEstateFederalId {
            get {
                return ResourceManager.GetString("MsgValidationFiduciaryEstateFederalId", resourceCulture);
            }
        }

        public static string MsgValidationFiduciaryFederalId {
            get {
                return ResourceManager.GetString("MsgValidationFiduciaryFederalId", resourceCulture);
            }
        }

        public static string MsgValidationFiduciaryNameAndTitleForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationFiduciaryNameAndTitleForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationIndividualCssNumber {
            get {
                return ResourceManager.GetString("MsgValidationIndividualCssNumber", resourceCulture);
            }
        }

        public static string MsgValidationIndividualSssNumber {
            get {
                return ResourceManager.GetString("MsgValidationIndividualSssNumber", resourceCulture);
            }
        }

        public static string MsgValidationLineOfBusinessForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationLineOfBusinessForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationLOB {
            get {
                return ResourceManager.GetString("MsgValidationLOB", resourceCulture);
            }
        }

        public static string MsgValidationNoLongerExists {
            get {
                return ResourceManager.GetString("MsgValidationNoLongerExists", resourceCulture);
            }
        }

        public static string MsgValidationNonProfitFederalId {
            get {
                return ResourceManager.GetString("MsgValidationNonProfitFederalId", resourceCulture);
            }
        }

        public static string MsgValidationNonProfitOrganizationTypeForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationNonProfitOrganizationTypeForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationNonProfitStateId {
            get {
                return ResourceManager.GetString("MsgValidationNonProfitStateId", resourceCulture);
            }
        }

        public static string MsgValidationNumberOfPartnersForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationNumberOfPartnersForNoEmpty", resourceCulture);
            }
        }

        public static string MSgValidationOwnerNameForNoEmpty {
            get {
                return ResourceManager.GetString("MSgValidationOwnerNameForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPartnershipFederalId {
            get {
                return ResourceManager.GetString("MsgValidationPartnershipFederalId", resourceCulture);
            }
        }

        public static string MsgValidationPartnershipLocalId {
            get {
                return ResourceManager.GetString("MsgValidationPartnershipLocalId", resourceCulture);
            }
        }

        public static string MsgValidationPartnershipStateId {
            get {
                return ResourceManager.GetString("MsgValidationPartnershipStateId", resourceCulture);
            }
        }

        public static string MsgValidationPlanEffectiveDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationPlanEffectiveDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPlanNumberForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationPlanNumberForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPrimaryServiceTypeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationPrimaryServiceTypeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPrincipalBusinessActivityForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationPrincipalBusinessActivityForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPrincipalProductForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationPrincipalProductForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationPST {
            get {
                return ResourceManager.GetString("MsgValidationPST", resourceCulture);
            }
        }

        public static string MsgValidationResponsibleStaffForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationResponsibleStaffForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSalutationForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSalutationForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSelectBU {
            get {
                return ResourceManager.GetString("MsgValidationSelectBU", resourceCulture);
            }
        }

        public static string MsgValidationSelectClientID {
            get {
                return ResourceManager.GetString("MsgValidationSelectClientID", resourceCulture);
            }
        }

        public static string MsgValidationSelectClientType {
            get {
                return ResourceManager.GetString("MsgValidationSelectClientType", resourceCulture);
            }
        }

        public static string MsgValidationSelectFName {
            get {
                return ResourceManager.GetString("MsgValidationSelectFName", resourceCulture);
            }
        }

        public static string MsgValidationSelectName1 {
            get {
                return ResourceManager.GetString("MsgValidationSelectName1", resourceCulture);
            }
        }

        public static string MsgValidationSelectOffice {
            get {
                return ResourceManager.GetString("MsgValidationSelectOffice", resourceCulture);
            }
        }

        public static string MsgValidationSelectSortName {
            get {
                return ResourceManager.GetString("MsgValidationSelectSortName", resourceCulture);
            }
        }

        public static string MsgValidationSolePropFederalId {
            get {
                return ResourceManager.GetString("MsgValidationSolePropFederalId", resourceCulture);
            }
        }

        public static string MsgValidationSolePropLocalId {
            get {
                return ResourceManager.GetString("MsgValidationSolePropLocalId", resourceCulture);
            }
        }

        public static string MsgValidationSolePropOwnerFederalId {
            get {
                return ResourceManager.GetString("MsgValidationSolePropOwnerFederalId", resourceCulture);
            }
        }

        public static string MsgValidationSolePropStateId {
            get {
                return ResourceManager.GetString("MsgValidationSolePropStateId", resourceCulture);
            }
        }

        public static string MsgValidationSponsorbusinesscodeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSponsorbusinesscodeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSpouseBirthDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSpouseBirthDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSpouseDeceasedDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSpouseDeceasedDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSpouseFNameAndMInitialForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSpouseFNameAndMInitialForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSpouseLNameForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSpouseLNameForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationSpouseOccupationForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationSpouseOccupationForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationStartDateForNoEmpty {
            get {
                return ResourceManager.GetString("MsgValidationStartDateForNoEmpty", resourceCulture);
            }
        }

        public static string MsgValidationStateIncorporatedForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationStateIncorporatedForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationTaxTypeForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationTaxTypeForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationWebPageForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationWebPageForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationYearEndForNotEmpty {
            get {
                return ResourceManager.GetString("MsgValidationYearEndForNotEmpty", resourceCulture);
            }
        }

        public static string MsgValidationYearEndForFormat {
            get {
                return ResourceManager.GetString("MsgValidationYearEndForFormat", resourceCulture);
            }
        }

        public static string MsgValueBlank {
            get {
                return ResourceManager.GetString("MsgValueBlank", resourceCulture);
            }
        }

        public static string MsgWarningForDifferentClientType {
            get {
                return ResourceManager.GetString("MsgWarningForDifferentClientType", resourceCulture);
            }
        }

        public static string MsgWarningMaxClientSelected {
            get {
                return ResourceManager.GetString("MsgWarningMaxClientSelected", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NAME_ATTRIBUTE {
            get {
                return ResourceManager.GetString("NAME_ATTRIBUTE", resourceCulture);
            }
        }

        public static string Name1 {
            get {
                return ResourceManager.GetString("Name1", resourceCulture);
            }
        }

        public static string Name2 {
            get {
                return ResourceManager.GetString("Name2", resourceCulture);
            }
        }

        public static string NameEx {
            get {
                return ResourceManager.GetString("NameEx", resourceCulture);
            }
        }

        public static string Nameline2 {
            get {
                return ResourceManager.GetString("Nameline2", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string NewClientTitle {
            get {
                return ResourceManager.GetString("NewClientTitle", resourceCulture);
            }
        }

        public static string NewGroupName {
            get {
                return ResourceManager.GetString("NewGroupName", resourceCulture);
            }
        }

        public static string Newline {
            get {
                return ResourceManager.GetString("Newline", resourceCulture);
            }
        }

        public static string NewStaffCreation {
            get {
                return ResourceManager.GetString("NewStaffCreation", resourceCulture);
            }
        }

        public static string NewValue {
            get {
                return ResourceManager.GetString("NewValue", resourceCulture);
            }
        }

        public static string NewViewSaveConfirmation {
            get {
                return ResourceManager.GetString("NewViewSaveConfirmation", resourceCulture);
            }
        }

        public static string NewViewTitle {
            get {
                return ResourceManager.GetString("NewViewTitle", resourceCulture);
            }
        }

        public static string NexGenClientLinkErrorHeaderMsg {
            get {
                return ResourceManager.GetString("NexGenClientLinkErrorHeaderMsg", resourceCulture);
            }
        }

        public static string NexGenEndInstr {
            get {
                return ResourceManager.GetString("NexGenEndInstr", resourceCulture);
            }
        }

        public static string NexGenMainInstr {
            get {
                return ResourceManager.GetString("NexGenMainInstr", resourceCulture);
            }
        }

        public static string NexGenOnPremise {
            get {
                return ResourceManager.GetString("NexGenOnPremise", resourceCulture);
            }
        }

        public static string NexGenSaas {
            get {
                return ResourceManager.GetString("NexGenSaas", resourceCulture);
            }
        }

        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        public static string NextAltN {
            get {
                return ResourceManager.GetString("NextAltN", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NoChange {
            get {
                return ResourceManager.GetString("NoChange", resourceCulture);
            }
        }

        public static string NoLongerExists {
            get {
                return ResourceManager.GetString("NoLongerExists", resourceCulture);
            }
        }

        public static string NoMessage {
            get {
                return ResourceManager.GetString("NoMessage", resourceCulture);
            }
        }

        public static string NonclientManager {
            get {
                return ResourceManager.GetString("NonclientManager", resourceCulture);
            }
        }

        public static string NonclientsLink {
            get {
                return ResourceManager.GetString("NonclientsLink", resourceCulture);
            }
        }

        public static string NonclientsLinkToolTip {
            get {
                return ResourceManager.GetString("NonclientsLinkToolTip", resourceCulture);
            }
        }

        public static string NonProfitName1 {
            get {
                return ResourceManager.GetString("NonProfitName1", resourceCulture);
            }
        }

        public static string NonProfitName2 {
            get {
                return ResourceManager.GetString("NonProfitName2", resourceCulture);
            }
        }

        public static string NonTaxSupportedClientsErrorMsg {
            get {
                return ResourceManager.GetString("NonTaxSupportedClientsErrorMsg", resourceCulture);
            }
        }

        public static string NoSelection {
            get {
                return ResourceManager.GetString("NoSelection", resourceCulture);
            }
        }

        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }

        public static string NoteDeleteConfirmation {
            get {
                return ResourceManager.GetString("NoteDeleteConfirmation", resourceCulture);
            }
        }

        public static string NoteDeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("NoteDeleteConfirmationHeader", resourceCulture);
            }
        }

        public static string NoteReference {
            get {
                return ResourceManager.GetString("NoteReference", resourceCulture);
            }
        }

        public static string NoteReplyEmailSubjectPrefix {
            get {
                return ResourceManager.GetString("NoteReplyEmailSubjectPrefix", resourceCulture);
            }
        }

        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }

        public static string NotesAltT {
            get {
                return ResourceManager.GetString("NotesAltT", resourceCulture);
            }
        }

        public static string NoteSaveConfirmation {
            get {
                return ResourceManager.GetString("NoteSaveConfirmation", resourceCulture);
            }
        }

        public static string NotesCategory {
            get {
                return ResourceManager.GetString("NotesCategory", resourceCulture);
            }
        }

        public static string NotesCount {
            get {
                return ResourceManager.GetString("NotesCount", resourceCulture);
            }
        }

        public static string NotesDeleteConfirmation {
            get {
                return ResourceManager.GetString("NotesDeleteConfirmation", resourceCulture);
            }
        }

        public static string NotesDeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("NotesDeleteConfirmationHeader", resourceCulture);
            }
        }

        public static string NotesErrorMessageHeading {
            get {
                return ResourceManager.GetString("NotesErrorMessageHeading", resourceCulture);
            }
        }

        public static string NoteStaff {
            get {
                return ResourceManager.GetString("NoteStaff", resourceCulture);
            }
        }

        public static string NotesTitle {
            get {
                return ResourceManager.GetString("NotesTitle", resourceCulture);
            }
        }

        public static string NoteStyle {
            get {
                return ResourceManager.GetString("NoteStyle", resourceCulture);
            }
        }

        public static string NoteType {
            get {
                return ResourceManager.GetString("NoteType", resourceCulture);
            }
        }

        public static string NoteTypeDisplayMember {
            get {
                return ResourceManager.GetString("NoteTypeDisplayMember", resourceCulture);
            }
        }

        public static string NoteTypeMissingItem {
            get {
                return ResourceManager.GetString("NoteTypeMissingItem", resourceCulture);
            }
        }

        public static string NoteTypeReview {
            get {
                return ResourceManager.GetString("NoteTypeReview", resourceCulture);
            }
        }

        public static string NotificationAlreadyAddedMessage {
            get {
                return ResourceManager.GetString("NotificationAlreadyAddedMessage", resourceCulture);
            }
        }

        public static string NotificationCondition {
            get {
                return ResourceManager.GetString("NotificationCondition", resourceCulture);
            }
        }

        public static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }

        public static string Null_Value_For_Date_Picker {
            get {
                return ResourceManager.GetString("Null_Value_For_Date_Picker", resourceCulture);
            }
        }

        public static string Null_Value_For_Date_Picker_format {
            get {
                return ResourceManager.GetString("Null_Value_For_Date_Picker_format", resourceCulture);
            }
        }

        public static string Null_Value_For_Year_End_Date_Picker {
            get {
                return ResourceManager.GetString("Null_Value_For_Year_End_Date_Picker", resourceCulture);
            }
        }

        public static string NullCommandBarsProperty {
            get {
                return ResourceManager.GetString("NullCommandBarsProperty", resourceCulture);
            }
        }

        public static string NullParameterForLicense {
            get {
                return ResourceManager.GetString("NullParameterForLicense", resourceCulture);
            }
        }

        public static string NumberOfPartners {
            get {
                return ResourceManager.GetString("NumberOfPartners", resourceCulture);
            }
        }

        public static string of {
            get {
                return ResourceManager.GetString("of", resourceCulture);
            }
        }

        public static string Office {
            get {
                return ResourceManager.GetString("Office", resourceCulture);
            }
        }

        public static string OfficeErrorText {
            get {
                return ResourceManager.GetString("OfficeErrorText", resourceCulture);
            }
        }

        public static string OneExplorerOrInspector {
            get {
                return ResourceManager.GetString("OneExplorerOrInspector", resourceCulture);
            }
        }

        public static string OnHold {
            get {
                return ResourceManager.GetString("OnHold", resourceCulture);
            }
        }

        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        public static string OPEN_PROFILE {
            get {
                return ResourceManager.GetString("OPEN_PROFILE", resourceCulture);
            }
        }

        public static string OpenAProject {
            get {
                return ResourceManager.GetString("OpenAProject", resourceCulture);
            }
        }

        public static string OpenClientAssociate {
            get {
                return ResourceManager.GetString("OpenClientAssociate", resourceCulture);
            }
        }

        public static string OpenClientContact {
            get {
                return ResourceManager.GetString("OpenClientContact", resourceCulture);
            }
        }

        public static string OpenMsg {
            get {
                return ResourceManager.GetString("OpenMsg", resourceCulture);
            }
        }

        public static string OpenUserProfile {
            get {
                return ResourceManager.GetString("OpenUserProfile", resourceCulture);
            }
        }

        public static string OpenVlaue {
            get {
                return ResourceManager.GetString("OpenVlaue", resourceCulture);
            }
        }

        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }

        public static string OrganizationalTeamChange {
            get {
                return ResourceManager.GetString("OrganizationalTeamChange", resourceCulture);
            }
        }

        public static string OrganizationalTeamChanged1 {
            get {
                return ResourceManager.GetString("OrganizationalTeamChanged1", resourceCulture);
            }
        }

        public static string OrganizationalTeamChanged2 {
            get {
                return ResourceManager.GetString("OrganizationalTeamChanged2", resourceCulture);
            }
        }

        public static string OrganizationalTeamChanged3 {
            get {
                return ResourceManager.GetString("OrganizationalTeamChanged3", resourceCulture);
            }
        }

        public static string OrganizationalTeamLabel {
            get {
                return ResourceManager.GetString("OrganizationalTeamLabel", resourceCulture);
            }
        }

        public static string OrganizationalUnit {
            get {
                return ResourceManager.GetString("OrganizationalUnit", resourceCulture);
            }
        }

        public static string OrganizationalUnitInSmall {
            get {
                return ResourceManager.GetString("OrganizationalUnitInSmall", resourceCulture);
            }
        }

        public static string OrganizationalUnits {
            get {
                return ResourceManager.GetString("OrganizationalUnits", resourceCulture);
            }
        }

        public static string OrganizationType {
            get {
                return ResourceManager.GetString("OrganizationType", resourceCulture);
            }
        }

        public static string OrganizationUnit {
            get {
                return ResourceManager.GetString("OrganizationUnit", resourceCulture);
            }
        }

        public static string Organizatonalteam {
            get {
                return ResourceManager.GetString("Organizatonalteam", resourceCulture);
            }
        }

        public static string OrganizerPrintSetsLink {
            get {
                return ResourceManager.GetString("OrganizerPrintSetsLink", resourceCulture);
            }
        }

        public static string ORGUNIT_VIEW_OFFICE_PROFILE {
            get {
                return ResourceManager.GetString("ORGUNIT_VIEW_OFFICE_PROFILE", resourceCulture);
            }
        }

        public static string ORGUNIT_VIEW_RIGHTS {
            get {
                return ResourceManager.GetString("ORGUNIT_VIEW_RIGHTS", resourceCulture);
            }
        }

        public static string OrgUnitSecAltO {
            get {
                return ResourceManager.GetString("OrgUnitSecAltO", resourceCulture);
            }
        }

        public static string OrOperator {
            get {
                return ResourceManager.GetString("OrOperator", resourceCulture);
            }
        }

        public static string OtherTemplates {
            get {
                return ResourceManager.GetString("OtherTemplates", resourceCulture);
            }
        }

        public static string OutofRangeValidationErrorForRate {
            get {
                return ResourceManager.GetString("OutofRangeValidationErrorForRate", resourceCulture);
            }
        }

        public static string OwnerFederalID {
            get {
                return ResourceManager.GetString("OwnerFederalID", resourceCulture);
            }
        }

        public static string Ownername {
            get {
                return ResourceManager.GetString("Ownername", resourceCulture);
            }
        }

        public static string PAG {
            get {
                return ResourceManager.GetString("PAG", resourceCulture);
            }
        }

        public static string PAGAssignemntAltO {
            get {
                return ResourceManager.GetString("PAGAssignemntAltO", resourceCulture);
            }
        }

        public static string PAGCharacterChecking {
            get {
                return ResourceManager.GetString("PAGCharacterChecking", resourceCulture);
            }
        }

        public static string PAGCopySubText {
            get {
                return ResourceManager.GetString("PAGCopySubText", resourceCulture);
            }
        }

        public static string PAGDeleteSubText {
            get {
                return ResourceManager.GetString("PAGDeleteSubText", resourceCulture);
            }
        }

        public static string PAGDeleteSupText {
            get {
                return ResourceManager.GetString("PAGDeleteSupText", resourceCulture);
            }
        }

        public static string PageLayoutNameRequired {
            get {
                return ResourceManager.GetString("PageLayoutNameRequired", resourceCulture);
            }
        }

        public static string PageName {
            get {
                return ResourceManager.GetString("PageName", resourceCulture);
            }
        }

        public static string PageNameAssignments {
            get {
                return ResourceManager.GetString("PageNameAssignments", resourceCulture);
            }
        }

        public static string PageNameContacts {
            get {
                return ResourceManager.GetString("PageNameContacts", resourceCulture);
            }
        }

        public static string PageNameNotes {
            get {
                return ResourceManager.GetString("PageNameNotes", resourceCulture);
            }
        }

        public static string PageNameProfile {
            get {
                return ResourceManager.GetString("PageNameProfile", resourceCulture);
            }
        }

        public static string PAGGridTitlebar {
            get {
                return ResourceManager.GetString("PAGGridTitlebar", resourceCulture);
            }
        }

        public static string PAGNewSubText {
            get {
                return ResourceManager.GetString("PAGNewSubText", resourceCulture);
            }
        }

        public static string PAGNewSupText {
            get {
                return ResourceManager.GetString("PAGNewSupText", resourceCulture);
            }
        }

        public static string PAGProfile {
            get {
                return ResourceManager.GetString("PAGProfile", resourceCulture);
            }
        }

        public static string PAGProfileHypen {
            get {
                return ResourceManager.GetString("PAGProfileHypen", resourceCulture);
            }
        }

        public static string PAGrpOpenGenText {
            get {
                return ResourceManager.GetString("PAGrpOpenGenText", resourceCulture);
            }
        }

        public static string PAGrpOpenSecStaffText {
            get {
                return ResourceManager.GetString("PAGrpOpenSecStaffText", resourceCulture);
            }
        }

        public static string PAGrpOpenStaffWithAccessText {
            get {
                return ResourceManager.GetString("PAGrpOpenStaffWithAccessText", resourceCulture);
            }
        }

        public static string PAGrpOpenSubText {
            get {
                return ResourceManager.GetString("PAGrpOpenSubText", resourceCulture);
            }
        }

        public static string PAGTitle {
            get {
                return ResourceManager.GetString("PAGTitle", resourceCulture);
            }
        }

        public static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }

        public static string PayType {
            get {
                return ResourceManager.GetString("PayType", resourceCulture);
            }
        }

        public static string PERMISSION_GRANT {
            get {
                return ResourceManager.GetString("PERMISSION_GRANT", resourceCulture);
            }
        }

        public static string PERMISSION_LIST_EXCEPTION {
            get {
                return ResourceManager.GetString("PERMISSION_LIST_EXCEPTION", resourceCulture);
            }
        }

        public static string PERMISSION_NEVER_ALLOW {
            get {
                return ResourceManager.GetString("PERMISSION_NEVER_ALLOW", resourceCulture);
            }
        }
    }
}
