namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
    /// <summary>
    /// Helpers about the operating system's components for the install service (imported with
    /// using static).
    /// </summary>
    public static class OSComponentHelper
    {
    }
}
