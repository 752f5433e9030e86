// Stand-in for Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging), which no served package
// provides: the log entry that the parts fill and hand to Logger.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>One message to be logged, with its categories, priority, event id and severity.</summary>
    public class LogEntry
    {
        public LogEntry()
        {
            Categories = new List<string>();
            ExtendedProperties = new Dictionary<string, object>();
            Severity = TraceEventType.Information;
            Priority = -1;
            TimeStamp = DateTime.UtcNow;
            Title = string.Empty;
            Message = string.Empty;
            MachineName = string.Empty;
        }

        public string Message { get; set; }
        public string Title { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
        public string MachineName { get; set; }
        public DateTime TimeStamp { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }
    }
}
