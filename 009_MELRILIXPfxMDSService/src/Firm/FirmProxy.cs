namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmOffice", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/20/FirmOffice")]
    public class FirmOffice : EntityObject
    {
        private System.Guid FirmGuidField;
        
        private string EmailIDField;
        
        private string BillingNameField;
        
        private string NameField;
        
        private string StatusField;
        
        private string WebPageURLField;
        
        private BaseAddress OfficeAddressField;
        
        private BasePhone OfficePhoneField;
        
        private bool IsPrimaryField;
        
        private System.Guid FirmRegionGuidField;
        
        private string FirmRegionNameField;
        
        private BusinessUnitList BusinessUnitListField;
        
        private string UILabelSettingsField;
        
        private int DisplaySeqNoField;
        
        private string EmailDisclosureNoteField;
        
        private bool UseFirmNoteFlagField;
        
        private string FirmEmailDisclosureNoteField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        private bool IsSelectedForAssociationField;
        
        private string EmailDisclosureNoteFormatField;
        
        private bool IsRegionModifiedField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string EmailID
        {
            get
            {
                return this.EmailIDField;
            }
            set
            {
                this.EmailIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string BillingName
        {
            get
            {
                return this.BillingNameField;
            }
            set
            {
                this.BillingNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string WebPageURL
        {
            get
            {
                return this.WebPageURLField;
            }
            set
            {
                this.WebPageURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public BaseAddress OfficeAddress
        {
            get
            {
                return this.OfficeAddressField;
            }
            set
            {
                this.OfficeAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public BasePhone OfficePhone
        {
            get
            {
                return this.OfficePhoneField;
            }
            set
            {
                this.OfficePhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool IsPrimary
        {
            get
            {
                return this.IsPrimaryField;
            }
            set
            {
                this.IsPrimaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Guid FirmRegionGuid
        {
            get
            {
                return this.FirmRegionGuidField;
            }
            set
            {
                this.FirmRegionGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string FirmRegionName
        {
            get
            {
                return this.FirmRegionNameField;
            }
            set
            {
                this.FirmRegionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public BusinessUnitList BusinessUnitList
        {
            get
            {
                return this.BusinessUnitListField;
            }
            set
            {
                this.BusinessUnitListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string UILabelSettings
        {
            get
            {
                return this.UILabelSettingsField;
            }
            set
            {
                this.UILabelSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int DisplaySeqNo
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string EmailDisclosureNote
        {
            get
            {
                return this.EmailDisclosureNoteField;
            }
            set
            {
                this.EmailDisclosureNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool UseFirmNoteFlag
        {
            get
            {
                return this.UseFirmNoteFlagField;
            }
            set
            {
                this.UseFirmNoteFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string FirmEmailDisclosureNote
        {
            get
            {
                return this.FirmEmailDisclosureNoteField;
            }
            set
            {
                this.FirmEmailDisclosureNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool SuccessFlag
        {
            get
            {
                return this.SuccessFlagField;
            }
            set
            {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public stringList ExceptionMessages
        {
            get
            {
                return this.ExceptionMessagesField;
            }
            set
            {
                this.ExceptionMessagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 19)]
        public bool IsSelectedForAssociation 
        {
            get
            {
                return this.IsSelectedForAssociationField;
            }
            set
            {
                this.IsSelectedForAssociationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public string EmailDisclosureNoteFormat
        {
            get
            {
                return this.EmailDisclosureNoteFormatField;
            }
            set
            {
                this.EmailDisclosureNoteFormatField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public bool IsRegionModified
        {
            get
            {
                return this.IsRegionModifiedField;
            }
            set
            {
                this.IsRegionModifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/19/BasePhone")]
    public class BasePhone : EntityObject
    {
        private System.Guid PrimaryPhoneTypeGuidField;
        
        private PhoneList PhoneListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PrimaryPhoneTypeGuid
        {
            get
            {
                return this.PrimaryPhoneTypeGuidField;
            }
            set
            {
                this.PrimaryPhoneTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PhoneList PhoneList
        {
            get
            {
                return this.PhoneListField;
            }
            set
            {
                this.PhoneListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/Phone")]
    public class Phone : EntityObject
    {
        private string NumberField;
        
        private string ExtensionField;
        
        private FirmPhoneType PhoneTypeField;
        
        private string CountryCodeField;
        
        private bool IsSIPNumberField;

        private bool IsPrimaryField;

        private string EmployeePlanSubEntityTypeCdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number
        {
            get
            {
                return this.NumberField;
            }
            set
            {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Extension
        {
            get
            {
                return this.ExtensionField;
            }
            set
            {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public FirmPhoneType PhoneType
        {
            get
            {
                return this.PhoneTypeField;
            }
            set
            {
                this.PhoneTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string CountryCode
        {
            get
            {
                return this.CountryCodeField;
            }
            set
            {
                this.CountryCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool IsSIPNumber
        {
            get
            {
                return this.IsSIPNumberField;
            }
            set
            {
                this.IsSIPNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public bool IsPrimary
        {
            get
            {
                return this.IsPrimaryField;
            }
            set
            {
                this.IsPrimaryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=6)]
        public string EmployeePlanSubEntityTypeCd
        {
            get
            {
                return this.EmployeePlanSubEntityTypeCdField;
            }
            set
            {
                this.EmployeePlanSubEntityTypeCdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
    public class FirmPhoneType : EntityObject
    {
        private string DescriptionField;
        
        private string NameField;
        
        private bool IsDefaultForNotificationsField;
        
        private byte DefaultSequenceNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsDefaultForNotifications
        {
            get
            {
                return this.IsDefaultForNotificationsField;
            }
            set
            {
                this.IsDefaultForNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DefaultSequenceNumber
        {
            get
            {
                return this.DefaultSequenceNumberField;
            }
            set
            {
                this.DefaultSequenceNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WelcomeDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/08/06/WelcomeDetails")]
    public class WelcomeDetails : EntityObject
    {
        private System.Guid FirmGuidField;
        
        private string CentralEmailAddressField;
        
        private string StaffIdField;
        
        private string FirstNameField;
        
        private string MiddleNameField;
        
        private string LastNameField;
        
        private string ReportNameField;
        
        private string HonorificCdField;
        
        private string SuffixCdField;
        
        private bool IsDefaultAdminStaffConfiguredFlgField;
        
        private string UserTypeCdField;
        
        private System.Guid UserGuidField;
        
        private string HonorificNameField;
        
        private string SuffixNameField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=1)]
        public string CentralEmailAddress
        {
            get
            {
                return this.CentralEmailAddressField;
            }
            set
            {
                this.CentralEmailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=2)]
        public string StaffId
        {
            get
            {
                return this.StaffIdField;
            }
            set
            {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=3)]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=4)]
        public string MiddleName
        {
            get
            {
                return this.MiddleNameField;
            }
            set
            {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=5)]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=6)]
        public string ReportName
        {
            get
            {
                return this.ReportNameField;
            }
            set
            {
                this.ReportNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=7)]
        public string HonorificCd
        {
            get
            {
                return this.HonorificCdField;
            }
            set
            {
                this.HonorificCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=8)]
        public string SuffixCd
        {
            get
            {
                return this.SuffixCdField;
            }
            set
            {
                this.SuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=9)]
        public bool IsDefaultAdminStaffConfiguredFlg
        {
            get
            {
                return this.IsDefaultAdminStaffConfiguredFlgField;
            }
            set
            {
                this.IsDefaultAdminStaffConfiguredFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=10)]
        public string UserTypeCd
        {
            get
            {
                return this.UserTypeCdField;
            }
            set
            {
                this.UserTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=11)]
        public System.Guid UserGuid
        {
            get
            {
                return this.UserGuidField;
            }
            set
            {
                this.UserGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 12)]
        public string HonorificName
        {
            get
            {
                return this.HonorificNameField;
            }
            set
            {
                this.HonorificNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        public string SuffixName
        {
            get
            {
                return this.SuffixNameField;
            }
            set
            {
                this.SuffixNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Firm", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/16/Firm")]
    public class Firm : EntityObject
    {
        private string AcronymField;
        
        private bool IsActiveField;
        
        private bool AllowOutlookSyncField;
        
        private string BusinessNameField;
        
        private bool FinancialChangeIncludeTaxField;
        
        private System.DateTime FinancialChangeLastPostDateTimeField;
        
        private string LongNameField;
        
        private bool HasSalesTaxExemptionField;
        
        private string ShortNameField;
        
        private System.DateTime TermDateTimeField;
        
        private bool HasUseOutlookInterfaceField;
        
        private byte StatusField;
        
        private FirmEmailServer EmailServerConfigurationField;
        
        private PhoneMask PhoneMaskField;
        
        private FirmLanguageList LanguageListField;
        
        private FirmKeyTerminologyList KeyTerminologyListField;
        
        private FirmPhoneTypeList PhoneLabelsField;
        
        private FirmAddressTypeList AddressLabelsField;
        
        private FirmInstantMessengerTypeList InstantMessengerLabelsField;
        
        private FirmEmailTypeList EmailLabelsField;
        
        private FirmOfficeList OfficesField;
        
        private FirmRegionList RegionListField;
        
        private FirmDepartmentList DepartmentListField;
        
        private FirmAreaOfExpertiseList FirmAreaOfExpertiseListField;
        
        private FirmAreaOfExpertiseLevelList FirmAreaOfExpertiseLevelListField;
        
        private FirmPositionList FirmPositionListField;
        
        private FirmStaffCustomFieldList FirmStaffCustomFieldListField;
        
        private FirmInstantMessengerProviderList FirmInstantMessengerProviderListField;
        
        private bool UseClientSubIDFlgField;
        
        private string DefaultClientSubIDField;
        
        private string PhoneMaskFormatCdField;
        
        private string PhoneExtMaskFormatCdField;
        
        private string SortNameFormatCdField;
        
        private string ReportNameFormatCdField;
        
        private bool ScionAccessFlgField;
        
        private bool ArmAccessFlgField;
        
        private System.DateTime KeyGenerationDtTmField;

        private int LocaleIntIDField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Acronym
        {
            get
            {
                return this.AcronymField;
            }
            set
            {
                this.AcronymField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsActive
        {
            get
            {
                return this.IsActiveField;
            }
            set
            {
                this.IsActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool AllowOutlookSync
        {
            get
            {
                return this.AllowOutlookSyncField;
            }
            set
            {
                this.AllowOutlookSyncField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string BusinessName
        {
            get
            {
                return this.BusinessNameField;
            }
            set
            {
                this.BusinessNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool FinancialChangeIncludeTax
        {
            get
            {
                return this.FinancialChangeIncludeTaxField;
            }
            set
            {
                this.FinancialChangeIncludeTaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime FinancialChangeLastPostDateTime
        {
            get
            {
                return this.FinancialChangeLastPostDateTimeField;
            }
            set
            {
                this.FinancialChangeLastPostDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string LongName
        {
            get
            {
                return this.LongNameField;
            }
            set
            {
                this.LongNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool HasSalesTaxExemption
        {
            get
            {
                return this.HasSalesTaxExemptionField;
            }
            set
            {
                this.HasSalesTaxExemptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ShortName
        {
            get
            {
                return this.ShortNameField;
            }
            set
            {
                this.ShortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.DateTime TermDateTime
        {
            get
            {
                return this.TermDateTimeField;
            }
            set
            {
                this.TermDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public bool HasUseOutlookInterface
        {
            get
            {
                return this.HasUseOutlookInterfaceField;
            }
            set
            {
                this.HasUseOutlookInterfaceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public byte Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public FirmEmailServer EmailServerConfiguration
        {
            get
            {
                return this.EmailServerConfigurationField;
            }
            set
            {
                this.EmailServerConfigurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public PhoneMask PhoneMask
        {
            get
            {
                return this.PhoneMaskField;
            }
            set
            {
                this.PhoneMaskField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public FirmLanguageList LanguageList
        {
            get
            {
                return this.LanguageListField;
            }
            set
            {
                this.LanguageListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public FirmKeyTerminologyList KeyTerminologyList
        {
            get
            {
                return this.KeyTerminologyListField;
            }
            set
            {
                this.KeyTerminologyListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public FirmPhoneTypeList PhoneLabels
        {
            get
            {
                return this.PhoneLabelsField;
            }
            set
            {
                this.PhoneLabelsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public FirmAddressTypeList AddressLabels
        {
            get
            {
                return this.AddressLabelsField;
            }
            set
            {
                this.AddressLabelsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public FirmInstantMessengerTypeList InstantMessengerLabels
        {
            get
            {
                return this.InstantMessengerLabelsField;
            }
            set
            {
                this.InstantMessengerLabelsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public FirmEmailTypeList EmailLabels
        {
            get
            {
                return this.EmailLabelsField;
            }
            set
            {
                this.EmailLabelsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public FirmOfficeList Offices
        {
            get
            {
                return this.OfficesField;
            }
            set
            {
                this.OfficesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public FirmRegionList RegionList
        {
            get
            {
                return this.RegionListField;
            }
            set
            {
                this.RegionListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public FirmDepartmentList DepartmentList
        {
            get
            {
                return this.DepartmentListField;
            }
            set
            {
                this.DepartmentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public FirmAreaOfExpertiseList FirmAreaOfExpertiseList
        {
            get
            {
                return this.FirmAreaOfExpertiseListField;
            }
            set
            {
                this.FirmAreaOfExpertiseListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public FirmAreaOfExpertiseLevelList FirmAreaOfExpertiseLevelList
        {
            get
            {
                return this.FirmAreaOfExpertiseLevelListField;
            }
            set
            {
                this.FirmAreaOfExpertiseLevelListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public FirmPositionList FirmPositionList
        {
            get
            {
                return this.FirmPositionListField;
            }
            set
            {
                this.FirmPositionListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public FirmStaffCustomFieldList FirmStaffCustomFieldList
        {
            get
            {
                return this.FirmStaffCustomFieldListField;
            }
            set
            {
                this.FirmStaffCustomFieldListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public FirmInstantMessengerProviderList FirmInstantMessengerProviderList
        {
            get
            {
                return this.FirmInstantMessengerProviderListField;
            }
            set
            {
                this.FirmInstantMessengerProviderListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public bool UseClientSubIDFlg
        {
            get
            {
                return this.UseClientSubIDFlgField;
            }
            set
            {
                this.UseClientSubIDFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string DefaultClientSubID
        {
            get
            {
                return this.DefaultClientSubIDField;
            }
            set
            {
                this.DefaultClientSubIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string PhoneMaskFormatCd
        {
            get
            {
                return this.PhoneMaskFormatCdField;
            }
            set
            {
                this.PhoneMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string PhoneExtMaskFormatCd
        {
            get
            {
                return this.PhoneExtMaskFormatCdField;
            }
            set
            {
                this.PhoneExtMaskFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public string SortNameFormatCd
        {
            get
            {
                return this.SortNameFormatCdField;
            }
            set
            {
                this.SortNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string ReportNameFormatCd
        {
            get
            {
                return this.ReportNameFormatCdField;
            }
            set
            {
                this.ReportNameFormatCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public bool ScionAccessFlg
        {
            get
            {
                return this.ScionAccessFlgField;
            }
            set
            {
                this.ScionAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public bool ArmAccessFlg
        {
            get
            {
                return this.ArmAccessFlgField;
            }
            set
            {
                this.ArmAccessFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public System.DateTime KeyGenerationDtTm
        {
            get
            {
                return this.KeyGenerationDtTmField;
            }
            set
            {
                this.KeyGenerationDtTmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order = 37)]
        public int LocaleIntID
        {
            get
            {
                return this.LocaleIntIDField;
            }
            set
            {
                this.LocaleIntIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmEmailServer", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/11/FirmEmailServer")]
    public class FirmEmailServer : EntityObject
    {
        private string AuthPasswordField;
        
        private string CentralEmailAddressField;
        
        private string AddressField;
        
        private string PortField;
        
        private short TimeoutField;
        
        private bool IsAuthRequiredField;
        
        private string AuthUserNameField;
        
        private string EmailDisclosureNoteField;
        
        private string EmailDisclosureNoteFormatField;
        
        private string FromEmailDisplayNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthPassword
        {
            get
            {
                return this.AuthPasswordField;
            }
            set
            {
                this.AuthPasswordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CentralEmailAddress
        {
            get
            {
                return this.CentralEmailAddressField;
            }
            set
            {
                this.CentralEmailAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Address
        {
            get
            {
                return this.AddressField;
            }
            set
            {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Port
        {
            get
            {
                return this.PortField;
            }
            set
            {
                this.PortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public short Timeout
        {
            get
            {
                return this.TimeoutField;
            }
            set
            {
                this.TimeoutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsAuthRequired
        {
            get
            {
                return this.IsAuthRequiredField;
            }
            set
            {
                this.IsAuthRequiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string AuthUserName
        {
            get
            {
                return this.AuthUserNameField;
            }
            set
            {
                this.AuthUserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string EmailDisclosureNote
        {
            get
            {
                return this.EmailDisclosureNoteField;
            }
            set
            {
                this.EmailDisclosureNoteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string EmailDisclosureNoteFormat
        {
            get
            {
                return this.EmailDisclosureNoteFormatField;
            }
            set
            {
                this.EmailDisclosureNoteFormatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string FromEmailDisplayName
        {
            get
            {
                return this.FromEmailDisplayNameField;
            }
            set
            {
                this.FromEmailDisplayNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PhoneMask", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2006/12/24/PhoneMask")]
    public class PhoneMask : EntityObject
    {
        private string NumberField;
        
        private string ExtensionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Number
        {
            get
            {
                return this.NumberField;
            }
            set
            {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Extension
        {
            get
            {
                return this.ExtensionField;
            }
            set
            {
                this.ExtensionField = value;
            }
        }
    }
}
