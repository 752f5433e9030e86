/*
 * Holds a small serializable pointer to any entity as a type plus an ID, and resolves it to the
 * live object through Common.DatabaseHelper each time Entity is read.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
    [DataContract()]
    public class EntityReference
    {
        private EntityTypes _entityType;
        private long _entityID;

        public EntityReference()
        {
        }

        public EntityReference(EntityTypes type, long id)
        {
            _entityID = id;
            _entityType = type;
        }

        /// <summary>
        /// Takes the type from InheritEntityType, so the stored type is whatever the entity
        /// reports.
        /// </summary>
        public EntityReference(EntityBase entity)
        {
            _entityID = entity.EntityID;
            _entityType = entity.InheritEntityType;
        }

        [DataMember]
        public EntityTypes EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        [DataMember]
        public long EntityID
        {
            get { return _entityID; }
            set { _entityID = value; }
        }

        [XmlIgnore()]
        [IgnoreDataMember]
        public EntityBase Entity
        {
            // Returns null without a helper; otherwise it looks the entity up again on every read.
            get 
            {
                if (Common.DatabaseHelper != null)
                    return Common.DatabaseHelper.GetEntity(_entityType, _entityID);
                return null;
            }
            set 
            {
                // Null leaves the stored type and ID untouched.
                if (value != null )
                {
                    _entityType = value.InheritEntityType;
                    _entityID = value.EntityID;
                }
            }
        }

    }
}
