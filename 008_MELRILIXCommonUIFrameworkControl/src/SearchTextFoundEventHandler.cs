using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents the method which handles Search Text Found event raised by DataGrid. 
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">SearchTextFoundEventArgs.</param>
    public delegate void SearchTextFoundEventHandler(object sender, SearchTextFoundEventArgs e);
}
