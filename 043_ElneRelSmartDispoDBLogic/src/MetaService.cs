using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// This class contains all methods to read static meta data for SmartDispo
    /// </summary>
    public class MetaService : ServiceBase
    {
        public MetaService(ServiceBase sb) : base(sb) { }
        public MetaService() : base(true, true) { }
        internal MetaService(Database db, BOReader reader) : base(db, reader) { }

        #region AttributeGroup
        /// <summary>
        /// Gets a group of validated attributes
        /// </summary>
        /// <param name="groupID">Reference to group id</param>
        /// <returns></returns>
        public AttributeGroup GetAttributeGroup(long groupID)
        {
            // Returns the first list entry, or null when the list is empty. If several entries
            // qualify, the reader's list order decides which one is returned.
            var lst = GetAttributeGroups(groupID, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a group of validated attributes
        /// </summary>
        /// <param name="groupID">Reference Id</param>
        /// <param name="version">Object version</param>
        /// <param name="includeDeleted">Include deleted Records</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.AttributeGroup> GetAttributeGroups(long? groupID, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            List<AttributeGroup> lst = null;

            // The lock is taken before try, so finally only releases a lock this call actually
            // holds. An exception from the reader still unlocks and then reaches the caller.
            DB.Lock();
            try
            {
                lst = Reader.GetAttributeGroupCaches(groupID, version);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }
        #endregion

        #region AttributeType
        /// <summary>
        /// Gets a single attribute type
        /// </summary>
        /// <param name="typeID">AttributeType Reference Id</param>
        /// <returns><see cref="AttributeType"/></returns>
        public AttributeType GetAttributeType(long typeID)
        {
            var lst = GetAttributeTypes(typeID, null, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a list of attribute types
        /// </summary>
        /// <param name="typeID">AttributeType Reference Id</param>
        /// <param name="key">AttributeType Key</param>
        /// <param name="entityType">Reference to EntityType</param>
        /// <param name="version">Object version</param>
        /// <param name="includeDeleted">Include deleted Records</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns>List of <see cref="AttributeType"/> </returns>
        public List<ElneRel.SmartDispo.BusinessObjects.AttributeType> GetAttributeTypes(long? typeID, string key, ElneRel.SmartDispo.BusinessObjects.EntityTypes? entityType, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            // Same pattern as the other readers: the lock covers only the reader call, and the
            // list is returned after the unlock.
            List<AttributeType> lst = null;
            DB.Lock();
            try
            {
                lst = Reader.GetAttributeTypeCaches(typeID, version);
                if (!String.IsNullOrEmpty(key))
                    lst = lst.FindAll(t => t.Key == key);
                if (entityType.HasValue)
                    lst = lst.FindAll(t => t.EntityType == entityType);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }
        #endregion

        #region AssetType

        /// <summary>
        /// Gets a single Assettype
        /// </summary>
        /// <param name="typeID">AssetType Reference Id</param>
        /// <returns><see cref="AssetType"/></returns>
        public AssetType GetAssetType(long typeID)
        {
            var lst = GetAssetTypes(typeID, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a unique Assettype identified by its import key
        /// </summary>
        /// <param name="importKey">AssetType Import Key</param>
        /// <returns><see cref="AssetType"/></returns>
        public AssetType GetAssetType(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var lst = GetAssetTypes(null, null, importKey, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a single list of asset types
        /// </summary>
        /// <param name="typeID">AssetType Reference Id</param>
        /// <param name="version">Object/Row Version</param>
        /// <param name="importKey">Asset import Key</param>
        /// <param name="includeDeleted">Include/Exclude deleted rows</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns>List of <see cref="AssetType"/></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.AssetType> GetAssetTypes(long? typeID, long? version, string importKey, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            // Here the lock is acquired before the result variable is declared. It is still
            // outside the try, so the unlock pairing is the same as in the other readers.
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.AssetType> lst = null;

            try
            {
                lst = Reader.GetAssetTypeCaches(typeID, version);
                lst = WithImportKey(lst, importKey);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }
        #endregion

        #region Enumerations

        /// <summary>
        /// Gets a single enumeration
        /// </summary>
        /// <param name="id">enumerations id</param>
        /// <returns>Reads <see cref="Enumerations"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.Enumerations GetEnumeration(long id)
        {
            // FirstOrDefault yields null on an empty list, which is the same outcome as the Count
            // checks in the other single-item getters.
            return this.GetEnumerations(id, null, null, null, null, false, null, null, null).FirstOrDefault();
        }

        /// <summary>
        /// Gets all enumerations of single type for a given language 
        /// </summary>
        /// <param name="enumTypeKey">enumeration type key</param>
        /// <param name="languageKey">language token</param>
        /// <returns>List of <see cref="Enumerations"/></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.Enumerations> GetEnumerations(string enumTypeKey, string languageKey = null)
        {
            return this.GetEnumerations(null, enumTypeKey, languageKey, null, null, false, null, null, null);
        }

        /// <summary>
        /// Gets a single enumeration of a given type identified by enumeration key value
        /// </summary>
        /// <param name="enumTypeKey">enumeration type key</param>
        /// <param name="keyValue">enumeration key value</param>
        /// <returns><see cref="Enumerations"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.Enumerations GetEnumerationByKey(string enumTypeKey, int keyValue)
        {
            // languageKey is left null. If the reader returns entries in several languages, the
            // match is whichever comes first in its list.
            var enums = this.GetEnumerations(enumTypeKey);
            if (enums == null)
                return null;
            // Only the first entry whose KeyValue equals keyValue is returned. The result is null
            // when none matches.
            return enums.Where((a) => a.KeyValue == keyValue).FirstOrDefault();
        }

        /// <summary>
        /// Gets a single enumeration of a given type identified by enumeration caption
        /// </summary>
        /// <param name="enumTypeKey">enumeration type key</param>
        /// <param name="caption">enumeration caption</param>
        /// <returns><see cref="Enumerations"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.Enumerations GetEnumerationByCaption(string enumTypeKey, string caption)
        {
            var enums = this.GetEnumerations(enumTypeKey);
            if (enums == null)
                return null;
            // The comparison ignores case and uses the current culture, so "open" matches "Open".
            // A null caption matches only entries whose Caption is also null, because
            // String.Compare treats two nulls as equal.
            return enums.Where((a) => String.Compare(a.Caption, caption, true) == 0).FirstOrDefault();
        }

        /// <summary>
        /// Gets enumeration identified by import key
        /// </summary>
        /// <param name="importKey">Import key</param>
        /// <returns><see cref="Enumerations"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.Enumerations GetEnumeration(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            // The null check lets a null list from the reader come back as null instead of
            // throwing in FirstOrDefault.
            var enums = GetEnumerations(null, null, null, importKey, null, false, null, null, null);
            if (enums == null)
                return null;
            return enums.FirstOrDefault();
        }

        /// <summary>
        /// Gets a enumeration identified by id or type/lang/keyvalue. Reading without any filter results in ALL enumerations
        /// </summary>
        /// <param name="id">enum id</param>
        /// <param name="enumTypeKey">enum type key</param>
        /// <param name="languageKey">language key</param>
        /// <param name="importKey">Import key</param>
        /// <param name="version">Object version</param>
        /// <param name="includeDeleted">include deleted records</param>
        /// <param name="filter">Filter property/searchpattern</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns>Reads <see cref="Enumerations"/></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.Enumerations> GetEnumerations(long? id, string enumTypeKey, string languageKey, string importKey, long? version, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.Enumerations> lst = null;
            try
            {
                lst = Reader.GetEnumerationCaches(id, enumTypeKey, languageKey, version);
                lst = WithImportKey(lst, importKey);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }
        #endregion

        #region Form
        /// <summary>
        /// Gets a single form
        /// </summary>
        /// <param name="formID">Form Id</param>
        /// <returns><see cref="Form"/></returns>
        public Form GetForm(long formID)
        {
            var lst = GetForms(formID, null, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Fills the whole sub-field tree depth first, descending only into fields whose
        /// IsContainer is set. It takes no lock itself, while every other Reader call in this class
        /// runs between DB.Lock and DB.Unlock.
        /// </summary>
        void LoadSubField(FormField field)
        {
            // Each call replaces SubFields outright and issues one reader query per container
            // field. A parent link that loops back would recurse without end.
            field.SubFields = Reader.GetFormFields(null, field.FormFieldID).ToObservableCollection();
            foreach (var ff in field.SubFields)
                if (ff.IsContainer)
                    LoadSubField(ff);
        }

        /// <summary>
        /// Gets a list of forms
        /// </summary>
        /// <param name="formID">Reference id</param>
        /// <param name="isTemplate">Project/Asset specific form</param>
        /// <param name="formEntityType">Asset/Project form</param>
        /// <param name="version">Version of form</param>
        /// <param name="includeDeleted">Include deleted rows</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns>List  of<see cref="ElneRel.SmartDispo.BusinessObjects.Form"/></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.Form> GetForms(long? formID, bool? isTemplate, ElneRel.SmartDispo.BusinessObjects.EntityTypes? formEntityType, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.Form> lst = null;
            try
            {
                // The reader receives entity type before isTemplate, which is the reverse of this
                // method's parameter order.
                lst = Reader.GetFormCaches(formID, formEntityType, isTemplate, version);
            }
            finally
            {
                DB.Unlock();
            }

            return lst;
        }
        #endregion

        #region ServiceType
        /// <summary>
        /// Gets a single servicetype
        /// </summary>
        /// <param name="typeID">ServiceType Reference Id</param>
        /// <returns>Unique <see cref="ElneRel.SmartDispo.BusinessObjects.ServiceType"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.ServiceType GetServiceType(long typeID)
        {
            var lst = GetServiceTypes(typeID, null, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a unique ServiceType identified by its import key
        /// </summary>
        /// <param name="importKey">ServiceType Import Key</param>
        /// <returns></returns>
        public ElneRel.SmartDispo.BusinessObjects.ServiceType GetServiceType(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var lst = GetServiceTypes(null, importKey, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a unique Service type via name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ServiceType GetServiceTypeByName(string name)
        {
            // Entries whose StatusEnum is not Default are skipped. The first Default entry of that
            // name wins, and the result is null if there is none.
            foreach (var r in GetServiceTypes(null, null, name, null, false, null, null))
                if (r.StatusEnum == StatusValues.svNormal)
                    return r;
            return null;
        }

        /// <summary>
        /// Gets a list of servicetypes
        /// </summary>
        /// <param name="typeID">ServiceType Reference ID</param>
        /// <param name="importKey">Import Key</param>
        /// <param name="version">Object version</param>
        /// <param name="includeDeleted">Inlude deleted Rows</param>
        /// <param name="orderBy">Order of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.ServiceType> GetServiceTypes(long? typeID, string importKey, string name, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.ServiceType> lst = null;

            try
            {
                lst = Reader.GetServiceTypeCaches(typeID, version);
                lst = WithImportKey(lst, importKey);
                if (!String.IsNullOrEmpty(name))
                    lst = lst.FindAll(t => t.Name == name);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }
        #endregion

        #region TrackerType

        /// <summary>
        /// Gets a single tracker type
        /// </summary>
        /// <param name="typeID"></param>
        /// <returns>Unique <see cref="TrackerType"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.TrackerType GetTrackerType(long typeID)
        {
            var lst = GetTrackerTypes(typeID, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets tracker based on type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ElneRel.SmartDispo.BusinessObjects.TrackerType GetTrackerType(string type)
        {
            var lst = GetTrackerTypes(null, type, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a list of tracker types
        /// </summary>
        /// <param name="typeID">Tracker Reference Id</param>
        /// <param name="version">Object version</param>
        /// <param name="includeDeleted">Include deleted records</param>
        /// <param name="orderBy">Ordery of column/directon list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.TrackerType> GetTrackerTypes(long? typeID, string type, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.TrackerType> lst = null;

            try
            {
                lst = Reader.GetTrackerTypeCaches(typeID, version);
                if (!String.IsNullOrEmpty(type))
                    lst = lst.FindAll(t => t.Type == type);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }

        #endregion

        #region Configs

        /// <summary>
        /// Gets a single configuration Values
        /// </summary>
        /// <param name="id">Config Reference id</param>
        /// <returns><see cref="Configuration"/></returns>
        public Configuration GetConfiguration(long id, bool exclAttrAndDocs = false)
        {
            var lst = GetConfigurations(id, null, exclAttrAndDocs, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a single configuration
        /// </summary>
        /// <param name="name">Config Key</param>
        /// <returns><see cref="Configuration"/></returns>
        public Configuration GetConfiguration(string name, bool exclAttrAndDocs = false)
        {
            var lst = GetConfigurations(null, name, exclAttrAndDocs, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a list of configuration entries <see cref="Configuration"/>
        /// </summary>
        /// <param name="id">Config Reference Id</param>
        /// <param name="name">Config Caption</param>
        /// <param name="userID">User Reference Id</param>
        /// <param name="version">Version of Config</param>
        /// <param name="includeDeleted">Include deleted rows</param>
        /// <param name="orderBy">order of column/direction list</param>
        /// <param name="limit">Limit offset/count</param>
        /// <returns></returns>
        public List<ElneRel.SmartDispo.BusinessObjects.Configuration> GetConfigurations(long? id, string name, bool exclAttrAndDocs, long? userID, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<ElneRel.SmartDispo.BusinessObjects.Configuration> lst = null;

            try
            {
                // The reader takes userID before name, which differs from this method's parameter
                // order.
                lst = Reader.GetConfigurationCaches(id, userID, name, version);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }

        #endregion

        #region Categories

        /// <summary>
        /// Gets a single category
        /// </summary>
        /// <param name="id">Categories Reference Id</param>
        /// <returns><see cref="Category"/></returns>
        public Category GetCategory(long id)
        {
            var lst = GetCategories(id, null, null, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        /// <summary>
        /// Gets a single category identified by import key
        /// </summary>
        /// <param name="importKey">Category Import Key</param>
        /// <returns><see cref="Category"/></returns>
        public Category GetCategory(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            var lst = GetCategories(null, null, importKey, null, false, null, null);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }
        
        /// <summary>
        /// Gets a single category identified by name
        /// </summary>
        /// <param name="name">Category name</param>
        /// <returns></returns>
        public Category GetCategoryByName(string name)
        {
            // Stays null when no category carries the name. In that case no documents or
            // attributes are read.
            Category cat = null;

            DB.Lock();

            try
            {
                cat = Reader.GetCategoryByName(name);
                if (cat != null)
                {
                    // Documents and attributes are read inside the same lock as the category, so
                    // all three come from one locked section. Both are keyed by CategoryID with
                    // ConfigCategory passed as its integer value.
                    cat.Documents = Reader.GetDocuments(null, cat.CategoryID, (int)EntityTypes.etConfigCategory).ToObservableCollection();
                    cat.Attributes = Reader.GetAttributes(cat.CategoryID, (int)EntityTypes.etConfigCategory);
                }
            }
            finally
            {
                DB.Unlock();
            }

            return cat;
        }


        public List<Category> GetCategories(long? id, long? parentID, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<Category> lst = null;
            try
            {
                lst = Reader.GetCategoryCaches(id, parentID, false, version);
                lst = WithImportKey(lst, importKey);
            }
            finally
            {
                DB.Unlock();
            }

            return lst;
        }

        /// <summary>
        /// Builds the subtree below c. It runs only inside GetCategoryTree's lock and takes none
        /// itself.
        /// </summary>
        List<Category> getChilds(Category c, List<OrderByItem> orderBy)
        {
            // One reader query per node, so a tree of N categories costs N queries on top of the
            // root query.
            List<Category> l = Reader.GetCategoryCaches(null, c.CategoryID, false, null);

            // Siblings are always ordered by Name using the current culture's string comparison. A
            // null Name throws NullReferenceException.
            l.Sort((a, b) => a.Name.CompareTo(b.Name));

            foreach (var cc in l)
            {
                // Recursion is depth first. Parent links must form no cycle, or this never
                // returns.
                cc.Children = getChilds(cc, orderBy);
            }

            return l;
        }

        /// <summary>
        /// Gets a list of categories in a tree hirachy
        /// </summary>
        /// <param name="orderBy">Orderby <see cref="GetCategories"/> columns</param>
        /// <returns><see cref="Category"/> tree</returns>
        public List<Category> GetCategoryTree(List<OrderByItem> orderBy)
        {
            // The lock is held across the entire recursive build, so no other locked section in
            // this class runs between levels of the tree.
            DB.Lock();
            List<Category> l = null;
            try
            {

                // The top level comes from the only reader call here with the third argument true.
                // Every deeper level comes from getChilds with false.
                l = Reader.GetCategoryCaches(null, null, true, null);
                // Sorting the top level by Name matches the order getChilds gives every lower
                // level.
                l.Sort((a,b)=> a.Name.CompareTo(b.Name));

                foreach (var c in l)
                {
                    // Children are assigned onto the objects the reader returned. The returned
                    // list therefore carries the full tree.
                    c.Children = getChilds(c, orderBy);
                }
            }
            finally
            {
                DB.Unlock();
            }
            return l;
        }


        #endregion Categories

        #region OrganizationalUnit

        /// <summary>
        /// Gets a single OrgUnit
        /// </summary>
        /// <param name="id">OrgUnit Reference id</param>
        /// <returns><see cref="OrganizationalUnit"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.OrganizationalUnit GetOrganizationalUnit(long id)
        {
            return GetOrganizationalUnits(id, null, null, null, false, null, null, null).FirstOrDefault();
        }

        /// <summary>
        /// Gets a single orgunit identified by importkey <see cref="OrganizationalUnit"/>
        /// </summary>
        /// <param name="importKey">Import key</param>
        /// <returns><see cref="OrganizationalUnit"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.OrganizationalUnit GetOrganizationalUnit(string importKey)
        {
            if (string.IsNullOrEmpty(importKey))
                return null;
            return GetOrganizationalUnits(null, null, importKey, null, false, null, null, null).FirstOrDefault();
        }

        /// <summary>
        /// Gets a single orgunit identified by name <see cref="OrganizationalUnit"/>
        /// </summary>
        /// <param name="name">OrgUnit name</param>
        /// <returns><see cref="OrganizationalUnit"/></returns>
        public ElneRel.SmartDispo.BusinessObjects.OrganizationalUnit GetOrganizationalUnitByName(string name)
        {
            // name.ToLower throws on a null name before any lookup. The pattern is lowercased with
            // the current culture.
            var lst = GetOrganizationalUnits(null, null, null, null, false, SelectFilter.CreateLike("Name", name.ToLower()), null, null);
            // Guards a null list so FirstOrDefault is not called on null. The cache read does not
            // apply the filter, so the name is matched here, ignoring case as LIKE does.
            if (lst==null)
                return null;
            return lst.FirstOrDefault(o => String.Compare(o.Name, name, true) == 0);
        }

        /// <summary>
        /// Gets a list of organizational units for a given organization
        /// </summary>
        /// <param name="id">OrgUnit Reference Id</param>
        /// <param name="parentID">Reference Id</param>
        /// <param name="importKey">Config/Import key</param>
        /// <param name="version">Version of object</param>
        /// <param name="includeDeleted">Include deleted rows</param>
        /// <param name="orderBy">Orderby of column/direction list</param>
        /// <param name="limit">Offset/Limit pagination</param>
        /// <returns>List of <see cref="OrganizationalUnit"/> </returns>
        public List<OrganizationalUnit> GetOrganizationalUnits(long? id, long? parentID, string importKey, long? version, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            DB.Lock();
            List<OrganizationalUnit> lst = null;

            try
            {
                lst = Reader.GetOrganizationalUnitCaches(id, parentID, false, version);
                lst = WithImportKey(lst, importKey);
            }
            finally
            {
                DB.Unlock();
            }
            return lst;
        }

        /// <summary>
        /// Same recursion as the category overload: one query per unit, siblings sorted by Name,
        /// and depth first. It has no lock of its own and relies on GetOrganizationalUnitTree
        /// holding it.
        /// </summary>
        List<OrganizationalUnit> getChilds(OrganizationalUnit c, List<OrderByItem> orderBy)
        {
            List<OrganizationalUnit> l = Reader.GetOrganizationalUnitCaches(null, c.OrganizationalUnitID, false, null);

            // A null Name throws NullReferenceException during the sort.
            l.Sort((a,b)=> a.Name.CompareTo(b.Name));

            foreach (OrganizationalUnit cc in l)
            {
                // A unit whose parent chain loops back to itself makes this recursion endless.
                cc.Children = getChilds(cc, orderBy);
            }

            return l;
        }


        /// <summary>
        /// Gets a list of org units in a tree hirachy
        /// </summary>
        /// <param name="orderBy">Orderby <see cref="GetOrganizationalUnits"/> columns</param>
        /// <returns><see cref="OrganizationalUnit"/> tree</returns>
        public List<OrganizationalUnit> GetOrganizationalUnitTree(List<OrderByItem> orderBy)
        {
            // The lock spans the whole tree build, so every level is read within one locked
            // section.
            DB.Lock();
            List<OrganizationalUnit> l = null;
            try
            {

                // Top-level units come from the call with the third argument true. Deeper levels
                // come from getChilds.
                l = Reader.GetOrganizationalUnitCaches(null, null, true, null);
                
                l.Sort((a,b)=> a.Name.CompareTo(b.Name));

                foreach (OrganizationalUnit c in l)
                {
                    c.Children = getChilds(c, orderBy);
                }
            }
            finally
            {
                DB.Unlock();
            }
            return l;
        }
        #endregion

    }
}
