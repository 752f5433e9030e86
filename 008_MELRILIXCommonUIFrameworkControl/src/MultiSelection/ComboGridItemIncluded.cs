using Infragistics.Windows.Controls;
using System.Windows;

namespace MELRILIX.CommonUIFramework.Controls.MultiSelection
{
    /// <summary>
    /// Represents the method that will handle the row selected event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ComboGridItemIncluded(object sender, MultiSelectedItemEventArgs e);
}
