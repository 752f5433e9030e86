#pragma warning disable 1591

namespace MELRILIX.Pfx.MDS.Service.Client {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientCustom", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/12/15/ClientCustom")]
    public partial class ClientCustom : ClientBase {
        
        private System.Guid CustomClientTypeGuidField;
        
        private System.Guid CustomClientSubTypeGuidField;
        
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private bool PubliclyTradedFlgField;
        
        private int PartnerCntField;
        
        private string IncorporatedStateField;
        
        private string OccupationField;
        
        private string SpouseOccupationField;
        
        private string OrganizationTypeCdField;
        
        private string TaxTypeCdField;
        
        private string NAICField;
        
        private string SponsorNAICField;
        
        private string PlanNumberField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private byte[] CustomclientTimestampField;
        
        private CustomDetailsList CustomDatesField;
        
        private CustomDetailsList CustomNamesField;
        
        private CustomDetailsList SystemIDNumbersField;
        
        private EmployeePlanSubEntityDetailList EmployeePlanSubEntityDetailsField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        private string SpouseFirstNameField;
        
        private string SpouseMiddleNameField;
        
        private string SpouseLastNameField;
        
        private string SpouseSuffixCodeField;
        
        private string SpouseHonorificCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid CustomClientTypeGuid {
            get {
                return this.CustomClientTypeGuidField;
            }
            set {
                this.CustomClientTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid CustomClientSubTypeGuid {
            get {
                return this.CustomClientSubTypeGuidField;
            }
            set {
                this.CustomClientSubTypeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string NameLine1 {
            get {
                return this.NameLine1Field;
            }
            set {
                this.NameLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string NameLine2 {
            get {
                return this.NameLine2Field;
            }
            set {
                this.NameLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool PubliclyTradedFlg {
            get {
                return this.PubliclyTradedFlgField;
            }
            set {
                this.PubliclyTradedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int PartnerCnt {
            get {
                return this.PartnerCntField;
            }
            set {
                this.PartnerCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string IncorporatedState {
            get {
                return this.IncorporatedStateField;
            }
            set {
                this.IncorporatedStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Occupation {
            get {
                return this.OccupationField;
            }
            set {
                this.OccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string SpouseOccupation {
            get {
                return this.SpouseOccupationField;
            }
            set {
                this.SpouseOccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string OrganizationTypeCd {
            get {
                return this.OrganizationTypeCdField;
            }
            set {
                this.OrganizationTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string TaxTypeCd {
            get {
                return this.TaxTypeCdField;
            }
            set {
                this.TaxTypeCdField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string SponsorNAIC {
            get {
                return this.SponsorNAICField;
            }
            set {
                this.SponsorNAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string PlanNumber {
            get {
                return this.PlanNumberField;
            }
            set {
                this.PlanNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public byte[] CustomclientTimestamp {
            get {
                return this.CustomclientTimestampField;
            }
            set {
                this.CustomclientTimestampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public CustomDetailsList CustomDates {
            get {
                return this.CustomDatesField;
            }
            set {
                this.CustomDatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public CustomDetailsList CustomNames {
            get {
                return this.CustomNamesField;
            }
            set {
                this.CustomNamesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public CustomDetailsList SystemIDNumbers {
            get {
                return this.SystemIDNumbersField;
            }
            set {
                this.SystemIDNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public EmployeePlanSubEntityDetailList EmployeePlanSubEntityDetails {
            get {
                return this.EmployeePlanSubEntityDetailsField;
            }
            set {
                this.EmployeePlanSubEntityDetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23, IsRequired=false)]
        public string SpouseFirstName {
            get {
                return this.SpouseFirstNameField;
            }
            set {
                this.SpouseFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24, IsRequired=false)]
        public string SpouseMiddleName {
            get {
                return this.SpouseMiddleNameField;
            }
            set {
                this.SpouseMiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25, IsRequired=false)]
        public string SpouseLastName {
            get {
                return this.SpouseLastNameField;
            }
            set {
                this.SpouseLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26, IsRequired=false)]
        public string SpouseSuffixCode {
            get {
                return this.SpouseSuffixCodeField;
            }
            set {
                this.SpouseSuffixCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27, IsRequired=false)]
        public string SpouseHonorificCode {
            get {
                return this.SpouseHonorificCodeField;
            }
            set {
                this.SpouseHonorificCodeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CommonClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/CommonClient")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientFiduciary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientSoleProprietorship))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientExemptOrganization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientPartnership))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientIndividual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MELRILIX.Pfx.MDS.Service.Client.ClientCorp))]
    public partial class CommonClient : ClientBase {
        
        private BaseAddress ClientAddressField;
        
        private BasePhone ClientPhoneField;
        
        private BaseEmail ClientEmailField;
        
        private InstantMessengerList ClientInstantMessengersField;
        
        private bool SuccessFlagField;
        
        private stringList ExceptionMessagesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BaseAddress ClientAddress {
            get {
                return this.ClientAddressField;
            }
            set {
                this.ClientAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BasePhone ClientPhone {
            get {
                return this.ClientPhoneField;
            }
            set {
                this.ClientPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public BaseEmail ClientEmail {
            get {
                return this.ClientEmailField;
            }
            set {
                this.ClientEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public InstantMessengerList ClientInstantMessengers {
            get {
                return this.ClientInstantMessengersField;
            }
            set {
                this.ClientInstantMessengersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool SuccessFlag {
            get {
                return this.SuccessFlagField;
            }
            set {
                this.SuccessFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public stringList ExceptionMessages {
            get {
                return this.ExceptionMessagesField;
            }
            set {
                this.ExceptionMessagesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientFiduciary", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/19/ClientFiduciary")]
    public partial class ClientFiduciary : CommonClient {
        
        private string FiduciaryTypeCodeField;
        
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private System.DateTime FiduciaryCreationDateTimeField;
        
        private string FederalTaxIDField;
        
        private string FiduciaryNameTitleField;
        
        private string FiduciaryFederalTaxIDField;
        
        private byte[] FiduciaryTimeStampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FiduciaryTypeCode {
            get {
                return this.FiduciaryTypeCodeField;
            }
            set {
                this.FiduciaryTypeCodeField = value;
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime FiduciaryCreationDateTime {
            get {
                return this.FiduciaryCreationDateTimeField;
            }
            set {
                this.FiduciaryCreationDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string FiduciaryNameTitle {
            get {
                return this.FiduciaryNameTitleField;
            }
            set {
                this.FiduciaryNameTitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string FiduciaryFederalTaxID {
            get {
                return this.FiduciaryFederalTaxIDField;
            }
            set {
                this.FiduciaryFederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public byte[] FiduciaryTimeStamp {
            get {
                return this.FiduciaryTimeStampField;
            }
            set {
                this.FiduciaryTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FiduciaryTitle {
            get;
            set;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientSoleProprietorship", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/07/ClientSoleProprietorship")]
    public partial class ClientSoleProprietorship : CommonClient {
        
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private System.DateTime BusinessStartDtTmField;
        
        private string FederalTaxIDField;
        
        private string StateTaxIDField;
        
        private string LocalTaxIDField;
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private string OwnerNameField;
        
        private string OwnerFederalTaxIDField;
        
        private byte[] SoleProprietorshipTimestampField;
        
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
        public System.DateTime BusinessStartDtTm {
            get {
                return this.BusinessStartDtTmField;
            }
            set {
                this.BusinessStartDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string StateTaxID {
            get {
                return this.StateTaxIDField;
            }
            set {
                this.StateTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string LocalTaxID {
            get {
                return this.LocalTaxIDField;
            }
            set {
                this.LocalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string OwnerName {
            get {
                return this.OwnerNameField;
            }
            set {
                this.OwnerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string OwnerFederalTaxID {
            get {
                return this.OwnerFederalTaxIDField;
            }
            set {
                this.OwnerFederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public byte[] SoleProprietorshipTimestamp {
            get {
                return this.SoleProprietorshipTimestampField;
            }
            set {
                this.SoleProprietorshipTimestampField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientExemptOrganization", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/11/22/ClientExemptOrganization")]
    public partial class ClientExemptOrganization : CommonClient {
        
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private string FederalTaxIDField;
        
        private string StateTaxIDField;
        
        private string ExemptOrganizationTypeCdField;
        
        private System.DateTime BusinessStartDtTmField;
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private byte[] ExemptOrganizationTimeStampField;
        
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
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string StateTaxID {
            get {
                return this.StateTaxIDField;
            }
            set {
                this.StateTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ExemptOrganizationTypeCd {
            get {
                return this.ExemptOrganizationTypeCdField;
            }
            set {
                this.ExemptOrganizationTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime BusinessStartDtTm {
            get {
                return this.BusinessStartDtTmField;
            }
            set {
                this.BusinessStartDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public byte[] ExemptOrganizationTimeStamp {
            get {
                return this.ExemptOrganizationTimeStampField;
            }
            set {
                this.ExemptOrganizationTimeStampField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientPartnership", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/10/26/ClientPartnership")]
    public partial class ClientPartnership : CommonClient {
        
        private string NameLine1Field;
        
        private string NameLine2Field;
        
        private string FederalTaxIDField;
        
        private string StateTaxIDField;
        
        private string LocalTaxIDField;
        
        private string PartnershipTypeCdField;
        
        private System.DateTime BusinessStartDtTmField;
        
        private bool PubliclyTradedFlgField;
        
        private int PartnerCntField;
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private byte[] PartnershipTimeStampField;
        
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
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string StateTaxID {
            get {
                return this.StateTaxIDField;
            }
            set {
                this.StateTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string LocalTaxID {
            get {
                return this.LocalTaxIDField;
            }
            set {
                this.LocalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string PartnershipTypeCd {
            get {
                return this.PartnershipTypeCdField;
            }
            set {
                this.PartnershipTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime BusinessStartDtTm {
            get {
                return this.BusinessStartDtTmField;
            }
            set {
                this.BusinessStartDtTmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public bool PubliclyTradedFlg {
            get {
                return this.PubliclyTradedFlgField;
            }
            set {
                this.PubliclyTradedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int PartnerCnt {
            get {
                return this.PartnerCntField;
            }
            set {
                this.PartnerCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public byte[] PartnershipTimeStamp {
            get {
                return this.PartnershipTimeStampField;
            }
            set {
                this.PartnershipTimeStampField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientIndividual", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/ClientIndividual")]
    public partial class ClientIndividual : CommonClient {
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string FederalTaxIDField;
        
        private System.DateTime BirthDateTimeField;
        
        private System.DateTime DeceasedDateTimeField;
        
        private string OccupationField;
        
        private string SpouseFirstNameField;
        
        private string SpouseLastNameField;
        
        private string SpouseFederalTaxIDField;
        
        private System.DateTime SpouseBirthDateTimeField;
        
        private System.DateTime SpouseDeceasedDateTimeField;
        
        private string SpouseOccupationField;
        
        private byte[] IndividualTimeStampField;
        
        private string SuffixCdField;
        
        private string HonorificCdField;
        
        private string MiddleNameField;
        
        private string SpouseSuffixCodeField;
        
        private string SpouseHonorificCodeField;
        
        private string SpouseMiddleNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime BirthDateTime {
            get {
                return this.BirthDateTimeField;
            }
            set {
                this.BirthDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public System.DateTime DeceasedDateTime {
            get {
                return this.DeceasedDateTimeField;
            }
            set {
                this.DeceasedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Occupation {
            get {
                return this.OccupationField;
            }
            set {
                this.OccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string SpouseFirstName {
            get {
                return this.SpouseFirstNameField;
            }
            set {
                this.SpouseFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string SpouseLastName {
            get {
                return this.SpouseLastNameField;
            }
            set {
                this.SpouseLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string SpouseFederalTaxID {
            get {
                return this.SpouseFederalTaxIDField;
            }
            set {
                this.SpouseFederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.DateTime SpouseBirthDateTime {
            get {
                return this.SpouseBirthDateTimeField;
            }
            set {
                this.SpouseBirthDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.DateTime SpouseDeceasedDateTime {
            get {
                return this.SpouseDeceasedDateTimeField;
            }
            set {
                this.SpouseDeceasedDateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string SpouseOccupation {
            get {
                return this.SpouseOccupationField;
            }
            set {
                this.SpouseOccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public byte[] IndividualTimeStamp {
            get {
                return this.IndividualTimeStampField;
            }
            set {
                this.IndividualTimeStampField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string SuffixCd {
            get {
                return this.SuffixCdField;
            }
            set {
                this.SuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string HonorificCd {
            get {
                return this.HonorificCdField;
            }
            set {
                this.HonorificCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16, IsRequired=false)]
        public string SpouseSuffixCode {
            get {
                return this.SpouseSuffixCodeField;
            }
            set {
                this.SpouseSuffixCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17, IsRequired=false)]
        public string SpouseHonorificCode {
            get {
                return this.SpouseHonorificCodeField;
            }
            set {
                this.SpouseHonorificCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18, IsRequired=false)]
        public string SpouseMiddleName {
            get {
                return this.SpouseMiddleNameField;
            }
            set {
                this.SpouseMiddleNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/16/ClientIndividualBaseInfo", Name="ClientIndividualBaseInfo")]
    public partial class ClientIndividualBaseInfo : EntityObject {
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="F", Order=1, IsRequired=true)]
        public string FirstName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="L", Order=2, IsRequired=true)]
        public string LastName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SF", Order=3, IsRequired=true)]
        public string SpouseFirstName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SL", Order=4, IsRequired=true)]
        public string SpouseLastName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="M", Order=5, IsRequired=true)]
        public string MiddleName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="SM", Order=6, IsRequired=false)]
        public string SpouseMiddleName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="CE", Order=7, IsRequired=false)]
        public BaseEmail ClientEmail {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="FG", Order=8, IsRequired=false)]
        public System.Guid FirmGuid {
            get;
            set;
        }
    }
}

#pragma warning restore 1591
