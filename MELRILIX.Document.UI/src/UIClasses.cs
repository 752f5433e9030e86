using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using MELRILIX.Pfx.Document.Services.AdminService;
using Newtonsoft.Json;

namespace MELRILIX.Document.UI.Common.UIClasses
{
    /// <summary>JSON form of the arguments and answers of the document server's generic calls.</summary>
    public static partial class CommonHelper
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>Folders of the Document add-ins on this machine.</summary>
    public static partial class LocalCacheManager
    {
        /// <summary>The add-ins' local cache: %LOCALAPPDATA%\Document\Cache.</summary>
        public static string CacheFolderPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Document", "Cache"); }
        }
    }

    /// <summary>
    /// The firm's entities on this machine. The document server's sync writes them to the local cache as
    /// Entities_{firm}.json (an EntityList); they are read from there and held per firm.
    /// </summary>
    public static partial class EntityHelper
    {
        private static readonly ConcurrentDictionary<long, EntityList> entities = new ConcurrentDictionary<long, EntityList>();

        public static string GetCacheFilePath(long firmIntId)
        {
            return Path.Combine(LocalCacheManager.CacheFolderPath, "Entities_" + firmIntId + ".json");
        }

        /// <summary>Reads the firm's entities from the local cache again; null when the cache holds none.</summary>
        public static EntityList GetAllEntitiesFromCache(long firmIntId)
        {
            string path = GetCacheFilePath(firmIntId);
            EntityList list;
            if (!File.Exists(path))
            {
                entities.TryRemove(firmIntId, out list);
                return null;
            }
            list = CommonHelper.Deserialize<EntityList>(File.ReadAllText(path)) ?? new EntityList();
            entities[firmIntId] = list;
            return list;
        }

        /// <summary>The firm's entities of one type, as last read from the cache; null when it was never read or is empty of them.</summary>
        public static EntityList GetEntitiesForOutlook(long firmIntId, EntityType entityType)
        {
            EntityList list;
            if (!entities.TryGetValue(firmIntId, out list)) return null;
            var result = new EntityList();
            result.AddRange(list.Where(e => e.EntityType == entityType));
            return result;
        }
    }
}
