using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.UpdateWcfService
{
    /// <summary>
    /// Client of the local update service (IUpdateWcfService); the endpoint comes from the client
    /// configuration, or is given.
    /// </summary>
    public class UpdateWcfServiceClient : ClientBase<IUpdateWcfService>
    {
        public UpdateWcfServiceClient()
        {
        }

        public UpdateWcfServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public bool RestartService(string serviceName, string machineName)
        {
            return Channel.RestartService(serviceName, machineName);
        }

        public bool DeleteFileWithPrivilege(string fileType, string fileNameorPath, EnvironmentContext context)
        {
            return Channel.DeleteFileWithPrivilege(fileType, fileNameorPath, context);
        }
    }

    /// <summary>
    /// The service's install-source metadata (Client.Common.InstallSourceMetaData on the service side).
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Melrilix.Pfx.NGDeploy.Client.Common")]
    public class InstallSourceMetaData
    {
    }
}
