namespace melrilix.pfx.licensing.datacontracts
{
    using System;
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountLicensedProductsDetails", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class AccountLicensedProductsDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int AccountIdField;
        
        private int ProductIdField;
        
        private System.Guid ProductGuidField;
        
        private string ProductNameField;
        
        private bool IsProductLicensedFlgField;
        
        private bool IsUserLicensedField;
        
        private int LicenseYearField;
        
        private int QuantityField;
        
        private bool IsEvalAccountField;

        private bool IsInternalAccountField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountId
        {
            get
            {
                return this.AccountIdField;
            }
            set
            {
                this.AccountIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId
        {
            get
            {
                return this.ProductIdField;
            }
            set
            {
                this.ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid ProductGuid
        {
            get
            {
                return this.ProductGuidField;
            }
            set
            {
                this.ProductGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ProductName
        {
            get
            {
                return this.ProductNameField;
            }
            set
            {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsProductLicensedFlg
        {
            get
            {
                return this.IsProductLicensedFlgField;
            }
            set
            {
                this.IsProductLicensedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsUserLicensed
        {
            get
            {
                return this.IsUserLicensedField;
            }
            set
            {
                this.IsUserLicensedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int LicenseYear
        {
            get
            {
                return this.LicenseYearField;
            }
            set
            {
                this.LicenseYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int Quantity
        {
            get
            {
                return this.QuantityField;
            }
            set
            {
                this.QuantityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsEvalAccount
        {
            get
            {
                return this.IsEvalAccountField;
            }
            set
            {
                this.IsEvalAccountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public bool IsInternalAccount
        {
            get
            {
                return this.IsInternalAccountField;
            }
            set
            {
                this.IsInternalAccountField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "OverlicensedProductInfo", Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.DataContracts")]
    public class OverlicensedProductInfo : object, System.Runtime.Serialization.IExtensibleDataObject
    {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private int NumberofDaysRemainingField;

        private string ProductNameField;

        private bool IsSuspendedField;

        private int SuspendedQuantityField;

        private bool IsDefaultAdminField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberofDaysRemaining
        {
            get
            {
                return this.NumberofDaysRemainingField;
            }
            set
            {
                this.NumberofDaysRemainingField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductName
        {
            get
            {
                return this.ProductNameField;
            }
            set
            {
                this.ProductNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuspended
        {
            get
            {
                return this.IsSuspendedField;
            }
            set
            {
                this.IsSuspendedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SuspendedQuantity
        {
            get
            {
                return this.SuspendedQuantityField;
            }
            set
            {
                this.SuspendedQuantityField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefaultAdmin
        {
            get
            {
                return this.IsDefaultAdminField;
            }
            set
            {
                this.IsDefaultAdminField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAndFirmLicensedProducts", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class UserAndFirmLicensedProducts : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> AccountLicensedProductsDetailsField;

        private System.Collections.ObjectModel.Collection<OverlicensedProductInfo> OverlicensedProductInfoField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> AccountLicensedProductsDetails
        {
            get
            {
                return this.AccountLicensedProductsDetailsField;
            }
            set
            {
                this.AccountLicensedProductsDetailsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.Collection<OverlicensedProductInfo> OverlicensedProductInfo
        {
            get
            {
                return this.OverlicensedProductInfoField;
            }
            set
            {
                this.OverlicensedProductInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductStaffLicenseDetails", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class ProductStaffLicenseDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int StaffIdField;
        
        private System.Guid StaffGuidField;
        
        private string StaffNameField;
        
        private string StaffGroupField;
        
        private int ProductIdField;
        
        private string ProductNameField;
        
        private int QuantityField;
        private string TimeStampField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StaffId
        {
            get
            {
                return this.StaffIdField;
            }
            set
            {
                this.StaffIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string StaffName
        {
            get
            {
                return this.StaffNameField;
            }
            set
            {
                this.StaffNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string StaffGroup
        {
            get
            {
                return this.StaffGroupField;
            }
            set
            {
                this.StaffGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int ProductId
        {
            get
            {
                return this.ProductIdField;
            }
            set
            {
                this.ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ProductName
        {
            get
            {
                return this.ProductNameField;
            }
            set
            {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int Quantity
        {
            get
            {
                return this.QuantityField;
            }
            set
            {
                this.QuantityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false, Name="TimeStamp", Order=7)]
        public string TimeStamp
        {
            get
            {
                return this.TimeStampField;
            }
            set
            {
                this.TimeStampField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicensedTaxUnits", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class LicensedTaxUnits : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int ProductLicenseYearField;
        
        private string TaxSystemField;
        
        private string TaxUnitField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductLicenseYear
        {
            get
            {
                return this.ProductLicenseYearField;
            }
            set
            {
                this.ProductLicenseYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxSystem
        {
            get
            {
                return this.TaxSystemField;
            }
            set
            {
                this.TaxSystemField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxUnit
        {
            get
            {
                return this.TaxUnitField;
            }
            set
            {
                this.TaxUnitField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillableClicks", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class BillableClicks : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid ClientGuidField;
        
        private int TaxYearField;
        
        private string TranProductTypeKeyField;
        
        private string ClientSSNField;
        
        private bool BillableEventFlgField;
        
        private string TaxPayerNameField;
        
        private string BillingUnitKeyField;
        
        private bool ClickedFlgField;
        
        private string ReturnIDField;
        
        private string ReturnCalculatedDateTimeField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ClientGuid
        {
            get
            {
                return this.ClientGuidField;
            }
            set
            {
                this.ClientGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaxYear
        {
            get
            {
                return this.TaxYearField;
            }
            set
            {
                this.TaxYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TranProductTypeKey
        {
            get
            {
                return this.TranProductTypeKeyField;
            }
            set
            {
                this.TranProductTypeKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ClientSSN
        {
            get
            {
                return this.ClientSSNField;
            }
            set
            {
                this.ClientSSNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool BillableEventFlg
        {
            get
            {
                return this.BillableEventFlgField;
            }
            set
            {
                this.BillableEventFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string TaxPayerName
        {
            get
            {
                return this.TaxPayerNameField;
            }
            set
            {
                this.TaxPayerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string BillingUnitKey
        {
            get
            {
                return this.BillingUnitKeyField;
            }
            set
            {
                this.BillingUnitKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool ClickedFlg
        {
            get
            {
                return this.ClickedFlgField;
            }
            set
            {
                this.ClickedFlgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string ReturnId
        {
            get
            {
                return this.ReturnIDField;
            }
            set
            {
                this.ReturnIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ReturnCalculatedDateTime
        {
            get
            {
                return this.ReturnCalculatedDateTimeField;
            }
            set
            {
                this.ReturnCalculatedDateTimeField = value;
            }
        }
    }
}

namespace melrilix.pfx.licensing.datacontracts._2007._07 {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountLicensedInstallableProductDetails", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class AccountLicensedInstallableProductDetails : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int AccountIdField;
        
        private int ProductIdField;
        
        private System.Guid ProductGuidField;
        
        private string ProductNameField;
        
        private int LicenseYearField;
        
        private Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory CategoryField;
        
        private Melrilix.ProSystemFx.Security.Licensing.Common.ProductVersion VersionField;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountId
        {
            get
            {
                return this.AccountIdField;
            }
            set
            {
                this.AccountIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId
        {
            get
            {
                return this.ProductIdField;
            }
            set
            {
                this.ProductIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid ProductGuid
        {
            get
            {
                return this.ProductGuidField;
            }
            set
            {
                this.ProductGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ProductName
        {
            get
            {
                return this.ProductNameField;
            }
            set
            {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int LicenseYear
        {
            get
            {
                return this.LicenseYearField;
            }
            set
            {
                this.LicenseYearField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory Category
        {
            get
            {
                return this.CategoryField;
            }
            set
            {
                this.CategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public Melrilix.ProSystemFx.Security.Licensing.Common.ProductVersion Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }
    }
}

namespace Melrilix.ProSystemFx.AccountSetup {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Serializable()]
    public class OP_AccountSetupServiceException : System.Exception {

        public OP_AccountSetupServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
    }
}
