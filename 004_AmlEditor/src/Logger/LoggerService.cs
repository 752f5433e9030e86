using System;
using System.IO;

namespace Aml.Editor.Logger
{
    /// <summary>
    /// Severity of a log entry.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Writes log entries as text lines.
    /// </summary>
    public class TextLogger
    {
        internal TextLogger(string path)
        {
            LogFile = path;
        }

        /// <summary>
        /// The log file.
        /// </summary>
        public string LogFile { get; }

        public void WriteLog(LogLevel level, string message)
        {
            lock (this)
            {
                File.AppendAllText(LogFile, $"{DateTime.Now:s} {level}: {message}{Environment.NewLine}");
            }
        }
    }

    /// <summary>
    /// Gives the editor's application log, in the user's local application data folder.
    /// </summary>
    public static class LoggerService
    {
        private static TextLogger _textLogger;

        public static TextLogger GetTextLogger()
        {
            if (_textLogger != null)
                return _textLogger;
            try
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutomationML Editor");
                Directory.CreateDirectory(folder);
                return _textLogger = new TextLogger(Path.Combine(folder, "AMLEditor.log"));
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
