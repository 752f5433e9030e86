/*
 * Holds one process-wide DeleteAfterSave flag, false until some code sets it.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    internal static class GlobalSettings
    {
        public static bool DeleteAfterSave { get; set; }
    }
}
