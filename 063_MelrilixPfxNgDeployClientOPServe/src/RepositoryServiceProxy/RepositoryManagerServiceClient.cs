namespace Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using Melrilix.Pfx.NGDeploy.Shared.Helper;


    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class RepositoryManagerServiceClient : ClientBase<IRepositoryManagerService>, IRepositoryManagerService
    {

        /// <summary>
        /// Instantiate a default endpoint client.
        /// </summary>
        /// <remarks>The endpoint configuration name will be taken from
        /// the Configuration file.</remarks>
        public RepositoryManagerServiceClient() :
                base()
        {

                    }


        /// <summary>
        /// Instantiate a client with an endpoint specified by name.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name.</param>
        public RepositoryManagerServiceClient(String endpointConfigurationName) :
                base(endpointConfigurationName)
        {

                    }


        /// <summary>
        /// Instantiate a client with an endpoint specified by name and a specific remote address.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name.</param>
        /// <param name="remoteAddress">The remote service address.</param>
        public RepositoryManagerServiceClient(String endpointConfigurationName, String remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {

                    }

        /// <summary>
        /// Instantiate a client with an endpoint specified by name and a specific remote endpoint.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name.</param>
        /// <param name="remoteAddress">The remote endpoint address.</param>
        public RepositoryManagerServiceClient(String endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {

        }

        /// <summary>
        /// Instantiate a client using the provided binding and endpoint address.
        /// </summary>
        /// <param name="binding">The custom binding for the client to use.</param>
        /// <param name="remoteAddress">The endpoint address.</param>
        public RepositoryManagerServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {

        }

        #region IRepositoryManagerService Members

        public Melrilix.ProSystemFx.Security.Sso.ServiceHealth GetServiceHealth()
        {
            return base.Channel.GetServiceHealth();
        }

        public int CreateSegment(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.Segment segement)
        {
            return base.Channel.CreateSegment(segement);
        }

        /// <summary>
        /// Edit the segment in the repository.
        /// </summary>
        /// <param name="segment">The segment to edit.</param>
        public void EditSegment(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.Segment segment)
        {
            base.Channel.EditSegment(segment);
        }

        /// <summary>
        /// Delete the segment from the repository.
        /// </summary>
        /// <param name="segementCode">Code of the segment to delete.</param>
        public void DeleteSegment(string segementCode)
        {
            base.Channel.DeleteSegment(segementCode);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.Segment> GetSegmentList()
        {
            return base.Channel.GetSegmentList();
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.SegmentProductDetail> GetSegmentProductList(string segmentCode)
        {
            return base.Channel.GetSegmentProductList(segmentCode);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.SegmentNodeProductDetail> GetProductListForSegmentNode(int segmentNodeId)
        {
            return base.Channel.GetProductListForSegmentNode(segmentNodeId);
        }

        public bool CheckEnvironmentCodeExist(string repositoryName)
        {
            return base.Channel.CheckEnvironmentCodeExist(repositoryName);
        }

        public System.Collections.Generic.Dictionary<string, string> GetGlobalProperties()
        {
            return base.Channel.GetGlobalProperties();
        }

        public System.Collections.Generic.Dictionary<string, string> UpdateGlobalProperties(System.Collections.Generic.Dictionary<string, string> globalProperties)
        {
            return base.Channel.UpdateGlobalProperties(globalProperties);
        }

        public string GetRepositoryRootPath()
        {
            return base.Channel.GetRepositoryRootPath();
        }

        public void SetRepositoryRootPath(string repositoryRootPath)
        {
            base.Channel.SetRepositoryRootPath(repositoryRootPath);
        }

        /// <summary>
        /// Create new release in Database
        /// </summary>
        /// <param name="productKey">Product Key</param>
        /// <param name="releaseVersion">Product Release Version</param>
        /// <param name="releaseAnnotation">Annotation text</param>
        /// <param name="segmentCode">Segment Code</param>
        /// <returns></returns>
        public bool CreateNewReleaseInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion, string releaseAnnotation, string segmentCode)
        {
            return base.Channel.CreateNewReleaseInDB(productKey, releaseVersion, releaseAnnotation, segmentCode);
        }

        public bool CreateReleaseMetadataInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion, string releaseAnnotation, string segmentCode)
        {
            return base.Channel.CreateReleaseMetadataInDB(productKey, releaseVersion, releaseAnnotation, segmentCode);
        }

        public bool AppendReleasePatchInDB(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion)
        {
            return base.Channel.AppendReleasePatchInDB(productKey, releaseVersion);
        }

        public bool AddReleaseAnnotation(int releaseId, string author, string releaseAnnotationText)
        {
            return base.Channel.AddReleaseAnnotation(releaseId, author, releaseAnnotationText);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.Release> GetAllRelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey)
        {
            return base.Channel.GetAllRelease(productKey);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.ReleaseAnnotation> GetAllReleaseAnnotation(int releaseId)
        {
            return base.Channel.GetAllReleaseAnnotation(releaseId);
        }

        public bool CheckReleaseExist(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion)
        {
            return base.Channel.CheckReleaseExist(productKey, productVersion);
        }


        /// <summary>
        /// Get a list of Component that's not been published
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="segmentCode"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetNonPublishedProductComponentTitle(int productId, string segmentCode)
        {
            return base.Channel.GetNonPublishedProductComponentTitle(productId, segmentCode);
        }

        public void PublishReleaseToSegment(string segmentCode, Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version productVersion)
        {
            base.Channel.PublishReleaseToSegment(segmentCode, productKey, productVersion);
        }

        public string GetStoragePath(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion)
        {
            return base.Channel.GetStoragePath(productKey, releaseVersion);
        }

        public string GetSnapShotXmlFileContent(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey, System.Version releaseVersion)
        {
            return base.Channel.GetSnapShotXmlFileContent(productKey, releaseVersion);
        }

        public bool CreateNewIURelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion, string releaseNameText, bool autoPublish)
        {
            return base.Channel.CreateNewIURelease(iuComponentType, iuComponentVersion, releaseNameText, autoPublish);
        }
        public bool CreateIUReleaseMetadata(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion, bool autoPublish)
        {
            return base.Channel.CreateIUReleaseMetadata(iuComponentType, iuComponentVersion, autoPublish);
        }
        public bool PublishIURelease(Melrilix.Pfx.NGDeploy.Shared.Helper.IUComponentType iuComponentType, System.Version iuComponentVersion)
        {
            return base.Channel.PublishIURelease(iuComponentType, iuComponentVersion);
        }


        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.ReleaseName> GetReleaseNameList()
        {
            return base.Channel.GetReleaseNameList();
        }


        public int CreateUser(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.UserDetail userDetail)
        {
            return base.Channel.CreateUser(userDetail);
        }

        public void UpdateUser(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.UserDetail userDetail)
        {
            base.Channel.UpdateUser(userDetail);
        }

        public void DeleteUser(string userId)
        {
            base.Channel.DeleteUser(userId);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.UserDetail> GetUserList()
        {
            return base.Channel.GetUserList();
        }

        public Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.UserDetail GetUserDetailByUserId(string userId)
        {
            return base.Channel.GetUserDetailByUserId(userId);
        }

        public bool CheckUserIsAdmin(string userId)
        {
            return base.Channel.CheckUserIsAdmin(userId);
        }

        public bool VerifyCrendential(string userName, string userPassword)
        {
            return base.Channel.VerifyCrendential(userName, userPassword);
        }

        public bool CheckUserIdExist(string userName)
        {
            return base.Channel.CheckUserIdExist(userName);
        }

        /// <summary>
        /// Get the list of repository links
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.RepositoryInfo> GetRepositoryLinkList()
        {
            return base.Channel.GetRepositoryLinkList();
        }

        public int CreateRepositoryLink(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.RepositoryInfo repository)
        {
            return base.Channel.CreateRepositoryLink(repository);
        }

        public void UpdateRepositoryLink(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.RepositoryInfo repository)
        {
            base.Channel.UpdateRepositoryLink(repository);
        }

        public void DeleteRepositoryLink(Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.RepositoryInfo repository)
        {
            base.Channel.DeleteRepositoryLink(repository);
        }

        public bool CheckRepositoryNameExist(string segmentCode)
        {
            return base.Channel.CheckRepositoryNameExist(segmentCode);
        }


        public string GetProductName(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey)
        {
            return base.Channel.GetProductName(productKey);
        }

        public Melrilix.Pfx.NGDeploy.Shared.Helper.ProductInfo GetProductDetail(Melrilix.Pfx.NGDeploy.Shared.Helper.IUProductKeyEnum productKey)
        {
            return base.Channel.GetProductDetail(productKey);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.Product> GetProductList()
        {
            return base.Channel.GetProductList();
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.Segment> GetSegmentListForProduct(int productId)
        {
            return base.Channel.GetSegmentListForProduct(productId);
        }

        public System.Collections.Generic.List<string> GetAccountNoList()
        {
            return base.Channel.GetAccountNoList();
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.SegmentNode> GetOfficeNodeList(string accountNo)
        {
            return base.Channel.GetOfficeNodeList(accountNo);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.SegmentNodeProductDetail> GetOfficeNodeReleaseList(string machineId)
        {
            return base.Channel.GetOfficeNodeReleaseList(machineId);
        }

        public Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.SegmentNode GetOfficeNodeByMachineId(string machineId)
        {
            return base.Channel.GetOfficeNodeByMachineId(machineId);
        }

        public Melrilix.Pfx.NgDeploy.Client.OPServerCommon.RepositoryServiceProxy.OfficeNodeSummaryData GetOfficeNodeSummaryData()
        {
            return base.Channel.GetOfficeNodeSummaryData();
        }

        public int GetInstallUpdateErrorCount(string accountNo)
        {
            return base.Channel.GetInstallUpdateErrorCount(accountNo);
        }

        public System.Collections.Generic.List<Melrilix.Pfx.NGDeploy.Shared.Helper.InstallUpdateErrorInfo> GetInstallUpdateErrorList(int pageSize, int pageNumber, string accountNo)
        {
            return base.Channel.GetInstallUpdateErrorList(pageSize, pageNumber, accountNo);
        }

        #endregion
    }
}
