using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF;
using MELRILIX.Pfx.MDS.FaultContracts;
using MELRILIX.Pfx.MDS.DataContracts;

namespace MELRILIX.Pfx.MDS.Service.Firm
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using MELRILIX.Pfx.MDS.DataContracts;
    using MELRILIX.Pfx.MDS.FaultContracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCriteria", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/03/07/QueryCriteria")]
    public class QueryCriteria :Criteria 
    {
        
        private System.Guid FirmGuidField;
        
        private long TimestampField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmGuid 
        {
            get { return FirmGuidField; }
            set { FirmGuidField = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Timestamp 
        {
            get { return TimestampField; }
            set { TimestampField = value; }
        }
    }

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Firm")]
    public class FirmList : List<Firm> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmOfficeBusinessUnitResultList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmOfficeBusinessUnitResult")]
    public class FirmOfficeBusinessUnitResultList : List<FirmOfficeBusinessUnitResult> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationalDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/01/12/OrganizationalDetails")]
    public class OrganizationalDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid OfficeGuidField;
        
        private System.Guid BusinessUnitGuidField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ProjectRoleList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ProjectRole")]
    public class ProjectRoleList : List<ProjectRole> {
	}
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmNoteCategoryList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmNoteCategory")]
    public class FirmNoteCategoryList : List<FirmNoteCategory> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmContactCategoryList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmContactCategory")]
    public class FirmContactCategoryList : List<FirmContactCategory> {
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmPrimaryServiceTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmPrimaryServiceType")]
    public class FirmPrimaryServiceTypeList : List<FirmPrimaryServiceType> {
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="AuditEntityFields", Namespace="AEF")]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Firm.ESignAccount))]
[System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Firm.TemplateDetails))]
	public class AuditEntityFields
	{
		private string m_LastUpdatedBy;
		private System.DateTime m_LastUpdatedDateTime;
		[System.Runtime.Serialization.DataMemberAttribute(Name = "CB", IsRequired = false, Order = 3)]
		private string m_CreatedBy;
		private System.DateTime m_CreatedDateTime;
		protected bool m_HasChanged;
		protected bool m_IsDeleted;
		protected bool m_IsNew;
		private byte[] m_Timestamp;
		[System.Runtime.Serialization.DataMemberAttribute(Name = "LB", Order = 1, IsRequired = false)]
		public string LastUpdatedBy
		{
			get
			{
				return this.m_LastUpdatedBy;
			}
			set
			{
				this.m_LastUpdatedBy = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name = "LDT", Order = 2, IsRequired = false)]
		public System.DateTime LastUpdatedDateTime
		{
			get
			{
				return this.m_LastUpdatedDateTime;
			}
			set
			{
				this.m_LastUpdatedDateTime = value;
			}
		}
		public string CreatedBy
		{
			get
			{
				return this.m_CreatedBy;
			}
			set
			{
				this.m_CreatedBy = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(Name = "CDT", IsRequired = false, Order = 4)]
        public System.DateTime CreatedDateTime
		{
			get
			{
				return this.m_CreatedDateTime;
			}
			set
			{
				this.m_CreatedDateTime = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(Name = "HC", IsRequired = false, Order = 5)]
		public bool HasChanged
		{
			get
			{
				return this.m_HasChanged;
			}
			set
			{
				this.m_HasChanged = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name = "DEL", IsRequired = false, Order = 6)]
		public bool IsDeleted
		{
			get
			{
				return this.m_IsDeleted;
			}
			set
			{
				this.m_IsDeleted = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(Name = "IN", IsRequired = false, Order = 7)]
		public bool IsNew
		{
			get
			{
				return this.m_IsNew;
			}
			set
			{
				this.m_IsNew = value;
			}
		}
		[System.Runtime.Serialization.DataMemberAttribute(Name = "TS", IsRequired = false, Order = 8)]
		public byte[] Timestamp
		{
			get
			{
				return this.m_Timestamp;
			}
			set
			{
				this.m_Timestamp = value;
			}
		}
	}

	[System.Runtime.Serialization.DataContractAttribute(Namespace = "ESAT", Name = "ESignAuthenticationDetails")]
	public class ESignAuthenticationDetails : AuditEntityFields
	{

		private string m_ESignAuthToken;
		private string m_ESignContextIdentifier;

		[System.Runtime.Serialization.DataMemberAttribute(Name = "A", Order = 1, IsRequired = false)]
		public string ESignAuthToken
		{
			get
			{
				return this.m_ESignAuthToken;
			}
			set
			{
				this.m_ESignAuthToken = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name = "C", Order = 2, IsRequired = false)]
		public string ESignContextIdentifier
		{
			get
			{
				return this.m_ESignContextIdentifier;
			}
			set
			{
				this.m_ESignContextIdentifier = value;
			}
		}
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ESignAccount", Namespace="ESA")]
	public class ESignAccount:AuditEntityFields
    {
        
        private string m_FirstName;
        
        private string m_LastName;
        
        private string emailAddress;
        
        private System.Guid m_ContextID;
        
        private string userID;
        
        private string password;

		private TemplateDetailsList selectedTemplateList;

		[System.Runtime.Serialization.DataMemberAttribute(Name = "F", Order = 1, IsRequired = true)]
		public string FirstName
        {
            get
            {
                return this.m_FirstName;
            }
            set
            {
                this.m_FirstName = value;
            }
        }
        
		[System.Runtime.Serialization.DataMemberAttribute(Name = "L", Order = 2, IsRequired = true)]
		public string LastName
        {
            get
            {
                return this.m_LastName;
            }
            set
            {
                this.m_LastName = value;
            }
        }
        
		[System.Runtime.Serialization.DataMemberAttribute(Name = "E", Order = 3, IsRequired = true)]
		public string EmailAddress
        {
            get
            {
                return this.emailAddress;
            }
            set
            {
                this.emailAddress = value;
            }
        }
        
		[System.Runtime.Serialization.DataMemberAttribute(Name = "C", Order = 4, IsRequired = true)]
		public System.Guid ContextID
        {
            get
            {
                return this.m_ContextID;
            }
            set
            {
                this.m_ContextID = value;
            }
        }
        
		[System.Runtime.Serialization.DataMemberAttribute(Name = "U", Order = 5, IsRequired = true)]
		public string UserID
        {
            get
            {
                return this.userID;
            }
            set
            {
                this.userID = value;
            }
        }
        
		[System.Runtime.Serialization.DataMemberAttribute(Name = "P", Order = 6, IsRequired = true)]
		public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

		[System.Runtime.Serialization.DataMemberAttribute(Name = "S", Order = 7, IsRequired = true)]
		public TemplateDetailsList SelectedTemplate
		{
			get
			{
				return selectedTemplateList;
			}
			set
			{
				selectedTemplateList = value;
			}
		}
    }    

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="ExportStatus", Namespace="SELD")]
	public class ExportStatus 
	{
		
		private string statusCd;
		
		private string statusDesc;

		[System.Runtime.Serialization.DataMemberAttribute(Name="SC", Order = 1, IsRequired=true)]
		public string StatusCd 
		{
			get
			{
				return this.statusCd;
			}
			set
			{
				this.statusCd = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name="SD", Order = 2, IsRequired=true)]
		public string StatusDesc 
		{
			get
			{
				return this.statusDesc;
			}
			set
			{
				this.statusDesc = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="TemplateDetails", Namespace="TD")]
	public class TemplateDetails:AuditEntityFields
	{
		
		private short returnDocumentID;
		
		private System.Guid templateID;

		[System.Runtime.Serialization.DataMemberAttribute(Name="RDID", Order = 1, IsRequired=true)]
		public short ReturnDocumentID
		{
			get
			{
				return this.returnDocumentID;
			}
			set
			{
				this.returnDocumentID = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name="TID", Order = 2, IsRequired=true)]
		public System.Guid TemplateID
		{
			get
			{
				return this.templateID;
			}
			set
			{
				this.templateID = value;
			}
		}
	}
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.CollectionDataContractAttribute(Name = "TemplateDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="TemplateDetails")]
	public class TemplateDetailsList : List<TemplateDetails> {
	}
}
