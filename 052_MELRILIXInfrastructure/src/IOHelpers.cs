namespace MELRILIX.Infrastructure
{
    /// <summary>
    /// Helpers for data written to files that other programs open.
    /// </summary>
    public static class IOHelpers
    {
        /// <summary>
        /// A text that Excel could read as a formula (it begins with =, +, -, @, a tab or a
        /// carriage return) gets a leading apostrophe, so it is shown as text.
        /// </summary>
        public static string MitigateExcelInjection(string value)
        {
            if (string.IsNullOrEmpty(value) || "=+-@\t\r".IndexOf(value[0]) < 0)
            {
                return value;
            }
            return "'" + value;
        }

        /// <summary>
        /// Texts are treated as above; numbers, dates and other values are left as they are.
        /// </summary>
        public static object MitigateExcelInjection(object value)
        {
            string text = value as string;
            return text == null ? value : MitigateExcelInjection(text);
        }
    }
}
