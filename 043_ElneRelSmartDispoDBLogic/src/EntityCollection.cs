using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using OBMENO.Controls.TimelineControls;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// A cached list of entities, found by ID. Objects that point at an entity by ID register a
	/// notifier here; when an entity with that ID is added or replaced, the notifier tells its
	/// object that the pointed-at property changed (InCacheUpdate is true meanwhile).
	/// </summary>
	public class EntityCollection<T> : ObservableCollectionEx<T> where T : EntityBase
	{
		private readonly Dictionary<long, List<EntityChangedNotifier<T>>> _notifiers = new Dictionary<long, List<EntityChangedNotifier<T>>>();
		private readonly Dictionary<EntityChangedListNotifier<T>, List<long>> _listNotifiers = new Dictionary<EntityChangedListNotifier<T>, List<long>>();

		public EntityCollection()
		{
		}

		public EntityCollection(IEnumerable<T> items)
		{
			foreach (T item in items)
				Add(item);
		}

		public bool InCacheUpdate { get; private set; }

		public T Get(long id)
		{
			return this.FirstOrDefault(e => e.EntityID == id);
		}

		public void RegisterNotification(EntityChangedNotifier<T> notifier)
		{
			long? id = notifier.GetCachedID();
			if (id == null)
				return;
			if (!_notifiers.TryGetValue(id.Value, out var list))
				_notifiers[id.Value] = list = new List<EntityChangedNotifier<T>>();
			list.Add(notifier);
		}

		public void UnregisterNotification(EntityChangedNotifier<T> notifier)
		{
			long? id = notifier.GetCachedID();
			if (id != null && _notifiers.TryGetValue(id.Value, out var list))
				list.Remove(notifier);
		}

		/// <summary>
		/// Called when the object's ID changed: moves the notifier from the cached ID to the current.
		/// </summary>
		public void ChangeNotificationRegistration(EntityChangedNotifier<T> notifier)
		{
			UnregisterNotification(notifier);
			long? id = notifier.GetCurrentID();
			if (id == null)
				return;
			if (!_notifiers.TryGetValue(id.Value, out var list))
				_notifiers[id.Value] = list = new List<EntityChangedNotifier<T>>();
			list.Add(notifier);
		}

		public void RegisterNotification(EntityChangedListNotifier<T> notifier)
		{
			_listNotifiers[notifier] = notifier.GetCachedID() ?? new List<long>();
		}

		public void UnregisterNotification(EntityChangedListNotifier<T> notifier)
		{
			_listNotifiers.Remove(notifier);
		}

		public void ChangeNotificationRegistration(EntityChangedListNotifier<T> notifier)
		{
			_listNotifiers[notifier] = notifier.GetCurrentID() ?? new List<long>();
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionChanged(e);
			if (e.NewItems == null)
				return;
			InCacheUpdate = true;
			try {
				foreach (T item in e.NewItems) {
					if (_notifiers.TryGetValue(item.EntityID, out var list))
						foreach (var n in list.ToList())
							n.NotifyObject();
					foreach (var pair in _listNotifiers.ToList())
						if (pair.Value.Contains(item.EntityID))
							pair.Key.NotifyObject();
				}
			}
			finally {
				InCacheUpdate = false;
			}
		}
	}
}
