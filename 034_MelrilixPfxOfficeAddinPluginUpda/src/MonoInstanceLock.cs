using System;
using System.IO;

namespace Melrilix.Pfx.OfficeAddin.PluginUpdaterService
{
    /// <summary>
    /// Mono keeps named events inside one process, so there a second start would not find the first
    /// through the event; a lock on a file named after the event reaches across processes instead.
    /// On Windows the event alone decides.
    /// </summary>
    internal static class MonoInstanceLock
    {
        private static FileStream lockFile;

        internal static bool IsHeldElsewhere(string instanceName)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return false;
            }

            var stream = new FileStream(Path.Combine(Path.GetTempPath(), instanceName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                stream.Lock(0, 1);
            }
            catch (IOException)
            {
                stream.Dispose();
                return true;
            }

            lockFile = stream;
            return false;
        }
    }
}
