/*
 * Declares the entries of the firm lookup lists. Each entry class derives from FirmLookup for its
 * Id and Name and implements its own marker interface, so the firm CCW can return arrays typed per
 * lookup kind while every entry keeps one shape. Most entries also get a List<T> class; the
 * e-mail, address, phone, messenger type and staff-assignment entries do not. The staff lookups in
 * the second namespace use the same base.
 */
using System.Collections.Generic;
using MELRILIX.Pfx.TPI.SDK.Interfaces;

namespace MELRILIX.Pfx.TPI.SDK.Client
{
    /// <summary>
    /// An entry of a firm lookup list, as GetFirmSettings returns it.
    /// </summary>
    public abstract class FirmLookup : IFirmLookup
    {
        /// <summary>
        /// The setters are public here, but IFirmLookup exposes only the getters, so callers
        /// working through the interface cannot change an entry.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public partial class FirmEmailType : FirmLookup, IFirmEmailType { }
    /// <summary>
    /// None of these classes has DataContract attributes, unlike the client types.
    /// </summary>
    public class FirmAddressType : FirmLookup, IFirmAddressType { }
    public class FirmPhoneType : FirmLookup, IFirmPhoneType { }
    public class FirmInstantMessengerType : FirmLookup, IFirmInstantMessengerType { }
    public class FirmClientStaffAssignment : FirmLookup, IFirmClientStaffAssignment { }
    public class FirmInstantMessengerProvider : FirmLookup, IFirmInstantMessengerProvider { }
    /// <summary>
    /// The messenger provider is the first entry here with its own list class.
    /// </summary>
    public class FirmInstantMessengerProviderList : List<FirmInstantMessengerProvider> { }
    public class FirmOffice : FirmLookup, IFirmOffice { }
    public class FirmOfficeList : List<FirmOffice> { }
    public class BusinessUnit : FirmLookup, IBusinessUnit { }
    public class BusinessUnitList : List<BusinessUnit> { }
    public class Country : FirmLookup, ICountry { }
    public class CountryList : List<Country> { }
    public class StateProvince : FirmLookup, IStateProvince { }
    public class StateProvinceList : List<StateProvince> { }
    public class Honorific : FirmLookup, IHonorific { }
    public class HonorificList : List<Honorific> { }
    public class Suffix : FirmLookup, ISuffix { }
    public class SuffixList : List<Suffix> { }
    /// <summary>
    /// The entry's class name drops "Firm", but its interface keeps it.
    /// </summary>
    public class EmployeePlanSubEntityType : FirmLookup, IFirmEmployeePlanSubEntityType { }
    public class EmployeePlanSubEntityTypeList : List<EmployeePlanSubEntityType> { }
    public class ClientStatus : FirmLookup, IClientStatus { }
    public class ClientStatusList : List<ClientStatus> { }
    public class ClientClass : FirmLookup, IClientClass { }
    public class ClientClassList : List<ClientClass> { }
    public class FirmLineOfBusiness : FirmLookup, IFirmLineOfBusiness { }
    public class FirmLineOfBusinessList : List<FirmLineOfBusiness> { }
    public class FirmPrimaryServiceType : FirmLookup, IFirmPrimaryServiceType { }
    public class FirmPrimaryServiceTypeList : List<FirmPrimaryServiceType> { }
    public class CorporationType : FirmLookup, ICorporationType { }
    public class CorporationTypeList : List<CorporationType> { }
    public class PartnershipType : FirmLookup, IPartnershipType { }
    public class PartnershipTypeList : List<PartnershipType> { }
    public class FiduciaryType : FirmLookup, IFiduciaryType { }
    public class FiduciaryTypeList : List<FiduciaryType> { }
    public class ExemptOrganizationType : FirmLookup, IExemptOrganizationType { }
    public class ExemptOrganizationTypeList : List<ExemptOrganizationType> { }
    public class BusinessCode : FirmLookup, IBusinessCode { }
    public class BusinessCodeList : List<BusinessCode> { }
    /// <summary>
    /// Inside this namespace, Client.Interfaces names MELRILIX.Pfx.TPI.SDK.Client.Interfaces, where
    /// the custom client interfaces live, rather than the SDK.Interfaces namespace of the other
    /// lookups.
    /// </summary>
    public class FirmCustomClientType : FirmLookup, Client.Interfaces.IFirmCustomClientType { }
    public class FirmCustomClientTypeList : List<FirmCustomClientType> { }
    public class FirmCustomClientSubType : FirmLookup, Client.Interfaces.IFirmCustomClientSubType { }
    public class FirmCustomClientSubTypeList : List<FirmCustomClientSubType> { }
}

namespace MELRILIX.Pfx.TPI.SDK.Staff
{
    using MELRILIX.Pfx.TPI.SDK.Client;
    using MELRILIX.Pfx.TPI.SDK.Staff.Interfaces;

    /// <summary>
    /// The usings inside this namespace bring in FirmLookup from the client namespace and the staff
    /// marker interfaces.
    /// </summary>
    public class StaffStatus : FirmLookup, IStaffStatus { }
    public class StaffStatusList : List<StaffStatus> { }
    public class FirmDepartment : FirmLookup, IFirmDepartment { }
    public class FirmDepartmentList : List<FirmDepartment> { }
    public class FirmPosition : FirmLookup, IFirmPosition { }
    public class FirmPositionList : List<FirmPosition> { }
    public class SalaryType : FirmLookup, ISalaryType { }
    public class SalaryTypeList : List<SalaryType> { }
    public class HireType : FirmLookup, IHireType { }
    public class HireTypeList : List<HireType> { }
    public class Team : FirmLookup, ITeam { }
    public class TeamList : List<Team> { }
    /// <summary>
    /// Security groups come back through GetSecurityGroups of the firm CCW as ISecurityGroupBasic
    /// entries.
    /// </summary>
    public class SecurityGroupBasic : FirmLookup, ISecurityGroupBasic { }
    public class SecurityGroupBasicList : List<SecurityGroupBasic> { }
}
