namespace Dalrilia.Model
{
    using System;
    using System.Diagnostics;

    /// <summary>The client's trace switch ("Dalrilia" in the app config), and timed trace lines.</summary>
    public static partial class TraceSwitchFactory
    {
        public static TraceSwitch TraceSwitch { get; set; } = new TraceSwitch("Dalrilia", "Dalrilia client tracing");

        public static void TraceWriteLineWithTime(bool condition, string message)
        {
            Trace.WriteLineIf(condition, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message);
        }
    }
}
