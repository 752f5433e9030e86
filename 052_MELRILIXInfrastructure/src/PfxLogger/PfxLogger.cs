using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Reflection;
using System.Data.SqlClient;

namespace MELRILIX.Infrastructure.PfxLogger
{
    public static class PfxLogger
    {
        //Log Centralization
        private static string machineName = null;
        /// <summary>
        /// Guards the first assignment of machineName only. Reads after that take no lock.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Gets the machine name of the local machine
        /// </summary>
        /// <returns></returns>
        private static string GetMachineName()
        {
            try
            {
                // Double-checked: the outer test avoids the lock once the name is cached, and the
                // inner test at the next check stops a second thread from assigning again.
                if (machineName == null)
                {
                    //make this thread safe
                    lock (lockObject)
                    {
                        if (machineName == null)
                        {
                            //Make sure only 1 thread calls it.
                            machineName = System.Environment.MachineName;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup caches an empty string, so later calls return empty without
                // retrying. LogFrameworkError rethrows if the event log write fails, so that
                // failure leaves this method.
                machineName = string.Empty;
                // This goes straight to the event log rather than through the logging block,
                // because the logging path itself calls this method.
                LogFrameworkError(EventLogEntryType.Error, ERROR_EVT, ex.ToString());
            }
            return machineName;
        }

  

        #region Internal Methods
        /// <summary>
        /// Constant - Default Category
        /// </summary>
        private const string DEFAULT_CATEGORY = "General";

        /// <summary>
        /// Constant : Maximum Event Id
        /// </summary>
        private const int MAXIMUM_EVENTID = 65535;

        /// <summary>
        /// The values 0 to 3 are cast directly to LogEntry.Priority, so reordering these members
        /// changes the priorities that existing filters compare against.
        /// </summary>
        private enum EventPriority
        {
            Normal = 0,
            Medium,
            High,
            ShowStopper
        }

        /// <summary>
        /// Constant : Source String for the method name
        /// </summary>
        private const string SRC_METHOD_NAME = "MethodName";

        /// <summary>
        /// Constant : Source String for dynamic loggin
        /// </summary>
        private const string SRC_DYNAMIC_COLUMNS = "DynamicColumns";

        /// <summary>
        /// Constant : EventID for information messages
        /// </summary>
        private const int INFORMATION_EVT = 10000;


        /// <summary>
        /// Constant : EventID for Verbose messages
        /// </summary>
        private const int VERBOSE_EVT = 10001;

        /// <summary>
        /// Constant : EventID for warning messages
        /// </summary>
        private const int WARNING_EVT = 10002;

        /// <summary>
        /// Constant : EventID for error messages
        /// </summary>
        private const int ERROR_EVT = 10003;

        /// <summary>
        /// Constant : EventID for critical messages
        /// </summary>
        private const int CRITICAL_EVT = 10004;

        /// <summary>
        /// Constant : Event Source for Security Audit messages
        /// </summary>
        private const string SECURITY_AUDIT_SOURCE = "SSO";

        /// <summary>
        /// Constant : Event Log for Security Audit messages
        /// </summary>
        private const string SECURITY_AUDIT_LOGNAME = "Application";

        /// <summary>
        /// Constant : Event Source for Internal Error messages
        /// </summary>
        private const string MELRILIX_LOG_SOURCE = "MELRILIX Logging Framework";

        /// <summary>
        /// Constant : Event Log for Internal Error messages
        /// </summary>
        private const string MELRILIX_LOG_LOGNAME = "Application";

        /// <summary>
        /// Constant for Internal Error Message
        /// </summary>
        private const string MELRILIX_LOG_INTERNAL = "Exception occurred while logging the following log message";

        /// <summary>
        /// Constant : Default Logger category for MELRILIX Framework, this is configured in the SOI
        /// </summary>
        private const string LOGGER_CATEGORY = "Pfx Logging Framework";

        /// <summary>
        /// This key names the connection-string property in ExtendedProperties. BuildLogEntry and
        /// BuildSQLExceptionErrors add it only when the key is absent, so it is never added twice.
        /// </summary>
        public const string SQL_EXP_CONNSTRING = "SQL-CONN-STRING";

        /// <summary>
        /// Each thread sees its own copy, and it starts as null on every new thread. A pool thread
        /// keeps the value a previous piece of work left until someone sets it again. No field
        /// initializer is used, because one would run for only a single thread.
        /// </summary>
        [ThreadStatic] //make this static to avoid thread safety issues and marshalling locks
        public static string ConnectionStringPerThread;

        private static void WriteLog(string Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //This internal wrapper function is to make refactoring easier in the future.
            BuildLogEntry(new List<string>() { Category }, logContent, ex, evtSeverity, evtPriority, EventID, ref ExtendedProperties, methodName);    
        }

        private static void WriteLog(string Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, IDictionary<string, Object> ExtendedProperties, String methodName, string Title)
        {
            //This internal wrapper function is to make refactoring easier in the future.
            BuildLogEntry(new List<string>() { Category }, logContent, ex, evtSeverity, evtPriority, EventID, ref ExtendedProperties, methodName, Title);  
        }

        /// <summary>
        /// Creates the properties to be logged info the Log Database        
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        /// <param name="evtSeverity"></param>
        /// <param name="evtPriority"></param>
        /// <param name="EventID"></param>
        private static void BuildLogEntry(List<string> Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, ref IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //if logging is turned off, get out of here quickly!!
            if (!Logger.IsLoggingEnabled()) { return; }


            LogEntry logEntry = new LogEntry();        // This will be used by the logging block to format the log message
            //set log entry Parameters like category, priority, severity, eventid

            logEntry.Categories = Category;
            logEntry.Priority = (int)evtPriority;
            logEntry.EventId = EventID;
            logEntry.Severity = evtSeverity;

            bool hasMethodName = false;
            //if methodName has been called
            if (!string.IsNullOrEmpty(methodName))
            {
                //Check if extendedProperties have been initialized
                if (ExtendedProperties == null)
                {
                    ExtendedProperties = new Dictionary<string, object>();
                }
                hasMethodName = true;
                // The caller's dictionary is used and changed in place, so after this call it
                // still holds the "MethodName" key. A "MethodName" already in it, such as one left
                // by an earlier call with the same dictionary, is replaced.
                ExtendedProperties[SRC_METHOD_NAME] = methodName;
                // ExtendedProperties is attached before ShouldLog runs only when a method name was
                // given, so filters see the method name. Otherwise they see the entry without
                // caller properties.
                logEntry.ExtendedProperties = ExtendedProperties;
             
            }
            // Filtering runs before the title, message, machine name and exception text are built,
            // so entries that are filtered out cost only this check.
            if (!Logger.ShouldLog(logEntry))
            {
                return; //we quickly return here since we know the log wont get logged anyway.
            }
             
            
            // Only '\n' splits the text, so for "Disk full\r\nRetrying" the title is "Disk full\r"
            // with the carriage return kept. Text with no '\n' becomes the whole title.
            string[] shortDescription = logContent.Split('\n');
            //Get the first line of the log message to use as the title of the log message
            string title = (shortDescription.Length > 1) ? shortDescription[0] : logContent;
            logEntry.Title = title;  //The first line of the log message is the title

            // The machine name is cached for the process after the first successful lookup.
            logEntry.MachineName = GetMachineName();
           

            // A new dictionary is made only when no method name and no caller dictionary were
            // supplied. Either way the entry carries it, so the caller's properties, the
            // stack-derived method name and the connection string below are written.
            if (ExtendedProperties == null)
            {
                ExtendedProperties = new Dictionary<string, object>();
            }
            logEntry.ExtendedProperties = ExtendedProperties;

            //if no method name has been passed in, then add the stack trace for error and critical messages.
            if (!hasMethodName)
            {
                if (evtSeverity == TraceEventType.Error || evtSeverity == TraceEventType.Critical) //Add stack trace only if this is an Error or Critical Message
                {
                    // Replaces a "MethodName" the caller's dictionary already holds.
                    ExtendedProperties[SRC_METHOD_NAME] = getMethodName();

                }
            }

            // This may add or remove the SQL-CONN-STRING property on logEntry, which is why it
            // runs before the connection-string check below.
            string exceptionMessage = BuildExceptionMessage(logEntry, ex);

            if (string.IsNullOrEmpty(exceptionMessage))
            {
                logEntry.Message = logContent;
            }
            else
            {
                StringBuilder strBuilder = new StringBuilder();
                // Append is used, not AppendLine, so the exception text follows logContent with no
                // separator, and a trailing line break ends the message. For example "Save failed"
                // plus "Message: X" gives "Save failed" directly followed by "Message: X".
                strBuilder.Append(logContent);
                strBuilder.AppendLine(exceptionMessage);
                logEntry.Message = strBuilder.ToString();
            }
            //check if connection string has been added to the extended properties.  
            if (ConnectionStringPerThread != null && logEntry != null && logEntry.ExtendedProperties != null && !logEntry.ExtendedProperties.ContainsKey(PfxLogger.SQL_EXP_CONNSTRING))
                logEntry.ExtendedProperties.Add(PfxLogger.SQL_EXP_CONNSTRING, ConnectionStringPerThread);

            // The entry has already passed ShouldLog above, so Write sends it to the configured
            // sinks.
            Logger.Write(logEntry);
        }

        /// <summary>
        /// Creates the properties to be logged info the Log Database        
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        /// <param name="evtSeverity"></param>
        /// <param name="evtPriority"></param>
        /// <param name="EventID"></param>
        private static void BuildLogEntry(List<string> Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, ref IDictionary<string, Object> ExtendedProperties, String methodName, string Title)
        {
            //if logging is turned off, get out of here quickly!!
            if (!Logger.IsLoggingEnabled()) { return; }


            LogEntry logEntry = new LogEntry();        // This will be used by the logging block to format the log message
            //set log entry Parameters like category, priority, severity, eventid

            logEntry.Categories = Category;
            logEntry.Priority = (int)evtPriority;
            logEntry.EventId = EventID;
            logEntry.Severity = evtSeverity;

            bool hasMethodName = false;
            //if methodName has been called
            if (!string.IsNullOrEmpty(methodName))
            {
                //Check if extendedProperties have been initialized
                if (ExtendedProperties == null)
                {
                    ExtendedProperties = new Dictionary<string, object>();
                }
                hasMethodName = true;
                // The caller's dictionary is changed in place here as well. A key "MethodName"
                // that is already present is replaced.
                ExtendedProperties[SRC_METHOD_NAME] = methodName;
                logEntry.ExtendedProperties = ExtendedProperties;
            }
            // Filtering happens before the title, message and exception text are built, so entries
            // that are filtered out skip that work.
            if (!Logger.ShouldLog(logEntry))
            {
                return; //we quickly return here since we know the log wont get logged anyway.
            }


            // A null or empty Title falls back to the first '\n'-separated line of logContent. Any
            // other value, including whitespace, is used exactly as passed.
            if (string.IsNullOrEmpty(Title))
            {
                string[] shortDescription = logContent.Split('\n');
                //Get the first line of the log message to use as the title of the log message
                string titleDescription = (shortDescription.Length > 1) ? shortDescription[0] : logContent;
                logEntry.Title = titleDescription; //The first line of the log message is the title
            }
            else
                logEntry.Title = Title; //use the value passed in the title

            logEntry.MachineName = GetMachineName();

            //fill the ExtendedProperties
            if (ExtendedProperties == null)
            {
                ExtendedProperties = new Dictionary<string, object>();
            }
            logEntry.ExtendedProperties = ExtendedProperties;

            //if no method name has been passed in, then add the stack trace for error and critical messages.
            if (!hasMethodName)
            {
                if (evtSeverity == TraceEventType.Error || evtSeverity == TraceEventType.Critical) //Add stack trace only if this is an Error or Critical Message
                {
                    // Replaces a "MethodName" the caller's dictionary already holds.
                    ExtendedProperties[SRC_METHOD_NAME] = getMethodName();

                }
            }


            // Must run before the connection-string check, because this call may remove the
            // SQL-CONN-STRING property for AggregateException input.
            string exceptionMessage = BuildExceptionMessage(logEntry, ex);

            if (string.IsNullOrEmpty(exceptionMessage))
            {
                logEntry.Message = logContent;
            }
            else
            {
                StringBuilder strBuilder = new StringBuilder();
                // The exception text is appended straight after logContent with no separator
                // between them.
                strBuilder.Append(logContent);
                strBuilder.AppendLine(exceptionMessage);
                logEntry.Message = strBuilder.ToString();
            }

            //check if connection string has been added to the extended properties.  
            if (ConnectionStringPerThread != null && logEntry != null && logEntry.ExtendedProperties != null && !logEntry.ExtendedProperties.ContainsKey(PfxLogger.SQL_EXP_CONNSTRING))
                logEntry.ExtendedProperties.Add(PfxLogger.SQL_EXP_CONNSTRING, ConnectionStringPerThread);

            Logger.Write(logEntry);
        }

        /// <summary>
        /// Internal Function to log the errors that are raised while attemping to LOG a message.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void LogInternalError(string Category, string logContent, int EventID, Exception ex)
        {
            // Validation failures and logging failures both fall through to the event-log path
            // below. Nothing thrown here reaches the caller unless that event-log write also
            // fails.
            try
            {
                //Do basic validation
                ValidateParameters(Category,logContent,ex, EventID);
                // Both the method name and the extended properties are null here. Because this is
                // an Error entry, the method name is taken from the stack.
                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID,null, null);
            }
            catch
            {
                //If the logging fails here, we cant use any logging framework.
                //This adds an extra layer of security, and makes the assumption
                //that no one will turn off Event logging

                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine(" An Internal error occurred in MELRILIX logging framework. The message is : ");
                strBuilder.AppendLine(logContent);
                // A null log entry is passed because there is no entry to attach SQL connection
                // details to in this path.
                strBuilder.AppendLine(BuildExceptionMessage(null, ex));

                // LogFrameworkError rethrows on failure, so an exception from here escapes to
                // whoever called the public logging method.
                LogFrameworkError(EventLogEntryType.Error, ERROR_EVT, strBuilder.ToString()); //try to log to event log,
            }

        }

        /// <summary>
        /// Validate the arguments for the logging function
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        private static void ValidateParameters(string Category, string logContent)
        {
            // Category must be non-null and non-empty. A whitespace-only value passes these
            // checks.
            if (Category == null)
            {
                throw new ArgumentNullException("Category", "value is null");
            }

            if (Category == String.Empty || Category == "")
            {
                throw new ArgumentException("value is empty", "Category");
            }

            if (logContent == null)
            {
                throw new ArgumentNullException("logContent", "value is null");
            }
            // logContent must be non-empty, which BuildLogEntry relies on when it splits the text
            // into a title.
            if (logContent == String.Empty || logContent == "")
            {
                throw new ArgumentException("value is empty", "logContent");
            }

        }


        /// <summary>
        /// Validate the arguments for the logging function
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        private static void ValidateParameters(string Category, string logContent, int EventID)
        {
            ValidateParameters(Category, logContent);

            // Zero is rejected and so is anything above 65535. Negative IDs are not checked and
            // pass through.
            if (EventID == 0)
            {
                throw new ArgumentException(" value is zero", "EventID");
            }

            if (EventID > MAXIMUM_EVENTID)
            {
                throw new ArgumentException(" Event IDs cannot be larger than 65535", "EventID");
            }
        }

        /// <summary>
        /// Validate the arguments for the logging function
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        private static void ValidateParameters(string Category, string logContent, Exception ex)
        {
            ValidateParameters(Category, logContent);

            // The error and critical overloads require an exception. The info, verbose and warning
            // overloads accept null here.
            if (ex == null)
            {
                throw new ArgumentNullException("Exception", "value is null");
            }

        }

        /// <summary>
        /// Validate the arguments for the logging function
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        /// <param name="EventID"></param>
        private static void ValidateParameters(string Category, string logContent, Exception ex, int EventID)
        {
            ValidateParameters(Category, logContent, ex); //validate the other parameters

            // The range is the same as in the other overload: IDs 1 to 65535 pass, and 0 and
            // values above 65535 throw. Negative values are not checked.
            if (EventID == 0)
            {
                throw new ArgumentException(" value is zero", "EventID");
            }

            if (EventID > MAXIMUM_EVENTID)
            {
                throw new ArgumentException(" Event IDs cannot be larger than 65535", "EventID");
            }

        }

        /// <summary>
        /// Builds the exception message from the LogEntry and the exception
        /// </summary>
        /// <param name="logEntry"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string BuildExceptionMessage(LogEntry logEntry, Exception ex)
        {

            // A null exception yields an empty string. BuildLogEntry treats empty as "no exception
            // text" and then uses logContent alone as the message.
            string errorMessage = string.Empty;
            StringBuilder sqlError = null;

            if (ex != null)
            {

                // Create an instance of Exception Formatter
                ExceptionFormatter exceptionFormatter = new ExceptionFormatter();
                // The formatted text is trimmed so that the AppendLine calls below control the
                // line breaks between sections.
                errorMessage = exceptionFormatter.GetMessage(ex).Trim();


                // For an AggregateException, each inner exception is formatted one after another
                // and checked for SQL errors. An inner SqlException is reported with its error
                // collection.
                if (ex is AggregateException)
                {
                    sqlError = new StringBuilder();
                    AggregateException aggEx = ex as AggregateException;


                    foreach (Exception aggFlatEx in aggEx.InnerExceptions)
                    {
                        // Null inner exceptions are skipped, not formatted.
                        if (aggFlatEx != null)
                        {
                            sqlError.AppendLine(exceptionFormatter.GetMessage(aggFlatEx).Trim());

                            string sqlError2Append = BuildSQLExceptionErrors(logEntry, aggFlatEx);

                            if (!string.IsNullOrEmpty(sqlError2Append))
                                sqlError.AppendLine(sqlError2Append);
                        }
                    }

                    //if the default flat exception formatter does not pick it up, remove it from the extended properties of the log entry. 

                    if (logEntry.ExtendedProperties.ContainsKey(PfxLogger.SQL_EXP_CONNSTRING))
                    {
                        // The connection string that BuildSQLExceptionErrors may have just added
                        // is removed again here. BuildLogEntry adds it back afterwards when the
                        // thread has one set.
                        logEntry.ExtendedProperties.Remove(PfxLogger.SQL_EXP_CONNSTRING);
                    }


                }
                else if (ex is SqlException)
                {
                    sqlError = new StringBuilder();
                    sqlError.AppendLine(BuildSQLExceptionErrors(logEntry, ex));
                }

                // The result is the formatted outer exception, a line break, then the SQL or
                // inner-exception details.
                if (sqlError != null)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.AppendLine(errorMessage);
                    strBuilder.AppendLine(sqlError.ToString());
                    errorMessage = strBuilder.ToString();
                }

            }
            else
            {
                errorMessage = string.Empty;
            }



            return errorMessage;
        }

        /// <summary>
        /// Returns an empty string for anything that is not a SqlException, so callers can append
        /// the result without checking the type first.
        /// </summary>
        private static string BuildSQLExceptionErrors(LogEntry logEntry, Exception ex)
        {
            StringBuilder sqlError = null;
            
            if (ex is SqlException)
            {
                sqlError = new StringBuilder();
                SqlException sqlException = ex as SqlException;
                sqlError.AppendLine("********************************");
                sqlError.AppendLine("SQL Error Collection Information");
                sqlError.AppendLine("********************************");

                // Each error in the collection is listed with its index starting at 0, as "Index
                // #0", then its number, message, line number, source and procedure.
                for (int i = 0; i < sqlException.Errors.Count; i++)
                {
                    if (sqlException.Errors[i] != null)
                    {
                        sqlError.AppendLine("Index #" + i + "\nError Number: " + sqlException.Errors[i].Number + "\n" +
                            "Message: " + sqlException.Errors[i].Message + "\n" + "LineNumber: " + sqlException.Errors[i].LineNumber + "\n" +
                            "Source: " + sqlException.Errors[i].Source + "\n" + "Procedure: " + sqlException.Errors[i].Procedure + "\n");
                    }
                }
                // This adds the current thread's connection string when a SqlException was seen
                // and the entry has a dictionary without that key. A null logEntry skips this
                // step.
                if (ConnectionStringPerThread != null && logEntry != null && logEntry.ExtendedProperties != null && !logEntry.ExtendedProperties.ContainsKey(PfxLogger.SQL_EXP_CONNSTRING))
                    logEntry.ExtendedProperties.Add(PfxLogger.SQL_EXP_CONNSTRING, ConnectionStringPerThread);
            }
            if (null == sqlError) return string.Empty;
            else return sqlError.ToString();
        }

        /// <summary>
        /// Handles all Internal errors which occur while attempting to write to the logs.
        /// All internal errors are critical errors hence any error which occurs while
        /// handling this internal error is thown as an appication exception.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        /// <param name="evtSeverity"></param>
        /// <param name="evtPriority"></param>
        /// <param name="EventID"></param>
        /// <param name="thrownException"></param>
        [SuppressMessage("Microsoft.Usage", "CA2201")]
        private static void ProcessInternalError(string Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, IDictionary<string, Object> ExtendedProperties, Exception thrownException)
        {


            // The single category is wrapped in a one-item list, so both overloads build entries
            // the same way.
            ProcessInternalError(new List<string>() { Category }, logContent, ex, evtSeverity, evtPriority, EventID, ExtendedProperties, thrownException);

        }

        [SuppressMessage("Microsoft.Usage", "CA2201")]
        private static void ProcessInternalError(List<string> Category, string logContent, Exception ex, TraceEventType evtSeverity, EventPriority evtPriority, int EventID, IDictionary<string, Object> ExtendedProperties, Exception thrownException)
        {

            // This entry is never written to a sink. It is only formatted into the text of the
            // exception that wraps the failure.
            LogEntry logEntry = new LogEntry();        // This will be used by the logging block to format the log message
            StringBuilder strBuilder = new StringBuilder();
            //set log entry Parameters like category, priority, severity, eventid
            if (Category != null)
            {
                foreach (string cat in Category)
                {
                    logEntry.Categories.Add(cat);
                }
            }
            // The whole logContent becomes the title here, not just its first line.
            logEntry.Title = logContent;
            logEntry.Priority = (int)evtPriority;
            logEntry.EventId = EventID;
            logEntry.Severity = evtSeverity;

            // The caller's dictionary, which may already hold "MethodName" from the failed
            // attempt, is attached so that it appears in the formatted text.
            if (ExtendedProperties != null)
            {
                logEntry.ExtendedProperties = ExtendedProperties;
            }

            // The message holds only the exception text. A null ex gives an empty message.
            logEntry.Message = BuildExceptionMessage(logEntry, ex);


            LogFormatter formatter = new TextFormatter();
            // The formatted entry becomes the message of the new exception, and the exception that
            // broke logging becomes its inner exception, so both end up in one report.
            ApplicationException exToWrite = new ApplicationException(formatter.Format(logEntry), thrownException);

            // The report goes through the normal pipeline as an Error, with the source and
            // category constants. If that fails too, LogInternalError falls back to the Windows
            // event log.
            LogInternalError(DEFAULT_CATEGORY, MELRILIX_LOG_INTERNAL, ERROR_EVT, exToWrite);

        }
        #endregion

        #region Logging Functions


        /// <summary>
        /// Log Information message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent)
        {

            // A null methodName makes the method name come from the stack only for Error and
            // Critical entries, so Information entries carry none.
            LogInfo(Category,logContent, null);

        }

        /// <summary>
        /// Log Information message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, INFORMATION_EVT, null, methodName);
            }
            catch (Exception ex)
            {
                // ex here is the internal failure. The logged exception argument is null because
                // this overload takes none.
                ProcessInternalError(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, INFORMATION_EVT, null, ex);
            }


        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID)
        {

            // The cast to string picks the methodName overload rather than the one taking an
            // Exception.
            LogInfo(Category, logContent, EventID, (string)null);
        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                // Unlike the overload without an ID, this one requires EventID to be between 1 and
                // 65535.
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, EventID, null, methodName);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, EventID, null, ex);
            }

        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID, Exception ex)
        {

            // The cast selects the overload taking a method name, because a bare null would be
            // ambiguous with the dictionary overload.
            LogInfo(Category, logContent, EventID, ex, (string)null);

        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID, Exception ex, string methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                // ex may be null for Information entries, since only the error and critical
                // validation requires it.
                WriteLog(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, null, internalError);
            }

        }

        /// <summary>
        /// Log Information  message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties)
        {

            LogInfo(Category, logContent, EventID, ex, ExtendedProperties, null);

        }


        /// <summary>
        /// Log Information  message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);
                // The caller's dictionary is passed by reference down to BuildLogEntry and may
                // gain "MethodName" and SQL-CONN-STRING keys.
                WriteLog(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, ExtendedProperties, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, ExtendedProperties, internalError);
            }

        }
        /// <summary>
        /// Log Verbose Messages to Configures Sink
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent)
        {

            LogVerbose(Category, logContent, null);
        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                WriteLog(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, methodName);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, ex);
            }

        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID)
        {

            // The cast to string resolves the overload that takes methodName.
            LogVerbose(Category, logContent, EventID, (string)null);
        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, EventID, null, methodName);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, EventID, null, ex);
            }

        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID, Exception ex)
        {

            // The cast to string avoids ambiguity with the overload that takes a dictionary.
            LogVerbose(Category, logContent, EventID, ex, (string)null);
        }
        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, null, internalError);
            }

        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties)
        {
            LogVerbose(Category, logContent, EventID, ex, ExtendedProperties, null);

        }


        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);
                // The caller's dictionary may be changed in place by BuildLogEntry.
                WriteLog(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, ExtendedProperties, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, ExtendedProperties, internalError);
            }

        }


        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent)
        {

            LogWarning(Category, logContent, null);
        }

        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                WriteLog(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, WARNING_EVT, null, methodName);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, WARNING_EVT, null, ex);
            }
        }

        /// <summary>
        /// Log Warning message to Configured Sinks.( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID)
        {

            // The cast to string chooses the overload that takes methodName.
            LogWarning(Category, logContent, EventID, (string)null);
        }

        /// <summary>
        /// Log Warning message to Configured Sinks.( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, EventID, null, methodName);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, EventID, null, ex);
            }
        }

        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID, Exception ex)
        {

            // The cast to string chooses the overload that takes methodName, not the one that
            // takes a dictionary.
            LogWarning(Category, logContent, EventID, ex, (string)null);

        }

        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, null, internalError);
            }
        }

        /// <summary>
        /// Log Warning message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties)
        {

            LogWarning(Category, logContent, EventID, ex, ExtendedProperties, null);
        }


        /// <summary>
        /// Log Warning message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                // The caller's dictionary may gain keys during this call.
                WriteLog(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, ExtendedProperties, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, ExtendedProperties, internalError);
            }
        }






        /// <summary>
        /// Log Error message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, Exception ex)
        {
            // With no method name, the calling method is found by walking the stack, because this
            // is an Error entry.
            LogError(Category, logContent, ex, null);

 
        }


        /// <summary>
        /// Log Error message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                // ex must be non-null. A null exception is reported through ProcessInternalError
                // instead of being logged as an error.
                ValidateParameters(Category, logContent, ex);


                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, ERROR_EVT, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, ERROR_EVT, null, internalError);
            }
        }

        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, int EventID, Exception ex)
        {

            // The cast to string picks the methodName overload.
            LogError(Category, logContent, EventID, ex, (string)null);
        }

        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                // This checks the category, content and exception, and the ID range of 1 to 65535.
                ValidateParameters(Category, logContent, ex, EventID);


                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, null, internalError);
            }
        }

        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties)
        {

            // A null methodName makes the calling method be found by walking the stack.
            LogError(Category, logContent, EventID, ex, ExtendedProperties, null);
        }


        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                // The caller's dictionary may gain "MethodName" and SQL-CONN-STRING keys; a
                // "MethodName" already present is replaced.
                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, ExtendedProperties, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, ExtendedProperties, internalError);
            }

        }

        /// <summary>
        /// Log Critical message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, Exception ex)
        {
            // With no method name, the calling method is found by walking the stack, because this
            // is a Critical entry.
            LogCritical(Category, logContent, ex, null);

        }

        /// <summary>
        /// Log Critical message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex);

                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, CRITICAL_EVT, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, CRITICAL_EVT, null, internalError);
            }
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, int EventID, Exception ex)
        {
            // The cast to string picks the methodName overload.
            LogCritical(Category, logContent, EventID, ex, (string)null);
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, null, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, null, internalError);
            }
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties)
        {

            // A null methodName makes the calling method be found by walking the stack.
            LogCritical(Category, logContent, EventID, ex, ExtendedProperties, null);
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                // The caller's dictionary may be changed in place.
                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, ExtendedProperties, methodName);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, ExtendedProperties, internalError);
            }
        }


        /// <summary>
        /// Logs Dynamic columns to Database
        /// e.g. PfxLogger.LogStatus("/WCFGateway/LexisNexis/Service1.svc", LOGGER_CATEGORY);
        /// </summary>
        /// <param name="logContent"></param>
        /// <param name="Category"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogStatus(string logContent, string Category)
        {
            // A null methodName here means the entry carries no method name, because it is written
            // at Information level.
            LogStatus(logContent, Category, null);
        }


        /// <summary>
        /// Logs Dynamic columns to Database
        /// e.g. PfxLogger.LogStatus("/WCFGateway/LexisNexis/Service1.svc", LOGGER_CATEGORY);
        /// </summary>
        /// <param name="logContent"></param>
        /// <param name="Category"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogStatus(string logContent, string Category, String methodName)
        {
            try
            {
                // The dictionary is built before validation, so a null logContent is stored as the
                // value and validation then rejects it.
                Dictionary<string, Object> extendedProperties = new Dictionary<string, object>();
                extendedProperties.Add(SRC_DYNAMIC_COLUMNS, logContent);
                ValidateParameters(Category, logContent);

                // The severity is Information while the event ID is VERBOSE_EVT, so filters on
                // severity and filters on event ID see different levels for the same entry.
                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, VERBOSE_EVT, extendedProperties, methodName);
            }
            catch (Exception ex)
            {
                // The failure report uses Verbose severity and leaves out the DynamicColumns
                // dictionary.
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, ex);
            }
        }

        /// <summary>
        /// Log Security Audit messages to the event log.
        /// </summary>
        /// <param name="securityEventType"></param>
        /// <param name="EventID"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogSecurityAudit(EventLogEntryType securityEventType, int EventID, string logContent)
        {


            //Do basic validation
            if (logContent == null)
            {
                // Validation here happens outside any try block, so invalid input throws straight
                // to the caller instead of being logged internally.
                throw new ArgumentNullException("logContent", "value is null");
            }
            if (logContent == String.Empty || logContent == "")
            {
                throw new ArgumentException("value is empty", "logContent");
            }

            // The accepted range is 1 to 65535, the same as for the logging block calls. Negative
            // IDs are not checked.
            if (EventID == 0)
            {
                throw new ArgumentException("value is zero", "EventID");
            }

            if (EventID > MAXIMUM_EVENTID)
            {
                throw new ArgumentException("Event IDs cannot be larger than 65535", "EventID");
            }


            //Write to the event Log

            try
            {
                // Creating an event source requires administrative rights, so the first call on a
                // machine where the source is not yet registered can throw.
                if (!EventLog.SourceExists(SECURITY_AUDIT_SOURCE))
                    EventLog.CreateEventSource(SECURITY_AUDIT_SOURCE, SECURITY_AUDIT_LOGNAME);

                EventLog.WriteEntry(SECURITY_AUDIT_SOURCE, logContent, securityEventType, EventID);

            }
            catch (Exception ex)
            {
                // A failure to write the audit is sent through the logging block as an Error
                // entry, with the exception's own message as the content.
                LogInternalError(DEFAULT_CATEGORY, ex.Message, ERROR_EVT, ex);//Need to write to the default custom log - to Minimize access to the event log.
            }


        }

        /// <summary>
        /// Logs the internal MELRILIX logging Framework errors to the windows event log. 
        /// This function is called when the error attempting to log is cause by an exception while attemtp
        /// to log via the framework
        /// </summary>
        /// <param name="securityEventType"></param>
        /// <param name="EventID"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void LogFrameworkError(EventLogEntryType securityEventType, int EventID, string logContent)
        {
            //Write to the event Log
            try
            {
                // The source is registered under the Application log if it is missing. As with the
                // audit source, this needs rights to create the source.
                if (!EventLog.SourceExists(MELRILIX_LOG_SOURCE))
                    EventLog.CreateEventSource(MELRILIX_LOG_SOURCE, MELRILIX_LOG_LOGNAME);

                // Nothing catches a failure here except the caller. The catch below rethrows it.
                EventLog.WriteEntry(MELRILIX_LOG_SOURCE, logContent, securityEventType, EventID);

            }
            catch 
            {
                //Re-throw the exception. This will get handled by the global handler
                throw;
            }


        }
        #endregion

        //Function copied from e.g. http://www.codeguru.com/net/net_general/reflection.php/c1717/
        //To stop using using System.Reflection in this class
        private static string getMethodName()
        {
            // Frame 5 is counted from this method upward: 0 is this method, 1 is BuildLogEntry, 2
            // is WriteLog, and 3 is the public overload that takes methodName. Frame 4 is the
            // shorter public overload that forwards to it, so frame 5 is the application method
            // that called that shorter overload. A caller that uses the overload with methodName
            // directly sits at frame 4, and frame 5 then names whatever called that caller. Adding
            // or removing any wrapper layer between the public methods and this one shifts which
            // method gets reported.
            StackFrame oStackFrame = new StackFrame(5);

            if (oStackFrame != null && oStackFrame.GetMethod() != null)
            {
                return oStackFrame.GetMethod().Name;
            }
            else
            {
                // An empty string is stored as the method name when the stack is not that deep or
                // no method is available at that frame.
                return string.Empty;
            }
        }
        #region Logging Functions for Title.

        /// <summary>
        /// Log Information message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string Title, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                // Title is used as given. When it is null or empty, the first line of logContent
                // is used instead.
                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, INFORMATION_EVT, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, INFORMATION_EVT, null, ex);
            }


        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string Title, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                // The ID must be between 1 and 65535 because this overload takes an EventID.
                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, EventID, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, EventID, null, ex);
            }

        }

        /// <summary>
        /// Log Information message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string Title, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                // ex may be null at Information level.
                WriteLog(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, null, internalError);
            }

        }

        /// <summary>
        /// Log Information  message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogInfo(string Category, string Title, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);
                // The caller's dictionary is changed in place and may gain "MethodName" and
                // SQL-CONN-STRING keys.
                WriteLog(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, ExtendedProperties, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Information, EventPriority.Normal, EventID, ExtendedProperties, internalError);
            }

        }
        /// <summary>
        /// Log Verbose Messages to Configures Sink
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string Title, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                // The default VERBOSE_EVT ID is used because this overload takes no EventID.
                WriteLog(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, ex);
            }

        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string Title, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, EventID, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, EventID, null, ex);
            }

        }



        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string Title, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, null, internalError);
            }

        }

        /// <summary>
        /// Log Verbose Messages to Configures Sink(with EventID)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogVerbose(string Category, string Title, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);
                // The caller's dictionary is changed in place.
                WriteLog(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, ExtendedProperties, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Verbose, EventPriority.Normal, EventID, ExtendedProperties, internalError);
            }

        }


        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string Title, string logContent, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent);

                // The default WARNING_EVT ID and Medium priority are used.
                WriteLog(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, WARNING_EVT, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, WARNING_EVT, null, ex);
            }
        }

        /// <summary>
        /// Log Warning message to Configured Sinks.( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string Title, string logContent, int EventID, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, EventID, null, methodName, Title);
            }
            catch (Exception ex)
            {
                ProcessInternalError(Category, logContent, null, TraceEventType.Warning, EventPriority.Medium, EventID, null, ex);
            }
        }


        /// <summary>
        /// Log Warning message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string Title, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, null, internalError);
            }
        }


        /// <summary>
        /// Log Warning message to Configured Sinks( with Extended Properties as Additional Information)
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogWarning(string Category, string Title, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, EventID);

                // The caller's dictionary is changed in place.
                WriteLog(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, ExtendedProperties, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Warning, EventPriority.Medium, EventID, ExtendedProperties, internalError);
            }
        }

        /// <summary>
        /// Log Error message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string Title, string logContent, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                // ex must be non-null for Error entries.
                ValidateParameters(Category, logContent, ex);


                // With methodName null, the method name is found by walking the stack at frame 5.
                // There is no shorter wrapper above this overload, so that frame is one above the
                // method that called this one.
                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, ERROR_EVT, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, ERROR_EVT, null, internalError);
            }
        }

        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string Title, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);


                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, null, internalError);
            }
        }

        /// <summary>
        /// Log Error message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogError(string Category, string Title, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                // The caller's dictionary may gain keys; a "MethodName" already present is
                // replaced.
                WriteLog(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, ExtendedProperties, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Error, EventPriority.High, EventID, ExtendedProperties, internalError);
            }

        }

        /// <summary>
        /// Log Critical message to Configured Sinks.
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string Title, string logContent, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex);

                // The default CRITICAL_EVT ID is used together with ShowStopper priority.
                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, CRITICAL_EVT, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, CRITICAL_EVT, null, internalError);
            }
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string Title, string logContent, int EventID, Exception ex, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, null, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, null, internalError);
            }
        }

        /// <summary>
        /// Log Critical message to Configured Sinks( with EventID )
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="logContent"></param>
        /// <param name="EventID"></param>
        /// <param name="ex"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogCritical(string Category, string Title, string logContent, int EventID, Exception ex, IDictionary<string, Object> ExtendedProperties, String methodName)
        {
            //Do basic validation
            try
            {
                ValidateParameters(Category, logContent, ex, EventID);

                // The caller's dictionary is changed in place.
                WriteLog(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, ExtendedProperties, methodName, Title);
            }
            catch (Exception internalError)
            {
                ProcessInternalError(Category, logContent, ex, TraceEventType.Critical, EventPriority.ShowStopper, EventID, ExtendedProperties, internalError);
            }
        }


        /// <summary>
        /// Logs Dynamic columns to Database
        /// e.g. PfxLogger.LogStatus("/WCFGateway/LexisNexis/Service1.svc", LOGGER_CATEGORY);
        /// </summary>
        /// <param name="logContent"></param>
        /// <param name="Category"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LogStatus(string logContent, string Title, string Category, String methodName)
        {
            try
            {
                // The dictionary is built before validation, so its value is whatever logContent
                // was, even null.
                Dictionary<string, Object> extendedProperties = new Dictionary<string, object>();
                extendedProperties.Add(SRC_DYNAMIC_COLUMNS, logContent);
                ValidateParameters(Category, logContent);

                // The severity is Information and the event ID is VERBOSE_EVT, the same pairing as
                // the overload without a title.
                WriteLog(Category, logContent, null, TraceEventType.Information, EventPriority.Normal, VERBOSE_EVT, extendedProperties, methodName, Title);
            }
            catch (Exception ex)
            {
                // The failure report uses Verbose severity and does not include the DynamicColumns
                // dictionary or the Title.
                ProcessInternalError(Category, logContent, null, TraceEventType.Verbose, EventPriority.Normal, VERBOSE_EVT, null, ex);
            }
        }

        #endregion
    }



}
