using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents the method which handles InvalidEntry event. 
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">InvalidEntryEventArgs.</param>
    public delegate void InvalidEntryEventHandler(object sender, InvalidEntryEventArgs e);
}
