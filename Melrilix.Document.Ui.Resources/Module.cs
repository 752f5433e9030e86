/*
 * Serves the Document module texts, such as the folder-not-assigned note and the checked-out,
 * direct-edited and locked-by file messages. Each is read by key from the embedded Module
 * resources on every access, and is null when the key is absent.
 */
using System.Resources;

namespace Melrilix.Document.Ui.Resources
{
    /// <summary>
    /// Strongly typed access to the Document module texts in Module.resx.
    /// </summary>
    public static class Module
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("Melrilix.Document.Ui.Resources.Module", typeof(Module).Assembly);

        public static string AddFiles_Const_FolderNotAssigned => ResourceManager.GetString("AddFiles_Const_FolderNotAssigned");

        public static string DCService_FileIsCheckedOutBy => ResourceManager.GetString("DCService_FileIsCheckedOutBy");

        public static string DCService_FileIsDirectEditedBy => ResourceManager.GetString("DCService_FileIsDirectEditedBy");

        public static string DCService_FileIsLockedBy => ResourceManager.GetString("DCService_FileIsLockedBy");
    }
}
