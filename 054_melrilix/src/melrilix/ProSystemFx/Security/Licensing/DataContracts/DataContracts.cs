namespace Melrilix.ProSystemFx.Security.Licensing.DataContracts {
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;


    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "AccountInfo", Namespace = "Melrilix.ProSystemFx.Security.Licensing.DataContracts")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    public partial class AccountInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int AccountIdField;

        [OptionalFieldAttribute()]
        private System.Guid FirmGuidField;

        [OptionalFieldAttribute()]
        private string FirmNameField;

        [OptionalFieldAttribute()]
        private string LocationField;

        [OptionalFieldAttribute()]
        private bool AccountStatusFlgField;

        [OptionalFieldAttribute()]
        private bool CreditHoldFlgField;

        [OptionalFieldAttribute()]
        private bool InternalAccountFlgField;

        [OptionalFieldAttribute()]
        private int GroupCodeField;

        [OptionalFieldAttribute()]
        private Melrilix.ProSystemFx.Security.Licensing.Common.AccountType WANAccountTypeField;

        [OptionalFieldAttribute()]
        private int ProductLicenseYearField;

        [OptionalFieldAttribute()]
        private int QuantityField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                this.AccountIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string FirmName {
            get {
                return this.FirmNameField;
            }
            set {
                this.FirmNameField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [DataMemberAttribute(Order=4)]
        public bool AccountStatusFlg {
            get {
                return this.AccountStatusFlgField;
            }
            set {
                this.AccountStatusFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=5)]
        public bool CreditHoldFlg {
            get {
                return this.CreditHoldFlgField;
            }
            set {
                this.CreditHoldFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=6)]
        public bool InternalAccountFlg {
            get {
                return this.InternalAccountFlgField;
            }
            set {
                this.InternalAccountFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=7)]
        public int GroupCode {
            get {
                return this.GroupCodeField;
            }
            set {
                this.GroupCodeField = value;
            }
        }
        
        [DataMemberAttribute(Order=8)]
        public Melrilix.ProSystemFx.Security.Licensing.Common.AccountType WANAccountType {
            get {
                return this.WANAccountTypeField;
            }
            set {
                this.WANAccountTypeField = value;
            }
        }
        
        [DataMemberAttribute(Order=9)]
        public int ProductLicenseYear {
            get {
                return this.ProductLicenseYearField;
            }
            set {
                this.ProductLicenseYearField = value;
            }
        }
        
        [DataMemberAttribute(Order=10)]
        public int Quantity {
            get {
                return this.QuantityField;
            }
            set {
                this.QuantityField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MELRILIXPortalBusinessAndLicenseInfo", Namespace = "Melrilix.ProSystemFx.Security.Licensing.DataContracts")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    public partial class MELRILIXPortalBusinessAndLicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int AccountIdField;

        [OptionalFieldAttribute()]
        private System.Guid FirmGuidField;

        [OptionalFieldAttribute()]
        private string FirmNameField;

        [OptionalFieldAttribute()]
        private string EmailAddressField;

        [OptionalFieldAttribute()]
        private bool AccountStatusFlgField;

        [OptionalFieldAttribute()]
        private bool CreditHoldFlgField;

        [OptionalFieldAttribute()]
        private bool DocumentBaseFlgField;

        [OptionalFieldAttribute()]
        private int MELRILIXPortalBaseQtyField;

        [OptionalFieldAttribute()]
        private int MELRILIXPortalBasicQtyField;

        [OptionalFieldAttribute()]
        private int MELRILIXPortalPremiereQtyField;

        [OptionalFieldAttribute()]
        private int MELRILIXPortalClientAreaQtyField;

        [OptionalFieldAttribute()]
        private int MELRILIXPortalStorageQtyField;

        [OptionalFieldAttribute()]
        private System.DateTime EndEffDateField;

        [OptionalFieldAttribute()]
        private System.DateTime LastUpdatedDtmField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                this.AccountIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid FirmGuid {
            get {
                return this.FirmGuidField;
            }
            set {
                this.FirmGuidField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string FirmName {
            get {
                return this.FirmNameField;
            }
            set {
                this.FirmNameField = value;
            }
        }
        
        [DataMemberAttribute(Order=3)]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
            }
        }
        
        [DataMemberAttribute(Order=4)]
        public bool AccountStatusFlg {
            get {
                return this.AccountStatusFlgField;
            }
            set {
                this.AccountStatusFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=5)]
        public bool CreditHoldFlg {
            get {
                return this.CreditHoldFlgField;
            }
            set {
                this.CreditHoldFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=6)]
        public bool DocumentBaseFlg {
            get {
                return this.DocumentBaseFlgField;
            }
            set {
                this.DocumentBaseFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=7)]
        public int MELRILIXPortalBaseQty {
            get {
                return this.MELRILIXPortalBaseQtyField;
            }
            set {
                this.MELRILIXPortalBaseQtyField = value;
            }
        }
        
        [DataMemberAttribute(Order=8)]
        public int MELRILIXPortalBasicQty {
            get {
                return this.MELRILIXPortalBasicQtyField;
            }
            set {
                this.MELRILIXPortalBasicQtyField = value;
            }
        }
        
        [DataMemberAttribute(Order=9)]
        public int MELRILIXPortalPremiereQty {
            get {
                return this.MELRILIXPortalPremiereQtyField;
            }
            set {
                this.MELRILIXPortalPremiereQtyField = value;
            }
        }
        
        [DataMemberAttribute(Order=10)]
        public int MELRILIXPortalClientAreaQty {
            get {
                return this.MELRILIXPortalClientAreaQtyField;
            }
            set {
                this.MELRILIXPortalClientAreaQtyField = value;
            }
        }
        
        [DataMemberAttribute(Order=11)]
        public int MELRILIXPortalStorageQty {
            get {
                return this.MELRILIXPortalStorageQtyField;
            }
            set {
                this.MELRILIXPortalStorageQtyField = value;
            }
        }
        
        [DataMemberAttribute(Order=12)]
        public System.DateTime EndEffDate {
            get {
                return this.EndEffDateField;
            }
            set {
                this.EndEffDateField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name = "WorkProductDetails", Namespace = "Melrilix.ProSystemFx.Security.Licensing.DataContracts")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    public partial class WorkProductDetails : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int WorkProductIntIDField;

        [OptionalFieldAttribute()]
        private System.Guid WorkProductGUIDField;

        [OptionalFieldAttribute()]
        private string WorkProductNameField;

        [OptionalFieldAttribute()]
        private string WorkProductShortNameField;

        [OptionalFieldAttribute()]
        private char ProductLicensedFlgField;

        [OptionalFieldAttribute()]
        private char UserLicenseModeCdField;

        [OptionalFieldAttribute()]
        private System.Nullable<int> ApplicationIntIdField;

        [OptionalFieldAttribute()]
        private char ProductCategoryField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int WorkProductIntID {
            get {
                return this.WorkProductIntIDField;
            }
            set {
                this.WorkProductIntIDField = value;
            }
        }
        
        [DataMemberAttribute(Order=1)]
        public System.Guid WorkProductGUID {
            get {
                return this.WorkProductGUIDField;
            }
            set {
                this.WorkProductGUIDField = value;
            }
        }
        
        [DataMemberAttribute(Order=2)]
        public string WorkProductName {
            get {
                return this.WorkProductNameField;
            }
            set {
                this.WorkProductNameField = value;
            }
        }
        
        [DataMemberAttribute(Order=3)]
        public string WorkProductShortName {
            get {
                return this.WorkProductShortNameField;
            }
            set {
                this.WorkProductShortNameField = value;
            }
        }
        
        [DataMemberAttribute(Order=4)]
        public char ProductLicensedFlg {
            get {
                return this.ProductLicensedFlgField;
            }
            set {
                this.ProductLicensedFlgField = value;
            }
        }
        
        [DataMemberAttribute(Order=5)]
        public char UserLicenseModeCd {
            get {
                return this.UserLicenseModeCdField;
            }
            set {
                this.UserLicenseModeCdField = value;
            }
        }
        
        [DataMemberAttribute(Order=6)]
        public System.Nullable<int> ApplicationIntId {
            get {
                return this.ApplicationIntIdField;
            }
            set {
                this.ApplicationIntIdField = value;
            }
        }
        
        [DataMemberAttribute(Order=7)]
        public char ProductCategory {
            get {
                return this.ProductCategoryField;
            }
            set {
                this.ProductCategoryField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "LicenseYear", Namespace = "Melrilix.ProSystemFx.Security.Licensing.DataContracts")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    public partial class LicenseYear : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private int YearField;

        [OptionalFieldAttribute()]
        private string DescriptionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int Year {
            get {
                return this.YearField;
            }
            set {
                this.YearField = value;
            }
        }
        
        [DataMemberAttribute(Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
    }
}
