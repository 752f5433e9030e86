/*
 * Links one entity to its owning EntityCollection through a list-valued id field, so the
 * collection can later make the entity raise a property-changed event. The constructor caches the
 * id list, subscribes to the entity's PropertyChanged and registers with the collection.
 * NotifyObject raises the notify property name through the entity's non-public
 * RaiseOnPropertyChanged.
 */
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;
using System.Reflection;
using System.ComponentModel;

namespace ElneRel.SmartDispo.DBLogic
{
  public class EntityChangedListNotifier<T> : IEntityChangedNotifier where T : EntityBase{
    private EntityCollection<T> _parent;
    private EntityBase _entity;
    private string _idProperty;
    private string _notifyProperty;
    private List<long> _id;

    public EntityChangedListNotifier(EntityCollection<T> parent, EntityBase entity, string idProperty,string notifyProperty) {
      _parent = parent;
      _entity = entity;
      _idProperty = idProperty;
      _notifyProperty = notifyProperty;
      _id = (List<long>)_entity.GetFieldValue(_idProperty);
      _entity.PropertyChanged += _entity_PropertyChanged;
      _parent.RegisterNotification(this);
    }

    public void Unregister()
    {
      _parent.UnregisterNotification(this);
    }

    public bool InCacheUpdate { get { return _parent.InCacheUpdate; } }

    public List<long> GetCachedID() { return _id; }
    public List<long> GetCurrentID() { return (List<long>)_entity.GetFieldValue(_idProperty); }

    private void _entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if(e.PropertyName == _idProperty)
      {        
        // Runs before the cache is refreshed, so during this call GetCachedID still returns the
        // old list and GetCurrentID returns the new one.
        _parent.ChangeNotificationRegistration(this);
        _id = GetCurrentID();
      }
    }

    private MethodInfo miPropertyChanged;

    internal void NotifyObject() {
      if (_entity != null && _notifyProperty != null) {
        // The method is found by reflection once and reused; if none with exactly one parameter
        // exists, nothing is raised.
        if (miPropertyChanged == null) {
          var mi = _entity.GetType().GetMethods(BindingFlags.NonPublic| BindingFlags.Instance);
          foreach (MethodInfo m in mi)
            if (m.Name == "RaiseOnPropertyChanged") {
              miPropertyChanged = m;
              break;
            }
        }
        if (miPropertyChanged != null && miPropertyChanged.GetParameters().Length == 1)
          miPropertyChanged.Invoke(_entity, new object[] { _notifyProperty });
      }
    }
  }
}
