namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy
{


    /// <summary>
    /// Class for Service Proxy <c>ClientCoreService</c>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ClientCoreServiceProxy.IClientCoreService")]
    public interface IClientCoreService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPfxServiceHealth/GetServiceHealth", ReplyAction="http://tempuri.org/IPfxServiceHealth/GetServiceHealthResponse")]
        MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUProxyProductInfo", ReplyAction="http://tempuri.org/IClientCoreService/GetIUProxyProductInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUProxyProductInfoIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.IUProxyProductInfo GetIUProxyProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, string iuComponentVersion, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum> iuProductKeyEnumList, string contextCode);

        /// <summary>
        /// Gets the product information synchronized with shared data.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetSyncProductInfo", ReplyAction="http://tempuri.org/IClientCoreService/GetSyncProductInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetSyncProductInfoIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        /// <summary>
        /// Gets all product info that was previously synchronized with shared data.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetAllSyncProductInfo", ReplyAction="http://tempuri.org/IClientCoreService/GetAllSyncProductInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetAllSyncProductInfoIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.SyncProductInfo GetAllSyncProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        /// <summary>
        /// Gets the product information synchronized with shared data.
        /// </summary>
        /// <param name="accountNumber">Account number.</param>
        /// <param name="context">Context.</param>
        /// <returns>List of ProductInfo objects.</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetProductList", ReplyAction="http://tempuri.org/IClientCoreService/GetProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetProductListIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetProductList(string accountNumber, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        /// <summary>
        /// Gets product info list corresponding to the passed context code.<br/>
        /// </summary>
        /// <param name="contextCode">Context code.</param>
        /// <param name="officeGuid">The office code.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetProductInfoList", ReplyAction="http://tempuri.org/IClientCoreService/GetProductInfoListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetProductInfoListIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetProductInfoList(string contextCode, System.Guid officeGuid);
        
        /// <summary>
        /// Gets the product information synchronized with shared data.
        /// </summary>
        /// <param name="context">Context</param>
        /// <exception cref="System.ServiceModel.FaultException<IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetAvailableProductList", ReplyAction="http://tempuri.org/IClientCoreService/GetAvailableProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetAvailableProductListIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetAvailableProductList(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);

        /// <summary>
        /// Gets the patch list for the input products.
        /// </summary>
        /// <param name="installedProductCodes">The list of Product Codes.</param>
        /// <param name="context">Context.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetPatchList", ReplyAction="http://tempuri.org/IClientCoreService/GetPatchListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetPatchListIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductPatchInfo>> GetPatchList(System.Collections.Generic.List<System.Guid> installedProductCodes, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);

        /// <summary>
        /// Gets the product detail from Product database.  If the desired productDetail corresponds to one of the VersionReleaseLevels, 
        /// the product detail will contain the top ProductSibling.
        /// </summary>
        /// <param name="productKey">Enum key of the product.</param>
        /// <param name="context">Context.</param>
        /// <returns>Product detail corresponding to the passed in productKey.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetProductDetail", ReplyAction="http://tempuri.org/IClientCoreService/GetProductDetailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetProductDetailIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo))]
        Melrilix.Pfx.NGDeploy.Shared.Helper.Product GetProductDetail(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);

        /// <summary>
        /// Gets the product information synchronized with shared data.
        /// </summary>
        /// <param name="productKey">Enum key of the product.</param>
        /// <param name="contextCode">Context code.</param>
        /// <exception cref="System.ServiceModel.FaultException<IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetProductInfo", ReplyAction="http://tempuri.org/IClientCoreService/GetProductInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetProductInfoIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo GetProductInfo(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, string contextCode);
        
        /// <summary>
        /// Returns true if the product can be uninstalled as a whole; false if other products depend on the current product.
        /// </summary>
        /// <param name="productKey">The product's enum key.</param>
        /// <param name="context">Context.</param>
        /// <returns>True if the product can be uninstalled as a whole; false if other products depend on the current product.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/CanUninstallProduct", ReplyAction="http://tempuri.org/IClientCoreService/CanUninstallProductResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/CanUninstallProductIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CanUninstallProduct(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        /// <summary>
        /// Checks for the release corresponding to the passed in product key and version to see if they both exist in database.
        /// </summary>
        /// <param name="productKey">Product enum key.</param>
        /// <param name="productVersion">Product version.</param>
        /// <returns>True if release exists; false if it doesn't exist.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/CheckReleaseExist", ReplyAction="http://tempuri.org/IClientCoreService/CheckReleaseExistResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/CheckReleaseExistIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool CheckReleaseExist(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion);

        /// <summary>
        /// Gets the release group list based on the product shortname and version.  
        /// </summary>
        /// <param name="installedProductList">ProductKey-Version dictionary.</param>
        /// <exception cref="System.ServiceModel.FaultException<IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetReleaseGroupList", ReplyAction="http://tempuri.org/IClientCoreService/GetReleaseGroupListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetReleaseGroupListIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, string> GetReleaseGroupList(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, System.Version> installedProductList);
        
        /// <summary>
        /// Gets the release build number for all of the passed in products.
        /// </summary>
        /// <param name="productKeyVersions">Product versions keyed by their product enums.</param>
        /// <returns>Key-value pair of product version and its build number.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetReleaseBuildNumber", ReplyAction="http://tempuri.org/IClientCoreService/GetReleaseBuildNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetReleaseBuildNumberIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, string> GetReleaseBuildNumber(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum, System.Version> productKeyVersions);
        
        /// <summary>
        /// Gets the release build number for all of the passed in IU components.
        /// </summary>
        /// <param name="iuComponentVersions">IUComponent versions keyed by their types.</param>
        /// <returns>Key-value pair of IUComponent version and its build number.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUComponentBuildNumber", ReplyAction="http://tempuri.org/IClientCoreService/GetIUComponentBuildNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUComponentBuildNumberIUServiceFaultContractFault" +
            "", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, string> GetIUComponentBuildNumber(System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, System.Version> iuComponentVersions);

        /// <summary>
        /// Gets the corresponding OP welcome package setup path.
        /// </summary>
        /// <returns>The OP welcome package setup path</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetOPWelcomePackageSetupPath", ReplyAction="http://tempuri.org/IClientCoreService/GetOPWelcomePackageSetupPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetOPWelcomePackageSetupPathIUServiceFaultContr" +
            "actFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetOPWelcomePackageSetupPath();
        
        /// <summary>
        /// Gets the current IU Manager version for the specified IU type.
        /// </summary>
        /// <param name="iuManagerType">Specifies which IU Manager type</param>
        /// <returns>The string representing the installed build Number</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUManagerVersion", ReplyAction="http://tempuri.org/IClientCoreService/GetIUManagerVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUManagerVersionIUServiceFaultContractFa" +
            "ult", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetIUManagerVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUManagerType iuManagerType);
        
        /// <summary>
        /// Gets the current IU Component version for the specified IU type.
        /// </summary>
        /// <param name="iuComponentType">Specifies which IU Component type</param>
        /// <returns>The string representing the installed build Number</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUComponentVersion", ReplyAction="http://tempuri.org/IClientCoreService/GetIUComponentVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUComponentVersionIUServiceFaultContract" +
            "Fault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetIUComponentVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType);

        /// <summary>
        /// Gets the current IU AddIN component version for the specified IU type.
        /// </summary>
        /// <param name="iuAddInComponentType">Specifies which IU AddIn type</param>
        /// <returns>The string representing the installed build Number</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUAddInComponentVersion", ReplyAction="http://tempuri.org/IClientCoreService/GetIUAddInComponentVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUAddInComponentVersionIUServiceFaul" +
            "tContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetIUAddInComponentVersion(Melrilix.Pfx.NGDeploy.Shared.Helper.IUAddInComponentType iuAddInComponentType);

        /// <summary>
        /// Gets the installer path for the IU components.
        /// </summary>
        /// <param name="iuComponentType">Specifies which IU Component type.</param>
        /// <returns>string representing the IU Components Installer Path</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUComponentSetupPath", ReplyAction="http://tempuri.org/IClientCoreService/GetIUComponentSetupPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUComponentSetupPathIUServiceFaultCo" +
            "ntractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetIUComponentSetupPath(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType);
        
        /// <summary>
        /// Gets the db release name from its version table
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetInstalledDatabaseReleaseName", ReplyAction="http://tempuri.org/IClientCoreService/GetInstalledDatabaseReleaseNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetInstalledDatabaseReleaseNameIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetInstalledDatabaseReleaseName();
        
        /// <summary>
        /// Gets the patch list for the input IU components.
        /// </summary>
        /// <param name="iuComponentTypeList">List of IU component types.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUComponentPatchList", ReplyAction="http://tempuri.org/IClientCoreService/GetIUComponentPatchListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUComponentPatchListIUServiceFaultCont" +
            "ractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.Dictionary<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductPatchInfo>> GetIUComponentPatchList(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType> iuComponentTypeList);
        
        /// <summary>
        /// Register a new release to the office node.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="centralOfficeFlg">True if a OSD or office is Central Office</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/RegisterOfficeNode", ReplyAction="http://tempuri.org/IClientCoreService/RegisterOfficeNodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/RegisterOfficeNodeIUServiceFaultContr" +
            "actFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void RegisterOfficeNode(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, bool centralOfficeFlg);
        
        /// <summary>
        /// Unregister all releases from the office node.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/UnregisterOfficeNode", ReplyAction="http://tempuri.org/IClientCoreService/UnregisterOfficeNodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/UnregisterOfficeNodeIUServiceFaultCon" +
            "tractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UnregisterOfficeNode(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
        
        /// <summary>
        /// Register a new release to the office node.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="nodeReleaseInfo">Release information of the node.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/RegisterOfficeNodeRelease", ReplyAction="http://tempuri.org/IClientCoreService/RegisterOfficeNodeReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/RegisterOfficeNodeReleaseIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void RegisterOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo nodeReleaseInfo);
        
        /// <summary>
        /// Unregister a release from the office node.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="productToken">Token of the product whose release is unregistered.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/UnregisterOfficeNodeRelease", ReplyAction="http://tempuri.org/IClientCoreService/UnregisterOfficeNodeReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/UnregisterOfficeNodeReleaseIUServ" +
            "iceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UnregisterOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, string productToken);

        /// <summary>
        /// When value is true, it is the office being requested. When value is false, it is something else (ie. a central osd or office).
        /// </summary>
        /// <param name="context">Context.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/IsCentralOffice", ReplyAction="http://tempuri.org/IClientCoreService/IsCentralOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/IsCentralOfficeIUServiceFaultContra" +
            "ctFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool IsCentralOffice(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);

        /// <summary>
        /// Synchronizes the local office release information with the input release information.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="nodeReleaseInfoList">Node release information to synchronize the local office release information with.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/SyncOfficeNodeRelease", ReplyAction="http://tempuri.org/IClientCoreService/SyncOfficeNodeReleaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/SyncOfficeNodeReleaseIUServiceFaultCon" +
            "tractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void SyncOfficeNodeRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context, System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.NodeReleaseInfo> nodeReleaseInfoList);
        
        /// <summary>
        /// Gets the collection of Accounting suite versions available on the Server
        /// </summary>
        /// <param name="officeGuid">If this parameter is provided, get all installable versions for the specific office</param>
        /// <returns>List of the available Accounting Suite version on the server</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetIUManagerServerVersionList", ReplyAction="http://tempuri.org/IClientCoreService/GetIUManagerServerVersionListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetIUManagerServerVersionListIUServiceFa" +
            "ultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<System.Version> GetIUManagerServerVersionList(System.Guid officeGuid);
        
        /// <summary>
        /// Updates the office name in the database.
        /// </summary>
        /// <param name="officeGuid">Office GUID.</param>
        /// <param name="officeName">Office Name.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/UpdateOfficeName", ReplyAction="http://tempuri.org/IClientCoreService/UpdateOfficeNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/UpdateOfficeNameIUServiceFaultContract" +
            "Fault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UpdateOfficeName(System.Guid officeGuid, string officeName);
        
        /// <summary>
        /// Gets the office name based in the office GUI passed in.
        /// </summary>
        /// <param name="officeGuid">Office GUID.</param>
        /// <returns>The office name.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetOfficeName", ReplyAction="http://tempuri.org/IClientCoreService/GetOfficeNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetOfficeNameIUServiceFaultContract" +
            "Fault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetOfficeName(System.Guid officeGuid);
        
        /// <summary>
        /// Gets a list of all office.
        /// </summary>
        /// <returns>List of offices.</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetAllOffice", ReplyAction="http://tempuri.org/IClientCoreService/GetAllOfficeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetAllOfficeIUServiceFaultContrac" +
            "tFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.Office> GetAllOffice();

        /// <summary>
        /// Reports an install or update error.
        /// </summary>
        /// <param name="installUpdateErrorInfo">Error information.</param>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/ReportError", ReplyAction="http://tempuri.org/IClientCoreService/ReportErrorResponse")]
        void ReportError(Melrilix.Pfx.NGDeploy.Shared.Helper.InstallUpdateErrorInfo installUpdateErrorInfo);

        /// <summary>
        /// Configures the document portal.
        /// </summary>
        /// <param name="portalLicenseType">Portal license type.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/ConfigureDocumentPortal", ReplyAction="http://tempuri.org/IClientCoreService/ConfigureDocumentPortalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/ConfigureDocumentPortalIUServiceFault" +
            "ContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool ConfigureDocumentPortal(string portalLicenseType);

        /// <summary>
        /// Updates the server product configuration.
        /// </summary>
        /// <param name="clientrProductShortName">Product Short Name.</param>
        /// <param name="variableList">Variable list.</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/UpdateServerProductConfiguration", ReplyAction="http://tempuri.org/IClientCoreService/UpdateServerProductConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/UpdateServerProductConfigurationIUSer" +
            "viceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        void UpdateServerProductConfiguration(string clientrProductShortName, System.Collections.Generic.Dictionary<string, string> variableList, bool centralOfficeFlag);
        
        /// <param name="officePendingMaintenanceTaskInfo">Pending maintenance information</param>
        /// <returns>True if the process was done successfully</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/RegisterPendingMaintenanceTask", ReplyAction="http://tempuri.org/IClientCoreService/RegisterPendingMaintenanceTaskResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/RegisterPendingMaintenanceTaskIUServ" +
            "iceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool RegisterPendingMaintenanceTask(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo officePendingMaintenanceTaskInfo);

        /// <param name="officeGuid">OfficGuid</param>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetAllCurrentOfficePendingMaintenanceTasks", ReplyAction="http://tempuri.org/IClientCoreService/GetAllCurrentOfficePendingMaintenanceTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetAllCurrentOfficePendingMainten" +
            "anceTasksIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo> GetAllCurrentOfficePendingMaintenanceTasks(System.Guid officeGuid);
        
        /// <param name="officePendingMaintenanceTaskInfoList">pending maintenance information</param>
        /// <returns>True if the process was done successfully</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/DeleteAllCurrentOfficePendingMaintenanceTasks", ReplyAction="http://tempuri.org/IClientCoreService/DeleteAllCurrentOfficePendingMaintenanceTasks" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/DeleteAllCurrentOfficePendingMaintenanceTa" +
            "sksIUServiceFaultContractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        bool DeleteAllCurrentOfficePendingMaintenanceTasks(System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.OfficePendingMaintenanceTaskInfo> officePendingMaintenanceTaskInfoList);
        
        /// <summary>
        /// Gets the Repository Root Path
        /// </summary>
        /// <returns>The Repository Root Path</returns>
        /// <exception cref="System.ServiceModel.FaultException<Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract>"></exception>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetRepositoryRootPath", ReplyAction="http://tempuri.org/IClientCoreService/GetRepositoryRootPathResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetRepositoryRootPathIUServiceFaultCo" +
            "ntractFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        string GetRepositoryRootPath();

        /// <summary>
        /// Returns the DLM product list.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>List of all DLM ProductInfo.</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientCoreService/GetDLMProductList", ReplyAction="http://tempuri.org/IClientCoreService/GetDLMProductListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Melrilix.Pfx.NGDeploy.Shared.Helper.IUServiceFaultContract), Action="http://tempuri.org/IClientCoreService/GetProductListIUServiceFaultContrac" +
            "tFault", Name="IUServiceFaultContract", Namespace="http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Shared.Helper")]
        System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo> GetDLMProductList(Melrilix.Pfx.NGDeploy.Shared.Helper.EnvironmentContext context);
    }
}
