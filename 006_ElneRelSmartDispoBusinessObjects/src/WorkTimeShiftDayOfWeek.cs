/*
 * Sunday 0 to Saturday 6 as in System.DayOfWeek, with Holiday added as 7.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum WorkTimeShiftDayOfWeek
	{
		Sunday,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Holiday,
	}
}
