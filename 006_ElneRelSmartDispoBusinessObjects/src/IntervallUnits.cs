/*
 * Interval unit codes 0 to 5; iuFloatValue is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum IntervallUnits
	{
		iuFloatValue = 0,
		iuHours = 1,
		iuDays = 2,
		iuWeeks = 3,
		iuMonths = 4,
		iuYears = 5,
	}
}
