/*
 * Sends client and server log entries to PfxLogger under fixed category names through one lazily
 * created shared instance. Client methods use the IUClient categories and server methods the
 * IUServer ones. Verbose methods write only when the VerboseLogging app setting equals True in any
 * letter case. Overloads that take a message string wrap it in a new Exception so the logger still
 * receives an exception object.
 */
using System;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System.Configuration;
using MELRILIX.Infrastructure.PfxLogger;
using System.Windows.Forms;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    public class LogHelper
    {
        private static LogHelper logHelper;
        private static Object syncRoot = new Object();
        private const string ClientTraceLogCategoryName = "IUClientTrace";
        private const string ClientErrorLogCategoryName = "IUClientError";
        private const string ServerTraceLogCategoryName = "IUServerTrace";
        private const string ServerErrorLogCategoryName = "IUServerError";
        private const string ServerCriticalErrorLogCategoryName = "IUServerCriticalError";
        private LogHelper()
        {
        }

        /// <summary>
        /// Every read takes the lock, so concurrent first calls still create only one instance;
        /// later reads also pay for the lock.
        /// </summary>
        public static LogHelper LogHelperInstance
        {
            get
            {
                lock (syncRoot)
                {
                    if (logHelper == null)
                    {
                        logHelper = new LogHelper();
                    }
                    return logHelper;
                }
            }
        }

        public void WriteErrorLog(String title, Exception ex)
        {
            PfxLogger.LogError(ClientErrorLogCategoryName, title, 15005, ex);
        }

        /// <summary>
        /// Wraps the text in an Exception without throwing it, so the error call has an exception
        /// argument.
        /// </summary>
        public void WriteErrorLog(String title, String message)
        {
            Exception ex = new Exception(message);
            PfxLogger.LogError(ClientErrorLogCategoryName, title, 15005, ex);
        }

        public void WriteTraceLog(string message)
        {
            PfxLogger.LogInfo(ClientTraceLogCategoryName, message, 15001);
        }

        /// <summary>
        /// Joins with a colon and space, so Load and done give Load: done; WriteAuditLog joins with
        /// a colon only.
        /// </summary>
        public void WriteTraceLog(String functionName ,String message)
        {
            PfxLogger.LogInfo(ClientTraceLogCategoryName, functionName + ": " + message, 15001);
        }
        public void WriteAuditLog(String title, String message)
        {
            PfxLogger.LogInfo(ClientTraceLogCategoryName, title + ":" + message, 15002);
        }

        /// <summary>
        /// If the setting is missing the value is null and nothing is written; True or true enables
        /// output, any other value does not.
        /// </summary>
        public void WriteVerboseLog(string title, string message)
        {
            String verboseLogging = ConfigurationManager.AppSettings["VerboseLogging"];
            if (verboseLogging != null && verboseLogging.Equals("True", StringComparison.OrdinalIgnoreCase))
            {
                PfxLogger.LogVerbose(ClientTraceLogCategoryName, title + ":" + message, 15003);
            }
        }

        public void WriteServerErrorLog(String title, Exception ex)
        {
            PfxLogger.LogError(ServerErrorLogCategoryName, title, 15005, ex);
        }

        public void WriteServerErrorLog(String title, String message)
        {
            Exception ex = new Exception(message);
            PfxLogger.LogError(ServerErrorLogCategoryName, title, 15005, ex);
        }

        /// <summary>
        /// Sends the title as the log text and wraps the message as an Exception passed to LogInfo.
        /// </summary>
        public void WriteServerTraceLog(String title, String message)
        {
            Exception ex = new Exception(message);
            PfxLogger.LogInfo(ServerTraceLogCategoryName, title, 15005, ex);
        }
        public void WriteServerVerboseLog(string title, string message)
        {
            String verboseLogging = ConfigurationManager.AppSettings["VerboseLogging"];
            if (verboseLogging != null && verboseLogging.Equals("True", StringComparison.OrdinalIgnoreCase))
            {
                PfxLogger.LogVerbose(ServerTraceLogCategoryName, title + ":" + message, 15003);
            }
        }
        /// <summary>
        /// Writes under the server critical-error category through LogCritical, separate from
        /// WriteServerErrorLog.
        /// </summary>
        public void WriteCriticalLog(String title, Exception ex)
        {
            PfxLogger.LogCritical(ServerCriticalErrorLogCategoryName, title, 15007, ex);
        }
    }
}
