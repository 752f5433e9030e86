/*
 * Exposes the reference-data service contract as a client proxy over the shared channel kept by
 * ProxyBase. Most operations return lists built locally by FirmLocalizationHelper without calling
 * the remote service. The rest call the matching operation on Channel, and one passes the remote
 * result through the helper. Every operation catches any exception, assigns null to Channel so a
 * broken channel or factory is discarded, and rethrows the original exception.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Pfx.MDS.Service.Proxy;
using System.ServiceModel;
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.Service.ReferenceData;
using MELRILIX.Pfx.MDS.ResourceWrapper;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Derives from ProxyBase over the same interface it implements, so each member can forward to
    /// Channel with an identical signature.
    /// </summary>
    public class ReferenceDataServiceSIChannel : ProxyBase<ReferenceDataService>, ReferenceDataService
    {
        /// <summary>
        /// The configuration name comes from the appSettings entry under this key. No
        /// remote-address key is passed, so the address comes from that endpoint configuration.
        /// Both retry flags default to true.
        /// </summary>
        public ReferenceDataServiceSIChannel()
            :
                base("ReferenceDataServiceEndpointConfigurationName")
        {
        }

        /// <summary>
        /// Same settings key as the default constructor. The flags only end up stored on ProxyBase.
        /// </summary>
        public ReferenceDataServiceSIChannel(bool retryOnCommunicationException, bool retryOnChannelTimeout)
            :
                base("ReferenceDataServiceEndpointConfigurationName", retryOnCommunicationException, retryOnChannelTimeout)
        {
        }
        /// <summary>
        /// To get all Marital status
        /// </summary>
        /// <returns></returns>
        public MaritalStatusList GetAllMaritalStatuses()
        {
            // This body never touches Channel, yet the catch below still resets it. This try/catch
            // shape repeats in every operation of the class.
            try
            {
                return FirmLocalizationHelper.LocalizeMaritalStatus();
            }
            catch
            {
                // Assigning null runs the ProxyBase setter under its lock. A channel not in the
                // Opened state is aborted, a factory not in the Opened state is aborted, and the
                // shared channel reference is cleared either way, so the next read of Channel
                // builds a new one.
                Channel = null;
                // A bare throw rethrows the caught exception with its original stack trace, so
                // callers see the helper's or the service's own error rather than a wrapper.
                throw;
            }
        }
        /// <summary>
        /// To get all custom fields
        /// </summary>
        /// <returns></returns>
        public CustomFieldDataTypeList GetAllCustomFieldDataTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeCustomFieldDataType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// To get all hire types
        /// </summary>
        /// <returns>Hired Type</returns>
        public HireTypeList GetAllHireTypes()
        {
            try
            {
                // Helper-backed like the lists above. An exception from the localization helper
                // lands in the same catch as a remote failure, so a local error also clears the
                // shared channel for every proxy of this type.
                return FirmLocalizationHelper.LocalizeHireType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To give All Honorifics
        /// </summary>
        /// <returns></returns>
        public HonorificList GetAllHonorifics()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeHonorific();
            }
            catch
            {
                Channel = null;
                // If the shared channel is Opened at this point, the setter does not abort it but
                // still drops the reference. The next read of Channel then creates another channel
                // from the kept factory.
                throw;
            }
        }
        /// <summary>
        /// To get all suffix
        /// </summary>
        /// <returns></returns>
        public SuffixList GetAllSuffix()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeSuffix();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method to get all languages
        /// </summary>
        /// <returns>language list</returns>
        public LanguageList GetAllLanguages()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLanguage();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        ///  get All StateClass
        /// </summary>
        /// <returns>StateClass</returns>
        public StateClassList GetAllStateClasses()
        {
            try
            {
                // One of the operations that actually goes over the wire. Reading Channel here
                // builds the factory and channel on first use. Example: if the call fails and
                // leaves the channel Faulted, the catch aborts it. If the factory is still Opened
                // it is kept, so the next call gets a fresh channel from the same factory.
                return Channel.GetAllStateClasses();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all countries
        /// </summary>
        /// <returns>Country list</returns>
        public CountryList GetAllCountries()
        {
            try
            {
                // Countries and state provinces are both built locally by the helper, while state
                // classes above come from the service.
                return FirmLocalizationHelper.LocalizeCountry();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all state province
        /// </summary>
        /// <returns></returns>
        public StateProvinceList GetAllStateProvinces()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeStateProvince();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all salary types
        /// </summary>
        /// <returns></returns>
        public SalaryTypeList GetAllSalaryTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeSalaryType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all positions
        /// </summary>
        /// <returns></returns>
        public PositionList GetAllPositions()
        {
            try
            {
                // Forwarded unchanged: unlike most lists here, the service result is not passed
                // through the localization helper.
                return Channel.GetAllPositions();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method to get all key terminologies
        /// </summary>
        /// <returns></returns>
        public KeyTerminologyList GetAllKeyTerminologies()
        {
            try
            {
                // Remote pass-through with no localization step, like positions.
                return Channel.GetAllKeyTerminologies();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// LuUserType
        /// </summary>
        /// <returns></returns>
        public UserTypeList GetAllUserTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeUserType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// To get staff customfield UICategory
        /// </summary>
        /// <returns>Returns customfield UICategory</returns>
        public StaffCustomFieldUICategoryList GetAllStaffCustomFieldUICategories()
        {
            try
            {
                // Remote pass-through. The staff custom field categories come from the service,
                // not the helper.
                return Channel.GetAllStaffCustomFieldUICategories();

            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all teamMembership
        /// </summary>
        /// <returns>Returns team membershipoperand type list</returns>
        public TeamMembershipOperandTypeList GetAllTeamMembershipOperandTypes()
        {
            try
            {
                // The team membership operand list is built locally. The client group variant
                // further down returns the same list type from a different helper method.
                return FirmLocalizationHelper.LocalizeTeamMembershipOperandType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all comparison operators
        /// </summary>
        /// <returns>Returns comparison operator types</returns>
        public ComparisonOperatorTypeList GetAllComparisonOperatorTypes()
        {
            try
            {
                // Comparison and logical operator lists are both helper-built, so neither ever
                // opens the channel on a successful call.
                return FirmLocalizationHelper.LocalizeComparisonOperatorType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all logical operators 
        /// </summary>
        /// <returns></returns>
        public LogicalOperatorTypeList GetAllLogicalOperatorTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLogicalOperatorType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all client types
        /// </summary>
        /// <returns>Returns Client types</returns>
        public ClientTypeList GetAllClientTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeClientType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// Method to get all client classes
        /// </summary>
        /// <returns>Returns Client classes</returns>
        public ClientClassList GetAllClientClasses()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeClientClass();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all BusinessCodes
        /// </summary>
        /// <returns></returns>
        public BusinessCodeList GetAllBusinessCodes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeBusinessCode();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all CorporationTypes
        /// </summary>
        /// <returns></returns>
        public CorporationTypeList GetAllCorporationTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeCorporationType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all client status
        /// </summary>
        /// <returns>Returns client status</returns>
        public ClientStatusList GetAllClientStatus()
        {
            try
            {
                // Client and staff statuses come from separate helper methods and return different
                // list types.
                return FirmLocalizationHelper.LocalizeClientStatus();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all staff status
        /// </summary>
        /// <returns>Returns staff status</returns>
        public StaffStatusList GetAllStaffStatus()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeStaffStatus();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// To get all PartnershipTypes
        /// </summary>
        /// <returns></returns>
        public PartnershipTypeList GetAllPartnershipTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizePartnershipType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        ///  To get all FiduciaryTypes
        /// </summary>
        /// <returns>Fiduciary Types</returns>
        public FiduciaryTypeList GetAllFiduciaryTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeFiduciaryType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all Exemptorganization Types
        /// </summary>
        /// <returns>organization Types</returns>
        public ExemptOrganizationTypeList GetAllOrganizationTypes()
        {
            try
            {
                // The only mixed case. The remote call runs first while the argument is evaluated,
                // then its result is localized. A failure in either step ends in the same catch
                // and resets the channel.
                return FirmLocalizationHelper.LocalizeOrganizationType(Channel.GetAllOrganizationTypes());
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all EmployeePlanSubEntityType
        /// </summary>
        /// <returns></returns>
        public EmployeePlanSubEntityTypeList GetAllEmployeePlanSubEntityTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeEmployeePlanSubEntityType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To Get All Client Associate Roles
        /// </summary>
        /// <returns></returns>
        public ClientAssociateRoleList GetAllClientAssociateRoles()
        {
            try
            {
                // Remote pass-through. Client associate roles are returned exactly as the service
                // sends them.
                return Channel.GetAllClientAssociateRoles();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all Client CustomField UI category list
        /// </summary>
        /// <returns>Returns Client Customfield UI CategoryList</returns>
        public ClientCustomFieldUICategoryList GetAllClientCustomFieldUICategory()
        {
            try
            {
                // Remote pass-through, the client counterpart of the staff custom field category
                // call.
                return Channel.GetAllClientCustomFieldUICategory();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all ReportNameFormat
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllReportNameFormat()
        {
            try
            {
                // Every LuEntityList operation built locally uses this one helper method and
                // differs only in the LookupData key passed in. The helper gets nothing from the
                // channel.
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_ReportNameFormat);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all SortNameFormat
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllSortNameFormat()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_SortNameFormat);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all taxtypes
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllTaxTypes()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_TaxType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all Custom Dates
        /// </summary>
        /// <returns>CustomDate list</returns>
        public LuEntityList GetAllCustomDates()
        {
            try
            {
                // Same helper as the name and tax formats. Only the lookup key selects the custom
                // date list.
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.CustomDate);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all Custom Names
        /// </summary>
        /// <returns>CustomName list</returns>
        public LuEntityList GetAllCustomNames()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.luCustomName);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// To get all ValueType for IdentificationNumber
        /// </summary>
        public LuEntityList GetAllLuIdentificationNumberTypes()
        {
            try
            {
                // The identification number types also come from the shared lookup helper, under
                // their own key.
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.luIdentificationNumberType);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public FirmReasonList GetAllReasonTypes()
        {
            try
            {
                // Remote pass-through. Reason types are the one firm-specific list here that is
                // read straight from the service.
                return Channel.GetAllReasonTypes();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all Phone Format 
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllPhoneMaskFormat()
        {
            try
            {
                // The phone and phone-extension formats use the same helper with separate
                // LookupData keys.
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_PhoneMaskFormat);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all PhoneExt format
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllPhoneExtMaskFormat()
        {
            try
            {
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_PhoneExtFormat);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        /// <summary>
        /// To get all ClientGroupMembershipOperandTypes
        /// </summary>
        /// <returns>Team membershipoperand types list</returns>
        public TeamMembershipOperandTypeList GetAllFromClientGroupMembershipOperandTypes()
        {
            try
            {
                // Returns the same TeamMembershipOperandTypeList type as
                // GetAllTeamMembershipOperandTypes, but the list comes from a different helper
                // method.
                return FirmLocalizationHelper.LocalizeClientGroupOperandType();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        /// <summary>
        /// To Get all Selection criteria for Outlook integration
        /// </summary>
        /// <returns></returns>
        public LuEntityList GetAllLuOutlookSelectionCriteria()
        {
            try
            {
                // Remote pass-through. The Outlook selection criteria come from the service, while
                // the Outlook mapping fields further down are built locally.
                return Channel.GetAllLuOutlookSelectionCriteria();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }


        public LuEntityList GetAllLuNGDBMappingFields()
        {
            try
            {
                // Remote pass-through returning a LuEntityList unchanged, with no lookup key
                // involved.
                return Channel.GetAllLuNGDBMappingFields();
            }
            catch
            {
                Channel = null;
                throw;
            }
        }

        public LuEntityList GetAllLuOutlookMappingFields()
        {
            try
            {
                // Local lookup under the Outlook mapping key. This is the helper-built counterpart
                // of the remote Outlook selection criteria.
                return FirmLocalizationHelper.LocalizeLookupList(LookupData.LuEntity_OutlookMapping);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
        public List<LuData> GetLuData()
        {
            try
            {
                // Returns a plain List<LuData> rather than a list contract, built by a different
                // helper method from the luWithdrawalReason key. Its catch still resets the
                // channel, as in every other operation.
                return FirmLocalizationHelper.LocalizeLuDataList(LookupData.luWithdrawalReason);
            }
            catch
            {
                Channel = null;
                throw;
            }
        }
    }
}
