// Collection contracts of FirmOrganizationalUnits that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits {
    /// <summary>
    /// Uses the same contract name and item name as Firm.AddressList, but it is a separate CLR type
    /// whose items are this namespace's Address.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AddressList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Address")]
    public class AddressList : System.Collections.Generic.List<Address> {
    }

    /// <summary>
    /// Holds this namespace's BusinessUnit, serialized as BusinessUnitList with one BusinessUnit
    /// element per entry.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessUnit")]
    public class BusinessUnitList : System.Collections.Generic.List<BusinessUnit> {
    }

    /// <summary>
    /// Has no counterpart among the Firm lists. Each entry is written as a
    /// FirmClientStaffAssignment element, in list order.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmClientStaffAssignmentList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmClientStaffAssignment")]
    public class FirmClientStaffAssignmentList : System.Collections.Generic.List<FirmClientStaffAssignment> {
    }

    /// <summary>
    /// Extra properties added here would not be serialized, because a collection contract writes
    /// only its items.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmDepartmentList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmDepartment")]
    public class FirmDepartmentList : System.Collections.Generic.List<FirmDepartment> {
    }

    /// <summary>
    /// Holds this namespace's FirmOffice, not the Firm copy, although both lists use the same
    /// contract name.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmOfficeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmOffice")]
    public class FirmOfficeList : System.Collections.Generic.List<FirmOffice> {
    }

    /// <summary>
    /// An empty instance is written as an empty OfficeBusinessUnitList element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeBusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeBusinessUnit")]
    public class OfficeBusinessUnitList : System.Collections.Generic.List<OfficeBusinessUnit> {
    }

    /// <summary>
    /// Each entry is written as a Phone element in the shared BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PhoneList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Phone")]
    public class PhoneList : System.Collections.Generic.List<Phone> {
    }
}
