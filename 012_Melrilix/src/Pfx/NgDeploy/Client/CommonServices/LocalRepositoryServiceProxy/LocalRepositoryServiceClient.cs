namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.LocalRepositoryServiceProxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;

    /// <summary>
    /// Local repository service client.
    /// </summary>
    [DebuggerStepThrough()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LocalRepositoryServiceClient : DuplexClientBase<ILocalRepositoryService>, ILocalRepositoryService
    {
        /// <summary>
        /// Local repository service client constructor.
        /// </summary>
        /// <param name="callbackInstance">Instance context.</param>
        public LocalRepositoryServiceClient(InstanceContext callbackInstance) :
            base(callbackInstance)
        {
        }

        /// <summary>
        /// Local repository service client constructor.
        /// </summary>
        /// <param name="callbackInstance">Instance context.</param>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        public LocalRepositoryServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) :
            base(callbackInstance, endpointConfigurationName)
        {
        }

        /// <summary>
        /// Local repository service client constructor.
        /// </summary>
        /// <param name="callbackInstance">Instance context.</param>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public LocalRepositoryServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Local repository service client constructor.
        /// </summary>
        /// <param name="callbackInstance">Instance context.</param>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public LocalRepositoryServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Local repository service client constructor.
        /// </summary>
        /// <param name="callbackInstance">Instance context.</param>
        /// <param name="binding">Binding.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public LocalRepositoryServiceClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress)
        {
        }

        /// <summary>
        /// Gets the service health.
        /// </summary>
        /// <returns>The service health.</returns>
        public MELRILIX.Infrastructure.Services.ServiceHealth GetServiceHealth()
        {
            return this.Channel.GetServiceHealth();
        }

        /// <summary>
        /// Gets the current office Local repository info.
        /// </summary>
        /// <returns>The current office Local repository info.</returns>
        /// <param name="OfficeGuid">Office GUID.</param>
        public Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo GetCurrentOfficeLocalRepositoryInfo(System.Guid OfficeGuid)
        {
            return this.Channel.GetCurrentOfficeLocalRepositoryInfo(OfficeGuid);
        }

        /// <summary>
        /// Configures the current office Local repository.
        /// </summary>
        /// <returns>The result returned by the service.</returns>
        /// <param name="officeLocalRepositoryInfo">Office Local repository info.</param>
        public bool ConfigureCurrentOfficeLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo)
        {
            return this.Channel.ConfigureCurrentOfficeLocalRepository(officeLocalRepositoryInfo);
        }

        /// <summary>
        /// Sets all remote office Pending sync flag.
        /// </summary>
        /// <returns>The result returned by the service.</returns>
        public bool SetAllRemoteOfficesPendingSyncFlag()
        {
            return this.Channel.SetAllRemoteOfficesPendingSyncFlag();
        }

        /// <summary>
        /// Syncs the missing releases to Local repository.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office Local repository info.</param>
        public void SyncMissingReleasesToLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo)
        {
            this.Channel.SyncMissingReleasesToLocalRepository(officeLocalRepositoryInfo);
        }

        /// <summary>
        /// Syncs the missing releases to Local repository test.
        /// </summary>
        /// <param name="officeLocalRepositoryInfo">Office Local repository info.</param>
        public void SyncMissingReleasesToLocalRepositoryTest(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo)
        {
            this.Channel.SyncMissingReleasesToLocalRepositoryTest(officeLocalRepositoryInfo);
        }

        /// <summary>
        /// Checks if user has privileges.
        /// </summary>
        /// <returns>True if the user has privileges, false otherwise.</returns>
        /// <param name="repositoryRootPath">Repository root path.</param>
        public bool CheckIfUserHasPrivileges(string repositoryRootPath)
        {
            return this.Channel.CheckIfUserHasPrivileges(repositoryRootPath);
        }

        /// <summary>
        /// Deletes the current office Local repository.
        /// </summary>
        /// <returns>The result returned by the service.</returns>
        /// <param name="officeLocalRepositoryInfo">Office Local repository info.</param>
        public bool DeleteCurrentOfficeLocalRepository(Melrilix.Pfx.NGDeploy.Shared.Helper.OfficeLocalRepositoryInfo officeLocalRepositoryInfo)
        {
            return this.Channel.DeleteCurrentOfficeLocalRepository(officeLocalRepositoryInfo);
        }
    }
}
