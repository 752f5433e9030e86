namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultiCustUpdResult", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/11/30/MultiCustUpdResult")]
    public class MultiCustUpdResult : MultiUpdResult {
        private string CustomClientTypeGuidField;
        
        private string CustomClientSubTypeGuidField;
        
        private string PubliclyTradedFlagField;
        
        private string IncorporatedStateField;
        
        private string OccupationField;
        
        private string SpouseOccupationField;
        
        private string OrganizationTypeCdField;
        
        private string TaxTypeCdField;
        
        private string NAICField;
        
        private string SponsorNAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private string IncorporatedDtTmField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomClientTypeGuid {
            get {
                return this.CustomClientTypeGuidField;
            }
            set {
                this.CustomClientTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CustomClientSubTypeGuid {
            get {
                return this.CustomClientSubTypeGuidField;
            }
            set {
                this.CustomClientSubTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PubliclyTradedFlag {
            get {
                return this.PubliclyTradedFlagField;
            }
            set {
                this.PubliclyTradedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IncorporatedState {
            get {
                return this.IncorporatedStateField;
            }
            set {
                this.IncorporatedStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Occupation {
            get {
                return this.OccupationField;
            }
            set {
                this.OccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SpouseOccupation {
            get {
                return this.SpouseOccupationField;
            }
            set {
                this.SpouseOccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OrganizationTypeCd {
            get {
                return this.OrganizationTypeCdField;
            }
            set {
                this.OrganizationTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string TaxTypeCd {
            get {
                return this.TaxTypeCdField;
            }
            set {
                this.TaxTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SponsorNAIC {
            get {
                return this.SponsorNAICField;
            }
            set {
                this.SponsorNAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IncorporatedDtTm {
            get {
                return this.IncorporatedDtTmField;
            }
            set {
                this.IncorporatedDtTmField = value;
            }
        }
    }
}
