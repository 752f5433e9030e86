using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents the method which handles date selection change
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">DateSelectionChangedEventArgs.</param>
    public delegate void DateSelectionChangedEventHandler(object sender, DateSelectionChangedEventArgs e);
}
