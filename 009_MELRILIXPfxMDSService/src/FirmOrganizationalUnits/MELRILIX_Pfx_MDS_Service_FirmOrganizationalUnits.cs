namespace MELRILIX.Pfx.MDS.Service.FirmOrganizationalUnits
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmOffice))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(BaseAddress))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(Address))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmAddressType))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(BasePhone))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(Phone))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmPhoneType))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessUnit))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(OfficeBusinessUnit))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmDepartment))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmClientStaffAssignment))]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmRegion))]
	[System.Runtime.Serialization.DataContractAttribute(Name="EntityObject", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/03/07/EntityObject")]
	public partial class EntityObject : object, System.Runtime.Serialization.IExtensibleDataObject
	{
		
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
		
		public System.Runtime.Serialization.ExtensionDataObject ExtensionData
		{
			get
			{
				return this.extensionDataField;
			}
			set
			{
				this.extensionDataField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid Guid
		{
			get
			{
				return this.GuidField;
			}
			set
			{
				this.GuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ParentGuid
		{
			get
			{
				return this.ParentGuidField;
			}
			set
			{
				this.ParentGuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(2))]
		public string LastUpdatedBy
		{
			get
			{
				return this.LastUpdatedByField;
			}
			set
			{
				this.LastUpdatedByField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(3))]
		public System.DateTime LastUpdatedDateTime
		{
			get
			{
				return this.LastUpdatedDateTimeField;
			}
			set
			{
				this.LastUpdatedDateTimeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(4))]
		public string CreatedBy
		{
			get
			{
				return this.CreatedByField;
			}
			set
			{
				this.CreatedByField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(5))]
		public System.DateTime CreatedDateTime
		{
			get
			{
				return this.CreatedDateTimeField;
			}
			set
			{
				this.CreatedDateTimeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(6))]
		public bool HasChanged
		{
			get
			{
				return this.HasChangedField;
			}
			set
			{
				this.HasChangedField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(7))]
		public bool IsDeleted
		{
			get
			{
				return this.IsDeletedField;
			}
			set
			{
				this.IsDeletedField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(8))]
		public bool IsNew
		{
			get
			{
				return this.IsNewField;
			}
			set
			{
				this.IsNewField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(9))]
		public byte[] TimeStamp
		{
			get
			{
				return this.TimeStampField;
			}
			set
			{
				this.TimeStampField = value;
			}
		}
	}
	

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="FirmOffice", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/03/20/FirmOffice")]
	public partial class FirmOffice : EntityObject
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(1))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = (4))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(5))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(6))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(7))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(8))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(9))]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = (10))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(11))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(12))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(13))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(14))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(15))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(16))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(17))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(18))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(19))]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order = (20))]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order = (21))]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="BaseAddress", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/07/19/BaseAddress")]
	public partial class BaseAddress : EntityObject
	{
		
		private System.Guid MailingAddrTypeGuidField;
		
		private System.Guid PrimaryAddrTypeGuidField;
		
		private AddressList AddressesField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid MailingAddrTypeGuid
		{
			get
			{
				return this.MailingAddrTypeGuidField;
			}
			set
			{
				this.MailingAddrTypeGuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid PrimaryAddrTypeGuid
		{
			get
			{
				return this.PrimaryAddrTypeGuidField;
			}
			set
			{
				this.PrimaryAddrTypeGuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(2))]
		public AddressList Addresses
		{
			get
			{
				return this.AddressesField;
			}
			set
			{
				this.AddressesField = value;
			}
		}
	}
	

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2006/12/24/Address")]
	public partial class Address : EntityObject
	{
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public string AddressLine1
		{
			get
			{
				return this.AddressLine1Field;
			}
			set
			{
				this.AddressLine1Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string AddressLine2
		{
			get
			{
				return this.AddressLine2Field;
			}
			set
			{
				this.AddressLine2Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string AddressLine3
		{
			get
			{
				return this.AddressLine3Field;
			}
			set
			{
				this.AddressLine3Field = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public string City
		{
			get
			{
				return this.CityField;
			}
			set
			{
				this.CityField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public string Country
		{
			get
			{
				return this.CountryField;
			}
			set
			{
				this.CountryField = value;
			}
		}

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string PostalCode
        {
			get
			{
				return this.PostalCodeField;
			}
			set
			{
				this.PostalCodeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public string StateOrRegion
		{
			get
			{
				return this.StateOrRegionField;
			}
			set
			{
				this.StateOrRegionField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(7))]
		public FirmAddressType AddressType
		{
			get
			{
				return this.AddressTypeField;
			}
			set
			{
				this.AddressTypeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(8))]
		public bool IsMailingAddress
		{
			get
			{
				return this.IsMailingAddressField;
			}
			set
			{
				this.IsMailingAddressField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(9))]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = (10))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(11))]
		public string StateCode
		{
			get
			{
				return this.StateCodeField;
			}
			set
			{
				this.StateCodeField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(12))]
		public string AptOrSuiteNo
		{
			get
			{
				return this.AptOrSuiteNoField;
			}
			set
			{
				this.AptOrSuiteNoField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(13))]
		public string CountryName
		{
			get
			{
				return this.CountryNameField;
			}
			set
			{
				this.CountryNameField = value;
			}
		}
	}
	

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="FirmAddressType", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/03/16/FirmAddressType")]
	public partial class FirmAddressType : EntityObject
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="BasePhone", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/07/19/BasePhone")]
	public partial class BasePhone : EntityObject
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(1))]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2006/12/24/Phone")]
	public partial class Phone : EntityObject
	{
		
		private string NumberField;
		
		private string ExtensionField;
		
		private FirmPhoneType PhoneTypeField;
		
		private string CountryCodeField;
		
		private bool IsSIPNumberField;
		
		private bool IsPrimaryField;
		
		private string EmployeePlanSubEntityTypeCdField;
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(1))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(4))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(5))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(6))]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="FirmPhoneType", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2006/12/24/FirmPhoneType")]
	public partial class FirmPhoneType : EntityObject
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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
	[System.Runtime.Serialization.DataContractAttribute(Name="BusinessUnit", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/08/09/BusinessUnit")]
	public partial class BusinessUnit : EntityObject
	{
		
		private System.Guid BusinessUnitGUIDField;
		
		private string NameField;
		
		private string DescriptionField;
		
		private OfficeBusinessUnitList OfficeBusinessUnitListField;
		
		private bool DefaultFlgField;
		
		private byte DisplaySeqNoField;
		
		private string EmailDisclosureNoteField;
		
		private bool UseFirmNoteFlagField;
		
		private string FirmEmailDisclosureNoteField;
		
		private bool IsSelectedForAssociationField;

        private string EmailDisclosureNoteFormatField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public System.Guid BusinessUnitGUID
		{
			get
			{
				return this.BusinessUnitGUIDField;
			}
			set
			{
				this.BusinessUnitGUIDField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
		public OfficeBusinessUnitList OfficeBusinessUnitList
		{
			get
			{
				return this.OfficeBusinessUnitListField;
			}
			set
			{
				this.OfficeBusinessUnitListField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(4))]
		public bool DefaultFlg
		{
			get
			{
				return this.DefaultFlgField;
			}
			set
			{
				this.DefaultFlgField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(5))]
		public byte DisplaySeqNo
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(6))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(7))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(8))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(9))]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = (10))]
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
    }
	

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="OfficeBusinessUnit", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/08/09/OfficeBusinessUnit")]
	public partial class OfficeBusinessUnit : EntityObject
	{
		
		private System.Guid OfficeGuidField;
		
		private long OfficeBusinessUnitIntIDField;
		
		private string OfficeNameField;
		
		private bool IsSelectedForAssociationField;
		
		private System.Guid BusinessUnitGuidField;
		
		private string BusinessUnitNameField;
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
		public System.Guid OfficeGuid
		{
			get
			{
				return this.OfficeGuidField;
			}
			set
			{
				this.OfficeGuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(1))]
		public long OfficeBusinessUnitIntID
		{
			get
			{
				return this.OfficeBusinessUnitIntIDField;
			}
			set
			{
				this.OfficeBusinessUnitIntIDField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
		public string OfficeName
		{
			get
			{
				return this.OfficeNameField;
			}
			set
			{
				this.OfficeNameField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(4))]
		public System.Guid BusinessUnitGuid
		{
			get
			{
				return this.BusinessUnitGuidField;
			}
			set
			{
				this.BusinessUnitGuidField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(5))]
		public string BusinessUnitName
		{
			get
			{
				return this.BusinessUnitNameField;
			}
			set
			{
				this.BusinessUnitNameField = value;
			}
		}
	}
	

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="FirmDepartment", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2007/03/20/FirmDepartment")]
	public partial class FirmDepartment : EntityObject
	{
		
		private string DescriptionField;
		
		private string NameField;
		
		private System.Guid FirmGuidField;
		
		private long DisplaySeqNoField;
		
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(2))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order=(3))]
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

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="FirmClientStaffAssignment", Namespace="http://schemas.vendor.example/ProSystemfx/MDS/2006/07/23/FirmClientStaffAssignment")]
	public partial class FirmClientStaffAssignment : EntityObject
	{
		
		private bool DefaultFlagField;
		
		private string DescriptionField;
		
		private System.Guid FirmGuidField;
		
		private string NameField;
		
		private long DisplaySeqNoField;
		
		private bool ReferringStaffFlagField;
		
		private bool ProspectOwnerFlagField;
		
		private bool MelrilixIqFlagField;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(4))]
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
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(5))]
		public bool ProspectOwnerFlag
		{
			get
			{
				return this.ProspectOwnerFlagField;
			}
			set
			{
				this.ProspectOwnerFlagField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(6))]
		public bool ReferringStaffFlag
		{
			get
			{
				return this.ReferringStaffFlagField;
			}
			set
			{
				this.ReferringStaffFlagField = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute(Order=(7))]
		public bool MelrilixIqFlag
		{
			get
			{
				return this.MelrilixIqFlagField;
			}
			set
			{
				this.MelrilixIqFlagField = value;
			}
		}
	}
}
