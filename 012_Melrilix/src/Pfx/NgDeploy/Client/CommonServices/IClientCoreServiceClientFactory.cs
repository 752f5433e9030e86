/*
 * Hides how core service clients are built, so callers only call CreateClient.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public interface IClientCoreServiceClientFactory
    {
        IClientCoreServiceClient CreateClient();
    }
}
