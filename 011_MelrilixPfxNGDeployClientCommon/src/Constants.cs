namespace Melrilix.Pfx.NGDeploy.Client.Common
{
    /// <summary>
    /// A collection of constant variables
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// CoreWinServiceName
        /// </summary>
        public static string CoreWinServiceName = "ClientCoreWinService";

        /// <summary>
        /// MSBuildCommandExe
        /// </summary>
        public static string MSBuildCommandExe = @"%windir%\Microsoft.Net\Framework\v3.5\MSbuild.exe";
    }
}
