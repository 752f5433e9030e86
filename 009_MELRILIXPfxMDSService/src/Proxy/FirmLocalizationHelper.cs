/*
 * Fills display-text fields on firm-service data objects and builds localized reference lists,
 * reading all text through ResourceWrapper lookups. One group of methods takes an existing object,
 * guards against nulls, walks its lists and sets Name-style fields from GetDescription(lookup
 * type, code), then returns the same instance it was given. The other group calls
 * GetAllLookupDataValues for one lookup type and maps each key/value pair into a new contract
 * item, usually with the key as the code and the value as both Name and Description. The Suffix,
 * Country, Industry and OrgIRSClassification lookups are requested with a true flag, and their
 * values are parsed as small XML fragments rather than used as plain text. LocalizeInitialSetup
 * composes several of the in-place methods, and the class holds no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using MELRILIX.Pfx.MDS.Service.Firm;
using MELRILIX.Pfx.MDS.Service.ReferenceData;
using ClientType = MELRILIX.Pfx.MDS.Service.Client.ClientType;
using LuEntityList = MELRILIX.Pfx.MDS.Service.ReferenceData.LuEntityList;
using LuEntity = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntity;
using LanguageList = MELRILIX.Pfx.MDS.Service.ReferenceData.LanguageList;
using Language = MELRILIX.Pfx.MDS.Service.ReferenceData.Language;

namespace MELRILIX.Pfx.MDS.Service.Proxy
{
    /// <summary>
    /// Helper class to localize firm service calls
    /// </summary>
    public static class FirmLocalizationHelper
    {
        /// <summary>
        /// Locaizes the Reason Name
        /// </summary>
        /// <param name="firmReasonList">FirmReasonList having Reason Type Code</param>
        /// <returns></returns>
        public static FirmReasonList LocalizeReasons(FirmReasonList firmReasonList)
        {
            // A null list is passed straight back as null, so callers can pipe any service result
            // through without checking it first.
            if (firmReasonList != null)
            {
                // ForEach changes the items in place rather than building a new list, so any
                // reference the caller already holds to these reasons sees the new names.
                firmReasonList.ForEach(reason =>
                {
                    // Null entries, and entries whose ReasonTypeCd is null or empty, are skipped,
                    // so their existing Name stays as it was.
                    if (reason != null && !String.IsNullOrEmpty(reason.ReasonTypeCd))
                    {
                        // Looks the reason type code up in the ReasonTypeCode lookup and
                        // overwrites whatever Name the item arrived with.
                        reason.Name =
                            ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.ReasonTypeCode,
                                reason.ReasonTypeCd);
                    }
                });
            }
            // Returns the same list instance it received, so the return value only makes chaining
            // easier.
            return firmReasonList;
        }

        /// <summary>
        /// Localizes Firm Language
        /// </summary>
        /// <param name="languageList">list of firm language</param>
        /// <returns></returns>
        public static FirmLanguageList LocalizeFirmLanguage(FirmLanguageList languageList)
        {
            // Null input comes back as null, and nothing is allocated.
            if (languageList != null)
            {
                // Each FirmLanguage is updated in place, and entries with a missing code are left
                // untouched.
                languageList.ForEach(language =>
                {
                    if (language != null && !String.IsNullOrEmpty(language.Code))
                    {
                        // The chained assignment gives Name and Description the identical text
                        // from the PrimaryLangId lookup, so a code X ends up with Name ==
                        // Description == GetDescription(PrimaryLangId, X).
                        language.Name = language.Description =
                            ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PrimaryLangId,
                                language.Code);
                    }
                });
            }
            // The same instance is returned, now carrying the localized names.
            return languageList;
        }
        
        /// <summary>
        /// Localizes Language
        /// </summary>
        /// <param name="languageList">list of language</param>
        /// <returns></returns>
        public static Service.ReferenceData.LanguageList LocalizeLanguage(Service.ReferenceData.LanguageList languageList)
        {
            // Same logic as LocalizeFirmLanguage, but over the ReferenceData language type. The
            // parameterless LocalizeLanguage overload below builds a new list from the lookup
            // instead of updating an existing one.
            if (languageList != null)
            {
                languageList.ForEach(language =>
                {
                    if (language != null && !String.IsNullOrEmpty(language.Code))
                    {
                        // As in the firm language case, Name and Description both receive the
                        // PrimaryLangId description for the code.
                        language.Name = language.Description =
                            ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.PrimaryLangId,
                                language.Code);
                    }
                });
            }
            // The caller's list is returned as is, after being changed in place.
            return languageList;
        }

        /// <summary>
        ///  Localizes params of firm default setup
        /// </summary>
        /// <param name="defaultSetup">firm default setup object</param>
        /// <returns></returns>
        public static FirmDefaultSetup LozalizeFirmDefaults(FirmDefaultSetup defaultSetup)
        {
            // A null setup is returned untouched. Each of the four code/name pairs below is
            // handled on its own, so a blank code leaves only its matching name unchanged.
            if (defaultSetup != null)
            {
                // Uses IsNullOrWhiteSpace, so a code made only of spaces is skipped here, whereas
                // the list-walking methods in this class use IsNullOrEmpty and would look such a
                // code up. PhoneExtMask is the same lookup that LocalizaFirmSetupReferenceDetails
                // offers as PhoneExtMaskFormatList.
                if (!string.IsNullOrWhiteSpace(defaultSetup.PhoneExtMaskFormatCd))
                    defaultSetup.PhoneExtMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(
                        ResourceWrapper.LookupData.PhoneExtMask, defaultSetup.PhoneExtMaskFormatCd);
                // The phone mask name comes from the PhoneMask lookup, the same source as
                // PhoneMaskFormatList in the setup reference details.
                if (!string.IsNullOrWhiteSpace(defaultSetup.PhoneMaskFormatCd))
                    defaultSetup.PhoneMaskFormatName = ResourceWrapper.ResourceWrapper.GetDescription(
                        ResourceWrapper.LookupData.PhoneMask, defaultSetup.PhoneMaskFormatCd);
                // The report name format is resolved through the ReportedBy_NameFormat lookup,
                // matching ReportNameFormatList.
                if (!string.IsNullOrWhiteSpace(defaultSetup.ReportNameFormatCd))
                    defaultSetup.ReportNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(
                        ResourceWrapper.LookupData.ReportedBy_NameFormat, defaultSetup.ReportNameFormatCd);
                // The sort name format uses the NameFormat lookup, the same one enumerated for
                // SortNameFormatList, so stored codes and offered choices share one source.
                if (!string.IsNullOrWhiteSpace(defaultSetup.SortNameFormatCd))
                    defaultSetup.SortNameFormatName = ResourceWrapper.ResourceWrapper.GetDescription(
                        ResourceWrapper.LookupData.NameFormat, defaultSetup.SortNameFormatCd);
            }
            // The same FirmDefaultSetup instance is returned, so the reassignment in
            // LocalizeInitialSetup keeps the same reference.
            return defaultSetup;
        }

        /// <summary>
        ///  Localizes params of welcome details
        /// </summary>
        /// <param name="details">welcome details object</param>
        /// <returns></returns>
        public static WelcomeDetails LocalizeWelcomeDetails(WelcomeDetails details)
        {
            // A null details object is returned without change.
            if (details != null)
            {
                // The honorific is resolved only when its code has non-blank text. It uses the
                // same Honorific lookup that LocalizeHonorific enumerates.
                if (!string.IsNullOrWhiteSpace(details.HonorificCd))
                {
                    details.HonorificName = ResourceWrapper.ResourceWrapper.GetDescription(
                        ResourceWrapper.LookupData.Honorific, details.HonorificCd);
                }

                // The suffix name comes from GetDescription on the Suffix lookup, without the true
                // flag and XML parsing that LocalizeSuffix applies to the same lookup type.
                if (!string.IsNullOrWhiteSpace(details.SuffixCd))
                {
                    details.SuffixName = ResourceWrapper.ResourceWrapper.GetDescription(ResourceWrapper.LookupData.Suffix,
                        details.SuffixCd);
                }
            }
            // The instance that was passed in is returned.
            return details;
        }

        /// <summary>
        /// Localizes params of  Initial Setup
        /// </summary>
        /// <param name="initialSetup">initial setup object</param>
        /// <returns></returns>
        public static InitialSetup LocalizeInitialSetup(InitialSetup initialSetup)
        {
            // Each part of the initial setup below is localized independently and only when it is
            // present, so a partly filled setup is still processed.
            if (initialSetup != null)
            {
                if (initialSetup.WelcomeDetails != null)
                {
                    // LocalizeWelcomeDetails returns the object it was given, so this assignment
                    // keeps the same reference.
                    initialSetup.WelcomeDetails = LocalizeWelcomeDetails(initialSetup.WelcomeDetails);
                }

                if (initialSetup.FirmDetail != null)
                {
                    // LocalizeFirmDetail touches only the addresses of the firm detail's own
                    // Office. The separate FirmOffices collection is handled next.
                    initialSetup.FirmDetail = LocalizeFirmDetail(initialSetup.FirmDetail);
                }

                if (initialSetup.FirmOffices != null)
                {
                    // Every office's address list goes through LocalizeAddress, which sets
                    // CountryName and StateOrRegion from the Country and StateProvince lookups.
                    initialSetup.FirmOffices.ForEach(office =>
                    {
                        // All three links in the chain must be non-null; if any one is missing,
                        // that office is skipped and the loop moves to the next one.
                        if (office != null && office.OfficeAddress != null && office.OfficeAddress.Addresses != null)
                        {
                            office.OfficeAddress.Addresses = LocalizeAddress(office.OfficeAddress.Addresses);
                        }
                    });
                }

                if (initialSetup.FirmDefaultSetup != null)
                {
                    // Resolves the four format names on the defaults through LozalizeFirmDefaults.
                    initialSetup.FirmDefaultSetup = LozalizeFirmDefaults(initialSetup.FirmDefaultSetup);
                }
            }
            // The returned object is the same InitialSetup, changed in place.
            return initialSetup;
        }
        
        /// <summary>
        /// Localizes LuEntityList and returns the reference details of Firm setup screens
        /// </summary>
        /// <returns></returns>
        public static FirmSetupReferenceDetails LocalizaFirmSetupReferenceDetails()
        {
            // All four lookups are fetched before any list is built. They match the four lookups
            // LozalizeFirmDefaults resolves, so the names shown for stored codes and the choices
            // offered come from the same data.
            var phoneMaskFormatList =
                ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.PhoneMask);
            var phoneExtMaskFormatList =
                ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.PhoneExtMask);
            var reportNameFormatList =
                ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ReportedBy_NameFormat);
            var sortNameFormatList =
                ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.NameFormat);

            // The lists are filled with Service.Firm.LuEntity items, spelled out in full because
            // the LuEntity and LuEntityList aliases at the top of the file point at other
            // namespaces.
            var reference = new FirmSetupReferenceDetails();

            // All four lists are created before filling, so a lookup with no entries yields an
            // empty list rather than a null property.
            reference.PhoneMaskFormatList = new Service.Firm.LuEntityList();
            reference.PhoneExtMaskFormatList = new Service.Firm.LuEntityList();
            reference.ReportNameFormatList = new Service.Firm.LuEntityList();
            reference.SortNameFormatList = new Service.Firm.LuEntityList();

            // Each lookup pair becomes one entity, with Key as Code and Value as both Name and
            // Description. Item order follows the order in which the lookup enumerates.
            foreach (var phoneMaskFormat in phoneMaskFormatList)
                reference.PhoneMaskFormatList.Add(new Service.Firm.LuEntity()
                    { Code = phoneMaskFormat.Key, Name = phoneMaskFormat.Value, Description = phoneMaskFormat.Value });

            // The phone extension masks are mapped the same way: Key becomes Code, and Value
            // becomes Name and Description.
            foreach (var phoneExtMaskFormat in phoneExtMaskFormatList)
                reference.PhoneExtMaskFormatList.Add(new Service.Firm.LuEntity()
                    { Code = phoneExtMaskFormat.Key, Name = phoneExtMaskFormat.Value, Description = phoneExtMaskFormat.Value});

            // The report name formats follow the same key-to-Code, value-to-text mapping.
            foreach (var reportNameFormat in reportNameFormatList)
                reference.ReportNameFormatList.Add(new Service.Firm.LuEntity()
                    { Code = reportNameFormat.Key, Name = reportNameFormat.Value, Description = reportNameFormat.Value });

            // The sort name formats are built from the NameFormat lookup in the same way.
            foreach (var sortNameFormat in sortNameFormatList)
                reference.SortNameFormatList.Add(new Service.Firm.LuEntity()
                    { Code = sortNameFormat.Key, Name = sortNameFormat.Value, Description = sortNameFormat.Value });

            return reference;            
        }

        /// <summary>
        /// Localizes LuDataList
        /// </summary>
        /// <param name="lookupDataType">lookup type</param>
        /// <returns>list of LuData</returns>
        public static List<LuData> LocalizeLuDataList(Enum lookupDataType)
        {
            // Takes any Enum as the lookup type, so the caller decides which lookup becomes LuData
            // items.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(lookupDataType);
            var lookupData = new List<LuData>();
            foreach (var luTypeData in lookup)
            {
                // The key is converted to a 16-bit ID. A key of "7" gives ID 7, a non-numeric key
                // throws FormatException, and a value outside -32768..32767 throws
                // OverflowException, so this suits only lookups whose codes are small integers.
                lookupData.Add(new LuData { ID = Convert.ToInt16(luTypeData.Key), Name = luTypeData.Value });
            }

            // The list is ordered as the lookup enumerates and is empty when the lookup has no
            // entries.
            return lookupData;
        }

        /// <summary>
        /// Localizes LuEntityList
        /// </summary>
        /// <param name="lookupDataType">lookup type</param>
        /// <returns>list of LuData</returns>
        public static LuEntityList LocalizeLookupList(Enum lookupDataType)
        {
            // Works like LocalizeLuDataList but keeps the code as a string. Through the aliases at
            // the top of the file, the list type comes from ReferenceData and the item type from
            // ActivityLog.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(lookupDataType);
            var lookupData = new LuEntityList();
            foreach (var luTypeData in lookup)
            {
                // Value fills both Name and Description, so the two fields are always equal in
                // this list.
                lookupData.Add(new LuEntity{ Code = luTypeData.Key, Name = luTypeData.Value, Description = luTypeData.Value });
            }

            return lookupData;
        }

        /// <summary>
        /// Localizes MaritalStatusList
        /// </summary>
        /// <returns></returns>
        public static MaritalStatusList LocalizeMaritalStatus()
        {
            // Pattern shared by the parameterless list builders that follow: fetch one fixed
            // lookup, create the matching list type, and add one item per pair with the key as the
            // code and the value as the display text.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.MaritalStatus);
            var lookupData = new MaritalStatusList();
            foreach (var luTypeData in lookup)
            {
                // Each marital status gets Code from the key and identical Name and Description
                // from the value.
                lookupData.Add(new MaritalStatus { Code = luTypeData.Key, Name = luTypeData.Value, Description = luTypeData.Value });
            }

            return lookupData;
        }

        /// <summary>
        /// Localizes CustomFieldDataTypeList
        /// </summary>
        /// <returns></returns>
        public static CustomFieldDataTypeList LocalizeCustomFieldDataType()
        {
            // The custom field data types are built from the CustomFieldDataType lookup.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.CustomFieldDataType);
            var lookupData = new CustomFieldDataTypeList();
            foreach (var luTypeData in lookup)
            {
                // Here the key goes into CustomFieldDataTypeCd rather than a Code property.
                lookupData.Add(new CustomFieldDataType { CustomFieldDataTypeCd = luTypeData.Key, Name = luTypeData.Value, Description = luTypeData.Value });
            }

            return lookupData;
        }

        /// <summary>
        /// Localizes HireTypeList
        /// </summary>
        /// <returns></returns>
        public static HireTypeList LocalizeHireType()
        {
            // Unlike the other builders, this sorts pairs by display text before mapping. OrderBy
            // with string keys uses the default comparer, which follows the current culture, so
            // values "B" then "A" come out as "A", "B" whatever their codes.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.HireTypeId).OrderBy(c=>c.Value);
            var lookupData = new HireTypeList();
            foreach (var luTypeData in lookup)
            {
                // Because of the sort above, the list order is alphabetical by localized name, not
                // lookup order.
                lookupData.Add(new HireType { Code = luTypeData.Key, Name = luTypeData.Value, Description = luTypeData.Value });
            }

            return lookupData;
        }

        /// <summary>
        /// Localizes HonorificList
        /// </summary>
        /// <returns></returns>
        public static HonorificList LocalizeHonorific()
        {
            // The honorific list is built from the same Honorific lookup that
            // LocalizeWelcomeDetails uses to name a stored HonorificCd.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Honorific);
            var lookupData = new HonorificList();
            foreach (var luTypeData in lookup)
            {
                lookupData.Add(new Honorific { Code = luTypeData.Key, Name = luTypeData.Value, Description = luTypeData.Value });
            }

            return lookupData;
        }

        /// <summary>
        /// Localizes SuffixList
        /// </summary>
        /// <returns></returns>
        public static SuffixList LocalizeSuffix()
        {
            // The true argument goes with values that are parsed below as XML fragments carrying
            // Description and DisplaySeqNo elements, unlike the plain text used by most builders.
            var lookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Suffix, true);
            var lookupData = new SuffixList();
            foreach (var luTypeData in lookup)
            {
                // Wrapping the fragment in a Root element gives it one root so sibling elements
                // can parse. Escaping every ampersand lets a raw & in the text survive parsing,
                // and it reads back as a literal &.
                string dateranges = "<Root>" + luTypeData.Value.Replace("&", "&amp;") + "</Root>";
                // If the wrapped text is still not well-formed XML, XElement.Parse throws and the
                // whole list fails.
                var xDoc = XElement.Parse(dateranges);
                
                // If either child element is missing, XPathSelectElement returns null and reading
                // .Value throws. DisplaySeqNo must parse as a byte (0–255), or byte.Parse throws.
                var suffixData = new Suffix
                {
                    Code = luTypeData.Key,
                    Description = xDoc.XPathSelectElement("./Description").Value,
                    DisplaySeqNo = byte.Parse(xDoc.XPathSelectElement("./DisplaySeqNo").Value)
                };
                // Name mirrors Description, so both show the same suffix text.
                suffixData.Name = suffixData.Description;

                // An item is inserted at position DisplaySeqNo - 1 only when the list already
                // holds more than DisplaySeqNo items; otherwise it is appended. For example, with
                // 3 items, seq 2 goes to index 1, while seq 3 or 5 is appended at index 3, so the
                // final order depends on the order the lookup enumerates.
                if (lookupData.Count > suffixData.DisplaySeqNo)
                    lookupData.Insert(suffixData.DisplaySeqNo - 1, suffixData);
                else
                    lookupData.Add(suffixData);
            }
            // Returns the suffixes positioned by the insertion rule above.
            return lookupData;
        }

        /// <summary>
        /// Localizes LanguageList
        /// </summary>
        /// <returns></returns>
        public static LanguageList LocalizeLanguage()
        {
            // Builds a fresh ReferenceData LanguageList from PrimaryLangId. This differs from the
            // overload above, which renames items in an existing list, and from
            // LocalizeFirmCatalogLanguage, which builds FirmCatalog types.
            var languageLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.PrimaryLangId);
            var languages = new LanguageList();
            foreach (var language in languageLookup)
            {
                // Each language's Name and Description both hold the lookup value.
                languages.Add(new Language { Code = language.Key, Name = language.Value, Description = language.Value });
            }
            return languages;
        }

        /// <summary>
        /// Localizes StateProvinceList
        /// </summary>
        /// <returns></returns>
        public static StateProvinceList LocalizeStateProvince()
        {
            // The state/province list comes from the same StateProvince lookup that the address
            // localizers use for StateOrRegion.
            var stateProvinceLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.StateProvince);
            var stateProvince = new StateProvinceList();
            foreach (var state in stateProvinceLookup)
            {
                // The key becomes StateProvinceCode, and the single lookup value fills both
                // AbbreviatedName and LongName, so the two names are identical here.
                stateProvince.Add(new  StateProvince { StateProvinceCode = state.Key, AbbreviatedName = state.Value, LongName = state.Value });
            }
            return stateProvince;
        }

        /// <summary>
        ///  Localizes SalaryTypeList
        /// </summary>
        /// <returns></returns>
        public static SalaryTypeList LocalizeSalaryType()
        {
            // The salary types are mapped with the usual Code/Name/Description pattern.
            var salaryTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.SalaryType);
            var salaryType = new SalaryTypeList();
            foreach (var salary in salaryTypeLookup)
            {
                salaryType.Add(new  SalaryType{ Code = salary.Key, Name = salary.Value, Description = salary.Value });
            }
            return salaryType;
        }

        /// <summary>
        ///  Localizes UserTypeList
        /// </summary>
        /// <returns></returns>
        public static UserTypeList LocalizeUserType()
        {
            // The user types are built from the UserType lookup.
            var userTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.UserType);
            var userType = new UserTypeList();
            foreach (var type in userTypeLookup)
            {
                // The key goes into UserTypeCd, and the value fills Name and Description.
                userType.Add(new UserType { UserTypeCd = type.Key, Name = type.Value, Description = type.Value });
            }
            return userType;
        }

        /// <summary>
        ///  Localizes TeamMembershipOperandTypeList
        /// </summary>
        /// <returns></returns>
        public static TeamMembershipOperandTypeList LocalizeTeamMembershipOperandType()
        {
            // The team membership operand types come from the MembershipCriteriaOperand lookup.
            var operandTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.MembershipCriteriaOperand);
            var operandType = new TeamMembershipOperandTypeList();
            foreach (var operand in operandTypeLookup)
            {
                operandType.Add(new TeamMembershipOperandType { Code = operand.Key, Name = operand.Value, Description = operand.Value });
            }
            return operandType;
        }

        /// <summary>
        ///  Localizes ComparisonOperatorTypeList
        /// </summary>
        /// <returns></returns>
        public static ComparisonOperatorTypeList LocalizeComparisonOperatorType()
        {
            // The comparison operators come from the ComparisonOp lookup, with the code and the
            // text kept side by side.
            var comparisonTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ComparisonOp);
            var comparisonType = new ComparisonOperatorTypeList();
            foreach (var type in comparisonTypeLookup)
            {
                comparisonType.Add(new ComparisonOperatorType { Code = type.Key, Name = type.Value, Description = type.Value });
            }
            return comparisonType;
        }

        /// <summary>
        ///  Localizes LogicalOperatorTypeList
        /// </summary>
        /// <returns></returns>
        public static LogicalOperatorTypeList LocalizeLogicalOperatorType()
        {
            // The logical operators come from the LogicalOp lookup.
            var logicalTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.LogicalOp);
            var logicalType = new LogicalOperatorTypeList();
            foreach (var type in logicalTypeLookup)
            {
                logicalType.Add(new LogicalOperatorType { Code = type.Key, Name = type.Value, Description = type.Value });
            }
            return logicalType;
        }

        /// <summary>
        ///  Localizes ClientTypeList
        /// </summary>
        /// <returns></returns>
        public static ClientTypeList LocalizeClientType()
        {
            // ClientType here is the aliased Client.ClientType. The ClientType lookup is also what
            // LocalizeGetOutlookProfileCriteriaResults uses to name a client's type code.
            var clientTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientType);
            var clientType = new ClientTypeList();
            foreach (var type in clientTypeLookup)
            {
                // The key is stored in ClientTypeCd.
                clientType.Add(new ClientType { ClientTypeCd = type.Key, Name = type.Value, Description = type.Value });
            }
            return clientType;
        }

        /// <summary>
        ///  Localizes ClientClassList
        /// </summary>
        /// <returns></returns>
        public static ClientClassList LocalizeClientClass()
        {
            // Builds a ClientClassList even though the local names say client type. The key goes
            // into ClientClassCode.
            var clientTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientClass);
            var clientType = new ClientClassList();
            foreach (var type in clientTypeLookup)
            {
                clientType.Add(new ClientClass { ClientClassCode = type.Key, Name = type.Value, Description = type.Value });
            }
            return clientType;
        }

        /// <summary>
        ///  Localizes ClientStatusList
        /// </summary>
        /// <returns></returns>
        public static ClientStatusList LocalizeClientStatus()
        {
            // The ClientStatus lookup feeds this list and also the ClientStatusName set in
            // LocalizeGetOutlookProfileCriteriaResults.
            var clientTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientStatus);
            var clientType = new ClientStatusList();
            foreach (var type in clientTypeLookup)
            {
                clientType.Add(new ClientStatus { ClientStatusCode = type.Key, Name = type.Value, Description = type.Value });
            }
            return clientType;
        }

        /// <summary>
        ///  Localizes StaffStatusList
        /// </summary>
        /// <returns></returns>
        public static StaffStatusList LocalizeStaffStatus()
        {
            // The staff statuses use plain Code, Name and Description fields.
            var staffStatusLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.StaffStatus);
            var staffStatus = new StaffStatusList();
            foreach (var status in staffStatusLookup)
            {
                staffStatus.Add(new StaffStatus { Code = status.Key, Name = status.Value, Description = status.Value });
            }
            return staffStatus;
        }

        /// <summary>
        ///  Localizes LuPartnershipTypeList
        /// </summary>
        /// <returns></returns>
        public static PartnershipTypeList LocalizePartnershipType()
        {
            // The partnership types come from LuPartnershipTypeList, with the key stored in
            // PartnershipTypeCd.
            var partnershipTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.LuPartnershipTypeList);
            var partnershipType = new PartnershipTypeList();
            foreach (var type in partnershipTypeLookup)
            {
                partnershipType.Add(new PartnershipType { PartnershipTypeCd = type.Key, Name = type.Value, Description = type.Value });
            }
            return partnershipType;
        }

        /// <summary>
        ///  Localizes LuCorporationTypeList
        /// </summary>
        /// <returns></returns>
        public static CorporationTypeList LocalizeCorporationType()
        {
            // The corporation types put the key into CorporationTypeCode.
            var corporationTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.LuCorporationTypeList);
            var corporationType = new CorporationTypeList();
            foreach (var type in corporationTypeLookup)
            {
                corporationType.Add(new CorporationType { CorporationTypeCode = type.Key, Name = type.Value, Description = type.Value });
            }
            return corporationType;
        }

        /// <summary>
        ///  Localizes FiduciaryTypeList
        /// </summary>
        /// <returns></returns>
        public static FiduciaryTypeList LocalizeFiduciaryType()
        {
            // The fiduciary types put the key into FiduciaryTypeCd.
            var fidTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.FiduciaryType);
            var fidType = new FiduciaryTypeList();
            foreach (var type in fidTypeLookup)
            {
                fidType.Add(new FiduciaryType { FiduciaryTypeCd = type.Key, Name = type.Value, Description = type.Value });
            }
            return fidType;
        }

        /// <summary>
        ///  Localizes EmployeePlanSubEntityTypeList
        /// </summary>
        /// <returns></returns>
        public static EmployeePlanSubEntityTypeList LocalizeEmployeePlanSubEntityType()
        {
            // The employee plan sub-entity types put the key into EmployeePlanSubEntityTypeCd.
            var employeePlanSubEntityTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.EmployeePlanSubEntityType);
            var employeePlanSubEntityType = new EmployeePlanSubEntityTypeList();
            foreach (var type in employeePlanSubEntityTypeLookup)
            {
                employeePlanSubEntityType.Add(new EmployeePlanSubEntityType { EmployeePlanSubEntityTypeCd = type.Key, Name = type.Value, Description = type.Value });
            }
            return employeePlanSubEntityType;
        }

        /// <summary>
        ///  Localizes ClientGroupOperandTypeList
        /// </summary>
        /// <returns></returns>
        public static TeamMembershipOperandTypeList LocalizeClientGroupOperandType()
        {
            // Reuses the team membership operand list and item types, but fills them from the
            // ClientGroupingOperand lookup.
            var groupOperandTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.ClientGroupingOperand);
            var gorupOperandType = new TeamMembershipOperandTypeList();
            foreach (var operand in groupOperandTypeLookup)
            {
                gorupOperandType.Add(new TeamMembershipOperandType { Code = operand.Key, Name = operand.Value, Description = operand.Value });
            }
            return gorupOperandType;
        }

        /// <summary>
        ///  Localizes CountryList
        /// </summary>
        /// <returns></returns>
        public static CountryList LocalizeCountry()
        {
            // The country values are requested with the true flag and parsed as XML fragments
            // holding Name and Abbreviation elements.
            var countryLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Country, true);
            var countries = new CountryList();
            foreach (var countryData in countryLookup)
            {
                // The value is wrapped in a Data element and then every ampersand is escaped. The
                // wrapper tags contain none, so only ampersands inside the value change.
                var fragment = XDocument.Parse(("<Data>" + countryData.Value + "</Data>").Replace("&", "&amp;"));
                // Descendants on the document includes the Data root itself. First takes the first
                // Name child and throws InvalidOperationException if there is none, which stops
                // the whole list.
                string name = fragment.Descendants("Data").Elements("Name").First().Value;
                // Abbreviation is required in the same way; a country value without one makes
                // First throw.
                string abbreviation = fragment.Descendants("Data").Elements("Abbreviation").First().Value;
                // The key is kept as Code, while Name and Abbreviation come from the parsed
                // fragment.
                countries.Add(new Country { Code = countryData.Key, Name = name, Abbreviation = abbreviation });
            }
            return countries;
        }

        /// <summary>
        ///  Localizes BusinessCodeList
        /// </summary>
        /// <returns></returns>
        public static BusinessCodeList LocalizeBusinessCode()
        {
            // The Industry lookup also uses the true flag. Each value must hold Name, Description
            // and Category elements, and the key becomes NAIC.
            var industryTypeLookup= ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.Industry, true);
            var industryTypes = new BusinessCodeList();
            foreach (var industryTypeData in industryTypeLookup)
            {
                // The same wrap-then-escape parsing as for countries.
                var fragment = XDocument.Parse(("<Data>" + industryTypeData.Value + "</Data>").Replace("&", "&amp;"));
                string name = fragment.Descendants("Data").Elements("Name").First().Value;
                string description = fragment.Descendants("Data").Elements("Description").First().Value;
                // Category is read like the other two fields, so a value lacking any of the three
                // elements throws at First.
                string category = fragment.Descendants("Data").Elements("Category").First().Value;
                industryTypes.Add(new BusinessCode { NAIC = industryTypeData.Key, Name = name, Description = description, Category = category });
            }
            return industryTypes;
        }

        /// <summary>
        ///  Localizes ExemptOrganizationTypeList
        /// </summary>
        /// <returns></returns>
        public static ExemptOrganizationTypeList LocalizeOrganizationType(ExemptOrganizationTypeList entityList)
        {
            // The list is built entirely from the OrgIRSClassification lookup, parsed as Name and
            // Description fragments, and returned as a new instance.
            var organizationTypeLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.OrgIRSClassification, true);
            var organizationTypes = new ExemptOrganizationTypeList();
            foreach (var organization in organizationTypeLookup)
            {
                // Each value is wrapped in a Data root and has its ampersands escaped before
                // parsing, as in LocalizeCountry.
                var fragment = XDocument.Parse(("<Data>" + organization.Value + "</Data>").Replace("&", "&amp;"));
                string name = fragment.Descendants("Data").Elements("Name").First().Value;
                string description = fragment.Descendants("Data").Elements("Description").First().Value;
                // The key becomes ExemptOrganizationTypeCd.
                organizationTypes.Add(new ExemptOrganizationType { ExemptOrganizationTypeCd = organization.Key, Name = name, Description = description });
            }
            return organizationTypes;
        }

        /// <summary>
        /// Localizes the FirmDetail addresses
        /// </summary>
        /// <param name="firmDetail">firm detail object</param>
        /// <returns></returns>
        public static FirmDetail LocalizeFirmDetail(FirmDetail firmDetail)
        {
            // All four links from firmDetail to Addresses must be non-null; otherwise the object
            // is returned unchanged.
            if (firmDetail != null && firmDetail.Office != null && firmDetail.Office.OfficeAddress != null && firmDetail.Office.OfficeAddress.Addresses != null)
            {
                // Only the addresses of this single Office are localized, through LocalizeAddress.
                firmDetail.Office.OfficeAddress.Addresses = LocalizeAddress(firmDetail.Office.OfficeAddress.Addresses);
            }
            return firmDetail;
        }

        /// <summary>
        /// Localizes firm address list
        /// </summary>
        /// <param name="addressesList">address list</param>
        /// <returns></returns>
        public static AddressList LocalizeAddress(AddressList addressesList)
        {
            // A null list is returned as null.
            if (addressesList != null)
            {
                addressesList.ForEach(address =>
                {
                    // Country and StateCode are checked separately, so an address can gain a
                    // CountryName without a state name, or the other way round.
                    if (address != null && !String.IsNullOrEmpty(address.Country))
                    {
                        // CountryName comes from GetDescription on Country, a different call from
                        // the XML parsing that LocalizeCountry applies to the same lookup type.
                        address.CountryName = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.Country, address.Country);
                    }
                    if (address != null && !String.IsNullOrEmpty(address.StateCode))
                    {
                        // When StateCode is set, StateOrRegion is overwritten with the
                        // StateProvince text, replacing whatever the address held there before.
                        address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.StateProvince, address.StateCode);
                    }
                });
            }
            // The same AddressList instance is returned after being changed in place.
            return addressesList;
        }

        /// <summary>
        /// Localizes the Language
        /// </summary>
        /// <returns>FirmCatalogLanguageList</returns>
        public static Service.FirmCatalog.FirmLanguageList LocalizeFirmCatalogLanguage()
        {
            // Uses the same PrimaryLangId lookup as LocalizeLanguage, but produces FirmCatalog
            // language items.
            var languageLookup = ResourceWrapper.ResourceWrapper.GetAllLookupDataValues(ResourceWrapper.LookupData.PrimaryLangId);
            var languages = new Service.FirmCatalog.FirmLanguageList();
            foreach (var language in languageLookup)
            {
                // Name and Description both take the lookup value.
                languages.Add(new Service.FirmCatalog.FirmLanguage() { Code = language.Key, Name = language.Value, Description = language.Value });
            }
            return languages;
        }
        

        /// <summary>
        /// Localizes address list
        /// </summary>
        /// <param name="addressesList">address list</param>
        /// <returns></returns>
        public static Service.FirmOrganizationalUnits.AddressList LocalizeAddresses(Service.FirmOrganizationalUnits.AddressList addressesList)
        {
            // Same logic as LocalizeAddress, applied to the FirmOrganizationalUnits address type;
            // the two methods are separate only because their types differ.
            if (addressesList != null)
            {
                addressesList.ForEach(address =>
                {
                    // The country name is resolved only when a Country code is present.
                    if (address != null && !String.IsNullOrEmpty(address.Country))
                    {
                        address.CountryName = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.Country, address.Country);
                    }
                    // When StateCode is present, it replaces StateOrRegion with the StateProvince
                    // lookup text.
                    if (address != null && !String.IsNullOrEmpty(address.StateCode))
                    {
                        address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.StateProvince, address.StateCode);
                    }
                });
            }
            return addressesList;
        }
        
        /// <summary>
        /// Localizes the employee hire type
        /// </summary>
        /// <param name="detailsList">details list</param>
        /// <returns></returns>
        public static Service.FirmTeam.AssignedTeamStaffList LocalizeAssignedTeamStaff(Service.FirmTeam.AssignedTeamStaffList detailsList)
        {
            // Resolves each assigned staff member's HireType through the HireTypeId lookup, the
            // same one LocalizeHireType enumerates.
            if (detailsList != null)
            {
                detailsList.ForEach(detail =>
                {
                    // Null rows and rows without a hire type keep their current HireTypeName.
                    if (detail != null && !String.IsNullOrEmpty(detail.HireType))
                    {
                        detail.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.HireTypeId, detail.HireType);
                    }

                });
            }
            return detailsList;
        }

        /// <summary>
        /// Localizes the Employee hire type
        ///  </summary>
        /// <param name="detailsList">details list</param>
        /// <returns></returns>
        public static Service.FirmTeam.TeamMemberRoles LocalizeTeamMemberRoles(Service.FirmTeam.TeamMemberRoles detailsList)
        {
            // Only the outer object is checked for null. TeamMemberRoleDetails is walked directly,
            // so it must be non-null whenever detailsList is.
            if (detailsList != null)
            {
                detailsList.TeamMemberRoleDetails.ForEach(detail =>
                {
                    // Each role detail with a hire type gets its HireTypeName from the HireTypeId
                    // lookup.
                    if (detail != null && !String.IsNullOrEmpty(detail.HireType))
                    {
                        detail.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.HireTypeId, detail.HireType);
                    }

                });
            }
            return detailsList;
        }

        /// <summary>
        /// Localizes the General reference details hire type
        ///  </summary>
        /// <param name="detailsList">TeamProfileGRDetails Object</param>
        /// <returns></returns>
        public static Service.FirmTeam.TeamProfileGRDetails LocalizeTeamProfileGenaralReferenceDetails(Service.FirmTeam.TeamProfileGRDetails detailsList)
        {
            // As in LocalizeTeamMemberRoles, only the outer object is null-checked, so
            // AssignedTeamStaffList is expected to be present.
            if (detailsList != null)
            {
                detailsList.AssignedTeamStaffList.ForEach(detail =>
                {
                    // Sets HireTypeName in place for each staff row that has a hire type code.
                    if (detail != null && !String.IsNullOrEmpty(detail.HireType))
                    {
                        detail.HireTypeName = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.HireTypeId, detail.HireType);
                    }
                });
            }
            return detailsList;
        }

        /// <summary>
        /// Localizes ClientTypeCode ClientStatusCode ClientClassCode and Client Contact SuffixName and AddressCountrySubdivision Name 
        /// based on language culture
        /// </summary>
        /// <param name="outlookProfileCriteriaResult"></param>
        /// <returns></returns>
        public static DataContracts.OutlookProfileCriteriaResult LocalizeGetOutlookProfileCriteriaResults(DataContracts.OutlookProfileCriteriaResult outlookProfileCriteriaResult)
        {
            // A null result is returned as is. The client list and the contact list are each
            // handled only when present.
            if (outlookProfileCriteriaResult != null)
            {
                if (outlookProfileCriteriaResult.ClientList != null)
                {
                    // Each client gets up to three independent lookups (type, status and class),
                    // each skipped when its code is empty.
                    outlookProfileCriteriaResult.ClientList.ForEach(clientInfo =>
                    {
                        if (clientInfo != null && !String.IsNullOrEmpty(clientInfo.ClientTypeCode))
                        {
                            // ClientTypeName comes from the ClientType lookup.
                            clientInfo.ClientTypeName = ResourceWrapper.ResourceWrapper.GetDescription(
                                ResourceWrapper.LookupData.ClientType, clientInfo.ClientTypeCode);
                        }
                        if (clientInfo != null && !String.IsNullOrEmpty(clientInfo.ClientStatusCode))
                        {
                            // ClientStatusName comes from the ClientStatus lookup.
                            clientInfo.ClientStatusName = ResourceWrapper.ResourceWrapper.GetDescription(
                                ResourceWrapper.LookupData.ClientStatus, clientInfo.ClientStatusCode);
                        }
                        if (clientInfo != null && !String.IsNullOrEmpty(clientInfo.ClientClassCd))
                        {
                            // ClientClassName uses ClientClassCd with the ClientClass lookup.
                            clientInfo.ClientClassName = ResourceWrapper.ResourceWrapper.GetDescription(
                                ResourceWrapper.LookupData.ClientClass, clientInfo.ClientClassCd);
                        }
                    });

                }
                if (outlookProfileCriteriaResult.ClientContactList != null)
                {
                    // Each contact may have its suffix and address resolved, and a contact without
                    // an Address object keeps its country and state fields as they are.
                    outlookProfileCriteriaResult.ClientContactList.ForEach(clientContactDetail =>
                    {
                        if (clientContactDetail != null && !String.IsNullOrEmpty(clientContactDetail.SuffixName))
                        {
                            clientContactDetail.SuffixName = ResourceWrapper.ResourceWrapper.GetDescription(
                                ResourceWrapper.LookupData.Suffix, clientContactDetail.SuffixCd);
                        }
                        if (clientContactDetail != null && clientContactDetail.Address != null)
                        {
                            if (!String.IsNullOrEmpty(clientContactDetail.Address.Country))
                            {
                                // CountryName uses the Country lookup, as in LocalizeAddress.
                                clientContactDetail.Address.CountryName = ResourceWrapper.ResourceWrapper.GetDescription(
                                    ResourceWrapper.LookupData.Country, clientContactDetail.Address.Country);
                            }
                            if (!String.IsNullOrEmpty(clientContactDetail.Address.StateCode))
                            {
                                // StateOrRegion is replaced with the StateProvince text for the
                                // contact's StateCode.
                                clientContactDetail.Address.StateOrRegion = ResourceWrapper.ResourceWrapper.GetDescription(
                                    ResourceWrapper.LookupData.StateProvince, clientContactDetail.Address.StateCode);
                            }
                        }
                    });
                }
            }
            // The same result object is returned, changed in place.
            return outlookProfileCriteriaResult;
        }

        /// <summary>
        ///  Localizes LuRecordTypeList
        /// </summary>
        /// <returns></returns>
        public static DataContracts.OutlookProfile LocalizeGetOutlookProfileDetails(DataContracts.OutlookProfile outlookProfile)
        {
            // Both the profile and its RecordTypes must be non-null for any record type to be
            // renamed.
            if (outlookProfile != null && outlookProfile.RecordTypes != null)
            {
                outlookProfile.RecordTypes.ForEach(recordType =>
                {
                    if (recordType != null && !String.IsNullOrEmpty(recordType.Code))
                    {
                        // Each record type's Name is overwritten from the LuRecordType lookup
                        // using its Code.
                        recordType.Name = ResourceWrapper.ResourceWrapper.GetDescription(
                            ResourceWrapper.LookupData.LuRecordType, recordType.Code);
                    }
                });
            }
            // The caller's OutlookProfile instance is returned.
            return outlookProfile;
        }
    }
}
