using ServiceClient = ElneRel.SmartDispo.Client.ServiceClient;
using ModelEntities = ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DateTime = System.DateTime;
using Exception = System.Exception;

namespace ElneRel.SmartDispo.DBLogic
{
	/// <summary>
	/// CachedClient client/server proxy 
	/// </summary>
	public partial class CachedClient : PELLERIX.Common.PropertyNotifyBase
	{
		#region Personnel Opiration Calls
		#region Task
		#endregion
		#region ServiceTask
		#endregion
		#region WorkTimeShift

		/// <summary>
		/// Removes the WorkTimeShift
		/// </summary>
		/// <param name="workTimeShift">The specific WorkTimeShift to remove</param>
		/// <returns>True on success, otherwise false</returns>
		public bool DeleteWorkTimeShift(ModelEntities.WorkTimeShift workTimeShift)
		{
			var result = _cache.InternalClient.DeleteWorkTimeShift( workTimeShift );
			if( result)
			{
				// A deleted shift stays in the cache with status 99 rather than being removed, so
				// cache readers see it as deleted. The cache is only touched when the server
				// reported success.
				workTimeShift.Status = (int)ModelEntities.StatusValues.svDeleted;
				_cache.Lock();
				try{ _cache.UpdateWorkTimeShift( workTimeShift );}
				finally{_cache.Unlock();}
			}
			return result;
		}

		/// <summary>
		/// Removes the WorkTimeShift
		/// </summary>
		/// <param name="workTimeShift">The specific WorkTimeShift to remove</param>
		/// <returns>True on success, otherwise false</returns>
		public async Task<bool> DeleteWorkTimeShiftAsync(ModelEntities.WorkTimeShift workTimeShift)
		{
			var result = await _cache.InternalClient.DeleteWorkTimeShiftAsync( workTimeShift);
			if( result)
			{
				workTimeShift.Status = (int)ModelEntities.StatusValues.svDeleted;
				_cache.Lock();
				try{ _cache.UpdateWorkTimeShift( workTimeShift );}
				finally{_cache.Unlock();}
			}
			return result;
		}


		/// <summary>
		/// Removes the CrewLocationTimespan
		/// </summary>
		/// <param name="crewLocationTimespan">The specific CrewLocationTimespan to remove</param>
		/// <returns>True on success, otherwise false</returns>
		public async Task<bool> DeleteCrewLocationTimespanAsync(ModelEntities.CrewLocationTimespan crewLocationTimespan)
		{
			// The cache is notified after every server call, even when the delete returned false.
			// If the call throws, no notification is sent.
			var result = await _cache.InternalClient.DeleteCrewLocationTimespanAsync(crewLocationTimespan);
			_cache.CrewLocationTimespanChanged();
			return result;
		}

		/// <summary>
		/// Returns a WorkTimeShift with the specified ID from the cache 
		/// </summary>
		/// <param name="workTimeShiftID">The specified WorkTimeShift id</param>
		/// <param name="fromServer">Loads object from server</param>
		/// <returns>WorkTimeShift instance</returns>
		public ModelEntities.WorkTimeShift GetWorkTimeShift(
			long workTimeShiftID, 
			bool fromServer = false)
		{
			ModelEntities.WorkTimeShift workTimeShift = null;

			if( fromServer)
			{
				workTimeShift = _cache.InternalClient.GetWorkTimeShift( workTimeShiftID );
				// Server results arrive with encrypted attributes, while entities from
				// _personnelService are returned unchanged.
				ServiceBase.DecryptAttributes( workTimeShift );
			}
			else
				workTimeShift = _personnelService.GetWorkTimeShift( workTimeShiftID );
			
			return workTimeShift;
		}

		/// <summary>
		/// Returns a WorkTimeShift with the specified ID from the cache 
		/// </summary>
		/// <param name="workTimeShiftID">The specified WorkTimeShift id</param>
		/// <param name="fromServer">Loads object from server</param>
		/// <returns>WorkTimeShift instance</returns>
		public async Task<ModelEntities.WorkTimeShift> GetWorkTimeShiftAsync(
			long workTimeShiftID, 
			bool fromServer = false)
		{
			// Only the cache path runs on a worker thread, because GetWorkTimeShift is
			// synchronous. As in the synchronous server path, the server result is passed
			// through DecryptAttributes.
			if( fromServer == true)
			{
				var workTimeShift = await _cache.InternalClient.GetWorkTimeShiftAsync(workTimeShiftID);
				ServiceBase.DecryptAttributes( workTimeShift );
				return workTimeShift;
			}
			return await Task.Factory.StartNew(() => { return GetWorkTimeShift( workTimeShiftID, false); });
		}
		
