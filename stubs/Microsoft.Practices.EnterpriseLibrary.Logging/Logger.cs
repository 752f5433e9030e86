// Stand-in for Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging), which no served package
// provides. Entries are formatted with TextFormatter and written to the trace listeners configured for the
// application (<system.diagnostics><trace><listeners> in the .config file, or Trace.Listeners in code), each
// listener's own filter deciding whether it takes the entry.
using System.Diagnostics;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static partial class Logger
    {
        /// <summary>Logging is on when at least one trace listener is configured.</summary>
        public static bool IsLoggingEnabled()
        {
            return Trace.Listeners.Count > 0;
        }

        /// <summary>True when some listener's filter accepts the entry's severity, categories and event id.</summary>
        public static bool ShouldLog(LogEntry log)
        {
            return IsLoggingEnabled() && Trace.Listeners.Cast<TraceListener>().Any(l => Accepts(l, log));
        }

        /// <summary>Formats the entry and writes it to every listener that accepts it.</summary>
        public static void Write(LogEntry log)
        {
            string text = new TextFormatter().Format(log);
            foreach (TraceListener listener in Trace.Listeners)
            {
                if (!Accepts(listener, log)) continue;
                listener.WriteLine(text);
                listener.Flush();
            }
        }

        private static bool Accepts(TraceListener listener, LogEntry log)
        {
            string source = log.Categories == null ? null : string.Join(",", log.Categories);
            return listener.Filter == null
                || listener.Filter.ShouldTrace(null, source, log.Severity, log.EventId, log.Message, null, null, null);
        }
    }
}
