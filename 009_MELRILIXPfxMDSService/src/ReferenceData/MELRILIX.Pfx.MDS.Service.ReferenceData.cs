/*
 * Supplies the reference-data lookups for ReferenceDataServiceClient. Each method takes one of
 * three routes: it calls the remote operation on Channel and returns that result unchanged, it
 * asks FirmLocalizationHelper for a list and never touches Channel, or it does both, with the
 * Channel result as the helper's input. The LuEntityList lookups go through
 * FirmLocalizationHelper.LocalizeLookupList, and the LookupData member passed in decides which
 * list comes back. No method keeps state or catches exceptions, so helper or channel errors reach
 * the caller.
 */
namespace MELRILIX.Pfx.MDS.Service.ReferenceData
{
    using MELRILIX.Pfx.MDS.DataContracts;
    using MELRILIX.Pfx.MDS.Service.Proxy;
    using MELRILIX.Pfx.MDS.ResourceWrapper;

    public partial class ReferenceDataServiceClient
    {
        /// <summary>
        /// The list comes from FirmLocalizationHelper with LookupData.CustomName, not from Channel;
        /// the next two methods differ only in the LookupData member they pass.
        /// </summary>
        public LuEntityList GetAllCustomNames()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.CustomName);
        }

        public LuEntityList GetAllCustomDates()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.CustomDate);
        }

        public LuEntityList GetAllLuIdentificationNumberTypes()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.IdentificationNumberType);
        }

        /// <summary>
        /// Returns the service's LuEntityList directly, with no FirmLocalizationHelper step, so
        /// callers get the entries exactly as the remote operation sent them.
        /// </summary>
        public LuEntityList GetAllLuOutlookSelectionCriteria()
        {
            return Channel.GetAllLuOutlookSelectionCriteria();
        }

        public LuEntityList GetAllLuNGDBMappingFields()
        {
            return Channel.GetAllLuNGDBMappingFields();
        }

        /// <summary>
        /// Unlike the two methods above, which call Channel, this mapping-field list is built by
        /// FirmLocalizationHelper from LookupData.OutlookMappingField.
        /// </summary>
        public LuEntityList GetAllLuOutlookMappingFields()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.OutlookMappingField);
        }

        /// <summary>
        /// Like the parameterless helper calls that follow, this one is given no service result, so
        /// the whole list comes from FirmLocalizationHelper.
        /// </summary>
        public MaritalStatusList GetAllMaritalStatuses()
        {
            return FirmLocalizationHelper.LocalizeMaritalStatus();
        }

        public CustomFieldDataTypeList GetAllCustomFieldDataTypes()
        {
            return FirmLocalizationHelper.LocalizeCustomFieldDataType();
        }

        public HireTypeList GetAllHireTypes()
        {
            return FirmLocalizationHelper.LocalizeHireType();
        }

        public HonorificList GetAllHonorifics()
        {
            return FirmLocalizationHelper.LocalizeHonorific();
        }

        public SuffixList GetAllSuffix()
        {
            return FirmLocalizationHelper.LocalizeSuffix();
        }

        public LanguageList GetAllLanguages()
        {
            return FirmLocalizationHelper.LocalizeLanguage();
        }

        /// <summary>
        /// State classes come straight from Channel, while countries and state/provinces below come
        /// from FirmLocalizationHelper, so these related lists are obtained in different ways.
        /// </summary>
        public StateClassList GetAllStateClasses()
        {
            return Channel.GetAllStateClasses();
        }

        public CountryList GetAllCountries()
        {
            return FirmLocalizationHelper.LocalizeCountry();
        }

        public StateProvinceList GetAllStateProvinces()
        {
            return FirmLocalizationHelper.LocalizeStateProvince();
        }

        public SalaryTypeList GetAllSalaryTypes()
        {
            return FirmLocalizationHelper.LocalizeSalaryType();
        }

        /// <summary>
        /// Positions, key terminologies and staff custom-field UI categories are all returned from
        /// Channel without passing through FirmLocalizationHelper.
        /// </summary>
        public PositionList GetAllPositions()
        {
            return Channel.GetAllPositions();
        }

        public KeyTerminologyList GetAllKeyTerminologies()
        {
            return Channel.GetAllKeyTerminologies();
        }
        public UserTypeList GetAllUserTypes()
        {
            return FirmLocalizationHelper.LocalizeUserType();
        }
        public StaffCustomFieldUICategoryList GetAllStaffCustomFieldUICategories()
        {
            return Channel.GetAllStaffCustomFieldUICategories();
        }

        public TeamMembershipOperandTypeList GetAllTeamMembershipOperandTypes()
        {
            return FirmLocalizationHelper.LocalizeTeamMembershipOperandType();
        }

        public ComparisonOperatorTypeList GetAllComparisonOperatorTypes()
        {
            return FirmLocalizationHelper.LocalizeComparisonOperatorType();
        }

        public LogicalOperatorTypeList GetAllLogicalOperatorTypes()
        {
            return FirmLocalizationHelper.LocalizeLogicalOperatorType();
        }

        public ClientTypeList GetAllClientTypes()
        {
            return FirmLocalizationHelper.LocalizeClientType();
        }

        public ClientClassList GetAllClientClasses()
        {
            return FirmLocalizationHelper.LocalizeClientClass();
        }

        public BusinessCodeList GetAllBusinessCodes()
        {
            return FirmLocalizationHelper.LocalizeBusinessCode();
        }

        public CorporationTypeList GetAllCorporationTypes()
        {
            return FirmLocalizationHelper.LocalizeCorporationType();
        }

        public ClientStatusList GetAllClientStatus()
        {
            return FirmLocalizationHelper.LocalizeClientStatus();
        }       

        public StaffStatusList GetAllStaffStatus()
        {
            return FirmLocalizationHelper.LocalizeStaffStatus();
        }

        public PartnershipTypeList GetAllPartnershipTypes()
        {
            return FirmLocalizationHelper.LocalizePartnershipType();
        }

        public FiduciaryTypeList GetAllFiduciaryTypes()
        {
            return FirmLocalizationHelper.LocalizeFiduciaryType();
        }

        /// <summary>
        /// The only method here that chains both routes: Channel.GetAllOrganizationTypes runs first
        /// and its list is the helper's input, so if the remote call throws, the helper is never
        /// reached.
        /// </summary>
        public ExemptOrganizationTypeList GetAllOrganizationTypes()
        {
            return FirmLocalizationHelper.LocalizeOrganizationType(Channel.GetAllOrganizationTypes());
        }

        public EmployeePlanSubEntityTypeList GetAllEmployeePlanSubEntityTypes()
        {
            return FirmLocalizationHelper.LocalizeEmployeePlanSubEntityType();
        }
        /// <summary>
        /// Client associate roles, client custom-field UI categories and reason types are Channel
        /// pass-throughs, returned in the generated list types.
        /// </summary>
        public ClientAssociateRoleList GetAllClientAssociateRoles()
        {
            return Channel.GetAllClientAssociateRoles();
        }

        public ClientCustomFieldUICategoryList GetAllClientCustomFieldUICategory()
        {
            return Channel.GetAllClientCustomFieldUICategory();
        }

        /// <summary>
        /// Report-name, sort-name, phone-mask, phone-extension-mask and tax-type formats all come
        /// from LocalizeLookupList, each selected by its own LookupData member.
        /// </summary>
        public LuEntityList GetAllReportNameFormat()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.ReportNameFormat);
        }

        public LuEntityList GetAllSortNameFormat()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.SortNameFormat);
        }

        public FirmReasonList GetAllReasonTypes()
        {
            return Channel.GetAllReasonTypes();
        }

        public LuEntityList GetAllPhoneMaskFormat()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.PhoneMaskFormat);
        }

        public LuEntityList GetAllPhoneExtMaskFormat()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.PhoneExtMaskFormat);
        }

        /// <summary>
        /// The declared return type is TeamMembershipOperandTypeList, as in
        /// GetAllTeamMembershipOperandTypes, but the list is built by
        /// LocalizeClientGroupOperandType instead of LocalizeTeamMembershipOperandType.
        /// </summary>
        public TeamMembershipOperandTypeList GetAllFromClientGroupMembershipOperandTypes()
        {
            return FirmLocalizationHelper.LocalizeClientGroupOperandType();
        }
        public LuEntityList GetAllTaxTypes()
        {
            return FirmLocalizationHelper.LocalizeLookupList(LookupData.TaxType);
        }

        /// <summary>
        /// Unlike the LuEntityList lookups, this returns a generic List&lt;LuData&gt;, built by
        /// LocalizeLuDataList from LookupData.LuData.
        /// </summary>
        public System.Collections.Generic.List<LuData> GetLuData()
        {
            return FirmLocalizationHelper.LocalizeLuDataList(LookupData.LuData);
        }
    }
}
