namespace MELRILIX.Pfx.MDS.Service.Firm
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmUserDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/04/16/FirmUserDetails")]
    public partial class FirmUserDetails : MELRILIX.Pfx.MDS.Service.Firm.EntityObject
    {
        
        private string FirmBusinessNameField;
        
        private string StaffReportNameField;

        private System.Guid FirmGuidField;

        private System.Guid UserGuidField;

        private System.Guid StaffGuidField;
        
        private bool IsDefaultAdminStaffConfiguredFlgField;

        private MELRILIX.Pfx.MDS.Service.Firm.FirmOffice PrimaryOfficeField;

        private string FirstNameField;

        private string MiddleNameField;

        private string LastNameField;

        private System.Guid BusinessUnitGuidField;

        private System.Guid OfficeGuidField;

        private MELRILIX.Pfx.MDS.Service.Firm.ESignAccount ESignAccountField;

        private string honoreficCD;

        private string suffixCD;

        private string systemEmail;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirmBusinessName
        {
            get
            {
                return this.FirmBusinessNameField;
            }
            set
            {
                this.FirmBusinessNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string StaffReportName
        {
            get
            {
                return this.StaffReportNameField;
            }
            set
            {
                this.StaffReportNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.Guid StaffGuid
        {
            get
            {
                return this.StaffGuidField;
            }
            set
            {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public MELRILIX.Pfx.MDS.Service.Firm.FirmOffice PrimaryOffice
        {
            get
            {
                return this.PrimaryOfficeField;
            }
            set
            {
                this.PrimaryOfficeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=false)]
        public MELRILIX.Pfx.MDS.Service.Firm.ESignAccount ESignAccount
        {
            get
            {
                return this.ESignAccountField;
            }
            set
            {
                this.ESignAccountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string Honorific
        {
            get
            {
                return this.honoreficCD;
            }
            set
            {
                this.honoreficCD = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string Suffix
        {
            get
            {
                return this.suffixCD;
            }
            set
            {
                this.suffixCD = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string SystemEmail
        {
            get
            {
                return this.systemEmail;
            }
            set
            {
                this.systemEmail = value;
            }
        }
    }
}
