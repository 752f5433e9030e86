/*
 * Condition source codes 0 to 3; csAttribute is 0 and so the default.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum ConditionSourceType
	{
		csAttribute = 0,
		csUserInput = 1,
		csCreatedAt = 2,
		csConstant = 3,
	}
}
