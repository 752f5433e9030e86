/*
 * String keys of enumeration lists; IDatabaseHelper.GetEnumeration and GetEnumerations take such a
 * key together with a language string.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public static class EnumerationNames
	{
		public const string OrganizationalUnitTypes = "ORGUNIT_TYPE";
		public const string EmployeeGroups = "EMPLOYEE_GROUPKEY";
		public const string EmployeeFunctions = "EMPLOYEE_FUNCTIONKEY";
		public const string EmployeeAbsenceTimespanReason = "EMPLOYEEABSENCETIMESPAN_REASON";
		public const string EmployeeLocationTimespanReason = "EMPLOYEELOCATIONTIMESPAN_REASON";
		public const string EmployeeTimestampState = "EMPLOYEETIMESTAMP_STATE";
	}
}
