/*
 * Declares a static initialized flag and a static Initialize method whose body is empty.
 */
namespace DataExplorer.Animations
{
  internal class SpinningWait
  {
    private static bool initialized;
    internal static void Initialize()
    {
    }
  }
}
