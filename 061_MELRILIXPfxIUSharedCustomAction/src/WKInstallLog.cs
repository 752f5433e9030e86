/*
 * Writes a message to the Windows Application event log under a fixed source, registering that
 * source when the log is absent.
 */
using System.Diagnostics;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    public class WKInstallLog
    {
        static string source = "ELDETEC Install Update";
        static string log = "Application";

        public static void Write(string eventString)
        {
            // The check is on the log name, not the source, so CreateEventSource runs only when no
            // Application log exists.
            if (!EventLog.Exists(log))
                EventLog.CreateEventSource(source, log);

            EventLog.WriteEntry(source, eventString);
        }
    }
}
