using System;
using Melrilix.Pfx.NGDeploy.Shared.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// The answer that the client agent gives a program that started it and waits on its console
    /// ("ForceUpgradeRunApp: -2" for a failed download, the shell's messages while updates run).
    /// </summary>
    internal static class RunAppMessage
    {
        public static void Write(string source, string message)
        {
            LogHelper.LogHelperInstance.WriteTraceLog(source + ".SetRunAppMessage", message);
            Console.WriteLine(message);
        }
    }
}
