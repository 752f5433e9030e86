namespace MELRILIX.Pfx.MDS.Service.Firm {
    using System.Collections.Generic;
    using MELRILIX.Pfx.MDS.Service.Proxy;
    


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FirmServiceClient : System.ServiceModel.ClientBase<MELRILIX.Pfx.MDS.Service.Firm.FirmService>, MELRILIX.Pfx.MDS.Service.Firm.FirmService {
        
        
        


        public FirmServiceClient() {
        }
        
        public FirmServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public FirmServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public FirmServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FirmServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        


        #region webMethods
    
        public MELRILIX.Pfx.MDS.Service.Firm.InitialSetup GetInitialSetup() {
            return FirmLocalizationHelper.LocalizeInitialSetup(base.Channel.GetInitialSetup());
        }
        
        public System.IAsyncResult BeginGetInitialSetup(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInitialSetup(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.InitialSetup EndGetInitialSetup(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeInitialSetup(base.Channel.EndGetInitialSetup(result));
        }
    
        
        

        public bool SetInitialSetup(MELRILIX.Pfx.MDS.Service.Firm.InitialSetup initialSetup) {
            return base.Channel.SetInitialSetup(initialSetup);
        }
        
        public System.IAsyncResult BeginSetInitialSetup(MELRILIX.Pfx.MDS.Service.Firm.InitialSetup initialSetup, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetInitialSetup(initialSetup, callback, asyncState);
        }
        
        public bool EndSetInitialSetup(System.IAsyncResult result) {
            return base.Channel.EndSetInitialSetup(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmUserDetails GetFirmUserDetails() {
            return base.Channel.GetFirmUserDetails();
        }
        
        public System.IAsyncResult BeginGetFirmUserDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmUserDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmUserDetails EndGetFirmUserDetails(System.IAsyncResult result) {
            return base.Channel.EndGetFirmUserDetails(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.DataContracts.BusinessUnitBaseList GetBusinessUnitsByNames(MELRILIX.Pfx.MDS.Service.Firm.stringList names) {
            return base.Channel.GetBusinessUnitsByNames(names);
        }
        
        public System.IAsyncResult BeginGetBusinessUnitsByNames(MELRILIX.Pfx.MDS.Service.Firm.stringList names, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBusinessUnitsByNames(names, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.BusinessUnitBaseList EndGetBusinessUnitsByNames(System.IAsyncResult result) {
            return base.Channel.EndGetBusinessUnitsByNames(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.DataContracts.FirmUserDetailsAndConfigurationStatus GetFirmUserDetailsAndConfigurationStatus() {
            return base.Channel.GetFirmUserDetailsAndConfigurationStatus();
        }
        
        public System.IAsyncResult BeginGetFirmUserDetailsAndConfigurationStatus(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmUserDetailsAndConfigurationStatus(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.FirmUserDetailsAndConfigurationStatus EndGetFirmUserDetailsAndConfigurationStatus(System.IAsyncResult result) {
            return base.Channel.EndGetFirmUserDetailsAndConfigurationStatus(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList ManageFirmCustomClientTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList firmCustomClientTypeList) {
            return base.Channel.ManageFirmCustomClientTypes(firmCustomClientTypeList);
        }
        
        public System.IAsyncResult BeginManageFirmCustomClientTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList firmCustomClientTypeList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageFirmCustomClientTypes(firmCustomClientTypeList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndManageFirmCustomClientTypes(System.IAsyncResult result) {
            return base.Channel.EndManageFirmCustomClientTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList GetAllFirmCustomClientTypes() {
            return base.Channel.GetAllFirmCustomClientTypes();
        }
        
        public System.IAsyncResult BeginGetAllFirmCustomClientTypes(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmCustomClientTypes(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndGetAllFirmCustomClientTypes(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmCustomClientTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList GetAllFirmCustomClientTypesForDM() {
            return base.Channel.GetAllFirmCustomClientTypesForDM();
        }
        
        public System.IAsyncResult BeginGetAllFirmCustomClientTypesForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmCustomClientTypesForDM(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmCustomClientTypeList EndGetAllFirmCustomClientTypesForDM(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmCustomClientTypesForDM(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList ManageIdentificationNumberTypes(MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList identificationNumberTypesList) {
            return base.Channel.ManageIdentificationNumberTypes(identificationNumberTypesList);
        }
        
        public System.IAsyncResult BeginManageIdentificationNumberTypes(MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList identificationNumberTypesList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageIdentificationNumberTypes(identificationNumberTypesList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList EndManageIdentificationNumberTypes(System.IAsyncResult result) {
            return base.Channel.EndManageIdentificationNumberTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList GetAllIdentificationNumberTypes() {
            return base.Channel.GetAllIdentificationNumberTypes();
        }
        
        public System.IAsyncResult BeginGetAllIdentificationNumberTypes(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllIdentificationNumberTypes(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.IdentificationNumberTypeList EndGetAllIdentificationNumberTypes(System.IAsyncResult result) {
            return base.Channel.EndGetAllIdentificationNumberTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetailsByPermission(long permissionIntId) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.GetFirmDetailsByPermission(permissionIntId));
        }
        
        public System.IAsyncResult BeginGetFirmDetailsByPermission(long permissionIntId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmDetailsByPermission(permissionIntId, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetailsByPermission(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.EndGetFirmDetailsByPermission(result));
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList GetAccountSecurityDetails() {
            return base.Channel.GetAccountSecurityDetails();
        }
        
        public System.IAsyncResult BeginGetAccountSecurityDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAccountSecurityDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList EndGetAccountSecurityDetails(System.IAsyncResult result) {
            return base.Channel.EndGetAccountSecurityDetails(result);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList GetAllAccountsSecurityDetails() {
            return base.Channel.GetAllAccountsSecurityDetails();
        }
        
        public System.IAsyncResult BeginGetAllAccountsSecurityDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllAccountsSecurityDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.DataContracts.AccountStorageKeyList EndGetAllAccountsSecurityDetails(System.IAsyncResult result) {
            return base.Channel.EndGetAllAccountsSecurityDetails(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList ManageFirmLineOfBusiness(MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList firmLineOfBusinessList) {
            return base.Channel.ManageFirmLineOfBusiness(firmLineOfBusinessList);
        }
        
        public System.IAsyncResult BeginManageFirmLineOfBusiness(MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList firmLineOfBusinessList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageFirmLineOfBusiness(firmLineOfBusinessList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndManageFirmLineOfBusiness(System.IAsyncResult result) {
            return base.Channel.EndManageFirmLineOfBusiness(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList GetAllFirmLineOfBusiness() {
            return base.Channel.GetAllFirmLineOfBusiness();
        }
        
        public System.IAsyncResult BeginGetAllFirmLineOfBusiness(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmLineOfBusiness(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusiness(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmLineOfBusiness(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList GetAllFirmLineOfBusinessForDM() {
            return base.Channel.GetAllFirmLineOfBusinessForDM();
        }
        
        public System.IAsyncResult BeginGetAllFirmLineOfBusinessForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmLineOfBusinessForDM(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmLineOfBusinessList EndGetAllFirmLineOfBusinessForDM(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmLineOfBusinessForDM(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList ManageFirmReasons(MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList firmReasonList) {
            return FirmLocalizationHelper.LocalizeReasons(base.Channel.ManageFirmReasons(firmReasonList));
        }
        
        public System.IAsyncResult BeginManageFirmReasons(MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList firmReasonList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageFirmReasons(firmReasonList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndManageFirmReasons(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeReasons(base.Channel.EndManageFirmReasons(result));
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList GetAllFirmReasons() {
            return FirmLocalizationHelper.LocalizeReasons(base.Channel.GetAllFirmReasons());
        }
        
        public System.IAsyncResult BeginGetAllFirmReasons(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmReasons(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.ReferenceData.FirmReasonList EndGetAllFirmReasons(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeReasons(base.Channel.EndGetAllFirmReasons(result));
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer SetEmailConfigDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer firmEmailServer) {
            return base.Channel.SetEmailConfigDetails(firmEmailServer);
        }
        
        public System.IAsyncResult BeginSetEmailConfigDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer firmEmailServer, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetEmailConfigDetails(firmEmailServer, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndSetEmailConfigDetails(System.IAsyncResult result) {
            return base.Channel.EndSetEmailConfigDetails(result);
        }
        
        private void ThrowException(string exceptionMessage) {
            Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[] validationFault = new Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[1];
            Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail details = new Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail();
            details.Message = exceptionMessage;
            validationFault[0] = details;
            throw new System.ServiceModel.FaultException<Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault>(new Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault() { Details = validationFault }, "Validation Error");
        }

        #region Reintegration
        
        public FirmEmailServer GetEmailConfigDetails()
        {
            Melrilix.ProSystemFx.Security.PfxPermission permission = Melrilix.ProSystemFx.Security.Authorization.Permissions.FAM.Firm.FirmSetupView.Instance();
            if (permission == null) { ThrowException("PFXCSD19502"); }
            Melrilix.ProSystemFx.Security.PfxIdentity identity = Melrilix.ProSystemFx.Security.PfxUserAccessor.CurrentUser.PfxIdentity;
            
            Melrilix.ProSystemFx.Security.PfxAuthorizationContext firmContext = Melrilix.ProSystemFx.Security.AuthorizationContextFactory.GetFirmContext(new System.Guid(identity.Claims<string>("firmguid")));
            if (firmContext == null) { ThrowException("PFXCSD19546"); }
            if (Melrilix.ProSystemFx.Security.PfxUserAccessor.CurrentUser.PfxPrincipal.HasPermission(permission, firmContext))
            {
                return base.Channel.GetEmailConfigDetails();
            }
            else
            {
                ThrowException("PFXCSD19512");
            }
            return null;
        }

        public System.IAsyncResult BeginGetEmailConfigDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEmailConfigDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndGetEmailConfigDetails(System.IAsyncResult result) {
            return base.Channel.EndGetEmailConfigDetails(result);
        }
    #endregion
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmLanguageList GetEnabledLanguages() {
            return FirmLocalizationHelper.LocalizeFirmLanguage(base.Channel.GetEnabledLanguages());
        }
        
        public System.IAsyncResult BeginGetEnabledLanguages(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEnabledLanguages(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmLanguageList EndGetEnabledLanguages(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeFirmLanguage(base.Channel.EndGetEnabledLanguages(result));
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EditEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels) {
            return base.Channel.EditEntityFieldLabels(entityLabels);
        }
        
        public System.IAsyncResult BeginEditEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEditEntityFieldLabels(entityLabels, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndEditEntityFieldLabels(System.IAsyncResult result) {
            return base.Channel.EndEditEntityFieldLabels(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels DeleteEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels) {
            return base.Channel.DeleteEntityFieldLabels(entityLabels);
        }
        
        public System.IAsyncResult BeginDeleteEntityFieldLabels(MELRILIX.Pfx.MDS.Service.Firm.EntityLabels entityLabels, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteEntityFieldLabels(entityLabels, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndDeleteEntityFieldLabels(System.IAsyncResult result) {
            return base.Channel.EndDeleteEntityFieldLabels(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels GetEntityFieldLabels() {
            return base.Channel.GetEntityFieldLabels();
        }
        
        public System.IAsyncResult BeginGetEntityFieldLabels(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEntityFieldLabels(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityLabels EndGetEntityFieldLabels(System.IAsyncResult result) {
            return base.Channel.EndGetEntityFieldLabels(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage SetCommunicationLanguage(MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage firmCommunicationLanguage) {
            return base.Channel.SetCommunicationLanguage(firmCommunicationLanguage);
        }
        
        public System.IAsyncResult BeginSetCommunicationLanguage(MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage firmCommunicationLanguage, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetCommunicationLanguage(firmCommunicationLanguage, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmCommunicationLanguage EndSetCommunicationLanguage(System.IAsyncResult result) {
            return base.Channel.EndSetCommunicationLanguage(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup SetFirmDefaults(MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup firmDefaultSetup) {
            return FirmLocalizationHelper.LozalizeFirmDefaults(base.Channel.SetFirmDefaults(firmDefaultSetup));
        }
        
        public System.IAsyncResult BeginSetFirmDefaults(MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup firmDefaultSetup, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetFirmDefaults(firmDefaultSetup, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup EndSetFirmDefaults(System.IAsyncResult result) {
            return FirmLocalizationHelper.LozalizeFirmDefaults(base.Channel.EndSetFirmDefaults(result));
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup GetFirmDefaults() {
            return FirmLocalizationHelper.LozalizeFirmDefaults(base.Channel.GetFirmDefaults());
        }
        
        public System.IAsyncResult BeginGetFirmDefaults(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmDefaults(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDefaultSetup EndGetFirmDefaults(System.IAsyncResult result) {
            return FirmLocalizationHelper.LozalizeFirmDefaults(base.Channel.EndGetFirmDefaults(result));
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList ChangeFirmTerminology(MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList firmKeyTerminologyList) {
            return base.Channel.ChangeFirmTerminology(firmKeyTerminologyList);
        }
        
        public System.IAsyncResult BeginChangeFirmTerminology(MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList firmKeyTerminologyList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeFirmTerminology(firmKeyTerminologyList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndChangeFirmTerminology(System.IAsyncResult result) {
            return base.Channel.EndChangeFirmTerminology(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmTerminologyList GetFirmTerminology(string languageCd) {
            return base.Channel.GetFirmTerminology(languageCd);
        }
        
        public System.IAsyncResult BeginGetFirmTerminology(string languageCd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmTerminology(languageCd, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmTerminologyList EndGetFirmTerminology(System.IAsyncResult result) {
            return base.Channel.EndGetFirmTerminology(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList GetFirmKeyTerminologyByFirmGUID() {
            return base.Channel.GetFirmKeyTerminologyByFirmGUID();
        }
        
        public System.IAsyncResult BeginGetFirmKeyTerminologyByFirmGUID(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmKeyTerminologyByFirmGUID(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmKeyTerminologyList EndGetFirmKeyTerminologyByFirmGUID(System.IAsyncResult result) {
            return base.Channel.EndGetFirmKeyTerminologyByFirmGUID(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList GetAvailableLanguages() {
            return FirmLocalizationHelper.LocalizeLanguage(base.Channel.GetAvailableLanguages());
        }
        
        public System.IAsyncResult BeginGetAvailableLanguages(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAvailableLanguages(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList EndGetAvailableLanguages(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeLanguage(base.Channel.EndGetAvailableLanguages(result));
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetOfficeConfiguredFlag() {
            return base.Channel.SetOfficeConfiguredFlag();
        }
        
        public System.IAsyncResult BeginSetOfficeConfiguredFlag(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetOfficeConfiguredFlag(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetOfficeConfiguredFlag(System.IAsyncResult result) {
            return base.Channel.EndSetOfficeConfiguredFlag(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetBusinessUnitConfiguredFlag() {
            return base.Channel.SetBusinessUnitConfiguredFlag();
        }
        
        public System.IAsyncResult BeginSetBusinessUnitConfiguredFlag(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBusinessUnitConfiguredFlag(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetBusinessUnitConfiguredFlag(System.IAsyncResult result) {
            return base.Channel.EndSetBusinessUnitConfiguredFlag(result);
        }

        public bool SetFirmConfiguredFlag() {
            return base.Channel.SetFirmConfiguredFlag();
        }
        
        public System.IAsyncResult BeginSetFirmConfiguredFlag(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetFirmConfiguredFlag(callback, asyncState);
        }
        
        public bool EndSetFirmConfiguredFlag(System.IAsyncResult result) {
            return base.Channel.EndSetFirmConfiguredFlag(result);
        }

        public bool GetClientStructureStatus() {
            return base.Channel.GetClientStructureStatus();
        }
        
        public System.IAsyncResult BeginGetClientStructureStatus(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetClientStructureStatus(callback, asyncState);
        }
        
        public bool EndGetClientStructureStatus(System.IAsyncResult result) {
            return base.Channel.EndGetClientStructureStatus(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration GetFirmConfigurationStatus() {
            return base.Channel.GetFirmConfigurationStatus();
        }
        
        public System.IAsyncResult BeginGetFirmConfigurationStatus(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmConfigurationStatus(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndGetFirmConfigurationStatus(System.IAsyncResult result) {
            return base.Channel.EndGetFirmConfigurationStatus(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetails(string businessName, string centralEmailAddress) {
            return base.Channel.CreateFirmBasicDetails(businessName, centralEmailAddress);
        }
        
        public System.IAsyncResult BeginCreateFirmBasicDetails(string businessName, string centralEmailAddress, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateFirmBasicDetails(businessName, centralEmailAddress, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetails(System.IAsyncResult result) {
            return base.Channel.EndCreateFirmBasicDetails(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId) {
            return base.Channel.CreateFirmBasicDetailsWithLocale(businessName, centralEmailAddress, localeIntId);
        }
        
        public System.IAsyncResult BeginCreateFirmBasicDetailsWithLocale(string businessName, string centralEmailAddress, int localeIntId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateFirmBasicDetailsWithLocale(businessName, centralEmailAddress, localeIntId, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetailsWithLocale(System.IAsyncResult result) {
            return base.Channel.EndCreateFirmBasicDetailsWithLocale(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject CreateFirmBasicDetailsForOP(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails) {
            return base.Channel.CreateFirmBasicDetailsForOP(firmBasicDetails);
        }
        
        public System.IAsyncResult BeginCreateFirmBasicDetailsForOP(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateFirmBasicDetailsForOP(firmBasicDetails, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndCreateFirmBasicDetailsForOP(System.IAsyncResult result) {
            return base.Channel.EndCreateFirmBasicDetailsForOP(result);
        }

        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject AddAdditionalFirmDetails(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails) {
            return base.Channel.AddAdditionalFirmDetails(firmBasicDetails);
        }
        
        public System.IAsyncResult BeginAddAdditionalFirmDetails(MELRILIX.Pfx.MDS.DataContracts.FirmBasicDetails firmBasicDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddAdditionalFirmDetails(firmBasicDetails, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.EntityObject EndAddAdditionalFirmDetails(System.IAsyncResult result) {
            return base.Channel.EndAddAdditionalFirmDetails(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails SetWelcomeDetails(MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails welcomeDetails) {
            return FirmLocalizationHelper.LocalizeWelcomeDetails(base.Channel.SetWelcomeDetails(welcomeDetails));
        }
        
        public System.IAsyncResult BeginSetWelcomeDetails(MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails welcomeDetails, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetWelcomeDetails(welcomeDetails, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails EndSetWelcomeDetails(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeWelcomeDetails(base.Channel.EndSetWelcomeDetails(result));
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails GetWelcomeDetails() {
            return FirmLocalizationHelper.LocalizeWelcomeDetails(base.Channel.GetWelcomeDetails());
        }
        
        public System.IAsyncResult BeginGetWelcomeDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWelcomeDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.WelcomeDetails EndGetWelcomeDetails(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeWelcomeDetails(base.Channel.EndGetWelcomeDetails(result));
        }

        public MELRILIX.Pfx.MDS.Service.Firm.FirmSetupReferenceDetails GetFirmSetupReferenceDetails() {            
            return FirmLocalizationHelper.LocalizaFirmSetupReferenceDetails();
        }
        
        public System.IAsyncResult BeginGetFirmSetupReferenceDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmSetupReferenceDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmSetupReferenceDetails EndGetFirmSetupReferenceDetails(System.IAsyncResult result) {            
            return FirmLocalizationHelper.LocalizaFirmSetupReferenceDetails();
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.Firm Create(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest) {
            return base.Channel.Create(firmRequest);
        }
        
        public System.IAsyncResult BeginCreate(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreate(firmRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.Firm EndCreate(System.IAsyncResult result) {
            return base.Channel.EndCreate(result);
        }
    
    
        

        public MELRILIX.Pfx.MDS.Service.Firm.Firm GetFirm(MELRILIX.Pfx.MDS.Service.Firm.EntityObject firmRequest) {
            return base.Channel.GetFirm(firmRequest);
        }
        
        public System.IAsyncResult BeginGetFirm(MELRILIX.Pfx.MDS.Service.Firm.EntityObject firmRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirm(firmRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.Firm EndGetFirm(System.IAsyncResult result) {
            return base.Channel.EndGetFirm(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmList GetAllFirm(MELRILIX.Pfx.MDS.Service.Firm.QueryCriteria criteria) {
            return base.Channel.GetAllFirm(criteria);
        }
        
        public System.IAsyncResult BeginGetAllFirm(MELRILIX.Pfx.MDS.Service.Firm.QueryCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirm(criteria, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmList EndGetAllFirm(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirm(result);
        }
    
        
        	    
        public void Delete(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest) {
            base.Channel.Delete(firmRequest);
        }
        
        public System.IAsyncResult BeginDelete(MELRILIX.Pfx.MDS.Service.Firm.Firm firmRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDelete(firmRequest, callback, asyncState);
        }
        
        public void EndDelete(System.IAsyncResult result) {
            base.Channel.EndDelete(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EditFirmDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmDetail firmDetail) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.EditFirmDetails(firmDetail));
        }
        
        public System.IAsyncResult BeginEditFirmDetails(MELRILIX.Pfx.MDS.Service.Firm.FirmDetail firmDetail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEditFirmDetails(firmDetail, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndEditFirmDetails(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.EndEditFirmDetails(result));
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetails() {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.GetFirmDetails());
        }
        
        public System.IAsyncResult BeginGetFirmDetails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmDetails(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetails(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.EndGetFirmDetails(result));
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail GetFirmDetailsFromAccountNumber(int accountNumber) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.GetFirmDetailsFromAccountNumber(accountNumber));
        }
        
        public System.IAsyncResult BeginGetFirmDetailsFromAccountNumber(int accountNumber, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmDetailsFromAccountNumber(accountNumber, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmDetail EndGetFirmDetailsFromAccountNumber(System.IAsyncResult result) {
            return FirmLocalizationHelper.LocalizeFirmDetail(base.Channel.EndGetFirmDetailsFromAccountNumber(result));
        }
    
        
	    
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp CreateBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest) {
            return base.Channel.CreateBusinessUnits(businessUnitSetUpRequest);
        }
        
        public System.IAsyncResult BeginCreateBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateBusinessUnits(businessUnitSetUpRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndCreateBusinessUnits(System.IAsyncResult result) {
            return base.Channel.EndCreateBusinessUnits(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EditBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest) {
            return base.Channel.EditBusinessUnits(businessUnitSetUpRequest);
        }
        
        public System.IAsyncResult BeginEditBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp businessUnitSetUpRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginEditBusinessUnits(businessUnitSetUpRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndEditBusinessUnits(System.IAsyncResult result) {
            return base.Channel.EndEditBusinessUnits(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit GetBusinessUnitDetails(System.Guid businessUnitGuid) {
            return base.Channel.GetBusinessUnitDetails(businessUnitGuid);
        }
        
        public System.IAsyncResult BeginGetBusinessUnitDetails(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBusinessUnitDetails(businessUnitGuid, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitDetails(System.IAsyncResult result) {
            return base.Channel.EndGetBusinessUnitDetails(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit GetBusinessUnitByBusinessUnitGuid(System.Guid businessUnitGuid) {
            return base.Channel.GetBusinessUnitByBusinessUnitGuid(businessUnitGuid);
        }
        
        public System.IAsyncResult BeginGetBusinessUnitByBusinessUnitGuid(System.Guid businessUnitGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBusinessUnitByBusinessUnitGuid(businessUnitGuid, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnit EndGetBusinessUnitByBusinessUnitGuid(System.IAsyncResult result) {
            return base.Channel.EndGetBusinessUnitByBusinessUnitGuid(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnitResultList GetFirmBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest) {
            return base.Channel.GetFirmBusinessUnits(firmOfficeBusinessUnitRequest);
        }
        
        public System.IAsyncResult BeginGetFirmBusinessUnits(MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnit firmOfficeBusinessUnitRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmBusinessUnits(firmOfficeBusinessUnitRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmOfficeBusinessUnitResultList EndGetFirmBusinessUnits(System.IAsyncResult result) {
            return base.Channel.EndGetFirmBusinessUnits(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp GetFirmBusinessUnitsFromFirmGuid() {
            return base.Channel.GetFirmBusinessUnitsFromFirmGuid();
        }
        
        public System.IAsyncResult BeginGetFirmBusinessUnitsFromFirmGuid(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmBusinessUnitsFromFirmGuid(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.BusinessUnitSetUp EndGetFirmBusinessUnitsFromFirmGuid(System.IAsyncResult result) {
            return base.Channel.EndGetFirmBusinessUnitsFromFirmGuid(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.OrganizationalDetails GetOrganizationalUnit(string officeName, string businessUnitName) {
            return base.Channel.GetOrganizationalUnit(officeName, businessUnitName);
        }
        
        public System.IAsyncResult BeginGetOrganizationalUnit(string officeName, string businessUnitName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOrganizationalUnit(officeName, businessUnitName, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.OrganizationalDetails EndGetOrganizationalUnit(System.IAsyncResult result) {
            return base.Channel.EndGetOrganizationalUnit(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer GetFirmEmailServer(System.Guid firmGuid) {
            return base.Channel.GetFirmEmailServer(firmGuid);
        }
        
        public System.IAsyncResult BeginGetFirmEmailServer(System.Guid firmGuid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmEmailServer(firmGuid, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmEmailServer EndGetFirmEmailServer(System.IAsyncResult result) {
            return base.Channel.EndGetFirmEmailServer(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ProjectRoleList GetAllRoles() {
            return base.Channel.GetAllRoles();
        }
        
        public System.IAsyncResult BeginGetAllRoles(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllRoles(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ProjectRoleList EndGetAllRoles(System.IAsyncResult result) {
            return base.Channel.EndGetAllRoles(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList CreateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest) {
            return base.Channel.CreateNoteCategory(firmNoteCategoryRequest);
        }
        
        public System.IAsyncResult BeginCreateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateNoteCategory(firmNoteCategoryRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndCreateNoteCategory(System.IAsyncResult result) {
            return base.Channel.EndCreateNoteCategory(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList UpdateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest) {
            return base.Channel.UpdateNoteCategory(firmNoteCategoryRequest);
        }
        
        public System.IAsyncResult BeginUpdateNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateNoteCategory(firmNoteCategoryRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndUpdateNoteCategory(System.IAsyncResult result) {
            return base.Channel.EndUpdateNoteCategory(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList GetAllFirmNoteCategories() {
            return base.Channel.GetAllFirmNoteCategories();
        }
        
        public System.IAsyncResult BeginGetAllFirmNoteCategories(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmNoteCategories(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategories(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmNoteCategories(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList GetAllFirmNoteCategoriesForDM() {
            return base.Channel.GetAllFirmNoteCategoriesForDM();
        }
        
        public System.IAsyncResult BeginGetAllFirmNoteCategoriesForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmNoteCategoriesForDM(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndGetAllFirmNoteCategoriesForDM(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmNoteCategoriesForDM(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList ManageNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryList) {
            return base.Channel.ManageNoteCategory(firmNoteCategoryList);
        }
        
        public System.IAsyncResult BeginManageNoteCategory(MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList firmNoteCategoryList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageNoteCategory(firmNoteCategoryList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmNoteCategoryList EndManageNoteCategory(System.IAsyncResult result) {
            return base.Channel.EndManageNoteCategory(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList CreateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest) {
            return base.Channel.CreateContactCategories(firmContactCategoryRequest);
        }
        
        public System.IAsyncResult BeginCreateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateContactCategories(firmContactCategoryRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndCreateContactCategories(System.IAsyncResult result) {
            return base.Channel.EndCreateContactCategories(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList UpdateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest) {
            return base.Channel.UpdateContactCategories(firmContactCategoryRequest);
        }
        
        public System.IAsyncResult BeginUpdateContactCategories(MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList firmContactCategoryRequest, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateContactCategories(firmContactCategoryRequest, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndUpdateContactCategories(System.IAsyncResult result) {
            return base.Channel.EndUpdateContactCategories(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList GetAllContactCategories() {
            return base.Channel.GetAllContactCategories();
        }
        
        public System.IAsyncResult BeginGetAllContactCategories(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllContactCategories(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategories(System.IAsyncResult result) {
            return base.Channel.EndGetAllContactCategories(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList GetAllContactCategoriesForDM() {
            return base.Channel.GetAllContactCategoriesForDM();
        }
        
        public System.IAsyncResult BeginGetAllContactCategoriesForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllContactCategoriesForDM(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmContactCategoryList EndGetAllContactCategoriesForDM(System.IAsyncResult result) {
            return base.Channel.EndGetAllContactCategoriesForDM(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList GetFirmPrimaryServiceTypes() {
            return base.Channel.GetFirmPrimaryServiceTypes();
        }
        
        public System.IAsyncResult BeginGetFirmPrimaryServiceTypes(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFirmPrimaryServiceTypes(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetFirmPrimaryServiceTypes(System.IAsyncResult result) {
            return base.Channel.EndGetFirmPrimaryServiceTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList GetAllFirmPrimaryServiceTypeForDM() {
            return base.Channel.GetAllFirmPrimaryServiceTypeForDM();
        }
        
        public System.IAsyncResult BeginGetAllFirmPrimaryServiceTypeForDM(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllFirmPrimaryServiceTypeForDM(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndGetAllFirmPrimaryServiceTypeForDM(System.IAsyncResult result) {
            return base.Channel.EndGetAllFirmPrimaryServiceTypeForDM(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList ManageFirmPrimaryServiceTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList firmPrimaryServiceTypeList) {
            return base.Channel.ManageFirmPrimaryServiceTypes(firmPrimaryServiceTypeList);
        }
        
        public System.IAsyncResult BeginManageFirmPrimaryServiceTypes(MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList firmPrimaryServiceTypeList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageFirmPrimaryServiceTypes(firmPrimaryServiceTypeList, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmPrimaryServiceTypeList EndManageFirmPrimaryServiceTypes(System.IAsyncResult result) {
            return base.Channel.EndManageFirmPrimaryServiceTypes(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ESignAccount ManageESignAccount(MELRILIX.Pfx.MDS.Service.Firm.ESignAccount eSignAccount) {
            return base.Channel.ManageESignAccount(eSignAccount);
        }
        
        public System.IAsyncResult BeginManageESignAccount(MELRILIX.Pfx.MDS.Service.Firm.ESignAccount eSignAccount, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginManageESignAccount(eSignAccount, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ESignAccount EndManageESignAccount(System.IAsyncResult result) {
            return base.Channel.EndManageESignAccount(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ESignAccount GetESignAccount() {
            return base.Channel.GetESignAccount();
        }
        
        public System.IAsyncResult BeginGetESignAccount(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetESignAccount(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ESignAccount EndGetESignAccount(System.IAsyncResult result) {
            return base.Channel.EndGetESignAccount(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ESignAuthenticationDetails GetESignAuthInfo() {
            return base.Channel.GetESignAuthInfo();
        }
        
        public System.IAsyncResult BeginGetESignAuthInfo(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetESignAuthInfo(callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ESignAuthenticationDetails EndGetESignAuthInfo(System.IAsyncResult result) {
            return base.Channel.EndGetESignAuthInfo(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus GetSuiteExportStatus(string accountId) {
            return base.Channel.GetSuiteExportStatus(accountId);
        }
        
        public System.IAsyncResult BeginGetSuiteExportStatus(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSuiteExportStatus(accountId, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndGetSuiteExportStatus(System.IAsyncResult result) {
            return base.Channel.EndGetSuiteExportStatus(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus RequestSuiteExport(string accountId) {
            return base.Channel.RequestSuiteExport(accountId);
        }
        
        public System.IAsyncResult BeginRequestSuiteExport(string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestSuiteExport(accountId, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndRequestSuiteExport(System.IAsyncResult result) {
            return base.Channel.EndRequestSuiteExport(result);
        }
    
        
        

        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus UpdateSuiteExportStatus(string status, string accountId) {
            return base.Channel.UpdateSuiteExportStatus(status, accountId);
        }
        
        public System.IAsyncResult BeginUpdateSuiteExportStatus(string status, string accountId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateSuiteExportStatus(status, accountId, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.ExportStatus EndUpdateSuiteExportStatus(System.IAsyncResult result) {
            return base.Channel.EndUpdateSuiteExportStatus(result);
        }
    
        
        

        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> GetAllFirmMarketingMethod() {
            return base.Channel.GetAllFirmMarketingMethod();
        }
        
        public System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> ManageFirmMarketingMethod(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> marketingMethodList) {
            return base.Channel.ManageFirmMarketingMethod(marketingMethodList);
        }
    
        
        

        public void ValidateManageFirmMarketingMethod(System.Collections.Generic.List<MELRILIX.Pfx.MDS.DataContracts.FirmMarketingMethodInfo> marketingMethodList) {
            base.Channel.ValidateManageFirmMarketingMethod(marketingMethodList);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration SetSetupWizardConfiguredFlag(string wizardState) {
            return base.Channel.SetSetupWizardConfiguredFlag(wizardState);
        }
        
        public System.IAsyncResult BeginSetSetupWizardConfiguredFlag(string wizardState, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSetupWizardConfiguredFlag(wizardState, callback, asyncState);
        }
        
        public MELRILIX.Pfx.MDS.Service.Firm.FirmConfiguration EndSetSetupWizardConfiguredFlag(System.IAsyncResult result) {
            return base.Channel.EndSetSetupWizardConfiguredFlag(result);
        }
        #endregion
    }
}
