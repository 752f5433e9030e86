/*
 * Keeps an observable, optionally sorted view that holds the items of a source collection passing
 * a predicate, and rebuilds it whenever the source raises CollectionChanged. Refresh takes a
 * snapshot of the source, runs the predicate on a background task, then refills the view with
 * per-item notifications suppressed and raises one Reset, on the dispatcher thread if needed.
 * Volatile flags shared by overlapping refreshes coordinate them: a call arriving while the filter
 * runs only sets restartFilter, a source change sets wasRefreshed so the running refresh starts
 * again on a new snapshot, and runningRefreshs gates who writes the result. AsyncFilterCollection2
 * repeats the same logic for any element type over a plain ObservableCollection.
 */
using PELLERIX.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Windows;
using System.Threading;
using ElneRel.SmartDispo.BusinessObjects;
using System.Diagnostics;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// The view's contents are meant to change only through Refresh, so the public mutators are
	/// hidden below.
	/// </summary>
	public class AsyncFilterCollection<T> : ObservableCollection<T> where T : EntityBase
	{
	    private bool filterActive = true;

	    private EntityCollection<T> _dataCollection;
	    private Predicate<T> _filter;
	    private Comparison<T> _comparer;

	    private RefreshHandler<T> _beforeRefresh;
	    private RefreshHandler<T> _afterRefresh;

	    public event RefreshHandler<T> BeforeRefresh
	    {
	        add { _beforeRefresh += value; }
	        remove { _beforeRefresh -= value; }
	    }

	    public event RefreshHandler<T> AfterRefresh
	    {
	        add { _afterRefresh += value; }
	        remove { _afterRefresh -= value; }
	    }

	    private bool stopCollectionChangedEvents = false;

	    /// <summary>
	    /// filterRunning is true while a background filter pass runs, restartFilter asks that pass
	    /// to start over, wasRefreshed records a source change, and runningRefreshs counts Refresh
	    /// calls that got past the early return.
	    /// </summary>
	    private volatile bool filterRunning;
	    private volatile bool restartFilter;
	    private volatile bool wasRefreshed;
	    private volatile int runningRefreshs;

	    public AsyncFilterCollection(EntityCollection<T> data, Predicate<T> filter, Comparison<T> comparer = null)
	    {
	        _dataCollection = data;
	        _dataCollection.CollectionChanged += _dataCollection_CollectionChanged;
	        _filter = filter;
	        _comparer = comparer;
	    }

	    /// <summary>
	    /// wasRefreshed is set before calling Refresh, so a pass already running ends its inner
	    /// loop and the outer loop takes a fresh snapshot. The returned task is not awaited, so
	    /// this handler returns before the rebuild finishes.
	    /// </summary>
	    private void _dataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	    {			
	        wasRefreshed = true;

	        Refresh();        
	    }
		
	    // only refresh is allowed to add it 
	    public new void Add(T entity)
	    {
	        // Hiding with new only affects calls made through this type. Calls through
	        // ObservableCollection<T>, Collection<T> or IList<T> still reach the base methods.
	        Trace.WriteLine("Add called without permission");
	        return;
	    }

	    // only refresh is allowed to clear it
	    public new void Clear()
	    {
	        Trace.WriteLine("Clear called without permission");
	        return;
	    }

	    // only refresh is allowed to remove it
	    public new void Remove(T entity)
	    {
	        Trace.WriteLine("Remove called without permission");
	        return;
	    }

	    // only refresh is allowed to remove 
	    public new void RemoveAt(int index)
	    {
	        Trace.WriteLine("RemoveAt called without permission");
	        return;
	    }

	    // only refresh is allowed to insert 
	    public new void Insert(int index, T entity)
	    {
	        Trace.WriteLine("Insert called without permission");
	        return;
	    }

	    /// <summary>
	    /// While stopCollectionChangedEvents is set, the per-item events from refilling are
	    /// dropped, so listeners see a single Reset. PropertyChanged for Count and the indexer is
	    /// not blocked by this.
	    /// </summary>
	    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
	    {
	        if (!stopCollectionChangedEvents)
	            base.OnCollectionChanged(e);
	    }

	    /// <summary>
	    /// Changing this does not refresh the view. It takes effect on the next Refresh, where
	    /// false makes the view a copy of the whole source.
	    /// </summary>
	    public bool FilterActive
	    {
	        get { return filterActive; }
	        set
	        {
	            filterActive = value;
	        }
	    }

	    public async Task Refresh()
	    {
	        // A second call while a pass runs does not start its own work. It only makes the
	        // running pass clear its partial list and filter its snapshot again.
	        if (filterRunning)
	        {
	            restartFilter = true;
	            return;
	        }

	        // The count rises after the early return, so calls that only set restartFilter are
	        // never counted.
	        runningRefreshs++;

	        List<T> list;

	        if (_beforeRefresh != null)
	            await PELLERIX.Common.Helper.callDispatcherDelegate(_beforeRefresh, new object[] { this });

	        list = new List<T>();
	        if (filterActive && _filter != null)
	        {
	            bool needRestart = false;
	            do
	            {
	                needRestart = false;

	                list.Clear();

	                // The snapshot lets the background loop enumerate a fixed list while the
	                // source keeps changing. A source change is handled by taking a new snapshot
	                // in the outer loop.
	                List<T> data = _dataCollection.ToList();

	                // needRestart and list are captured by this lambda and written on the worker
	                // thread. They are read only after the await completes.
	                await Task.Factory.StartNew(() => {
	                    filterRunning = true;

	                    // run the filter, only one refresh at a time
	                    do
	                    {
	                        // Example: with two items collected when restartFilter is set, the
	                        // foreach breaks, the loop repeats, the list is emptied here, and the
	                        // same snapshot is filtered from its start.
	                        if (restartFilter)
	                            list.Clear();

	                        restartFilter = false;

	                        foreach (var item in data)
	                        {
	                            if (_filter(item))
	                                list.Add(item);

	                            // restart whenever a new refresh is requested
	                            if (restartFilter)
	                                break;
	                        }
	                        // finish if the refresh was not interrupted or if a new refresh was launched 
	                        // after the last one finished (and the running was wasRefreshed)
	                    } while (restartFilter && !wasRefreshed);

	                    filterRunning = false;

	                    // If the source changed during the pass, the inner loop has stopped, and
	                    // the outer loop repeats with a new snapshot of the current source.
	                    if (wasRefreshed)
	                        needRestart = true;

	                    wasRefreshed = false;
	                });
	                // restart if necessary
	            } while (needRestart);
	        }
	        else
	        {
	            // With no predicate or filtering off, no background work runs and the whole source
	            // snapshot becomes the view.
	            list = _dataCollection.ToList();
	        }

	        // Only a refresh that finds itself the sole counted one writes its list. Example: with
	        // two counted, the first to reach this check skips the update and decrements, and the
	        // second then sees 1 and applies its list.
	        if (runningRefreshs == 1)
	        {
	            if (_comparer != null)
	                list.Sort(_comparer);

	            // The base Clear and Add are called directly because the public ones are hidden
	            // no-ops.
	            stopCollectionChangedEvents = true;

	            base.Clear();
	            foreach (T item in list)
	                base.Add(item);

	            stopCollectionChangedEvents = false;

	            // If the current thread is not the dispatcher's, the Reset is raised through
	            // BeginInvoke and the returned operation is awaited, so AfterRefresh runs only
	            // after listeners were told.
	            if (Application.Current.Dispatcher.Thread.ManagedThreadId != Thread.CurrentThread.ManagedThreadId)
	                await Application.Current.Dispatcher.BeginInvoke((Action)(() =>
	                {
	                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
	                }));
	            else
	                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

	            // AfterRefresh fires only when the view was actually replaced, unlike
	            // BeforeRefresh, which fires for every counted call.
	            if (_afterRefresh != null)
	                await PELLERIX.Common.Helper.callDispatcherDelegate(_afterRefresh, new object[] { this });
	        }

	        // The count falls on every counted call, including those that skipped the update, so a
	        // later refresh can again see 1.
	        runningRefreshs--;
	    }
	}

    /// <summary>
    /// Same algorithm as AsyncFilterCollection&lt;T&gt;, without the EntityBase constraint and with
    /// the mutators left visible.
    /// </summary>
    public class AsyncFilterCollection2<T> : ObservableCollection<T> 
    {
        private bool filterActive = true;

        private ObservableCollection<T> _dataCollection;
        private Predicate<T> _filter;
        private Comparison<T> _comparer;

        private RefreshHandler2<T> _beforeRefresh;
        private RefreshHandler2<T> _afterRefresh;

        public event RefreshHandler2<T> BeforeRefresh
        {
            add { _beforeRefresh += value; }
            remove { _beforeRefresh -= value; }
        }

        public event RefreshHandler2<T> AfterRefresh
        {
            add { _afterRefresh += value; }
            remove { _afterRefresh -= value; }
        }

        private bool stopCollectionChangedEvents = false;

        private volatile bool filterRunning;
        private volatile bool restartFilter;
        private volatile bool wasRefreshed;
        private volatile int runningRefreshs;

        public AsyncFilterCollection2(ObservableCollection<T> data, Predicate<T> filter, Comparison<T> comparer = null)
        {
            _dataCollection = data;
            _dataCollection.CollectionChanged += _dataCollection_CollectionChanged;
            _filter = filter;
            _comparer = comparer;
        }

        /// <summary>
        /// Being async void, this handler awaits the refresh itself, but the source's
        /// CollectionChanged call still returns at the first await.
        /// </summary>
        private async void _dataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {			
            wasRefreshed = true;

            await Refresh();        
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!stopCollectionChangedEvents)
                base.OnCollectionChanged(e);
        }

        public bool FilterActive
        {
            get { return filterActive; }
            set
            {
                filterActive = value;
            }
        }

        public async Task Refresh()
        {
            if (filterRunning)
            {
                restartFilter = true;
                return;
            }

            runningRefreshs++;

            List<T> list;

            if (_beforeRefresh != null)
                await PELLERIX.Common.Helper.callDispatcherDelegate(_beforeRefresh, new object[] { this });

            list = new List<T>();
            if (filterActive && _filter != null)
            {
                bool needRestart = false;
                do
                {
                    needRestart = false;

                    list.Clear();

                    List<T> data = _dataCollection.ToList();

                    // The same restart rules apply: restartFilter repeats the pass on this
                    // snapshot, and wasRefreshed leads to a new snapshot.
                    await Task.Factory.StartNew(() => {
                        filterRunning = true;

                        // run the filter, only one refresh at a time
                        do
                        {
                            if (restartFilter)
                                list.Clear();

                            restartFilter = false;

                            foreach (var item in data)
                            {
                                if (_filter(item))
                                    list.Add(item);

                                // restart whenever a new refresh is requested
                                if (restartFilter)
                                    break;
                            }
                            // finish if the refresh was not interrupted or if a new refresh was launched 
                            // after the last one finished (and the running was wasRefreshed)
                        } while (restartFilter && !wasRefreshed);

                        filterRunning = false;

                        if (wasRefreshed)
                            needRestart = true;

                        wasRefreshed = false;
                    });
                    // restart if necessary
                } while (needRestart);
            }
            else
            {
                list = _dataCollection.ToList();
            }

            // The same gate applies here: a refresh writes only while no other counted refresh is
            // in progress.
            if (runningRefreshs == 1)
            {
                if (_comparer != null)
                    list.Sort(_comparer);

                stopCollectionChangedEvents = true;

                // Clear and Add are not hidden in this class, so these calls go to the base
                // collection. Any caller may also change the view directly, and the next Refresh
                // will overwrite those changes.
                Clear();
                foreach (T item in list)
                    Add(item);

                stopCollectionChangedEvents = false;

                // When off the dispatcher thread, the Reset is marshalled there as in the first
                // class.
                if (Application.Current.Dispatcher.Thread.ManagedThreadId != Thread.CurrentThread.ManagedThreadId)
                    await Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    }));
                else
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                if (_afterRefresh != null)
                    await PELLERIX.Common.Helper.callDispatcherDelegate(_afterRefresh, new object[] { this });
            }

            // The decrement runs whether or not this call wrote the view.
            runningRefreshs--;
        }
    }
}
