/*
 * Process-wide holder for a client factory. Initialize must run before CreateClient; until then
 * the field is null and CreateClient throws NullReferenceException.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.ClientCoreServiceClient
{
  public static class ClientCoreServiceClientSingleton
  {
    static IClientCoreServiceClientFactory _factoryInstance;

    public static void Initialize(IClientCoreServiceClientFactory factoryInstance)
    {
      _factoryInstance = factoryInstance;
    }

    public static IClientCoreServiceClient CreateClient()
    {
      return _factoryInstance.CreateClient();
    }
  }
}
