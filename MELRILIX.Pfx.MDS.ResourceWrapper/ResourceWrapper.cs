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
    /// Localized text of the lookup codes, read from the embedded LookupData.xml:
    /// one element per LookupData table, one Item (Code, Description, further attributes) per code.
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

        /// <summary>
        /// The text of a code; a code the table does not hold is its own text (null or empty stays as it is).
        /// </summary>
        public static string GetDescription(Enum lookupData, string code)
        {
            var item = code == null ? null : Find(lookupData, code);
            return item == null ? code : (string)item.Attribute("Description") ?? code;
        }

        /// <summary>
        /// Every code of a table with its text, sorted by text unless sorted is false (then in the data's order).
        /// </summary>
        public static Dictionary<string, string> GetAllLookupDataValues(Enum lookupData, bool sorted = true)
        {
            var items = Items(lookupData).Select(i => new KeyValuePair<string, string>((string)i.Attribute("Code"), (string)i.Attribute("Description") ?? (string)i.Attribute("Code")));
            if (sorted)
            {
                items = items.OrderBy(i => i.Value, StringComparer.CurrentCulture);
            }
            var values = new Dictionary<string, string>();
            foreach (var item in items)
            {
                values[item.Key] = item.Value;
            }
            return values;
        }

        /// <summary>
        /// A further text of a code (an attribute or child element of its item), or an empty string.
        /// </summary>
        public static string GetXMLNode(Enum lookupData, string code, string nodeName)
        {
            var item = Find(lookupData, code);
            if (item == null)
            {
                return string.Empty;
            }
            return (string)item.Attribute(nodeName) ?? (string)item.Element(nodeName) ?? string.Empty;
        }
    }
}
