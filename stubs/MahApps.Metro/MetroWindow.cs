// Stand-in for MahApps.Metro (not served): the MetroWindow that 004's windows derive from, with the
// title-bar brushes its theme dialog sets, and the dialog result enum. It draws nothing of its own.
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>A window with a coloured title bar.</summary>
    public class MetroWindow : Window
    {
        public Brush WindowTitleBrush { get; set; }
        public Brush TitleForeground { get; set; }
        public Brush OverrideDefaultWindowCommandsBrush { get; set; }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>The answer of a message dialog.</summary>
    public enum MessageDialogResult
    {
        Canceled = -1,
        Negative = 0,
        Affirmative = 1,
        FirstAuxiliary,
        SecondAuxiliary
    }
}
