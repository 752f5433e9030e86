namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCorp", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/ClientCorp")]
    public class ClientCorp : CommonClient {
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private string FederalTaxIdField;
        
        private string StateTaxIdField;
        
        private string LocalTaxIdField;
        
        private string CorpTypeCdField;
        
        private System.DateTime IncorporatedDtTmField;
        
        private string IncorporatedStateField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private byte[] CorpTimeStampField;
        
        private string NAICField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NameLine1 {
            get {
                return this.NameLine1Field;
            }
            set {
                this.NameLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string NameLine2 {
            get {
                return this.NameLine2Field;
            }
            set {
                this.NameLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FederalTaxId {
            get {
                return this.FederalTaxIdField;
            }
            set {
                this.FederalTaxIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string StateTaxId {
            get {
                return this.StateTaxIdField;
            }
            set {
                this.StateTaxIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string LocalTaxId {
            get {
                return this.LocalTaxIdField;
            }
            set {
                this.LocalTaxIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string CorpTypeCd {
            get {
                return this.CorpTypeCdField;
            }
            set {
                this.CorpTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime IncorporatedDtTm {
            get {
                return this.IncorporatedDtTmField;
            }
            set {
                this.IncorporatedDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string IncorporatedState {
            get {
                return this.IncorporatedStateField;
            }
            set {
                this.IncorporatedStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public byte[] CorpTimeStamp {
            get {
                return this.CorpTimeStampField;
            }
            set {
                this.CorpTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
    }
}
