using System.Diagnostics;

namespace Aml.Editor.Util
{
    /// <summary>
    /// Opens a file with the program the system associates with it.
    /// </summary>
    internal static class ProgrammLauncher
    {
        internal static void Launch(string fileName)
        {
            Process.Start(new ProcessStartInfo { FileName = fileName, UseShellExecute = true });
        }
    }
}
