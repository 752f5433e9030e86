/*
 * Wraps server calls for employee absence timespans, employee location timespans, employee
 * timestamps, crews and crew location timespans, and forwards each one to _cache.InternalClient.
 * Objects are passed through ServiceBase.EncryptAttributes before they are sent, and results
 * through ServiceBase.DecryptAttributes before they are returned. After writes, most entity types
 * only signal the cache through a *Changed method, while crews are written into the cache directly
 * between _cache.Lock and _cache.Unlock. Crew reads come from _personnelService by default, and
 * from the server only on request. Each async method follows its sync twin step for step.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class CachedClient : PELLERIX.Common.PropertyNotifyBase
    {
        /// <summary>
        /// Encrypts the caller's object in place, sends it, and decrypts the returned object. The
        /// input itself is not passed back through DecryptAttributes afterwards, so it is left as
        /// EncryptAttributes made it. The crew methods below handle the input differently.
        /// </summary>
        public BusinessObjects.EmployeeAbsenceTimespan CreateEmployeeAbsenceTimespan(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            ServiceBase.EncryptAttributes(employeeAbsenceTimespan);
            BusinessObjects.EmployeeAbsenceTimespan serverObj = _cache.InternalClient.CreateEmployeeAbsenceTimespan(employeeAbsenceTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            // A null server result skips the change notification, so the cache is only told about
            // absence changes the server actually returned. The location and timestamp writes
            // below notify even on null.
            if (serverObj != null)
                _cache.EmployeeAbsenceTimespanChanged();

            return serverObj;
        }

        /// <summary>
        /// Same steps as CreateEmployeeAbsenceTimespan, with the server call awaited. Decryption
        /// and notification run after the await, so they see the server's result.
        /// </summary>
        public async Task<BusinessObjects.EmployeeAbsenceTimespan> CreateEmployeeAbsenceTimespanAsync(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            ServiceBase.EncryptAttributes(employeeAbsenceTimespan);
            BusinessObjects.EmployeeAbsenceTimespan serverObj = await _cache.InternalClient.CreateEmployeeAbsenceTimespanAsync(employeeAbsenceTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            if (serverObj != null)
                _cache.EmployeeAbsenceTimespanChanged();

            return serverObj;
        }


        /// <summary>
        /// Same encrypt, send, decrypt and conditional-notify sequence as the create method, using
        /// the server's update call.
        /// </summary>
        public BusinessObjects.EmployeeAbsenceTimespan UpdateEmployeeAbsenceTimespan(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            ServiceBase.EncryptAttributes(employeeAbsenceTimespan);
            BusinessObjects.EmployeeAbsenceTimespan serverObj = _cache.InternalClient.UpdateEmployeeAbsenceTimespan(employeeAbsenceTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            if (serverObj != null)
                _cache.EmployeeAbsenceTimespanChanged();

            return serverObj;
        }

        /// <summary>
        /// Async twin of UpdateEmployeeAbsenceTimespan. A null result again means no
        /// EmployeeAbsenceTimespanChanged call.
        /// </summary>
        public async Task<BusinessObjects.EmployeeAbsenceTimespan> UpdateEmployeeAbsenceTimespanAsync(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            ServiceBase.EncryptAttributes(employeeAbsenceTimespan);
            BusinessObjects.EmployeeAbsenceTimespan serverObj = await _cache.InternalClient.UpdateEmployeeAbsenceTimespanAsync(employeeAbsenceTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            if (serverObj != null)
                _cache.EmployeeAbsenceTimespanChanged();

            return serverObj;
        }


        /// <summary>
        /// Sends the object without encrypting it first. EmployeeAbsenceTimespanChanged is called
        /// whatever the server returns, so a false result still marks the cache as changed.
        /// </summary>
        public bool DeleteEmployeeAbsenceTimespan(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            bool ret = _cache.InternalClient.DeleteEmployeeAbsenceTimespan(employeeAbsenceTimespan);

            _cache.EmployeeAbsenceTimespanChanged();
            return ret;
        }

        /// <summary>
        /// Async twin of DeleteEmployeeAbsenceTimespan. The notification follows the awaited call
        /// regardless of ret.
        /// </summary>
        public async Task<bool> DeleteEmployeeAbsenceTimespanAsync(BusinessObjects.EmployeeAbsenceTimespan employeeAbsenceTimespan)
        {
            bool ret = await _cache.InternalClient.DeleteEmployeeAbsenceTimespanAsync(employeeAbsenceTimespan);

            _cache.EmployeeAbsenceTimespanChanged();
            return ret;
        }

        /// <summary>
        /// Reads straight from the server rather than from any cached data, forwards inclDeleted
        /// unchanged, and decrypts the single result before returning it.
        /// </summary>
        public BusinessObjects.EmployeeLocationTimespan GetEmployeeLocationTimespan(long employeeLocationTimespanID, bool inclDeleted = false)
        {
            BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan = _cache.InternalClient.GetEmployeeLocationTimespan(employeeLocationTimespanID, inclDeleted);
            ServiceBase.DecryptAttributes(employeeLocationTimespan);

            return employeeLocationTimespan;
        }

        /// <summary>
        /// Async twin of GetEmployeeLocationTimespan with the same decryption step after the await.
        /// </summary>
        public async Task<BusinessObjects.EmployeeLocationTimespan> GetEmployeeLocationTimespanAsync(long employeeLocationTimespanID, bool inclDeleted = false)
        {
            BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan = await _cache.InternalClient.GetEmployeeLocationTimespanAsync(employeeLocationTimespanID, inclDeleted);
            ServiceBase.DecryptAttributes(employeeLocationTimespan);

            return employeeLocationTimespan;
        }
        /// <summary>
        /// Forwards employeeID and version as given, including null, and always passes false as the
        /// third server argument, so callers of this wrapper cannot change it. The orderBy and
        /// limit arguments pass through, and limit defaults to null.
        /// </summary>
        public List<BusinessObjects.EmployeeLocationTimespan> GetEmployeeLocationTimespans(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.EmployeeLocationTimespan> employeeLocationTimespanList = _cache.InternalClient.GetEmployeeLocationTimespans(employeeID, version, false, orderBy, limit);
            // Decrypts the list returned by the server before it reaches the caller.
            ServiceBase.DecryptAttributes(employeeLocationTimespanList);

            return employeeLocationTimespanList;
        }
        /// <summary>
        /// Async twin of the filtered list read, with the same fixed false third argument.
        /// </summary>
        public async Task<List<BusinessObjects.EmployeeLocationTimespan>> GetEmployeeLocationTimespansAsync(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.EmployeeLocationTimespan> employeeLocationTimespanList = await _cache.InternalClient.GetEmployeeLocationTimespansAsync(employeeID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(employeeLocationTimespanList);

            return employeeLocationTimespanList;
        }
        /// <summary>
        /// Looks up location timespans by an explicit ID list rather than by employee or version
        /// filters, then decrypts the returned list.
        /// </summary>
        public List<BusinessObjects.EmployeeLocationTimespan> GetEmployeeLocationTimespans(List<long> employeeLocationTimespanIDList)
        {
            List<BusinessObjects.EmployeeLocationTimespan> employeeLocationTimespanList = _cache.InternalClient.GetEmployeeLocationTimespans(employeeLocationTimespanIDList);
            ServiceBase.DecryptAttributes(employeeLocationTimespanList);

            return employeeLocationTimespanList;
        }

        /// <summary>
        /// Async twin of the ID-list lookup.
        /// </summary>
        public async Task<List<BusinessObjects.EmployeeLocationTimespan>> GetEmployeeLocationTimespansAsync(List<long> employeeLocationTimespanIDList)
        {
            List<BusinessObjects.EmployeeLocationTimespan> employeeLocationTimespanList = await _cache.InternalClient.GetEmployeeLocationTimespansAsync(employeeLocationTimespanIDList);
            ServiceBase.DecryptAttributes(employeeLocationTimespanList);

            return employeeLocationTimespanList;
        }
        /// <summary>
        /// Returns the server's index list as is. Unlike the other reads, nothing here is passed
        /// through DecryptAttributes.
        /// </summary>
        public List<BusinessObjects.EmployeeLocationTimespanIndex> GetEmployeeLocationTimespanIndex(DateTime? startDate)
        {
            return _cache.InternalClient.GetEmployeeLocationTimespanIndex(startDate);
        }

        /// <summary>
        /// Async twin of GetEmployeeLocationTimespanIndex, likewise without decryption.
        /// </summary>
        public async Task<List<BusinessObjects.EmployeeLocationTimespanIndex>> GetEmployeeLocationTimespanIndexAsync(DateTime? startDate)
        {
            return await _cache.InternalClient.GetEmployeeLocationTimespanIndexAsync(startDate);
        }

        /// <summary>
        /// Follows the encrypt, send, decrypt pattern, but calls EmployeeLocationTimespanChanged
        /// unconditionally, even when serverObj is null.
        /// </summary>
        public BusinessObjects.EmployeeLocationTimespan CreateEmployeeLocationTimespan(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            ServiceBase.EncryptAttributes(employeeLocationTimespan);
            BusinessObjects.EmployeeLocationTimespan serverObj = _cache.InternalClient.CreateEmployeeLocationTimespan(employeeLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeLocationTimespanChanged();
            return serverObj;
        }
        /// <summary>
        /// Async twin of CreateEmployeeLocationTimespan. The notification still runs regardless of
        /// the result.
        /// </summary>
        public async Task<BusinessObjects.EmployeeLocationTimespan> CreateEmployeeLocationTimespanAsync(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            ServiceBase.EncryptAttributes(employeeLocationTimespan);
            BusinessObjects.EmployeeLocationTimespan serverObj = await _cache.InternalClient.CreateEmployeeLocationTimespanAsync(employeeLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeLocationTimespanChanged();
            return serverObj;
        }
        /// <summary>
        /// Updates on the server and then always notifies the cache, whatever serverObj is.
        /// </summary>
        public BusinessObjects.EmployeeLocationTimespan UpdateEmployeeLocationTimespan(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            ServiceBase.EncryptAttributes(employeeLocationTimespan);
            BusinessObjects.EmployeeLocationTimespan serverObj = _cache.InternalClient.UpdateEmployeeLocationTimespan(employeeLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeLocationTimespanChanged();
            return serverObj;
        }

        /// <summary>
        /// Async twin of UpdateEmployeeLocationTimespan.
        /// </summary>
        public async Task<BusinessObjects.EmployeeLocationTimespan> UpdateEmployeeLocationTimespanAsync(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            ServiceBase.EncryptAttributes(employeeLocationTimespan);
            BusinessObjects.EmployeeLocationTimespan serverObj = await _cache.InternalClient.UpdateEmployeeLocationTimespanAsync(employeeLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeLocationTimespanChanged();
            return serverObj;
        }

        /// <summary>
        /// Deletes without encrypting the object first, and notifies the cache whether ret is true
        /// or false.
        /// </summary>
        public bool DeleteEmployeeLocationTimespan(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            bool ret = _cache.InternalClient.DeleteEmployeeLocationTimespan(employeeLocationTimespan);

            _cache.EmployeeLocationTimespanChanged();
            return ret;
        }

        /// <summary>
        /// Async twin of DeleteEmployeeLocationTimespan.
        /// </summary>
        public async Task<bool> DeleteEmployeeLocationTimespanAsync(BusinessObjects.EmployeeLocationTimespan employeeLocationTimespan)
        {
            bool ret = await _cache.InternalClient.DeleteEmployeeLocationTimespanAsync(employeeLocationTimespan);

            _cache.EmployeeLocationTimespanChanged();
            return ret;
        }

        /// <summary>
        /// Single timestamp read from the server. Unlike the timespan reads, it takes no
        /// inclDeleted flag, and the result is decrypted before returning.
        /// </summary>
        public BusinessObjects.EmployeeTimestamp GetEmployeeTimestamp(long employeeTimestampID)
        {
            BusinessObjects.EmployeeTimestamp employeeTimestamp = _cache.InternalClient.GetEmployeeTimestamp(employeeTimestampID);
            ServiceBase.DecryptAttributes(employeeTimestamp);

            return employeeTimestamp;
        }

        public async Task<BusinessObjects.EmployeeTimestamp> GetEmployeeTimestampAsync(long employeeTimestampID)
        {
            BusinessObjects.EmployeeTimestamp employeeTimestamp = await _cache.InternalClient.GetEmployeeTimestampAsync(employeeTimestampID);
            ServiceBase.DecryptAttributes(employeeTimestamp);

            return employeeTimestamp;
        }

        /// <summary>
        /// Filtered timestamp list. As with the location timespans, the third server argument is
        /// always false here.
        /// </summary>
        public List<BusinessObjects.EmployeeTimestamp> GetEmployeeTimestamps(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.EmployeeTimestamp> employeeTimestampList = _cache.InternalClient.GetEmployeeTimestamps(employeeID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(employeeTimestampList);

            return employeeTimestampList;
        }

        /// <summary>
        /// Async twin of GetEmployeeTimestamps.
        /// </summary>
        public async Task<List<BusinessObjects.EmployeeTimestamp>> GetEmployeeTimestampsAsync(long? employeeID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.EmployeeTimestamp> employeeTimestampList = await _cache.InternalClient.GetEmployeeTimestampsAsync(employeeID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(employeeTimestampList);

            return employeeTimestampList;
        }
        /// <summary>
        /// Named Add rather than Create but works like the other creates. It encrypts the input,
        /// decrypts the server result, and always calls EmployeeTimestampChanged.
        /// </summary>
        public BusinessObjects.EmployeeTimestamp AddEmployeeTimestamp(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            ServiceBase.EncryptAttributes(employeeTimestamp);
            BusinessObjects.EmployeeTimestamp serverObj = _cache.InternalClient.AddEmployeeTimestamp(employeeTimestamp);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeTimestampChanged();
            return serverObj;
        }
        /// <summary>
        /// Async twin of AddEmployeeTimestamp.
        /// </summary>
        public async Task<BusinessObjects.EmployeeTimestamp> AddEmployeeTimestampAsync(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            ServiceBase.EncryptAttributes(employeeTimestamp);
            BusinessObjects.EmployeeTimestamp serverObj = await _cache.InternalClient.AddEmployeeTimestampAsync(employeeTimestamp);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeTimestampChanged();
            return serverObj;
        }
        /// <summary>
        /// Same pattern as AddEmployeeTimestamp, using the server's update call, with an
        /// unconditional notification.
        /// </summary>
        public BusinessObjects.EmployeeTimestamp UpdateEmployeeTimestamp(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            ServiceBase.EncryptAttributes(employeeTimestamp);
            BusinessObjects.EmployeeTimestamp serverObj = _cache.InternalClient.UpdateEmployeeTimestamp(employeeTimestamp);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeTimestampChanged();
            return serverObj;
        }

        /// <summary>
        /// Async twin of UpdateEmployeeTimestamp.
        /// </summary>
        public async Task<BusinessObjects.EmployeeTimestamp> UpdateEmployeeTimestampAsync(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            ServiceBase.EncryptAttributes(employeeTimestamp);
            BusinessObjects.EmployeeTimestamp serverObj = await _cache.InternalClient.UpdateEmployeeTimestampAsync(employeeTimestamp);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.EmployeeTimestampChanged();
            return serverObj;
        }

        /// <summary>
        /// Deletes without encryption and notifies the cache regardless of the returned flag.
        /// </summary>
        public bool DeleteEmployeeTimestamp(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            bool ret = _cache.InternalClient.DeleteEmployeeTimestamp(employeeTimestamp);

            _cache.EmployeeTimestampChanged();
            return ret;
        }

        /// <summary>
        /// Async twin of DeleteEmployeeTimestamp.
        /// </summary>
        public async Task<bool> DeleteEmployeeTimestampAsync(BusinessObjects.EmployeeTimestamp employeeTimestamp)
        {
            bool ret = await _cache.InternalClient.DeleteEmployeeTimestampAsync(employeeTimestamp);

            _cache.EmployeeTimestampChanged();
            return ret;
        }
        /// <summary>
        /// With fromServer true, the crew is fetched from InternalClient and decrypted here. By
        /// default it comes from _personnelService, and this wrapper applies no decryption on that
        /// path.
        /// </summary>
        public BusinessObjects.Crew GetCrew(long crewID, bool fromServer = false)
        {
            BusinessObjects.Crew crew = null;
            if (fromServer)
            {
                crew = _cache.InternalClient.GetCrew(crewID);
                ServiceBase.DecryptAttributes(crew);
            }
            else
                crew = _personnelService.GetCrew(crewID);

            return crew;
        }
        /// <summary>
        /// The server path awaits the server call directly. The default path runs the sync
        /// GetCrew(crewID, false) on a task from Task.Factory.StartNew, so the _personnelService
        /// lookup runs off the calling thread.
        /// </summary>
        public async Task<BusinessObjects.Crew> GetCrewAsync(long crewID, bool fromServer = false)
        {
            if (fromServer)
            {
                BusinessObjects.Crew crew = await _cache.InternalClient.GetCrewAsync(crewID);
                ServiceBase.DecryptAttributes(crew);
                return crew;
            }
            else
                return await Task.Factory.StartNew(() => { return GetCrew(crewID, false); });
        }
        /// <summary>
        /// Crew lists always come from _personnelService, never from InternalClient. All filter
        /// arguments are fixed to null or false, and only orderBy and limit come from the caller.
        /// </summary>
        public List<BusinessObjects.Crew> GetCrews(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.Crew> crewList = _personnelService.GetCrews(null, null, null, false, null, orderBy, limit);

            return crewList;
        }
        /// <summary>
        /// Wraps the sync GetCrews in Task.Factory.StartNew rather than awaiting any server call.
        /// </summary>
        public async Task<List<BusinessObjects.Crew>> GetCrewsAsync(List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            return await Task.Factory.StartNew(() => { return GetCrews(orderBy, limit); });
        }
        /// <summary>
        /// Order of steps: encrypt the input, send it, then decrypt the input so the caller's
        /// object returns to its decrypted state. The returned serverObj goes into the cache
        /// through UpdateCrew before it is passed through DecryptAttributes.
        /// </summary>
        public BusinessObjects.Crew CreateCrew(BusinessObjects.Crew crew)
        {
            ServiceBase.EncryptAttributes(crew);
            BusinessObjects.Crew serverObj = _cache.InternalClient.CreateCrew(crew);
            ServiceBase.DecryptAttributes(crew);

            // Update cache
            if (serverObj != null)
            {
                // Cache writes happen only between Lock and Unlock. The finally block releases the
                // lock even if UpdateCrew throws, so a failed cache update cannot leave the cache
                // locked.
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(serverObj);
                }
                finally
                {
                    _cache.Unlock();
                }
                // Decryption of the returned crew runs after the lock is released, and only on the
                // non-null path. A null server result skips both the cache update and decryption.
                ServiceBase.DecryptAttributes(serverObj);
            }

            return serverObj;
        }
        /// <summary>
        /// Async twin of CreateCrew. The lock is taken after the await, so it is never held across
        /// the server call.
        /// </summary>
        public async Task<BusinessObjects.Crew> CreateCrewAsync(BusinessObjects.Crew crew)
        {
            ServiceBase.EncryptAttributes(crew);
            BusinessObjects.Crew serverObj = await _cache.InternalClient.CreateCrewAsync(crew);
            ServiceBase.DecryptAttributes(crew);

            // Update cache
            if (serverObj != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(serverObj);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(serverObj);
            }

            return serverObj;
        }
        /// <summary>
        /// Same sequence as CreateCrew: encrypt the input, call the server, restore the input, then
        /// write the returned crew into the cache under the lock and decrypt it.
        /// </summary>
        public BusinessObjects.Crew UpdateCrew(BusinessObjects.Crew crew)
        {
            ServiceBase.EncryptAttributes(crew);
            BusinessObjects.Crew serverObj = _cache.InternalClient.UpdateCrew(crew);
            ServiceBase.DecryptAttributes(crew);

            // Update cache
            if (serverObj != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(serverObj);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(serverObj);
            }

            return serverObj;
        }
        /// <summary>
        /// Async twin of UpdateCrew. As in CreateCrewAsync, the lock is taken only after the
        /// awaited call completes.
        /// </summary>
        public async Task<BusinessObjects.Crew> UpdateCrewAsync(BusinessObjects.Crew crew)
        {
            ServiceBase.EncryptAttributes(crew);
            BusinessObjects.Crew serverObj = await _cache.InternalClient.UpdateCrewAsync(crew);
            ServiceBase.DecryptAttributes(crew);

            // Update cache
            if (serverObj != null)
            {
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(serverObj);
                }
                finally
                {
                    _cache.Unlock();
                }
                ServiceBase.DecryptAttributes(serverObj);
            }

            return serverObj;
        }
        /// <summary>
        /// The cache is touched only when the server reports success. On true, the caller's own
        /// crew object gets its Status set to svDeleted and is written into the cache, so the
        /// caller sees that change on the instance it passed in.
        /// </summary>
        public bool DeleteCrew(BusinessObjects.Crew crew)
        {
            bool ret = _cache.InternalClient.DeleteCrew(crew);

            if (ret)
            {
                // Update cache
                crew.Status = (int)StatusValues.svDeleted;
                // Same Lock and finally Unlock pairing as the create and update paths, so the
                // cache is released even if UpdateCrew throws.
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(crew);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return ret;
        }
        /// <summary>
        /// Async twin of DeleteCrew. A false result leaves both the cache and the caller's crew
        /// untouched.
        /// </summary>
        public async Task<bool> DeleteCrewAsync(BusinessObjects.Crew crew)
        {
            bool ret = await _cache.InternalClient.DeleteCrewAsync(crew);

            if (ret)
            {
                // Update cache
                crew.Status = (int)StatusValues.svDeleted;
                _cache.Lock();
                try
                {
                    _cache.UpdateCrew(crew);
                }
                finally
                {
                    _cache.Unlock();
                }
            }
            return ret;
        }

        /// <summary>
        /// Single crew location timespan read from the server, with inclDeleted forwarded and the
        /// result decrypted.
        /// </summary>
        public BusinessObjects.CrewLocationTimespan GetCrewLocationTimespan(long crewLocationTimespanID, bool inclDeleted = false)
        {
            BusinessObjects.CrewLocationTimespan crewLocationTimespan = _cache.InternalClient.GetCrewLocationTimespan(crewLocationTimespanID, inclDeleted);
            ServiceBase.DecryptAttributes(crewLocationTimespan);

            return crewLocationTimespan;
        }

        /// <summary>
        /// Async twin of GetCrewLocationTimespan.
        /// </summary>
        public async Task<BusinessObjects.CrewLocationTimespan> GetCrewLocationTimespanAsync(long crewLocationTimespanID, bool inclDeleted = false)
        {
            BusinessObjects.CrewLocationTimespan crewLocationTimespan = await _cache.InternalClient.GetCrewLocationTimespanAsync(crewLocationTimespanID, inclDeleted);
            ServiceBase.DecryptAttributes(crewLocationTimespan);

            return crewLocationTimespan;
        }
        /// <summary>
        /// Filtered list read, with the same fixed false third argument as the employee list reads
        /// and decryption of the result.
        /// </summary>
        public List<BusinessObjects.CrewLocationTimespan> GetCrewLocationTimespans(long? crewID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.CrewLocationTimespan> crewLocationTimespanList = _cache.InternalClient.GetCrewLocationTimespans(crewID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(crewLocationTimespanList);

            return crewLocationTimespanList;
        }
        /// <summary>
        /// Async twin of GetCrewLocationTimespans.
        /// </summary>
        public async Task<List<BusinessObjects.CrewLocationTimespan>> GetCrewLocationTimespansAsync(long? crewID, long? version, List<OrderByItem> orderBy, SelectLimit limit = null)
        {
            List<BusinessObjects.CrewLocationTimespan> crewLocationTimespanList = await _cache.InternalClient.GetCrewLocationTimespansAsync(crewID, version, false, orderBy, limit);
            ServiceBase.DecryptAttributes(crewLocationTimespanList);

            return crewLocationTimespanList;
        }

        /// <summary>
        /// Uses the general timespan pattern rather than the crew pattern. The cache is only
        /// signalled through CrewLocationTimespanChanged, and that call is unconditional.
        /// </summary>
        public BusinessObjects.CrewLocationTimespan CreateCrewLocationTimespan(BusinessObjects.CrewLocationTimespan crewLocationTimespan)
        {
            ServiceBase.EncryptAttributes(crewLocationTimespan);
            BusinessObjects.CrewLocationTimespan serverObj = _cache.InternalClient.CreateCrewLocationTimespan(crewLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.CrewLocationTimespanChanged();
            return serverObj;
        }
        /// <summary>
        /// Async twin of CreateCrewLocationTimespan.
        /// </summary>
        public async Task<BusinessObjects.CrewLocationTimespan> CreateCrewLocationTimespanAsync(BusinessObjects.CrewLocationTimespan crewLocationTimespan)
        {
            ServiceBase.EncryptAttributes(crewLocationTimespan);
            BusinessObjects.CrewLocationTimespan serverObj = await _cache.InternalClient.CreateCrewLocationTimespanAsync(crewLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.CrewLocationTimespanChanged();
            return serverObj;
        }
        /// <summary>
        /// Updates on the server, decrypts the result, and always signals the cache.
        /// </summary>
        public BusinessObjects.CrewLocationTimespan UpdateCrewLocationTimespan(BusinessObjects.CrewLocationTimespan crewLocationTimespan)
        {
            ServiceBase.EncryptAttributes(crewLocationTimespan);
            BusinessObjects.CrewLocationTimespan serverObj = _cache.InternalClient.UpdateCrewLocationTimespan(crewLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.CrewLocationTimespanChanged();
            return serverObj;
        }

        /// <summary>
        /// Async twin of UpdateCrewLocationTimespan.
        /// </summary>
        public async Task<BusinessObjects.CrewLocationTimespan> UpdateCrewLocationTimespanAsync(BusinessObjects.CrewLocationTimespan crewLocationTimespan)
        {
            ServiceBase.EncryptAttributes(crewLocationTimespan);
            BusinessObjects.CrewLocationTimespan serverObj = await _cache.InternalClient.UpdateCrewLocationTimespanAsync(crewLocationTimespan);
            ServiceBase.DecryptAttributes(serverObj);

            _cache.CrewLocationTimespanChanged();
            return serverObj;
        }

        /// <summary>
        /// Deletes without encryption and calls CrewLocationTimespanChanged regardless of the
        /// server's result.
        /// </summary>
        public bool DeleteCrewLocationTimespan(BusinessObjects.CrewLocationTimespan crewLocationTimespan)
        {
            bool ret = _cache.InternalClient.DeleteCrewLocationTimespan(crewLocationTimespan);

            _cache.CrewLocationTimespanChanged();
            return ret;
        }
    }
}
