// Stand-in for Ookii.Dialogs.Wpf (not served): the folder browser, shown through the WinForms
// FolderBrowserDialog.
namespace Ookii.Dialogs.Wpf
{
    /// <summary>Lets the user choose a folder.</summary>
    public class VistaFolderBrowserDialog
    {
        public string Description { get; set; }
        public bool ShowNewFolderButton { get; set; }
        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = Description, ShowNewFolderButton = ShowNewFolderButton, SelectedPath = SelectedPath ?? "" })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                SelectedPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
