/*
 * Keeps a filtered and optionally sorted copy of a source collection, replacing its own contents
 * on each refresh. FilterCollection refreshes itself whenever the source raises CollectionChanged.
 * It filters a snapshot on a background task, then rebuilds its contents between LargeUpdate set
 * and reset. Three volatile flags coordinate overlapping runs: filterRunning marks a run in
 * progress, restartFilter asks for a rescan or a follow-up run, and wasRefreshed marks a source
 * change that needs a fresh snapshot. SimpleFilterCollection does the same work synchronously over
 * a plain List on the application dispatcher thread, and only when SyncRefresh is called.
 * BeforeRefresh is raised before the contents change and AfterRefresh after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELLERIX.Common;

namespace OBMENO.Controls.TimelineControls
{
	class FilterCollection<T> : ObservableCollectionEx<T>
	{
		ObservableCollectionEx<T> _dataCollection;

		Predicate<T> _filter;
		Comparison<T> _comparer;

		private volatile bool filterRunning = false;
		private volatile bool restartFilter = false;
		private volatile bool wasRefreshed = false;

		FilterCollectionRefreshHandler<T> _beforeRefresh;
		public event FilterCollectionRefreshHandler<T> BeforeRefresh
		{
			add { _beforeRefresh += value; }
			remove { _beforeRefresh -= value; }
		}

		FilterCollectionRefreshHandler<T> _afterRefresh;
		public event FilterCollectionRefreshHandler<T> AfterRefresh
		{
			add { _afterRefresh += value; }
			remove { _afterRefresh -= value; }
		}

		bool filterActive = true;

		public FilterCollection(ObservableCollectionEx<T> data, Predicate<T> filter, Comparison<T> sort)
		{
			_dataCollection = data;
			_dataCollection.CollectionChanged += _dataCollection_CollectionChanged;
			_filter = filter;
			_comparer = sort;
		}

		private async void _dataCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Set before calling Refresh so that a scan already running sees the change and takes
			// a new snapshot instead of finishing on stale data.
			wasRefreshed = true;
			await Refresh();
		}

		public bool FilterActive
		{
			get { return filterActive; }
			set { filterActive = value; }
		}

		public async Task Refresh()
		{
			if (filterRunning)
			{
				restartFilter = true;
				return;
			}
			filterRunning = true;

			if (_beforeRefresh != null)
				await Helper.callDispatcherDelegate(_beforeRefresh, this);

			List<T> results = new List<T>(); 

			if (filterActive)
			{
				bool needRestart = false;
				do
				{
					needRestart = false;
                    results.Clear();

					// The snapshot is taken before the task starts, so the background loop never
					// enumerates the live source.
					List<T> data = _dataCollection.ToList();

					await Task.Factory.StartNew(() =>
					{
						filterRunning = true;
						do
						{
							// A restart discards the partial results of the interrupted pass;
							// without this, items matched before the break would appear twice.
							if (restartFilter)
							{
								results.Clear();
							}
							restartFilter = false;

							foreach (T item in data)
							{
								if (_filter(item))
								{
									results.Add(item);
								}
								if (restartFilter)
								{
									break;
								}
							}
						}
						while (restartFilter && !wasRefreshed);
						if (wasRefreshed)
						{
							needRestart = true;
						}
						wasRefreshed = false;
					});
				} while (needRestart);
			}
			else
			{
				// With filtering off, every source item is copied, and it is still sorted below.
				results = _dataCollection.ToList();
			}
			if (_comparer != null)
			{
				results.Sort(_comparer);
			}
			// LargeUpdate stays true only for the Clear and Add calls that rebuild the contents.
			LargeUpdate = true;
			
			Clear();
			foreach (T item in results)
			{
				Add(item);
			}
			LargeUpdate = false;

			if (_afterRefresh != null)
				await Helper.callDispatcherDelegate(_afterRefresh, this);
			// filterRunning is cleared before the restart check so that the recursive Refresh is
			// not rejected by the guard at its start.
			filterRunning = false;
			if (restartFilter)
			{
				restartFilter = false;
				await Refresh();
			}
		}

	}

	class SimpleFilterCollection<T> : List<T>
	{
		List<T> _dataCollection;

		Predicate<T> _filter;
		Comparison<T> _comparer;

		private volatile bool filterRunning = false;

		SimpleFilterCollectionRefreshHandler<T> _beforeRefresh;
		public event SimpleFilterCollectionRefreshHandler<T> BeforeRefresh
		{
			add { _beforeRefresh += value; }
			remove { _beforeRefresh -= value; }
		}

		SimpleFilterCollectionRefreshHandler<T> _afterRefresh;
		public event SimpleFilterCollectionRefreshHandler<T> AfterRefresh
		{
			add { _afterRefresh += value; }
			remove { _afterRefresh -= value; }
		}

		bool filterActive = true;

		public SimpleFilterCollection(List<T> data, Predicate<T> filter, Comparison<T> sort = null)
		{
			_dataCollection = data;
			_filter = filter;
			_comparer = sort;
		}

		public bool FilterActive
		{
			get { return filterActive; }
			set { filterActive = value; }
		}

		public void SyncRefresh()
		{
			// Compares managed thread ids. From another thread, DoRefresh is queued with
			// BeginInvoke and SyncRefresh returns before the contents change. On the dispatcher
			// thread it runs inline.
			if (System.Windows.Application.Current.Dispatcher.Thread.ManagedThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
			{
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => 
				{
					DoRefresh();
				}));
			}
			else
				DoRefresh();
		}

		private void DoRefresh()
		{
			// A re-entrant call, for example from a BeforeRefresh handler, is dropped rather than
			// queued.
			if (filterRunning)
				return;
			filterRunning = true;
			if (_beforeRefresh != null)
			{
				_beforeRefresh(this);
			}
			
			List<T> results = new List<T>();

			if (filterActive)
			{
				List<T> data = _dataCollection.ToList(); //make a copy of the list if data is being modified by another thread

				foreach (T item in data)
				{
					if (_filter(item))
					{
						results.Add(item);
					}
				}
			}
			else
			{
				results = _dataCollection.ToList(); //make a copy of the list if data is being modified by another thread
			}
			if (_comparer != null)
			{
				results.Sort(_comparer);
			}
			// The contents are replaced in place, so existing references to this list see the new
			// items.
			Clear();
			AddRange(results);

			if (_afterRefresh != null)
			{
				_afterRefresh(this);
			}
			filterRunning = false;
		}

	}
}
