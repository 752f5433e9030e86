// The WPF types that 065's panel model, transfers and view models use, for the tests only: Mono
// has no PresentationCore or PresentationFramework. Dispatched work runs at once.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace System.Windows
{
    /// <summary>
    /// Only the names are given; their values are 0, 1 and 2 in this order.
    /// </summary>
    public enum Visibility { Visible, Hidden, Collapsed }

    public class Application
    {
        /// <summary>
        /// App declares its own static Current with new, so setting App.Current leaves this
        /// property untouched, and the reverse.
        /// </summary>
        public static Application Current { get; set; }
        /// <summary>
        /// Each Application instance gets its own dispatcher.
        /// </summary>
        public ImmediateDispatcher Dispatcher { get; } = new ImmediateDispatcher();
    }

    public class ImmediateDispatcher
    {
        /// <summary>
        /// The work runs at once on the calling thread with no arguments, so a delegate that takes
        /// parameters fails. An exception thrown by the work arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        public void BeginInvoke(Delegate work) => work.DynamicInvoke();
        /// <summary>
        /// Unlike BeginInvoke, the work is called directly, so its exceptions arrive unwrapped.
        /// </summary>
        public void Invoke(Action work) => work();
    }
}

namespace System.Windows.Controls { }
namespace System.Windows.Markup { }
namespace Infragistics.Collections { }
namespace Infragistics.Reporting { }
namespace Infragistics.Windows.DataPresenter { }
namespace Infragistics.Windows.Editors { }

namespace System.Windows.Data
{
    public class FilterEventArgs : EventArgs
    {
        public object Item { get; set; }
        public bool Accepted { get; set; }
    }

    public delegate void FilterEventHandler(object sender, FilterEventArgs e);

    /// <summary>The source's items that pass Filter.</summary>
    public class CollectionViewSource
    {
        public object Source { get; set; }
        public event FilterEventHandler Filter;
        /// <summary>
        /// Each read of View builds a new list from Source, filtered by the Filter handlers at that
        /// moment. A view fetched earlier does not see later changes, and Source must be
        /// enumerable.
        /// </summary>
        public ListCollectionView View => new ListCollectionView(((IEnumerable)Source).Cast<object>().Where(Accepts).ToList());

        bool Accepts(object item)
        {
            // Accepted starts true, so every item passes when there are no handlers. All handlers
            // share one args object, so the last one to set Accepted decides.
            var e = new FilterEventArgs { Item = item, Accepted = true };
            Filter?.Invoke(this, e);
            return e.Accepted;
        }
    }

    /// <summary>The source list's items that pass Filter, taken when enumerated; no current item, sorting or grouping.</summary>
    public class ListCollectionView : ICollectionView
    {
        /// <summary>
        /// The list is kept by reference, and Filter is applied on each enumeration, so later
        /// changes to the list show up the next time the view is enumerated.
        /// </summary>
        public ListCollectionView(IList list) { SourceCollection = list; }
        public IEnumerable SourceCollection { get; }
        public Predicate<object> Filter { get; set; }
        /// <summary>
        /// Nothing to redo, since filtering happens on every enumeration.
        /// </summary>
        public void Refresh() { }
        public IEnumerator GetEnumerator() => SourceCollection.Cast<object>().Where(o => Filter == null || Filter(o)).GetEnumerator();
        /// <summary>
        /// Contains and IsEmpty go through the filtered enumeration, not the raw list.
        /// </summary>
        public bool Contains(object item) => this.Cast<object>().Contains(item);
        public bool IsEmpty => !this.Cast<object>().Any();
        public bool CanFilter => true;
        public bool CanSort => false;
        public bool CanGroup => false;
        public Globalization.CultureInfo Culture { get; set; }
        public SortDescriptionCollection SortDescriptions => null;
        public Collections.ObjectModel.ObservableCollection<GroupDescription> GroupDescriptions => null;
        public Collections.ObjectModel.ReadOnlyObservableCollection<object> Groups => null;
        /// <summary>
        /// The view never has a current item: the position is -1 and every move returns false.
        /// </summary>
        public object CurrentItem => null;
        public int CurrentPosition => -1;
        public bool IsCurrentAfterLast => false;
        public bool IsCurrentBeforeFirst => true;
        public IDisposable DeferRefresh() => null;
        public bool MoveCurrentToFirst() => false;
        public bool MoveCurrentToLast() => false;
        public bool MoveCurrentToNext() => false;
        public bool MoveCurrentToPrevious() => false;
        public bool MoveCurrentTo(object item) => false;
        public bool MoveCurrentToPosition(int position) => false;
        /// <summary>
        /// These accessors drop the handlers, so subscribers are never called.
        /// </summary>
        public event EventHandler CurrentChanged { add { } remove { } }
        public event CurrentChangingEventHandler CurrentChanging { add { } remove { } }
        public event Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }
    }
}

namespace RallaVel
{
    /// <summary>The application-wide services that the model reads through App.Current.</summary>
    public class App : System.Windows.Application
    {
        public static new App Current { get; set; }
        internal PanelModels PanelModels { get; set; }
        internal PDOTransfers PDOTransfers { get; set; }
        internal PDOCommunicationOptions PDOCommunicationOptions { get; set; }
        public string MRUFilePath { get; set; }
        public bool IsEngMode { get; set; }
        public bool AllowNetwork { get; set; }
        public bool ShowClearDCRError { get; set; }
    }

    internal class FormNetworkSetup { }
}
