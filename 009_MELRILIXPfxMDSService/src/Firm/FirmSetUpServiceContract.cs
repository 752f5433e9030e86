namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmDefaultSetup", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/05/10/FirmDefaultSetup")]
    public partial class FirmDefaultSetup : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private System.Guid FirmGuidField;
        private bool UseClientSubIDFlgField;
        private string DefaultClientSubIDField;
        private string PhoneMaskFormatCdField;
        private string PhoneMaskFormatNameField;
        private string PhoneExtMaskFormatCdField;
        private string PhoneExtMaskFormatNameField;
        private string ReportNameFormatCdField;
        private string ReportNameFormatNameField;
        private string SortNameFormatCdField;
        private string SortNameFormatNameField;
        private bool ScionAccessFlgField;
        private bool ArmAccessFlgField;
        private string PrimaryLanguageCdField;
        private System.Guid SystemEmailGuidField;
        private bool UseStickyNoteFlgField;
        private bool autoUpdateClientSN;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PhoneMaskFormatName
        {
            get
            {
                return this.PhoneMaskFormatNameField;
            }
            set
            {
                this.PhoneMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string PhoneExtMaskFormatName
        {
            get
            {
                return this.PhoneExtMaskFormatNameField;
            }
            set
            {
                this.PhoneExtMaskFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string ReportNameFormatName
        {
            get
            {
                return this.ReportNameFormatNameField;
            }
            set
            {
                this.ReportNameFormatNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string SortNameFormatName
        {
            get
            {
                return this.SortNameFormatNameField;
            }
            set
            {
                this.SortNameFormatNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string PrimaryLanguageCd
        {
            get
            {
                return this.PrimaryLanguageCdField;
            }
            set
            {
                this.PrimaryLanguageCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public System.Guid SystemEmailGuid
        {
            get
            {
                return this.SystemEmailGuidField;
            }
            set
            {
                this.SystemEmailGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=16)]
        public bool UseStickyNoteFlg
        {
            get
            {
                return this.UseStickyNoteFlgField;
            }
            set
            {
                this.UseStickyNoteFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false, Order = 17)]
        public bool AutoUpdateClientSN
        {
            get
            {
                return this.autoUpdateClientSN;
            }
            set
            {
                this.autoUpdateClientSN = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmConfiguration", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/06/05/FirmConfiguration")]
    public partial class FirmConfiguration : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private string BusinessNameField;
        private System.Guid FirmGuidField;
        private System.Guid BusinessUnitGuidField;
        private System.Guid OfficeGuidField;
        private System.Guid UserGuidField;
        private bool IsFirmConfiguredFlgField;
        private bool IsOfficeConfiguredFlgField;
        private bool IsDefaultAdminStaffConfiguredFlgField;
        private bool IsBusinessUnitConfiguredFlgField;
        private string IsSetUpWizardConfiguredFlgField;
        private MELRILIX.Pfx.MDS.Service.Firm.WKCredentials WkAccountCredentialsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool IsFirmConfiguredFlg
        {
            get
            {
                return this.IsFirmConfiguredFlgField;
            }
            set
            {
                this.IsFirmConfiguredFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool IsOfficeConfiguredFlg
        {
            get
            {
                return this.IsOfficeConfiguredFlgField;
            }
            set
            {
                this.IsOfficeConfiguredFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public bool IsBusinessUnitConfiguredFlg
        {
            get
            {
                return this.IsBusinessUnitConfiguredFlgField;
            }
            set
            {
                this.IsBusinessUnitConfiguredFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public MELRILIX.Pfx.MDS.Service.Firm.WKCredentials WkAccountCredentials
        {
            get
            {
                return this.WkAccountCredentialsField;
            }
            set
            {
                this.WkAccountCredentialsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string IsSetUpWizardConfiguredFlg
        {
            get
            {
                return this.IsSetUpWizardConfiguredFlgField;
            }
            set
            {
                this.IsSetUpWizardConfiguredFlgField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WKCredentials", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/06/05/WKCredentials")]
    public partial class WKCredentials
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Password
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ContextId
        {
            get;
            set;
        }
    }
}
