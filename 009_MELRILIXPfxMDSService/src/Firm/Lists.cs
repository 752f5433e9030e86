// Collection contracts of Firm that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.Firm {
    /// <summary>
    /// Serialized as an element named AddressList in the shared BaseList namespace, with one
    /// Address element per entry in list order. The empty body means all behaviour comes from
    /// List&lt;Address&gt;.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AddressList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Address")]
    public class AddressList : System.Collections.Generic.List<Address> {
    }

    /// <summary>
    /// Name and ItemName are fixed by the attribute, so renaming this class leaves the XML
    /// unchanged. Editing either value changes the XML that peers expect.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessUnit")]
    public class BusinessUnitList : System.Collections.Generic.List<BusinessUnit> {
    }

    /// <summary>
    /// An empty instance is written as an empty FirmAddressTypeList element with no FirmAddressType
    /// children.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAddressTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAddressType")]
    public class FirmAddressTypeList : System.Collections.Generic.List<FirmAddressType> {
    }

    /// <summary>
    /// The item type resolves to the FirmAreaOfExpertiseLevel in this namespace, not the copy under
    /// FirmEmployeeProfile. Items of that other type cannot be added to this list.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseLevelList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertiseLevel")]
    public class FirmAreaOfExpertiseLevelList : System.Collections.Generic.List<FirmAreaOfExpertiseLevel> {
    }

    /// <summary>
    /// Each entry is written as a FirmAreaOfExpertise element, in the order the entries were added
    /// to the list.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmAreaOfExpertiseList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmAreaOfExpertise")]
    public class FirmAreaOfExpertiseList : System.Collections.Generic.List<FirmAreaOfExpertise> {
    }

    /// <summary>
    /// Holds FirmCustomClientSubType entries under the FirmCustomClientSubTypeList contract name.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomClientSubTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomClientSubType")]
    public class FirmCustomClientSubTypeList : System.Collections.Generic.List<FirmCustomClientSubType> {
    }

    /// <summary>
    /// FirmOrganizationalUnits declares a list with the same contract name and item name. That list
    /// is a separate CLR type, so its instances cannot be assigned to this type.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmDepartmentList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmDepartment")]
    public class FirmDepartmentList : System.Collections.Generic.List<FirmDepartment> {
    }

    /// <summary>
    /// Extra properties added to this class would not be serialized, because a collection contract
    /// writes only its items.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmEmailTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmEmailType")]
    public class FirmEmailTypeList : System.Collections.Generic.List<FirmEmailType> {
    }

    /// <summary>
    /// Each entry is serialized as a FirmInstantMessengerProvider element inside the
    /// FirmInstantMessengerProviderList wrapper.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmInstantMessengerProviderList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmInstantMessengerProvider")]
    public class FirmInstantMessengerProviderList : System.Collections.Generic.List<FirmInstantMessengerProvider> {
    }

    /// <summary>
    /// Holds FirmInstantMessengerType entries under the shared BaseList namespace.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmInstantMessengerTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmInstantMessengerType")]
    public class FirmInstantMessengerTypeList : System.Collections.Generic.List<FirmInstantMessengerType> {
    }

    /// <summary>
    /// This list type is both the request and the reply of ChangeFirmTerminology, and it is also
    /// the reply of GetFirmKeyTerminologyByFirmGUID.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmKeyTerminologyList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmKeyTerminology")]
    public class FirmKeyTerminologyList : System.Collections.Generic.List<FirmKeyTerminology> {
    }

    /// <summary>
    /// This is the reply type of GetEnabledLanguages on the firm channel.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmLanguageList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmLanguage")]
    public class FirmLanguageList : System.Collections.Generic.List<FirmLanguage> {
    }

    /// <summary>
    /// Shares its contract name with the FirmOfficeList in FirmOrganizationalUnits, but its items
    /// are this namespace's FirmOffice.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmOfficeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmOffice")]
    public class FirmOfficeList : System.Collections.Generic.List<FirmOffice> {
    }

    /// <summary>
    /// Holds FirmPhoneType entries, each written as a FirmPhoneType element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPhoneTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPhoneType")]
    public class FirmPhoneTypeList : System.Collections.Generic.List<FirmPhoneType> {
    }

    /// <summary>
    /// Holds FirmPosition entries, each written as a FirmPosition element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPositionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPosition")]
    public class FirmPositionList : System.Collections.Generic.List<FirmPosition> {
    }

    /// <summary>
    /// FirmOrganizationalUnits also declares a FirmRegionList with this contract name. That one
    /// holds its own FirmRegion type, not this one.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmRegionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmRegion")]
    public class FirmRegionList : System.Collections.Generic.List<FirmRegion> {
    }

    /// <summary>
    /// Each entry is written as a FirmStaffCustomField element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmStaffCustomFieldList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmStaffCustomField")]
    public class FirmStaffCustomFieldList : System.Collections.Generic.List<FirmStaffCustomField> {
    }

    /// <summary>
    /// The contract name is the item name with List appended, so it ends in ListValueList. The name
    /// must stay exactly as written to match the XML.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmStaffCustomFieldListValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmStaffCustomFieldListValue")]
    public class FirmStaffCustomFieldListValueList : System.Collections.Generic.List<FirmStaffCustomFieldListValue> {
    }

    /// <summary>
    /// Also declared in FirmOrganizationalUnits under the same contract name, as a separate CLR
    /// type.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="OfficeBusinessUnitList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="OfficeBusinessUnit")]
    public class OfficeBusinessUnitList : System.Collections.Generic.List<OfficeBusinessUnit> {
    }

    /// <summary>
    /// Holds this namespace's Phone entries, and the XML matches that of PhoneList in
    /// FirmOrganizationalUnits.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PhoneList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Phone")]
    public class PhoneList : System.Collections.Generic.List<Phone> {
    }

    /// <summary>
    /// Each entry is written as a StaffCustomFieldValue element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffCustomFieldValueList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffCustomFieldValue")]
    public class StaffCustomFieldValueList : System.Collections.Generic.List<StaffCustomFieldValue> {
    }

    /// <summary>
    /// Holds FirmCustomClientType entries under the FirmCustomClientTypeList contract name.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomClientTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomClientType")]
    public class FirmCustomClientTypeList : System.Collections.Generic.List<FirmCustomClientType> {
    }

    /// <summary>
    /// Each entry is written as an IdentificationNumberType element.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="IdentificationNumberTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="IdentificationNumberType")]
    public class IdentificationNumberTypeList : System.Collections.Generic.List<IdentificationNumberType> {
    }

    /// <summary>
    /// This list type is the request and reply of ManageFirmLineOfBusiness and the reply of both
    /// GetAll operations for lines of business.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmLineOfBusinessList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmLineOfBusiness")]
    public class FirmLineOfBusinessList : System.Collections.Generic.List<FirmLineOfBusiness> {
    }

    /// <summary>
    /// This is the reply type of GetFirmTerminology. It is a different type from
    /// FirmKeyTerminologyList, which ChangeFirmTerminology uses.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmTerminologyList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmTerminology")]
    public class FirmTerminologyList : System.Collections.Generic.List<FirmTerminology> {
    }
}
