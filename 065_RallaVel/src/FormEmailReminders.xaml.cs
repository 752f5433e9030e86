/*
 * Shows the panel's e-mail reminder through XAML bindings on the panel passed in.
 */
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The panel's e-mail reminder.
    /// </summary>
    internal partial class FormEmailReminders : UserControl
    {
        public FormEmailReminders(PDOPanel panel)
        {
            // The control's bindings resolve against this panel.
            DataContext = panel;
            InitializeComponent();
        }
    }
}
