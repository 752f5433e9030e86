/*
 * Dialog that records a single choice in a public flag when one of its two buttons is clicked,
 * then closes with a true result. The two click handlers differ only in the value they write to
 * CancelUploadForCurrent. When activity tracking is on, each handler logs its entry and exit.
 */
using System.Windows;
using System.Windows.Controls;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Document.Ui.Resources;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui
{
    /// <summary>
    /// Interaction logic for EntitySelectionCancelDialog.xaml
    /// </summary>
    internal partial class EntitySelectionCancelDialog
    {
        /// <summary>
        /// Starts as true, so it still reads true if the dialog closes without either button being
        /// clicked. Read it only when the dialog result is true.
        /// </summary>
        public bool CancelUploadForCurrent = true;

        /// <summary>
        /// Constructor of EntitySelectionCancelDialog
        /// </summary>
        public EntitySelectionCancelDialog()
        {
            InitializeComponent();
            // Tracking is checked before every log call, so nothing is recorded while tracking is
            // off.
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionCancelDialog.EntitySelectionCancelDialog Loaded");
            }
        }

        /// <summary>
        /// Default Button Click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelCurrentEmail_Click(object sender, RoutedEventArgs e)
        {
            if(UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionCancelDialog.btnCancelCurrentEmail_Click Enter");
            }
            // The flag is set before DialogResult, so it is already in place when the dialog
            // closes and the caller reads it.
            CancelUploadForCurrent = true;
            // For a window shown with ShowDialog, setting DialogResult to true closes it and makes
            // ShowDialog return true.
            DialogResult = true;
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionCancelDialog.btnCancelCurrentEmail_Click Exit");
            }
        }

        private void btnCancelRemainingEmail_Click(object sender, RoutedEventArgs e)
        {
            if(UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionCancelDialog.btnCancelRemainingEmail_Click Enter");
            }
            // False is the only thing that sets this button apart from the other one; both report
            // a true dialog result.
            CancelUploadForCurrent = false;
            DialogResult = true;
            if (UserActivityTracker<IDocumentActivityTracker>.IsTracking)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Outlook.Ui.EntitySelectionCancelDialog.btnCancelRemainingEmail_Click Exit");
            }
        }
    }
}
