namespace Dalrilia.Common
{
    using System;
    using System.Text;
    using System.Windows;

    /// <summary>Version comparison, error messages and number formats shared by the client.</summary>
    public static class Utilities
    {
        /// <summary>Compares two dotted versions: negative when the first is older, 0 when equal, positive when newer.</summary>
        public static int CompareVersion(string first, string second)
        {
            return new Version(first).CompareTo(new Version(second));
        }

        /// <summary>The exception's message and those of its inner exceptions, up to depth of them, with their stack traces when asked.</summary>
        public static string GetErrorMessage(Exception exception, bool withStackTrace, int depth)
        {
            StringBuilder message = new StringBuilder();
            for (Exception e = exception; e != null && depth > 0; e = e.InnerException, depth--)
            {
                message.AppendLine(e.GetType().Name + ": " + e.Message);
                if (withStackTrace && e.StackTrace != null)
                {
                    message.AppendLine(e.StackTrace);
                }
            }

            return message.ToString();
        }

        /// <summary>Shows the exception's messages (and stack traces when asked) in a message box.</summary>
        public static void ShowException(Exception exception, string title, bool withStackTrace = true)
        {
            MessageBox.Show(GetErrorMessage(exception, withStackTrace, 10), title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>The display format of a value with that many decimals, with or without thousands separators.</summary>
        public static string ValueFormat(int decimals, bool thousandsSeparator)
        {
            return (thousandsSeparator ? "#,##0" : "0") + (decimals > 0 ? "." + new string('0', decimals) : string.Empty);
        }

        /// <summary>The edit mask of such a value: up to 15 integer digits, a sign and the decimals.</summary>
        public static string ValueMask(int decimals, bool thousandsSeparator)
        {
            string digits = thousandsSeparator ? "nnn,nnn,nnn,nnn,nnn" : "nnnnnnnnnnnnnnn";
            return "-" + digits + (decimals > 0 ? "." + new string('n', decimals) : string.Empty);
        }
    }
}
