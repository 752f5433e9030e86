using System;
using System.Collections.Generic;
using System.Linq;
using PELLERIX.Common;
using PELLERIX.Trace;
using BO = ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic {
	#region PersonnelService

	/// <summary>
	/// Provides access to the personnel domain entities of the <see cref="ElneRel.SmartDispo.DBLogic"/> component.
	/// </summary>
	/// <remarks>
	/// By default the service should not call <see cref="Database.Commit()"></see>, so all inserts, updates and deletes are only performed locally.
	/// After calling for example <see cref="Update(BO.Employee)"></see> one has to manually call <see cref="Database.Commit()"></see> to make the changes
	/// permanent.
	/// </remarks>
	public class PersonnelService : ServiceBase {

		#region constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <remarks>
		/// Within one service or one instance of <see cref="Database"></see> related calls to the database should share the same instance
		/// of <see cref="BOReader"></see> or/and <see cref="PersonnelService"></see>.
		/// </remarks>
		public PersonnelService()
			: base(true, true) {
		}


		/// <summary>
		/// Constructor using a reference to another service.
		/// </summary>
		/// <param name="sb">The reference to another service</param>
		/// <remarks>
		/// Using references to other services ensures that several services share the same instance of <see cref="Database"></see> and
		/// <see cref="BOReader"></see>
		/// </remarks>
		public PersonnelService(ServiceBase sb)
			: base(sb) {
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <param name="db">The database object with which the service should operate</param>
		/// <param name="reader">The <see cref="BOReader"></see> used by the service</param>
		internal PersonnelService(Database db, BOReader reader)
			: base(db, reader) {
		}

		#endregion

		#region Employee

		/// <summary>
		/// Get an employee by its unique identifier.
		/// </summary>
		/// <param name="employeeID">The unique identifier of the employee</param>
		public BO.Employee GetEmployee(long employeeID) {
			// FirstOrDefault returns null when no employee has this id. If the reader yields
			// several, the first in reader order wins.
			return GetEmployees(employeeID, null, null, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get an employee by its import key.
		/// </summary>
		/// <param name="importKey">The import key of the employee</param>
		public BO.Employee GetEmployee(string importKey) {
			if (string.IsNullOrEmpty(importKey))
				return null;
			// A null or unmatched import key gives null here, not an exception.
			return GetEmployees(null, null, importKey, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get an employee by its personnel number.
		/// </summary>
		/// <param name="personnelNumber">The personnel number of the employee</param>
		/// <returns>The first employee returned for the personnel number filter, or <c>null</c></returns>
		public BO.Employee GetEmployeeByPersonnelNumber(string personnelNumber) {
			// The personnel number is wrapped in an equality filter. The lookup goes through the
			// same locked read as the other employee queries.
			var employees = GetEmployees(null, null, null, false, BO.SelectFilter.CreateIsEqual("PersonnelNumber", new BO.SelectFilterValue(personnelNumber)), null, null);
			// GetEmployees hands back whatever list the reader produced. A null list is turned
			// into a null result so that FirstOrDefault is not called on it. The cache read does
			// not apply the filter, so the personnel number is matched here.
			if (employees == null)
				return null;
			return employees.FirstOrDefault(e => e.PersonnelNumber == personnelNumber);
		}

		/// <summary>
		/// Get a list of employees.
		/// </summary>
		/// <param name="employeeID">The unique identifier of the employee to select</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the employee</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of employees, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>employeeService.GetEmployees(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>employeeService.GetEmployees(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>employeeService.GetEmployees(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>employeeService.GetEmployees(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.Employee> GetEmployees(long? employeeID, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// The lock is taken before the try so that the finally block only releases a lock that
			// was actually acquired.
			DB.Lock();
			List<BO.Employee> column = null;
			try {
				// Only employeeID and version are passed on. A null employeeID with a null version
				// goes to the reader with both criteria unset.
				column = Reader.GetEmployeeCaches(employeeID, version, true);
				column = WithImportKey(column, importKey);
			}
			finally {
				// The unlock runs on every path, including when the reader throws, so an exception
				// never leaves the database locked for the next caller.
				DB.Unlock();
			}
			// This is reached only when the read succeeded. The null start value of column only
			// satisfies definite assignment and is never returned.
			return column;
		}
		#region EmployeeAbsenceTimespan

		/// <summary>
		/// Get an EmployeeAbsenceTimespan by its unique identifier.
		/// </summary>
		/// <param name="employeeAbsenceTimespanID">The unique identifier of the employeeAbsenceTimespan</param>
		public BO.EmployeeAbsenceTimespan GetEmployeeAbsenceTimespan(long employeeAbsenceTimespanID) {
			// The id list is passed as null, so only the single id narrows the selection. No match
			// gives null.
			return GetEmployeeAbsenceTimespans(employeeAbsenceTimespanID, null, null, null, null, null, null, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get an EmployeeAbsenceTimespan by its import key.
		/// </summary>
		/// <param name="importKey">The import key of the employeeAbsenceTimespan</param>
		public BO.EmployeeAbsenceTimespan GetEmployeeAbsenceTimespan(string importKey) {
			if (string.IsNullOrEmpty(importKey))
				return null;
			// Lookup by import key alone. No match gives null, and several matches give the first
			// in reader order.
			return GetEmployeeAbsenceTimespans(null, null, null, null, null, null, importKey, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get a list of employeeAbsenceTimespans.
		/// </summary>
		/// <param name="employeeAbsenceTimespanID">The unique identifier of the employeeAbsenceTimespan to select</param>
		/// <param name="employeeID">The unique identifier of the employee</param>
		/// <param name="startDate">Select only dates after this date</param>
		/// <param name="endDate">Select only dates before this date</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the employeeAbsenceTimespan</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of employeeAbsenceTimespans, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>employeeAbsenceTimespanService.GetEmployeeAbsenceTimespans(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>employeeAbsenceTimespanService.GetEmployeeAbsenceTimespans(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>employeeAbsenceTimespanService.GetEmployeeAbsenceTimespans(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>employeeAbsenceTimespanService.GetEmployeeAbsenceTimespans(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.EmployeeAbsenceTimespan> GetEmployeeAbsenceTimespans(long? employeeAbsenceTimespanID, long? employeeID, List<long> employeeAbsenceTimespanIDList, DateTime? startDate, DateTime? endDate, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// The lock covers the main query and all per-row document and attribute reads. Every
			// row is completed while no other caller holds the database.
			DB.Lock();
			List<BO.EmployeeAbsenceTimespan> column = null;
			try {
				// The reader takes importKey before version, the reverse of this method's
				// parameters. Because one is a string and the other a long?, swapping them would
				// not compile.
				column = Reader.GetEmployeeAbsenceTimespans(employeeAbsenceTimespanID, employeeID, employeeAbsenceTimespanIDList, startDate, endDate, importKey, version, includeDeleted, filter, orderBy, limit);
				// Each row costs two more reader calls while the lock is held. For an empty result
				// nothing more is read and the empty list is returned.
				foreach (BO.EmployeeAbsenceTimespan employeeAbsenceTimespan in column) {
					// The id alone does not name the owner. Paired with the table code, it tells
					// GetDocuments which table the id belongs to. Changing either value attaches
					// another entity's documents.
					employeeAbsenceTimespan.Documents = Reader.GetDocuments(null, employeeAbsenceTimespan.EmployeeAbsenceTimespanID, (int)BO.EntityTypes.etEmployeeAbsenceTimespan).ToObservableCollection();
					// Attributes are keyed by the same id and table-code pair as the documents and
					// are assigned as returned, without conversion.
					employeeAbsenceTimespan.Attributes = Reader.GetAttributes(employeeAbsenceTimespan.EmployeeAbsenceTimespanID, (int)BO.EntityTypes.etEmployeeAbsenceTimespan);
				}

			}
			finally {
				// The unlock happens even if a document or attribute read fails partway. In that
				// case the exception propagates and the partly filled list is discarded.
				DB.Unlock();
			}
			return column;
		}
		#endregion
		#region EmployeeLocationTimespan

		/// <summary>
		/// Get an EmployeeLocationTimespan by its unique identifier.
		/// </summary>
		/// <param name="employeeLocationTimespanID">The unique identifier of the employeeLocationTimespan</param>
		public BO.EmployeeLocationTimespan GetEmployeeLocationTimespan(long employeeLocationTimespanID) {
			// Only lookup by id is offered for location periods. No match gives null.
			return GetEmployeeLocationTimespans(employeeLocationTimespanID, null, null, null, null, null, null, false, null, null, null).FirstOrDefault();
		}



		/// <summary>
		/// Get a list of employeeLocationTimespans.
		/// </summary>
		/// <param name="employeeLocationTimespanID">The unique identifier of the employeeLocationTimespan to select</param>
		/// <param name="employeeID">The unique identifier of the employee</param>
		/// <param name="startDate">Select only dates after this date</param>
		/// <param name="endDate">Select only dates before this date</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the employeeLocationTimespan</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of employeeLocationTimespans, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>employeeLocationTimespanService.GetEmployeeLocationTimespans(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>employeeLocationTimespanService.GetEmployeeLocationTimespans(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>employeeLocationTimespanService.GetEmployeeLocationTimespans(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>employeeLocationTimespanService.GetEmployeeLocationTimespans(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.EmployeeLocationTimespan> GetEmployeeLocationTimespans(long? employeeLocationTimespanID, long? employeeID, List<long> employeeLocationTimespanIDList, DateTime? startDate, DateTime? endDate, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// The lock is held across the main query and the document and attribute reads for each
			// row, as for absence periods.
			DB.Lock();
			List<BO.EmployeeLocationTimespan> column = null;
			try {
				// The reader expects importKey before version, unlike this method's signature.
				column = Reader.GetEmployeeLocationTimespans(employeeLocationTimespanID, employeeID, employeeLocationTimespanIDList, startDate, endDate, importKey, version, includeDeleted, filter, orderBy, limit);
				// An empty result skips the loop, so no further reads happen under the lock.
				foreach (BO.EmployeeLocationTimespan employeeLocationTimespan in column) {
					// The table code tells GetDocuments which table the id refers to. The id and
					// code must match the entity type or documents of another type would be
					// attached.
					employeeLocationTimespan.Documents = Reader.GetDocuments(null, employeeLocationTimespan.EmployeeLocationTimespanID, (int)BO.EntityTypes.etEmployeeLocationTimespan).ToObservableCollection();
					employeeLocationTimespan.Attributes = Reader.GetAttributes(employeeLocationTimespan.EmployeeLocationTimespanID, (int)BO.EntityTypes.etEmployeeLocationTimespan);
				}

			}
			finally {
				// The release in finally keeps the database unlocked after any failure in the main
				// or per-row reads.
				DB.Unlock();
			}
			return column;
		}
		#endregion
		#region EmployeeTimestamp

		/// <summary>
		/// Get an EmployeeTimestamp by its unique identifier.
		/// </summary>
		/// <param name="employeeTimestampID">The unique identifier of the employeeTimestamp</param>
		public BO.EmployeeTimestamp GetEmployeeTimestamp(long employeeTimestampID) {
			// The id selects at most the first matching timestamp. No match gives null.
			return GetEmployeeTimestamps(employeeTimestampID, null, null, null, null, null, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get an EmployeeTimestamp by its import key.
		/// </summary>
		/// <param name="importKey">The import key of the employeeTimestamp</param>
		public BO.EmployeeTimestamp GetEmployeeTimestamp(string importKey) {
			if (string.IsNullOrEmpty(importKey))
				return null;
			// No match for the import key gives null.
			return GetEmployeeTimestamps(null, null, null, null, null, importKey, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get a list of employeeTimestamps.
		/// </summary>
		/// <param name="employeeTimestampID">The unique identifier of the employeeTimestamp to select</param>
		/// <param name="employeeID">The unique identifier of the employee</param>
		/// <param name="startDate">Select only dates after this date</param>
		/// <param name="endDate">Select only dates before this date</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the employeeTimestamp</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of employeeTimestamps, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>employeeTimestampService.GetEmployeeTimestamps(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>employeeTimestampService.GetEmployeeTimestamps(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>employeeTimestampService.GetEmployeeTimestamps(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>employeeTimestampService.GetEmployeeTimestamps(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.EmployeeTimestamp> GetEmployeeTimestamps(long? employeeTimestampID, long? employeeID, DateTime? startDate, DateTime? endDate, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// The database stays locked until every timestamp has its documents and attributes.
			DB.Lock();
			List<BO.EmployeeTimestamp> column = null;
			try {
				// Unlike the timespan queries, this reader call takes no id list. The reader again
				// expects importKey before version.
				column = Reader.GetEmployeeTimestamps(employeeTimestampID, employeeID, startDate, endDate, importKey, version, includeDeleted, filter, orderBy, limit);
				foreach (BO.EmployeeTimestamp employeeTimestamp in column) {
					// The id and the EmployeeTimestamp table code together select the documents.
					// The list is converted to an observable collection before it is assigned.
					employeeTimestamp.Documents = Reader.GetDocuments(null, employeeTimestamp.EmployeeTimestampID, (int)BO.EntityTypes.etEmployeeTimestamp).ToObservableCollection();
					employeeTimestamp.Attributes = Reader.GetAttributes(employeeTimestamp.EmployeeTimestampID, (int)BO.EntityTypes.etEmployeeTimestamp);
				}

			}
			finally {
				// The unlock runs whether the reads finish or throw.
				DB.Unlock();
			}
			return column;
		}
		#endregion
		#region Crew

		/// <summary>
		/// Get a crew by its unique identifier.
		/// </summary>
		/// <param name="crewID">The unique identifier of the crew</param>
		public BO.Crew GetCrew(long crewID) {
			// No crew with this id gives null.
			return GetCrews(crewID, null, null, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get a crew by its import key.
		/// </summary>
		/// <param name="importKey">The import key of the crew</param>
		public BO.Crew GetCrew(string importKey) {
			if (string.IsNullOrEmpty(importKey))
				return null;
			// No crew with this import key gives null.
			return GetCrews(null, null, importKey, false, null, null, null).FirstOrDefault();
		}


		/// <summary>
		/// Get a list of crews.
		/// </summary>
		/// <param name="crewID">The unique identifier of the crew to select</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the crew</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of crews, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>crewService.GetCrews(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>crewService.GetCrews(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>crewService.GetCrews(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>crewService.GetCrews(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.Crew> GetCrews(long? crewID, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// Same lock pattern as for employees: acquire before try, release in finally.
			DB.Lock();
			List<BO.Crew> column = null;
			try {
				// Only crewID and version reach the reader.
				column = Reader.GetCrewCaches(crewID, version, true);
				column = WithImportKey(column, importKey);
			}
			finally {
				// The crew read never leaves the lock held, even when the reader throws.
				DB.Unlock();
			}
			return column;
		}
		#endregion
		#region CrewLocationTimespan

		/// <summary>
		/// Get a crewLocationTimespan by its unique identifier.
		/// </summary>
		/// <param name="crewLocationTimespanID">The unique identifier of the crewLocationTimespan</param>
		public BO.CrewLocationTimespan GetCrewLocationTimespan(long crewLocationTimespanID) {
			// Only lookup by id is offered for crew location periods. No match gives null.
			return GetCrewLocationTimespans(crewLocationTimespanID, null, null, null, null, null, false, null, null, null).FirstOrDefault();
		}



		/// <summary>
		/// Get a list of crewLocationTimespans.
		/// </summary>
		/// <param name="crewLocationTimespanID">The unique identifier of the crewLocationTimespan to select</param>
		/// <param name="crewID">The unique identifier of the crew</param>
		/// <param name="startDate">Select only dates after this date</param>
		/// <param name="endDate">Select only dates before this date</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the crewLocationTimespan</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of crewLocationTimespans, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>crewLocationTimespanService.GetCrewLocationTimespans(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>crewLocationTimespanService.GetCrewLocationTimespans(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>crewLocationTimespanService.GetCrewLocationTimespans(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>crewLocationTimespanService.GetCrewLocationTimespans(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan> GetCrewLocationTimespans(long? crewLocationTimespanID, long? crewID, DateTime? startDate, DateTime? endDate, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// The lock spans the crew location query and the per-row document and attribute reads.
			DB.Lock();
			List<BO.CrewLocationTimespan> column = null;
			try {
				// The reader takes importKey before version, the reverse of this method's order.
				column = Reader.GetCrewLocationTimespans(crewLocationTimespanID, crewID, startDate, endDate, importKey, version, includeDeleted, filter, orderBy, limit);
				foreach (BO.CrewLocationTimespan crewLocationTimespan in column) {
					// Documents are looked up by the crew location period id together with its
					// table code. Both must refer to CrewLocationTimespan.
					crewLocationTimespan.Documents = Reader.GetDocuments(null, crewLocationTimespan.CrewLocationTimespanID, (int)BO.EntityTypes.etCrewLocationTimespan).ToObservableCollection();
					crewLocationTimespan.Attributes = Reader.GetAttributes(crewLocationTimespan.CrewLocationTimespanID, (int)BO.EntityTypes.etCrewLocationTimespan);
				}

			}
			finally {
				// The unlock happens on success and on any exception from the loop.
				DB.Unlock();
			}
			return column;
		}
		#endregion
		#region WorkTimeShift

		/// <summary>
		/// Get a workTimeShift by its unique identifier.
		/// </summary>
		/// <param name="workTimeShiftID">The unique identifier of the workTimeShift</param>
		public BO.WorkTimeShift GetWorkTimeShift(long workTimeShiftID) {
			// No shift with this id gives null.
			return GetWorkTimeShifts(workTimeShiftID, null, null, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get a workTimeShift by its import key.
		/// </summary>
		/// <param name="importKey">The import key of the workTimeShift</param>
		public BO.WorkTimeShift GetWorkTimeShift(string importKey) {
			if (string.IsNullOrEmpty(importKey))
				return null;
			// No shift with this import key gives null.
			return GetWorkTimeShifts(null, null, importKey, false, null, null, null).FirstOrDefault();
		}

		/// <summary>
		/// Get a list of workTimeShifts.
		/// </summary>
		/// <param name="workTimeShiftID">The unique identifier of the workTimeShift to select</param>
		/// <param name="version">The version to pass for an Incremental Update</param>
		/// <param name="importKey">The import key of the workTimeShift</param>
		/// <param name="includeDeleted">Include objects deleted since the passed version (Incremental Update only)</param>
		/// <param name="filter">A filter expression used to limit the selected entries</param>
		/// <param name="orderBy">A list of object properties to be ordered in either ascending or descending order</param>
		/// <param name="limit">Define which part of the available data to select</param>
		/// <returns>A list of workTimeShifts, which meet the passed criteria (if any)</returns>
		/// <remarks>
		/// <h3>Filter Properties: <see cref="BO.SelectFilter"></see></h3>
		/// <para>C# Example</para> <code>workTimeShiftService.GetWorkTimeShifts(BO.SelectFilter.CreateIsEqual("Name", new BO.SelectFilterValue("Sample")));</code>
		/// <h3>OrderByDescending Properties: <see cref="BO.OrderByItem"></see></h3>
		/// <para>C# Example</para> <code>workTimeShiftService.GetWorkTimeShifts(null, null, null, false, new List&lt;BO.OrderByItem&gt;{new BO.OrderByItem("Name", BO.OrderByDirection.Ascending)}, null);</code>
		/// <h3>Limit Properties: <see cref="BO.SelectLimit"></see></h3>
		/// <para>C# Example</para> <code>workTimeShiftService.GetWorkTimeShifts(null, null, null, null, null, new BO.SelectLimit {Start = 3, Size=10});</code>
		/// <h3>Incremental Properties</h3>
		/// The criteria <c>version</c> and <c>includeDeleted</c> can not be combined with other criteria.
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>false</c> non-deleted objects with a version number higher the passed version are returned.
		/// This is the normal Incremental Update. 
		/// If <c>version</c> ist set and <c>includeDeleted</c> is <c>true</c> non-deleted and deleted objects with a version number higher the passed version are returned.
		/// Deleted data sets have <c>IsDeleted</c> set to <c>true</c>.
		/// <para>C# Example</para> <code>workTimeShiftService.GetWorkTimeShifts(null, 10, null, true, null, null);</code>
		/// </remarks>
		public List<ElneRel.SmartDispo.BusinessObjects.WorkTimeShift> GetWorkTimeShifts(long? workTimeShiftID, long? version, string importKey, bool includeDeleted, BO.SelectFilter filter, List<BO.OrderByItem> orderBy, BO.SelectLimit limit) {
			// Acquired outside the try so that a failed acquisition never reaches the unlock.
			DB.Lock();
			List<BO.WorkTimeShift> column = null;
			try {
				// Only workTimeShiftID and version are handed to the reader.
				column = Reader.GetWorkTimeShiftCaches(workTimeShiftID, version);
				column = WithImportKey(column, importKey);
			}
			finally {
				// Released on every path so a failing shift read leaves no lock behind.
				DB.Unlock();
			}
			return column;
		}
		#endregion

		#endregion

	}

	#endregion

}
