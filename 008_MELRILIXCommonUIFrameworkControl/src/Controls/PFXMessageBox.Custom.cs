using System.Linq;
using System.Windows.Input;

namespace MELRILIX.CommonUIFramework.Controls
{
    public static partial class PFXMessageBox
    {
        /// <summary>
        /// A message box with up to three buttons given by their texts (empty ones are left out), shown in the
        /// Yes/No/Cancel places; the image is a PFXMessageBoxImage value and defaultButton the 1-based default.
        /// Returns the 1-based number of the button pressed, 0 when none was.
        /// </summary>
        public static int ShowCustomMessageBox(string title, string message, int image, string button1, string button2, string button3, int defaultButton)
        {
            int count = new[] { button1, button2, button3 }.Count(b => !string.IsNullOrEmpty(b));
            PFXMessageBoxButtons buttons = count <= 1 ? PFXMessageBoxButtons.OK : count == 2 ? PFXMessageBoxButtons.YesNo : PFXMessageBoxButtons.YesNoCancel;
            PFXMessageBoxDefaultButton[] order = ButtonOrder[buttons];
            IPFXMessageBoxResult result = defaultButton >= 1 && defaultButton <= order.Length
                ? PFXMessageBoxN.Show(message, title, buttons, (PFXMessageBoxImage)image, order[defaultButton - 1])
                : PFXMessageBoxN.Show(message, title, buttons, (PFXMessageBoxImage)image);
            switch (result.resultType)
            {
                case PFXMessageBoxResult.OK:
                case PFXMessageBoxResult.Yes:
                    return 1;
                case PFXMessageBoxResult.No:
                    return 2;
                case PFXMessageBoxResult.Cancel:
                    return count == 2 ? 2 : 3;
                default:
                    return 0;
            }
        }
    }

    /// <summary>Commands of the data grids; the grid that is their target handles them.</summary>
    public static class DataGridCommands
    {
        public static readonly RoutedUICommand Find = new RoutedUICommand("Find", "Find", typeof(DataGridCommands));
    }
}
