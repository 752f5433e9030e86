/*
 * Wraps the server client reached through _cache.InternalClient so that writes to categories,
 * organizational units, enumerations, forms and service types also update the shared cache, and it
 * adds history queries. Reads go to _metaService unless a fromServer flag routes them to
 * InternalClient. History reads always go to InternalClient. Each create, update or delete calls
 * the server first. Only on a non-null result, or on true, does it hand the object to the matching
 * _cache update, between _cache.Lock and _cache.Unlock with Unlock in a finally. Async variants
 * either await the client's own async method or run the synchronous method through
 * Task.Factory.StartNew.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient : PropertyNotifyBase
    {
        /// <summary>
        /// Runs GetCategories through Task.Factory.StartNew with its third argument fixed to false,
        /// so async callers cannot set that flag. The task runs on the scheduler current at the
        /// call, which is the thread pool by default.
        /// </summary>
        public async Task<List<Category>> GetCategoriesAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => GetCategories(orderBy, limit, false));
        }

        /// <summary>
        /// Category trees are read only through _metaService; there is no fromServer route for
        /// categories in this class.
        /// </summary>
        public List<Category> GetCategoryTree(List<OrderByItem> orderBy)
        {
            return _metaService.GetCategoryTree(orderBy);
        }

        /// <summary>
        /// Wraps the synchronous tree read in StartNew; the caller's thread is not blocked, but a
        /// scheduler thread is blocked for the whole read.
        /// </summary>
        public async Task<List<Category>> GetCategoryTreeAsync2(List<OrderByItem> orderBy)
        {
            return await Task.Factory.StartNew(() => GetCategoryTree(orderBy));
        }

        /// <summary>
        /// This is the create pattern used by categories. The server creates the category first,
        /// and only a non-null result is cached. A null result skips the cache and lock entirely
        /// and is returned to the caller unchanged.
        /// </summary>
        public Category CreateCategory(Category category)
        {
            var created = _cache.InternalClient.CreateCategory(category);
            if (created != null)
            {
                // The server result's Assets and Children are replaced with new empty lists before
                // caching. If the server result held three assets, both the cache update and the
                // caller see zero, and neither list is null.
                created.Assets = new List<Asset>();
                created.Children = new List<Category>();
                // The lock is taken before the try and released in the finally, so an exception
                // thrown by UpdateCategory still releases it. Any new step added inside must keep
                // this pairing.
                _cache.Lock();
                try
                {
                    _cache.UpdateCategory(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        /// <summary>
        /// Same as CreateCategory, but it awaits the client's async create. The lock is taken only
        /// after the await, so it is never held across the server round trip.
        /// </summary>
        public async Task<Category> CreateCategoryAsync2(Category category)
        {
            var created = await _cache.InternalClient.CreateCategoryAsync2(category);
            if (created != null)
            {
                created.Assets = new List<Asset>();
                created.Children = new List<Category>();
                _cache.Lock();
                try
                {
                    _cache.UpdateCategory(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        /// <summary>
        /// Update follows the create pattern: server first, then on a non-null result it empties
        /// Assets and Children and writes to the cache. Callers should not expect the returned
        /// category to carry its assets or children.
        /// </summary>
        public Category UpdateCategory(Category category)
        {
            var updated = _cache.InternalClient.UpdateCategory(category);
            if (updated != null)
            {
                updated.Assets = new List<Asset>();
                updated.Children = new List<Category>();
                _cache.Lock();
                try
                {
                    _cache.UpdateCategory(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        /// <summary>
        /// Async form of UpdateCategory; the collections are reset and the cache is locked only
        /// once the awaited server call has returned a non-null category.
        /// </summary>
        public async Task<Category> UpdateCategoryAsync2(Category category)
        {
            var updated = await _cache.InternalClient.UpdateCategoryAsync2(category);
            if (updated != null)
            {
                updated.Assets = new List<Asset>();
                updated.Children = new List<Category>();
                _cache.Lock();
                try
                {
                    _cache.UpdateCategory(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        /// <summary>
        /// Delete changes the caller's own object. On true, its Status becomes svDeleted and that
        /// same instance goes to the cache. On false, neither the object nor the cache is touched.
        /// </summary>
        public bool DeleteCategory(Category category)
        {
            var result = _cache.InternalClient.DeleteCategory(category);
            if (result)
            {
                category.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    // The deleted category is passed to UpdateCategory rather than removed, so the
                    // cache receives the entry with deleted status.
                    _cache.UpdateCategory(category);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Async delete; Status is changed and the lock taken only after the awaited server call
        /// answers true.
        /// </summary>
        public async Task<bool> DeleteCategoryAsync2(Category category)
        {
            var result = await _cache.InternalClient.DeleteCategoryAsync2(category);
            if (result)
            {
                category.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateCategory(category);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// When fromServer is true, the read skips _metaService and asks InternalClient directly.
        /// The default of false reads through _metaService.
        /// </summary>
        public OrganizationalUnit GetOrganizationalUnit(long organizationalUnitID, bool fromServer = false)
        {
            if (fromServer)
                return _cache.InternalClient.GetOrganizationalUnit(organizationalUnitID);
            return _metaService.GetOrganizationalUnit(organizationalUnitID);
        }

        /// <summary>
        /// Only the fromServer route uses the client's own async call. The default route wraps the
        /// synchronous read in StartNew with fromServer forced to false.
        /// </summary>
        public async Task<OrganizationalUnit> GetOrganizationalUnitAsync(long organizationalUnitID, bool fromServer = false)
        {
            if (fromServer)
                return await _cache.InternalClient.GetOrganizationalUnitAsync(organizationalUnitID);
            return await Task.Factory.StartNew(() => GetOrganizationalUnit(organizationalUnitID, false));
        }

        /// <summary>
        /// Both sources get the caller's orderBy and limit, but every other filter argument is
        /// passed as a fixed null or false, so this method returns unfiltered lists.
        /// </summary>
        public List<OrganizationalUnit> GetOrganizationalUnits(List<OrderByItem> orderBy, SelectLimit limit = null, bool fromServer = false)
        {
            if (fromServer)
                return _cache.InternalClient.GetOrganizationalUnits(null, false, orderBy, limit);
            return _metaService.GetOrganizationalUnits(null, null, null, null, false, null, orderBy, limit);
        }

        /// <summary>
        /// Unlike GetOrganizationalUnitAsync, fromServer is passed into StartNew, so the server
        /// route here also runs as a synchronous call on a scheduler thread.
        /// </summary>
        public async Task<List<OrganizationalUnit>> GetOrganizationalUnitsAsync(List<OrderByItem> orderBy, SelectLimit limit = null, bool fromServer = false)
        {
            return await Task.Factory.StartNew(() => GetOrganizationalUnits(orderBy, limit, fromServer));
        }

        /// <summary>
        /// Organizational unit trees are read only through _metaService, with no server option.
        /// </summary>
        public List<OrganizationalUnit> GetOrganizationalUnitTree(List<OrderByItem> orderBy)
        {
            return _metaService.GetOrganizationalUnitTree(orderBy);
        }

        public async Task<List<OrganizationalUnit>> GetOrganizationalUnitTreeAsync(List<OrderByItem> orderBy)
        {
            return await Task.Factory.StartNew(() => GetOrganizationalUnitTree(orderBy));
        }

        /// <summary>
        /// Organizational units reset only Children, since no Assets list is touched here.
        /// Otherwise the flow matches CreateCategory: the cache is updated only on a non-null
        /// server result.
        /// </summary>
        public OrganizationalUnit CreateOrganizationalUnit(OrganizationalUnit organizationalUnit)
        {
            var created = _cache.InternalClient.CreateOrganizationalUnit(organizationalUnit);
            if (created != null)
            {
                created.Children = new List<OrganizationalUnit>();
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        /// <summary>
        /// Awaits the client's async create; the Children reset, lock and cache update follow only
        /// after the result is back and non-null.
        /// </summary>
        public async Task<OrganizationalUnit> CreateOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
        {
            var created = await _cache.InternalClient.CreateOrganizationalUnitAsync(organizationalUnit);
            if (created != null)
            {
                created.Children = new List<OrganizationalUnit>();
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        /// <summary>
        /// Update for organizational units: a non-null server result gets an empty Children list
        /// and is written to the cache under the lock.
        /// </summary>
        public OrganizationalUnit UpdateOrganizationalUnit(OrganizationalUnit organizationalUnit)
        {
            var updated = _cache.InternalClient.UpdateOrganizationalUnit(organizationalUnit);
            if (updated != null)
            {
                updated.Children = new List<OrganizationalUnit>();
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        /// <summary>
        /// Async update; the lock is not held while awaiting the server.
        /// </summary>
        public async Task<OrganizationalUnit> UpdateOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
        {
            var updated = await _cache.InternalClient.UpdateOrganizationalUnitAsync(organizationalUnit);
            if (updated != null)
            {
                updated.Children = new List<OrganizationalUnit>();
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        /// <summary>
        /// Same delete pattern as categories. Status is set to svDeleted on the caller's instance,
        /// and the cache gets that instance, only after the server returns true.
        /// </summary>
        public bool DeleteOrganizationalUnit(OrganizationalUnit organizationalUnit)
        {
            var result = _cache.InternalClient.DeleteOrganizationalUnit(organizationalUnit);
            if (result)
            {
                organizationalUnit.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(organizationalUnit);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Async delete; a false result leaves the caller's object and the cache unchanged.
        /// </summary>
        public async Task<bool> DeleteOrganizationalUnitAsync(OrganizationalUnit organizationalUnit)
        {
            var result = await _cache.InternalClient.DeleteOrganizationalUnitAsync(organizationalUnit);
            if (result)
            {
                organizationalUnit.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateOrganizationalUnit(organizationalUnit);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Same routing rule as GetOrganizationalUnit: true asks InternalClient, and the default
        /// reads through _metaService.
        /// </summary>
        public Enumerations GetEnumeration(long enumerationID, bool fromServer = false)
        {
            if (fromServer)
                return _cache.InternalClient.GetEnumeration(enumerationID);
            return _metaService.GetEnumeration(enumerationID);
        }

        /// <summary>
        /// The server route awaits the client's async read, and the default route wraps the
        /// synchronous _metaService read in StartNew.
        /// </summary>
        public async Task<Enumerations> GetEnumerationAsync(long enumerationID, bool fromServer = false)
        {
            if (fromServer)
                return await _cache.InternalClient.GetEnumerationAsync(enumerationID);
            return await Task.Factory.StartNew(() => GetEnumeration(enumerationID, false));
        }

        /// <summary>
        /// Only enumTypeKey, languageKey, version, includeDeleted, orderBy and limit reach
        /// _metaService; the other filter slots are sent as null. There is no fromServer option for
        /// lists.
        /// </summary>
        public List<Enumerations> GetEnumerations(string enumTypeKey, string languageKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return _metaService.GetEnumerations(null, enumTypeKey, languageKey, null, version, includeDeleted, null, orderBy, limit);
        }

        /// <summary>
        /// Runs GetEnumerations on a StartNew task with the arguments passed through unchanged.
        /// </summary>
        public async Task<List<Enumerations>> GetEnumerationsAsync(string enumTypeKey, string languageKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => GetEnumerations(enumTypeKey, languageKey, version, includeDeleted, orderBy, limit));
        }

        /// <summary>
        /// Enumerations are cached exactly as the server returns them, with no collection reset,
        /// unlike categories and organizational units.
        /// </summary>
        public Enumerations CreateEnumeration(Enumerations enumeration)
        {
            var created = _cache.InternalClient.CreateEnumeration(enumeration);
            if (created != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        public async Task<Enumerations> CreateEnumerationAsync(Enumerations enumeration)
        {
            var created = await _cache.InternalClient.CreateEnumerationAsync(enumeration);
            if (created != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(created);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return created;
        }

        /// <summary>
        /// Update writes a non-null server result to the cache under the lock. A null result is
        /// returned without touching the cache.
        /// </summary>
        public Enumerations UpdateEnumeration(Enumerations enumeration)
        {
            var updated = _cache.InternalClient.UpdateEnumeration(enumeration);
            if (updated != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        public async Task<Enumerations> UpdateEnumerationAsync(Enumerations enumeration)
        {
            var updated = await _cache.InternalClient.UpdateEnumerationAsync(enumeration);
            if (updated != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(updated);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updated;
        }

        /// <summary>
        /// Delete marks the caller's enumeration as svDeleted and caches it only when the server
        /// returns true.
        /// </summary>
        public bool DeleteEnumeration(Enumerations enumeration)
        {
            var result = _cache.InternalClient.DeleteEnumeration(enumeration);
            if (result)
            {
                enumeration.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(enumeration);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        public async Task<bool> DeleteEnumerationAsync(Enumerations enumeration)
        {
            var result = await _cache.InternalClient.DeleteEnumerationAsync(enumeration);
            if (result)
            {
                enumeration.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateEnumeration(enumeration);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Neither route post-processes the form; unlike GetServiceType, nothing is decrypted here.
        /// </summary>
        public Form GetForm(long formID, bool fromServer = false)
        {
            Form form = null;
            if (fromServer)
                form = _cache.InternalClient.GetForm(formID);
            else
                form = _metaService.GetForm(formID);

            return form;
        }

        /// <summary>
        /// Always reads through _metaService, because this async variant has no fromServer
        /// parameter.
        /// </summary>
        public async Task<Form> GetFormAsync2(long formID)
        {
            return await Task.Factory.StartNew(() => GetForm(formID, false));
        }

        /// <summary>
        /// isTemplate and formEntityType are nullable and passed through as given, while the
        /// remaining filter arguments are fixed.
        /// </summary>
        public List<Form> GetForms(bool? isTemplate, EntityTypes? formEntityType, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return _metaService.GetForms(null, isTemplate, formEntityType, null, false, orderBy, limit);
        }

        public async Task<List<Form>> GetFormsAsync2(bool? isTemplate, EntityTypes? formEntityType, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => GetForms(isTemplate, formEntityType, orderBy, limit));
        }

        /// <summary>
        /// Form writes cache the server result unchanged once it is non-null.
        /// </summary>
        public Form CreateForm(Form form)
        {
            var createdForm = _cache.InternalClient.CreateForm(form);
            if (createdForm != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(createdForm);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return createdForm;
        }

        /// <summary>
        /// Async create; the lock is taken only after the awaited result comes back non-null.
        /// </summary>
        public async Task<Form> CreateFormAsync2(Form form)
        {
            var createdForm = await _cache.InternalClient.CreateFormAsync2(form);
            if (createdForm != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(createdForm);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return createdForm;
        }

        /// <summary>
        /// Same as CreateForm but for updates: the cache gets the server's returned form, not the
        /// caller's argument.
        /// </summary>
        public Form UpdateForm(Form form)
        {
            var updatedForm = _cache.InternalClient.UpdateForm(form);
            if (updatedForm != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(updatedForm);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updatedForm;
        }

        public async Task<Form> UpdateFormAsync2(Form form)
        {
            var updatedForm = await _cache.InternalClient.UpdateFormAsync2(form);
            if (updatedForm != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(updatedForm);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return updatedForm;
        }

        /// <summary>
        /// On true, the caller's form gets Status svDeleted and that instance is written to the
        /// cache.
        /// </summary>
        public bool DeleteForm(Form form)
        {
            var result = _cache.InternalClient.DeleteForm(form);
            if (result)
            {
                form.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(form);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        public async Task<bool> DeleteFormAsync2(Form form)
        {
            var result = await _cache.InternalClient.DeleteFormAsync2(form);
            if (result)
            {
                form.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateForm(form);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Both routes end in DecryptAttributes, so callers get decrypted attributes whichever
        /// source answered.
        /// </summary>
        public ServiceType GetServiceType(long serviceTypeID, bool fromServer = false)
        {
            ServiceType serviceType = null;
            if (fromServer)
                serviceType = _cache.InternalClient.GetServiceType(serviceTypeID);
            else
                serviceType = _metaService.GetServiceType(serviceTypeID);

            ServiceBase.DecryptAttributes(serviceType);
            return serviceType;
        }

        /// <summary>
        /// Always reads through _metaService because fromServer is fixed to false, and decryption
        /// still happens inside GetServiceType.
        /// </summary>
        public async Task<ServiceType> GetServiceTypeAsync2(long serviceTypeID)
        {
            return await Task.Factory.StartNew(() => GetServiceType(serviceTypeID, false));
        }

        /// <summary>
        /// The whole list is decrypted through the list overload before it is returned.
        /// </summary>
        public List<ServiceType> GetServiceTypes(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            var serviceTypes = _metaService.GetServiceTypes(null, null, null, null, false, orderBy, limit);
            ServiceBase.DecryptAttributes(serviceTypes);
            return serviceTypes;
        }

        public async Task<List<ServiceType>> GetServiceTypesAsync2(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => GetServiceTypes(orderBy, limit));
        }

        /// <summary>
        /// Order matters here. The caller's object is encrypted for the server call and then
        /// decrypted again, so the caller gets back readable attributes on its own instance.
        /// </summary>
        public ServiceType CreateServiceType(ServiceType serviceType)
        {
            ServiceBase.EncryptAttributes(serviceType);
            var createdServiceType = _cache.InternalClient.CreateServiceType(serviceType);
            ServiceBase.DecryptAttributes(serviceType);

            // The cache update runs before the server result is decrypted at the end of this
            // block. Decryption happens after Unlock, so it is not done under the lock.
            if (createdServiceType != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(createdServiceType);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(createdServiceType);
            }
            return createdServiceType;
        }

        /// <summary>
        /// Same encrypt, send, decrypt order as CreateServiceType. The caller's object is decrypted
        /// again as soon as the awaited call returns, before any caching.
        /// </summary>
        public async Task<ServiceType> CreateServiceTypeAsync2(ServiceType serviceType)
        {
            ServiceBase.EncryptAttributes(serviceType);
            var createdServiceType = await _cache.InternalClient.CreateServiceTypeAsync2(serviceType);
            ServiceBase.DecryptAttributes(serviceType);

            if (createdServiceType != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(createdServiceType);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(createdServiceType);
            }
            return createdServiceType;
        }

        /// <summary>
        /// Update uses the same encrypt, send, decrypt sequence. The server's result is cached and
        /// then decrypted before it is returned.
        /// </summary>
        public ServiceType UpdateServiceType(ServiceType serviceType)
        {
            ServiceBase.EncryptAttributes(serviceType);
            var updatedServiceType = _cache.InternalClient.UpdateServiceType(serviceType);
            ServiceBase.DecryptAttributes(serviceType);

            if (updatedServiceType != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(updatedServiceType);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(updatedServiceType);
            }
            return updatedServiceType;
        }

        /// <summary>
        /// Async update; the lock covers only the cache write, not the await or the decryption.
        /// </summary>
        public async Task<ServiceType> UpdateServiceTypeAsync2(ServiceType serviceType)
        {
            ServiceBase.EncryptAttributes(serviceType);
            var updatedServiceType = await _cache.InternalClient.UpdateServiceTypeAsync2(serviceType);
            ServiceBase.DecryptAttributes(serviceType);

            if (updatedServiceType != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(updatedServiceType);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(updatedServiceType);
            }
            return updatedServiceType;
        }

        /// <summary>
        /// Delete does not call EncryptAttributes. The object goes to the server and, on true, to
        /// the cache as the caller holds it, with only Status changed.
        /// </summary>
        public bool DeleteServiceType(ServiceType serviceType)
        {
            var result = _cache.InternalClient.DeleteServiceType(serviceType);
            if (result)
            {
                serviceType.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(serviceType);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// Async delete with the same rule: Status is changed and cached only after the server
        /// returns true.
        /// </summary>
        public async Task<bool> DeleteServiceTypeAsync2(ServiceType serviceType)
        {
            var result = await _cache.InternalClient.DeleteServiceTypeAsync2(serviceType);
            if (result)
            {
                serviceType.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateServiceType(serviceType);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return result;
        }

        /// <summary>
        /// History reads always go straight to InternalClient with every filter passed through.
        /// Neither _metaService nor the cache is involved.
        /// </summary>
        public List<History> GetHistory(ResourceTypes? resourceType, long? resourceID, HistoryMessageTypes? messageType,
            string operation, DateTime? startDate, DateTime? endDate, long? createdBy, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return _cache.InternalClient.GetHistory(resourceType, resourceID, messageType, operation, startDate, endDate, createdBy, orderBy, limit);
        }

        /// <summary>
        /// Awaits the client's own async history call rather than wrapping the synchronous one in
        /// StartNew.
        /// </summary>
        public async Task<List<History>> GetHistoryAsync2(ResourceTypes? resourceType, long? resourceID, HistoryMessageTypes? messageType, 
            string operation, DateTime? startDate, DateTime? endDate, long? createdBy, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await _cache.InternalClient.GetHistoryAsync2(resourceType, resourceID, messageType, operation, startDate, endDate, createdBy, orderBy, limit);
        }
    }
}