		/// <summary>
		/// Returns a list of all non-deleted WorkTimeShifts
		/// </summary>
		/// <param name="orderBy">A list of OrderByItem-instances defining by which fields the results will be sorted.</param>
		/// <param name="limit">Optional limit to apply to the selection.</param>
		/// <returns>List of WorkTimeShift instances</returns>
		public List<ModelEntities.WorkTimeShift> GetWorkTimeShifts(List<ModelEntities.OrderByItem> orderBy, ModelEntities.SelectLimit limit = null)
		{
			// Only orderBy and limit are passed through. The other filter arguments are fixed to
			// null or false, so every shift the service returns for that query is included.
			return _personnelService.GetWorkTimeShifts(null, null, null, false, null, orderBy, limit);
		}

		/// <summary>
		/// Returns a list of all non-deleted WorkTimeShifts
		/// </summary>
		/// <param name="orderBy">A list of OrderByItem-instances defining by which fields the results will be sorted.</param>
		/// <param name="limit">Optional limit to apply to the selection.</param>
		/// <returns>List of WorkTimeShift instances</returns>
		public async Task<List<ModelEntities.WorkTimeShift>> GetWorkTimeShiftsAsync(List<ModelEntities.OrderByItem> orderBy, ModelEntities.SelectLimit limit = null)
		{
			// The synchronous query is wrapped in a task so that callers, such as the UI thread,
			// are not blocked while the cache is read.
			return await Task.Factory.StartNew(() => { return GetWorkTimeShifts(orderBy, limit); });
		}
		
		/// <summary>
		/// Persists a WorkTimeShift instance.
		/// </summary>
		/// <param name="workTimeShift">WorkTimeShift instance to insert/update in the database.</param>
		/// <returns>The persisted WorkTimeShift instance on success, otherwise null</returns>
		public ModelEntities.WorkTimeShift CreateWorkTimeShift(ModelEntities.WorkTimeShift workTimeShift)
		{
			ServiceBase.EncryptAttributes( workTimeShift );
			var result = _cache.InternalClient.CreateWorkTimeShift(workTimeShift);
			ServiceBase.DecryptAttributes( workTimeShift );
			if( result != null)
			{
				_cache.Lock();
				try{ _cache.UpdateWorkTimeShift( result);}
				finally {_cache.Unlock();}
				// The returned entity is stored in the cache before it is decrypted, so the cache
				// holds the encrypted form and callers get the decrypted one.
				ServiceBase.DecryptAttributes( result );
			}
			return result;
		}

		/// <summary>
		/// Persists a WorkTimeShift instance.
		/// </summary>
		/// <param name="workTimeShift">WorkTimeShift instance to insert/update in the database.</param>
		/// <returns>The persisted WorkTimeShift instance on success, otherwise null</returns>
		public async Task<ModelEntities.WorkTimeShift> CreateWorkTimeShiftAsync(ModelEntities.WorkTimeShift workTimeShift)
		{
			// The entity is encrypted in place before the call and decrypted right after it, so
			// the caller's instance is back in plain form whether the server returns a result or
			// null. An exception from the call skips the decrypt and leaves it encrypted.
			ServiceBase.EncryptAttributes( workTimeShift );
			var result = await _cache.InternalClient.CreateWorkTimeShiftAsync(workTimeShift);
			ServiceBase.DecryptAttributes( workTimeShift );
			if( result != null)
			{
				_cache.Lock();
				try{_cache.UpdateWorkTimeShift( result);}
				finally {_cache.Unlock();}
				ServiceBase.DecryptAttributes( result );
			}
			return result;
		}
		
