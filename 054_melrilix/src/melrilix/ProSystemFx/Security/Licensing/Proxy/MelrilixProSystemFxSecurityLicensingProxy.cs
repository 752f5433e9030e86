namespace Melrilix.ProSystemFx.Security.Licensing.Proxy
{
    using System.Runtime.Serialization;
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security.Principal;
    using melrilix.pfx.licensing.datacontracts;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserAccountProductLicense", Namespace="http://MELRILIX.Pfx.Licensing.DataContracts/2007/07")]
    public class UserAccountProductLicense : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool LicensedFlagField;
        
        private string WorkProductNameField;
        
        private int QuantityField;
        
        private int AvailableField;
        
        private int WorkProductIntIDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool LicensedFlag
        {
            get
            {
                return this.LicensedFlagField;
            }
            set
            {
                this.LicensedFlagField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string WorkProductName
        {
            get
            {
                return this.WorkProductNameField;
            }
            set
            {
                this.WorkProductNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int Available
        {
            get
            {
                return this.AvailableField;
            }
            set
            {
                this.AvailableField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int WorkProductIntID
        {
            get
            {
                return this.WorkProductIntIDField;
            }
            set
            {
                this.WorkProductIntIDField = value;
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AssignStaffUserLicenseClient : System.ServiceModel.ClientBase<IAssignStaffUserLicense>, IAssignStaffUserLicense
    {
        
        public AssignStaffUserLicenseClient()
        {
        }
        
        public AssignStaffUserLicenseClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public AssignStaffUserLicenseClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public AssignStaffUserLicenseClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public AssignStaffUserLicenseClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public UserAccountProductLicense[] GetNewUserAccountProductLicenses(System.Guid OfficeGuid, System.Guid OfficeBizGuid)
        {
            return base.Channel.GetNewUserAccountProductLicenses(OfficeGuid, OfficeBizGuid);
        }
        
        public System.Threading.Tasks.Task<UserAccountProductLicense[]> GetNewUserAccountProductLicensesAsync(System.Guid OfficeGuid, System.Guid OfficeBizGuid)
        {
            return base.Channel.GetNewUserAccountProductLicensesAsync(OfficeGuid, OfficeBizGuid);
        }
        
        public UserAccountProductLicense[] GetUserAccountProductLicenses(System.Guid StaffGuid)
        {
            return base.Channel.GetUserAccountProductLicenses(StaffGuid);
        }
        
        public System.Threading.Tasks.Task<UserAccountProductLicense[]> GetUserAccountProductLicensesAsync(System.Guid StaffGuid)
        {
            return base.Channel.GetUserAccountProductLicensesAsync(StaffGuid);
        }
        
        public void SetUserAccountProductLicenses(UserAccountProductLicense[] objUserAccountProdLicense, System.Guid StaffGuid)
        {
            base.Channel.SetUserAccountProductLicenses(objUserAccountProdLicense, StaffGuid);
        }
        
        public System.Threading.Tasks.Task SetUserAccountProductLicensesAsync(UserAccountProductLicense[] objUserAccountProdLicense, System.Guid StaffGuid)
        {
            return base.Channel.SetUserAccountProductLicensesAsync(objUserAccountProdLicense, StaffGuid);
        }
        
        public bool DeActivateUserLicense()
        {
            return base.Channel.DeActivateUserLicense();
        }
        
        public System.Threading.Tasks.Task<bool> DeActivateUserLicenseAsync()
        {
            return base.Channel.DeActivateUserLicenseAsync();
        }
    }

    /// <summary>
    /// This class is used as a proxy between the client and the remote pfx license service.
    /// </summary>
    internal class ClientLicensingAuthenticationHandler : PfxAuthenticationHandler
    {
        /// <summary>
        ///  Instance of AccountLicensedProductsDetailsProcessor
        /// </summary>
        private AccountLicensedProductsDetailsProcessor LicenseProcessor;

        /// <summary>
        /// Initializes a new instance of the ClientLicensingAuthenticationHandler class.
        /// </summary>
        public ClientLicensingAuthenticationHandler()
        {
            this.LicenseProcessor = AccountLicensedProductsDetailsProcessor.GetInstance();
        }

        /// <summary>
        /// Injects a licensing provider into the principal.
        /// </summary>
        /// <param name="principal"> Supplies the interface to the principal</param>
        /// <returns>IPrincipal</returns>
        public override IPrincipal Process(IPrincipal principal)
        {
            PfxIdentity Identity = principal.Identity as PfxIdentity;

            Principal.RealPfxPrincipal pfxPrincipal;
            string[] userRoles = new string[] { };

            if (principal is Principal.RealPfxPrincipal)
            {
                pfxPrincipal = principal as Principal.RealPfxPrincipal;
            }
            else
            {
                pfxPrincipal = new Principal.RealPfxPrincipal(Identity, userRoles);
            }

            pfxPrincipal.LicenseChecker = LicenseProcessor;
            return pfxPrincipal;
        }
    }

    /// <summary>
    /// Manipulate Staffs and License
    /// </summary>
    public class ManipulateStaffAndLicense
    {
        /// <summary>
        /// The collection of Product Staff License Details as returned by the server.
        /// </summary>
        private Collection<ProductStaffLicenseDetails> objCollProductStaffLicenseDetails;

        /// <summary>
        /// The static list containing the Product Staff License Details.
        /// It would be stored in a static list since the whole
        /// data retrieval and data putback can be done in many batches and the list has to be persistant.
        /// </summary>
        static private List<ProductStaffLicenseDetails> objlstProductStaffLicenseDetails = new List<ProductStaffLicenseDetails>();

        /// <summary>
        /// Calls the server
        /// Gets the Staff and Product Details from the server.
        /// Convert the Collection to a List.
        /// </summary>
        ///<param name="licenseYear">The license year.</param>
        public ManipulateStaffAndLicense(string licenseYear)
        {
            objCollProductStaffLicenseDetails = new Collection<ProductStaffLicenseDetails>();
            using (StaffProductAssignmentClient objclStaffProductAssignment = new StaffProductAssignmentClient())
            {
                objCollProductStaffLicenseDetails = objclStaffProductAssignment.GetStaffProductAssignment();
            }
            //We need to convert the Collection to a List as List has added methods to manipulate the data.
            objlstProductStaffLicenseDetails = new List<ProductStaffLicenseDetails>(objCollProductStaffLicenseDetails);            
        }

        /// <summary>
        /// Removes Duplicate Rows from Staff List
        /// </summary>
        /// <param name="objlstStaff">List of Staff</param>
        /// <returns>A new list with duplicate values removed.</returns>
        private List<Staff> RemoveDuplicateRows(List<Staff> objlstStaff)
        {
            List<Staff> newList = new List<Staff>();
            foreach (Staff objStaff in objlstStaff)
            {
                // Add if id is not there
                if (!newList.Exists(x => x.StaffId == objStaff.StaffId))
                {
                    newList.Add(objStaff);
                }  // If already Exist, do nothing.
            }
            return newList;
        }

        /// <summary>
        /// Removes Duplicate Rows from Product List
        /// </summary>
        /// <param name="objlstProd">List of Product</param>
        /// <returns>A new list with duplicate values removed.</returns>
        private List<Product> RemoveDuplicateRows(List<Product> objlstProd)
        {
            List<Product> newList = new List<Product>();
            foreach (Product objProd in objlstProd)
            {
                // Add if id is not there
                if (!newList.Exists(x => x.ProductId == objProd.ProductId))
                {
                    newList.Add(objProd);
                }  // If already Exist, do nothing.
            }
            return newList;
        }

        /// <summary>
        /// Gets the Staff List from the List {ProductStaffLicenseDetails}
        /// </summary>
        /// <param name="objProductStaffLicenseDetails">The list of products to get staffs.</param>
        /// <returns>The collection of staff information.</returns>
        private List<Staff> GetStaffList(List<ProductStaffLicenseDetails> objProductStaffLicenseDetails)
        {
            List<Staff> lstStaffList = new List<Staff>();

            Staff objStaff;
            foreach (ProductStaffLicenseDetails objproductstaffdetails in objProductStaffLicenseDetails)
            {
                objStaff = new Staff();
                objStaff.StaffId = objproductstaffdetails.StaffId;
                objStaff.StaffGuid = objproductstaffdetails.StaffGuid;
                objStaff.StaffName = objproductstaffdetails.StaffName;
                objStaff.StaffGroup = objproductstaffdetails.StaffGroup;
                lstStaffList.Add(objStaff);
            }
            //Remove Duplicates..need to do this due to the staff details being available in multiple rows of the SP Results
            lstStaffList = RemoveDuplicateRows(lstStaffList);
            return lstStaffList;
        }

        /// <summary>
        /// Gets the Product List from the List {ProductStaffLicenseDetails}
        /// </summary>
        /// <param name="objProductStaffLicenseDetails">The list of products to get staffs.</param>
        /// <returns>The collection of products.</returns>
        private List<Product> GetProdList(List<ProductStaffLicenseDetails> objProductStaffLicenseDetails)
        {
            List<Product> lstProductList = new List<Product>();
            Product objProduct;
            foreach (ProductStaffLicenseDetails objproductstaffdetails in objProductStaffLicenseDetails)
            {
                objProduct = new Product();
                objProduct.ProductId = objproductstaffdetails.ProductId;
                objProduct.ProductName = objproductstaffdetails.ProductName;
                objProduct.Quantity = objproductstaffdetails.Quantity;
                lstProductList.Add(objProduct);
            }
            //Remove Duplicates..need to do this due to the staff details being available in multiple rows of the SP Results
            lstProductList = RemoveDuplicateRows(lstProductList);
            return lstProductList;
        }

        /// <summary>
        /// Create the nested structure to view by Staff -> Product
        /// </summary>
        /// <returns>The collection of Staffs and related products.</returns>
        public List<StaffAndProducts> GetStaffAndProducts()
        {
            List<StaffAndProducts> lstStaffAndProducts = new List<StaffAndProducts>();
            StaffAndProducts objStaffAndProducts;
            foreach (Staff staff in GetStaffList(objlstProductStaffLicenseDetails))
            {
                if (staff.StaffId > 0)
                {
                    objStaffAndProducts = new StaffAndProducts();
                    objStaffAndProducts.StaffId = staff.StaffId;
                    objStaffAndProducts.StaffGuid = staff.StaffGuid;
                    objStaffAndProducts.StaffName = staff.StaffName;
                    objStaffAndProducts.StaffGroup = staff.StaffGroup;
                    foreach (ProductStaffLicenseDetails dr in objlstProductStaffLicenseDetails)
                    {
                        if (dr.StaffId == staff.StaffId)
                        {
                            if (dr.ProductId > 0)
                            {
                                Product objprod;
                                objprod = new Product();
                                objprod.ProductId = dr.ProductId;
                                objprod.ProductName = dr.ProductName;
                                objprod.Quantity = dr.Quantity;
                                objStaffAndProducts.Products.Add(objprod);
                            }
                        }
                    }
                    lstStaffAndProducts.Add(objStaffAndProducts);
                }
            }
            return lstStaffAndProducts;
        }

        /// <summary>
        /// Create the nested structure to view by Product --> Staffs
        /// </summary>
        /// <returns>the list with products and assigned staffs.</returns>
        public List<ProductAndStaffs> GetProductAndStaffs()
        {
            List<ProductAndStaffs> lstProductAndStaffs = new List<ProductAndStaffs>();
            ProductAndStaffs objProductAndStaffs;
            int assigned;

            foreach (Product prod in GetProdList(objlstProductStaffLicenseDetails))
            {
                if (prod.ProductId > 0)
                {
                    objProductAndStaffs = new ProductAndStaffs();
                    objProductAndStaffs.ProductId = prod.ProductId;
                    objProductAndStaffs.ProductName = prod.ProductName;
                    objProductAndStaffs.Quantity = prod.Quantity;

                    assigned = 0;
                    foreach (ProductStaffLicenseDetails dr in objlstProductStaffLicenseDetails)
                    {
                        if (dr.ProductId == prod.ProductId)
                        {
                            if (dr.StaffId > 0)
                            {
                                Staff objstaff;
                                objstaff = new Staff();
                                objstaff.StaffId = dr.StaffId;
                                objstaff.StaffGuid = dr.StaffGuid;
                                objstaff.StaffName = dr.StaffName;
                                objstaff.StaffGroup = dr.StaffGroup;
                                objProductAndStaffs.Staffs.Add(objstaff);
                                assigned++;
                            }
                        }
                    }
                    objProductAndStaffs.Available = prod.Quantity - assigned;

                    lstProductAndStaffs.Add(objProductAndStaffs);
                }
            }
            return lstProductAndStaffs;
        }

        /// <summary>
        /// Assign a Product to a Staff User
        /// </summary>
        /// <param name="staff">The staff to assign product.</param>
        /// <param name="prod">The product to assign.</param>
        public void AssignProduct(Staff staff, Product prod)
        {
            // Allocate only if a license is still available
            if (prod.Available > 0)
            {
                ProductStaffLicenseDetails objProductStaffLicenseDetails = new ProductStaffLicenseDetails();
                objProductStaffLicenseDetails.StaffId = staff.StaffId;
                objProductStaffLicenseDetails.StaffGuid = staff.StaffGuid;
                objProductStaffLicenseDetails.StaffName = staff.StaffName;
                objProductStaffLicenseDetails.StaffGroup = staff.StaffGroup;
                objProductStaffLicenseDetails.ProductId = prod.ProductId;
                objProductStaffLicenseDetails.ProductName = prod.ProductName;
                objProductStaffLicenseDetails.Quantity = prod.Quantity;

                objlstProductStaffLicenseDetails.Add(objProductStaffLicenseDetails);
            }
        }

        /// <summary>
        /// Unassign a Product from a Staff User
        /// </summary>
        /// <param name="staff">The staff to remove from having a product.</param>
        /// <param name="prod">The product the staff should have the license removed from.</param>
        public void UnAssignProduct(Staff staff, Product prod)
        {
            //Cannot unassign...get the list of products and find the matching row..
            // Update the Prod details to Nulls since we have to keep the present count in dictionary..
            // Add the details with product Details as Null user details so can count number available...dictionary will be sent from server..
            ProductStaffLicenseDetails objProductStaffLicenseDetails = new ProductStaffLicenseDetails();
            int prodId;
            int prodQuantity;
            string prodName;
            foreach (ProductStaffLicenseDetails dr in objlstProductStaffLicenseDetails)
            {
                if (dr.StaffId == staff.StaffId && dr.ProductId == prod.ProductId)
                {                    
                    prodId = dr.ProductId;
                    prodQuantity = dr.Quantity;
                    prodName = dr.ProductName;
                    dr.ProductId = 0;
                    dr.ProductName = null;
                    dr.Quantity = 0;
                    objProductStaffLicenseDetails.StaffId = 0;
                    objProductStaffLicenseDetails.StaffGuid = Guid.Empty;
                    objProductStaffLicenseDetails.StaffName = null;
                    objProductStaffLicenseDetails.StaffGroup = null;
                    objProductStaffLicenseDetails.ProductId = prodId;
                    objProductStaffLicenseDetails.ProductName = prodName;
                    objProductStaffLicenseDetails.Quantity = prodQuantity;
                    // Only a matching row frees a licence; with no match nothing is added.
                    objlstProductStaffLicenseDetails.Add(objProductStaffLicenseDetails);
                    break;
                }
            }
        }

        /// <summary>
        /// Calls the server to set the license
        /// </summary>
        /// <param name="licenseYear">The license year.</param>
        /// <param name="Overwrite">A value indicating whether to overwrite or not.</param>
        public void SetAssignedLicense(string licenseYear, bool Overwrite)
        {
            try
            {
                List<ProductStaffLicenseDetails> lstProductStaffLicenseDetails = new List<ProductStaffLicenseDetails>();
                //Remove SKU Level entries.
                foreach (ProductStaffLicenseDetails dr in objlstProductStaffLicenseDetails)
                {
                    if (dr.StaffId > 0)
                    {
                        lstProductStaffLicenseDetails.Add(dr);
                    }
                }
                using (StaffProductAssignmentClient objclStaffProductAssignment = new StaffProductAssignmentClient())
                {
                    // Need to convert to Collection while sending...Updates the license inCore structures.
                    objCollProductStaffLicenseDetails = objclStaffProductAssignment.SetStaffProductAssignment(new Collection<ProductStaffLicenseDetails>(lstProductStaffLicenseDetails), Overwrite);
                }
                //We need to convert the Collection to a List as List has added methods to manipulate the data.
                objlstProductStaffLicenseDetails = new List<ProductStaffLicenseDetails>(objCollProductStaffLicenseDetails);                
            }
            catch
            {
                throw;
            }
        }

    }

    /// <summary>
    /// Module Info
    /// </summary>
    public class Module
    {
        private int _ModuleId;
        private string _ModuleName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        public Module()
        {
        }

        /// <summary>
        /// Gets or sets the module id.
        /// </summary>
        public int ModuleId { get => this._ModuleId; set => this._ModuleId = value; }

        /// <summary>
        /// Gets or sets the module name.
        /// </summary>
        public string ModuleName { get => this._ModuleName; set => this._ModuleName = value; }
    }

    /// <summary>
    /// Product Info
    /// </summary>
    public class Product
    {
        private int _productId;
        private Guid _productGUID;
        private string _productName;
        private int _quantity;
        private int _available;

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        public Product()
        {
        }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        public int ProductId { get => this._productId; set => this._productId = value; }
        /// <summary>
        /// Gets or sets the product GUID.
        /// </summary>
        public Guid ProductGUID { get => this._productGUID; set => this._productGUID = value; }
        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string ProductName { get => this._productName; set => this._productName = value; }
        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        public int Quantity { get => this._quantity; set => this._quantity = value; }
        /// <summary>
        /// Gets or sets the number of licenses still available to assign.
        /// </summary>
        public int Available { get => this._available; set => this._available = value; }
    }

    /// <summary>
    /// Product and Staffs
    /// </summary>
    public class ProductAndStaffs : Product
    {
        private System.Collections.ObjectModel.Collection<Staff> _staffs;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductAndStaffs"/> class.
        /// </summary>
        public ProductAndStaffs()
        {
        }

        /// <summary>
        /// Gets or sets the list of staffs.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Staff> Staffs
        {
            get
            {
                if (this._staffs == null)
                {
                    this._staffs = new System.Collections.ObjectModel.Collection<Staff>();
                }
                return this._staffs;
            }
            set
            {
                this._staffs = value;
            }
        }
    }

    /// <summary>
    /// This class is used as a proxy between the client and the remote pfx license service.
    /// </summary>
    internal class ServerLicensingAuthenticationHandler : PfxAuthenticationHandler
    {
        /// <summary>
        /// Instance of AccountLicensedProductsDetailsProcessor
        /// </summary>
        private AccountLicensedProductsDetailsProcessor_Server LicenseProcessor;

        /// <summary>
        /// Initializes a new instance of the ServerLicensingAuthenticationHandler class.
        /// </summary>
        public ServerLicensingAuthenticationHandler()
        {
            this.LicenseProcessor = AccountLicensedProductsDetailsProcessor_Server.GetInstance();
        }

        /// <summary>
        /// Injects a licensing provider into the principal.
        /// </summary>
        /// <param name="principal"> Supplies the interface to the principal</param>
        /// <returns>IPrincipal</returns>
        public override IPrincipal Process(IPrincipal principal)
        {
            PfxIdentity Identity = principal.Identity as PfxIdentity;

            Principal.RealPfxPrincipal pfxPrincipal;
            string[] userRoles = new string[] { };

            if (principal is Principal.RealPfxPrincipal)
            {
                pfxPrincipal = principal as Principal.RealPfxPrincipal;
            }
            else
            {
                pfxPrincipal = new Principal.RealPfxPrincipal(Identity, userRoles);
            }

            pfxPrincipal.LicenseChecker = LicenseProcessor;
            return pfxPrincipal;
        }
    }
    
    /// <summary>
    /// Staff Info
    /// </summary>
    public class Staff
    {
        private int _staffId;
        private Guid _StaffGuid;
        private string _staffName;
        private string _staffGroup;

        /// <summary>
        /// Initializes a new instance of the Staff class.
        /// </summary>
        public Staff()
        {
        }

        /// <summary>
        /// Gets or sets the staff id.
        /// </summary>
        public int StaffId { get => this._staffId; set => this._staffId = value; }
        /// <summary>
        /// Gets or sets the staff GUID.
        /// </summary>
        public Guid StaffGuid { get => this._StaffGuid; set => this._StaffGuid = value; }
        /// <summary>
        /// Gets or sets the staff name.
        /// </summary>
        public string StaffName { get => this._staffName; set => this._staffName = value; }
        /// <summary>
        /// Gets or sets the staff group.
        /// </summary>
        public string StaffGroup { get => this._staffGroup; set => this._staffGroup = value; }
    }

    /// <summary>
    /// Staff and Products
    /// </summary>
    public class StaffAndProducts : Staff
    {
        private System.Collections.ObjectModel.Collection<Product> _productList;

        /// <summary>
        /// Initializes a new instance of the StaffAndProducts class.
        /// </summary>
        public StaffAndProducts()
        {
        }

        /// <summary>
        /// Gets or sets the list of products.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Product> Products
        {
            get
            {
                if (this._productList == null)
                {
                    this._productList = new System.Collections.ObjectModel.Collection<Product>();
                }
                return this._productList;
            }
            set
            {
                this._productList = value;
            }
        }
    }

}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts", ConfigurationName="IAccountInfo", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
public interface IAccountInfo
{
    
    [System.ServiceModel.OperationContractAttribute(Action="GetProductLicensedAccounts", ReplyAction="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/GetProductLicensedA" +
        "ccountsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/GetProductLicensedA" +
        "ccountsLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo[] GetProductLicensedAccounts(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct workProduct);

    [System.ServiceModel.OperationContractAttribute(Action="GetMultiSiteAccountsInfo", ReplyAction="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/GetMultiSiteAccount" +
        "sInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/GetMultiSiteAccount" +
        "sInfoLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo[] GetMultiSiteAccountsInfo(int GroupCode);

    [System.ServiceModel.OperationContractAttribute(Action="FindAccountsByAccountInfo", ReplyAction="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/FindAccountsByAcco" +
        "untInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/FindAccountsByAcco" +
        "untInfoLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    System.Collections.ObjectModel.Collection<Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo> FindAccountsByAccountInfo(Melrilix.ProSystemFx.Security.Licensing.DataContracts.AccountInfo accountInfo, Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct workProduct);

    [System.ServiceModel.OperationContractAttribute(Action="IsAccountTypeInternal", ReplyAction="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/IsAccountTypeInt" +
        "ernalResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts/IAccountInfo/IsAccountTypeInt" +
        "ernalServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    bool IsAccountTypeInternal(int accountId);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName="IAccountLicenseInfo", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
public interface IAccountLicenseInfo {
    
    [System.ServiceModel.OperationContractAttribute(Action="GetLicense", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nseInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nseInfoLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    System.Collections.Generic.Dictionary<object, object> GetAccountLicenseInfo(string AccountId);
    
    [System.ServiceModel.OperationContractAttribute(Action="GetLicenseInfo", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nseInfoToUpdateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nseInfoToUpdateLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    System.Collections.Generic.Dictionary<object, object> GetAccountLicenseInfoToUpdate(string AccountId);
    
    [System.ServiceModel.OperationContractAttribute(Action="GetOPLicenseInfo", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountOPLi" +
        "censeInfoToUpdateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountOPLi" +
        "censeInfoToUpdateLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    System.Collections.Generic.Dictionary<object, object> GetAccountOPLicenseInfoToUpdate(string AccountId, Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory Category);
    
    [System.ServiceModel.OperationContractAttribute(Action="GetAccountLicensedProducts", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nsedProductsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetAccountLice" +
        "nsedProductsLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts._2007._07.AccountLicensedInstallableProductDetails> GetAccountLicensedProducts(Melrilix.ProSystemFx.Security.Licensing.Common.ProductCategory Category, string AccountId);
    
    [System.ServiceModel.OperationContractAttribute(Action="GetMultiSiteAccountInfo", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetMultiSite" +
        "AccountInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseInfo/GetMultiSite" +
        "AccountInfoLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Security.Licensing.FaultCo" +
        "ntracts")]
    int GetMultiSiteAccountInfo(string AccountId);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10", ConfigurationName="Melrilix.ProSystemFx.Security.Licensing.ServiceContracts.IAccountLicenseProviderSer" +
    "viceContract", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
public interface IAccountLicenseProviderServiceContract
{
    
    [System.ServiceModel.OperationContractAttribute(Action="GetUserAccountLicensedWorkProducts", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetUserAccountLicensedWorkProductsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetUserAccountLicensedWorkProductsLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pro" +
        "SystemFx.Security.Licensing.FaultContracts")]
    System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetUserAccountLicensedWorkProducts();
    
    [System.ServiceModel.OperationContractAttribute(Action="GetLookupWorkProducts", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetLookupWorkProductsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetLookupWorkProductsLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSystemFx.Secu" +
        "rity.Licensing.FaultContracts")]
    System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetLookupWorkProducts();
    
    [System.ServiceModel.OperationContractAttribute(Action="GetAccountLicensedWorkProducts", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetAccountLicensedWorkProductsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProviderService" +
        "Contract/GetAccountLicensedWorkProductsLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.ProSyste" +
        "mFx.Security.Licensing.FaultContracts")]
    System.Collections.ObjectModel.Collection<melrilix.pfx.licensing.datacontracts.AccountLicensedProductsDetails> GetAccountLicensedWorkProducts(int AccountID);
    
    [System.ServiceModel.OperationContractAttribute(Action="GetUserFirmAndOverLicensedProductInfo", ReplyAction="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProv" +
        "iderServiceContract/GetUserFirmAndOverLicensedProductInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.ProSystemFx.Security.Licensing.FaultContracts.LicenseServiceValidationFault), Action="http://MELRILIX.Pfx.Licensing.ServiceContracts/2007/10/IAccountLicenseProv" +
        "iderServiceContract/GetUserFirmAndOverLicensedProductInfoLicenseServiceValidationFaultFault", Name="LicenseServiceValidationFault", Namespace="http://schemas.datacontract.org/20" +
        "04/07/Melrilix.ProSystemFx.Security.Licensing.FaultContracts")]
    melrilix.pfx.licensing.datacontracts.UserAndFirmLicensedProducts GetUserFirmAndOverLicensedProductInfo();
}
