// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter), which no served
// package provides. The layout settings that 032's share-safe recipient grid sets from XAML.
namespace Infragistics.Windows.DataPresenter
{
    public partial class FieldLayoutSettings
    {
        public bool? HighlightAlternateRecords { get; set; }

        public SelectionType SelectionTypeCell { get; set; }
    }
}
