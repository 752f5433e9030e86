/*
 * Links one entity to its owning EntityCollection through a nullable long id field. The
 * constructor caches the id, hooks the entity's PropertyChanged and registers with the collection.
 * NotifyObject then makes the entity raise the notify property name through its non-public
 * RaiseOnPropertyChanged.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System.Reflection;
using System.ComponentModel;

namespace ElneRel.SmartDispo.DBLogic
{
  public class EntityChangedNotifier<T> : IEntityChangedNotifier where T : EntityBase{
    private EntityCollection<T> _parent;
    private EntityBase _entity;
    private string _idProperty;
    private string _notifyProperty;
    private long? _id;

    public EntityChangedNotifier(EntityCollection<T> parent, EntityBase entity, string idProperty,string notifyProperty) {
      _parent = parent;
      _entity = entity;
      _idProperty = idProperty;
      _notifyProperty = notifyProperty;
      // A null id is kept as null; a field holding a boxed value of another type, such as an int,
      // makes this cast throw.
      _id = (long?)_entity.GetFieldValue(_idProperty);
      _entity.PropertyChanged += _entity_PropertyChanged;
      _parent.RegisterNotification(this);
    }

    public void Unregister()
    {
      _parent.UnregisterNotification(this);
    }

    public bool InCacheUpdate { get { return _parent.InCacheUpdate; } }

    public long? GetCachedID() { return _id; }
    public long? GetCurrentID() { return (long?)_entity.GetFieldValue(_idProperty); }

    private void _entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if(e.PropertyName == _idProperty)
      {        
        // Called while _id still holds the previous value, so the collection sees the old id
        // through GetCachedID and the new one through GetCurrentID.
        _parent.ChangeNotificationRegistration(this);
        _id = GetCurrentID();
      }
    }

    private MethodInfo miPropertyChanged;

    internal void NotifyObject() {
      if (_entity != null && _notifyProperty != null) {
        // A match is cached after the first successful search, but if no match is found the search
        // is repeated on every call.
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
