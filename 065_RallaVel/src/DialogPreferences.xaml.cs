using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace RallaVel
{
    /// <summary>
    /// Interaction logic for DialogPreferences.xaml
    /// </summary>
    partial class DialogPreferences : Window
    {


        private bool _isloaded = false;

        public string it { get; set; }

        public bool ToolTipsEnabled { get; set; }

        public DialogPreferences()
        {
            ToolTipsEnabled = Properties.Settings.Default.TooltipsEnabled;
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // The dialog cannot be accepted until the entered path exists. A null or empty path
            // also fails this check.
            if (!Directory.Exists(it))
            {                
                MessageBox.Show("Folder does not exist");
                return;
            }


            DialogResult = true;

        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded) { return; }
            _isloaded = true;

            // The DataContext is set to the dialog itself so the XAML bindings reach it and
            // ToolTipsEnabled.
            this.DataContext = this;

        }


        /// <summary>
		/// Called when the select button is clicked. Shows the <see cref="BrowseForFolderDialog"/>
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void Button_SelectFolderClick(object sender, RoutedEventArgs e)
        {
            CommonDialogWrappers.BrowseForFolderDialog dialog = new CommonDialogWrappers.BrowseForFolderDialog();

            //Setting the values of the BrowseForFolderDialog properties.

            dialog.Title = "Select a folder";
            dialog.InitialExpandedFolder = it;
            dialog.OKButtonText = "OK";

            //Show the dialog as modal window. 

            if (dialog.ShowDialog(this) == true)
            {
                txtFolder.Text = dialog.SelectedFolder;
                // Setting Text in code does not update the binding source by itself. The explicit
                // update pushes the chosen folder into it before OK is checked.
                txtFolder.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }



    }
}
