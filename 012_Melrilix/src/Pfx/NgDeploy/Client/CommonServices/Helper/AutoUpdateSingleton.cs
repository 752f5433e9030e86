/*
 * Process-wide flag that starts false and changes only through Set and Clear.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
  public static class AutoUpdateSingleton
  {
    public static bool IsAutoUpdate { get; private set; }

    public static void Set()
    {
      IsAutoUpdate = true;
    }

    public static void Clear()
    {
      IsAutoUpdate = false;
    }
  }
}
