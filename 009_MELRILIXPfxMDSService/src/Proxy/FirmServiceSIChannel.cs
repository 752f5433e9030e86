/*
 * Implements the FirmService contract on the client side by forwarding each call to the Channel
 * that ProxyBase<FirmService> exposes, then handing the service's result back to the caller. Most
 * synchronous operations wrap the forward in a try/catch that sets Channel to null and rethrows. A
 * failed call therefore leaves the proxy without the channel it just used, while the caller still
 * receives the original exception. Many firm, welcome, reason, language, default and initial-setup
 * results pass through FirmLocalizationHelper before they are returned. Begin/End pairs forward to
 * the matching channel methods, and the IAsyncResult from each Begin must be passed to its own
 * End. Only some Begin methods, and no End method, clear Channel on failure.
 */
using MELRILIX.Pfx.MDS.Service.Firm;
using System;
using LanguageList = MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList;
using System.Collections.Generic;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    public partial class FirmServiceSIChannel : ProxyBase<FirmService>, FirmService
    {
        /// <summary>
        /// Uses the base constructor that takes only the configuration name string, so no retry
        /// flags are supplied from this class.
        /// </summary>
        public FirmServiceSIChannel()
        : base("FirmServiceEndpointConfigurationName")
        {
        }
        /// <summary>
        /// Passes the same configuration name plus both flags unchanged to ProxyBase; this class
        /// reads neither flag, so whatever they change is decided in the base.
        /// </summary>
        public FirmServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            : base("FirmServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        { }
        /// <summary>
        /// Forwards languageCd with no check or default. A null or unknown code reaches the service
        /// as given, and the returned list is not localized, unlike the lists from
        /// GetEnabledLanguages and GetAvailableLanguages.
        /// </summary>
        public FirmTerminologyList GetFirmTerminology(string languageCd)
        {
            try
            {
                return Channel.GetFirmTerminology(languageCd);
            }
            catch
            {
                // The bare catch traps every exception type, communication and service faults
                // alike. Channel is therefore cleared whatever the cause, before the exception
                // leaves this method.
                this.Channel = null;
                // A bare throw rethrows the same exception object with its original stack trace;
                // writing throw ex would restart the trace at this line.
                throw;
            }
        }
        /// <summary>
        /// Takes no firm argument, so this proxy adds nothing to select a firm and sends only what
        /// the channel call itself carries. The result has the same type that ChangeFirmTerminology
        /// accepts and returns.
        /// </summary>
        public FirmKeyTerminologyList GetFirmKeyTerminologyByFirmGUID()
        {
            try
            {
                return Channel.GetFirmKeyTerminologyByFirmGUID();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the ReferenceData LanguageList brought in by the using alias, not a type from
        /// the Firm namespace.
        /// </summary>
        public LanguageList GetAvailableLanguages()
        {
            try
            {
                // The service call runs first and its list goes into LocalizeLanguage. If the
                // service throws, the helper never runs. If the helper throws, the catch below
                // still clears Channel, even though the remote call succeeded.
                return FirmLocalizationHelper.LocalizeLanguage(Channel.GetAvailableLanguages());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no input and returns the FirmConfiguration the service sends back, so the caller
        /// can read the flags without a separate GetFirmConfigurationStatus call.
        /// </summary>
        public FirmConfiguration SetOfficeConfiguredFlag()
        {
            try
            {
                return Channel.SetOfficeConfiguredFlag();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same shape as SetOfficeConfiguredFlag but calls the business unit operation. The
        /// returned FirmConfiguration is passed through without localization.
        /// </summary>
        public FirmConfiguration SetBusinessUnitConfiguredFlag()
        {
            try
            {
                return Channel.SetBusinessUnitConfiguredFlag();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Unlike the office and business unit setters, this returns only a bool. A caller who
        /// needs the full configuration afterwards has to call GetFirmConfigurationStatus.
        /// </summary>
        public bool SetFirmConfiguredFlag()
        {
            try
            {
                return Channel.SetFirmConfiguredFlag();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the service's bool as is. A false result and a failed call differ in that only a
        /// failure throws and clears Channel.
        /// </summary>
        public bool GetClientStructureStatus()
        {
            try
            {
                return Channel.GetClientStructureStatus();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Read-only counterpart to the Set...ConfiguredFlag methods, returning the configuration
        /// object with no localization.
        /// </summary>
        public FirmConfiguration GetFirmConfigurationStatus()
        {
            try
            {
                return Channel.GetFirmConfigurationStatus();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Both strings are forwarded without validation, so empty or null values reach the
        /// service. The returned EntityObject is not inspected here, and it can be passed to
        /// GetFirm.
        /// </summary>
        public EntityObject CreateFirmBasicDetails(string businessName, string centralEmailAddress)
        {
            try
            {
                return Channel.CreateFirmBasicDetails(businessName, centralEmailAddress);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same as CreateFirmBasicDetails plus localeIntId, which is sent as is. The proxy neither
        /// maps nor range-checks the id, so 0 or a negative value is forwarded too.
        /// </summary>
        public EntityObject CreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId)
        {
            try
            {
                return Channel.CreateFirmBasicDetailsWithLocale(businessName, centralEmailAddress, localeIntId);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sends a whole FirmBasicDetails object instead of two separate strings, and calls its own
        /// service operation.
        /// </summary>
        public EntityObject CreateFirmBasicDetailsForOP(FirmBasicDetails firmBasicDetails)
        {
            try
            {
                return Channel.CreateFirmBasicDetailsForOP(firmBasicDetails);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Takes the same FirmBasicDetails request type as CreateFirmBasicDetailsForOP but sends it
        /// to a different service operation; the proxy does not combine the two calls.
        /// </summary>
        public Firm.EntityObject AddAdditionalFirmDetails(FirmBasicDetails firmBasicDetails)
        {
            try
            {
                return Channel.AddAdditionalFirmDetails(firmBasicDetails);
            }
            catch
            {
                this.Channel = null;
                throw;
            } 
        }
        /// <summary>
        /// Callers should keep the returned WelcomeDetails rather than their own instance, because
        /// the value handed back is the service's, after localization.
        /// </summary>
        public WelcomeDetails SetWelcomeDetails(WelcomeDetails welcomeDetails)
        {
            try
            {
                // The value returned from the service is localized before it goes back to the
                // caller. The plain read in GetWelcomeDetails applies the same step to the service
                // value.
                return FirmLocalizationHelper.LocalizeWelcomeDetails(Channel.SetWelcomeDetails(welcomeDetails));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Whatever the service returns, including null, is handed to LocalizeWelcomeDetails; this
        /// method adds no null check of its own.
        /// </summary>
        public WelcomeDetails GetWelcomeDetails()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeWelcomeDetails(Channel.GetWelcomeDetails());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Builds its result from LocalizaFirmSetupReferenceDetails alone and never calls Channel.
        /// A failure in that helper still reaches the catch and clears Channel.
        /// </summary>
        public FirmSetupReferenceDetails GetFirmSetupReferenceDetails()
        { 
            try
            {
                return FirmLocalizationHelper.LocalizaFirmSetupReferenceDetails();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the Firm object the service sends back, not the request passed in, so any values
        /// filled in remotely appear only in the return value.
        /// </summary>
        public Firm.Firm Create(Firm.Firm firmRequest)
        {
            try
            {
                return Channel.Create(firmRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes an EntityObject, the same type the CreateFirmBasicDetails methods return, so a
        /// create result can be passed straight back in here.
        /// </summary>
        public Firm.Firm GetFirm(EntityObject firmRequest)
        {
            try
            {
                return Channel.GetFirm(firmRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The QueryCriteria is forwarded unchanged; any filtering or paging happens in the
        /// service, not in this proxy.
        /// </summary>
        public FirmList GetAllFirm(QueryCriteria criteria)
        {
            try
            {
                return Channel.GetAllFirm(criteria);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// With no return value, a failure shows only as an exception, and Channel is cleared
        /// before that exception reaches the caller.
        /// </summary>
        public void Delete(Firm.Firm firmRequest)
        {
            try
            {
                Channel.Delete(firmRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Localizes the service's edited FirmDetail before returning it. The same
        /// LocalizeFirmDetail step is applied by every FirmDetail-returning method in this class,
        /// synchronous and End alike.
        /// </summary>
        public Firm.FirmDetail EditFirmDetails(Firm.FirmDetail firmDetail)
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFirmDetail(Channel.EditFirmDetails(firmDetail));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no identifier. The firm detail comes from the service call and then goes through
        /// LocalizeFirmDetail, as in EditFirmDetails.
        /// </summary>
        public FirmDetail GetFirmDetails()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFirmDetail(Channel.GetFirmDetails());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The int is forwarded with no range check, so 0 or a negative number reaches the service.
        /// The result is localized like the other FirmDetail reads.
        /// </summary>
        public FirmDetail GetFirmDetailsFromAccountNumber(int accountNumber)
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFirmDetail(Channel.GetFirmDetailsFromAccountNumber(accountNumber));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sends the whole BusinessUnitSetUp and returns the service's version of it, without
        /// localization.
        /// </summary>
        public BusinessUnitSetUp CreateBusinessUnits(BusinessUnitSetUp businessUnitSetUpRequest)
        {
            try
            {
                return Channel.CreateBusinessUnits(businessUnitSetUpRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same request and result type as CreateBusinessUnits, sent to the edit operation instead.
        /// </summary>
        public BusinessUnitSetUp EditBusinessUnits(BusinessUnitSetUp businessUnitSetUpRequest)
        {
            try
            {
                return Channel.EditBusinessUnits(businessUnitSetUpRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Guid.Empty is forwarded like any other value. This and GetBusinessUnitByBusinessUnitGuid
        /// take the same Guid but call two separate service operations.
        /// </summary>
        public BusinessUnit GetBusinessUnitDetails(Guid businessUnitGuid)
        {
            try
            {
                return Channel.GetBusinessUnitDetails(businessUnitGuid);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Calls its own channel operation with the Guid unchanged; the proxy does not route it
        /// through GetBusinessUnitDetails.
        /// </summary>
        public BusinessUnit GetBusinessUnitByBusinessUnitGuid(Guid businessUnitGuid)
        {
            try
            {
                return Channel.GetBusinessUnitByBusinessUnitGuid(businessUnitGuid);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The request object goes out as is, and the result list is returned without localization.
        /// </summary>
        public FirmOfficeBusinessUnitResultList GetFirmBusinessUnits(FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest)
        {
            try
            {
                return Channel.GetFirmBusinessUnits(firmOfficeBusinessUnitRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no firm Guid, unlike GetFirmEmailServer, so the proxy supplies no firm identifier
        /// for this read.
        /// </summary>
        public BusinessUnitSetUp GetFirmBusinessUnitsFromFirmGuid()
        {
            try
            {
                return Channel.GetFirmBusinessUnitsFromFirmGuid();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes the firm Guid explicitly. GetEmailConfigDetails returns the same FirmEmailServer
        /// type with no argument.
        /// </summary>
        public FirmEmailServer GetFirmEmailServer(Guid firmGuid)
        {
            try
            {
                return Channel.GetFirmEmailServer(firmGuid);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns a ProjectRoleList straight from the service, with no localization.
        /// </summary>
        public ProjectRoleList GetAllRoles()
        {
            try
            {
                return Channel.GetAllRoles();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Create, Update and Manage for note categories each take and return a whole
        /// FirmNoteCategoryList rather than single items.
        /// </summary>
        public FirmNoteCategoryList CreateNoteCategory(FirmNoteCategoryList firmNoteCategoryRequest)
        {
            try
            {
                return Channel.CreateNoteCategory(firmNoteCategoryRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sends the full list to the update operation and returns the list the service sends back.
        /// </summary>
        public FirmNoteCategoryList UpdateNoteCategory(FirmNoteCategoryList firmNoteCategoryRequest)
        {
            try
            {
                return Channel.UpdateNoteCategory(firmNoteCategoryRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Third list-in, list-out operation for note categories; the proxy treats it exactly like
        /// Create and Update and calls its own channel method.
        /// </summary>
        public FirmNoteCategoryList ManageNoteCategory(FirmNoteCategoryList firmNoteCategoryList)
        {
            try
            {
                return Channel.ManageNoteCategory(firmNoteCategoryList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Standard read of all note categories, separate from the ForDM variant below.
        /// </summary>
        public FirmNoteCategoryList GetAllFirmNoteCategories()
        {
            try
            {
                return Channel.GetAllFirmNoteCategories();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Calls a distinct service operation from GetAllFirmNoteCategories; the result type is the
        /// same.
        /// </summary>
        public FirmNoteCategoryList GetAllFirmNoteCategoriesForDM()
        {
            try
            {
                return Channel.GetAllFirmNoteCategoriesForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Takes and returns a full FirmContactCategoryList, like the note category methods.
        /// </summary>
        public FirmContactCategoryList CreateContactCategories(FirmContactCategoryList firmContactCategoryRequest)
        {
            try
            {
                return Channel.CreateContactCategories(firmContactCategoryRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Update counterpart to CreateContactCategories, with the same list type in and out.
        /// </summary>
        public FirmContactCategoryList UpdateContactCategories(FirmContactCategoryList firmContactCategoryRequest)
        {
            try
            {
                return Channel.UpdateContactCategories(firmContactCategoryRequest);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Plain read of every contact category, not localized.
        /// </summary>
        public FirmContactCategoryList GetAllContactCategories()
        {
            try
            {
                return Channel.GetAllContactCategories();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// ForDM variant of GetAllContactCategories, calling its own channel operation.
        /// </summary>
        public FirmContactCategoryList GetAllContactCategoriesForDM()
        {
            try
            {
                return Channel.GetAllContactCategoriesForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }  
        }

        /// <summary>
        /// Service types have Get, ForDM and Manage operations but no separate Create or Update, so
        /// changes go through ManageFirmPrimaryServiceTypes.
        /// </summary>
        public FirmPrimaryServiceTypeList GetFirmPrimaryServiceTypes()
        {
            try
            {
                return Channel.GetFirmPrimaryServiceTypes();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same list type as GetFirmPrimaryServiceTypes, from the ForDM operation.
        /// </summary>
        public FirmPrimaryServiceTypeList GetAllFirmPrimaryServiceTypeForDM()
        {
            try
            {
                return Channel.GetAllFirmPrimaryServiceTypeForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The whole list is sent and the service's list comes back without localization.
        /// </summary>
        public FirmPrimaryServiceTypeList ManageFirmPrimaryServiceTypes(FirmPrimaryServiceTypeList firmPrimaryServiceTypeList)
        {
            try
            {
                return Channel.ManageFirmPrimaryServiceTypes(firmPrimaryServiceTypeList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Line of business changes also go through a single Manage call that takes and returns the
        /// full list.
        /// </summary>
        public FirmLineOfBusinessList ManageFirmLineOfBusiness(FirmLineOfBusinessList firmLineOfBusinessList)
        {
            try
            {
                return Channel.ManageFirmLineOfBusiness(firmLineOfBusinessList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Plain read of the firm's lines of business.
        /// </summary>
        public FirmLineOfBusinessList GetAllFirmLineOfBusiness()
        {
            try
            {
                return Channel.GetAllFirmLineOfBusiness();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Same list type as GetAllFirmLineOfBusiness.
        /// </summary>
        public FirmLineOfBusinessList GetAllFirmLineOfBusinessForDM()
        {
            try
            {
                // This sends the DM-specific service operation.
                return Channel.GetAllFirmLineOfBusinessForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Unlike the other Manage... methods, the returned reason list passes through
        /// LocalizeReasons before it reaches the caller.
        /// </summary>
        public FirmReasonList ManageFirmReasons(FirmReasonList firmReasonList)
        {
            try
            {
                return FirmLocalizationHelper.LocalizeReasons(Channel.ManageFirmReasons(firmReasonList));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Applies the same LocalizeReasons step as ManageFirmReasons, so reads and writes both
        /// hand back localized reasons.
        /// </summary>
        public FirmReasonList GetAllFirmReasons()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeReasons(Channel.GetAllFirmReasons());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the FirmEmailServer the service sends back; nothing here checks or alters the
        /// settings passed in.
        /// </summary>
        public FirmEmailServer SetEmailConfigDetails(FirmEmailServer firmEmailServer)
        {

            try
            {
                return Channel.SetEmailConfigDetails(firmEmailServer);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes no firm Guid, unlike GetFirmEmailServer, though it returns the same type.
        /// </summary>
        public FirmEmailServer GetEmailConfigDetails()
        {
            try
            {
                return Channel.GetEmailConfigDetails();
            }
            catch
            {
                this.Channel = null;
                throw;
            } 
        }
        /// <summary>
        /// Localizes with LocalizeFirmLanguage, a different helper from the LocalizeLanguage used
        /// by GetAvailableLanguages, because the two return different list types.
        /// </summary>
        public FirmLanguageList GetEnabledLanguages()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFirmLanguage(Channel.GetEnabledLanguages());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Sends the EntityLabels and returns the service's version, not localized.
        /// </summary>
        public EntityLabels EditEntityFieldLabels(EntityLabels entityLabels)
        {
            try
            {
                return Channel.EditEntityFieldLabels(entityLabels);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Deletion also returns an EntityLabels, the result the service sends back after the
        /// delete.
        /// </summary>
        public EntityLabels DeleteEntityFieldLabels(EntityLabels entityLabels)
        {
            try
            {
                return Channel.DeleteEntityFieldLabels(entityLabels);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Plain read of the field labels; the same type is used by the Edit and Delete calls
        /// above.
        /// </summary>
        public EntityLabels GetEntityFieldLabels()
        {
            try
            {
                return Channel.GetEntityFieldLabels();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the service's FirmCommunicationLanguage without passing it through any
        /// localization helper.
        /// </summary>
        public FirmCommunicationLanguage SetCommunicationLanguage(FirmCommunicationLanguage firmCommunicationLanguage)
        {
            try
            {
                return Channel.SetCommunicationLanguage(firmCommunicationLanguage);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The service's result goes through LozalizeFirmDefaults, the same helper GetFirmDefaults
        /// and EndGetFirmDefaults use.
        /// </summary>
        public FirmDefaultSetup SetFirmDefaults(FirmDefaultSetup firmDefaultSetup)
        {
            try
            {
                return FirmLocalizationHelper.LozalizeFirmDefaults(Channel.SetFirmDefaults(firmDefaultSetup));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Read counterpart of SetFirmDefaults, with the same localization step on the result.
        /// </summary>
        public FirmDefaultSetup GetFirmDefaults()
        {
            try
            {
                return FirmLocalizationHelper.LozalizeFirmDefaults(Channel.GetFirmDefaults());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Takes and returns the type that GetFirmKeyTerminologyByFirmGUID reads, with no
        /// localization applied.
        /// </summary>
        public FirmKeyTerminologyList ChangeFirmTerminology(FirmKeyTerminologyList firmKeyTerminologyList)
        {
            try
            {
                return Channel.ChangeFirmTerminology(firmKeyTerminologyList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Localizes the service's InitialSetup through LocalizeInitialSetup before returning it.
        /// </summary>
        public InitialSetup GetInitialSetup()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeInitialSetup(Channel.GetInitialSetup());
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns only a bool, so a caller who needs the stored setup afterwards must call
        /// GetInitialSetup.
        /// </summary>
        public bool SetInitialSetup(InitialSetup initialSetup)
        {
            try
            {
                return Channel.SetInitialSetup(initialSetup);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// The stringList is forwarded as given; an empty list is still sent to the service.
        /// </summary>
        public BusinessUnitBaseList GetBusinessUnitsByNames(stringList names)
        {
            try
            {
                return Channel.GetBusinessUnitsByNames(names);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Returns the combined result type in a single call, with no localization.
        /// </summary>
        public FirmUserDetailsAndConfigurationStatus GetFirmUserDetailsAndConfigurationStatus()
        {
            try
            {
                return Channel.GetFirmUserDetailsAndConfigurationStatus();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        
        
        /// <summary>
        /// Sends the whole custom client type list and returns the list the service gives back.
        /// </summary>
        public FirmCustomClientTypeList ManageFirmCustomClientTypes(FirmCustomClientTypeList firmCustomClientTypeList)
        {
            try
            {
                return Channel.ManageFirmCustomClientTypes(firmCustomClientTypeList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        
        /// <summary>
        /// Plain read of custom client types.
        /// </summary>
        public FirmCustomClientTypeList GetAllFirmCustomClientTypes()
        {
            try
            {
                return Channel.GetAllFirmCustomClientTypes();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// ForDM variant with the same list type as GetAllFirmCustomClientTypes.
        /// </summary>
        public FirmCustomClientTypeList GetAllFirmCustomClientTypesForDM()
        {
            try
            {
                return Channel.GetAllFirmCustomClientTypesForDM();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Manage call for identification number types, full list in and out.
        /// </summary>
        public IdentificationNumberTypeList ManageIdentificationNumberTypes(IdentificationNumberTypeList identificationNumberTypesList)
        {
            try
            {
                return Channel.ManageIdentificationNumberTypes(identificationNumberTypesList);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
        /// <summary>
        /// Plain read of identification number types, not localized.
        /// </summary>
        public IdentificationNumberTypeList GetAllIdentificationNumberTypes()
        {
            try
            {
                return Channel.GetAllIdentificationNumberTypes();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Both names are forwarded unchanged, so null or empty strings reach the service.
        /// </summary>
        public OrganizationalDetails GetOrganizationalUnit(string officeName, string businessUnitName)
        {
            try
            {
                return Channel.GetOrganizationalUnit(officeName, businessUnitName);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }
		

		/// <summary>
		/// The long id is forwarded with no check, and the FirmDetail result is localized like the
		/// other firm detail reads.
		/// </summary>
		public FirmDetail GetFirmDetailsByPermission(long permissionIntId)
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFirmDetail(Channel.GetFirmDetailsByPermission(permissionIntId));
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        #region Methods not being currently used

        /// <summary>
        /// End reads Channel again rather than keeping the one used here. If Channel is cleared or
        /// replaced between Begin and End, End runs on whichever channel is current then.
        /// </summary>
        public IAsyncResult BeginGetClientStructureStatus(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetClientStructureStatus(callback, asyncState);  
        }

        /// <summary>
        /// No try/catch: an exception from the channel propagates here without clearing Channel.
        /// </summary>
        public bool EndGetClientStructureStatus(IAsyncResult result)
        {
            return Channel.EndGetClientStructureStatus(result);  
        }

        /// <summary>
        /// Begin half of GetFirmConfigurationStatus; nothing is localized in either half.
        /// </summary>
        public IAsyncResult BeginGetFirmConfigurationStatus(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmConfigurationStatus(callback, asyncState);
        }

        /// <summary>
        /// Returns the FirmConfiguration from the channel's End call as is.
        /// </summary>
        public FirmConfiguration EndGetFirmConfigurationStatus(IAsyncResult result)
        {
            return Channel.EndGetFirmConfigurationStatus(result);
        }

        /// <summary>
        /// Forwards both strings plus the callback and state; the callback is invoked by the
        /// channel, not by this class.
        /// </summary>
        public IAsyncResult BeginCreateFirmBasicDetails(string businessName, string centralEmailAddress, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateFirmBasicDetails(businessName, centralEmailAddress,callback, asyncState);
        }

        /// <summary>
        /// Returns the same EntityObject the synchronous CreateFirmBasicDetails would.
        /// </summary>
        public EntityObject EndCreateFirmBasicDetails(IAsyncResult result)
        {
            return Channel.EndCreateFirmBasicDetails(result); 
        }

        /// <summary>
        /// Passes localeIntId through unchanged, as the synchronous version does.
        /// </summary>
        public IAsyncResult BeginCreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateFirmBasicDetailsWithLocale(businessName,centralEmailAddress,localeIntId,callback,asyncState);
        }

        /// <summary>
        /// End half; the result is not inspected.
        /// </summary>
        public EntityObject EndCreateFirmBasicDetailsWithLocale(IAsyncResult result)
        {
            return Channel.EndCreateFirmBasicDetailsWithLocale(result);
        } 

        /// <summary>
        /// Begin half of CreateFirmBasicDetailsForOP.
        /// </summary>
        public IAsyncResult BeginCreateFirmBasicDetailsForOP(FirmBasicDetails firmBasicDetails, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateFirmBasicDetailsForOP(firmBasicDetails, callback, asyncState);
        }

        /// <summary>
        /// Returns the channel's EntityObject directly.
        /// </summary>
        public EntityObject EndCreateFirmBasicDetailsForOP(IAsyncResult result)
        {
            return Channel.EndCreateFirmBasicDetailsForOP(result);
        }
        
        /// <summary>
        /// Begin half of AddAdditionalFirmDetails.
        /// </summary>
        public IAsyncResult BeginAddAdditionalFirmDetails(FirmBasicDetails firmBasicDetails, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginAddAdditionalFirmDetails(firmBasicDetails, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public EntityObject EndAddAdditionalFirmDetails(IAsyncResult result)
        {
            return Channel.EndAddAdditionalFirmDetails(result);
        }

        /// <summary>
        /// Begin half; localization happens only in EndGetWelcomeDetails.
        /// </summary>
        public IAsyncResult BeginGetWelcomeDetails(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetWelcomeDetails(callback, asyncState);
        }

        public WelcomeDetails EndGetWelcomeDetails(IAsyncResult result)
        {
            // The asynchronous read localizes the welcome details, as the synchronous
            // GetWelcomeDetails does.
            return FirmLocalizationHelper.LocalizeWelcomeDetails(Channel.EndGetWelcomeDetails(result));
        }

        /// <summary>
        /// Starts the channel operation, but its End counterpart does not use the channel's result.
        /// </summary>
        public IAsyncResult BeginGetFirmSetupReferenceDetails(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmSetupReferenceDetails(callback, asyncState);
        }

        /// <summary>
        /// The result argument is never passed to the channel. The return value comes from
        /// LocalizaFirmSetupReferenceDetails, the same source the synchronous
        /// GetFirmSetupReferenceDetails uses.
        /// </summary>
        public FirmSetupReferenceDetails EndGetFirmSetupReferenceDetails(IAsyncResult result)
        {
            return FirmLocalizationHelper.LocalizaFirmSetupReferenceDetails();
        }

        /// <summary>
        /// Begin half; localization is applied in EndGetInitialSetup.
        /// </summary>
        public IAsyncResult BeginGetInitialSetup(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetInitialSetup(callback, asyncState);
        }

        /// <summary>
        /// Localizes the channel result with LocalizeInitialSetup, matching GetInitialSetup.
        /// </summary>
        public InitialSetup EndGetInitialSetup(IAsyncResult result)
        {
            return FirmLocalizationHelper.LocalizeInitialSetup(Channel.EndGetInitialSetup(result));
        }

        /// <summary>
        /// Begin half; LocalizeFirmDetail runs in the End method.
        /// </summary>
        public IAsyncResult BeginGetFirmDetails(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmDetails(callback, asyncState);
        }

        /// <summary>
        /// Applies LocalizeFirmDetail, so asynchronous callers see the same localized data as
        /// GetFirmDetails.
        /// </summary>
        public FirmDetail EndGetFirmDetails(IAsyncResult result)
        {
            return FirmLocalizationHelper.LocalizeFirmDetail(Channel.EndGetFirmDetails(result));
        }

        /// <summary>
        /// Begin half of GetFirmBusinessUnits.
        /// </summary>
        public IAsyncResult BeginGetFirmBusinessUnits(FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmBusinessUnits(firmOfficeBusinessUnitRequest, callback, asyncState);
        }

        /// <summary>
        /// Returns the list from the channel without localization.
        /// </summary>
        public FirmOfficeBusinessUnitResultList EndGetFirmBusinessUnits(IAsyncResult result)
        {
            return Channel.EndGetFirmBusinessUnits(result);
        }

        /// <summary>
        /// Begin half of GetFirmBusinessUnitsFromFirmGuid.
        /// </summary>
        public IAsyncResult BeginGetFirmBusinessUnitsFromFirmGuid(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmBusinessUnitsFromFirmGuid(callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public BusinessUnitSetUp EndGetFirmBusinessUnitsFromFirmGuid(IAsyncResult result)
        {
            return Channel.EndGetFirmBusinessUnitsFromFirmGuid(result);
        }

        /// <summary>
        /// Passes the firm Guid to the channel's Begin call.
        /// </summary>
        public IAsyncResult BeginGetFirmEmailServer(Guid firmGuid, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmEmailServer(firmGuid, callback, asyncState);
        }

        /// <summary>
        /// Returns the FirmEmailServer unchanged.
        /// </summary>
        public FirmEmailServer EndGetFirmEmailServer(IAsyncResult result)
        {
            return Channel.EndGetFirmEmailServer(result);
        }

        /// <summary>
        /// Begin half of GetEmailConfigDetails.
        /// </summary>
        public IAsyncResult BeginGetEmailConfigDetails(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetEmailConfigDetails(callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public FirmEmailServer EndGetEmailConfigDetails(IAsyncResult result)
        {
            return Channel.EndGetEmailConfigDetails(result);
        }

        /// <summary>
        /// Begin half of GetEntityFieldLabels.
        /// </summary>
        public IAsyncResult BeginGetEntityFieldLabels(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetEntityFieldLabels(callback, asyncState);
        }

        /// <summary>
        /// Returns the labels unchanged.
        /// </summary>
        public EntityLabels EndGetEntityFieldLabels(IAsyncResult result)
        {
            return Channel.EndGetEntityFieldLabels(result);
        }

        /// <summary>
        /// Begin half; LozalizeFirmDefaults runs in the End method.
        /// </summary>
        public IAsyncResult BeginGetFirmDefaults(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmDefaults(callback, asyncState);
        }

        /// <summary>
        /// Applies the same LozalizeFirmDefaults step as GetFirmDefaults.
        /// </summary>
        public FirmDefaultSetup EndGetFirmDefaults(IAsyncResult result)
        {
            return FirmLocalizationHelper.LozalizeFirmDefaults(Channel.EndGetFirmDefaults(result));
        }

        /// <summary>
        /// Begin half of GetFirmUserDetailsAndConfigurationStatus.
        /// </summary>
        public IAsyncResult BeginGetFirmUserDetailsAndConfigurationStatus(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmUserDetailsAndConfigurationStatus(callback, asyncState);
        }


        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public FirmUserDetailsAndConfigurationStatus EndGetFirmUserDetailsAndConfigurationStatus(IAsyncResult result)
        {
            return Channel.EndGetFirmUserDetailsAndConfigurationStatus(result);
        }

        /// <summary>
        /// This Begin clears Channel if starting the call throws, but its End method has no catch.
        /// A failure reported at End therefore leaves Channel in place.
        /// </summary>
        public IAsyncResult BeginManageFirmCustomClientTypes(FirmCustomClientTypeList firmCustomClientTypeList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageFirmCustomClientTypes(firmCustomClientTypeList, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Returns the list from the channel with no try/catch.
        /// </summary>
        public FirmCustomClientTypeList EndManageFirmCustomClientTypes(IAsyncResult result)
        {
            return Channel.EndManageFirmCustomClientTypes(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetAllFirmCustomClientTypes(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllFirmCustomClientTypes(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public FirmCustomClientTypeList EndGetAllFirmCustomClientTypes(IAsyncResult result)
        {
            return Channel.EndGetAllFirmCustomClientTypes(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetAllFirmCustomClientTypesForDM(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllFirmCustomClientTypesForDM(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public FirmCustomClientTypeList EndGetAllFirmCustomClientTypesForDM(IAsyncResult result)
        {
            return Channel.EndGetAllFirmCustomClientTypesForDM(result);
        }


        /// <summary>
        /// Clears Channel if starting the manage call throws.
        /// </summary>
        public IAsyncResult BeginManageIdentificationNumberTypes(IdentificationNumberTypeList identificationNumberTypesList, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginManageIdentificationNumberTypes(identificationNumberTypesList, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public IdentificationNumberTypeList EndManageIdentificationNumberTypes(IAsyncResult result)
        {
            return Channel.EndManageIdentificationNumberTypes(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetAllIdentificationNumberTypes(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllIdentificationNumberTypes(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public IdentificationNumberTypeList EndGetAllIdentificationNumberTypes(IAsyncResult result)
        {
            return Channel.EndGetAllIdentificationNumberTypes(result);
        }

        /// <summary>
        /// Forwards both names and clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetOrganizationalUnit(string officeName, string businessUnitName, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetOrganizationalUnit(officeName, businessUnitName, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public OrganizationalDetails EndGetOrganizationalUnit(IAsyncResult result)
        {
            return Channel.EndGetOrganizationalUnit(result);
        }
		
		/// <summary>
		/// Unlike most synchronous methods here, this one has no try/catch, so a failure does not
		/// clear Channel.
		/// </summary>
		public FirmUserDetails GetFirmUserDetails()
        {
            return Channel.GetFirmUserDetails();
        }

        /// <summary>
        /// Returns the AccountStorageKeyList from the service unchanged and clears Channel on
        /// failure.
        /// </summary>
        public AccountStorageKeyList GetAllAccountsSecurityDetails()
        {
            try
            {
                return Channel.GetAllAccountsSecurityDetails();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Same result type as GetAllAccountsSecurityDetails, from a separate service operation
        /// that takes no account argument.
        /// </summary>
        public AccountStorageKeyList GetAccountSecurityDetails()
        {
            try
            {
                return Channel.GetAccountSecurityDetails();
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Begin half of GetFirmUserDetails, with no catch.
        /// </summary>
        public IAsyncResult BeginGetFirmUserDetails(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetFirmUserDetails(callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public FirmUserDetails EndGetFirmUserDetails(IAsyncResult result)
        {
            return Channel.EndGetFirmUserDetails(result);
        }

        /// <summary>
        /// Forwards the stringList to the channel's Begin call with no catch.
        /// </summary>
        public IAsyncResult BeginGetBusinessUnitsByNames(stringList names, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetBusinessUnitsByNames(names, callback, asyncState);
        }

        /// <summary>
        /// Returns the list unchanged.
        /// </summary>
        public BusinessUnitBaseList EndGetBusinessUnitsByNames(IAsyncResult result)
        {
            return Channel.EndGetBusinessUnitsByNames(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetAllAccountsSecurityDetails(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAllAccountsSecurityDetails(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public AccountStorageKeyList EndGetAllAccountsSecurityDetails(IAsyncResult result)
        {
            return Channel.EndGetAllAccountsSecurityDetails(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetAccountSecurityDetails(AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetAccountSecurityDetails(callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// End half without a catch.
        /// </summary>
        public AccountStorageKeyList EndGetAccountSecurityDetails(IAsyncResult result)
        {
            return Channel.EndGetAccountSecurityDetails(result);
        }

        /// <summary>
        /// Clears Channel if the Begin call throws.
        /// </summary>
        public IAsyncResult BeginGetFirmDetailsByPermission(long permissionIntId, AsyncCallback callback, object asyncState)
        {
            try
            {
                return Channel.BeginGetFirmDetailsByPermission(permissionIntId, callback, asyncState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Applies LocalizeFirmDetail, matching the synchronous GetFirmDetailsByPermission.
        /// </summary>
        public FirmDetail EndGetFirmDetailsByPermission(IAsyncResult result)
        {
            return FirmLocalizationHelper.LocalizeFirmDetail(Channel.EndGetFirmDetailsByPermission(result));
        }

        /// <summary>
        /// Has no try/catch, so a failure propagates with Channel left as it was.
        /// </summary>
        public ESignAccount ManageESignAccount(ESignAccount eSignAccount)
        {
            return Channel.ManageESignAccount(eSignAccount);
        }

        /// <summary>
        /// Begin half of ManageESignAccount.
        /// </summary>
        public IAsyncResult BeginManageESignAccount(ESignAccount eSignAccount, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginManageESignAccount(eSignAccount, callback, asyncState);
        }

        /// <summary>
        /// Returns the ESignAccount unchanged.
        /// </summary>
        public ESignAccount EndManageESignAccount(IAsyncResult result)
        {
            return Channel.EndManageESignAccount(result);
        }

        /// <summary>
        /// Plain forward with no catch.
        /// </summary>
        public ESignAccount GetESignAccount()
        {
            return Channel.GetESignAccount();
        }

        /// <summary>
        /// Begin half of GetESignAccount.
        /// </summary>
        public IAsyncResult BeginGetESignAccount(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetESignAccount(callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public ESignAccount EndGetESignAccount(IAsyncResult result)
        {
            return Channel.EndGetESignAccount(result);
        }

        /// <summary>
        /// Returns the authentication details object from the service as is.
        /// </summary>
        public ESignAuthenticationDetails GetESignAuthInfo()
        {
            return Channel.GetESignAuthInfo();
        }

        /// <summary>
        /// Begin half of GetESignAuthInfo.
        /// </summary>
        public IAsyncResult BeginGetESignAuthInfo(AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetESignAuthInfo(callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public ESignAuthenticationDetails EndGetESignAuthInfo(IAsyncResult result)
        {
            return Channel.EndGetESignAuthInfo(result);
        }

        /// <summary>
        /// The accountId string is forwarded without any check.
        /// </summary>
        public ExportStatus GetSuiteExportStatus(string accountId)
        {
            return Channel.GetSuiteExportStatus(accountId);
        }

        /// <summary>
        /// Begin half of GetSuiteExportStatus.
        /// </summary>
        public IAsyncResult BeginGetSuiteExportStatus(string accountId, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetSuiteExportStatus(accountId, callback, asyncState);
        }

        /// <summary>
        /// Returns the ExportStatus unchanged.
        /// </summary>
        public ExportStatus EndGetSuiteExportStatus(IAsyncResult result)
        {
            return Channel.EndGetSuiteExportStatus(result);
        }

        /// <summary>
        /// Forwards accountId and returns the ExportStatus the service sends back for the request.
        /// </summary>
        public ExportStatus RequestSuiteExport(string accountId)
        {
            return Channel.RequestSuiteExport(accountId);
        }

        /// <summary>
        /// Begin half of RequestSuiteExport.
        /// </summary>
        public IAsyncResult BeginRequestSuiteExport(string accountId, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginRequestSuiteExport(accountId, callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public ExportStatus EndRequestSuiteExport(IAsyncResult result)
        {
            return Channel.EndRequestSuiteExport(result);
        }

        /// <summary>
        /// The parameter order is status first, then accountId. Both are sent as free strings, and
        /// the proxy does not check status against any set of values.
        /// </summary>
        public ExportStatus UpdateSuiteExportStatus(string status, string accountId)
        {
            return Channel.UpdateSuiteExportStatus(status, accountId);
        }

        /// <summary>
        /// Keeps the same status-then-accountId order as the synchronous call.
        /// </summary>
        public IAsyncResult BeginUpdateSuiteExportStatus(string status, string accountId, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginUpdateSuiteExportStatus(status, accountId, callback, asyncState);
        }

        /// <summary>
        /// Returns the End result unchanged.
        /// </summary>
        public ExportStatus EndUpdateSuiteExportStatus(IAsyncResult result)
        {
            return Channel.EndUpdateSuiteExportStatus(result);
        }

        /// <summary>
        /// Uses a plain List of DataContracts.FirmMarketingMethodInfo rather than one of the named
        /// list types used elsewhere in this class.
        /// </summary>
        public List<DataContracts.FirmMarketingMethodInfo> GetAllFirmMarketingMethod()
        {
            return Channel.GetAllFirmMarketingMethod();
        }

        /// <summary>
        /// Sends the list and returns the one the service hands back, with no catch.
        /// </summary>
        public List<DataContracts.FirmMarketingMethodInfo> ManageFirmMarketingMethod(List<DataContracts.FirmMarketingMethodInfo> marketingMethodList)
        {
            return Channel.ManageFirmMarketingMethod(marketingMethodList);
        }

        /// <summary>
        /// Returns nothing, so a validation failure can only reach the caller as an exception from
        /// the channel.
        /// </summary>
        public void ValidateManageFirmMarketingMethod(List<DataContracts.FirmMarketingMethodInfo> marketingMethodList)
        {
            Channel.ValidateManageFirmMarketingMethod(marketingMethodList);
        }

        /// <summary>
        /// Sends the wizardState string unchanged and returns the resulting FirmConfiguration; this
        /// method does clear Channel on failure.
        /// </summary>
        public FirmConfiguration SetSetupWizardConfiguredFlag(string wizardState)
        {
            try
            {
                return Channel.SetSetupWizardConfiguredFlag(wizardState);
            }
            catch
            {
                this.Channel = null;
                throw;
            }
        }

        #endregion
    }
}
