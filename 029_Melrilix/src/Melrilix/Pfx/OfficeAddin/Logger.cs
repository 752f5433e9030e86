using System;
using Melrilix.Pfx.OfficeAddin.Types;
using System.Globalization;

namespace Melrilix.Pfx.OfficeAddin
{
    /// <summary>
    /// Provides logging capabilities at a suite level.
    /// </summary>
    /// <remarks>
    /// This class provides a wide range of logging operations during debug and run-time. The logging system has been designed to provide compile time and run-time switches for 
    /// debug mode logging. 
    /// 
    /// 1. DEBUG and RELEASE mode builds can have Debug mode logging turned on and off at run-time, inorder to insert log statements that are performance intensive and nust be avoided at runtime.
    /// 2. Levels (Info, Warning, Error and trace) can be directed into various mediaums(files, event log, database, etc) independently.
    /// </remarks>
    public static class Logger
    {
        /// <summary>
        /// These two fields are not readonly because InitializeLogger switches them to the host
        /// application's categories.
        /// </summary>
        internal static string DefaultCategory = "OfficeAddin";
        internal static string DefaultCategoryDebug = "DefaultCategoryDebug";
        internal const string CategoryWord = "OfficeAddinWord";
        internal const string CategoryExcel = "OfficeAddinExcel";
        internal const string CategoryPowerpoint = "OfficeAddinPowerpoint";
        internal const string CategoryOutlook = "OfficeAddinOutlook";

        internal const string CategoryWordDebug = "OfficeAddinWordDebug";
        internal const string CategoryExcelDebug = "OfficeAddinExcelDebug";
        internal const string CategoryPowerpointDebug = "OfficeAddinPowerpointDebug";
        internal const string CategoryOutlookDebug = "OfficeAddinOutlookDebug";

        private static bool _shouldDebug = false;

        /// <summary>
        /// Any application type not listed keeps the generic "OfficeAddin" categories.
        /// </summary>
        internal static void InitializeLogger(AppType appType)
        {
            switch (appType)
            {
                case AppType.Excel:
                    DefaultCategory = CategoryExcel;
                    DefaultCategoryDebug = CategoryExcelDebug;
                    break;
                case AppType.Outlook:
                    DefaultCategory = CategoryOutlook;
                    DefaultCategoryDebug = CategoryOutlookDebug;
                    break;
                case AppType.PowerPoint:
                    DefaultCategory = CategoryPowerpoint;
                    DefaultCategoryDebug = CategoryPowerpointDebug;
                    break;
                case AppType.Word:
                    DefaultCategory = CategoryWord;
                    DefaultCategoryDebug = CategoryWordDebug;
                    break;
            }
            // The debug check runs once at initialization, so changes to the log filters
            // afterwards do not affect ShouldDebug until it is called again.
            _shouldDebug = Microsoft.Practices.EnterpriseLibrary.Logging.Logger.ShouldLog(new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry() { Categories = { DefaultCategoryDebug } });
        }

        /// <summary>
        /// Returns if the debug log messages needs to be written based on Preference settings.
        /// </summary>
        /// <returns></returns>
        public static bool ShouldDebug
        {
            get
            {
                return _shouldDebug;
            }
        }

        /// <summary>
        /// Determines if the entry needs to be logged based on LogFilters.
        /// </summary>
        /// <param name="catagory"></param>
        /// <returns></returns>
        public static bool ShouldLog(string catagory)
        {
            return Microsoft.Practices.EnterpriseLibrary.Logging.Logger.ShouldLog(new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry() { Categories = { catagory } });
        }

        /// <summary>
        /// Writes a string using a formatedString
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arguments"></param>
        public static void WriteFormat(string format, params object[] arguments)
        {
            // The invariant culture keeps numbers and dates in log text the same on every user
            // locale.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(String.Format(CultureInfo.InvariantCulture, format, arguments), DefaultCategory);
        }

        /// <summary>
        /// Writes a formatted message to the given category instead of the default one.
        /// </summary>
        public static void WriteFormatWithCatagory(string format, string category, params object[] arguments)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(String.Format(CultureInfo.InvariantCulture, format, arguments), category);
        }

        /// <summary>
        /// Writes a string to the logger.
        /// </summary>
        /// <param name="message"></param>
        public static void Write(string message)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, DefaultCategory);
        }

        /// <summary>
        /// Writes a message to the given category instead of the default one.
        /// </summary>
        public static void Write(string message, string category)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, category);
        }

        /// <summary>
        /// Writes an exception to the logger.
        /// </summary>
        /// <param name="exception"></param>
        public static void Write(Exception exception)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(exception.ToString(), DefaultCategory);
            // When debug logging is on, exceptions are also copied to the debug category so the
            // debug log shows them next to the trace messages.
            if (ShouldDebug)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(exception.ToString(), DefaultCategoryDebug);
            }
        }

        /// <summary>
        /// Write to a different catagory of messages
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="category"></param>
        public static void Write(Exception exception, string category)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(exception.ToString(), category);
            if (ShouldDebug)
            {
                // The debug copy always goes to the default debug category, whatever category was
                // passed in.
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(exception.ToString(), DefaultCategoryDebug);
            }
        }

        /// <summary>
        /// Writes a string in debug mode using a formatedString.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="arguments"></param>
        public static void DebugFormat(string format, params object[] arguments)
        {
            // This formats the string even when debug logging is off, so check ShouldDebug first
            // around costly arguments.
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(String.Format(CultureInfo.InvariantCulture, format, arguments), DefaultCategoryDebug);
        }

        /// <summary>
        /// Writes a string in debug mode.
        /// </summary>
        /// <param name="message"></param>
        public static void Debug(string message)
        {
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(message, DefaultCategoryDebug);
        }
    }
}
