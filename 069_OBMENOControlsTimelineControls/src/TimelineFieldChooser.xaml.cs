/*
 * Loads the XAML layout, then wraps the lvColumns list view in a ListViewDragDropManager for
 * DataColumn items, with the flag set to true. The manager instance is not kept in any field.
 */
using System.Windows;
using System.Windows.Controls;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
    /// <summary>
    /// Interaction logic for TimelineFieldChooser.xaml
    /// </summary>
    public partial class TimelineFieldChooser : UserControl
    {
        public TimelineFieldChooser()
        {
            InitializeComponent();
#pragma warning disable IDE0059 // Unnecessary assignment of a value
            ListViewDragDropManager<DataColumn> manager = new ListViewDragDropManager<DataColumn>(lvColumns, true);
#pragma warning restore IDE0059 // Unnecessary assignment of a value
        }
    }
}
