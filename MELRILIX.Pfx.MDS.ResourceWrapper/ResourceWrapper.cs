using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace MELRILIX.Pfx.MDS.ResourceWrapper
{
    /// <summary>
    /// The lookup tables whose codes the MDS proxies turn into display text.
    /// </summary>
    public enum LookupData
    {
        ClContactSuffix,
        ClientClass,
        ClientGroupingOperand,
        ClientReportingName,
        ClientSortName,
        ClientStatus,
        ClientType,
        ComparisonOp,
        Country,
        CountryCode,
        CustomDate,
        CustomFieldDataType,
        CustomName,
        EmployeePlanSubEntityType,
        EventCondition,
        FiduciaryType,
        HireType,
        HireTypeId,
        Honorific,
        IdentificationNumberType,
        Industry,
        Language,
        LogicalOp,
        LuCorporationTypeList,
        LuData,
        LuEntity_OutlookMapping,
        LuEntity_PhoneExtFormat,
        LuEntity_PhoneMaskFormat,
        LuEntity_ReportNameFormat,
        LuEntity_SortNameFormat,
        LuEntity_TaxType,
        LuPartnershipTypeList,
        LuRecordType,
        MaritalStatus,
        MembershipCriteriaOperand,
        MessageType,
        NaicGroup,
        NameFormat,
        NotificationCondition,
        NotificationConditionAndFrequencyOptionType,
        NotificationDeliveryMethod,
        NotificationFrequency,
        NotificationMessageTypes,
        NotificationPriority,
        NotificationRecipientType,
        NotificationSenderStatus,
        NotificationStatus,
        NotificationTransferSettingGroups,
        Notification_RecipientStatus,
        NotificationsDeliveryMethod,
        OrgIRSClassification,
        OutlookMappingField,
        PhoneExtMask,
        PhoneExtMaskFormat,
        PhoneExtMaskingFormat,
        PhoneExtensionMask,
        PhoneMask,
        PhoneMaskFormat,
        PhoneMaskingFormat,
        PrimaryLangId,
        ReasonTypeCode,
        ReportNameFormat,
        ReportedBy_NameFormat,
        SalaryType,
        SenderStatus,
        SortNameFormat,
        StaffReportNameFormat,
        StaffSortNameFormat,
        StaffStatus,
        State,
        StateProvince,
        Suffix,
        TaxType,
        TransferGroup,
        UserType,
        WorkProduct,
        luCustomName,
        luIdentificationNumberType,
        luWithdrawalReason
    }

    /// <summary>
    /// Localized text of the lookup codes, read from the embedded LookupData.xml: one element per
    /// LookupData table, one Item per code (attribute Code) whose child elements hold its texts
    /// (Description, or Name, and whatever else the table carries).
    /// </summary>
    public static class ResourceWrapper
    {
        private static readonly XElement data = Load();

        private static XElement Load()
        {
            using (var stream = typeof(ResourceWrapper).Assembly.GetManifestResourceStream("MELRILIX.Pfx.MDS.ResourceWrapper.LookupData.xml"))
            {
                return XElement.Load(stream);
            }
        }

        private static IEnumerable<XElement> Items(Enum lookupData)
        {
            var table = data.Element(lookupData.ToString());
            return table == null ? Enumerable.Empty<XElement>() : table.Elements("Item");
        }

        private static XElement Find(Enum lookupData, string code)
        {
            return Items(lookupData).FirstOrDefault(i => string.Equals((string)i.Attribute("Code"), code, StringComparison.OrdinalIgnoreCase));
        }

        private static string Text(XElement item)
        {
            return (string)item.Element("Description") ?? (string)item.Element("Name") ?? (string)item.Attribute("Code");
        }

        /// <summary>
        /// The text of a code; a code the table does not hold is its own text.
        /// </summary>
        public static string GetDescription(Enum lookupData, string code)
        {
            var item = code == null ? null : Find(lookupData, code);
            return item == null ? code : Text(item);
        }

        /// <summary>
        /// Every code of a table, in the data's order, with its text, or with its item's elements
        /// as an XML fragment when asXml is true.
        /// </summary>
        public static Dictionary<string, string> GetAllLookupDataValues(Enum lookupData, bool asXml = false)
        {
            var values = new Dictionary<string, string>();
            foreach (var item in Items(lookupData))
            {
                values[(string)item.Attribute("Code")] = asXml ? string.Concat(item.Elements().Select(e => e.ToString(SaveOptions.DisableFormatting))) : Text(item);
            }
            return values;
        }

        /// <summary>
        /// One text of a code (a child element of its item), or an empty string.
        /// </summary>
        public static string GetXMLNode(Enum lookupData, string code, string nodeName)
        {
            var item = Find(lookupData, code);
            return item == null ? string.Empty : (string)item.Element(nodeName) ?? string.Empty;
        }
    }
}
