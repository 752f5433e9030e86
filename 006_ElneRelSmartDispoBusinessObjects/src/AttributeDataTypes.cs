/*
 * Fourteen attribute data-type codes numbered 1 to 14, so a default of 0 matches no member.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum AttributeDataTypes
	{
		adtText = 1,
		adtDouble,
		adtDateTime,
		adtInteger,
		adtTextList,
		adtDoubleList,
		adtDateTimeList,
		adtIntegerList,
		adtEntity,
		adtEntityList,
		adtStringList,
		adtStringListReferences,
		adtTimestampOffsetList,
		adtIntegerArray,
	}
}
