/*
 * Code-behind for a notification window: the OK button closes it, and a read-only property reports
 * whether its "do not show" checkbox was ticked.
 */
#pragma warning disable 1591

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui
{
    using System.Windows;

    /// <summary>
    ///     Interaction logic for DragDropNotification.xaml
    /// </summary>
    internal partial class DragDropNotification
    {
        public DragDropNotification()
        {
            this.InitializeComponent();
        }

        public bool IsDoNotShowMessagesChecked
        {
            get
            {
                // IsChecked is a nullable bool, and Value assumes it holds true or false.
                return this.chkDoNotShowMessage.IsChecked.Value;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
