using System.Windows.Input;

namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    /// <summary>
    /// Provides custom Document plug-in specific commands that are
    /// used by the Document Add-In UI
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Command that shows an item in the chart
        /// </summary>
        public static readonly RoutedCommand ShowInChart = new RoutedCommand();
    } // end class
} // end namespace
