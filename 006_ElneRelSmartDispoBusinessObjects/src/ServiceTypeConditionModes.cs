/*
 * Condition mode codes 0 to 3; ValueWithIntervall is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ServiceTypeConditionModes
	{
		ValueWithIntervall = 0,
		DateWithIntervall = 1,
		Value = 2,
		Date = 3,
	}
}
