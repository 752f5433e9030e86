/*
 * Joins two service contracts into one client type and adds Close for releasing it.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper;
using MELRILIX.Infrastructure.Services;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public interface IClientCoreServiceClient : IClientCoreService, IPfxServiceHealth
    {
        void Close();
    }
}
