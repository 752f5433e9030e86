// WPF shim for the tests (Mono has no WPF framework): the default view of a list, as the library
// import's selection list takes and sorts it. It keeps its sort descriptions and enumerates the
// list as it stands.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace System.Windows.Data
{
    /// <summary>
    /// Only GetDefaultView is offered. Each call wraps the source in a new view, so two calls on
    /// one list give views that share no sort descriptions.
    /// </summary>
    internal static class CollectionViewSource
    {
        /// <summary>
        /// The source must be an IEnumerable, or the cast throws InvalidCastException.
        /// </summary>
        public static ICollectionView GetDefaultView(object source) => new ListView((IEnumerable)source);

        private class ListView : ICollectionView
        {
            public ListView(IEnumerable source) => SourceCollection = source;

            /// <summary>
            /// The event accessors do nothing, so handlers are never kept and no change is ever
            /// raised.
            /// </summary>
            public event NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }
            public event EventHandler CurrentChanged { add { } remove { } }
            public event CurrentChangingEventHandler CurrentChanging { add { } remove { } }

            public bool CanFilter => false;
            public bool CanGroup => false;
            public bool CanSort => true;
            public CultureInfo Culture { get; set; }
            /// <summary>
            /// There is no current item: the position stays at -1, before the first item, and every
            /// MoveCurrent call returns false.
            /// </summary>
            public object CurrentItem => null;
            public int CurrentPosition => -1;
            public Predicate<object> Filter { get; set; }
            public ObservableCollection<GroupDescription> GroupDescriptions => null;
            public ReadOnlyObservableCollection<object> Groups => null;
            public bool IsCurrentAfterLast => false;
            public bool IsCurrentBeforeFirst => true;
            /// <summary>
            /// IsEmpty and Contains enumerate the source on each call, so they reflect the list as
            /// it is at that moment.
            /// </summary>
            public bool IsEmpty => !SourceCollection.Cast<object>().Any();
            /// <summary>
            /// Sort descriptions are only stored. Enumeration ignores them and yields the source in
            /// its own order, and Filter is ignored the same way.
            /// </summary>
            public SortDescriptionCollection SortDescriptions { get; } = new SortDescriptionCollection();
            public IEnumerable SourceCollection { get; }

            public bool Contains(object item) => SourceCollection.Cast<object>().Contains(item);
            /// <summary>
            /// A using block over DeferRefresh still works, because C# skips Dispose on a null
            /// resource.
            /// </summary>
            public IDisposable DeferRefresh() => null;
            public bool MoveCurrentTo(object item) => false;
            public bool MoveCurrentToFirst() => false;
            public bool MoveCurrentToLast() => false;
            public bool MoveCurrentToNext() => false;
            public bool MoveCurrentToPosition(int position) => false;
            public bool MoveCurrentToPrevious() => false;
            public void Refresh() { }
            public IEnumerator GetEnumerator() => SourceCollection.GetEnumerator();
        }
    }
}
