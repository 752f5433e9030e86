/*
 * Defines the paging and sorting request sent to the service: which page to fetch, how many rows a
 * page holds, what to sort by, and a direction flag. The class only stores values and checks
 * nothing, so every range rule belongs to whoever reads the request. All four members are required
 * on the wire. SortColumn is typed as object, so DataContractSerializer can rebuild it only if its
 * runtime type is a primitive or appears in the KnownType list on the class. IExtensibleDataObject
 * keeps unknown incoming elements across a read-and-resend round trip.
 */
namespace MELRILIX.Pfx.MDS.Service.Client
{
    // The debugger steps over these accessors instead of into them. The KnownType entries below
    // register every type that DataContractSerializer may meet as the runtime type of an
    // object-typed member, which here is SortColumn. If the xsi:type on an incoming value names a
    // type that is neither listed nor already known to the serializer, deserialization throws
    // rather than building the value. The list covers the client entity types, their list types,
    // both fault contracts, and the Enterprise Library validation fault, detail and detail-array
    // types. Any further contract type that may travel in SortColumn has to be added here as well.
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PaginationIdentity", Namespace="http://schemas.provider.example/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmDefaultSetup))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessenger))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientIndividual))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProvider))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetail))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EditMultipleClient))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OrganizationalDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientPartnership))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileAdminRefDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClass))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignment))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaff))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientExemptOrganization))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileSRDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasePhone))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusConstant))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ServiceHealth))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Email))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Phone))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnit))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientFiduciary))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBaseList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetailsList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStaffAssignmentList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ResponsibleStaffList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientMinimumDetailList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmAddressTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPhoneTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerProviderList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusinessList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignmentList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBaseList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientClassList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientStatusList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOfficeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AddressList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PhoneList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnitList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.stringList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnitList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.IdentificationNumberTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClientList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetailsList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmailList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.InstantMessengerList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetailList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetailsList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.guidList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIdentityList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubTypeList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupDataList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetailsList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaffList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MobileResponsibleStaff))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividualList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MobileClientDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorpList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnershipList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciaryList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganizationList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlanList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorshipList))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmInstantMessengerType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.Address))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmClientStaffAssignment))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBasicDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ActiveClientDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientSoleProprietorship))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BasicBusinessUnit))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EntityObject))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CustomDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmEmailType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BusinessUnit))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.SimpleStaffBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientSubType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmCustomClientType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientCorp))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientProfileDefaultsAndPRDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorp))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseEmail))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.BaseAddress))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.EmployeePlanSubEntityDetail))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientBase))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleClientEmployeePlan))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmLineOfBusiness))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientEmployeePlan))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmPrimaryServiceType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCustom))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.MultipleCustomClient))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.AvailableClientTypes))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientTypeConversion))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientLookupData))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.LuEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.HistoricalDataForClient))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FirmOffice))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.FavoriteClient))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.CommonClient))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.PermissionState))]
    public class PaginationIdentity : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        // Backing store for ExtensionData. The serializer puts any elements in a received
        // PaginationIdentity that this contract does not declare into this field, and writes them
        // out again when the same object is serialized. Because of this, a request that comes from
        // a newer caller and is passed on through this type loses nothing.
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        // The page number being asked for, kept as a 64-bit value. It is stored exactly as set:
        // nothing here rejects a negative value or decides whether counting starts at zero or one,
        // so that rule rests with the service that reads it.
        private long PageIndexField;
        
        // Declared as object so that the sort key can be a value of any serializable type. On the
        // wire the value carries an xsi:type naming its runtime type, and that type must be a
        // primitive or one of the known types listed on the class. Otherwise both writing and
        // reading throw a SerializationException.
        private object SortColumnField;
        
        // A single flag for the sort direction. This class does not define which of true and false
        // stands for which direction, so callers and the service have to agree on that outside
        // this type.
        private bool SortOrderField;
        
        // The number of rows per page, also 64-bit. Zero, negative or very large values are
        // accepted as they are and passed on unchanged, because this class does no clamping or
        // validation.
        private long PageSizeField;
        
        // The serializer reads and writes this property. Setting it to null or to another object
        // discards the unknown elements captured during the last deserialization, and they are
        // then missing from the next request sent with this instance.
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        // This member is required, so a message without a PageIndex element fails to deserialize
        // instead of silently becoming page 0. It has no Order, so it belongs to the first group
        // on the wire, and within that group the alphabetical order puts it first.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                this.PageIndexField = value;
            }
        }
        
        // This member is required as an element, but an explicit nil passes the check, so a null
        // SortColumn travels as a nil element and reads back as null. A non-null value is written
        // with its xsi:type, so what the receiver gets back is the same runtime type, which must
        // be a known type.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public object SortColumn {
            get {
                return this.SortColumnField;
            }
            set {
                this.SortColumnField = value;
            }
        }
        
        // This member is required as well. Without that, a missing element would leave the field
        // at false, indistinguishable from a deliberate false. With IsRequired, the omission is
        // reported as a SerializationException instead.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool SortOrder {
            get {
                return this.SortOrderField;
            }
            set {
                this.SortOrderField = value;
            }
        }
        
        // Members that have an Order are written after all unordered members. Unordered members go
        // alphabetically, so the wire order is PageIndex, SortColumn, SortOrder, and only then
        // PageSize, even though PageSize sorts alphabetically between PageIndex and SortColumn.
        // Removing Order=3 would move PageSize to second place and break readers that expect the
        // current sequence. This member is also required, so a request that leaves it out fails on
        // the receiving side.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                this.PageSizeField = value;
            }
        }
    }
}
