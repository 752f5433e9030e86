/*
 * Exposes the asynchronous Begin/End pairs of the firm service contract on FirmServiceSIChannel,
 * and each method passes its arguments unchanged to the operation of the same name on Channel and
 * returns what that call returns. A caller starts an operation with a Begin method, which returns
 * an IAsyncResult and invokes the supplied callback when the channel reports completion;
 * asyncState is available again on that result. The caller then passes that same IAsyncResult to
 * the matching End method to get the typed reply. No state is kept here between the two calls, so
 * pairing each Begin with its own End is left to the caller and the channel. Requests and replies
 * use contracts from the Firm and ReferenceData namespaces.
 */
using MELRILIX.Pfx.MDS.Service.Firm;
using System;
using System.Collections.Generic;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    // The asynchronous pairs of the contract, passed through to the channel.
    public partial class FirmServiceSIChannel
    {
        /// <summary>
        /// Starts the initial-setup operation. Only EndSetInitialSetup accepts the IAsyncResult
        /// returned here, and callback runs once the channel reports that the call has finished.
        /// </summary>
        public System.IAsyncResult BeginSetInitialSetup(MELRILIX.Pfx.MDS.Service.Firm.InitialSetup initialSetup, System.AsyncCallback callback, object asyncState)
        {
            // Channel creates this IAsyncResult and it is not wrapped here, so callers can read
            // asyncState from it and pass it directly to the End method.
            return Channel.BeginSetInitialSetup(initialSetup, callback, asyncState);
        }

        /// <summary>
        /// If the operation has not finished, this waits for it and then returns the service's bool
        /// reply. Any error or fault from the call is raised here, not from BeginSetInitialSetup.
        /// </summary>
        public bool EndSetInitialSetup(System.IAsyncResult result)
        {
            return Channel.EndSetInitialSetup(result);
        }

        /// <summary>
        /// Sends the whole FirmLineOfBusinessList in one request. EndManageFirmLineOfBusiness
        /// returns a list of the same type, built from the service's reply rather than from the
        /// instance passed in.
        /// </summary>
        public System.IAsyncResult BeginManageFirmLineOfBusiness(MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList firmLineOfBusinessList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageFirmLineOfBusiness(firmLineOfBusinessList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndManageFirmLineOfBusiness(System.IAsyncResult result)
        {
            return Channel.EndManageFirmLineOfBusiness(result);
        }

        /// <summary>
        /// Sends no request data besides callback and asyncState. The lines of business arrive as a
        /// FirmLineOfBusinessList from EndGetAllFirmLineOfBusiness.
        /// </summary>
        public System.IAsyncResult BeginGetAllFirmLineOfBusiness(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmLineOfBusiness(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusiness(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmLineOfBusiness(result);
        }

        /// <summary>
        /// This is a separate contract operation from BeginGetAllFirmLineOfBusiness, although both
        /// have the same reply type. Each forwards to a different method on Channel, so they cannot
        /// be swapped for each other.
        /// </summary>
        public System.IAsyncResult BeginGetAllFirmLineOfBusinessForDM(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmLineOfBusinessForDM(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusinessForDM(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmLineOfBusinessForDM(result);
        }

        /// <summary>
        /// The reasons list is a ReferenceData contract, not a Firm one, even though it travels
        /// through the firm channel. Callers therefore need the ReferenceData types for both the
        /// request and the reply.
        /// </summary>
        public System.IAsyncResult BeginManageFirmReasons(MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList firmReasonList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageFirmReasons(firmReasonList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndManageFirmReasons(System.IAsyncResult result)
        {
            return Channel.EndManageFirmReasons(result);
        }

        /// <summary>
        /// Takes no request data. The reasons come back from EndGetAllFirmReasons in the same
        /// ReferenceData list type that BeginManageFirmReasons sends.
        /// </summary>
        public System.IAsyncResult BeginGetAllFirmReasons(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmReasons(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndGetAllFirmReasons(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmReasons(result);
        }

        /// <summary>
        /// Sends one FirmEmailServer, and EndSetEmailConfigDetails returns one FirmEmailServer from
        /// the reply.
        /// </summary>
        public System.IAsyncResult BeginSetEmailConfigDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer firmEmailServer, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetEmailConfigDetails(firmEmailServer, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndSetEmailConfigDetails(System.IAsyncResult result)
        {
            return Channel.EndSetEmailConfigDetails(result);
        }

        /// <summary>
        /// EndGetEnabledLanguages returns a Firm.FirmLanguageList. This is a different type from
        /// the ReferenceData.LanguageList that EndGetAvailableLanguages returns, so the two results
        /// cannot be assigned to each other.
        /// </summary>
        public System.IAsyncResult BeginGetEnabledLanguages(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetEnabledLanguages(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLanguageList EndGetEnabledLanguages(System.IAsyncResult result)
        {
            return Channel.EndGetEnabledLanguages(result);
        }

        /// <summary>
        /// Editing and deleting field labels both take and return an EntityLabels. Only the
        /// operation called tells the two requests apart.
        /// </summary>
        public System.IAsyncResult BeginEditEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginEditEntityFieldLabels(entityLabels, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndEditEntityFieldLabels(System.IAsyncResult result)
        {
            return Channel.EndEditEntityFieldLabels(result);
        }

        public System.IAsyncResult BeginDeleteEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginDeleteEntityFieldLabels(entityLabels, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndDeleteEntityFieldLabels(System.IAsyncResult result)
        {
            return Channel.EndDeleteEntityFieldLabels(result);
        }

        /// <summary>
        /// Sends one FirmCommunicationLanguage and receives one back from
        /// EndSetCommunicationLanguage.
        /// </summary>
        public System.IAsyncResult BeginSetCommunicationLanguage(MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage firmCommunicationLanguage, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetCommunicationLanguage(firmCommunicationLanguage, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage EndSetCommunicationLanguage(System.IAsyncResult result)
        {
            return Channel.EndSetCommunicationLanguage(result);
        }

        /// <summary>
        /// Sends a FirmDefaultSetup, and EndSetFirmDefaults returns the FirmDefaultSetup from the
        /// service's reply.
        /// </summary>
        public System.IAsyncResult BeginSetFirmDefaults(MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup firmDefaultSetup, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetFirmDefaults(firmDefaultSetup, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup EndSetFirmDefaults(System.IAsyncResult result)
        {
            return Channel.EndSetFirmDefaults(result);
        }

        /// <summary>
        /// Sends FirmKeyTerminologyList entries and returns the same list type. To read them again,
        /// use BeginGetFirmKeyTerminologyByFirmGUID; BeginGetFirmTerminology returns the different
        /// FirmTerminologyList type.
        /// </summary>
        public System.IAsyncResult BeginChangeFirmTerminology(MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList firmKeyTerminologyList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginChangeFirmTerminology(firmKeyTerminologyList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndChangeFirmTerminology(System.IAsyncResult result)
        {
            return Channel.EndChangeFirmTerminology(result);
        }

        /// <summary>
        /// languageCd is forwarded without any check here, so a null or unknown code reaches the
        /// service unchanged.
        /// </summary>
        public System.IAsyncResult BeginGetFirmTerminology(string languageCd, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmTerminology(languageCd, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmTerminologyList EndGetFirmTerminology(System.IAsyncResult result)
        {
            return Channel.EndGetFirmTerminology(result);
        }

        /// <summary>
        /// Sends no request data besides callback and asyncState. The firm key terminology arrives
        /// from EndGetFirmKeyTerminologyByFirmGUID.
        /// </summary>
        public System.IAsyncResult BeginGetFirmKeyTerminologyByFirmGUID(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmKeyTerminologyByFirmGUID(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndGetFirmKeyTerminologyByFirmGUID(System.IAsyncResult result)
        {
            return Channel.EndGetFirmKeyTerminologyByFirmGUID(result);
        }

        public System.IAsyncResult BeginGetAvailableLanguages(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAvailableLanguages(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList EndGetAvailableLanguages(System.IAsyncResult result)
        {
            return Channel.EndGetAvailableLanguages(result);
        }

        /// <summary>
        /// The office flag and the business-unit flag are set without any request data, and both
        /// return a FirmConfiguration. The setup-wizard flag also sends wizardState.
        /// </summary>
        public System.IAsyncResult BeginSetOfficeConfiguredFlag(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetOfficeConfiguredFlag(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetOfficeConfiguredFlag(System.IAsyncResult result)
        {
            return Channel.EndSetOfficeConfiguredFlag(result);
        }

        public System.IAsyncResult BeginSetBusinessUnitConfiguredFlag(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetBusinessUnitConfiguredFlag(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetBusinessUnitConfiguredFlag(System.IAsyncResult result)
        {
            return Channel.EndSetBusinessUnitConfiguredFlag(result);
        }

        /// <summary>
        /// wizardState is a string forwarded without validation here, so any value, including null,
        /// is sent on to the service.
        /// </summary>
        public System.IAsyncResult BeginSetSetupWizardConfiguredFlag(string wizardState, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetSetupWizardConfiguredFlag(wizardState, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetSetupWizardConfiguredFlag(System.IAsyncResult result)
        {
            return Channel.EndSetSetupWizardConfiguredFlag(result);
        }

        /// <summary>
        /// Unlike the three flag calls above, EndSetFirmConfiguredFlag returns only a bool, not a
        /// FirmConfiguration.
        /// </summary>
        public System.IAsyncResult BeginSetFirmConfiguredFlag(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetFirmConfiguredFlag(callback, asyncState);
        }

        public bool EndSetFirmConfiguredFlag(System.IAsyncResult result)
        {
            return Channel.EndSetFirmConfiguredFlag(result);
        }

        /// <summary>
        /// Sends one WelcomeDetails, and EndSetWelcomeDetails returns the WelcomeDetails from the
        /// reply.
        /// </summary>
        public System.IAsyncResult BeginSetWelcomeDetails(MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails welcomeDetails, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetWelcomeDetails(welcomeDetails, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails EndSetWelcomeDetails(System.IAsyncResult result)
        {
            return Channel.EndSetWelcomeDetails(result);
        }

        /// <summary>
        /// Sends a complete Firm, and EndCreate returns the Firm from the service's reply.
        /// </summary>
        public System.IAsyncResult BeginCreate(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreate(firmRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.Firm EndCreate(System.IAsyncResult result)
        {
            return Channel.EndCreate(result);
        }

        /// <summary>
        /// The request is typed as the base EntityObject rather than Firm, so any EntityObject
        /// subtype from the Firm namespace can be passed.
        /// </summary>
        public System.IAsyncResult BeginGetFirm(MELRILIX.Pfx.MDS.Service.Firm.EntityObject firmRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirm(firmRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.Firm EndGetFirm(System.IAsyncResult result)
        {
            return Channel.EndGetFirm(result);
        }

        /// <summary>
        /// QueryCriteria is forwarded exactly as given. The matching firms arrive as a FirmList
        /// from EndGetAllFirm.
        /// </summary>
        public System.IAsyncResult BeginGetAllFirm(MELRILIX.Pfx.MDS.Service.Firm.QueryCriteria criteria, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirm(criteria, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmList EndGetAllFirm(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirm(result);
        }

        public System.IAsyncResult BeginDelete(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginDelete(firmRequest, callback, asyncState);
        }

        /// <summary>
        /// Returns nothing, but it must still be called with the Begin result. That call completes
        /// the delete and raises any error that came from it.
        /// </summary>
        public void EndDelete(System.IAsyncResult result)
        {
            Channel.EndDelete(result);
        }

        /// <summary>
        /// Sends one FirmDetail, and EndEditFirmDetails returns a FirmDetail of the same type.
        /// </summary>
        public System.IAsyncResult BeginEditFirmDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmDetail firmDetail, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginEditFirmDetails(firmDetail, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndEditFirmDetails(System.IAsyncResult result)
        {
            return Channel.EndEditFirmDetails(result);
        }

        /// <summary>
        /// accountNumber is an int and is forwarded without any range check here. The reply is the
        /// same FirmDetail type that BeginEditFirmDetails uses.
        /// </summary>
        public System.IAsyncResult BeginGetFirmDetailsFromAccountNumber(int accountNumber, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmDetailsFromAccountNumber(accountNumber, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetailsFromAccountNumber(System.IAsyncResult result)
        {
            return Channel.EndGetFirmDetailsFromAccountNumber(result);
        }

        /// <summary>
        /// Creating and editing business units both use BusinessUnitSetUp as the request type and
        /// the reply type.
        /// </summary>
        public System.IAsyncResult BeginCreateBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateBusinessUnits(businessUnitSetUpRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndCreateBusinessUnits(System.IAsyncResult result)
        {
            return Channel.EndCreateBusinessUnits(result);
        }

        public System.IAsyncResult BeginEditBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginEditBusinessUnits(businessUnitSetUpRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndEditBusinessUnits(System.IAsyncResult result)
        {
            return Channel.EndEditBusinessUnits(result);
        }

        /// <summary>
        /// BeginGetBusinessUnitDetails and BeginGetBusinessUnitByBusinessUnitGuid take the same
        /// Guid and both return a BusinessUnit, but they call two different operations on Channel.
        /// </summary>
        public System.IAsyncResult BeginGetBusinessUnitDetails(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetBusinessUnitDetails(businessUnitGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitDetails(System.IAsyncResult result)
        {
            return Channel.EndGetBusinessUnitDetails(result);
        }

        public System.IAsyncResult BeginGetBusinessUnitByBusinessUnitGuid(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetBusinessUnitByBusinessUnitGuid(businessUnitGuid, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitByBusinessUnitGuid(System.IAsyncResult result)
        {
            return Channel.EndGetBusinessUnitByBusinessUnitGuid(result);
        }

        /// <summary>
        /// Takes no request data. The roles arrive as a ProjectRoleList from EndGetAllRoles.
        /// </summary>
        public System.IAsyncResult BeginGetAllRoles(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllRoles(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.ProjectRoleList EndGetAllRoles(System.IAsyncResult result)
        {
            return Channel.EndGetAllRoles(result);
        }

        /// <summary>
        /// Creating, updating and managing note categories each send and return a whole
        /// FirmNoteCategoryList, not single items.
        /// </summary>
        public System.IAsyncResult BeginCreateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateNoteCategory(firmNoteCategoryRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndCreateNoteCategory(System.IAsyncResult result)
        {
            return Channel.EndCreateNoteCategory(result);
        }

        public System.IAsyncResult BeginUpdateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateNoteCategory(firmNoteCategoryRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndUpdateNoteCategory(System.IAsyncResult result)
        {
            return Channel.EndUpdateNoteCategory(result);
        }

        public System.IAsyncResult BeginGetAllFirmNoteCategories(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmNoteCategories(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategories(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmNoteCategories(result);
        }

        /// <summary>
        /// A separate operation from BeginGetAllFirmNoteCategories with the same reply type; the
        /// two go to different methods on Channel.
        /// </summary>
        public System.IAsyncResult BeginGetAllFirmNoteCategoriesForDM(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmNoteCategoriesForDM(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategoriesForDM(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmNoteCategoriesForDM(result);
        }

        public System.IAsyncResult BeginManageNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageNoteCategory(firmNoteCategoryList, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndManageNoteCategory(System.IAsyncResult result)
        {
            return Channel.EndManageNoteCategory(result);
        }

        /// <summary>
        /// Creating and updating contact categories both send and return a FirmContactCategoryList.
        /// </summary>
        public System.IAsyncResult BeginCreateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateContactCategories(firmContactCategoryRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndCreateContactCategories(System.IAsyncResult result)
        {
            return Channel.EndCreateContactCategories(result);
        }

        public System.IAsyncResult BeginUpdateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateContactCategories(firmContactCategoryRequest, callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndUpdateContactCategories(System.IAsyncResult result)
        {
            return Channel.EndUpdateContactCategories(result);
        }

        public System.IAsyncResult BeginGetAllContactCategories(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllContactCategories(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategories(System.IAsyncResult result)
        {
            return Channel.EndGetAllContactCategories(result);
        }

        /// <summary>
        /// A separate operation from BeginGetAllContactCategories, although both return a
        /// FirmContactCategoryList.
        /// </summary>
        public System.IAsyncResult BeginGetAllContactCategoriesForDM(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllContactCategoriesForDM(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategoriesForDM(System.IAsyncResult result)
        {
            return Channel.EndGetAllContactCategoriesForDM(result);
        }

        /// <summary>
        /// Takes no request data. The primary service types arrive as a FirmPrimaryServiceTypeList
        /// from EndGetFirmPrimaryServiceTypes.
        /// </summary>
        public System.IAsyncResult BeginGetFirmPrimaryServiceTypes(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmPrimaryServiceTypes(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetFirmPrimaryServiceTypes(System.IAsyncResult result)
        {
            return Channel.EndGetFirmPrimaryServiceTypes(result);
        }

        public System.IAsyncResult BeginGetAllFirmPrimaryServiceTypeForDM(System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetAllFirmPrimaryServiceTypeForDM(callback, asyncState);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetAllFirmPrimaryServiceTypeForDM(System.IAsyncResult result)
        {
            return Channel.EndGetAllFirmPrimaryServiceTypeForDM(result);
        }

        /// <summary>
        /// Sends the whole FirmPrimaryServiceTypeList in one request and returns a list of the same
        /// type, the same shape the two read operations above return.
        /// </summary>
        public System.IAsyncResult BeginManageFirmPrimaryServiceTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList firmPrimaryServiceTypeList, System.AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageFirmPrimaryServiceTypes(firmPrimaryServiceTypeList, callback, asyncState);
        }

        /// <summary>
        /// Like every End method here, this returns the reply of the operation tied to result, so
        /// result must come from BeginManageFirmPrimaryServiceTypes.
        /// </summary>
        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndManageFirmPrimaryServiceTypes(System.IAsyncResult result)
        {
            return Channel.EndManageFirmPrimaryServiceTypes(result);
        }
    }
}
