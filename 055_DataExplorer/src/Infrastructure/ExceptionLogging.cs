using System;
using System.Diagnostics;
using System.Reflection;

namespace DataExplorer
{
    /// <summary>Writes a message with the method it comes from to the trace; logging never throws.</summary>
    public static class ExceptionLogging
    {
        public static void Safe_Log_Message(MethodBase method, string message)
        {
            try
            {
                Trace.WriteLine($"{DateTime.Now:O} {method?.DeclaringType?.Name}.{method?.Name}: {message}");
            }
            catch (Exception)
            {
            }
        }
    }
}
