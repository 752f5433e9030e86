using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents the method which handles ColumnSelectionChanged event. 
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">ColumnSelectionChangedEventArgs</param>
    public delegate void ColumnSelectionChangedEventHandler(object sender, ColumnSelectionChangedEventArgs e);
}
