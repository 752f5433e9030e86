// Stand-in for the Infragistics WPF v11.2 DataPresenter: what 055's main view calls on its results grid:
// the top-level records that are not hidden, and how record containers are generated (kept, no effect here).
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public partial class DataPresenterBase
    {
        /// <summary>The top-level records that are not hidden.</summary>
        public ViewableRecordCollection ViewableRecords
        {
            get
            {
                ViewableRecordCollection viewable = new ViewableRecordCollection();
                if (Records != null)
                {
                    foreach (Record record in Records)
                    {
                        if (record.Visibility == Visibility.Visible) viewable.AddKeepingIndex(record);
                    }
                }
                return viewable;
            }
        }

        public Infragistics.Windows.Controls.ItemContainerGenerationMode RecordContainerGenerationMode { get; set; }
    }
}

namespace Infragistics.Windows.Controls
{
    public enum ItemContainerGenerationMode
    {
        Recycle,
        PreLoad,
        Virtualize,
        LazyLoad,
    }
}
