/*
 * Builds the object callers use to reach the client core service by creating the service client,
 * giving it the endpoint from PodHelper when the install type setting is SAASClient, and wrapping
 * it in ClientCoreServiceClientProxy.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class ClientCoreServiceClientFactory : IClientCoreServiceClientFactory
    {
        /// <summary>
        /// The static initializer reads this setting once for the application domain, so a change
        /// to it takes effect only after a restart.
        /// </summary>
        private static string IUClientType = System.Configuration.ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        public IClientCoreServiceClient CreateClient()
        {
            Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient clientInstance = new Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceProxy.ClientCoreServiceClient();
            if (IUClientType == "SAASClient")
            {
                clientInstance.Endpoint.Address = new System.ServiceModel.EndpointAddress(PodHelper.PodHelperInstance.GetClientCoreEndPoint);
            }
            return new ClientCoreServiceClientProxy(clientInstance);
        }

    }
}
