using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;
using MELRILIX.Pfx.MDS.DataContracts;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.BusinessEntities;
using System.Runtime.Serialization;

namespace MELRILIX.Pfx.MDS.Service.ClientGroup
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "BusinessUnit", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/BusinessUnit")]
    public class BusinessUnit : EntityObject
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

        [DataMemberAttribute(IsRequired = true)]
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

        [DataMemberAttribute(IsRequired = true)]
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

        [DataMemberAttribute(IsRequired = true, Order = 2)]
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

        [DataMemberAttribute(IsRequired = true, Order = 3)]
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

        [DataMemberAttribute(IsRequired = true, Order = 4)]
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

        [DataMemberAttribute(IsRequired = true, Order = 5)]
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

        [DataMemberAttribute(Order = 6)]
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

        [DataMemberAttribute(Order = 7)]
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

        [DataMemberAttribute(Order = 8)]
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

        [DataMemberAttribute(IsRequired = true, Order = 9)]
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

        [DataMemberAttribute(IsRequired = true, Order = 10)]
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

    /// <summary>
    /// An object representing an office business unit 
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "OfficeBusinessUnit", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/OfficeBusinessUnit")]
    public class OfficeBusinessUnit : EntityObject
    {

        private System.Guid OfficeGuidField;

        private long OfficeBusinessUnitIntIDField;

        private string OfficeNameField;

        private bool IsSelectedForAssociationField;

        private System.Guid BusinessUnitGuidField;

        private string BusinessUnitNameField;

        [DataMemberAttribute(IsRequired = true)]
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

        [DataMemberAttribute(Order = 1)]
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

        [DataMemberAttribute(IsRequired = true, Order = 2)]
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

        [DataMemberAttribute(IsRequired = true, Order = 3)]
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

        [DataMemberAttribute(IsRequired = true, Order = 4)]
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

        [DataMemberAttribute(IsRequired = true, Order = 5)]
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

    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "BusinessUnitSetUp", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/09/BusinessUnitSetUp")]
    public class BusinessUnitSetUp : EntityObject
    {

        private System.Guid FirmGuidField;

        private BusinessUnitList BusinessUnitListField;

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

        [DataMemberAttribute(Order = 1)]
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
    }

    /// <summary>
    /// An object representing a Firm Region    
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "FirmRegion", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/06/07/FirmRegion")]
    public class FirmRegion : EntityObject
    {

        private string DescriptionField;

        private string NameField;

        private System.Guid FirmGuidField;

        private bool DefaultFlgField;

        private long DisplaySeqNoField;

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

        [DataMemberAttribute(IsRequired = true, Order = 2)]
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

        [DataMemberAttribute(IsRequired = true, Order = 3)]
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

        [DataMemberAttribute(IsRequired = true, Order = 4)]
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

    /// <summary>
    /// An object representing a firm line of business
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "FirmLineOfBusiness", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmLineOfBusiness")]
    public class FirmLineOfBusiness : EntityObject
    {

        private System.Guid FirmGuidField;

        private string NameField;

        private string DescriptionField;

        private System.Guid FirmLineofBusinessGUIDField;

        private long DisplaySeqNoField;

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

        [DataMemberAttribute(IsRequired = true)]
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

        [DataMemberAttribute(IsRequired = true, Order = 2)]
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

        [DataMemberAttribute(IsRequired = true, Order = 3)]
        public System.Guid FirmLineofBusinessGUID
        {
            get
            {
                return this.FirmLineofBusinessGUIDField;
            }
            set
            {
                this.FirmLineofBusinessGUIDField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 4)]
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

    /// <summary>
    /// An object representing a firm primary service type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "FirmPrimaryServiceType", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/08/10/FirmPrimaryServiceType")]
    public class FirmPrimaryServiceType : EntityObject
    {
        private System.Guid FirmGuidField;

        private string NameField;

        private string DescriptionField;

        private long DisplaySeqNoField;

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

        [DataMemberAttribute(IsRequired = true)]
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

        [DataMemberAttribute(IsRequired = true, Order = 2)]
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

        [DataMemberAttribute(IsRequired = true, Order = 3)]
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

    /// <summary>
    /// An object representing an individual client group.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ClientGroup", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2008/01/11/ClientGroup")]
    public class ClientGroup : EntityObject
    {
        
        private System.Guid FirmGuidField;
        
        private string GroupDescriptionField;
        
        private string GroupNameField;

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

        [DataMemberAttribute(IsRequired = true)]
        public string GroupDescription
        {
            get
            {
                return this.GroupDescriptionField;
            }
            set
            {
                this.GroupDescriptionField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true)]
        public string GroupName
        {
            get
            {
                return this.GroupNameField;
            }
            set
            {
                this.GroupNameField = value;
            }
        }
    }

    /// <summary>
    /// A collection of CustomDetails .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "CustomDetailsList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "CustomDetails")]
    public class CustomDetailsList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.CustomDetails>
    {
    }

    /// <summary>
    /// A collection of ClientStaffAssignment .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "ClientStaffAssignmentList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "ClientStaffAssignment")]
    public class ClientStaffAssignmentList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.ClientStaffAssignment>
    {
    }

    /// <summary>
    /// A collection of ClientGroupClient .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "ClientGroupClientList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "ClientGroupClient")]
    public class ClientGroupClientList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClient>
    {
    }

    /// <summary>
    /// A collection of TeamMembershipCriteriaDetail .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "TeamMembershipCriteriaDetailList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "TeamMembershipCriteriaDetail")]
    public class TeamMembershipCriteriaDetailList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.TeamMembershipCriteriaDetail>
    {
    }    

    /// <summary>
    /// A collection of BusinessUnit .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "BusinessUnitList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "BusinessUnit")]
    public class BusinessUnitList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnit>
    {
    }

    /// <summary>
    /// A collection of string .    
    /// </summary>    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "stringList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "string")]
    public class stringList : System.Collections.Generic.List<string>
    {
    }

    /// <summary>
    /// A collection of Address .    
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "AddressList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "Address")]
    public class AddressList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.Address>
    {
    }

    /// <summary>
    /// A collection of Phone .    
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "PhoneList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "Phone")]
    public class PhoneList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.Phone>
    {
    }

    /// <summary>
    /// A collection of OfficeBusinessUnit .    
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "OfficeBusinessUnitList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "OfficeBusinessUnit")]
    public class OfficeBusinessUnitList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.OfficeBusinessUnit>
    {
    }

    /// <summary>
    /// A collection of ClientGroup    
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [CollectionDataContractAttribute(Name = "ClientGroupList", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName = "ClientGroup")]
    public class ClientGroupList : System.Collections.Generic.List<MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup>
    {
    }

    /// <summary>
    /// An object identifying a client or client partner set along
    /// with column page index, and sorting requirements. 
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "PaginationIdentity", Namespace = "http://schemas.melrilix.com/ProSystemfx/MDS/2010/04/06/PaginationIdentity")]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientSortColumn))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetails))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetails))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.SortColumn))]
    [KnownType(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationFault))]
    [KnownType(typeof (Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail[]))]
    [KnownType(typeof(Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF.ValidationDetail))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.FaultContracts.SystemFaultContract))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.FaultContracts.ValidationFaultContract))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroup))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.EntityObject))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroupList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteriaList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.CustomDetailsList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientStaffAssignmentList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClientList))]    
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.TeamMembershipCriteriaDetailList))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetailsList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmOfficeList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.AddressList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.PhoneList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnitList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.OfficeBusinessUnitList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.stringList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmRegionList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmClientStaffAssignmentList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmLineOfBusinessList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmPrimaryServiceTypeList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetailsList))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientAssignedClientGroup))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentCriteria))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupClient))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientBase))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.CustomDetails))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientStaffAssignment))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteriaResults))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipCriteria))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.TeamMembershipCriteriaDetail))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupGeneralReferenceDetails))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupProfileSRDetails))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmOffice))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.BaseAddress))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.Address))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmAddressType))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.BasePhone))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.Phone))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmPhoneType))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnit))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.OfficeBusinessUnit))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.BusinessUnitSetUp))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmRegion))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmClientStaffAssignment))]
        [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmLineOfBusiness))]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.FirmPrimaryServiceType))]
    public class PaginationIdentity : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private long PageIndexField;

        private object SortColumnField;

        private bool SortOrderField;

        private long PageSizeField;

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

        [DataMemberAttribute(IsRequired = true)]
        public long PageIndex
        {
            get
            {
                return this.PageIndexField;
            }
            set
            {
                this.PageIndexField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true)]
        public object SortColumn
        {
            get
            {
                return this.SortColumnField;
            }
            set
            {
                this.SortColumnField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true)]
        public bool SortOrder
        {
            get
            {
                return this.SortOrderField;
            }
            set
            {
                this.SortOrderField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 3)]
        public long PageSize
        {
            get
            {
                return this.PageSizeField;
            }
            set
            {
                this.PageSizeField = value;
            }
        }
    }

    /// <summary>
    /// A client group membership identity object extended from ClientGroupAssignmentDetails to include membership information.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "ClientGroupMembershipDetails", Namespace = "http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.BusinessEntities")]
    public class ClientGroupMembershipDetails : MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupAssignmentDetails
    {

        private bool MeetCriteriaField;

        private bool AssignedFlagField;

        private string ClientNameField;

        private string ClientIdField;

        private string ClientSubordinateIDField;

        private string OfficeNameField;

        private string BusinessUnitNameField;

        private MELRILIX.Pfx.MDS.Service.ClientGroup.ClientStaffAssignmentList ClientStaffAssignmentsField;

        private string ClientTypeNameField;

        private string ClientClassNameField;

        private string FirmLineOfBusinessNameField;

        private string FirmPrimaryServiceTypeNameField;

        private bool ShareableFlagField;

        private string NAICNameField;

        [DataMemberAttribute]
        public bool MeetCriteria
        {
            get
            {
                return this.MeetCriteriaField;
            }
            set
            {
                this.MeetCriteriaField = value;
            }
        }

        [DataMemberAttribute(Order = 1)]
        public bool AssignedFlag
        {
            get
            {
                return this.AssignedFlagField;
            }
            set
            {
                this.AssignedFlagField = value;
            }
        }

        [DataMemberAttribute(Order = 2)]
        public string ClientName
        {
            get
            {
                return this.ClientNameField;
            }
            set
            {
                this.ClientNameField = value;
            }
        }

        [DataMemberAttribute(Order = 3)]
        public string ClientId
        {
            get
            {
                return this.ClientIdField;
            }
            set
            {
                this.ClientIdField = value;
            }
        }

        [DataMemberAttribute(Order = 4)]
        public string ClientSubordinateID
        {
            get
            {
                return this.ClientSubordinateIDField;
            }
            set
            {
                this.ClientSubordinateIDField = value;
            }
        }

        [DataMemberAttribute(Order = 5)]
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

        [DataMemberAttribute(Order = 6)]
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

        [DataMemberAttribute(Order = 7)]
        public MELRILIX.Pfx.MDS.Service.ClientGroup.ClientStaffAssignmentList ClientStaffAssignments
        {
            get
            {
                return this.ClientStaffAssignmentsField;
            }
            set
            {
                this.ClientStaffAssignmentsField = value;
            }
        }

        [DataMemberAttribute(Order = 8)]
        public string ClientTypeName
        {
            get
            {
                return this.ClientTypeNameField;
            }
            set
            {
                this.ClientTypeNameField = value;
            }
        }

        [DataMemberAttribute(Order = 9)]
        public string ClientClassName
        {
            get
            {
                return this.ClientClassNameField;
            }
            set
            {
                this.ClientClassNameField = value;
            }
        }

        [DataMemberAttribute(Order = 10)]
        public string FirmLineOfBusinessName
        {
            get
            {
                return this.FirmLineOfBusinessNameField;
            }
            set
            {
                this.FirmLineOfBusinessNameField = value;
            }
        }

        [DataMemberAttribute(Order = 11)]
        public string FirmPrimaryServiceTypeName
        {
            get
            {
                return this.FirmPrimaryServiceTypeNameField;
            }
            set
            {
                this.FirmPrimaryServiceTypeNameField = value;
            }
        }

        [DataMemberAttribute(Order = 12)]
        public bool ShareableFlag
        {
            get
            {
                return this.ShareableFlagField;
            }
            set
            {
                this.ShareableFlagField = value;
            }
        }

        [DataMemberAttribute(Order = 13)]
        public string NAICName
        {
            get
            {
                return this.NAICNameField;
            }
            set
            {
                this.NAICNameField = value;
            }
        }
    }

    /// <summary>
    /// An object indentifying a client identity including a group attribute and include/exclude directive.
    /// </summary>
    /// <remarks>
    /// This object is primarily for processing client group relation parameter.
    /// </remarks>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "ClientGroupAssignmentDetails", Namespace = "http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.BusinessEntities")]
    [KnownType(typeof(MELRILIX.Pfx.MDS.Service.ClientGroup.ClientGroupMembershipDetails))]
    public class ClientGroupAssignmentDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid ClientGuidField;

        private System.Guid ClientGroupGuidField;

        private bool ExcludeField;

        private bool IncludeField;

        private bool FinancialReportingGroupField;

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

        [DataMemberAttribute(IsRequired = true)]
        public System.Guid ClientGuid
        {
            get
            {
                return this.ClientGuidField;
            }
            set
            {
                this.ClientGuidField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 1)]
        public System.Guid ClientGroupGuid
        {
            get
            {
                return this.ClientGroupGuidField;
            }
            set
            {
                this.ClientGroupGuidField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 2)]
        public bool Exclude
        {
            get
            {
                return this.ExcludeField;
            }
            set
            {
                this.ExcludeField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 3)]
        public bool Include
        {
            get
            {
                return this.IncludeField;
            }
            set
            {
                this.IncludeField = value;
            }
        }

        [DataMemberAttribute(IsRequired = true, Order = 4)]
        public bool FinancialReportingGroup
        {
            get
            {
                return this.FinancialReportingGroupField;
            }
            set
            {
                this.FinancialReportingGroupField = value;
            }
        }
    }
}
