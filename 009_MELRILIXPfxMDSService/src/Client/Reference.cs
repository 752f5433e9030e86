namespace MELRILIX.Pfx.MDS.Service.Client {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientStatus", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/07/31/ClientStatus")]
    public class ClientStatus : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ClientStatusCodeField;
        
        private string DescriptionField;
        
        private string NameField;
        
        private byte DisplaySeqNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientStatusCode {
            get {
                return this.ClientStatusCodeField;
            }
            set {
                this.ClientStatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public byte DisplaySeqNo {
            get {
                return this.DisplaySeqNoField;
            }
            set {
                this.DisplaySeqNoField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="HistoricalDataForClientList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="HistoricalDataForClient")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class HistoricalDataForClientList : System.Collections.Generic.List<HistoricalDataForClient> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientDetails")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientDetailsList : System.Collections.Generic.List<ClientDetails> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/11/12/ClientDetails")]
    public class ClientDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ClientCorp ClientCorpField;
        
        private ClientIndividual ClientIndividualField;
        
        private ClientFiduciary ClientFiduciaryField;
        
        private ClientPartnership ClientPartnershipField;
        
        private ClientEmployeePlan ClientEmployeePlanField;
        
        private ClientExemptOrganization ClientExemptOrganizationField;
        
        private ClientSoleProprietorship ClientSoleProprietorshipField;
        
        private ClientCustom ClientCustomField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientCorp ClientCorp {
            get {
                return this.ClientCorpField;
            }
            set {
                this.ClientCorpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ClientIndividual ClientIndividual {
            get {
                return this.ClientIndividualField;
            }
            set {
                this.ClientIndividualField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public ClientFiduciary ClientFiduciary {
            get {
                return this.ClientFiduciaryField;
            }
            set {
                this.ClientFiduciaryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public ClientPartnership ClientPartnership {
            get {
                return this.ClientPartnershipField;
            }
            set {
                this.ClientPartnershipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public ClientEmployeePlan ClientEmployeePlan {
            get {
                return this.ClientEmployeePlanField;
            }
            set {
                this.ClientEmployeePlanField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public ClientExemptOrganization ClientExemptOrganization {
            get {
                return this.ClientExemptOrganizationField;
            }
            set {
                this.ClientExemptOrganizationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public ClientSoleProprietorship ClientSoleProprietorship {
            get {
                return this.ClientSoleProprietorshipField;
            }
            set {
                this.ClientSoleProprietorshipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public ClientCustom ClientCustom {
            get {
                return this.ClientCustomField;
            }
            set {
                this.ClientCustomField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientBasicDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientBasicDetails")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientBasicDetailsList : System.Collections.Generic.List<ClientBasicDetails> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientBasicDetails", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2010/30/03/ClientBasicDetails")]
    public class ClientBasicDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private string ClientIdField;
        
        private string ClientSubordinateIDField;
        
        private string ClientSortNameField;
        
        private string ClientFirstNameField;
        
        private string ClientLastNameField;
        
        private string FederalTaxIDField;
        
        private string ClientTypeCdField;
        
        private string SuffixCdField;
        
        private string HonorificCdField;
        
        private bool DeleteFlgField;
        
        private string MiddleNameField;
        
        private string ClientFullNameForBatchField;
        
        private System.Guid CustomCustomClientTypeGuidField;
        
        private string CustomClientTypeNameField;
        
        private System.Guid CustomClientSubTypeGuidField;
        
        private string CustomClientSubTypeNameField;
        
        private CustomDetailsList SystemIDNumbersField;
        
        private string ClientStatusCodeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                this.ClientIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        public string ClientFirstName {
            get {
                return this.ClientFirstNameField;
            }
            set {
                this.ClientFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string ClientLastName {
            get {
                return this.ClientLastNameField;
            }
            set {
                this.ClientLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string ClientTypeCd {
            get {
                return this.ClientTypeCdField;
            }
            set {
                this.ClientTypeCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string SuffixCd {
            get {
                return this.SuffixCdField;
            }
            set {
                this.SuffixCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string HonorificCd {
            get {
                return this.HonorificCdField;
            }
            set {
                this.HonorificCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public bool DeleteFlg {
            get {
                return this.DeleteFlgField;
            }
            set {
                this.DeleteFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                this.MiddleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string ClientFullNameForBatch {
            get {
                return this.ClientFullNameForBatchField;
            }
            set {
                this.ClientFullNameForBatchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Guid CustomCustomClientTypeGuid {
            get {
                return this.CustomCustomClientTypeGuidField;
            }
            set {
                this.CustomCustomClientTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string CustomClientTypeName {
            get {
                return this.CustomClientTypeNameField;
            }
            set {
                this.CustomClientTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Guid CustomClientSubTypeGuid {
            get {
                return this.CustomClientSubTypeGuidField;
            }
            set {
                this.CustomClientSubTypeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string CustomClientSubTypeName {
            get {
                return this.CustomClientSubTypeNameField;
            }
            set {
                this.CustomClientSubTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public CustomDetailsList SystemIDNumbers {
            get {
                return this.SystemIDNumbersField;
            }
            set {
                this.SystemIDNumbersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string ClientStatusCode {
            get {
                return this.ClientStatusCodeField;
            }
            set {
                this.ClientStatusCodeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="guidList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="guid")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class guidList : System.Collections.Generic.List<System.Guid> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="FirmCustomClientTypeList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="FirmCustomClientType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class FirmCustomClientTypeList : System.Collections.Generic.List<FirmCustomClientType> {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientLookupDataList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientLookupData")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientLookupDataList : System.Collections.Generic.List<ClientLookupData> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientLookupData", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.Client.BusinessEntities")]
    public class ClientLookupData : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Guid ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ActiveClientDetailsList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ActiveClientDetails")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ActiveClientDetailsList : System.Collections.Generic.List<ActiveClientDetails> {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveClientDetails", Namespace="http://schemas.datacontract.org/2004/07/MELRILIX.Pfx.MDS.BusinessEntities")]
    public class ActiveClientDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid GuidField;
        
        private string ClientNameField;
        
        private string ClientSortNameField;
        
        private string ClientIdField;
        
        private System.Guid BusinessUnitGUIDField;
        
        private string BusinessUnitNameField;
        
        private System.Guid OfficeGuidField;
        
        private string OfficeNameField;
        
        private string ClientTypeCodeField;
        
        private string ClientSubordinateIDField;
        
        private string ClientStatusCodeField;
        
        private string FederalTaxIDField;
        
        private Email PrimaryEmailField;
        
        private Phone PrimaryPhoneField;
        
        private Address PrimaryAddressField;
        
        private Address MailingAddressField;
        
        private ClientStaffAssignmentList ClientStaffAssignmentsField;
        
        private byte[] TimeStampField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string ClientName {
            get {
                return this.ClientNameField;
            }
            set {
                this.ClientNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ClientSortName {
            get {
                return this.ClientSortNameField;
            }
            set {
                this.ClientSortNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ClientId {
            get {
                return this.ClientIdField;
            }
            set {
                this.ClientIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid BusinessUnitGUID {
            get {
                return this.BusinessUnitGUIDField;
            }
            set {
                this.BusinessUnitGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string BusinessUnitName {
            get {
                return this.BusinessUnitNameField;
            }
            set {
                this.BusinessUnitNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid OfficeGuid {
            get {
                return this.OfficeGuidField;
            }
            set {
                this.OfficeGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string OfficeName {
            get {
                return this.OfficeNameField;
            }
            set {
                this.OfficeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string ClientTypeCode {
            get {
                return this.ClientTypeCodeField;
            }
            set {
                this.ClientTypeCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ClientSubordinateID {
            get {
                return this.ClientSubordinateIDField;
            }
            set {
                this.ClientSubordinateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string ClientStatusCode {
            get {
                return this.ClientStatusCodeField;
            }
            set {
                this.ClientStatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string FederalTaxID {
            get {
                return this.FederalTaxIDField;
            }
            set {
                this.FederalTaxIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public Email PrimaryEmail {
            get {
                return this.PrimaryEmailField;
            }
            set {
                this.PrimaryEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public Phone PrimaryPhone {
            get {
                return this.PrimaryPhoneField;
            }
            set {
                this.PrimaryPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public Address PrimaryAddress {
            get {
                return this.PrimaryAddressField;
            }
            set {
                this.PrimaryAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public Address MailingAddress {
            get {
                return this.MailingAddressField;
            }
            set {
                this.MailingAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public ClientStaffAssignmentList ClientStaffAssignments {
            get {
                return this.ClientStaffAssignmentsField;
            }
            set {
                this.ClientStaffAssignmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="MobileResponsibleStaffList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="MobileResponsibleStaff")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class MobileResponsibleStaffList : System.Collections.Generic.List<MobileResponsibleStaff> {
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/CRSBaseEntity", Name="CRSBaseEntity")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CRSBaseEntity : object {
        
        private string ResponsibleStaffGuidField;
        
        private string ResponsibleStaffLabelGuidField;
        
        private bool IsNewField;
        
        private bool HasChangedField;
        
        private bool IsDeletedField;
        
        private byte[] TimeStampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ResponsibleStaffGuid", Order=1, IsRequired=true)]
        public string ResponsibleStaffGuid {
            get {
                return this.ResponsibleStaffGuidField;
            }
            set {
                this.ResponsibleStaffGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ResponsibleStaffLabelGuid", Order=2, IsRequired=true)]
        public string ResponsibleStaffLabelGuid {
            get {
                return this.ResponsibleStaffLabelGuidField;
            }
            set {
                this.ResponsibleStaffLabelGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="IsNew", Order=3, IsRequired=true)]
        public bool IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="HasChanged", Order=4, IsRequired=true)]
        public bool HasChanged {
            get {
                return this.HasChangedField;
            }
            set {
                this.HasChangedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="IsDeleted", Order=5, IsRequired=true)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="TimeStamp", Order=6, IsRequired=true)]
        public byte[] TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                this.TimeStampField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/ClientStaffAssignmentRequestObject", Name="ClientStaffAssignmentRequestObject")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientResponsibleStaffAssignmentRequestObject : object {
        
        private string ClientGuidField;
        
        private System.Collections.Generic.List<CRSBaseEntity> ClientResponsibleStaffAssignmentsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ClientGuid", Order=1, IsRequired=true)]
        public string ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ClientResponsibleStaffAssignments", Order=2, IsRequired=true)]
        public System.Collections.Generic.List<CRSBaseEntity> ClientResponsibleStaffAssignments {
            get {
                return this.ClientResponsibleStaffAssignmentsField;
            }
            set {
                this.ClientResponsibleStaffAssignmentsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/ErrorDetails", Name="ErrorDetails")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ErrorDetails : object {
        
        private string ErrorCodeField;
        
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ErrorCode", Order=1, IsRequired=true)]
        public string ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ErrorMessage", Order=2, IsRequired=true)]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/ClientStaffAssignmentResponseBaseEntit" +
        "y", Name="ClientStaffAssignmentResponseBaseEntity")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientResponsibleStaffAssignmentResponseBaseEntity : CRSBaseEntity {
        
        private System.Collections.Generic.List<ErrorDetails> ErrorDetailsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ErrorDetails> ErrorDetails {
            get {
                return this.ErrorDetailsField;
            }
            set {
                this.ErrorDetailsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/ClientStaffAssignmentResponse", Name="ClientStaffAssignmentResponse")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientResponsibleStaffAssignmentResponse : object {
        
        private string ClientGuidField;
        
        private System.Collections.Generic.List<ClientResponsibleStaffAssignmentResponseBaseEntity> ClientResponsibleStaffAssignmentsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ClientGuid", Order=1, IsRequired=true)]
        public string ClientGuid {
            get {
                return this.ClientGuidField;
            }
            set {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ClientResponsibleStaffAssignments", Order=2, IsRequired=true)]
        public System.Collections.Generic.List<ClientResponsibleStaffAssignmentResponseBaseEntity> ClientResponsibleStaffAssignments {
            get {
                return this.ClientResponsibleStaffAssignmentsField;
            }
            set {
                this.ClientResponsibleStaffAssignmentsField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/12/24/ClientStaffAssignmentResponseObject", Name="ClientStaffAssignmentResponseObject")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ClientResponsibleStaffAssignmentResponseObject : object {
        
        private System.Collections.Generic.List<ClientResponsibleStaffAssignmentResponse> ClientResponsibleStaffAssignmentResponseField;
        
        private int TotalRecordsProcessedField;
        
        private int FailedRecordsCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ClientResponsibleStaffAssignmentResponse", Order=1, IsRequired=true)]
        public System.Collections.Generic.List<ClientResponsibleStaffAssignmentResponse> ClientResponsibleStaffAssignmentResponse {
            get {
                return this.ClientResponsibleStaffAssignmentResponseField;
            }
            set {
                this.ClientResponsibleStaffAssignmentResponseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="TotalRecordsProcessed", Order=2, IsRequired=true)]
        public int TotalRecordsProcessed {
            get {
                return this.TotalRecordsProcessedField;
            }
            set {
                this.TotalRecordsProcessedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="FailedRecordsCount", Order=3, IsRequired=true)]
        public int FailedRecordsCount {
            get {
                return this.FailedRecordsCountField;
            }
            set {
                this.FailedRecordsCountField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientIndividualList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientIndividual")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientIndividualList : System.Collections.Generic.List<ClientIndividual> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientCorpList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientCorp")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientCorpList : System.Collections.Generic.List<ClientCorp> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientPartnershipList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientPartnership")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientPartnershipList : System.Collections.Generic.List<ClientPartnership> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientFiduciaryList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientFiduciary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientFiduciaryList : System.Collections.Generic.List<ClientFiduciary> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientExemptOrganizationList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientExemptOrganization")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientExemptOrganizationList : System.Collections.Generic.List<ClientExemptOrganization> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientEmployeePlanList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientEmployeePlan")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientEmployeePlanList : System.Collections.Generic.List<ClientEmployeePlan> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ClientSoleProprietorshipList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ClientSoleProprietorship")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public class ClientSoleProprietorshipList : System.Collections.Generic.List<ClientSoleProprietorship> {
    }
}
