namespace Dalrilia.Model
{
    using System.IO;
    using System.Windows.Forms;

    /// <summary>Asks the user for a file to open or save, through the Windows file dialogs.</summary>
    public static partial class FileHandler
    {
        /// <summary>The file's name without folder and extension.</summary>
        public static string GetFileName(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>The chosen file to open, or null when the user cancels.</summary>
        public static string GetLoadPath(string title, string filter, string fileName = null)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title, Filter = filter, FileName = fileName ?? string.Empty, CheckFileExists = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>The chosen file to save to, or null when the user cancels.</summary>
        public static string GetSavePath(string title, string filter, string fileName = null)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Title = title, Filter = filter, FileName = fileName ?? string.Empty })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
