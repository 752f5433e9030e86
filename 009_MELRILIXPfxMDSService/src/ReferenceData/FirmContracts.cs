using ClientType = MELRILIX.Pfx.MDS.Service.Client.ClientType;
// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for Firm.
namespace MELRILIX.Pfx.MDS.Service.ReferenceData {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmReason", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmReason")]
    public class FirmReason : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string DescriptionField;
        
        private string ReasonTypeCdField;
        
        private string NameField;

        private byte DisplaySeqNoField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ReasonTypeCd {
            get {
                return this.ReasonTypeCdField;
            }
            set {
                this.ReasonTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public byte DisplaySeqNo {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustomFieldUICategory", Namespace="http://schemas.melrilix.example/ProSystemfx/MDS/2008/01/18/ClientCustomFieldUICategory")]
    public class ClientCustomFieldUICategory : MELRILIX.Pfx.MDS.Service.ReferenceData.EntityObject {
        
        private string ClientCustomFieldUICategoryCdField;
        
        private string DescriptionField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientCustomFieldUICategoryCd {
            get {
                return this.ClientCustomFieldUICategoryCdField;
            }
            set {
                this.ClientCustomFieldUICategoryCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/EntityObject")]
    public class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid GuidField;
        
        private System.Guid ParentGuidField;
        
        private string LastUpdatedByField;
        
        private System.DateTime LastUpdatedDateTimeField;
        
        private string CreatedByField;
        
        private System.DateTime CreatedDateTimeField;
        
        private bool HasChangedField;
        
        private bool IsDeletedField;
        
        private bool IsNewField;
        
        private byte[] TimeStampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentGuid {
            get {
                return this.ParentGuidField;
            }
            set {
                this.ParentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastUpdatedBy {
            get {
                return this.LastUpdatedByField;
            }
            set {
                this.LastUpdatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime LastUpdatedDateTime {
            get {
                return this.LastUpdatedDateTimeField;
            }
            set {
                this.LastUpdatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime CreatedDateTime {
            get {
                return this.CreatedDateTimeField;
            }
            set {
                this.CreatedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BusinessCodeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BusinessCode")]
    public class BusinessCodeList : System.Collections.Generic.List<BusinessCode> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientClassList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientClass")]
    public class ClientClassList : System.Collections.Generic.List<ClientClass> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientStatusList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientStatus")]
    public class ClientStatusList : System.Collections.Generic.List<ClientStatus> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientType")]
    public class ClientTypeList : System.Collections.Generic.List<ClientType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ComparisonOperatorTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ComparisonOperatorType")]
    public class ComparisonOperatorTypeList : System.Collections.Generic.List<ComparisonOperatorType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="CorporationTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="CorporationType")]
    public class CorporationTypeList : System.Collections.Generic.List<CorporationType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="CountryList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Country")]
    public class CountryList : System.Collections.Generic.List<Country> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="CustomFieldDataTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="CustomFieldDataType")]
    public class CustomFieldDataTypeList : System.Collections.Generic.List<CustomFieldDataType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="HireTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="HireType")]
    public class HireTypeList : System.Collections.Generic.List<HireType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="HonorificList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Honorific")]
    public class HonorificList : System.Collections.Generic.List<Honorific> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="KeyTerminologyList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="KeyTerminology")]
    public class KeyTerminologyList : System.Collections.Generic.List<KeyTerminology> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="LogicalOperatorTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="LogicalOperatorType")]
    public class LogicalOperatorTypeList : System.Collections.Generic.List<LogicalOperatorType> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LuData", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class LuData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MaritalStatusList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="MaritalStatus")]
    public class MaritalStatusList : System.Collections.Generic.List<MaritalStatus> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PartnershipTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="PartnershipType")]
    public class PartnershipTypeList : System.Collections.Generic.List<PartnershipType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PositionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Position")]
    public class PositionList : System.Collections.Generic.List<Position> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="SalaryTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="SalaryType")]
    public class SalaryTypeList : System.Collections.Generic.List<SalaryType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffCustomFieldUICategoryList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffCustomFieldUICategory")]
    public class StaffCustomFieldUICategoryList : System.Collections.Generic.List<StaffCustomFieldUICategory> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StaffStatusList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StaffStatus")]
    public class StaffStatusList : System.Collections.Generic.List<StaffStatus> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StateClassList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StateClass")]
    public class StateClassList : System.Collections.Generic.List<StateClass> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="StateProvinceList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="StateProvince")]
    public class StateProvinceList : System.Collections.Generic.List<StateProvince> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="SuffixList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Suffix")]
    public class SuffixList : System.Collections.Generic.List<Suffix> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="TeamMembershipOperandTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TeamMembershipOperandType")]
    public class TeamMembershipOperandTypeList : System.Collections.Generic.List<TeamMembershipOperandType> {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="UserTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="UserType")]
    public class UserTypeList : System.Collections.Generic.List<UserType> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Recipient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Recipient {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessCode", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class BusinessCode {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NAIC { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Category { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientClass", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class ClientClass {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientClassCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class ClientStatus {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientStatusCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ComparisonOperatorType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class ComparisonOperatorType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CorporationType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class CorporationType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CorporationTypeCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Country", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Country {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Abbreviation { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CustomFieldDataType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class CustomFieldDataType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomFieldDataTypeCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="HireType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class HireType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Honorific", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Honorific {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="KeyTerminology", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class KeyTerminology {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LogicalOperatorType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class LogicalOperatorType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="MaritalStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class MaritalStatus {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PartnershipType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class PartnershipType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnershipTypeCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Position", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Position {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SalaryType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class SalaryType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffCustomFieldUICategory", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class StaffCustomFieldUICategory {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StaffStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class StaffStatus {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StateClass", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class StateClass {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="StateProvince", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class StateProvince {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateProvinceCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AbbreviatedName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LongName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Suffix", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class Suffix {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte DisplaySeqNo { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMembershipOperandType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class TeamMembershipOperandType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UserType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/ReferenceData")]
    public partial class UserType {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserTypeCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
    }
}
