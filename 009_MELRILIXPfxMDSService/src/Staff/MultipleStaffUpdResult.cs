namespace MELRILIX.Pfx.MDS.Service.Staff {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleStaffUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultipleStaffUpdResult")]
    public class MultipleStaffUpdResult : EntityObject {
        
        private stringList PermissionInfoField;
        
        private stringList ErrorMessagesField;
        
        private string LanguageField;

        private string ReportingManagerStaffGuidField;

        private string FirmDepartmentGuidField;

        private string HomeOfficeGuidField;

        private string HireTypeField;

        private string SalaryTypeField;

        private string FirmPositionGuidField;

        private string BusinessUnitGUIDField;

        private string TeamGUIDField;

        private string HireDateField;

        private string ReviewDateField;

        private string HireSalaryField;

        private string CurrentSalaryField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public stringList ErrorMessages {
            get {
                return this.ErrorMessagesField;
            }
            set {
                this.ErrorMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public stringList PermissionInfo {
            get {
                return this.PermissionInfoField;
            }
            set {
                this.PermissionInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ReportingManagerStaffGuid
        {
            get
            {
                return this.ReportingManagerStaffGuidField;
            }
            set
            {
                this.ReportingManagerStaffGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string FirmDepartmentGuid
        {
            get
            {
                return this.FirmDepartmentGuidField;
            }
            set
            {
                this.FirmDepartmentGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string HomeOfficeGuid
        {
            get
            {
                return this.HomeOfficeGuidField;
            }
            set
            {
                this.HomeOfficeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string HireType
        {
            get
            {
                return this.HireTypeField;
            }
            set
            {
                this.HireTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string SalaryType
        {
            get
            {
                return this.SalaryTypeField;
            }
            set
            {
                this.SalaryTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string FirmPositionGuid
        {
            get
            {
                return this.FirmPositionGuidField;
            }
            set
            {
                this.FirmPositionGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string BusinessUnitGUID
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
        public string TeamGUID
        {
            get
            {
                return this.TeamGUIDField;
            }
            set
            {
                this.TeamGUIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string HireDate
        {
            get
            {
                return this.HireDateField;
            }
            set
            {
                this.HireDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ReviewDate
        {
            get
            {
                return this.ReviewDateField;
            }
            set
            {
                this.ReviewDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string HireSalary
        {
            get
            {
                return this.HireSalaryField;
            }
            set
            {
                this.HireSalaryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string CurrentSalary
        {
            get
            {
                return this.CurrentSalaryField;
            }
            set
            {
                this.CurrentSalaryField = value;
            }
        }
    }
}
