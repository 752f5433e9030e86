namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientMinimumDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/09/09/ClientMinimumDetail")]
    public class ClientMinimumDetail : EntityObject {
        
        private string ClientIdField;
        
        private string ClientSubordinateIDField;
        
        private string ClientSortNameField;
        
        private string HomeOfficeNameField;
        
        private string BusinessUnitNameField;
        
        private string ClientTypeNameField;
        
        private string ClientStatusNameField;
        
        private string ClientClassNameField;
        
        private ResponsibleStaffList ResponsibleStaffListField;
        
        private string ClientFirstNameField;
        
        private string ClientLastNameField;
        
        private string FederalTaxIDField;
        
        private string ClientTypeCdField;
        
        private string ClientStatusCdField;
        
        private string FirmLineOfBusinessNameField;
        
        private string PrimaryServiceTypeNameField;
        
        private bool ExcludeField;
        
        private bool IncludeField;
        
        private bool MeetCriteriaField;
        
        private bool ShareableFlgField;
        
        private string NAICNameField;
        
        private string ClientSubTypeNameField;
        
        private string ClientFullNameField;
        
        private bool IsFavoriteField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                this.ClientIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ClientSubordinateID {
            get {
                return this.ClientSubordinateIDField;
            }
            set {
                this.ClientSubordinateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ClientSortName {
            get {
                return this.ClientSortNameField;
            }
            set {
                this.ClientSortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string HomeOfficeName {
            get {
                return this.HomeOfficeNameField;
            }
            set {
                this.HomeOfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ClientTypeName {
            get {
                return this.ClientTypeNameField;
            }
            set {
                this.ClientTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ClientStatusName {
            get {
                return this.ClientStatusNameField;
            }
            set {
                this.ClientStatusNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string ClientClassName {
            get {
                return this.ClientClassNameField;
            }
            set {
                this.ClientClassNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public ResponsibleStaffList ResponsibleStaffList {
            get {
                return this.ResponsibleStaffListField;
            }
            set {
                this.ResponsibleStaffListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ClientFirstName {
            get {
                return this.ClientFirstNameField;
            }
            set {
                this.ClientFirstNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string ClientLastName {
            get {
                return this.ClientLastNameField;
            }
            set {
                this.ClientLastNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string ClientTypeCd {
            get {
                return this.ClientTypeCdField;
            }
            set {
                this.ClientTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string ClientStatusCd {
            get {
                return this.ClientStatusCdField;
            }
            set {
                this.ClientStatusCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string FirmLineOfBusinessName {
            get {
                return this.FirmLineOfBusinessNameField;
            }
            set {
                this.FirmLineOfBusinessNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string PrimaryServiceTypeName {
            get {
                return this.PrimaryServiceTypeNameField;
            }
            set {
                this.PrimaryServiceTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool Exclude {
            get {
                return this.ExcludeField;
            }
            set {
                this.ExcludeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public bool Include {
            get {
                return this.IncludeField;
            }
            set {
                this.IncludeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public bool MeetCriteria {
            get {
                return this.MeetCriteriaField;
            }
            set {
                this.MeetCriteriaField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public bool ShareableFlg {
            get {
                return this.ShareableFlgField;
            }
            set {
                this.ShareableFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string NAICName {
            get {
                return this.NAICNameField;
            }
            set {
                this.NAICNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string ClientSubTypeName {
            get {
                return this.ClientSubTypeNameField;
            }
            set {
                this.ClientSubTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=23)]
        public string ClientFullName {
            get {
                return this.ClientFullNameField;
            }
            set {
                this.ClientFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=24)]
        public bool IsFavorite {
            get {
                return this.IsFavoriteField;
            }
            set {
                this.IsFavoriteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponsibleStaff", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/09/09/ResponsibleStaff")]
    public class ResponsibleStaff : EntityObject {
        
        private string ResponsibleStaffNameField;
        
        private string ResponsibleStaffLabelField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ResponsibleStaffName {
            get {
                return this.ResponsibleStaffNameField;
            }
            set {
                this.ResponsibleStaffNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ResponsibleStaffLabel {
            get {
                return this.ResponsibleStaffLabelField;
            }
            set {
                this.ResponsibleStaffLabelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FavoriteClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/09/09/FavoriteClient")]
    public class FavoriteClient {
        
        private System.Guid GuidField;
        
        private string IdField;
        
        private string SubIdField;
        
        private string SortNameField;
        
        private string TypeNameField;
        
        private bool IsFavoriteField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string SubId {
            get {
                return this.SubIdField;
            }
            set {
                this.SubIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string SortName {
            get {
                return this.SortNameField;
            }
            set {
                this.SortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string TypeName {
            get {
                return this.TypeNameField;
            }
            set {
                this.TypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool IsFavorite {
            get {
                return this.IsFavoriteField;
            }
            set {
                this.IsFavoriteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientIndividual))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientPartnership))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientExemptOrganization))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientFiduciary))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientSoleProprietorship))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientCorp))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleClientEmployeePlan))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultipleCustomClient))]
    [System.Runtime.Serialization.DataContractAttribute(Name="EditMultipleClient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/12/06/EditMultipleClient")]
    public class EditMultipleClient : EntityObject {
        
        private ClientIdentityList ClientIdentitiesField;
        
        private System.Guid FirmGuidField;
        
        private System.Guid OfficeGuidField;
        
        private string SubordinateDescriptionField;
        
        private string FiscalPeriodField;
        
        private System.Nullable<bool> ShareableFlagField;
        
        private string ClientClassCdField;
        
        private System.Nullable<System.DateTime> AcquiredDateTimeField;
        
        private System.Nullable<System.Guid> FirmPrimaryServiceTypeGuidField;
        
        private System.Nullable<System.Guid> FirmLineOfBusinessGuidField;
        
        private System.Guid BusinessUnitGuidField;
        
        private ClientStaffAssignmentList ClientStaffAssignmentListField;
        
        private bool UseClientSubIDFlgField;

        private string MarketingMethodField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientIdentityList ClientIdentities {
            get {
                return this.ClientIdentitiesField;
            }
            set {
                this.ClientIdentitiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubordinateDescription {
            get {
                return this.SubordinateDescriptionField;
            }
            set {
                this.SubordinateDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string FiscalPeriod {
            get {
                return this.FiscalPeriodField;
            }
            set {
                this.FiscalPeriodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.Nullable<bool> ShareableFlag {
            get {
                return this.ShareableFlagField;
            }
            set {
                this.ShareableFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string ClientClassCd {
            get {
                return this.ClientClassCdField;
            }
            set {
                this.ClientClassCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.Nullable<System.DateTime> AcquiredDateTime {
            get {
                return this.AcquiredDateTimeField;
            }
            set {
                this.AcquiredDateTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Nullable<System.Guid> FirmPrimaryServiceTypeGuid {
            get {
                return this.FirmPrimaryServiceTypeGuidField;
            }
            set {
                this.FirmPrimaryServiceTypeGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.Nullable<System.Guid> FirmLineOfBusinessGuid {
            get {
                return this.FirmLineOfBusinessGuidField;
            }
            set {
                this.FirmLineOfBusinessGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.Guid BusinessUnitGuid {
            get {
                return this.BusinessUnitGuidField;
            }
            set {
                this.BusinessUnitGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public ClientStaffAssignmentList ClientStaffAssignmentList {
            get {
                return this.ClientStaffAssignmentListField;
            }
            set {
                this.ClientStaffAssignmentListField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public bool UseClientSubIDFlg {
            get {
                return this.UseClientSubIDFlgField;
            }
            set {
                this.UseClientSubIDFlgField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Order=13)]
        public string MarketingMethod
        {
            get
            {
                return this.MarketingMethodField;
            }
            set
            {
                this.MarketingMethodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientStaffAssignment", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/23/ClientStaffAssignment")]
    public class ClientStaffAssignment : EntityObject {

        private System.Guid StaffGuidField;
        
        private System.Guid FirmClientStaffAssignmentGuidField;
        
        private string ResponsibleStaffLabelNameField;
        
        private string ResponsibleStaffReportNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid StaffGuid {
            get {
                return this.StaffGuidField;
            }
            set {
                this.StaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid FirmClientStaffAssignmentGuid {
            get {
                return this.FirmClientStaffAssignmentGuidField;
            }
            set {
                this.FirmClientStaffAssignmentGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ResponsibleStaffLabelName {
            get {
                return this.ResponsibleStaffLabelNameField;
            }
            set {
                this.ResponsibleStaffLabelNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ResponsibleStaffReportName {
            get {
                return this.ResponsibleStaffReportNameField;
            }
            set {
                this.ResponsibleStaffReportNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientIndividual", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/09/06/MultipleClientIndividual")]
    public class MultipleClientIndividual : EditMultipleClient {
        
        private string OccupationField;
        
        private string SpouseOccupationField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientPartnership", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/09/06/MultipleClientPartnership")]
    public class MultipleClientPartnership : EditMultipleClient {
        
        private string PartnershipTypeCdField;
        
        private System.Nullable<bool> PubliclyTradedFlgField;
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PartnershipTypeCd {
            get {
                return this.PartnershipTypeCdField;
            }
            set {
                this.PartnershipTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<bool> PubliclyTradedFlg {
            get {
                return this.PubliclyTradedFlgField;
            }
            set {
                this.PubliclyTradedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PrincipalBusiness {
            get {
                return this.PrincipalBusinessField;
            }
            set {
                this.PrincipalBusinessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ProductService {
            get {
                return this.ProductServiceField;
            }
            set {
                this.ProductServiceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientExemptOrganization", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/20/06/MultipleClientExemptOrganization" +
        "")]
    public class MultipleClientExemptOrganization : EditMultipleClient {
        
        private string ExemptOrganizationTypeCdField;
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ExemptOrganizationTypeCd {
            get {
                return this.ExemptOrganizationTypeCdField;
            }
            set {
                this.ExemptOrganizationTypeCdField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientFiduciary", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/13/06/MultipleClientFiduciary")]
    public class MultipleClientFiduciary : EditMultipleClient {
        
        private string FiduciaryTypeCodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FiduciaryTypeCode {
            get {
                return this.FiduciaryTypeCodeField;
            }
            set {
                this.FiduciaryTypeCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientSoleProprietorship", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/20/06/MultipleClientSoleProprietorship" +
        "")]
    public class MultipleClientSoleProprietorship : EditMultipleClient {
        
        private string NAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientCorp", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/13/06/MultipleClientCorp")]
    public class MultipleClientCorp : EditMultipleClient {
        
        private string CorpTypeCdField;
        
        private System.Nullable<System.DateTime> IncorporatedDtTmField;
        
        private string IncorporatedStateField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private string NAICField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CorpTypeCd {
            get {
                return this.CorpTypeCdField;
            }
            set {
                this.CorpTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Nullable<System.DateTime> IncorporatedDtTm {
            get {
                return this.IncorporatedDtTmField;
            }
            set {
                this.IncorporatedDtTmField = value;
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleClientEmployeePlan", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/18/06/MultipleClientEmployeePlan")]
    public class MultipleClientEmployeePlan : EditMultipleClient {
        
        private string PlanSponsorNAICField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PlanSponsorNAIC {
            get {
                return this.PlanSponsorNAICField;
            }
            set {
                this.PlanSponsorNAICField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MultipleCustomClient", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class MultipleCustomClient : EditMultipleClient {
        
        private System.Guid CustomClientTypeGuidField;
        
        private System.Nullable<System.Guid> CustomClientSubTypeGuidField;
        
        private System.Nullable<bool> PubliclyTradedFlgField;
        
        private string IncorporatedStateField;
        
        private string OccupationField;
        
        private string SpouseOccupationField;
        
        private string OrganizationTypeCdField;
        
        private string TaxTypeCdField;
        
        private string NAICField;
        
        private string SponsorNAICField;
        
        private string PrincipalBusinessField;
        
        private string ProductServiceField;
        
        private System.Nullable<System.DateTime> IncorporatedDtTmField;
        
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
        public System.Nullable<System.Guid> CustomClientSubTypeGuid {
            get {
                return this.CustomClientSubTypeGuidField;
            }
            set {
                this.CustomClientSubTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.Nullable<bool> PubliclyTradedFlg {
            get {
                return this.PubliclyTradedFlgField;
            }
            set {
                this.PubliclyTradedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string IncorporatedState {
            get {
                return this.IncorporatedStateField;
            }
            set {
                this.IncorporatedStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Occupation {
            get {
                return this.OccupationField;
            }
            set {
                this.OccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string SpouseOccupation {
            get {
                return this.SpouseOccupationField;
            }
            set {
                this.SpouseOccupationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string OrganizationTypeCd {
            get {
                return this.OrganizationTypeCdField;
            }
            set {
                this.OrganizationTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string TaxTypeCd {
            get {
                return this.TaxTypeCdField;
            }
            set {
                this.TaxTypeCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string NAIC {
            get {
                return this.NAICField;
            }
            set {
                this.NAICField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string SponsorNAIC {
            get {
                return this.SponsorNAICField;
            }
            set {
                this.SponsorNAICField = value;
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
        public System.Nullable<System.DateTime> IncorporatedDtTm {
            get {
                return this.IncorporatedDtTmField;
            }
            set {
                this.IncorporatedDtTmField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentificationNumberType", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/10/26/IdentificationNumberType")]
    public class IdentificationNumberType : EntityObject {
        
        private System.Guid FirmGuidField;
        
        private string DescriptionField;
        
        private bool DefaultFlagField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool DefaultFlag {
            get {
                return this.DefaultFlagField;
            }
            set {
                this.DefaultFlagField = value;
            }
        }
    }
}
