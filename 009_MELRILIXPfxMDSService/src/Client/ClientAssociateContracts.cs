// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for ClientAssociate.
namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Address")]
    public class Address : EntityObject {
        
        private string AddressLine1Field;
        
        private string AddressLine2Field;
        
        private string AddressLine3Field;
        
        private string CityField;
        
        private string CountryField;
        
        private string PostalCodeField;
        
        private string StateOrRegionField;
        
        private FirmAddressType AddressTypeField;
        
        private bool IsMailingAddressField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        private string StateCodeField;
        
        private string AptOrSuiteNoField;
        
        private string CountryNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string AddressLine1 {
            get {
                return this.AddressLine1Field;
            }
            set {
                this.AddressLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine2 {
            get {
                return this.AddressLine2Field;
            }
            set {
                this.AddressLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AddressLine3 {
            get {
                return this.AddressLine3Field;
            }
            set {
                this.AddressLine3Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StateOrRegion {
            get {
                return this.StateOrRegionField;
            }
            set {
                this.StateOrRegionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public FirmAddressType AddressType {
            get {
                return this.AddressTypeField;
            }
            set {
                this.AddressTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsMailingAddress {
            get {
                return this.IsMailingAddressField;
            }
            set {
                this.IsMailingAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string StateCode {
            get {
                return this.StateCodeField;
            }
            set {
                this.StateCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string AptOrSuiteNo {
            get {
                return this.AptOrSuiteNoField;
            }
            set {
                this.AptOrSuiteNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                this.CountryNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BasePhone")]
    public class BasePhone : EntityObject {
        
        private System.Guid PrimaryPhoneTypeGuidField;
        
        private PhoneList PhoneListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryPhoneTypeGuid {
            get {
                return this.PrimaryPhoneTypeGuidField;
            }
            set {
                this.PrimaryPhoneTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PhoneList PhoneList {
            get {
                return this.PhoneListField;
            }
            set {
                this.PhoneListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Email", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/06/Email")]
    public class Email : EntityObject {
        
        private string EmailAddressField;
        
        private FirmEmailType EmailTypeField;
        
        private bool StatusField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public FirmEmailType EmailType {
            get {
                return this.EmailTypeField;
            }
            set {
                this.EmailTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Phone")]
    public class Phone : EntityObject {
        
        private string NumberField;
        
        private string ExtensionField;
        
        private FirmPhoneType PhoneTypeField;
        
        private string CountryCodeField;
        
        private bool IsSIPNumberField;
        
        private bool IsPrimaryField;
        
        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmPhoneType PhoneType {
            get {
                return this.PhoneTypeField;
            }
            set {
                this.PhoneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                this.CountryCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool IsSIPNumber {
            get {
                return this.IsSIPNumberField;
            }
            set {
                this.IsSIPNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string EmployeePlanSubEntityTypeCd {
            get {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmEmailType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/16/FirmEmailType")]
    public class FirmEmailType : EntityObject {
        
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications {
            get {
                return this.IsDefaultForNotificationsField;
            }
            set {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber {
            get {
                return this.DefaultSequenceNumberField;
            }
            set {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    /// <summary>
    /// There are no comments for BasicBusinessUnit complex type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicBusinessUnit", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/08/05/BasicBusinessUnit")]
    public class BasicBusinessUnit : EntityObject {
        
        private System.Guid BusinessUnitGuidField;
        
        private string NameField;
        
        private string DescriptionField;
        
        private System.Guid OfficeGuidField;
        
        private bool DefaultFlgField;
        
        private long OfficeBusinessUnitIntIdField;
        
        /// <summary>
        /// There are no comments for BusinessUnitGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Description.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficeGuid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for DefaultFlg.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg {
            get {
                return this.DefaultFlgField;
            }
            set {
                this.DefaultFlgField = value;
            }
        }
        
        /// <summary>
        /// There are no comments for OfficeBusinessUnitIntId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public long OfficeBusinessUnitIntId {
            get {
                return this.OfficeBusinessUnitIntIdField;
            }
            set {
                this.OfficeBusinessUnitIntIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnit", Namespace="http://schemas.example/ProSystemfx/MDS/2007/08/09/BusinessUnit")]
    public class BusinessUnit : MELRILIX.Pfx.MDS.Service.Client.EntityObject {

        private System.Guid BusinessUnitGUIDField;

        private string NameField;

        private string DescriptionField;

        private MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList OfficeBusinessUnitListField;

        private bool DefaultFlgField;

        private byte DisplaySeqNoField;

        private string EmailDisclosureNoteField;

        private bool UseFirmNoteFlagField;

        private string FirmEmailDisclosureNoteField;

        private bool IsSelectedForAssociationField;

        private string EmailDisclosureNoteFormatField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public MELRILIX.Pfx.MDS.Service.Client.OfficeBusinessUnitList OfficeBusinessUnitList {
            get {
                return this.OfficeBusinessUnitListField;
            }
            set {
                this.OfficeBusinessUnitListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool DefaultFlg {
            get {
                return this.DefaultFlgField;
            }
            set {
                this.DefaultFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string EmailDisclosureNote {
            get {
                return this.EmailDisclosureNoteField;
            }
            set {
                this.EmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool UseFirmNoteFlag {
            get {
                return this.UseFirmNoteFlagField;
            }
            set {
                this.UseFirmNoteFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string FirmEmailDisclosureNote {
            get {
                return this.FirmEmailDisclosureNoteField;
            }
            set {
                this.FirmEmailDisclosureNoteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string EmailDisclosureNoteFormat {
            get {
                return this.EmailDisclosureNoteFormatField;
            }
            set {
                this.EmailDisclosureNoteFormatField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OfficeBusinessUnit", Namespace="http://schemas.example/ProSystemfx/MDS/2007/08/09/OfficeBusinessUnit")]
    public class OfficeBusinessUnit : MELRILIX.Pfx.MDS.Service.Client.EntityObject {

        private System.Guid OfficeGuidField;

        private long OfficeBusinessUnitIntIDField;

        private string OfficeNameField;

        private bool IsSelectedForAssociationField;

        private System.Guid BusinessUnitGuidField;

        private string BusinessUnitNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long OfficeBusinessUnitIntID {
            get {
                return this.OfficeBusinessUnitIntIDField;
            }
            set {
                this.OfficeBusinessUnitIntIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string OfficeName {
            get {
                return this.OfficeNameField;
            }
            set {
                this.OfficeNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool IsSelectedForAssociation {
            get {
                return this.IsSelectedForAssociationField;
            }
            set {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleStaffBase", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/15/SimpleStaffBase")]
    public class SimpleStaffBase : EntityObject {
        
        private System.Guid FirmDepartmentGuidField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid FirmPositionGuidField;
        
        private string FirstNameField;
        
        private string HireTypeField;
        
        private System.Guid HomeOfficeGuidField;
        
        private string LastNameField;
        
        private string MiddleNameField;
        
        private System.Nullable<System.Guid> ReportingManagerStaffGuidField;
        
        private string StaffIdField;
        
        private System.Guid BusinessUnitGUIDField;
        
        private System.Guid TeamGUIDField;
        
        private string ReportNameField;
        
        private string StaffStatusCdField;
        
        private bool DeleteFlgField;
        
        private string HomeOfficeNameField;
        
        private string FirmDepartmentNameField;
        
        private string FirmPositionNameField;
        
        private string BusinessUnitNameField;
        
        private string ReportingManagerNameField;
        
        private System.Guid UserGuidField;
        
        private string UserTypeCodeField;
        
        private string HireTypeNameField;
        
        private int ReportViewSecurityLevelField;
        
        private System.Guid FirmRegionGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmDepartmentGuid {
            get {
                return this.FirmDepartmentGuidField;
            }
            set {
                this.FirmDepartmentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmPositionGuid {
            get {
                return this.FirmPositionGuidField;
            }
            set {
                this.FirmPositionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HireType {
            get {
                return this.HireTypeField;
            }
            set {
                this.HireTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid HomeOfficeGuid {
            get {
                return this.HomeOfficeGuidField;
            }
            set {
                this.HomeOfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ReportingManagerStaffGuid {
            get {
                return this.ReportingManagerStaffGuidField;
            }
            set {
                this.ReportingManagerStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffId {
            get {
                return this.StaffIdField;
            }
            set {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.Guid TeamGUID {
            get {
                return this.TeamGUIDField;
            }
            set {
                this.TeamGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string ReportName {
            get {
                return this.ReportNameField;
            }
            set {
                this.ReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string StaffStatusCd {
            get {
                return this.StaffStatusCdField;
            }
            set {
                this.StaffStatusCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public bool DeleteFlg {
            get {
                return this.DeleteFlgField;
            }
            set {
                this.DeleteFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string HomeOfficeName {
            get {
                return this.HomeOfficeNameField;
            }
            set {
                this.HomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string FirmDepartmentName {
            get {
                return this.FirmDepartmentNameField;
            }
            set {
                this.FirmDepartmentNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string FirmPositionName {
            get {
                return this.FirmPositionNameField;
            }
            set {
                this.FirmPositionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string ReportingManagerName {
            get {
                return this.ReportingManagerNameField;
            }
            set {
                this.ReportingManagerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string UserTypeCode {
            get {
                return this.UserTypeCodeField;
            }
            set {
                this.UserTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string HireTypeName {
            get {
                return this.HireTypeNameField;
            }
            set {
                this.HireTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public int ReportViewSecurityLevel {
            get {
                return this.ReportViewSecurityLevelField;
            }
            set {
                this.ReportViewSecurityLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=36)]
        public System.Guid FirmRegionGuid {
            get {
                return this.FirmRegionGuidField;
            }
            set {
                this.FirmRegionGuidField = value;
            }
        }
    }

    /// <summary>
    /// An object representing a firm staff assignment.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "FirmClientStaffAssignment", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2006/07/23/FirmClientStaffAssignment")]
    public class FirmClientStaffAssignment : EntityObject
    {

        private bool DefaultFlagField;

        private string DescriptionField;

        private System.Guid FirmGuidField;

        private string NameField;

        private long DisplaySeqNoField;

        [DataMemberAttribute]
        public bool DefaultFlag
        {
            get
            {
                return this.DefaultFlagField;
            }
            set
            {
                this.DefaultFlagField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true)]
        public System.Guid FirmGuid
        {
            get
            {
                return this.FirmGuidField;
            }
            set
            {
                this.FirmGuidField = value;
            }
        }

        [DataMemberAttribute]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [DataMemberAttribute(Order = 4)]
        public long DisplaySeqNo
        {
            get
            {
                return this.DisplaySeqNoField;
            }
            set
            {
                this.DisplaySeqNoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/15/CustomDetails")]
    public partial class CustomDetails : EntityObject {
        private string CustomCdField;
        
        private string CustomValueField;
        
        private System.DateTime CustomDateField;
        
        private System.Nullable<short> DisplaySeqNoField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomCd {
            get {
                return this.CustomCdField;
            }
            set {
                this.CustomCdField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomValue {
            get {
                return this.CustomValueField;
            }
            set {
                this.CustomValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime CustomDate {
            get {
                return this.CustomDateField;
            }
            set {
                this.CustomDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<short> DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmCustomClientSubType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/07/23/FirmCustomClientSubType")]
    public partial class FirmCustomClientSubType : MELRILIX.Pfx.MDS.Service.Client.EntityObject
    {
        
        private string NameField;

        private string DescriptionField;

        private long DisplaySeqNoField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public long DisplaySeqNo
        {
            get
            {
                return this.DisplaySeqNoField;
            }
            set
            {
                this.DisplaySeqNoField = value;
            }
        }
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClass", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Client")]
    public partial class ClientClass {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientClassCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FormattedSpouseName", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Client")]
    public partial class FormattedSpouseName {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuffixCode { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceHealth", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Client")]
    public partial class ServiceHealth {
    }
}
