// Stand-in for Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging), which no served package
// provides: the text formatter of log entries and the exception formatter.
using System;
using System.Globalization;
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>Turns a log entry into text.</summary>
    public abstract class LogFormatter
    {
        public abstract string Format(LogEntry log);
    }

    /// <summary>Writes one "Name: value" line per field of the entry, then its extended properties.</summary>
    public class TextFormatter : LogFormatter
    {
        public override string Format(LogEntry log)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Timestamp: " + log.TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            sb.AppendLine("Message: " + log.Message);
            sb.AppendLine("Category: " + (log.Categories == null ? string.Empty : string.Join(", ", log.Categories)));
            sb.AppendLine("Priority: " + log.Priority.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("EventId: " + log.EventId.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("Severity: " + log.Severity);
            sb.AppendLine("Title: " + log.Title);
            sb.AppendLine("Machine: " + log.MachineName);
            sb.AppendLine("Extended Properties:");
            if (log.ExtendedProperties != null)
                foreach (var pair in log.ExtendedProperties)
                    sb.AppendLine(pair.Key + " - " + pair.Value);
            return sb.ToString();
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>Describes an exception and each of its inner exceptions: type, message, source and stack trace.</summary>
    public class ExceptionFormatter
    {
        public string GetMessage(Exception exception)
        {
            var sb = new StringBuilder();
            int depth = 0;
            for (Exception ex = exception; ex != null; ex = ex.InnerException, depth++)
            {
                if (depth > 0) sb.AppendLine("Inner Exception");
                sb.AppendLine("Type: " + ex.GetType().AssemblyQualifiedName);
                sb.AppendLine("Message: " + ex.Message);
                sb.AppendLine("Source: " + ex.Source);
                sb.AppendLine("Stack Trace: " + ex.StackTrace);
            }
            return sb.ToString();
        }
    }
}
