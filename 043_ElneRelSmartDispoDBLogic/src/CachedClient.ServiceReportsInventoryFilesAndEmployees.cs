using ElneRel.SmartDispo.BusinessObjects;
using Report = ElneRel.SmartDispo.BusinessObjects.Report;
using ElneRel.SmartDispo.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using PELLERIX.Common;
using PELLERIX.Trace;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient : PropertyNotifyBase
    {
#if REPEATED_IN_PERSONNEL // DBLogicCachedClient.Personnel.cs holds the fuller version
        /// <summary>
        /// The result is passed through without decryption, unlike the report and inventory
        /// methods.
        /// </summary>
        public async Task<ServiceClient.UpdateServiceTaskResult> UpdateServiceTaskAsync2(ServiceTask serviceTask)
        {
            var ret = await _cache.InternalClient.UpdateServiceTaskAsync2(serviceTask);
            // The change signal is raised after the awaited call returns, whatever its result. If
            // the call throws, no signal is raised.
            _cache.ServiceTaskChanged();
            return ret;
        }
#endif

        public bool DeleteServiceTask(ServiceTask serviceTask)
        {
            bool ret = _cache.InternalClient.DeleteServiceTask(serviceTask);
            // ServiceTaskChanged is raised even when the delete returns false, so views refresh in
            // either case.
            _cache.ServiceTaskChanged();
            return ret;
        }

        public async Task<bool> DeleteServiceTaskAsync2(ServiceTask serviceTask)
        {
            bool ret = await _cache.InternalClient.DeleteServiceTaskAsync2(serviceTask);
            _cache.ServiceTaskChanged();
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="ServiceReport"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public ServiceReport GetServiceReport(long serviceReportID)
        {
            ServiceReport ret = _cache.InternalClient.GetServiceReport(serviceReportID);
            // Every report read from the server is decrypted before the caller sees it. Writes
            // must encrypt again, as the summary requires.
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="ServiceReport"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<ServiceReport> GetServiceReportAsync2(long serviceReportID)
        {
            ServiceReport ret = await _cache.InternalClient.GetServiceReportAsync2(serviceReportID);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="ServiceReport"/> rows with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public List<ServiceReport> GetServiceReports(bool? onlyOpen = null,
                                               long? version = null,
                                               List<OrderByItem> orderBy = null,
                                               SelectLimit limit = null,
                                               SelectFilter filter = null)
        {
            // The third argument is always passed as false, so callers cannot change it through
            // this wrapper.
            var ret = _cache.InternalClient.GetServiceReports(onlyOpen, version, false, orderBy, limit, filter);
            // The list is decrypted as a whole before it is returned.
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="ServiceReport"/> rows with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<List<ServiceReport>> GetServiceReportsAsync2(bool? onlyOpen = null,
                                                                 long? version = null,
                                                                 List<OrderByItem> orderBy = null,
                                                                 SelectLimit limit = null,
                                                                 SelectFilter filter = null)
        {
            // Same fixed false argument as the synchronous list query.
            var ret = await _cache.InternalClient.GetServiceReportsAsync2(onlyOpen, version, false, orderBy, limit, filter);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        public ServiceClient.ServiceReportCounts GetServiceReportCounts()
        {
            // Counts carry no protected attributes in this path and are returned as received.
            var ret = _cache.InternalClient.GetServiceReportCounts();
            return ret;
        }
#if REPEATED_IN_PERSONNEL // DBLogicCachedClient.Personnel.cs holds the fuller version
        public async Task<ServiceClient.ServiceReportCounts> GetServiceReportCountsAsync()
        {
            var ret = await _cache.InternalClient.GetServiceReportCountsAsync();
            return ret;
        }
#endif

        /// <summary>
        /// Updates the <see cref="ServiceReport"/> and returns the updated ServicReport with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public ServiceReport UpdateServiceReport(ServiceReport serviceReport)
        {
            // The object is encrypted in place before sending, so the caller's own instance
            // briefly holds encrypted values. It must be decrypted again below, or the caller
            // would keep working with encrypted attributes after the call.
            ServiceBase.EncryptAttributes(serviceReport);
            ServiceReport ret = _cache.InternalClient.UpdateServiceReport(serviceReport);
            ServiceBase.DecryptAttributes(ret);
            // This restores the caller's instance to plain values. Without it, a later update
            // would encrypt already encrypted attributes a second time.
            ServiceBase.DecryptAttributes(serviceReport);
            _cache.ServiceReportChanged();          
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="ServiceReport"/>. and returns the updated ServicReport with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<ServiceReport> UpdateServiceReportAsync2(ServiceReport serviceReport)
        {
            // Encrypts the caller's instance in place for the request. If the await throws, the
            // decrypt steps below never run and the instance stays encrypted.
            ServiceBase.EncryptAttributes(serviceReport);
            ServiceReport ret = await _cache.InternalClient.UpdateServiceReportAsync2(serviceReport);
            ServiceBase.DecryptAttributes(ret);
            _cache.ServiceReportChanged();
            // Here the caller's instance is decrypted only after the change signal, unlike the
            // synchronous variant. Views refreshing on that signal must not rely on this object
            // being decrypted yet.
            ServiceBase.DecryptAttributes(serviceReport);
            return ret;
        }

        public bool DeleteServiceReport(ServiceReport serviceReport)
        {
            bool ret = _cache.InternalClient.DeleteServiceReport(serviceReport);
            // The report change signal follows every completed delete call, including one that
            // returned false.
            _cache.ServiceReportChanged();
            return ret;
        }

        public async Task<bool> DeleteServiceReportAsync2(ServiceReport serviceReport)
        {
            bool ret = await _cache.InternalClient.DeleteServiceReportAsync2(serviceReport);
            _cache.ServiceReportChanged();
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="Inventory"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public Inventory GetInventory(long invID, bool includeItems, bool inclTimestamps)
        {
            Inventory ret = _cache.InternalClient.GetInventory(invID, includeItems, inclTimestamps);
            // The includeItems and inclTimestamps flags are passed to the server unchanged. The
            // result is decrypted before it is returned.
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="Inventory"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<Inventory> GetInventoryAsync(long invID, bool includeItems, bool inclTimestamps)
        {
            Inventory ret = await _cache.InternalClient.GetInventoryAsync(invID, includeItems, inclTimestamps);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="Inventory"/> rows with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public List<Inventory> GetInventories(bool includeItems,
                                              bool includeTimestamps,
                                              long? version,
                                              bool includeDeleted,
                                              List<OrderByItem> orderBy,
                                              SelectLimit limit = null)
        {
            List<Inventory> ret = _cache.InternalClient.GetInventories(includeItems, includeTimestamps, version, includeDeleted, orderBy, limit);
            // The whole list is decrypted in one call before it is returned.
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="Inventory"/> rows with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<List<Inventory>> GetInventoriesAsync(bool includeItems,
                                      bool includeTimestamps,
                                      long? version,
                                      bool includeDeleted,
                                      List<OrderByItem> orderBy,
                                      SelectLimit limit = null)
        {
            List<Inventory> ret = await _cache.InternalClient.GetInventoriesAsync(includeItems, includeTimestamps, version, includeDeleted, orderBy, limit);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Creates the <see cref="Inventory"/> on the server and returns the updated Inventory with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public Inventory CreateInventory(Inventory inventory)
        {
            // The encrypt, send, decrypt sequence is kept in this order: the server must receive
            // encrypted attributes, while the caller's instance must return to plain values before
            // anything else reads it.
            ServiceBase.EncryptAttributes(inventory);
            Inventory ret = _cache.InternalClient.CreateInventory(inventory);
            ServiceBase.DecryptAttributes(inventory);
            // The inventory change signal is raised on every completed create, whatever the server
            // returned.
            _cache.InventoryChanged();
            // The returned object is decrypted after the change signal, so handlers of
            // InventoryChanged must not read this result.
            ServiceBase.DecryptAttributes(ret);        
            return ret;
        }

        /// <summary>
        /// Creates the <see cref="Inventory"/> on the server and returns the updated Inventory with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<Inventory> CreateInventoryAsync(Inventory inventory)
        {
            ServiceBase.EncryptAttributes(inventory);
            Inventory ret = await _cache.InternalClient.CreateInventoryAsync(inventory);
            ServiceBase.DecryptAttributes(inventory);
            _cache.InventoryChanged();
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="Inventory"/> and returns the updated Inventory with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public Inventory UpdateInventory(Inventory inventory)
        {
            // Same encrypt, send, decrypt sequence as create: the caller's instance is restored
            // before the change signal.
            ServiceBase.EncryptAttributes(inventory);
            Inventory ret = _cache.InternalClient.UpdateInventory(inventory);
            ServiceBase.DecryptAttributes(inventory);
            _cache.InventoryChanged();
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="Inventory"/> and returns the updated Inventory with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<Inventory> UpdateInventoryAsync(Inventory inventory)
        {
            ServiceBase.EncryptAttributes(inventory);
            Inventory ret = await _cache.InternalClient.UpdateInventoryAsync(inventory);
            ServiceBase.DecryptAttributes(inventory);
            _cache.InventoryChanged();
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        public bool DeleteInventory(Inventory inventory)
        {
            bool ret = _cache.InternalClient.DeleteInventory(inventory);
            // InventoryChanged fires whether or not the delete succeeded.
            _cache.InventoryChanged();
            return ret;
        }

        public async Task<bool> DeleteInventoryAsync(Inventory inventory)
        {
            bool ret = await _cache.InternalClient.DeleteInventoryAsync(inventory);
            _cache.InventoryChanged();
            return ret;
        }

        public FileReference PreCreateFileReference(String fileName, DateTime creationTime, DateTime lastWriteTime)
        {
            // The last argument is fixed in this wrapper and cannot be set by callers.
            FileReference ret = _cache.InternalClient.PreCreateFileReference(fileName, creationTime, lastWriteTime, "");
            return ret;
        }

        public async Task<FileReference> PreCreateFileReferenceAsync2(String fileName, DateTime creationTime, DateTime lastWriteTime)
        {
            FileReference ret = await _cache.InternalClient.PreCreateFileReferenceAsync2(fileName, creationTime, lastWriteTime, "");
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="FileReference"/> and the cache and returns the updated FileReference with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public FileReference UpdateFileReference(FileReference fr)
        {
            // Encrypts the caller's file reference in place for transport and decrypts it right
            // after the call returns.
            ServiceBase.EncryptAttributes(fr);
            FileReference ret = _cache.InternalClient.UpdateFileReference(fr);
            ServiceBase.DecryptAttributes(fr);
            // A null result skips both the cache update and the decrypt, so the caller must handle
            // null.
            if (ret != null)
            {
                // Lock and Unlock are paired through try/finally, so an exception in the cache
                // update cannot leave the cache locked.
                _cache.Lock();
                try
                {
                    // The cache receives the server result while its attributes are still
                    // encrypted, and decryption follows only after the cache is unlocked. Swapping
                    // these steps would store plain values in the local cache.
                    _cache.UpdateFileReference(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="FileReference"/> and the cache and returns the updated FileReference with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<FileReference> UpdateFileReferenceAsync2(FileReference fr)
        {
            ServiceBase.EncryptAttributes(fr);
            FileReference ret = await _cache.InternalClient.UpdateFileReferenceAsync2(fr);
            ServiceBase.DecryptAttributes(fr);
            if (ret != null)
            {
                _cache.Lock();
                try
                {
                    // Same order as the synchronous variant: the cache stores the encrypted result
                    // under the lock, and only afterwards is it decrypted for the caller.
                    _cache.UpdateFileReference(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        public FileReference GetFileReference(long fileReferenceID)
        {
            // Both extra arguments are always passed as null by this wrapper.
            FileReference ret = _cache.InternalClient.GetFileReference(fileReferenceID, null, null);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        public async Task<FileReference> GetFileReferenceAsync2(long fileReferenceID)
        {
            FileReference ret = await _cache.InternalClient.GetFileReferenceAsync2(fileReferenceID, null, null);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// File content is returned as raw bytes, with no decryption and no cache update. Width and
        /// height are passed on only as given.
        /// </summary>
        public byte[] GetFileContent(long fileRefID, bool thumb = false, int? width = null, int? height = null)
        {
            return _cache.InternalClient.GetFileContent(fileRefID, thumb, width, height);
        }

        public async Task<byte[]> GetFileContentAsync2(long fileRefID, bool thumb = false, int? width = null, int? height = null)
        {
            return await _cache.InternalClient.GetFileContentAsync2(fileRefID, thumb, width, height);
        }

        public async Task<byte[]> GetRenderEntityContentAsync(EntityTypes entityType, long entityID)
        {
            return await _cache.InternalClient.GetRenderEntityContentAsync(entityType, entityID);
        }

        public byte[] GetRenderEntityContent(EntityTypes entityType, long entityID)
        {
            return _cache.InternalClient.GetRenderEntityContent(entityType, entityID);
        }

        /// <summary>
        /// Uploads go straight to the client, with no change signal and no cache update.
        /// </summary>
        public FileReference UploadFile(String filename, long? fileRefID, String filenameOverride)
        {
            return _cache.InternalClient.UploadFile(filename, fileRefID, filenameOverride);
        }

        public async Task<FileReference> UploadFileAsync2(String filename, long? fileRefID, String filenameOverride)
        {
            return await _cache.InternalClient.UploadFileAsync2(filename, fileRefID, filenameOverride);
        }

        public FileReference UploadFile2(String filename, long? fileRefID, String filenameOverride, UploadFileProgress progress = null)
        {
            return _cache.InternalClient.UploadFile2(filename, fileRefID, filenameOverride, progress);
        }

        public async Task<FileReference> UploadFile2Async(String filename, long? fileRefID, String filenameOverride, UploadFileProgress progress = null)
        {
            return await _cache.InternalClient.UploadFile2Async(filename, fileRefID, filenameOverride, progress);
        }

        /// <summary>
        /// The stream is handed on as given. Its position and disposal are left to the caller.
        /// </summary>
        public bool UploadStream(MemoryStream stream, long fileRefID)
        {
            return _cache.InternalClient.UploadStream(stream, fileRefID);
        }

        /// <summary>
        /// Report creation is forwarded unchanged, and no cache is touched.
        /// </summary>
        public async Task<Report.Report> CreateCostReport(DateTime fromDate, DateTime untilDate, List<long> locationIDs, Report.CostsReportSettings settings)
        {
            return await _cache.InternalClient.CreateCostReport(fromDate, untilDate, locationIDs, settings);
        }
        public async Task<Report.Report> CreateOperationTimeReport(DateTime fromDate, DateTime untilDate, Report.OperationTimeReportSettings settings)
        {
            return await _cache.InternalClient.CreateOperationTimeReport(fromDate, untilDate, settings);
        }
        public async Task<Report.Report> CreateCostsPerAssetReport(DateTime fromDate, DateTime untilDate, List<long> locationIDs, Report.CostsPerAssetSettings settings)
        {
            return await _cache.InternalClient.CreateCostsPerAssetReport(fromDate, untilDate, locationIDs, settings);
        }
        /// <summary>
        /// Forwarded unchanged. Null arguments are passed on as null.
        /// </summary>
        public async Task<List<long>> SearchAssetsWithNullLocations(long? trackerTypeID, DateTime? startDate, DateTime? endDate)
        {
            return await _cache.InternalClient.SearchAssetsWithNullLocations(trackerTypeID, startDate, endDate);
        }

        public Employee GetEmployee(long employeeID, bool fromServer = false)
        {
            Employee ret = null;
            // With fromServer the employee is fetched remotely and decrypted here. Otherwise
            // _personnelService supplies it and no decrypt step is applied in this method.
            if(fromServer)
            {
                ret = _cache.InternalClient.GetEmployee(employeeID);
                ServiceBase.DecryptAttributes(ret);
            } else {
                ret = _personnelService.GetEmployee(employeeID);
            }
            return ret;
        }

        public async Task<Employee> GetEmployeeAsync(long employeeID, bool fromServer = false)
        {
            if(fromServer)
            {
                // The remote path decrypts the server result before returning it, like the
                // synchronous variant.
                Employee ret = await _cache.InternalClient.GetEmployeeAsync(employeeID);
                ServiceBase.DecryptAttributes(ret);
                return ret;
            }
            // The local lookup is synchronous, so it runs on a thread pool task to keep the
            // caller's thread free.
            return await Task.Factory.StartNew<Employee>(() => {
                return GetEmployee(employeeID);
            });
        }

        public List<Employee> GetEmployees(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // Reads the employee list through _personnelService rather than the server client, and
            // no decrypt step is applied.
            var ret = _personnelService.GetEmployees(null, null, null, false, null, orderBy, limit);
            return ret;
        }

        public async Task<List<Employee>> GetEmployeesAsync(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // Wraps the synchronous local query in a thread pool task. The passed null and false
            // arguments are fixed for every call.
            return await Task.Factory.StartNew<List<Employee>>(() => {
                return GetEmployees(orderBy, limit);
            });
        }

        /// <summary>
        /// Creates the <see cref="Employee"/> on the server and returns the updated Employee with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public Employee CreateEmployee(Employee employee)
        {
            ServiceBase.EncryptAttributes(employee);
            Employee ret = _cache.InternalClient.CreateEmployee(employee);
            ServiceBase.DecryptAttributes(employee);
            // A null result from the server leaves the cache untouched and is passed through
            // unchanged.
            if (ret != null)
            {
                _cache.Lock();
                try
                {
                    // The cache stores the employee as the server returned it, before decryption,
                    // so cached rows keep the encrypted form.
                    _cache.UpdateEmployee(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        /// <summary>
        /// Creates the <see cref="Employee"/> on the server and returns the updated Employee with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<Employee> CreateEmployeeAsync(Employee employee)
        {
            ServiceBase.EncryptAttributes(employee);
            Employee ret = await _cache.InternalClient.CreateEmployeeAsync(employee);
            ServiceBase.DecryptAttributes(employee);
            if (ret != null)
            {
                _cache.Lock();
                try
                {
                    // The encrypted server result is cached under the lock, and only the returned
                    // instance is decrypted afterwards.
                    _cache.UpdateEmployee(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="Employee"/> and returns the updated Employee with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public Employee UpdateEmployee(Employee employee)
        {
            ServiceBase.EncryptAttributes(employee);
            Employee ret = _cache.InternalClient.UpdateEmployee(employee);
            ServiceBase.DecryptAttributes(employee);
            if (ret != null)
            {
                _cache.Lock();
                try
                {
                    // Updates change the cache only when the server returned an object, and the
                    // cache receives it still encrypted.
                    _cache.UpdateEmployee(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        /// <summary>
        /// Updates the <see cref="Employee"/> and returns the updated Employee with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<Employee> UpdateEmployeeAsync(Employee employee)
        {
            ServiceBase.EncryptAttributes(employee);
            Employee ret = await _cache.InternalClient.UpdateEmployeeAsync(employee);
            ServiceBase.DecryptAttributes(employee);
            if (ret != null)
            {
                _cache.Lock();
                try
                {
                    // The cache gets the encrypted result, and the decrypt below happens after
                    // Unlock.
                    _cache.UpdateEmployee(ret);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(ret);
            }
            return ret;
        }

        public bool DeleteEmployee(Employee employee)
        {
            bool ret = _cache.InternalClient.DeleteEmployee(employee);
            if (ret)
            {
                // Only after the server confirms the delete, the passed employee is marked with
                // status 99 and written back into the local cache rather than removed from it, so
                // cached lookups still find the row under that status. The caller's object is
                // changed as a side effect.
                employee.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try 
                {
                    _cache.UpdateEmployee(employee);
                } 
                finally 
                {
                    _cache.Unlock();
                }
            }
            return ret;
        }

        public async Task<bool> DeleteEmployeeAsync(Employee employee)
        {
            bool ret = await _cache.InternalClient.DeleteEmployeeAsync(employee);
            if (ret)
            {
                // Same rule as the synchronous delete: status 99 is set on the caller's object and
                // cached only when the server returned true. On false nothing local changes.
                employee.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try 
                {
                    _cache.UpdateEmployee(employee);
                } 
                finally 
                {
                    _cache.Unlock();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="EmployeeAbsenceTimespan"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public EmployeeAbsenceTimespan GetEmployeeAbsenceTimespan(long employeeAbsenceTimespanID)
        {
            // A single timespan is decrypted before it is returned.
            EmployeeAbsenceTimespan ret = _cache.InternalClient.GetEmployeeAbsenceTimespan(employeeAbsenceTimespanID);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns the specified <see cref="EmployeeAbsenceTimespan"/> with decrypted attributes.
        /// Attention: once encrypted, always encrypt on the corresponding objects!
        /// </summary>
        public async Task<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespanAsync(long employeeAbsenceTimespanID)
        {
            EmployeeAbsenceTimespan ret = await _cache.InternalClient.GetEmployeeAbsenceTimespanAsync(employeeAbsenceTimespanID);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="EmployeeAbsenceTimespan"/> rows with decrypted attributes.
        /// </summary>
        public List<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            // The third argument is fixed to false here as well.
            var ret = _cache.InternalClient.GetEmployeeAbsenceTimespans(employeeID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="EmployeeAbsenceTimespan"/> rows with decrypted attributes.
        /// </summary>
        public async Task<List<EmployeeAbsenceTimespan>> GetEmployeeAbsenceTimespansAsync(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            var ret = await _cache.InternalClient.GetEmployeeAbsenceTimespansAsync(employeeID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="EmployeeAbsenceTimespan"/> rows with decrypted attributes.
        /// </summary>
        public List<EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(List<long> employeeAbsenceTimespanIDList)
        {
            // The lookup by ID list decrypts every returned row.
            var ret = _cache.InternalClient.GetEmployeeAbsenceTimespans(employeeAbsenceTimespanIDList);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        /// <summary>
        /// Returns a list of <see cref="EmployeeAbsenceTimespan"/> rows with decrypted attributes.
        /// </summary>
        public async Task<List<EmployeeAbsenceTimespan>> GetEmployeeAbsenceTimespansAsync(List<long> employeeAbsenceTimespanIDList)
        {
            var ret = await _cache.InternalClient.GetEmployeeAbsenceTimespansAsync(employeeAbsenceTimespanIDList);
            ServiceBase.DecryptAttributes(ret);
            return ret;
        }

        public List<EmployeeAbsenceTimespanIndex> GetEmployeeAbsenceTimespanIndex(DateTime? startDate)
        {
            // Index rows are returned as received, with no decrypt step.
            var ret = _cache.InternalClient.GetEmployeeAbsenceTimespanIndex(startDate);
            return ret;
        }

        public async Task<List<EmployeeAbsenceTimespanIndex>> GetEmployeeAbsenceTimespanIndexAsync(DateTime? startDate)
        {
            var ret = await _cache.InternalClient.GetEmployeeAbsenceTimespanIndexAsync(startDate);
            return ret;
        }
    }
}
