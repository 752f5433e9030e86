/*
 * Process-wide flag that starts false and changes only through Set and Clear.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
  public static class AutoRunSingleton
  {
    public static bool IsAutoRun { get; private set; }

    public static void Set()
    {
      IsAutoRun = true;
    }

    public static void Clear()
    {
      IsAutoRun = false;
    }
  }
}
