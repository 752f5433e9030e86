/*
 * Value format codes; avfNotSet is 0, the others are sparse: 1, 2, 16, 33, 34, 49, 50.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum AttributeValueFormats
	{
		avfNotSet = 0,
		avfInteger = 1,
		avfBoolean = 2,
		avfFloat = 16,
		avfDateTime = 33,
		avfDate = 34,
		avfText = 49,
		avfURL = 50
	}
}
