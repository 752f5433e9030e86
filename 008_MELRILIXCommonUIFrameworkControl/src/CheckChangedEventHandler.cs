using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Represents the method which handles CheckChanged event raised by NumericEditor. 
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">CheckChangedEventArgs.</param>
    public delegate void CheckChangedEventHandler(object sender, CheckChangedEventArgs e);
}
