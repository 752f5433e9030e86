using System.Runtime.CompilerServices;
using System.Windows;

namespace Aml.Editor.Util
{
    /// <summary>
    /// The message boxes of the main view model's document jobs. They stand apart so that the
    /// jobs themselves name no type of the WPF framework assembly, which only a message needs.
    /// </summary>
    internal static class MessageDialogs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowError(string message, string title) =>
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowWarning(string message, string title) =>
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Warning);

        /// <summary>
        /// Asks a yes/no/cancel question: true for yes, false for no, null for cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool? Ask(string message, string title)
        {
            switch (MessageBox.Show(message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question))
            {
                case MessageBoxResult.Yes:
                    return true;
                case MessageBoxResult.No:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Asks a yes/no question with a warning: true for yes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Confirm(string message, string title) =>
            MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
    }
}
