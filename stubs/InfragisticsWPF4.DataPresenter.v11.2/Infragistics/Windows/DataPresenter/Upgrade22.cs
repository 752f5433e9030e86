// Stand-in for the Infragistics WPF v11.2 DataPresenter (Infragistics.Windows.DataPresenter): the members the
// NGDeploy upgrade view (022) sets on its grid. The layout indexer by key finds a layout whose Key is that text.
using System.Linq;
using System.Windows.Controls;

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
        private readonly ContentControl _groupByArea = new ContentControl();

        public GroupByAreaMode GroupByAreaMode { get; set; }

        /// <summary>The area above the records where fields are dropped to group by them; nothing is drawn.</summary>
        public ContentControl GroupByArea { get { return _groupByArea; } }
    }

    public partial class FieldLayoutCollection
    {
        public FieldLayout this[string key]
        {
            get { return this.FirstOrDefault(l => l.Key is string && (string)l.Key == key); }
        }
    }

    public partial class FieldSettings
    {
        public bool? AllowGroupBy { get; set; }
    }

    public partial class FieldLayoutSettings
    {
        public int FieldMovingMaxRows { get; set; }
    }
}
