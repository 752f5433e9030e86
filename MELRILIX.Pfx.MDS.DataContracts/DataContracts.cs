// Data contracts that the service contracts name and no file holds, written from their uses.
namespace MELRILIX.Pfx.MDS.DataContracts {
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamProfileSRDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class TeamProfileSRDetails {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffProfileAdministrativeDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffProfileAdministrativeDetails {
    }

    /// <summary>
    /// Written as a StaffBasicDetailsList element in the BaseList namespace, with one
    /// StaffBasicDetails element per item in list order. Deriving from List supplies the
    /// parameterless constructor and Add method that the serializer uses to fill the collection
    /// when it reads.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffBasicDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffBasicDetails")]
    public class StaffBasicDetailsList : System.Collections.Generic.List<StaffBasicDetails> {
    }

    /// <summary>
    /// This list has the same shape as StaffBasicDetailsList: each item becomes a StaffIdentity
    /// element. An empty list still writes the outer element, with no children.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffIdentityList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffIdentity")]
    public class StaffIdentityList : System.Collections.Generic.List<StaffIdentity> {
    }

    /// <summary>
    /// Item elements are named StaffReportingManager and take this list's BaseList namespace, not
    /// the DataContracts namespace that the item type itself declares.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffReportingManagerList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffReportingManager")]
    public class StaffReportingManagerList : System.Collections.Generic.List<StaffReportingManager> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeAndBusinessUnitDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OfficeAndBusinessUnitDetails {
    }

    /// <summary>
    /// The Name and ItemName set the XML that both ends must agree on, so renaming either changes
    /// the wire format even though the C# type stays the same.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AppUsageDataList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AppUsageData")]
    public class AppUsageDataList : System.Collections.Generic.List<AppUsageData> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UsageDataObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class UsageDataObject {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DMSessionInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class DMSessionInfo {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OutlookProfile", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OutlookProfile {
        /// <summary>
        /// With no Name given, the element is called RecordTypes. When the element is absent, the
        /// property stays null after reading. A null list is written as a nil element rather than
        /// left out, because EmitDefaultValue defaults to true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LookupEntityInfo> RecordTypes { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OutlookProfileCriteriaResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OutlookProfileCriteriaResult {
        /// <summary>
        /// Neither member sets an Order, so the serializer writes them in ordinal name order:
        /// ClientContactList comes before ClientList. An incoming message with them the other way
        /// round has the out-of-place one read as absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ClientMinimumInfo> ClientList { get; set; }

        /// <summary>
        /// Each OutlookContactInfo item carries its own nested BriefAddress. A plain List member
        /// like this writes its items under the OutlookContactInfo contract name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<OutlookContactInfo> ClientContactList { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OutlookProfileCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OutlookProfileCriteria {
    }

    /// <summary>
    /// Items are written as BusinessUnitBase elements in the BaseList namespace. The list type
    /// declares no members of its own, so only its items reach the wire.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessUnitBaseList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessUnitBase")]
    public class BusinessUnitBaseList : System.Collections.Generic.List<BusinessUnitBase> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FirmUserDetailsAndConfigurationStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FirmUserDetailsAndConfigurationStatus {
    }

    /// <summary>
    /// Items go out and come back in list order, each as an AccountStorageKey element. Duplicates
    /// are kept, since List does no checking.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AccountStorageKeyList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="AccountStorageKey")]
    public class AccountStorageKeyList : System.Collections.Generic.List<AccountStorageKey> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FirmBasicDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FirmBasicDetails {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FirmMarketingMethodInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FirmMarketingMethodInfo {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FilterDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FilterDetails {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Filter", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class Filter {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EntityType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class EntityType {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffProfileGRDetailsInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffProfileGRDetailsInfo {
        /// <summary>
        /// LanguageList, StaffStatusList, HonorificList and SuffixList all hold LookupEntityInfo
        /// code-and-name pairs. Each is null when its element is absent, so test for null before
        /// enumerating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LookupEntityInfo> LanguageList { get; set; }

        /// <summary>
        /// Ordinal member order puts FirmDefaultSetupDetail first, then HonorificList,
        /// LanguageList, StaffStatusList and SuffixList. Renaming any of these moves its place in
        /// the XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LookupEntityInfo> StaffStatusList { get; set; }

        /// <summary>
        /// Entries are LookupEntityInfo, not LuEntityInfo. The two types have the same members but
        /// different contract names, so their item elements are named differently and are not
        /// interchangeable.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LookupEntityInfo> HonorificList { get; set; }

        /// <summary>
        /// A List accepts duplicate and null entries, and nothing in this type rejects a suffix
        /// that appears twice.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LookupEntityInfo> SuffixList { get; set; }

        /// <summary>
        /// This is a single nested object, not a list. When its element is absent it reads as null,
        /// not as an object with empty fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FirmDefaultSetupInfo FirmDefaultSetupDetail { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleStaffBaseInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class SimpleStaffBaseInfo {
        /// <summary>
        /// DateTime is a value type, so an absent element leaves default(DateTime), which is
        /// DateTime.MinValue, never null. A caller that needs to know whether a date was sent has
        /// to compare against MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TerminationDate { get; set; }

        /// <summary>
        /// The serializer writes each DateTime with its Kind: a Utc value gets a Z, a Local value
        /// gets its offset, and an Unspecified value gets neither. The same instant can therefore
        /// read back differently on machines in other time zones.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastActiveDtTm { get; set; }

        /// <summary>
        /// On the wire these go out as LastActiveDtTm, LastInactiveDtTm, TerminationDate, in
        /// ordinal order, not declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastInactiveDtTm { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileGenUM", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientProfileGenUM {
        /// <summary>
        /// The property shares its type's name, which C# allows. Its element holds that type's
        /// three LuEntityInfo lists, or is nil when the property is null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientProfileSRDetailsUM ClientProfileSRDetailsUM { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMinimumInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientMinimumInfo {
        /// <summary>
        /// Code and name travel as separate strings, so nothing here keeps the name in step with
        /// the code; each is whatever the sender set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeCode { get; set; }

        /// <summary>
        /// If the name is produced by ResourceWrapper.GetDescription(LookupData.ClientType, code),
        /// a code the table lacks comes back unchanged, so the name can equal the code. A null code
        /// gives a null name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientTypeName { get; set; }

        /// <summary>
        /// With no Order set, members go out as ClientClassCd, ClientClassName, ClientStatusCode,
        /// ClientStatusName, ClientTypeCode, ClientTypeName, whatever their order in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientStatusCode { get; set; }

        /// <summary>
        /// A null string is written as a nil element rather than omitted, since EmitDefaultValue is
        /// left at true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientStatusName { get; set; }

        /// <summary>
        /// The class code uses the suffix Cd, while status and type use Code. Element names follow
        /// property names exactly, so these spellings must match on both ends.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientClassCd { get; set; }

        /// <summary>
        /// An empty string and null stay distinct on the wire: empty becomes an empty element, and
        /// null becomes nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientClassName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffProfileGenUM", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffProfileGenUM {
        /// <summary>
        /// This is the same code-and-name pair that FirmDefaultSetupInfo carries, but the members
        /// are separate; nothing links the two types.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportNameFormatCd { get; set; }

        /// <summary>
        /// A null name reads back as null; nothing falls back to the code.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportNameFormatName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileARDetailsInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientProfileARDetailsInfo {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TeamStaffInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class TeamStaffInfo {
        /// <summary>
        /// The element name is exactly HireTypecd, with a lowercase cd, because XML element names
        /// are case-sensitive.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HireTypecd { get; set; }

        /// <summary>
        /// Ordinal ordering puts HireTypeName before HireTypecd, because uppercase N (78) sorts
        /// before lowercase c (99).
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HireTypeName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleClientBaseInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class SimpleClientBaseInfo {
        /// <summary>
        /// All five stamps in this type are non-nullable, so each absent one reads as
        /// DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastActiveDateTime { get; set; }

        /// <summary>
        /// Here the ordinal order happens to match the declaration order: LastActive, LastInactive,
        /// LastLitigationHold, LastOnHold, then TerminationDate.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastInactiveDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastLitigationHoldDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastOnHoldDateTime { get; set; }

        /// <summary>
        /// This shares its name with SimpleStaffBaseInfo.TerminationDate but is a separate member
        /// of a separate contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TerminationDate { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGroupAssignments", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientGroupAssignments {
        /// <summary>
        /// Both stamps are value types. If only the updated stamp arrives, Created is MinValue, so
        /// a test such as updated &gt; created is true for any real update time.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ClientGroupCreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ClientGroupLastUpdatedDateTime { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PageParameter", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class PageParameter {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientAssignmentDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientAssignmentDetails {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientGeneralTabInfoUM", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientGeneralTabInfoUM {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CommonEntity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class CommonEntity {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LookupInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LookupInfo {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AddressPhoneEmailDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class AddressPhoneEmailDetails {
        /// <summary>
        /// BriefAddress items hold country and state codes and names. The list may be null, empty,
        /// or hold several addresses.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BriefAddress> ClientAddress { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMatchCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientMatchCriteria {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCriteriaResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientCriteriaResult {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCriteriaEntity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientCriteriaEntity {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientContactDashboardDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientContactDashboardDetails {
        /// <summary>
        /// Each contact carries its own address list, independent of the client-level
        /// ClientAddresses.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BriefAddress> ClientContactAddresses { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BriefAddress", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class BriefAddress {
        /// <summary>
        /// Country and CountryName, like StateCode and StateOrRegion, are independent strings.
        /// ResourceWrapper.GetDescription(LookupData.Country, code) matches codes ignoring case and
        /// returns the code itself when no item matches.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country { get; set; }

        /// <summary>
        /// The wire order is Country, CountryName, StateCode, StateOrRegion, which here matches the
        /// declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateOrRegion { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BriefEmail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class BriefEmail {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BriefPhone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class BriefPhone {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CustomType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class CustomType {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientDashboardDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientDashboardDetails {
        /// <summary>
        /// This is a single string with no paired code or name member, unlike ClientMinimumInfo's
        /// ClientTypeCode and ClientTypeName.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientType { get; set; }

        /// <summary>
        /// The ordinal order on the wire is ClientAddresses, ClientContactDetails, ClientType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<BriefAddress> ClientAddresses { get; set; }

        /// <summary>
        /// Each contact brings its own ClientContactAddresses list, so one dashboard object nests
        /// address lists two levels deep.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ClientContactDashboardDetails> ClientContactDetails { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DeletedClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class DeletedClient {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FeatureCollection", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FeatureCollection {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Feature", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class Feature {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FeatureSetting", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FeatureSetting {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseCheckCollection", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LicenseCheckCollection {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseCheck", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LicenseCheck {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnitLookUp", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class BusinessUnitLookUp {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeBusinessUnitPosition", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OfficeBusinessUnitPosition {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeLookUp", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OfficeLookUp {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffBasicDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffBasicDetails {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffIdentity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffIdentity {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffReportingManager", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class StaffReportingManager {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TeamRole", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class TeamRole {
    }

    /// <summary>
    /// TeamRole items take this list's BaseList namespace and keep their list order.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamRoleList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamRole")]
    public class TeamRoleList : System.Collections.Generic.List<TeamRole> {
    }

    /// <summary>
    /// Each OfficeLookUp item is written as an OfficeLookUp element; an empty list yields an empty
    /// outer element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeLookUpList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeLookUp")]
    public class OfficeLookUpList : System.Collections.Generic.List<OfficeLookUp> {
    }

    /// <summary>
    /// This has the same collection shape as OfficeLookUpList, with BusinessUnitLookUp items.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessUnitLookUpList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessUnitLookUp")]
    public class BusinessUnitLookUpList : System.Collections.Generic.List<BusinessUnitLookUp> {
    }

    /// <summary>
    /// Items keep their insertion order, and duplicates pass through unchecked.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeBusinessUnitPositionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeBusinessUnitPosition")]
    public class OfficeBusinessUnitPositionList : System.Collections.Generic.List<OfficeBusinessUnitPosition> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="EntityStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class EntityStatus {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LookUpEntity", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LookUpEntity {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="AppUsageData", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class AppUsageData {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnitBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class BusinessUnitBase {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="AccountStorageKey", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class AccountStorageKey {
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="LookupEntityInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LookupEntityInfo {
        /// <summary>
        /// This is the element type of the lookup lists in OutlookProfile and
        /// StaffProfileGRDetailsInfo. Code is written before Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        /// <summary>
        /// Name is plain text set by the sender; a null Name goes out as nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LuEntityInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class LuEntityInfo {
        /// <summary>
        /// This fills the three lists of ClientProfileSRDetailsUM. Its members match
        /// LookupEntityInfo, but its contract name does not.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        /// <summary>
        /// Code and Name must be kept in step by whoever builds the entry.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDefaultSetupInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class FirmDefaultSetupInfo {
        /// <summary>
        /// Each format appears as a Cd and Name pair. In ordinal order they go out as
        /// CreatedDateTime, LastUpdatedDateTime, PhoneExtMaskFormatCd, PhoneExtMaskFormatName,
        /// PhoneMaskFormatCd, and so on.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneExtMaskFormatCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneExtMaskFormatName { get; set; }

        /// <summary>
        /// The Cd and Name strings are unrelated to each other on the wire; a name need not match
        /// its code.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneMaskFormatCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneMaskFormatName { get; set; }

        /// <summary>
        /// ReportNameFormatCd also appears on StaffProfileGenUM as a separate member.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportNameFormatCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportNameFormatName { get; set; }

        /// <summary>
        /// SortNameFormatName stays null when absent; nothing substitutes the code.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortNameFormatCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SortNameFormatName { get; set; }

        /// <summary>
        /// Both stamps read as DateTime.MinValue when absent, and their Kind governs how any offset
        /// is written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastUpdatedDateTime { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientProfileSRDetailsUM", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class ClientProfileSRDetailsUM {
        /// <summary>
        /// ClientClassList, ClientStatusList and ClientTypeList go out in that ordinal order, each
        /// null when its element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LuEntityInfo> ClientClassList { get; set; }

        /// <summary>
        /// Each item is a LuEntityInfo code-and-name pair; duplicate codes are kept as sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LuEntityInfo> ClientTypeList { get; set; }

        /// <summary>
        /// A list with no items writes an empty element, which reads back as an empty list, not
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LuEntityInfo> ClientStatusList { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OutlookContactInfo", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/DataContracts")]
    public partial class OutlookContactInfo {
        /// <summary>
        /// SuffixCd and SuffixName are independent strings, like the other code-and-name pairs.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuffixCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuffixName { get; set; }

        /// <summary>
        /// This is a single nested BriefAddress; it reads as null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BriefAddress Address { get; set; }
    }
}
