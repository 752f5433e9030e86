using System.Windows;

namespace DataExplorer
{
    /// <summary>
    /// Windows hat OK und Abbrechen-Button und besitzt eine NameString-Eigenschaft
    /// mit der ein Dateiname ausgetauscht werden kann.
    /// </summary>
    public partial class RenameWindow : Window
    {
        /// <summary>
        /// Eigenschaft des Namens
        /// </summary>
        public static readonly DependencyProperty NameStringProperty =
            DependencyProperty.Register("NameString",
                                        typeof(string),
                                        typeof(RenameWindow),
                                        new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Konstruktor
        /// </summary>
        public RenameWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dateiname
        /// </summary>
        public string NameString
        {
            get { return (string)GetValue(NameStringProperty); }
            set { SetValue(NameStringProperty, value); }
        }

        private void btnCancel_Click(object sender,
                                     RoutedEventArgs e)
        {
            // Enter and Escape reach these handlers through IsDefault and IsCancel in the markup.
            DialogResult = false;
        }

        private void btnOk_Click(object sender,
                                 RoutedEventArgs e)
        {
            // Moving focus to the OK button takes it from the name box, so a binding that updates
            // on lost focus writes the typed name into NameString before the dialog closes.
            btnOk.Focus();
            DialogResult = true;
        }
    }
}