		/// <summary>
		/// Updates a WorkTimeShift instance.
		/// </summary>
		/// <param name="workTimeShift">WorkTimeShift instance to update in the database.</param>
		/// <returns>The updated WorkTimeShift instance on success, otherwise null</returns>
		public ModelEntities.WorkTimeShift UpdateWorkTimeShift(ModelEntities.WorkTimeShift workTimeShift)
		{
			ServiceBase.EncryptAttributes( workTimeShift );
			// The shared cache is locked only around the local write, not around the server call,
			// so other threads can keep reading while the request is in flight.
			var result = _cache.InternalClient.UpdateWorkTimeShift(workTimeShift);
			ServiceBase.DecryptAttributes( workTimeShift );
			if( result != null)
			{
				_cache.Lock();
				try{_cache.UpdateWorkTimeShift( result );}
				finally{_cache.Unlock();}
				ServiceBase.DecryptAttributes( result );
			}
			return result;
		}

		/// <summary>
		/// Updates a WorkTimeShift instance.
		/// </summary>
		/// <param name="workTimeShift">WorkTimeShift instance to update in the database.</param>
		/// <returns>The updated WorkTimeShift instance on success, otherwise null</returns>
		public async Task<ModelEntities.WorkTimeShift> UpdateWorkTimeShiftAsync(ModelEntities.WorkTimeShift workTimeShift)
		{
			ServiceBase.EncryptAttributes( workTimeShift );
			var result = await _cache.InternalClient.UpdateWorkTimeShiftAsync(workTimeShift);
			ServiceBase.DecryptAttributes( workTimeShift );
			if( result != null)
			{
				_cache.Lock();
				try{ _cache.UpdateWorkTimeShift( result );}
				finally{_cache.Unlock();}
				ServiceBase.DecryptAttributes( result );
			}
			return result;
		}
		#endregion
		#region CrewLocationTimespan

		#endregion
		#endregion
		#region AttributeType Operation Calls
		/// <summary>
		/// Is asking if the given attributeType is already used by an other entity.
		/// </summary>
		/// <param name="attributeType">The concerning AttributeType object.</param>
		/// <returns>An AttributeTypeUsageResult object on success, otherwise null.</returns>
		public async Task<ServiceClient.AttributeTypeUsageResult> GetAttributeTypeUsageAsync(
			ModelEntities.AttributeType attributeType)
		{
			// This is a direct pass-through to the server. The local cache is neither read nor
			// updated.
			return await this._cache.InternalClient.GetAttributeTypeUsageAsync(
				attributeType
			);
		}

		/// <summary>
		/// Is asking if the given attributeType is already used by an other entity.
		/// </summary>
		/// <param name="attributeTypeID">The ID of the AttributeType object.</param>
		/// <returns>An AttributeTypeUsageResult object on success, otherwise null.</returns>
		public async Task<ServiceClient.AttributeTypeUsageResult> GetAttributeTypeUsageAsync(
			long attributeTypeID)
		{
			return await this._cache.InternalClient.GetAttributeTypeUsageAsync(
				attributeTypeID
			);
		}
		#endregion
		#region ServiceReport Operation Calls

		/// <summary>
		/// Returns the number of service reports with state draft and submitted.
		/// </summary>
		/// <returns>The number of service reports with these states.</returns>
		public async Task<ServiceClient.ServiceReportCounts> GetServiceReportCountsAsync()
		{
			return await this._cache.InternalClient.GetServiceReportCountsAsync();
		}
		#endregion
		#region ServiceTask Operation Calls
		/// <summary>
		/// Updates a service task and returns a result containing the updated and all changed service tasks.
		/// </summary>
		/// <param name="serviceTask">Reference of the updated service task.</param>
		/// <returns>The update result, or null on error.</returns>
		public async Task<ServiceClient.UpdateServiceTaskResult> UpdateServiceTaskAsync2(
			ModelEntities.ServiceTask serviceTask)
		{
			ServiceClient.UpdateServiceTaskResult result = null;
			// The task is encrypted only for the server call. Both result tasks are decrypted
			// whenever a result came back, and the caller's task is decrypted afterwards.
			ServiceBase.EncryptAttributes( serviceTask );
			result = await this._cache.InternalClient.UpdateServiceTaskAsync2(
				serviceTask
			);
			if( result != null)
			{
				ServiceBase.DecryptAttributes( result.ServiceTask );
				ServiceBase.DecryptAttributes( result.SuccessorTask );
			}
			// The change notification is raised even when result is null.
			_cache.ServiceTaskChanged();
			ServiceBase.DecryptAttributes( serviceTask );
			return result;
		}
		#endregion
	}
}
