// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter): the group-by
// area mode that the NGDeploy upgrade view (022) sets on its grid, and the record flags that the install view
// (015) sets; nothing is drawn.
namespace Infragistics.Windows.DataPresenter
{
    public enum GroupByAreaMode
    {
        DefaultFieldLayoutOnly,
        MultipleFieldLayoutsFull,
        MultipleFieldLayoutsCompact,
    }

    public partial class DataPresenterBase
    {
        public GroupByAreaMode GroupByAreaMode { get; set; }
    }

    public abstract partial class Record
    {
        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }
    }
}
